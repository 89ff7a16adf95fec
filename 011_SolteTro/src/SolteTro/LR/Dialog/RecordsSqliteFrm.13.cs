using SolteTro.LR.CustomMade;
using SolteTro.LR.DS;
using SolteTro.LR.MaliceVisit;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using System.Web;
using System.Threading;
using Newtonsoft.Json;
using Briretro_Http;
using C1.Win.C1FlexGrid;
namespace SolteTro.LR.Dialog
{
    public partial class RecordsSqliteFrm : Form
    {
        /// <summary>
        /// Every helper here casts its object argument directly. A wrong type throws
        /// InvalidCastException, while null passes the cast and throws NullReferenceException only
        /// on member access.
        /// </summary>
        internal static object GetTabPages(object tabControl)
        {
            return ((TabControl)tabControl).TabPages;
        }

        internal static void RemoveTabPage(object pages, object page)
        {
            ((TabControl.TabPageCollection)pages).Remove((TabPage)page);
        }

        internal static object SplitText(object text, object separators)
        {
            // A null or empty separator array splits on whitespace, and empty entries between
            // adjacent separators are kept.
            return ((string)text).Split((char[])separators);
        }

        internal static object GetControlFont(object control)
        {
            return ((Control)control).Font;
        }

        internal static object GetFontName(object font)
        {
            return ((Font)font).Name;
        }

        internal static void SetBrowserDocumentText(object browser, object text)
        {
            ((WebBrowser)browser).DocumentText = (string)text;
        }

        /// <summary>
        /// This is local wall-clock time and not UTC, so comparing it with UTC stamps shifts the
        /// result by the zone offset.
        /// </summary>
        internal static DateTime GetCurrentTime()
        {
            return DateTime.Now;
        }

        internal static void SetPickerFormat(object picker, DateTimePickerFormat value)
        {
            ((ToolStripDateTimePicker)picker).Format = value;
        }

        internal static object GetHelperValue1()
        {
            return DataHelpers.AppInfo.LocalizedString560278();
        }

        internal static void SetPickerCustomFormat(object picker, object format)
        {
            ((ToolStripDateTimePicker)picker).CustomFormat = (string)format;
        }

        internal static void SetPickerImeMode(object picker, ImeMode value)
        {
            ((ToolStripDateTimePicker)picker).ImeMode = value;
        }

        /// <summary>
        /// Lowering MaxDate below the current Value moves Value to the new bound, and that change
        /// can raise ValueChanged on a handler that is already attached.
        /// </summary>
        internal static void SetPickerMaxDate(object picker, DateTime value)
        {
            ((ToolStripDateTimePicker)picker).MaxDate = value;
        }

        /// <summary>
        /// The handler is added and never removed here, so calling this twice makes it run twice
        /// for each change.
        /// </summary>
        internal static void AddPickerValueChanged(object picker, object handler)
        {
            ((ToolStripDateTimePicker)picker).ValueChanged += (EventHandler)handler;
        }

        /// <summary>
        /// The value must lie within the picker's MinDate..MaxDate or the setter throws, so
        /// SetPickerMaxDate must not move the bound below a value set earlier.
        /// </summary>
        internal static void SetPickerValue(object picker, DateTime value)
        {
            ((ToolStripDateTimePicker)picker).Value = value;
        }

        internal static void InsertToolStripItem(object items, int index, object item)
        {
            ((ToolStripItemCollection)items).Insert(index, (ToolStripItem)item);
        }

        internal static object GetHelperValue2()
        {
            return DataHelpers.AppInfo.LocalizedString560304();
        }

        internal static int CheckIntValue(object value)
        {
            return CheckData.Check_Int(value);
        }

        internal static int GetToolStripItemHeight(object item)
        {
            return ((ToolStripItem)item).Height;
        }

        internal static void SetToolStripItemSize(object item, Size size)
        {
            ((ToolStripItem)item).Size = size;
        }

        internal static object GetHelperValue3()
        {
            return DataHelpers.AppInfo.LocalizedString422044();
        }

