/*
 * Exposes one internal static helper per operation on forms, controls, data tables, hashtables,
 * dialogs, browser documents and designer properties used by frmReserve. Every helper takes its
 * targets as object, casts each to the one concrete type it needs, and forwards to a single
 * member, so callers can hold untyped references. A wrong runtime type makes a cast throw
 * InvalidCastException; a null object argument cast to string passes through as null, while a null
 * target makes the member call fail. The helpers keep no state of their own and have no required
 * call order beyond what each forwarded member needs.
 */
namespace SolteTro.LR.Reserve
{
    using SolteTro.LR.Common;
    using System;
    using System.IO;
    using System.ComponentModel;
    using System.Data;
    using System.Collections;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// 訂位資料
    /// </summary>
    public partial class frmReserve : Form
    {
        /// <summary>
        /// Returns the bool that ReserveData.DelReserve gives for this id and time, with no extra
        /// checks.
        /// </summary>
        internal static bool DeleteReserve(int id, DateTime time)
        {
            return ReserveData.DelReserve(id, time);
        }

        /// <summary>
        /// FindByid looks up the typed table's primary key and yields null when no row has that id,
        /// so callers must test the result before casting it to a row.
        /// </summary>
        internal static object FindReserveRow(object table, int id) => ((DSReserve.ReserveDataTable)table).FindByid(id);
        /// <summary>
        /// AcceptChanges commits every pending edit: rows marked Deleted leave the table and all
        /// others become Unchanged, so it must run only after the changes have been saved, or they
        /// can no longer be told apart.
        /// </summary>
        internal static void AcceptTableChanges(object table) => ((DataTable)table).AcceptChanges();
        /// <summary>
        /// Both this helper and the next read the same My.MyProject.Forms.ReserveData property, so
        /// they return the same value.
        /// </summary>
        internal static object GetReserveDataForm() => My.MyProject.Forms.ReserveData;
        internal static object GetReserveDataFormInstance() => My.MyProject.Forms.ReserveData;
        /// <summary>
        /// Casts the values to Hashtable and hands them with the ticks to
        /// ReserveData.UpdateReserve, returning its result unchanged.
        /// </summary>
        internal static bool UpdateReserve(object values, long ticks) => ReserveData.UpdateReserve((Hashtable)values, ticks);
        /// <summary>
        /// The Hashtable indexer returns null for a missing key instead of throwing, so a null
        /// result can mean either a missing key or a stored null.
        /// </summary>
        internal static object HashtableGet(object table, object key) => ((Hashtable)table)[key];

        internal static bool HashtableContains(object table, object key) => ((Hashtable)table).Contains(key);
        /// <summary>
        /// Hashtable.Add throws ArgumentException if the key is already present; use HashtableSet
        /// to overwrite instead.
        /// </summary>
        internal static void HashtableAdd(object table, object key, object value) => ((Hashtable)table).Add(key, value);
        /// <summary>
        /// The indexer setter adds the key when absent and replaces the value when present, so it
        /// never fails on duplicates.
        /// </summary>
        internal static void HashtableSet(object table, object key, object value) => ((Hashtable)table)[key] = value;
        /// <summary>
        /// Removing a key that is not present does nothing.
        /// </summary>
        internal static void HashtableRemove(object table, object key) => ((Hashtable)table).Remove(key);
        internal static object GetDefaultCursor() => Cursors.Default;
        internal static void SetCursor(object control, object cursor) => ((Control)control).Cursor = (Cursor)cursor;
        internal static object GetRcdLogClientForm() => My.MyProject.Forms.RcdLogClient;
        internal static object GetSelectedTab(object tabControl) => ((TabControl)tabControl).SelectedTab;
        /// <summary>
        /// string.Concat with two objects turns null into an empty string, so for example null and
        /// "A" give "A".
        /// </summary>
        internal static object ConcatObjects(object first, object second) => string.Concat(first, second);
        /// <summary>
        /// In BindingSource, a null or empty filter shows all rows; a non-string value throws at
        /// the cast.
        /// </summary>
        internal static void SetBindingFilter(object source, object filter) => ((BindingSource)source).Filter = (string)filter;
        internal static object GetParent(object control) => ((Control)control).Parent;
        internal static object GetControls(object control) => ((Control)control).Controls;
        /// <summary>
        /// These three helpers work on the ControlCollection returned by GetControls, for example
        /// to move a control from one parent to another.
        /// </summary>
        internal static bool ControlsContain(object controls, object control) => ((System.Windows.Forms.Control.ControlCollection)controls).Contains((Control)control);
        internal static void ControlsRemove(object controls, object control) => ((System.Windows.Forms.Control.ControlCollection)controls).Remove((Control)control);
        internal static void ControlsAdd(object controls, object control) => ((System.Windows.Forms.Control.ControlCollection)controls).Add((Control)control);

