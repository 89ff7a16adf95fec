/*
 * Static helpers that each take an untyped object, cast it to a specific Windows Forms or
 * component type, and then set one property, read one collection, attach one handler or call one
 * layout method. They cover the steps of building a form: anchoring, adding child controls,
 * setting up combo boxes and grid columns, setting form options, and finishing with EndInit and
 * layout. Each helper is marked NoInlining, so the JIT keeps every call as its own frame. If an
 * argument is not of the expected type, the cast throws InvalidCastException. If an argument is
 * null, the member access throws NullReferenceException.
 */
namespace SolteTro.LR.Dialog
{
    using System;
    using System.Runtime.CompilerServices;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using System.Drawing.Imaging;
    using System.Runtime.Serialization.Formatters.Soap;
    using ICSharpCode.SharpZipLib.Zip;
    using C1.Win.C1FlexGrid;
    using Microsoft.Win32;
    using SolteTro.LR;

    public partial class frmConfigLog : System.Windows.Forms.Form
    {
        /// <summary>
        /// The anchor flags fix which edges of the parent the control keeps its distance to when
        /// the parent is resized.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetAnchor(object control, System.Windows.Forms.AnchorStyles anchor)
        {
            ((System.Windows.Forms.Control)control).Anchor = anchor;
        }

        /// <summary>
        /// Returns the live ControlCollection typed as object, so callers pass it straight to
        /// AddControl without a cast of their own.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetControls(object control)
        {
            return ((System.Windows.Forms.Control)control).Controls;
        }

        /// <summary>
        /// Adding a control sets its Parent to the collection's owner.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddControl(object collection, object control)
        {
            ((System.Windows.Forms.Control.ControlCollection)collection).Add((System.Windows.Forms.Control)control);
        }

        /// <summary>
        /// With TabStop set to true, keyboard tab navigation can stop on the group box itself as
        /// well as its children.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetGroupBoxTabStop(object groupBox, bool tabStop)
        {
            ((System.Windows.Forms.GroupBox)groupBox).TabStop = tabStop;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetFormattingEnabled(object listControl, bool enabled)
        {
            ((System.Windows.Forms.ListControl)listControl).FormattingEnabled = enabled;
        }

        /// <summary>
        /// With ComboBoxStyle.DropDownList, the user can only pick listed items and cannot type
        /// text.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetDropDownStyle(object comboBox, System.Windows.Forms.ComboBoxStyle style)
        {
            ((System.Windows.Forms.ComboBox)comboBox).DropDownStyle = style;
        }

        /// <summary>
        /// Binds the column to a member of the grid's data source by this name. A non-string value
        /// makes the cast throw.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetDataPropertyName(object column, object propertyName)
        {
            ((System.Windows.Forms.DataGridViewColumn)column).DataPropertyName = (string)propertyName;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetColumnName(object column, object name)
        {
            ((System.Windows.Forms.DataGridViewColumn)column).Name = (string)name;
        }

        /// <summary>
        /// Takes a DataGridViewBand, so it works for either a column or a row.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetBandReadOnly(object band, bool readOnly)
        {
            ((System.Windows.Forms.DataGridViewBand)band).ReadOnly = readOnly;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetColumnWidth(object column, int width)
        {
            ((System.Windows.Forms.DataGridViewColumn)column).Width = width;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetAutoScaleMode(object container, System.Windows.Forms.AutoScaleMode mode)
        {
            ((System.Windows.Forms.ContainerControl)container).AutoScaleMode = mode;
        }

        /// <summary>
        /// ClientSize sets the inner area of the form, not counting borders and title bar, so the
        /// outer size comes out larger.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetClientSize(object form, System.Drawing.Size size)
        {
            ((System.Windows.Forms.Form)form).ClientSize = size;
        }

        /// <summary>
        /// Does the same as GetControls.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetFormControls(object control)
        {
            return ((System.Windows.Forms.Control)control).Controls;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetControlName(object control, object name)
        {
            ((System.Windows.Forms.Control)control).Name = (string)name;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetShowIcon(object form, bool showIcon)
        {
            ((System.Windows.Forms.Form)form).ShowIcon = showIcon;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetShowInTaskbar(object form, bool showInTaskbar)
        {
            ((System.Windows.Forms.Form)form).ShowInTaskbar = showInTaskbar;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetStartPosition(object form, System.Windows.Forms.FormStartPosition position)
        {
            ((System.Windows.Forms.Form)form).StartPosition = position;
        }

        /// <summary>
        /// The handler argument must be an EventHandler. It runs on the Load event, before the form
        /// is first shown.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddLoadHandler(object form, object handler)
        {
            ((System.Windows.Forms.Form)form).Load += (System.EventHandler)handler;
        }

        /// <summary>
        /// Passing false resumes layout without laying out at once. A later PerformControlLayout or
        /// PerformFormLayout call then does the pending layout.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ResumeControlLayout(object control, bool performLayout)
        {
            ((System.Windows.Forms.Control)control).ResumeLayout(performLayout);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void PerformControlLayout(object control)
        {
            ((System.Windows.Forms.Control)control).PerformLayout();
        }

        /// <summary>
        /// Ends a BeginInit/EndInit batch on an ISupportInitialize component, so it can apply the
        /// property values set during initialisation.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void EndInit(object component)
        {
            ((System.ComponentModel.ISupportInitialize)component).EndInit();
        }

        /// <summary>
        /// Does the same as ResumeControlLayout. Used on the form itself after its children have
        /// resumed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ResumeFormLayout(object control, bool performLayout)
        {
            ((System.Windows.Forms.Control)control).ResumeLayout(performLayout);
        }

        /// <summary>
        /// Does the same as PerformControlLayout. It forces a layout pass once suspended layout has
        /// been resumed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void PerformFormLayout(object control)
        {
            ((System.Windows.Forms.Control)control).PerformLayout();
        }
    }
}