        internal static object GetHelperValue4()
        {
            return DataHelpers.AppInfo.LocalizedString421890();
        }

        /// <summary>
        /// As with the picker, repeated calls stack duplicate handlers.
        /// </summary>
        internal static void AddLinkClickedHandler(object link, object handler)
        {
            ((ToolStripLinkLabel)link).LinkClicked += (LinkLabelLinkClickedEventHandler)handler;
        }

        internal static void SetToolStripItemEnabled(object item, bool enabled)
        {
            ((ToolStripItem)item).Enabled = enabled;
        }

        internal static void SetToolStripItemPadding(object item, Padding padding)
        {
            ((ToolStripItem)item).Padding = padding;
        }

        /// <summary>
        /// With AutoSize on, a size set through SetToolStripItemSize can be recalculated, so
        /// AutoSize should be switched off first for a fixed size to hold.
        /// </summary>
        internal static void SetToolStripItemAutoSize(object item, bool autoSize)
        {
            ((ToolStripItem)item).AutoSize = autoSize;
        }

        internal static object GetHelperValue5()
        {
            return DataHelpers.AppInfo.LocalizedString421912();
        }

        internal static object GetHelperValue6()
        {
            return DataHelpers.AppInfo.LocalizedString421934();
        }

        internal static object GetHelperValue7()
        {
            return DataHelpers.AppInfo.LocalizedString421956();
        }

        internal static object GetHelperValue8()
        {
            return DataHelpers.AppInfo.LocalizedString422726();
        }

        /// <summary>
        /// The format must contain only the placeholder {0}. A {1} throws FormatException because
        /// just one argument is passed.
        /// </summary>
        internal static object FormatTextWithTwoArgs(object format, object arg)
        {
            return string.Format((string)format, arg);
        }

        internal static int AddToolStripItem(object items, object item)
        {
            // This returns the index at which the item was appended. InsertToolStripItem needs an
            // index within 0..Count.
            return ((ToolStripItemCollection)items).Add((ToolStripItem)item);
        }

        internal static object GetHelperValue9()
        {
            return DataHelpers.AppInfo.LocalizedString421978();
        }

        internal static void AddViewTelHandler(object view, object handler)
        {
            ((HistoryMaliceVisit)view).OnViewTel += (HistoryMaliceVisit.OnViewTelHandler)handler;
        }

        internal static void AddReplaySuccessHandler(object replay, object handler)
        {
            ((HistoryReplay)replay).ReplaySuccess += (EventHandler)handler;
        }

        internal static void SetPanel2Collapsed(object splitContainer, bool collapsed)
        {
            ((SplitContainer)splitContainer).Panel2Collapsed = collapsed;
        }

        internal static object GetExceptionStackTrace(object ex)
        {
            return ((Exception)ex).StackTrace;
        }

        internal static void RunExternalActionOne()
        {
            VisitDataAccess.VisitDataHelper.ResetVisitRules();
        }

        internal static void RunExternalActionTwo()
        {
            VisitDataAccess.VisitDataHelper.ResetSiteVisitRules();
        }

        internal static object GetBindingCurrent(object bindingSource)
        {
            // Current is null when the binding source has no rows, and the cast in
            // GetDataRowViewRow then yields null instead of throwing.
            return ((BindingSource)bindingSource).Current;
        }

        internal static object GetDataRowViewRow(object rowView)
        {
            return ((DataRowView)rowView).Row;
        }

        internal static object GetDataRowField(object row, object column)
        {
            // An unknown column name throws ArgumentException, and a database null comes back as
            // DBNull.Value rather than null.
            return ((DataRow)row)[(string)column];
        }

        internal static object GetCacheDataTable(object dataSet)
        {
            return ((HistoryCacheDS)dataSet).DataTable1;
        }

        /// <summary>
        /// This returns null when no row has that cid, so callers must check the result before
        /// DeleteDataRow.
        /// </summary>
        internal static object FindCacheRowByCid(object table, object cid)
        {
            return ((HistoryCacheDS.DataTable1DataTable)table).FindBycid((string)cid);
        }