        internal static object GetRcdCashierForm() => My.MyProject.Forms.RcdCashier;
        internal static object GetLogForm() => My.MyProject.Forms.Log;
        internal static object GetLogFormInstance() => My.MyProject.Forms.Log;
        /// <summary>
        /// The four record helpers read and write OperatorName and Record on a frmRecord, and the
        /// setters cast their value to string.
        /// </summary>
        internal static object GetOperatorName(object record) => ((frmRecord)record).OperatorName;
        internal static object GetRecordText(object record) => ((frmRecord)record).Record;
        internal static object GetReserveLogForm() => My.MyProject.Forms.ReserveLog;
        internal static void SetOperatorName(object record, object name) => ((frmRecord)record).OperatorName = (string)name;
        internal static void SetRecordText(object record, object text) => ((frmRecord)record).Record = (string)text;
        internal static object GetLogFormView() => My.MyProject.Forms.Log;

        /// <summary>
        /// MessageBox.Show blocks until the user closes the box and returns the button pressed as a
        /// DialogResult.
        /// </summary>
        internal static DialogResult ShowMessage(object owner, object text, object caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton) => MessageBox.Show((IWin32Window)owner, (string)text, (string)caption, buttons, icon, defaultButton);
        internal static object GetLogFormForMessage() => My.MyProject.Forms.Log;

        internal static int GetSelectedStatus(object form) => ((frmChangeStatus)form).SelectStatus;
        internal static int GetFormattingColumnIndex(object args) => ((DataGridViewCellFormattingEventArgs)args).ColumnIndex;
        /// <summary>
        /// In Binding Format and Parse handlers, replacing ConvertEventArgs.Value replaces what is
        /// shown or written back.
        /// </summary>
        internal static object GetConvertValue(object args) => ((ConvertEventArgs)args).Value;
        internal static void SetConvertValue(object args, object value) => ((ConvertEventArgs)args).Value = value;
        internal static void SetViewRid(object view, object rid) => ((frmView)view).Rid = (string)rid;
        internal static void SetViewId(object view, object id) => ((frmView)view).ID = (string)id;
        /// <summary>
        /// Returns the Version object from My.MyProject.Application.Info, not a string; callers
        /// format it themselves.
        /// </summary>
        internal static object GetAppVersion() => My.MyProject.Application.Info.Version;
        /// <summary>
        /// FileDialog.Filter must hold pairs of description and pattern separated by "|", for
        /// example "Text|*.txt", or the setter throws ArgumentException.
        /// </summary>
        internal static void SetFileDialogFilter(object dialog, object filter) => ((FileDialog)dialog).Filter = (string)filter;
        internal static object GetPrtForm() => My.MyProject.Forms.PRT;
        internal static void SetFileDialogFileName(object dialog, object fileName) => ((FileDialog)dialog).FileName = (string)fileName;
        /// <summary>
        /// Shows the dialog modally; read the chosen name with GetFileDialogFileName only when the
        /// result is OK.
        /// </summary>
        internal static DialogResult ShowCommonDialog(object dialog) => ((CommonDialog)dialog).ShowDialog();
        internal static object GetErrorRecordForm() => My.MyProject.Forms.ErrorRecord;
        internal static object GetFileDialogFileName(object dialog) => ((FileDialog)dialog).FileName;
        internal static object GetElementOuterText(object element) => ((HtmlElement)element).OuterText;
        /// <summary>
        /// These three helpers read selected text through the mshtml COM interfaces: the document's
        /// selection, a text range created from it, and the range's text.
        /// </summary>
        internal static object GetDocumentSelection(object document) => ((mshtml.IHTMLDocument2)document).selection;

