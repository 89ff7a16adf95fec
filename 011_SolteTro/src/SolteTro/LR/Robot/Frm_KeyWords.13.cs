/*
 * Static helpers that set designer-style properties on Windows Forms objects passed in as plain
 * object, so callers need no typed references. Each helper casts its first argument to the
 * WinForms type that owns the member and then sets one property, adds one event handler or makes
 * one layout call. A wrong argument type throws InvalidCastException. A null first argument throws
 * NullReferenceException when the member is accessed. NoInlining keeps each helper as its own call
 * frame.
 */
using System;
using System.Xml.Serialization;
using System.Data.SqlClient;


using ReceptionCom;
namespace SolteTro.LR.Robot
{
	public partial class Frm_KeyWords : System.Windows.Forms.Form
	{
        /// <summary>
        /// InitialDelay is in milliseconds: the wait before the tooltip first appears.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetToolTipInitialDelay(object a, int b) => ((System.Windows.Forms.ToolTip)a).InitialDelay = b;
        /// <summary>
        /// ReshowDelay is in milliseconds: the wait before another tooltip shows when the pointer
        /// moves between controls.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetToolTipReshowDelay(object a, int b) => ((System.Windows.Forms.ToolTip)a).ReshowDelay = b;
        /// <summary>
        /// b must implement IButtonControl or be null, which clears the form's Enter-key button.
        /// Any other type fails the cast.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetAcceptButton(object a, object b) => ((System.Windows.Forms.Form)a).AcceptButton = (System.Windows.Forms.IButtonControl)b;
        /// <summary>
        /// The cast lets a null b through, which clears the description, while a non-string b
        /// throws.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetAccessibleDescription(object a, object b) => ((System.Windows.Forms.Control)a).AccessibleDescription = (string)b;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetAccessibleName(object a, object b) => ((System.Windows.Forms.Control)a).AccessibleName = (string)b;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetAutoScaleMode(object a, System.Windows.Forms.AutoScaleMode b) => ((System.Windows.Forms.ContainerControl)a).AutoScaleMode = b;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetCancelButton(object a, object b) => ((System.Windows.Forms.Form)a).CancelButton = (System.Windows.Forms.IButtonControl)b;
        /// <summary>
        /// Returns the ControlCollection typed as object, so a caller must cast it back before
        /// adding child controls.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetControls(object a) => ((System.Windows.Forms.Control)a).Controls;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetIcon(object a, object b) => ((System.Windows.Forms.Form)a).Icon = (System.Drawing.Icon)b;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetName(object a, object b) => ((System.Windows.Forms.Control)a).Name = (string)b;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetShowIcon(object a, bool b) => ((System.Windows.Forms.Form)a).ShowIcon = b;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetShowInTaskbar(object a, bool b) => ((System.Windows.Forms.Form)a).ShowInTaskbar = b;
        /// <summary>
        /// b must be a System.EventHandler instance, since a delegate of another type fails the
        /// cast. Adding the same handler twice makes it run twice on Load.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void AddLoadHandler(object a, object b) => ((System.Windows.Forms.Form)a).Load += (System.EventHandler)b;
        /// <summary>
        /// The handler runs before the form closes and can stop the close by setting the event
        /// args' Cancel.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void AddFormClosingHandler(object a, object b) => ((System.Windows.Forms.Form)a).FormClosing += (System.Windows.Forms.FormClosingEventHandler)b;
        /// <summary>
        /// Passing false resumes layout without running pending layout at once, which is why a
        /// separate PerformLayout call follows it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void ResumeControlLayout(object a, bool b) => ((System.Windows.Forms.Control)a).ResumeLayout(b);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void PerformControlLayout(object a) => ((System.Windows.Forms.Control)a).PerformLayout();
        /// <summary>
        /// The target must implement ISupportInitialize, and each EndInit should close an earlier
        /// BeginInit.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void EndComponentInit(object a) => ((System.ComponentModel.ISupportInitialize)a).EndInit();
        /// <summary>
        /// Has the same body as ResumeControlLayout, so the two can be swapped for any Control, the
        /// form included.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void ResumeFormLayout(object a, bool b) => ((System.Windows.Forms.Control)a).ResumeLayout(b);
        /// <summary>
        /// Has the same body as PerformControlLayout, and forces the layout pass that
        /// ResumeLayout(false) put off.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void PerformFormLayout(object a) => ((System.Windows.Forms.Control)a).PerformLayout();
    }
}