        /// <summary>
        /// Delete only marks an existing row as Deleted until AcceptChanges is called, but a row
        /// that was Added and never accepted is removed at once. Reading its fields afterwards
        /// throws DeletedRowInaccessibleException.
        /// </summary>
        internal static void DeleteDataRow(object row)
        {
            ((DataRow)row).Delete();
        }

        internal static DateTime GetPickerValue(object picker)
        {
            return ((ToolStripDateTimePicker)picker).Value;
        }

        internal static bool IsEarlierThan(DateTime first, DateTime second)
        {
            return first < second;
        }

        internal static int GetProgressBarValue(object progressBar)
        {
            return ((ToolStripProgressBar)progressBar).Value;
        }

        /// <summary>
        /// Convert.ToInt32 on a double rounds half to even, so 2.5 becomes 2 and 3.5 becomes 4. A
        /// value outside the Int32 range throws OverflowException rather than clamping.
        /// </summary>
        internal static int ToIntRounded(double value)
        {
            return Convert.ToInt32(value);
        }

        /// <summary>
        /// The ProgressBar setter throws ArgumentOutOfRangeException for a value outside
        /// Minimum..Maximum, so a rounded percentage must be kept within those bounds before it
        /// reaches here.
        /// </summary>
        internal static void SetProgressBarValue(object progressBar, int value)
        {
            ((ToolStripProgressBar)progressBar).Value = value;
        }

        /// <summary>
        /// Starting the worker again while this is true throws InvalidOperationException, so
        /// callers check it first.
        /// </summary>
        internal static bool IsWorkerBusy(object worker)
        {
            return ((BackgroundWorker)worker).IsBusy;
        }

        internal static object GetMaliceVisitRules(object settings)
        {
            return ((Properties.Settings)settings).MaliceVisitRules;
        }

        internal static int GetStringCollectionCount(object collection)
        {
            return ((StringCollection)collection).Count;
        }

        /// <summary>
        /// The index must be below GetStringCollectionCount, or the setter throws
        /// ArgumentOutOfRangeException. It never appends a new entry.
        /// </summary>
        internal static void SetStringCollectionItem(object collection, int index, object value)
        {
            ((StringCollection)collection)[index] = (string)value;
        }

        internal static void SetDateTimePickerValue(object picker, DateTime value)
        {
            ((DateTimePicker)picker).Value = value;
        }

        internal static object GetHelperValue10()
        {
            return DataHelpers.AppInfo.LocalizedString12078();
        }

        internal static void SetUseWaitCursor(object control, bool useWaitCursor)
        {
            ((Control)control).UseWaitCursor = useWaitCursor;
        }

        /// <summary>
        /// Clear empties every table in the set without recording row deletions, so any pending
        /// changes are lost.
        /// </summary>
        internal static void ClearDataSet(object dataSet)
        {
            ((DataSet)dataSet).Clear();
        }

        internal static void RunDateRangeAction(object target, DateTime start, DateTime end)
        {
            HistoryDownloader.SyncController.SetDownloadRange(target, start, end);
        }

        internal static void RestartMainHook()
        {
            MainFrm.ReStartHook();
        }

        /// <summary>
        /// This is true only when the caller is on a thread other than the one that created the
        /// control's handle, and that is when InvokeControlDelegate is required.
        /// </summary>
        internal static bool IsInvokeRequired(object control)
        {
            return ((Control)control).InvokeRequired;
        }

        /// <summary>
        /// Invoke blocks the calling thread until the UI thread has run the delegate. If the UI
        /// thread is itself waiting on this worker, the two threads deadlock. The args array must
        /// match the delegate's parameters.
        /// </summary>
        internal static object InvokeControlDelegate(object control, object method, object args)
        {
            return ((Control)control).Invoke((Delegate)method, (object[])args);
        }

        internal static object GetCurrentThread()
        {
            return Thread.CurrentThread;
        }

        internal static object ConvertWithHelper(object value)
        {
            return Access.BrowserStartupHelper.GetDefaultSettingValue(value);
        }

