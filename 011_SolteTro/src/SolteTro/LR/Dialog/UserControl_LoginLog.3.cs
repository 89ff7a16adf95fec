/*
 * Internal static forwarding methods for UserControl_LoginLog, most of which cast loosely typed
 * object arguments to one WinForms, ADO.NET, IO or HTTP handler type and then make a single member
 * access or call. They are meant to be chained: GetGridColumns and GetFormatColumnIndex feed
 * GetColumnAt and GetDataPropertyName, GetSelectedCells feeds GetCollectionCount and
 * GetSelectedCellAt, and the HTTP handler setters prepare a handler before GetUrlStream7 and the
 * error and header getters. None of these methods keeps state of its own, so their only coupling
 * is the objects passed between them. An argument of the wrong runtime type throws
 * InvalidCastException at the cast rather than failing later.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Data ;
using System.Data.Common;
using System.Diagnostics;
using System.Globalization;
using System.Windows.Forms;
using SolteTro.LR.Forms;


namespace SolteTro.LR.Dialog
{
    public partial class UserControl_LoginLog : UserControl
    {
        internal static bool IsValidValue(object value)
        {
            // Passes value through unchanged and returns the bool from
            // BrowserStartupHelper.TryConfigureHandler. No check of its own is done here.
            return Access.BrowserStartupHelper.TryConfigureHandler(value);
        }

        internal static object GetGridColumns(object grid) => ((DataGridView)grid).Columns;

        internal static int GetFormatColumnIndex(object args) => ((DataGridViewCellFormattingEventArgs)args).ColumnIndex;

        /// <summary>
        /// Throws ArgumentOutOfRangeException when index is outside the collection, for example
        /// when called with a column count instead of a count minus one.
        /// </summary>
        internal static object GetColumnAt(object columns, int index) => ((DataGridViewColumnCollection)columns)[index];

        internal static object GetDataPropertyName(object column) => ((DataGridViewColumn)column).DataPropertyName;

        internal static object GetConvertValue(object args) => ((ConvertEventArgs)args).Value;

        internal static void SetConvertValue(object args, object value) => ((ConvertEventArgs)args).Value = value;

        internal static object GetSessionInfo()
        {
            return ConfigLoader.ConfigProvider.GetSessionInfo();
        }

        internal static object GetCurrentUser()
        {
            return ConfigLoader.ConfigProvider.GetCurrentUser();
        }

        /// <summary>
        /// Array covariance lets a string[] pass this cast as well. A null element adds nothing to
        /// the result, but a null array throws ArgumentNullException.
        /// </summary>
        internal static object ConcatObjects(object values)
        {
            return string.Concat((object[])values);
        }

        internal static object GetGridRows(object grid) => ((DataGridView)grid).Rows;

        internal static int GetFormatRowIndex(object args) => ((DataGridViewCellFormattingEventArgs)args).RowIndex;

        internal static object GetRowAt(object rows, int index) => ((DataGridViewRowCollection)rows)[index];

        internal static object GetRowCells(object row) => ((DataGridViewRow)row).Cells;

        /// <summary>
        /// The string indexer looks the cell up by column name and throws ArgumentException when no
        /// column has that name.
        /// </summary>
        internal static object GetCellByName(object cells, object columnName) => ((DataGridViewCellCollection)cells)[(string)columnName];

        /// <summary>
        /// Can return null, or DBNull.Value for a bound database null, so callers must not assume a
        /// non-null result.
        /// </summary>
        internal static object GetCellValue(object cell) => ((DataGridViewCell)cell).Value;

        internal static object CheckStringValue(object value)
        {
            return CheckData.Check_String(value);
        }

        internal static object GetSelectedCells(object grid) => ((DataGridView)grid).SelectedCells;

        /// <summary>
        /// DataGridViewSelectedCellCollection derives from BaseCollection, so the result of
        /// GetSelectedCells is valid here. For three selected cells it returns 3, and
        /// GetSelectedCellAt then accepts indexes 0 to 2.
        /// </summary>
        internal static int GetCollectionCount(object collection) => ((BaseCollection)collection).Count;

        internal static object GetSelectedCellAt(object cells, int index) => ((DataGridViewSelectedCellCollection)cells)[index];

        internal static void CopyToClipboard(object data)
        {
            // Clipboard access requires a single-threaded apartment thread and throws
            // ThreadStateException otherwise. This overload does not keep the data on the
            // clipboard after the application exits.
            Clipboard.SetDataObject(data);
        }

        /// <summary>
        /// Setting Cancel to true stops the pending action, such as a menu opening or a form
        /// closing, that raised the event.
        /// </summary>
        internal static void SetCancel(object args, bool cancel) => ((CancelEventArgs)args).Cancel = cancel;

        internal static object GetSettingsStore()
        {
            return CacheServices.CacheHelper.GetCaptionOctonary();
        }

        internal static void SetFileFilter(object dialog, object filter) => ((FileDialog)dialog).Filter = (string)filter;

        internal static object GetCachedSetting()
        {
            return DataHelpers.AppInfo.LocalizedString422968();
        }

        internal static object GetCurrentState()
        {
            return DataHelpers.AppInfo.LocalizedString424028();
        }

        internal static object ConcatStrings(object values)
        {
            // Unlike ConcatObjects, a plain object[] fails this cast even when every element is a
            // string.
            return string.Concat((string[])values);
        }

        internal static void SetFileName(object dialog, object fileName) => ((FileDialog)dialog).FileName = (string)fileName;

        /// <summary>
        /// GetFileName only holds the user's choice after this returns DialogResult.OK. On Cancel
        /// it keeps whatever SetFileName last assigned.
        /// </summary>
        internal static DialogResult ShowFileDialog(object dialog) => ((CommonDialog)dialog).ShowDialog();

        internal static object GetFileName(object dialog) => ((FileDialog)dialog).FileName;

        internal static void SetWaitCursor(object control, bool useWaitCursor) => ((Control)control).UseWaitCursor = useWaitCursor;

        internal static object GetCurrentThread()
        {
            return System.Threading.Thread.CurrentThread;
        }

        internal static object GetDefaultSetting(object key)
        {
            return Access.BrowserStartupHelper.GetDefaultSettingValue(key);
        }

        /// <summary>
        /// Together with GetCurrentThread, this changes the UI culture of the calling thread, which
        /// affects later resource lookups made on that thread.
        /// </summary>
        internal static void SetUiCulture(object thread, object culture) => ((System.Threading.Thread)thread).CurrentUICulture = (CultureInfo)culture;

        internal static object GetWorkArgument(object args) => ((DoWorkEventArgs)args).Argument;

        internal static DateTime ConvertDateTime(DateTime time)
        {
            return CheckData.CN_DateTime(time);
        }

        internal static void SetSaveFilePath(object helper, object path) => ((NPOIHelper)helper).SaveFile = (string)path;

        /// <summary>
        /// The returned DataTableReader derives from DbDataReader, so it can go straight to
        /// ReaderHasRows. That call returns false for a table with zero rows.
        /// </summary>
        internal static object CreateTableReader(object table) => ((DataTable)table).CreateDataReader();

        internal static bool ReaderHasRows(object reader) => ((DbDataReader)reader).HasRows;

        /// <summary>
        /// DataGridViewBand is the base of both rows and columns, so this accepts either one.
        /// </summary>
        internal static bool IsBandVisible(object band) => ((DataGridViewBand)band).Visible;

        internal static object GetHeaderText(object column) => ((DataGridViewColumn)column).HeaderText;

        /// <summary>
        /// The cast requires text to be a string or null. Row and column indexes reach
        /// NPOIHelper.WriteToCell unchanged.
        /// </summary>
        internal static void WriteCellText(object helper, object sheetName, int row, int col, object text) => ((NPOIHelper)helper).WriteToCell((string)sheetName, row, col, (string)text);

        internal static object GetErrorMessage(object exception) => ((Exception)exception).Message;

        internal static DialogResult ShowMessage(object text)
        {
            return MessageBox.Show((string)text);
        }

        internal static void LogDebugException(object exception)
        {
            DebugLogger.debug((Exception)exception);
        }

        internal static void SetDefaultColumnWidth4(object helper, object sheetName, int width) => ((NPOIHelper)helper).SetDefaultColumnWidth((string)sheetName, width);

        internal static object CleanHtmlText(object text)
        {
            return CheckData.CleanHtmlFormat((string)text);
        }

        internal static object FormatTimeZone(object value)
        {
            return CheckData.TimeZonetoString(value);
        }

        internal static void SaveWorkbook(object helper) => ((NPOIHelper)helper).SaveAsFile();

        internal static void SetWorkResult(object args, object result) => ((DoWorkEventArgs)args).Result = result;

        /// <summary>
        /// Uses a culture-sensitive comparison under the current culture. A null sorts before any
        /// string, and the sign of the result gives the order.
        /// </summary>
        internal static int CompareStrings(object first, object second)
        {
            return string.Compare((string)first, (string)second);
        }

        internal static bool AreDatesEqual(DateTime first, DateTime second)
        {
            // DateTime equality compares ticks only and ignores Kind, so a local and a UTC value
            // with the same ticks count as equal.
            return first == second;
        }

        internal static void SetTimeout(object handler, int value) => ((Zoos_Http.HttpHandler)handler).Timeout = value;

        internal static void SetPostMode(object handler, int value) => ((Zoos_Http.HttpHandler)handler).PostMode = value;

        internal static void SetKeepAlive(object handler, bool value) => ((Zoos_Http.HttpHandler)handler).KeepAlive = value;

        /// <summary>
        /// Key and value must both be strings or null for the casts to succeed.
        /// </summary>
        internal static void AddPostField(object handler, object key, object value) => ((Zoos_Http.HttpHandler)handler).AddPostKey((string)key, (string)value);

        internal static object EncryptText(object text, object key)
        {
            return CommonClass.LREncrypt.Encrypt((string)text, (string)key);
        }

        internal static void WriteTextLine(object writer, object text) => ((TextWriter)writer).WriteLine((string)text);

        /// <summary>
        /// Writes the ToString form of value followed by a line terminator. A null value writes
        /// only the terminator.
        /// </summary>
        internal static void WriteObjectLine(object writer, object value) => ((TextWriter)writer).WriteLine(value);

        internal static object GetPublicData()
        {
            return PublicData.Instance;
        }

        internal static object GetSerialInfo(object publicData) => ((PublicData)publicData).GetSNInfo();

        internal static void FlushWriter(object writer) => ((TextWriter)writer).Flush();

        internal static bool CompressStreams(object source, object target)
        {
            // Returns the success flag from ZipClass.CompressStream. Where each stream is
            // positioned afterwards depends on that method.
            return ZipClass.CompressStream((Stream)source, (Stream)target);
        }

        internal static bool AddPostZipFile10(object handler, object name, object stream) => ((Zoos_Http.HttpHandler)handler).AddPostZipFile((string)name, (Stream)stream);

        internal static object GetNetworkInfo()
        {
            return Access.BrowserStartupHelper.ReadConfigValue();
        }

        internal static object GetUrlStream7(object handler, object url) => ((Zoos_Http.HttpHandler)handler).GetUrlStream((string)url);

        internal static bool HasHttpError(object handler) => ((Zoos_Http.HttpHandler)handler).Error;

        internal static object GetHttpErrorMessage(object handler) => ((Zoos_Http.HttpHandler)handler).ErrorMsg;

        internal static object GetHttpHeaders(object handler) => ((Zoos_Http.HttpHandler)handler).Headers;

        /// <summary>
        /// The NameValueCollection indexer returns null for a missing header and joins repeated
        /// values with commas.
        /// </summary>
        internal static object GetHeaderValue(object headers, object name) => ((NameValueCollection)headers)[(string)name];

        /// <summary>
        /// The culture-sensitive string.EndsWith overload is used. A null suffix throws
        /// ArgumentNullException.
        /// </summary>
        internal static bool EndsWithText(object text, object suffix) => ((string)text).EndsWith((string)suffix);

        internal static object ReadResponseStream(object handler, object reader, bool noZip) => ((Zoos_Http.HttpHandler)handler).jieya_Stream((StreamReader)reader, noZip);

        /// <summary>
        /// Throws NotSupportedException for streams that cannot seek, so it suits buffered or
        /// memory streams rather than raw network streams.
        /// </summary>
        internal static long GetStreamLength(object stream) => ((Stream)stream).Length;

        internal static object SaveLoginStream(object stream)
        {
            // Hands the stream to this class's savelogin method and returns its result as is.
            return savelogin((Stream)stream);
        }

        internal static object UpdateLoginTimestamp(DateTime ctime, object values)
        {
            // The values argument must be an actual object[], because array covariance does not
            // apply in the opposite direction.
            return updatelogintick(ctime, (object[])values);
        }

        internal static bool IsDateNotAfter(DateTime first, DateTime second)
        {
            // Inclusive, so equal dates return true. Like AreDatesEqual, it ignores DateTimeKind.
            return first <= second;
        }

        internal static void CloseReader(object reader) => ((TextReader)reader).Close();

        internal static bool IsCancelled(object args) => ((AsyncCompletedEventArgs)args).Cancelled;

        internal static object GetAsyncError(object args) => ((AsyncCompletedEventArgs)args).Error;

        /// <summary>
        /// Reading Result throws when the work was cancelled or failed, so check IsCancelled and
        /// GetAsyncError first.
        /// </summary>
        internal static object GetWorkerResult(object args) => ((RunWorkerCompletedEventArgs)args).Result;

        internal static void ClearDataSet(object dataSet) => ((DataSet)dataSet).Clear();

        /// <summary>
        /// Calling ClearDataSet first makes this replace the contents. Without it, Merge combines
        /// rows, and rows with a matching primary key are updated.
        /// </summary>
        internal static void MergeDataSets(object target, object source) => ((DataSet)target).Merge((DataSet)source);

        internal static object GetComboItems(object comboBox) => ((ComboBox)comboBox).Items;

        internal static void ClearComboItems(object items) => ((ComboBox.ObjectCollection)items).Clear();

        internal static int GetListCount(object list) => ((List<string>)list).Count;

        /// <summary>
        /// Sorts in place with the default comparer, which orders strings culture-sensitively.
        /// </summary>
        internal static void SortStringList(object list) => ((List<string>)list).Sort();

        /// <summary>
        /// Returns the zero-based index at which the item was added.
        /// </summary>
        internal static int AddComboItem(object items, object item) => ((ComboBox.ObjectCollection)items).Add(item);

        internal static object StartProcess(object fileName)
        {
            // Process.Start returns null when no new process is started, for example when an
            // existing process handles the document.
            return Process.Start((string)fileName);
        }

        internal static object GetAppSettings()
        {
            return DataHelpers.AppInfo.LocalizedString424108();
        }

        internal static RuntimeTypeHandle GetTypeHandleByToken(int token)
        {
            // Converts the integer into a RuntimeTypeHandle through MetadataResolver, and
            // ResolveTypeFromHandle then turns that handle into a Type.
            return MetadataHandles.MetadataResolver.GetTypeHandle(token);
        }

        internal static Type ResolveTypeFromHandle(RuntimeTypeHandle handle)
        {
            return Type.GetTypeFromHandle(handle);
        }

        /// <summary>
        /// BeginInit expects a matching EndInit call once the component's properties are set.
        /// </summary>
        internal static void BeginComponentInit(object component) => ((ISupportInitialize)component).BeginInit();

        internal static void SuspendControlLayout(object control) => ((Control)control).SuspendLayout();

        /// <summary>
        /// Behaves the same as SuspendControlLayout. Each SuspendLayout call needs a matching
        /// ResumeLayout before layout runs again.
        /// </summary>
        internal static void SuspendParentLayout(object control) => ((Control)control).SuspendLayout();

        internal static void SetAllowAddRows(object grid, bool allow) => ((DataGridView)grid).AllowUserToAddRows = allow;

        internal static void SetAllowDeleteRows(object grid, bool allow) => ((DataGridView)grid).AllowUserToDeleteRows = allow;

        internal static void SetAllowResizeRows(object grid, bool allow) => ((DataGridView)grid).AllowUserToResizeRows = allow;

        /// <summary>
        /// With false, only explicitly added columns appear, and each column binds through its
        /// DataPropertyName.
        /// </summary>
        internal static void SetAutoGenerateColumns(object grid, bool autoGenerate) => ((DataGridView)grid).AutoGenerateColumns = autoGenerate;

        internal static void SetColumnHeadersHeightSizeMode(object grid, DataGridViewColumnHeadersHeightSizeMode mode) => ((DataGridView)grid).ColumnHeadersHeightSizeMode = mode;

        /// <summary>
        /// Throws if any column in the array already belongs to another grid.
        /// </summary>
        internal static void AddColumnRange(object columns, object range) => ((DataGridViewColumnCollection)columns).AddRange((DataGridViewColumn[])range);

        internal static void SetContextMenuStrip(object control, object menu) => ((Control)control).ContextMenuStrip = (ContextMenuStrip)menu;

        internal static void SetDataSource(object grid, object source) => ((DataGridView)grid).DataSource = source;

        /// <summary>
        /// Applies every resource entry whose key starts with name to the matching property of
        /// component.
        /// </summary>
        internal static void ApplyComponentResources(object resources, object component, object name) => ((ComponentResourceManager)resources).ApplyResources(component, (string)name);

        internal static void SetControlName(object control, object name) => ((Control)control).Name = (string)name;

        internal static void SetReadOnly(object grid, bool readOnly) => ((DataGridView)grid).ReadOnly = readOnly;

        internal static void SetRowHeadersVisible(object grid, bool visible) => ((DataGridView)grid).RowHeadersVisible = visible;

        internal static object GetRowTemplate(object grid) => ((DataGridView)grid).RowTemplate;

        /// <summary>
        /// Applied to the RowTemplate from GetRowTemplate, the new height affects only rows created
        /// after the change.
        /// </summary>
        internal static void SetRowHeight(object row, int height) => ((DataGridViewRow)row).Height = height;

        /// <summary>
        /// The += adds a subscription each time, so calling this twice with the same handler makes
        /// formatting run twice per cell.
        /// </summary>
        internal static void AddCellFormattingHandler(object grid, object handler) => ((DataGridView)grid).CellFormatting += (DataGridViewCellFormattingEventHandler)handler;

        internal static void SetColumnDataPropertyName(object column, object name) => ((DataGridViewColumn)column).DataPropertyName = (string)name;

        internal static void SetColumnName(object column, object name) => ((DataGridViewColumn)column).Name = (string)name;

        internal static void SetBandReadOnly(object band, bool readOnly) => ((DataGridViewBand)band).ReadOnly = readOnly;
    }
}