        internal static object CreateSelectionRange(object selection) => ((mshtml.IHTMLSelectionObject)selection).createRange();
        internal static object GetRangeText(object range) => ((mshtml.IHTMLTxtRange)range).text;
        /// <summary>
        /// Clipboard.SetDataObject needs the calling thread to be STA, as the UI thread of a
        /// Windows Forms app is.
        /// </summary>
        internal static void SetClipboardData(object data) => Clipboard.SetDataObject(data);
        /// <summary>
        /// SendKeys.Send sends the keys to whatever window is active when it runs.
        /// </summary>
        internal static void SendKeystrokes(object keys) => SendKeys.Send((string)keys);
        internal static void ExecDocumentCommand(object document, object command, bool showUI, object value) => ((HtmlDocument)document).ExecCommand((string)command, showUI, value);
        internal static object GetPrintLogForm() => My.MyProject.Forms.PrintLog;
        internal static object GetPrintLogFormInstance() => My.MyProject.Forms.PrintLog;
        /// <summary>
        /// File.CreateText overwrites an existing file and returns a UTF-8 writer; CloseWriter must
        /// be called to flush and release it.
        /// </summary>
        internal static object CreateTextFile(object path) => File.CreateText((string)path);
        internal static object GetElementOuterHtml(object element) => ((HtmlElement)element).OuterHtml;
        internal static object GetBrowserDocumentText(object browser) => ((WebBrowser)browser).DocumentText;
        internal static void WriteText(object writer, object text) => ((TextWriter)writer).Write((string)text);
        internal static void CloseWriter(object writer) => ((TextWriter)writer).Close();
        internal static void ShowBrowserPrintDialog(object browser) => ((WebBrowser)browser).ShowPrintDialog();
        /// <summary>
        /// DataTable.Select returns a DataRow array, which is empty when no row matches the filter.
        /// </summary>
        internal static object SelectRows(object table, object filter) => ((DataTable)table).Select((string)filter);
        internal static object GetRowItem(object row, int index) => ((DataRow)row)[index];
        /// <summary>
        /// Calls the protected Dispose(bool) on the form; passing true also disposes its
        /// components.
        /// </summary>
        internal static void DisposeForm(object form, bool disposing) => ((frmReserve)form).Dispose(disposing);

        /// <summary>
        /// Passes the int to TypeTokenResolver and returns its handle, which GetTypeFromHandle
        /// turns into a Type.
        /// </summary>
        internal static RuntimeTypeHandle ResolveTypeHandle(int token) => TypeTokenResolver.ResolveTypeHandle(token);

        internal static Type GetTypeFromHandle(RuntimeTypeHandle handle) => Type.GetTypeFromHandle(handle);