        /// <summary>
        /// Only the UI culture changes, so resource lookups follow it while number and date
        /// formatting keep CurrentCulture.
        /// </summary>
        internal static void SetThreadUiCulture(object thread, object culture)
        {
            ((Thread)thread).CurrentUICulture = (CultureInfo)culture;
        }

        internal static object GetWorkerArgument(object e)
        {
            return ((DoWorkEventArgs)e).Argument;
        }

        internal static int GetHistoryItemCount(object items)
        {
            return ((Dictionary<string, HistoryItem>)items).Count;
        }

        internal static object GetChatAllView(object dataSet)
        {
            return ((RENTEVAN_ViewDSSqlite)dataSet).Chat_ALL;
        }

        internal static object GetDataTableRows(object table)
        {
            return ((DataTable)table).Rows;
        }

        internal static int GetDataCollectionCount(object collection)
        {
            // This counts rows in a row collection, including rows marked Deleted but not yet
            // accepted.
            return ((InternalDataCollectionBase)collection).Count;
        }

        /// <summary>
        /// The filter uses DataColumn expression syntax, so string literals inside it need single
        /// quotes, and embedded quotes must be doubled. The result is an array that may be empty
        /// but is never null.
        /// </summary>
        internal static object SelectDataRows(object table, object filter)
        {
            return ((DataTable)table).Select((string)filter);
        }

        internal static object GetHistoryItemCname(object item)
        {
            return ((HistoryItem)item).cname;
        }

        /// <summary>
        /// Assigning null to a field stores DBNull. A value of the wrong type for the column throws
        /// ArgumentException.
        /// </summary>
        internal static void SetDataRowField(object row, object column, object value)
        {
            ((DataRow)row)[(string)column] = value;
        }

        internal static object GetHistoryItemAdminNote(object item)
        {
            return ((HistoryItem)item).adminnote;
        }

        internal static void SetWorkerResult(object e, object result)
        {
            ((DoWorkEventArgs)e).Result = result;
        }

        internal static RecordsFilters CreateRecordsFilter(DateTime start, DateTime end)
        {
            return HistoryReports.ReportBuilder.LoadRecordsFilters(start, end);
        }

        /// <summary>
        /// The same index rule applies here: 0 to Count-1.
        /// </summary>
        internal static object GetStringCollectionItem(object collection, int index)
        {
            return ((StringCollection)collection)[index];
        }

        internal static object RunExternalQuery(object first, object second, object third, DateTime start, DateTime end, object last)
        {
            return VisitDataAccess.VisitDataHelper.QueryVisitRecords(first, second, third, start, end, last);
        }

        internal static void SetHttpPostMode(object handler, int value)
        {
            ((HttpHandler)handler).PostMode = value;
        }

        internal static void SetHttpKeepAlive(object handler, bool value)
        {
            ((HttpHandler)handler).KeepAlive = value;
        }

        internal static void AddHttpPostKey(object handler, object key, object value)
        {
            ((HttpHandler)handler).AddPostKey((string)key, (string)value);
        }

        internal static object GetSnInfo(object publicData)
        {
            return ((PublicData)publicData).GetSNInfo();
        }

        internal static object GetFilterResult(object first, object second)
        {
            return HistoryReports.ReportBuilder.BuildTickSequence(first, second);
        }

        internal static object GetHelperValue11()
        {
            return Access.BrowserStartupHelper.ReadConfigValue();
        }

        internal static object FetchUrlStream(object handler, object url)
        {
            return ((HttpHandler)handler).GetUrlStream((string)url);
        }

        internal static bool GetHandlerError(object handler)
        {
            return ((HttpHandler)handler).Error;
        }

        internal static object GetHandlerErrorMessage(object handler)
        {
            return ((HttpHandler)handler).ErrorMsg;
        }

        internal static object GetHandlerHeaders(object handler)
        {
            return ((HttpHandler)handler).Headers;
        }

        internal static object GetNameValueItem(object collection, object name)
        {
            // This returns null for a header that is absent, and IsEmptyText treats that the same
            // as an empty value.
            return ((NameValueCollection)collection)[(string)name];
        }

