/*
 * Each member is a static helper that takes untyped object arguments, casts them to one Windows
 * Forms, System.Data or resources type, and then does a single property assignment, event
 * subscription, lookup or layout call on it. The helpers share no state: the caller supplies every
 * target and value, so a wrong runtime type shows up as an InvalidCastException at the cast rather
 * than at compile time. All are marked NoInlining, so each stays a distinct call after JIT
 * compilation. Getter helpers return objects that feed later setters, such as a grid's row
 * template for SetRowHeight or a control collection for AddControl.
 */
#pragma warning disable
using System.Runtime.CompilerServices;

namespace SolteTro.LR.IPManager
{
    public partial class frmIPManager : System.Windows.Forms.Form
    {
        /// <summary>
        /// A null b passes the reference cast unchanged, so the grid receives null rather than an
        /// exception being thrown here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetRowHeadersDefaultCellStyle(object a, object b) => ((System.Windows.Forms.DataGridView)a).RowHeadersDefaultCellStyle = (System.Windows.Forms.DataGridViewCellStyle)b;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetRowHeadersVisible(object a, bool b) => ((System.Windows.Forms.DataGridView)a).RowHeadersVisible = b;
        /// <summary>
        /// Returns the grid's template row. Passing it to SetRowHeight sets the height that rows
        /// added to the grid afterwards are created with.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetRowTemplate(object a) => ((System.Windows.Forms.DataGridView)a).RowTemplate;
        /// <summary>
        /// Accepts any DataGridViewRow, so it can resize an existing row as well as the template
        /// from GetRowTemplate.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetRowHeight(object a, int b) => ((System.Windows.Forms.DataGridViewRow)a).Height = b;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetSelectionMode(object a, System.Windows.Forms.DataGridViewSelectionMode b) => ((System.Windows.Forms.DataGridView)a).SelectionMode = b;
        /// <summary>
        /// Uses +=, so calling this twice with the same handler subscribes it twice and it then
        /// runs twice for every formatted cell.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddCellFormatting(object a, object b) => ((System.Windows.Forms.DataGridView)a).CellFormatting += (System.Windows.Forms.DataGridViewCellFormattingEventHandler)b;
        /// <summary>
        /// Like every string argument in this class, b must be a string or null; any other type
        /// throws at the cast.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetColumnDataPropertyName(object a, object b) => ((System.Windows.Forms.DataGridViewColumn)a).DataPropertyName = (string)b;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetColumnName(object a, object b) => ((System.Windows.Forms.DataGridViewColumn)a).Name = (string)b;
        /// <summary>
        /// DataGridViewBand is the base of both rows and columns, so this one helper makes either
        /// kind read-only.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetBandReadOnly(object a, bool b) => ((System.Windows.Forms.DataGridViewBand)a).ReadOnly = b;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetBindingDataMember(object a, object b) => ((System.Windows.Forms.BindingSource)a).DataMember = (string)b;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetBindingDataSource(object a, object b) => ((System.Windows.Forms.BindingSource)a).DataSource = b;
        /// <summary>
        /// Additive subscription, like the other Add helpers; nothing here removes a handler.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddBindingCurrentChanged(object a, object b) => ((System.Windows.Forms.BindingSource)a).CurrentChanged += (System.EventHandler)b;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetDataSetName(object a, object b) => ((System.Data.DataSet)a).DataSetName = (string)b;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetSchemaSerializationMode(object a, System.Data.SchemaSerializationMode b) => ((System.Data.DataSet)a).SchemaSerializationMode = b;
        /// <summary>
        /// The value is in milliseconds, for example 1000 for one tick per second. The Windows
        /// Forms timer rejects values below 1.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTimerInterval(object a, int b) => ((System.Windows.Forms.Timer)a).Interval = b;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddTimerTick(object a, object b) => ((System.Windows.Forms.Timer)a).Tick += (System.EventHandler)b;
        /// <summary>
        /// Returns the control's child collection as object. Its result is the first argument
        /// AddControl expects, since AddControl works on the collection and not on the parent
        /// control.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetControls(object a) => ((System.Windows.Forms.Control)a).Controls;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddControl(object a, object b) => ((System.Windows.Forms.Control.ControlCollection)a).Add((System.Windows.Forms.Control)b);
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTabImageList(object a, object b) => ((System.Windows.Forms.TabControl)a).ImageList = (System.Windows.Forms.ImageList)b;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTabSelectedIndex(object a, int b) => ((System.Windows.Forms.TabControl)a).SelectedIndex = b;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddTabSelectedIndexChanged(object a, object b) => ((System.Windows.Forms.TabControl)a).SelectedIndexChanged += (System.EventHandler)b;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTabPageUseVisualStyleBackColor(object a, bool b) => ((System.Windows.Forms.TabPage)a).UseVisualStyleBackColor = b;
        /// <summary>
        /// Color is a struct, so the caller gets a value rather than a shared object to pass on to
        /// SetLinkColor.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static System.Drawing.Color GetRedColor() => System.Drawing.Color.Red;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetLinkColor(object a, System.Drawing.Color b) => ((System.Windows.Forms.LinkLabel)a).LinkColor = b;
        /// <summary>
        /// Declared on Label, so it also works for LinkLabel, which derives from Label.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetLabelTabStop(object a, bool b) => ((System.Windows.Forms.Label)a).TabStop = b;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddLinkClicked(object a, object b) => ((System.Windows.Forms.LinkLabel)a).LinkClicked += (System.Windows.Forms.LinkLabelLinkClickedEventHandler)b;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddPageChanging(object a, object b) => ((Reserve.MyToolStrip)a).PageChanging += (Reserve.PageChangingEventHandler)b;
        /// <summary>
        /// ResourceManager.GetObject returns null when no resource has the given name. That null
        /// then passes through the cast in SetImageStream.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetResourceObject(object a, object b) => ((System.Resources.ResourceManager)a).GetObject((string)b);
        /// <summary>
        /// Loads the list's images from a serialized ImageListStreamer, typically the object
        /// fetched with GetResourceObject.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetImageStream(object a, object b) => ((System.Windows.Forms.ImageList)a).ImageStream = (System.Windows.Forms.ImageListStreamer)b;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static System.Drawing.Color GetTransparentColor() => System.Drawing.Color.Transparent;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetImageListTransparentColor(object a, System.Drawing.Color b) => ((System.Windows.Forms.ImageList)a).TransparentColor = b;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetImages(object a) => ((System.Windows.Forms.ImageList)a).Images;
        /// <summary>
        /// b is a position in the image collection, so the image there must already exist, for
        /// example after SetImageStream has filled the list.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetImageKeyName(object a, int b, object c) => ((System.Windows.Forms.ImageList.ImageCollection)a).SetKeyName(b, (string)c);
        /// <summary>
        /// AutoScaleMode lives on ContainerControl, so this accepts forms and any other container
        /// control.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetAutoScaleMode(object a, System.Windows.Forms.AutoScaleMode b) => ((System.Windows.Forms.ContainerControl)a).AutoScaleMode = b;
        /// <summary>
        /// Same body as GetControls; either returns the child collection of any control passed in.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetFormControls(object a) => ((System.Windows.Forms.Control)a).Controls;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetFormBorderStyle(object a, System.Windows.Forms.FormBorderStyle b) => ((System.Windows.Forms.Form)a).FormBorderStyle = b;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetMaximizeBox(object a, bool b) => ((System.Windows.Forms.Form)a).MaximizeBox = b;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetControlName(object a, object b) => ((System.Windows.Forms.Control)a).Name = (string)b;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetShowIcon(object a, bool b) => ((System.Windows.Forms.Form)a).ShowIcon = b;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetShowInTaskbar(object a, bool b) => ((System.Windows.Forms.Form)a).ShowInTaskbar = b;
        /// <summary>
        /// Adds a Load handler; it runs when the form is first shown, not when this helper is
        /// called.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddFormLoad(object a, object b) => ((System.Windows.Forms.Form)a).Load += (System.EventHandler)b;
        /// <summary>
        /// b is the performLayout flag of ResumeLayout. Passing false leaves pending layout undone
        /// until PerformControlLayout or a later layout pass.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ResumeControlLayout(object a, bool b) => ((System.Windows.Forms.Control)a).ResumeLayout(b);
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void PerformControlLayout(object a) => ((System.Windows.Forms.Control)a).PerformLayout();
        /// <summary>
        /// Goes through ISupportInitialize, so it serves any component that implements it, such as
        /// DataGridView, BindingSource or DataSet. It only balances an earlier BeginInit on the
        /// same object.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void EndInit(object a) => ((System.ComponentModel.ISupportInitialize)a).EndInit();
        /// <summary>
        /// Same behavior as ResumeControlLayout; it pairs with an earlier SuspendLayout on the
        /// form.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ResumeFormLayout(object a, bool b) => ((System.Windows.Forms.Control)a).ResumeLayout(b);
        /// <summary>
        /// Forces the layout that a ResumeLayout call with false left pending, so it belongs after
        /// ResumeFormLayout.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void PerformFormLayout(object a) => ((System.Windows.Forms.Control)a).PerformLayout();
    }
}
