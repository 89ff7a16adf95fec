/*
 * Static helpers that accept forms and controls typed as object, cast each to Form or Control, and
 * then set a window property, attach a Load handler, or resume or force layout; an argument of
 * another type throws InvalidCastException.
 */
using System;
using System.Windows.Forms;

namespace SolteTro.LR.Dialog
{
    public partial class ContactsEditFrm : Form
    {
        internal static void SetShowIcon(object form, bool value)
        {
            ((Form)form).ShowIcon = value;
        }

        internal static void SetShowInTaskbar(object form, bool value)
        {
            ((Form)form).ShowInTaskbar = value;
        }

        /// <summary>
        /// The handler must already be an EventHandler delegate.
        /// </summary>
        internal static void AddLoadHandler(object form, object handler)
        {
            ((Form)form).Load += (EventHandler)handler;
        }

        /// <summary>
        /// With performLayout true, any pending layout requests run immediately.
        /// </summary>
        internal static void ResumeControlLayout(object control, bool performLayout)
        {
            ((Control)control).ResumeLayout(performLayout);
        }

        /// <summary>
        /// Runs layout now, even if no layout is pending.
        /// </summary>
        internal static void PerformControlLayout(object control)
        {
            ((Control)control).PerformLayout();
        }

        internal static void ResumeControlLayoutFlag(object control, bool performLayout)
        {
            ((Control)control).ResumeLayout(performLayout);
        }

        internal static void PerformControlLayoutPass(object control)
        {
            ((Control)control).PerformLayout();
        }
    }
}
