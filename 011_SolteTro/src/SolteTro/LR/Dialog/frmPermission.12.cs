/*
 * Thin static helpers that set WinForms properties, attach event handlers and drive layout on
 * whatever control, form or timer the caller passes in. They keep no state of their own, and each
 * body is a single assignment, subscription or call. A null argument throws
 * NullReferenceException.
 */
using System;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using SolteTro.LR.Control.Button;
using System.Drawing;
using SolteTro.LiveAPI.WebService;

namespace SolteTro.LR.Dialog
{
    public partial class frmPermission : Form
    {
        internal static void AddTimerTick(System.Windows.Forms.Timer timer, EventHandler handler)
        {
            // Event subscriptions stack, so adding the same handler twice makes it run twice on
            // each tick.
            timer.Tick += handler;
        }

        internal static void SetAccessibleDescription(System.Windows.Forms.Control control, string description)
        {
            control.AccessibleDescription = description;
        }

        internal static void SetAccessibleName(System.Windows.Forms.Control control, string name)
        {
            control.AccessibleName = name;
        }

        internal static void SetAutoScaleMode(ContainerControl control, AutoScaleMode mode)
        {
            control.AutoScaleMode = mode;
        }

        internal static System.Windows.Forms.Control.ControlCollection GetControls(System.Windows.Forms.Control control)
        {
            // Returns the control's own child collection rather than a copy, so adding or removing
            // through it changes the control's children directly.
            return control.Controls;
        }

        internal static void SetFormBorderStyle(Form form, FormBorderStyle style)
        {
            form.FormBorderStyle = style;
        }

        internal static void SetIcon(Form form, Icon icon)
        {
            form.Icon = icon;
        }

        internal static void SetName(System.Windows.Forms.Control control, string name)
        {
            control.Name = name;
        }

        internal static void AddLoad(Form form, EventHandler handler)
        {
            // Load is raised before the form is first shown, so a handler added after that showing
            // won't run for it.
            form.Load += handler;
        }

        internal static void AddSizeChanged(System.Windows.Forms.Control control, EventHandler handler)
        {
            control.SizeChanged += handler;
        }

        internal static void ResumeChildLayout(System.Windows.Forms.Control control, bool performLayout)
        {
            // With false, pending layout waits for a later PerformChildLayout call. Both Resume
            // helpers have identical bodies, as do both Perform helpers.
            control.ResumeLayout(performLayout);
        }

        internal static void PerformChildLayout(System.Windows.Forms.Control control)
        {
            control.PerformLayout();
        }

        internal static void ResumeOwnLayout(System.Windows.Forms.Control control, bool performLayout)
        {
            control.ResumeLayout(performLayout);
        }

        internal static void PerformOwnLayout(System.Windows.Forms.Control control)
        {
            control.PerformLayout();
        }
    }
}
