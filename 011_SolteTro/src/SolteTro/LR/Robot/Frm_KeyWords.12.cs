/*
 * A set of static forwarding helpers for the keyword form: each one casts its loosely typed
 * arguments to a specific WinForms, ADO.NET, IO, HTTP or project type and calls a single member,
 * returning the result as object or a value type. No state is shared and the helpers do not depend
 * on each other. A mismatched argument type fails at the cast with InvalidCastException rather
 * than inside the called member. Some are meant to be used in sequence, such as the worker-result
 * readers or OpenConnection with CloseConnection.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.IO;
using System.Web;
using System.Windows.Forms;
using SolteTro.LR.Entity;

namespace SolteTro.LR.Robot
{
    public partial class Frm_KeyWords : Form
    {
        /// <summary>
        /// Integer indexing into the cell collection is zero-based and throws
        /// ArgumentOutOfRangeException when the index is past the last column.
        /// </summary>
        internal static object GetCell(object cells, int index) => ((DataGridViewCellCollection)cells)[index];

        internal static object GetCellValue(object cell) => ((DataGridViewCell)cell).Value;

        internal static int GetRowCount(object rows) => ((DataGridViewRowCollection)rows).Count;

        internal static void SaveHelperAsFile(object helper) => ((NPOIHelper)helper).SaveAsFile();

        /// <summary>
        /// The value stored here becomes the Result seen by the RunWorkerCompleted handler, which
        /// GetWorkerResult reads back.
        /// </summary>
        internal static void SetWorkResult(object e, object result) => ((DoWorkEventArgs)e).Result = result;

        internal static bool HasHttpError(object http) => ((Zoos_Http.wwHttp)http).Error;

        internal static object GetHttpErrorMessage(object http) => ((Zoos_Http.wwHttp)http).ErrorMsg;

        internal static object GetHttpHeaders(object http) => ((Zoos_Http.wwHttp)http).Headers;

        internal static object GetHeader(object headers, object name) => ((NameValueCollection)headers)[(string)name];

        internal static object UnzipStream(object http, object reader, bool noZip) =>
            ((Zoos_Http.wwHttp)http).jieya_Stream((StreamReader)reader, noZip);

        /// <summary>
        /// Stream.Length throws NotSupportedException on streams that cannot seek, so this is only
        /// usable on seekable streams.
        /// </summary>
        internal static long GetStreamLength(object stream) => ((Stream)stream).Length;

        internal static object ReadToEnd(object reader) => ((TextReader)reader).ReadToEnd();

        /// <summary>
        /// Each argument is cast to string, so a non-string argument throws, while a null string is
        /// concatenated as empty.
        /// </summary>
        internal static object Concat4(object first, object second, object third, object fourth)
        {
            return string.Concat((string)first, (string)second, (string)third, (string)fourth);
        }

        internal static void CloseReader(object reader) => ((TextReader)reader).Close();

        internal static bool IsCancelled(object e) => ((AsyncCompletedEventArgs)e).Cancelled;

        internal static object GetAsyncError(object e) => ((AsyncCompletedEventArgs)e).Error;

        /// <summary>
        /// Reading Result throws when the worker was cancelled or failed, so IsCancelled and
        /// GetAsyncError should be checked first.
        /// </summary>
        internal static object GetWorkerResult(object e) => ((RunWorkerCompletedEventArgs)e).Result;

        internal static object SplitByStrings(object text, object separators, StringSplitOptions options) =>
            ((string)text).Split((string[])separators, options);

        /// <summary>
        /// Clear removes the rows of every table but keeps the schema, so the same DataSet can be
        /// refilled afterwards.
        /// </summary>
        internal static void ClearDataSet(object dataSet) => ((DataSet)dataSet).Clear();

        /// <summary>
        /// Without a split option, empty entries are kept; for example "a,,b" split on ',' gives
        /// three parts, one of them empty.
        /// </summary>
        internal static object SplitByChars(object text, object separators) => ((string)text).Split((char[])separators);

        internal static object NewRow(object table) => ((DataTable)table).NewRow();

        internal static object UrlDecode(object text)
        {
            return HttpUtility.UrlDecode((string)text);
        }

        internal static void SetRowItem(object row, int index, object value) => ((DataRow)row)[index] = value;

        internal static void AddRow(object rows, object row) => ((DataRowCollection)rows).Add((DataRow)row);

        /// <summary>
        /// AcceptChanges marks every row Unchanged and drops rows marked Deleted, so GetRowState
        /// afterwards no longer shows pending edits.
        /// </summary>
        internal static void AcceptDataSetChanges(object dataSet) => ((DataSet)dataSet).AcceptChanges();

        internal static object GetWordsTable(object dataSet) => ((RobotDS)dataSet).Robot_WordsTB;

        internal static long CheckLong(object value)
        {
            return CheckData.Check_Long(value);
        }

        internal static void CloseStream(object stream) => ((Stream)stream).Close();

        internal static void FlushMemory()
        {
            MemoryManagement.FlushMemory();
        }

        /// <summary>
        /// Convert.ToInt32 on a null string returns 0, while non-numeric text throws
        /// FormatException and values beyond Int32 throw OverflowException.
        /// </summary>
        internal static int ToInt32(object text)
        {
            return Convert.ToInt32((string)text);
        }

        internal static object FormatString(object format, object args)
        {
            return string.Format((string)format, (object[])args);
        }

        internal static DialogResult ShowMessage(object text, object caption)
        {
            return MessageBox.Show((string)text, (string)caption);
        }

        internal static object GetCurrent(object bindingSource) => ((BindingSource)bindingSource).Current;

        internal static object GetDataRow(object rowView) => ((DataRowView)rowView).Row;

        internal static int GetSelectedIndex(object list) => ((ListControl)list).SelectedIndex;

        internal static void SetSort(object bindingSource, object sort) => ((BindingSource)bindingSource).Sort = (string)sort;

        /// <summary>
        /// Returns a DataRow array filtered by the expression and ordered by the sort string,
        /// limited to rows in the given DataViewRowState.
        /// </summary>
        internal static object SelectRows(object table, object filter, object sort, DataViewRowState state) =>
            ((DataTable)table).Select((string)filter, (string)sort, state);

        internal static DialogResult ShowMessage(object text, object caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return MessageBox.Show((string)text, (string)caption, buttons, icon);
        }

        /// <summary>
        /// CancelAsync only sets a pending-cancellation flag that the work routine must poll, and
        /// it throws InvalidOperationException when the worker does not support cancellation.
        /// </summary>
        internal static void CancelWorker(object worker) => ((BackgroundWorker)worker).CancelAsync();

        /// <summary>
        /// Pumps queued window messages, so event handlers can run again before the calling code
        /// continues.
        /// </summary>
        internal static void DoEvents()
        {
            Application.DoEvents();
        }

        internal static void DisposeComponent(object component) => ((Component)component).Dispose();

        internal static void CloseForm(object form) => ((Form)form).Close();

        internal static void ClearList(object list) => ((ArrayList)list).Clear();

        internal static int AddToList(object list, object item) => ((ArrayList)list).Add(item);

        internal static void SetEditRow(object form, object row) => ((Frm_KeyWordsEdit)form).DR = (DataRow)row;

        internal static DialogResult ShowDialogOwned(object form, object owner) =>
            ((Form)form).ShowDialog((IWin32Window)owner);

        /// <summary>
        /// BindingSource.Find returns -1 when no item has that key, which must not be handed to
        /// SetPosition as a real row.
        /// </summary>
        internal static int FindInBinding(object bindingSource, object property, object key) =>
            ((BindingSource)bindingSource).Find((string)property, key);

        internal static void SetPosition(object bindingSource, int position) =>
            ((BindingSource)bindingSource).Position = position;

        internal static object GetSelectedRows(object grid) => ((DataGridView)grid).SelectedRows;

        /// <summary>
        /// Works for DataGridViewSelectedRowCollection as well, because that collection derives
        /// from BaseCollection.
        /// </summary>
        internal static int GetCollectionCount(object collection) => ((BaseCollection)collection).Count;

        internal static object GetSelectedRow(object rows, int index) => ((DataGridViewSelectedRowCollection)rows)[index];

        internal static object GetNamedCell(object cells, object name) => ((DataGridViewCellCollection)cells)[(string)name];

        /// <summary>
        /// The typed FindByid does a primary-key lookup and returns null when no row has that id.
        /// </summary>
        internal static object FindWordById(object table, int id) => ((RobotDS.Robot_WordsTBDataTable)table).FindByid(id);

        internal static DataRowState GetRowState(object row) => ((DataRow)row).RowState;

        internal static void RemoveCurrent(object bindingSource) => ((BindingSource)bindingSource).RemoveCurrent();

        /// <summary>
        /// HttpUtility.UrlEncode writes spaces as '+', so "a b" becomes "a+b"; UrlDecode turns '+'
        /// back into a space.
        /// </summary>
        internal static object UrlEncode(object text)
        {
            return HttpUtility.UrlEncode((string)text);
        }

        /// <summary>
        /// Unlike Concat4 this uses the object overload, so arguments are not cast and each is
        /// turned into text with ToString, with null treated as empty.
        /// </summary>
        internal static object Concat3(object first, object second, object third)
        {
            return string.Concat(first, second, third);
        }

        internal static void WriteLine(object writer, object text) => ((TextWriter)writer).WriteLine((string)text);

        internal static void FlushWriter(object writer) => ((TextWriter)writer).Flush();

        internal static bool CompressStream(object source, object target)
        {
            return ZipClass.CompressStream((Stream)source, (Stream)target);
        }

        internal static void PerformClick(object button) => ((Button)button).PerformClick();

        internal static object GetCollectionEnumerator(object collection) => ((BaseCollection)collection).GetEnumerator();

        internal static object GetDataPropertyName(object column) => ((DataGridViewColumn)column).DataPropertyName;

        internal static object GetKeywordsHead(object settings) => ((SolteTro.LR.Properties.Settings)settings).keywordshead;

        internal static void SetKeywordsHead(object settings, object value) =>
            ((SolteTro.LR.Properties.Settings)settings).keywordshead = (string)value;

        internal static object GetWebsiteId(object settings) => ((SolteTro.LR.Properties.Settings)settings).websiteid;

        internal static void SaveSiteIdUserSets(object value)
        {
            PublicData.SaveSiteidUserSets((string)value);
        }

        /// <summary>
        /// With StringSplitOptions.RemoveEmptyEntries, "a,,b" split on ',' yields only "a" and "b".
        /// </summary>
        internal static object SplitByChars(object text, object separators, StringSplitOptions options) =>
            ((string)text).Split((char[])separators, options);

        /// <summary>
        /// Checking by name first avoids the exception that GetColumn's string indexer can raise
        /// when no column has that name.
        /// </summary>
        internal static bool ContainsColumn(object columns, object name) =>
            ((DataGridViewColumnCollection)columns).Contains((string)name);

        internal static object GetColumn(object columns, object name) => ((DataGridViewColumnCollection)columns)[(string)name];

        internal static void SetDisplayIndex(object column, int index) => ((DataGridViewColumn)column).DisplayIndex = index;

        /// <summary>
        /// Uses the culture-sensitive IndexOf overload and returns -1 when the value is absent, or
        /// 0 when the value is empty.
        /// </summary>
        internal static int IndexOfText(object text, object value) => ((string)text).IndexOf((string)value);

        /// <summary>
        /// DataGridViewBand is the base of both rows and columns, so one helper hides or shows
        /// either.
        /// </summary>
        internal static void SetBandVisible(object band, bool visible) => ((DataGridViewBand)band).Visible = visible;

        internal static int GetProgressValue(object progressBar) => ((ToolStripProgressBar)progressBar).Value;

        /// <summary>
        /// Convert.ToInt32 rounds to the nearest even number on a tie, so 2.5 gives 2 and 3.5 gives
        /// 4, and values outside Int32 throw OverflowException.
        /// </summary>
        internal static int DoubleToInt32(double value)
        {
            return Convert.ToInt32(value);
        }

        internal static int GetFormattingColumnIndex(object e) => ((DataGridViewCellFormattingEventArgs)e).ColumnIndex;

        internal static object GetConvertValue(object e) => ((ConvertEventArgs)e).Value;

        internal static int GetTextLength(object text) => ((string)text).Length;

        internal static object CleanHtml(object text)
        {
            return CheckData.CleanHtml((string)text);
        }

        internal static void SetConvertValue(object e, object value) => ((ConvertEventArgs)e).Value = value;

        internal static DialogResult ShowFormDialog(object form) => ((Form)form).ShowDialog();

        /// <summary>
        /// The string indexer sets the field by column name and throws ArgumentException when the
        /// table has no such column.
        /// </summary>
        internal static void SetRowValue(object row, object column, object value) => ((DataRow)row)[(string)column] = value;

        internal static void SetKindRow(object form, object row) => ((Frm_KeywordsKind)form).DR = (DataRow)row;

        internal static void SetFilter(object dialog, object filter) => ((FileDialog)dialog).Filter = (string)filter;

        internal static DialogResult ShowCommonDialog(object dialog) => ((CommonDialog)dialog).ShowDialog();

        internal static object GetFileName(object dialog) => ((FileDialog)dialog).FileName;

        /// <summary>
        /// Opening and closing are separate helpers, so a caller that opens a connection is
        /// responsible for calling CloseConnection, including when an error occurs in between.
        /// </summary>
        internal static void OpenConnection(object connection) => ((DbConnection)connection).Open();

        internal static void CloseConnection(object connection) => ((DbConnection)connection).Close();
    }
}
