/*
 * Gathers one-line static forwarders for the IP manager form, each taking its target as object,
 * casting it to the concrete WinForms, data or form type, and touching one member. Callers
 * elsewhere in the class pass controls, event arguments, data sets and settings through these
 * methods instead of calling the members directly. The forwarders keep no state and never depend
 * on call order, except where the wrapped framework member requires a pairing, such as suspending
 * layout before resuming it or beginning initialization before ending it. Every method is marked
 * NoInlining, so each stays a separate call frame. Passing an argument of the wrong runtime type
 * throws InvalidCastException at the cast rather than inside the framework member.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Windows.Forms;
using SolteTro.LR.DS;
using System.Collections.Generic;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace SolteTro.LR.IPManager
{
    public partial class frmIPManager : Form
    {
        #region Binder wrappers

        /// <summary>
        /// The argument must be an Exception; only its Message text is returned, so the stack trace
        /// and any inner exception are not carried to the caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] internal static object GetExceptionMessage(object a) { return (object)(((Exception)a).Message); }
        [MethodImpl(MethodImplOptions.NoInlining)] internal static void WriteDebug(object a) { MyDeBug.debug((string)a); }
        /// <summary>
        /// Reads the Cancelled flag of any AsyncCompletedEventArgs, RunWorkerCompletedEventArgs
        /// included, so it can be checked before the result is read.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] internal static bool IsCancelled(object a) { return ((AsyncCompletedEventArgs)a).Cancelled; }
        [MethodImpl(MethodImplOptions.NoInlining)] internal static object GetAsyncError(object a) { return (object)((AsyncCompletedEventArgs)a).Error; }
        /// <summary>
        /// RunWorkerCompletedEventArgs.Result throws when the worker was cancelled or ended with an
        /// error, so callers should check IsCancelled and GetAsyncError before calling this.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] internal static object GetWorkerResult(object a) { return (object)((RunWorkerCompletedEventArgs)a).Result; }
        [MethodImpl(MethodImplOptions.NoInlining)] internal static object GetIPManagerInstance() { return (object)(ClsIPManager.Instance()); }
        /// <summary>
        /// Shows a modal box with only the text and an OK button and no owner window;
        /// ShowMessageBox below is the variant that sets owner, caption, buttons, icon and default
        /// button.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] internal static DialogResult ShowMessage(object a) { return MessageBox.Show((string)a); }
        /// <summary>
        /// PerformClick raises the item's Click event as if the user had clicked it, so any handler
        /// attached through AddItemClick runs synchronously on the calling thread.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] internal static void PerformItemClick(object a) { ((ToolStripItem)a).PerformClick(); }
        /// <summary>
        /// Clears the rows of every table in the data set but keeps the tables and their schema.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] internal static void ClearDataSet(object a) { ((DataSet)a).Clear(); }
        /// <summary>
        /// Merges the rows of the second data set into the first, updating rows whose primary keys
        /// match and adding the rest; when ClearDataSet runs first, the merge replaces the contents
        /// instead of adding to them.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] internal static void MergeDataSet(object a, object b) { ((DataSet)a).Merge((DataSet)b); }
        [MethodImpl(MethodImplOptions.NoInlining)] internal static void SetRecordCount(object a, int value) { ((SolteTro.LR.Reserve.MyToolStrip)a).RecordCount = value; }
        [MethodImpl(MethodImplOptions.NoInlining)] internal static void ClearDataTable(object a) { ((DataTable)a).Clear(); }
        /// <summary>
        /// Same merge rule at table level: rows with matching primary keys are updated, others are
        /// appended, so clearing first gives a full replacement.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] internal static void MergeDataTable(object a, object b) { ((DataTable)a).Merge((DataTable)b); }
        [MethodImpl(MethodImplOptions.NoInlining)] internal static object FindIPRowById(object a, int id) { return (object)((SolteTro.LR.DS.DSCustomIP.dtIPDataTable)a).FindByid(id); }
        [MethodImpl(MethodImplOptions.NoInlining)] internal static uint CheckUInt(object a) { return CheckData.Check_UInt(a); }
        /// <summary>
        /// Writes a value into a DataRow by column name; a column name not in the table throws
        /// ArgumentException, and a value that does not fit the column's type is rejected by the
        /// row.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] internal static void SetRowValue(object a, object b, object c) { ((DataRow)a)[(string)b] = c; }
        /// <summary>
        /// AcceptChanges marks the row Unchanged and drops its original values, so a later data
        /// adapter update would not send this edit.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] internal static void AcceptRowChanges(object a) { ((DataRow)a).AcceptChanges(); }
        [MethodImpl(MethodImplOptions.NoInlining)] internal static object GetOutOfServiceMessage() { return (object)(MessageString.IsOutOfService()); }
        [MethodImpl(MethodImplOptions.NoInlining)] internal static object GetBetween4507And5000Message() { return (object)(MessageString.isBETWEEN4507_5000()); }
        /// <summary>
        /// Returns the shared default cursor so SetControlCursor can restore a control after a wait
        /// cursor.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] internal static object GetDefaultCursor() { return (object)(Cursors.Default); }
        [MethodImpl(MethodImplOptions.NoInlining)] internal static void SetControlCursor(object a, object b) { ((Control)a).Cursor = (Cursor)b; }
        /// <summary>
        /// GetResourceManager, GetRecordResourceManager and GetExportResourceManager all return the
        /// same resource manager object.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] internal static object GetResourceManager() { return (object)(My.Resources.Resources.ResourceManager); }
        [MethodImpl(MethodImplOptions.NoInlining)] internal static void SetControlText(object a, object b) { ((Control)a).Text = (string)b; }
        /// <summary>
        /// Opens the form modally and returns once it closes, giving the DialogResult it was closed
        /// with.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] internal static DialogResult ShowFormDialog(object a) { return ((Form)a).ShowDialog(); }
        /// <summary>
        /// The record getters and setters down to SetRecordSelLng read and write properties of a
        /// frmIPRecord instance, typically before and after ShowFormDialog; the setters cast the
        /// value to string, so anything other than a string or null throws.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] internal static object GetRecordIP3(object a) { return (object)((frmIPRecord)a).IP3; }
        [MethodImpl(MethodImplOptions.NoInlining)] internal static object GetRecordIP4(object a) { return (object)((frmIPRecord)a).IP4; }
        [MethodImpl(MethodImplOptions.NoInlining)] internal static object GetRecordIpFrom1(object a) { return (object)((frmIPRecord)a).ipfrom1; }
        [MethodImpl(MethodImplOptions.NoInlining)] internal static object GetRecordIpFrom2(object a) { return (object)((frmIPRecord)a).ipfrom2; }
        [MethodImpl(MethodImplOptions.NoInlining)] internal static object GetRecordSelLng(object a) { return (object)((frmIPRecord)a).SelLng; }
        /// <summary>
        /// Returns the item the binding source is positioned on, which for a DataView-backed source
        /// is a DataRowView that GetRowViewValue can index by column name.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] internal static object GetBindingCurrent(object a) { return (object)((BindingSource)a).Current; }
        [MethodImpl(MethodImplOptions.NoInlining)] internal static object GetRecordResourceManager() { return (object)(My.Resources.Resources.ResourceManager); }
        /// <summary>
        /// Indexing a DataRowView by a column name that does not exist throws ArgumentException; a
        /// database null comes back as DBNull.Value, not null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] internal static object GetRowViewValue(object a, object b) { return (object)((DataRowView)a)[(string)b]; }
        [MethodImpl(MethodImplOptions.NoInlining)] internal static void SetRecordId(object a, int value) { ((frmIPRecord)a).RecordID = value; }
        [MethodImpl(MethodImplOptions.NoInlining)] internal static void SetRecordIP3(object a, object b) { ((frmIPRecord)a).IP3 = (string)b; }
        [MethodImpl(MethodImplOptions.NoInlining)] internal static void SetRecordIP4(object a, object b) { ((frmIPRecord)a).IP4 = (string)b; }
        [MethodImpl(MethodImplOptions.NoInlining)] internal static void SetRecordIpFrom1(object a, object b) { ((frmIPRecord)a).ipfrom1 = (string)b; }
        [MethodImpl(MethodImplOptions.NoInlining)] internal static void SetRecordIpFrom2(object a, object b) { ((frmIPRecord)a).ipfrom2 = (string)b; }
        [MethodImpl(MethodImplOptions.NoInlining)] internal static void SetRecordSelLng(object a, object b) { ((frmIPRecord)a).SelLng = (string)b; }
        [MethodImpl(MethodImplOptions.NoInlining)] internal static object GetLockIPExistMessage() { return (object)(MessageString.isLockIPExist()); }
        [MethodImpl(MethodImplOptions.NoInlining)] internal static object GetConflictIPExistMessage() { return (object)(MessageString.isCONFLICTIPExist()); }
        /// <summary>
        /// The first argument is the owner window, so the box is centered on and modal to that
        /// form; the last three choose buttons, icon and which button starts focused.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] internal static DialogResult ShowMessageBox(object a, object b, object c, MessageBoxButtons d, MessageBoxIcon e, MessageBoxDefaultButton f) { return MessageBox.Show((IWin32Window)a, (string)b, (string)c, d, e, f); }
        [MethodImpl(MethodImplOptions.NoInlining)] internal static object GetExistMessage() { return (object)(MessageString.IsOpTherei_ExistCOOISOL()); }
        [MethodImpl(MethodImplOptions.NoInlining)] internal static object GetNotExistMessage() { return (object)(MessageString.IsOpTherei_NotExistCOOISOL()); }
        [MethodImpl(MethodImplOptions.NoInlining)] internal static int GetProgressValue(object a) { return ((ToolStripProgressBar)a).Value; }
        /// <summary>
        /// Convert.ToInt32 rounds to the nearest integer with ties to even, so 2.5 gives 2 and 3.5
        /// gives 4; values outside the Int32 range throw OverflowException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] internal static int ToInt32(double a) { return Convert.ToInt32(a); }
        [MethodImpl(MethodImplOptions.NoInlining)] internal static object GetGridColumns(object a) { return (object)((DataGridView)a).Columns; }
        /// <summary>
        /// With GetGridColumns, GetColumnAt and GetColumnDataPropertyName, the column index of a
        /// CellFormatting event leads to the name of the data field that column is bound to.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] internal static int GetFormattingColumnIndex(object a) { return ((DataGridViewCellFormattingEventArgs)a).ColumnIndex; }
        [MethodImpl(MethodImplOptions.NoInlining)] internal static object GetColumnAt(object a, int b) { return (object)((DataGridViewColumnCollection)a)[b]; }
        [MethodImpl(MethodImplOptions.NoInlining)] internal static object GetColumnDataPropertyName(object a) { return (object)((DataGridViewColumn)a).DataPropertyName; }
        /// <summary>
        /// GetConvertValue and SetConvertValue work on a Binding's Format or Parse event: the
        /// handler reads the raw value, converts it, and writes the result back for the binding to
        /// use.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] internal static object GetConvertValue(object a) { return (object)((ConvertEventArgs)a).Value; }
        [MethodImpl(MethodImplOptions.NoInlining)] internal static void SetConvertValue(object a, object b) { ((ConvertEventArgs)a).Value = b; }
        [MethodImpl(MethodImplOptions.NoInlining)] internal static object GetExportSuccessMessage() { return (object)(MessageString.IsExportSuccess()); }
        /// <summary>
        /// The filter string uses the FileDialog format of description and pattern pairs separated
        /// by vertical bars; a malformed filter makes the setter throw ArgumentException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] internal static void SetDialogFilter(object a, object b) { ((FileDialog)a).Filter = (string)b; }
        [MethodImpl(MethodImplOptions.NoInlining)] internal static object GetExportResourceManager() { return (object)(My.Resources.Resources.ResourceManager); }
        [MethodImpl(MethodImplOptions.NoInlining)] internal static void SetDialogFileName(object a, object b) { ((FileDialog)a).FileName = (string)b; }
        /// <summary>
        /// Shows any common dialog modally; for a file dialog the chosen path is read afterwards
        /// with GetDialogFileName, and only when the result is OK.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] internal static DialogResult ShowCommonDialog(object a) { return ((CommonDialog)a).ShowDialog(); }
        [MethodImpl(MethodImplOptions.NoInlining)] internal static object GetReadErrorMessage() { return (object)(MessageString.IsReadErr()); }
        [MethodImpl(MethodImplOptions.NoInlining)] internal static object GetDialogFileName(object a) { return (object)((FileDialog)a).FileName; }
        /// <summary>
        /// Returns the tab page now shown, or null when the tab control has no pages.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] internal static object GetSelectedTab(object a) { return (object)((TabControl)a).SelectedTab; }
        [MethodImpl(MethodImplOptions.NoInlining)] internal static void LoadCitySetting(object a) { ((SolteTro.LR.ParametersSetting.CityRelocation)a).LoadSetting(); }
        [MethodImpl(MethodImplOptions.NoInlining)] internal static object GetWebsiteId(object a) { return (object)(((SolteTro.LR.Properties.Settings)a).websiteid); }
        [MethodImpl(MethodImplOptions.NoInlining)] internal static void WriteServiceDebug(object a) { wsMyDeBug.mywsdebug((string)a); }
        /// <summary>
        /// Calls the form's protected Dispose overload; passing true releases managed components as
        /// well as unmanaged resources.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] internal static void DisposeForm(object a, bool b) { ((frmIPManager)a).Dispose(b); }
        /// <summary>
        /// Resolves a metadata type token within the module that defines frmIPManager and returns
        /// its runtime handle; a token not valid in that module throws.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] internal static System.RuntimeTypeHandle ResolveTypeHandle(int token) { return typeof(frmIPManager).Module.ResolveType(token).TypeHandle; }
        /// <summary>
        /// Turns a runtime type handle, such as the one from ResolveTypeHandle, back into a Type
        /// object.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] internal static Type GetTypeFromHandle(System.RuntimeTypeHandle a) { return Type.GetTypeFromHandle(a); }
        /// <summary>
        /// SuspendControlLayout and SuspendContainerLayout do the same thing; each suspension needs
        /// a matching ResumeLayout before the control lays out its children again.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] internal static void SuspendControlLayout(object a) { ((Control)a).SuspendLayout(); }
        /// <summary>
        /// BeginInit must be matched by EndInit on the same component, or components such as a
        /// DataGridView or BindingSource stay in initializing mode.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] internal static void BeginInitialize(object a) { ((ISupportInitialize)a).BeginInit(); }
        [MethodImpl(MethodImplOptions.NoInlining)] internal static void SuspendContainerLayout(object a) { ((Control)a).SuspendLayout(); }
        [MethodImpl(MethodImplOptions.NoInlining)] internal static object GetToolStripItems(object a) { return (object)((ToolStrip)a).Items; }
        /// <summary>
        /// AddRange expects the second argument to be a ToolStripItem array and appends the items
        /// in array order, which sets their order on the strip.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] internal static void AddToolStripItems(object a, object b) { ((ToolStripItemCollection)a).AddRange((ToolStripItem[])b); }
        /// <summary>
        /// Applies localized values from the resources to the given object, using the string as the
        /// key prefix for its properties.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] internal static void ApplyComponentResources(object a, object b, object c) { ((ComponentResourceManager)a).ApplyResources(b, (string)c); }
        [MethodImpl(MethodImplOptions.NoInlining)] internal static void SetControlName(object a, object b) { ((Control)a).Name = (string)b; }
        [MethodImpl(MethodImplOptions.NoInlining)] internal static void SetSizingGrip(object a, bool b) { ((StatusStrip)a).SizingGrip = b; }
        [MethodImpl(MethodImplOptions.NoInlining)] internal static void SetItemName(object a, object b) { ((ToolStripItem)a).Name = (string)b; }
        [MethodImpl(MethodImplOptions.NoInlining)] internal static void SetSpring(object a, bool b) { ((ToolStripStatusLabel)a).Spring = b; }
        [MethodImpl(MethodImplOptions.NoInlining)] internal static void SetDisplayStyle(object a, ToolStripItemDisplayStyle b) { ((ToolStripItem)a).DisplayStyle = b; }
        /// <summary>
        /// Returns the sub-item collection of a menu or drop-down item, to which AddToolStripItems
        /// can add child items.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] internal static object GetDropDownItems(object a) { return (object)((ToolStripDropDownItem)a).DropDownItems; }
        [MethodImpl(MethodImplOptions.NoInlining)] internal static void SetItemMargin(object a, Padding b) { ((ToolStripItem)a).Margin = b; }
        /// <summary>
        /// The handler argument must be an EventHandler delegate; a delegate of another type fails
        /// the cast, while adding null leaves the event unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] internal static void AddItemClick(object a, object b) { ((ToolStripItem)a).Click += (EventHandler)b; }
        [MethodImpl(MethodImplOptions.NoInlining)] internal static void SetComboDropDownStyle(object a, ComboBoxStyle b) { ((ToolStripComboBox)a).DropDownStyle = b; }
        /// <summary>
        /// AddHostLeave and AddHostEnter attach handlers for focus leaving and entering a hosted
        /// control such as a ToolStripComboBox.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] internal static void AddHostLeave(object a, object b) { ((ToolStripControlHost)a).Leave += (EventHandler)b; }
        [MethodImpl(MethodImplOptions.NoInlining)] internal static void AddHostEnter(object a, object b) { ((ToolStripControlHost)a).Enter += (EventHandler)b; }
        /// <summary>
        /// DoWork runs on a thread-pool thread, so its handler must not touch controls;
        /// RunWorkerCompleted, attached just below, is raised on the thread that started the
        /// worker, normally the UI thread.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] internal static void AddDoWork(object a, object b) { ((BackgroundWorker)a).DoWork += (DoWorkEventHandler)b; }
        [MethodImpl(MethodImplOptions.NoInlining)] internal static void AddRunWorkerCompleted(object a, object b) { ((BackgroundWorker)a).RunWorkerCompleted += (RunWorkerCompletedEventHandler)b; }
        [MethodImpl(MethodImplOptions.NoInlining)] internal static void SetAllowUserToAddRows(object a, bool b) { ((DataGridView)a).AllowUserToAddRows = b; }
        [MethodImpl(MethodImplOptions.NoInlining)] internal static void SetAllowUserToDeleteRows(object a, bool b) { ((DataGridView)a).AllowUserToDeleteRows = b; }
        [MethodImpl(MethodImplOptions.NoInlining)] internal static void SetAllowUserToResizeRows(object a, bool b) { ((DataGridView)a).AllowUserToResizeRows = b; }
        /// <summary>
        /// With AutoGenerateColumns false, the grid shows only columns added through
        /// AddGridColumns, even when the data source has more fields.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] internal static void SetAutoGenerateColumns(object a, bool b) { ((DataGridView)a).AutoGenerateColumns = b; }
        [MethodImpl(MethodImplOptions.NoInlining)] internal static void SetCellAlignment(object a, DataGridViewContentAlignment b) { ((DataGridViewCellStyle)a).Alignment = b; }
        /// <summary>
        /// The SystemColors getters return colors from the current Windows theme, so cell styles
        /// built from them follow the user's display settings.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] internal static Color GetControlColor() { return SystemColors.Control; }
        [MethodImpl(MethodImplOptions.NoInlining)] internal static void SetCellBackColor(object a, Color b) { ((DataGridViewCellStyle)a).BackColor = b; }
        [MethodImpl(MethodImplOptions.NoInlining)] internal static void SetCellFont(object a, object b) { ((DataGridViewCellStyle)a).Font = (Font)b; }
        [MethodImpl(MethodImplOptions.NoInlining)] internal static Color GetWindowTextColor() { return SystemColors.WindowText; }
        [MethodImpl(MethodImplOptions.NoInlining)] internal static void SetCellForeColor(object a, Color b) { ((DataGridViewCellStyle)a).ForeColor = b; }
        [MethodImpl(MethodImplOptions.NoInlining)] internal static Color GetHighlightColor() { return SystemColors.Highlight; }
        [MethodImpl(MethodImplOptions.NoInlining)] internal static void SetCellSelectionBackColor(object a, Color b) { ((DataGridViewCellStyle)a).SelectionBackColor = b; }
        [MethodImpl(MethodImplOptions.NoInlining)] internal static Color GetHighlightTextColor() { return SystemColors.HighlightText; }
        [MethodImpl(MethodImplOptions.NoInlining)] internal static void SetCellSelectionForeColor(object a, Color b) { ((DataGridViewCellStyle)a).SelectionForeColor = b; }
        /// <summary>
        /// A TriState value of True wraps long cell text onto several lines, False keeps it on one
        /// line, and NotSet inherits from the parent style.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] internal static void SetCellWrapMode(object a, DataGridViewTriState b) { ((DataGridViewCellStyle)a).WrapMode = b; }
        [MethodImpl(MethodImplOptions.NoInlining)] internal static void SetColumnHeadersStyle(object a, object b) { ((DataGridView)a).ColumnHeadersDefaultCellStyle = (DataGridViewCellStyle)b; }
        /// <summary>
        /// Decides whether the user may resize the header row or whether it sizes itself to fit the
        /// header text.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] internal static void SetColumnHeadersHeightSizeMode(object a, DataGridViewColumnHeadersHeightSizeMode b) { ((DataGridView)a).ColumnHeadersHeightSizeMode = b; }
        [MethodImpl(MethodImplOptions.NoInlining)] internal static void AddGridColumns(object a, object b) { ((DataGridViewColumnCollection)a).AddRange((DataGridViewColumn[])b); }
        /// <summary>
        /// Setting the data source rebinds the grid; with columns added by hand, each column shows
        /// the field named by its DataPropertyName.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] internal static void SetGridDataSource(object a, object b) { ((DataGridView)a).DataSource = b; }
        [MethodImpl(MethodImplOptions.NoInlining)] internal static Color GetWindowColor() { return SystemColors.Window; }
        [MethodImpl(MethodImplOptions.NoInlining)] internal static Color GetControlTextColor() { return SystemColors.ControlText; }
        [MethodImpl(MethodImplOptions.NoInlining)] internal static void SetDefaultCellStyle(object a, object b) { ((DataGridView)a).DefaultCellStyle = (DataGridViewCellStyle)b; }
        /// <summary>
        /// With MultiSelect false only one cell or row can be selected at a time, so a binding
        /// source's Current always means a single row.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] internal static void SetMultiSelect(object a, bool b) { ((DataGridView)a).MultiSelect = b; }
        [MethodImpl(MethodImplOptions.NoInlining)] internal static void SetGridReadOnly(object a, bool b) { ((DataGridView)a).ReadOnly = b; }

        #endregion
    }
}
