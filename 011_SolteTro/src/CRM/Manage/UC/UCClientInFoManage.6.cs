/*
 * Provides flat static helpers for the client information management control. Most take their
 * operands as object, cast each one to a single concrete WinForms, model, view or data type, and
 * then perform one member access, call or assignment. Results come back boxed as object or as a
 * plain value type. Every helper is marked NoInlining, so the runtime keeps each as its own call
 * instead of folding its body into the caller. No state is held here, so any ordering rule comes
 * only from the wrapped member, such as checking a worker's busy flag before starting it.
 */
using CRM.Manage.UC.Module;
using CRM.Models;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.ComponentModel;
using MediaFileConfigType = CRM.Models.MediaFileConfigType;
using SolteTro.LR;
namespace CRM.Manage.UC
{
    /// <summary>
    /// 客户信息管理
    /// </summary>
    public partial class UCClientInFoManage : UCEditBase
    {
        /// <summary>
        /// Joins the pieces of a string array with no separator. For example, "ab", null and "c"
        /// give "abc", because null elements count as empty. A null array makes string.Concat throw
        /// ArgumentNullException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object JoinStringArray(object parts)
        {
            return string.Concat((string[])parts);
        }
        /// <summary>
        /// Casts the argument to Control before reading Text. A non-control argument therefore
        /// throws InvalidCastException, and null throws NullReferenceException. The same
        /// cast-then-access pattern, with the same failure modes, holds for the other single-member
        /// helpers below.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetControlText(object control) => ((System.Windows.Forms.Control)control).Text;
        /// <summary>
        /// Removes leading and trailing white space. For example, "  abc " becomes "abc". A null
        /// argument throws instead of returning an empty string.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object TrimText(object text) => ((string)text).Trim();
        /// <summary>
        /// Compares with string.Equals, which is ordinal and case-sensitive, so "A" does not equal
        /// "a". A null left operand throws; a null right operand just returns false. IsTextNotEqual
        /// below accepts null on both sides.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool TextEquals(object left, object right) => ((string)left).Equals((string)right);
        /// <summary>
        /// Returns -1 when the list has no selection. A caller must test for -1 before using the
        /// value as an index.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetListSelectedIndex(object list) => ((System.Windows.Forms.ListControl)list).SelectedIndex;
        /// <summary>
        /// Concatenates four strings in order, treating null as empty. For example, "x", null, "y"
        /// and "z" give "xyz".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ConcatFourStrings(object first, object second, object third, object fourth)
        {
            return string.Concat((string)first, (string)second, (string)third, (string)fourth);
        }
        /// <summary>
        /// SelectedValue is null when nothing is selected, so callers that cast or unbox the result
        /// need to allow for that.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetListSelectedValue(object list) => ((System.Windows.Forms.ListControl)list).SelectedValue;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsCheckBoxChecked(object checkBox) => ((System.Windows.Forms.CheckBox)checkBox).Checked;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static DateTime GetDateTimePickerValue(object picker) => ((System.Windows.Forms.DateTimePicker)picker).Value;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsRadioButtonChecked(object radioButton) => ((System.Windows.Forms.RadioButton)radioButton).Checked;
        /// <summary>
        /// Counts only the immediate nodes in the passed collection, not their descendants.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetTreeNodeCount(object nodes) => ((System.Windows.Forms.TreeNodeCollection)nodes).Count;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsTreeNodeChecked(object node) => ((System.Windows.Forms.TreeNode)node).Checked;
        /// <summary>
        /// Tag is whatever object the caller stored on the node. It is returned as is and may be
        /// null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetTreeNodeTag(object node) => ((System.Windows.Forms.TreeNode)node).Tag;
        /// <summary>
        /// Formats with exactly one argument, so only the {0} placeholder is valid. A format that
        /// uses {1} throws FormatException, and a null format throws ArgumentNullException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object FormatText(object format, object arg)
        {
            return string.Format((string)format, arg);
        }
        /// <summary>
        /// The returned collection is read through GetCheckedItemCount and GetCheckedItemAt. Valid
        /// indexes run from 0 to count - 1; any other index throws.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetCheckedItems(object listBox) => ((System.Windows.Forms.CheckedListBox)listBox).CheckedItems;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetCheckedItemCount(object items) => ((System.Windows.Forms.CheckedListBox.CheckedItemCollection)items).Count;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetCheckedItemAt(object items, int index) => ((System.Windows.Forms.CheckedListBox.CheckedItemCollection)items)[index];
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetTaskDoTypeId(object info) => ((CRM.Models.TaskDoTypeInFo)info).ID;
        /// <summary>
        /// Like GetListSelectedIndex, this returns -1 when no item of the tool strip combo box is
        /// selected.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetToolStripComboSelectedIndex(object combo) => ((System.Windows.Forms.ToolStripComboBox)combo).SelectedIndex;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetToolStripItemText(object item) => ((System.Windows.Forms.ToolStripItem)item).Text;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetToolStripComboSelectedItem(object combo) => ((System.Windows.Forms.ToolStripComboBox)combo).SelectedItem;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetCategoryId(object info) => ((CRM.Models.CategoryInFo)info).ID;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSourceId(object info) => ((CRM.Models.SourceInFo)info).ID;
        /// <summary>
        /// Writes the page index directly into the paging parameter object; no range check is made
        /// here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetPageIndex(object paging, int value) => ((WeiXin.Models.PagingParam)paging).PageIndex = value;
        /// <summary>
        /// Returns the ComboBox hosted inside the tool strip item, for code that needs members only
        /// the plain ComboBox exposes.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetEmbeddedComboBox(object combo) => ((System.Windows.Forms.ToolStripComboBox)combo).ComboBox;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetToolStripComboItems(object combo) => ((System.Windows.Forms.ToolStripComboBox)combo).Items;
        /// <summary>
        /// Clears every item from a combo box item collection. Add returns the zero-based index of
        /// the item just appended, so after a clear the first AddComboItem call returns 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ClearComboItems(object items) => ((System.Windows.Forms.ComboBox.ObjectCollection)items).Clear();
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetToolStripComboDropDownStyle(object combo, System.Windows.Forms.ComboBoxStyle style) => ((System.Windows.Forms.ToolStripComboBox)combo).DropDownStyle = style;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetComboItemCount(object items) => ((System.Windows.Forms.ComboBox.ObjectCollection)items).Count;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int AddComboItem(object items, object item) => ((System.Windows.Forms.ComboBox.ObjectCollection)items).Add(item);
        /// <summary>
        /// Gives the advanced edit form a reference back to this management control. The second
        /// argument must really be a UCClientInFoManage or the cast throws.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetCacheManage(object editor, object manage) => ((ClientInFoAdvancedEdit)editor).CacheUCClientInFoManage = (UCClientInFoManage)manage;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ShowControl(object control) => ((System.Windows.Forms.Control)control).Show();
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void RefreshEditDataView(object editor) => ((UCEditBase)editor).RefreshDataView();
        /// <summary>
        /// Returns the result of the edit module's own Save call unchanged; this helper adds no
        /// handling of failure.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool SaveClientInFoEdit(object editor) => ((CRM.Manage.UC.Module.UCClientInFoEdit)editor).Save();
        /// <summary>
        /// The selected-row collection is a BaseCollection, so its size and enumerator are read
        /// through GetBaseCollectionCount and GetCollectionEnumerator. A single row is read through
        /// GetSelectedRowAt.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSelectedGridRows(object grid) => ((System.Windows.Forms.DataGridView)grid).SelectedRows;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetBaseCollectionCount(object collection) => ((System.Windows.Forms.BaseCollection)collection).Count;
        /// <summary>
        /// Shows a modal message box and returns the button the user chose. Callers compare the
        /// result with values such as DialogResult.Yes.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static DialogResult ShowMessageBoxWithButtons(object text, object caption, System.Windows.Forms.MessageBoxButtons buttons, System.Windows.Forms.MessageBoxIcon icon)
        {
            return System.Windows.Forms.MessageBox.Show((string)text, (string)caption, buttons, icon);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetCollectionEnumerator(object collection) => ((System.Windows.Forms.BaseCollection)collection).GetEnumerator();
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetGridRowCells(object row) => ((System.Windows.Forms.DataGridViewRow)row).Cells;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetGridCellAt(object cells, int index) => ((System.Windows.Forms.DataGridViewCellCollection)cells)[index];
        /// <summary>
        /// A cell value may be null or DBNull for empty cells, and it is returned without
        /// conversion.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetGridCellValue(object cell) => ((System.Windows.Forms.DataGridViewCell)cell).Value;
        /// <summary>
        /// The getter and setter pairs below read and write the long TokenTime of client, task
        /// config, media file config, contact and extend item records. Each one casts to that exact
        /// model type.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static long GetClientTokenTime(object client) => ((CRM.Models.ClientInFo)client).TokenTime;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetClientTokenTime(object client, long value) => ((CRM.Models.ClientInFo)client).TokenTime = value;
        /// <summary>
        /// Returns the integer produced by the context's SaveChanges call.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int SaveDbChanges(object context) => ((CRM.SQLiteDataHelper.SQLiteDbContext)context).SaveChanges();
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static long GetTaskConfigTokenTime(object config) => ((CRM.Models.TaskConfig)config).TokenTime;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTaskConfigTokenTime(object config, long value) => ((CRM.Models.TaskConfig)config).TokenTime = value;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetTaskConfigId(object config) => ((CRM.Models.TaskConfig)config).ID;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static long GetMediaFileConfigTokenTime(object config) => ((CRM.Models.MediaFileConfig)config).TokenTime;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetMediaFileConfigTokenTime(object config, long value) => ((CRM.Models.MediaFileConfig)config).TokenTime = value;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static long GetContactTokenTime(object contact) => ((CRM.Models.ContactInFo)contact).TokenTime;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetContactTokenTime(object contact, long value) => ((CRM.Models.ContactInFo)contact).TokenTime = value;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetContactId(object contact) => ((CRM.Models.ContactInFo)contact).ID;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static long GetExtendItemTokenTime(object item) => ((CRM.Models.ExtendItemInFo)item).TokenTime;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetExtendItemTokenTime(object item, long value) => ((CRM.Models.ExtendItemInFo)item).TokenTime = value;
        /// <summary>
        /// Sets the client shown by the task view and then applies a text filter to it. The client
        /// must be a ClientInFo and the filter a string.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTaskViewCurrentClient(object view, object client) => ((CRM.Manage.UC.Module.UCClientTaskInFoView)view).CurrentClientInFo = (CRM.Models.ClientInFo)client;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ApplyTaskViewFilter(object view, object filter) => ((CRM.Manage.UC.Module.UCClientTaskInFoView)view).SetFilter((string)filter);
        /// <summary>
        /// Calls the shared check with no arguments and returns its boolean result.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool JudgeSiteAndCommitCustomData()
        {
            return SolteTro.LR.CustomMade.CustomMadeMethod.JudgeSiteId_CommitDataToCustomCRM();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTaskViewOnlyCanView(object view, bool value) => ((CRM.Manage.UC.Module.UCClientTaskInFoView)view).IsOnlyCanView = value;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void RefreshViewData(object view) => ((UCViewBase)view).RefreshDataView();
        /// <summary>
        /// Stores the default SQL text on the single-client manager; LoadSingleClientData then runs
        /// that manager's LoadData.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetSingleClientDefaultSql(object manage, object sql) => ((SingleClientInFoManage)manage).DefaultSql = (string)sql;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetClientRowIndex(object client) => ((CRM.Models.ClientInFo)client).RowIndex;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void LoadSingleClientData(object manage) => ((SingleClientInFoManage)manage).LoadData();
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetGridRows(object grid) => ((System.Windows.Forms.DataGridView)grid).Rows;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetGridRowCount(object rows) => ((System.Windows.Forms.DataGridViewRowCollection)rows).Count;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetGridRowAt(object rows, int index) => ((System.Windows.Forms.DataGridViewRowCollection)rows)[index];
        /// <summary>
        /// Looks a cell up by column name. A name that matches no column makes the grid throw
        /// ArgumentException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetGridCellByName(object cells, object columnName) => ((System.Windows.Forms.DataGridViewCellCollection)cells)[(string)columnName];
        /// <summary>
        /// The returned style is the cell's own style object, so colors set through the two setters
        /// below affect only that cell.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetGridCellStyle(object cell) => ((System.Windows.Forms.DataGridViewCell)cell).Style;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetGridCellStyleBackColor(object style, Color color) => ((System.Windows.Forms.DataGridViewCellStyle)style).BackColor = color;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetGridCellStyleForeColor(object style, Color color) => ((System.Windows.Forms.DataGridViewCellStyle)style).ForeColor = color;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsSplitPanel2Collapsed(object container) => ((System.Windows.Forms.SplitContainer)container).Panel2Collapsed;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void OpenGridColumnSettings(object grid) => ((UCDataGridView)grid).OpenShowColumnSet();
        /// <summary>
        /// Returns -1 when the tab control has no selected tab; GetTabSelectedTab returns null in
        /// that case.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetTabSelectedIndex(object tabControl) => ((System.Windows.Forms.TabControl)tabControl).SelectedIndex;
        /// <summary>
        /// Sets the client on the edit module and then reloads it. Loading before the client is set
        /// would use whatever client was there before.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetEditCurrentClient(object editor, object client) => ((CRM.Manage.UC.Module.UCClientInFoEdit)editor).CurrentClientInFo = (CRM.Models.ClientInFo)client;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void LoadEditClientData(object editor) => ((CRM.Manage.UC.Module.UCClientInFoEdit)editor).LoadData();
        /// <summary>
        /// Parent is null for a control not placed in any container.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetControlParent(object control) => ((System.Windows.Forms.Control)control).Parent;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetTabSelectedTab(object tabControl) => ((System.Windows.Forms.TabControl)tabControl).SelectedTab;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetControlControls(object control) => ((System.Windows.Forms.Control)control).Controls;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void RemoveControlFromCollection(object controls, object control) => ((System.Windows.Forms.Control.ControlCollection)controls).Remove((System.Windows.Forms.Control)control);
        /// <summary>
        /// In WinForms, adding a control that already has another parent moves it out of its old
        /// parent's collection.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddControlToCollection(object controls, object control) => ((System.Windows.Forms.Control.ControlCollection)controls).Add((System.Windows.Forms.Control)control);
        /// <summary>
        /// The history view takes the client and the filter in separate calls; each helper forwards
        /// one of them.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetHistoryViewCurrentClient(object view, object client) => ((CRM.Manage.UC.Module.UCClientHistoryInFoView)view).CurrentClientInFo = (CRM.Models.ClientInFo)client;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void LoadClientHistoryFilter(object view, object filter) => ((CRM.Manage.UC.Module.UCClientHistoryInFoView)view).LoadClientHistory((string)filter);
        /// <summary>
        /// Casts the argument to Exception and passes it to the debug logger.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void LogException(object exception)
        {
            SolteTro.LR.DebugLogger.debug((Exception)exception);
        }
        /// <summary>
        /// Shows the form modally, blocking the caller until it closes, and returns how it was
        /// closed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static DialogResult ShowFormDialog(object form) => ((System.Windows.Forms.Form)form).ShowDialog();
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetContactViewCurrentClient(object view, object client) => ((CRM.Manage.UC.Module.UCContactInFoView)view).CurrentClientInFo = (CRM.Models.ClientInFo)client;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetContactViewOnlyCanView(object view, bool value) => ((CRM.Manage.UC.Module.UCContactInFoView)view).IsOnlyCanView = value;
        /// <summary>
        /// The relation code is a string key on the extend item view. It can be read back with
        /// GetExtendItemRelationCode before InitExtendItemData loads the view.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetExtendItemRelationCode(object view, object code) => ((CRM.Manage.UC.Module.UCExtendItemInFoView)view).RelationCode = (string)code;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetExtendItemOnlyCanView(object view, bool value) => ((CRM.Manage.UC.Module.UCExtendItemInFoView)view).IsOnlyCanView = value;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetExtendItemRelationCode(object view) => ((CRM.Manage.UC.Module.UCExtendItemInFoView)view).RelationCode;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void InitExtendItemData(object view) => ((CRM.Manage.UC.Module.UCExtendItemInFoView)view).InitData();
        /// <summary>
        /// Returns whatever the localization call produces, without any cast or check.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ResolveSharedValue()
        {
            return Localization.Strings2.LocalizedString20();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static DialogResult ShowMessage(object text)
        {
            return System.Windows.Forms.MessageBox.Show((string)text);
        }
        /// <summary>
        /// The appendix view is configured through three setters: data key, media file type and the
        /// view-only flag.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetAppendixDataKey(object view, object key) => ((CRM.Manage.UC.Module.UCAppendixManageView)view).DataKey = (string)key;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetAppendixMediaType(object view, CRM.Models.MediaFileConfigType value) => ((CRM.Manage.UC.Module.UCAppendixManageView)view).CurrentMediaFileConfigType = value;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetAppendixOnlyCanView(object view, bool value) => ((CRM.Manage.UC.Module.UCAppendixManageView)view).IsOnlyCanView = value;
        /// <summary>
        /// Forwards the where text unchanged to the media file config set's GetCount and returns
        /// that count.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int CountMediaFileConfigs(object dbSet, object where) => ((CRM.SQLiteDataHelper.IDbSet<MediaFileConfig>)dbSet).GetCount((string)where);
        /// <summary>
        /// Returns the cache helper's value as is.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ResolveCachedValue()
        {
            return CacheServices.CacheHelper.GetCachedValue();
        }
        /// <summary>
        /// A file dialog filter must consist of description and pattern pairs separated by '|', for
        /// example "Text|*.txt". Otherwise the dialog throws ArgumentException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetFileDialogFilter(object dialog, object filter) => ((System.Windows.Forms.FileDialog)dialog).Filter = (string)filter;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetFileDialogFileName(object dialog, object fileName) => ((System.Windows.Forms.FileDialog)dialog).FileName = (string)fileName;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetSaveOverwritePrompt(object dialog, bool prompt) => ((System.Windows.Forms.SaveFileDialog)dialog).OverwritePrompt = prompt;
        /// <summary>
        /// Shows any common dialog modally. A result of DialogResult.OK means the user confirmed,
        /// after which GetFileDialogFileName holds the chosen path.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static DialogResult ShowCommonDialog(object dialog) => ((System.Windows.Forms.CommonDialog)dialog).ShowDialog();
        /// <summary>
        /// RunWorkerAsync throws InvalidOperationException while the worker is still busy, so this
        /// flag should be checked before starting it again.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsWorkerBusy(object worker) => ((System.ComponentModel.BackgroundWorker)worker).IsBusy;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetFileDialogFileName(object dialog) => ((System.Windows.Forms.FileDialog)dialog).FileName;
        /// <summary>
        /// Starts the worker's DoWork handler on a background thread and passes the argument
        /// through unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void RunWorkerInBackground(object worker, object argument) => ((System.ComponentModel.BackgroundWorker)worker).RunWorkerAsync(argument);
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetClickedToolStripItem(object args) => ((System.Windows.Forms.ToolStripItemClickedEventArgs)args).ClickedItem;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetToolStripItemName(object item) => ((System.Windows.Forms.ToolStripItem)item).Name;
        /// <summary>
        /// Clipboard access must run on an STA thread, and a null data object throws.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetClipboardData(object data)
        {
            Clipboard.SetDataObject(data);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetControlName(object control) => ((System.Windows.Forms.Control)control).Name;
        /// <summary>
        /// Row index is -1 when the event comes from the column header row, so it must be checked
        /// before indexing Rows.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetCellEventRowIndex(object args) => ((System.Windows.Forms.DataGridViewCellEventArgs)args).RowIndex;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSelectedRowAt(object rows, int index) => ((System.Windows.Forms.DataGridViewSelectedRowCollection)rows)[index];
        /// <summary>
        /// SortedColumn is null while the grid is not sorted by any column.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetGridSortedColumn(object grid) => ((System.Windows.Forms.DataGridView)grid).SortedColumn;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetColumnDataPropertyName(object column) => ((System.Windows.Forms.DataGridViewColumn)column).DataPropertyName;
        /// <summary>
        /// Uses the string inequality operator, which compares ordinally and accepts null. Two
        /// nulls are equal, and a null differs from "".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsTextNotEqual(object left, object right)
        {
            return (string)left != (string)right;
        }
        /// <summary>
        /// KeyCode holds only the key itself, without the Shift, Control or Alt modifier flags.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Keys GetPressedKeyCode(object args) => ((KeyEventArgs)args).KeyCode;
    
    }
}