        /// <summary>
        /// A non-string argument throws InvalidCastException rather than counting as empty.
        /// </summary>
        internal static bool IsEmptyText(object text)
        {
            return string.IsNullOrEmpty((string)text);
        }

        internal static object DecodeUrlText(object text)
        {
            // Plus signs decode to spaces and %XX sequences decode as UTF-8 bytes.
            return HttpUtility.UrlDecode((string)text);
        }

        internal static int GetColorItemCount(object items)
        {
            return ((List<ModelUpdateColorItem>)items).Count;
        }

        internal static int ToIntValue(int value)
        {
            return Convert.ToInt32(value);
        }

        internal static object GetHelperValue122()
        {
            return DataHelpers.AppInfo.LocalizedString560492();
        }

        /// <summary>
        /// The format may use {0} and {1}. Any higher index throws FormatException.
        /// </summary>
        internal static object FormatTextWithThreeArgs(object format, object arg0, object arg1)
        {
            return string.Format((string)format, arg0, arg1);
        }

        /// <summary>
        /// This throws InvalidOperationException unless WorkerReportsProgress was enabled on the
        /// worker. The progress event is raised on the thread that started the worker when that
        /// thread is the UI thread.
        /// </summary>
        internal static void ReportWorkerProgress(object worker, int percent, object userState)
        {
            ((BackgroundWorker)worker).ReportProgress(percent, userState);
        }

        /// <summary>
        /// This only becomes true after CancelAsync, and only if WorkerSupportsCancellation is set.
        /// The work loop must poll it and then call SetCancelFlag on its own.
        /// </summary>
        internal static bool IsWorkerCancelPending(object worker)
        {
            return ((BackgroundWorker)worker).CancellationPending;
        }

        /// <summary>
        /// Setting Cancel on DoWorkEventArgs makes RunWorkerCompleted report Cancelled, and reading
        /// Result then throws.
        /// </summary>
        internal static void SetCancelFlag(object e, bool cancel)
        {
            ((CancelEventArgs)e).Cancel = cancel;
        }

        /// <summary>
        /// Formatting.Indented adds line breaks and spaces that stay in the body after URL
        /// encoding, and Formatting.None keeps it compact.
        /// </summary>
        internal static object SerializeToJson(object value, Formatting formatting)
        {
            return JsonConvert.SerializeObject(value, formatting);
        }

        internal static object EncodeUrlText(object text)
        {
            // Spaces encode as "+" rather than "%20", which form-style post bodies expect.
            return HttpUtility.UrlEncode((string)text);
        }

        internal static object GetColorItemCid(object item)
        {
            return ((ModelUpdateColorItem)item).cid;
        }

        internal static object GetColorItemTimeTick(object item)
        {
            return ((ModelUpdateColorItem)item).vtimetick;
        }

        /// <summary>
        /// The result status and data are written back onto the same item object, so callers read
        /// the outcome from the list they passed in.
        /// </summary>
        internal static void SetColorItemResultStatus(object item, bool value)
        {
            ((ModelUpdateColorItem)item).resultStatus = value;
        }

        internal static void SetColorItemResultData(object item, object data)
        {
            ((ModelUpdateColorItem)item).resultData = (string)data;
        }

        internal static object GetColorItemTgKindType(object item)
        {
            return ((ModelUpdateColorItem)item).tgkindtype;
        }

        internal static object CheckStringValue(object value)
        {
            return CheckData.Check_String(value);
        }

        internal static object GetColorItemSid(object item)
        {
            return ((ModelUpdateColorItem)item).sid;
        }

        internal static object GetColorItemChatKind(object item)
        {
            return ((ModelUpdateColorItem)item).chatkind;
        }

        internal static object GetColorItemQudaoUid(object item)
        {
            return ((ModelUpdateColorItem)item).qudaouid;
        }

        internal static object GetColorItemQudaoSid(object item)
        {
            return ((ModelUpdateColorItem)item).qudaosid;
        }

        internal static bool IsColorItemResultOk(object item)
        {
            return ((ModelUpdateColorItem)item).resultStatus;
        }
    }
}