        /// <summary>
        /// Each SuspendLayout, here and in SuspendPanelLayout, needs a matching ResumeLayout, or
        /// layout of that control stays suspended.
        /// </summary>
        internal static void SuspendControlLayout(object control) => ((Control)control).SuspendLayout();
        /// <summary>
        /// BeginInit must be balanced by EndInit on the same component after its properties are
        /// set.
        /// </summary>
        internal static void BeginInitComponent(object component) => ((ISupportInitialize)component).BeginInit();
        internal static object GetPanel1(object splitContainer) => ((SplitContainer)splitContainer).Panel1;
        internal static object GetPanel2(object splitContainer) => ((SplitContainer)splitContainer).Panel2;
        internal static void SuspendPanelLayout(object control) => ((Control)control).SuspendLayout();
        /// <summary>
        /// Casts the range to a ToolStripItem array, so a list or other collection throws at the
        /// cast.
        /// </summary>
        internal static void AddToolStripItems(object items, object range) => ((ToolStripItemCollection)items).AddRange((ToolStripItem[])range);
        internal static void SetLocation(object control, Point location) => ((Control)control).Location = location;
        internal static void SetControlName(object control, object name) => ((Control)control).Name = (string)name;
        internal static void SetSize(object control, Size size) => ((Control)control).Size = size;
        internal static void SetSizingGrip(object statusStrip, bool value) => ((StatusStrip)statusStrip).SizingGrip = value;
        internal static void SetTabIndex(object control, int index) => ((Control)control).TabIndex = index;
        internal static void SetItemName(object item, object name) => ((ToolStripItem)item).Name = (string)name;
        /// <summary>
        /// A Spring label takes up the spare width of its StatusStrip.
        /// </summary>
        internal static void SetSpring(object label, bool value) => ((ToolStripStatusLabel)label).Spring = value;
        internal static void SetItemTextAlign(object item, ContentAlignment alignment) => ((ToolStripItem)item).TextAlign = alignment;
        /// <summary>
        /// The DoWork handler runs on a thread-pool thread and must not touch controls;
        /// RunWorkerCompleted is where the UI can be updated.
        /// </summary>
        internal static void AddDoWork(object worker, object handler) => ((BackgroundWorker)worker).DoWork += (DoWorkEventHandler)handler;
        internal static void AddRunWorkerCompleted(object worker, object handler) => ((BackgroundWorker)worker).RunWorkerCompleted += (RunWorkerCompletedEventHandler)handler;
        internal static void SetGripStyle(object toolStrip, ToolStripGripStyle style) => ((ToolStrip)toolStrip).GripStyle = style;
        internal static void SetDisplayStyle(object item, ToolStripItemDisplayStyle style) => ((ToolStripItem)item).DisplayStyle = style;
        internal static object GetDropDownItems(object item) => ((ToolStripDropDownItem)item).DropDownItems;
        /// <summary>
        /// ResourceManager.GetObject returns null when no resource has that name, so SetItemImage
        /// would then clear the image.
        /// </summary>
        internal static object GetResourceObject(object resources, object name) => ((System.Resources.ResourceManager)resources).GetObject((string)name);
        internal static void SetItemImage(object item, object image) => ((ToolStripItem)item).Image = (Image)image;
        /// <summary>
        /// With ImageTransparentColor set to this Magenta, magenta pixels in an item's image are
        /// drawn as transparent.
        /// </summary>
        internal static Color GetMagenta() => Color.Magenta;
        internal static void SetImageTransparentColor(object item, Color color) => ((ToolStripItem)item).ImageTransparentColor = color;
        internal static void SetItemMargin(object item, Padding margin) => ((ToolStripItem)item).Margin = margin;
        internal static void AddItemClick(object item, object handler) => ((ToolStripItem)item).Click += (EventHandler)handler;
        internal static void SetDataMember(object source, object member) => ((BindingSource)source).DataMember = (string)member;
        internal static void SetDataSource(object source, object dataSource) => ((BindingSource)source).DataSource = dataSource;
        internal static void SetSort(object source, object sort) => ((BindingSource)source).Sort = (string)sort;
        internal static void AddCurrentChanged(object source, object handler) => ((BindingSource)source).CurrentChanged += (EventHandler)handler;
        internal static void SetDataSetName(object dataSet, object name) => ((DataSet)dataSet).DataSetName = (string)name;
        internal static void SetSchemaSerializationMode(object dataSet, SchemaSerializationMode mode) => ((DataSet)dataSet).SchemaSerializationMode = mode;
        /// <summary>
        /// Setting Cancel to true in the handler stops the drop-down from opening.
        /// </summary>
        internal static void AddOpening(object dropDown, object handler) => ((ToolStripDropDown)dropDown).Opening += (CancelEventHandler)handler;
        /// <summary>
        /// This Timer is the Windows Forms one; Interval is in milliseconds and must be above zero
        /// or the setter throws.
        /// </summary>
        internal static void SetTimerInterval(object timer, int interval) => ((Timer)timer).Interval = interval;
        internal static void AddTimerTick(object timer, object handler) => ((Timer)timer).Tick += (EventHandler)handler;
        internal static void SetSplitDock(object splitContainer, DockStyle dock) => ((SplitContainer)splitContainer).Dock = dock;
        internal static void SetFixedPanel(object splitContainer, FixedPanel panel) => ((SplitContainer)splitContainer).FixedPanel = panel;
        internal static void SetOrientation(object splitContainer, Orientation orientation) => ((SplitContainer)splitContainer).Orientation = orientation;
        /// <summary>
        /// SplitterDistance must leave each panel at least its minimum size, or the setter throws.
        /// </summary>
        internal static void SetSplitterDistance(object splitContainer, int distance) => ((SplitContainer)splitContainer).SplitterDistance = distance;
        internal static void SetAllowUserToAddRows(object grid, bool value) => ((DataGridView)grid).AllowUserToAddRows = value;
        internal static void SetAllowUserToDeleteRows(object grid, bool value) => ((DataGridView)grid).AllowUserToDeleteRows = value;
        internal static void SetAllowUserToResizeRows(object grid, bool value) => ((DataGridView)grid).AllowUserToResizeRows = value;
        /// <summary>
        /// With AutoGenerateColumns false, the grid shows only the columns already defined on it,
        /// not one per data column.
        /// </summary>
        internal static void SetAutoGenerateColumns(object grid, bool value) => ((DataGridView)grid).AutoGenerateColumns = value;
        internal static void SetColumnHeadersHeightSizeMode(object grid, DataGridViewColumnHeadersHeightSizeMode mode) => ((DataGridView)grid).ColumnHeadersHeightSizeMode = mode;
    }
}
