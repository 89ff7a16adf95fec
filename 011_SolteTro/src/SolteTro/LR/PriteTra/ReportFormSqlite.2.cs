using System;
using System.Data;
using System.IO;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Microsoft.Reporting.WinForms;
using ExportToExcel;
using SolteTro.LR.PriteTra;
using System.Data.SQLite;

namespace SolteTro.LR.PriteTra
{
    public partial class ReportFormSqlite : Form
    {
        /// <summary>
        /// Each member of this class unwraps arguments passed as object, casts them to one concrete
        /// type and makes a single call. A wrong runtime type throws InvalidCastException at the
        /// cast, not at the caller. NoInlining keeps every wrapper as its own frame, so stack
        /// traces name the wrapper.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object InvokeDateRangeQuery(DateTime startDate, DateTime endDate, object options)
        {
            // The start and end dates and the options object are passed through unchanged. Any
            // check on their order or range happens in ComputeKeyWordsCompare, not here.
            return orlt7vXVYIO8asLrOst.KeyWordsCompareSource.ComputeKeyWordsCompare(startDate, endDate, options);
        }

        /// <summary>
        /// The argument must be a KeyWordsCompareDS. Any other DataSet fails the cast even if it
        /// has a table of the same name.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetCompareKeywords(object dataSet) => ((SolteTro.LR.DS.KeyWordsCompareDS)dataSet).Keyword_ShenMa_multiple;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetEmbeddedReportResource(object report) => ((LocalReport)report).ReportEmbeddedResource;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetParentReport(object args) => ((BackEventArgs)args).ParentReport;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool CheckIsDrillthrough(object report) => ((Report)report).IsDrillthroughReport;

        /// <summary>
        /// PerformBack returns to the parent report only after a drillthrough. Callers can use
        /// CheckIsDrillthrough first to decide whether going back makes sense.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void GoBackInReport(object viewer) => ((ReportViewer)viewer).PerformBack();

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsStringChanged(object left, object right)
        {
            // This compares string values, not references. Two nulls count as unchanged, and null
            // against an empty string counts as changed. Arguments that are not strings throw
            // InvalidCastException.
            return (string)left != (string)right;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object FetchSharedItem()
        {
            return CatalogHost.CatalogSource.GetSharedItem();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetFileDialogFilter(object dialog, object filter) => ((FileDialog)dialog).Filter = (string)filter;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object FetchSharedCollection()
        {
            return CatalogHost.CatalogSource.GetSharedCollection();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetFileDialogTitle(object dialog, object title) => ((FileDialog)dialog).Title = (string)title;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object FetchSharedHandle()
        {
            return CatalogHost.CatalogSource.GetSharedHandle();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static DialogResult ShowCommonDialog(object dialog) => ((CommonDialog)dialog).ShowDialog();

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSelectedFileName(object dialog) => ((FileDialog)dialog).FileName;

        /// <summary>
        /// Offset and count must lie within the buffer, as Stream.Write requires. A count of zero
        /// writes nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void WriteBytesToStream(object stream, object buffer, int offset, int count) => ((Stream)stream).Write((byte[])buffer, offset, count);

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object StartProcess(object fileName)
        {
            // Process.Start with a file name opens it with the shell's associated program. It may
            // return null when no new process is started, so callers should not assume a Process
            // comes back.
            return System.Diagnostics.Process.Start((string)fileName);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetExceptionMessage(object exception) => ((Exception)exception).Message;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void LogException(object exception)
        {
            DebugLogger.debug((Exception)exception);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetControlHeight(object control) => ((Control)control).Height;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ShowDropDownAt(object dropDown, object control, int x, int y) => ((ToolStripDropDown)dropDown).Show((Control)control, x, y);

        /// <summary>
        /// This only casts and forwards to ReportExport. The returned bool is that method's result,
        /// passed back unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool ExportReport(object viewer, object fileName)
        {
            return ReportExport((ReportViewer)viewer, (string)fileName);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsControlEnabled(object control) => ((Control)control).Enabled;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetHttpPostMode(object handler, int value) => ((Zoos_Http.HttpHandler)handler).PostMode = value;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetHttpKeepAlive(object handler, bool value) => ((Zoos_Http.HttpHandler)handler).KeepAlive = value;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSerialInfo(object publicData) => ((PublicData)publicData).GetSNInfo();

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddHttpPostKey(object handler, object key, object value) => ((Zoos_Http.HttpHandler)handler).AddPostKey((string)key, (string)value);

        /// <summary>
        /// This only reads the flag. The worker's DoWork code has to poll it and stop on its own,
        /// because setting the flag does not interrupt the work.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsWorkerCancellationPending(object worker) => ((System.ComponentModel.BackgroundWorker)worker).CancellationPending;

        /// <summary>
        /// StartsWith(string) without a comparison type uses the current culture, so the result can
        /// vary with the machine's locale. A null prefix throws.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool StartsWithText(object text, object prefix) => ((string)text).StartsWith((string)prefix);

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSharedSession()
        {
            return Access.BrowserStartupHelper.ReadConfigValue();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetUrlStreamFor(object handler, object url) => ((Zoos_Http.HttpHandler)handler).GetUrlStream((string)url);

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetHashtableEnumerator(object table) => ((System.Collections.Hashtable)table).GetEnumerator();

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetUrlContent(object handler, object url) => ((Zoos_Http.HttpHandler)handler).GetUrl((string)url);

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool HasHttpError(object handler) => ((Zoos_Http.HttpHandler)handler).Error;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetHttpErrorMessage(object handler) => ((Zoos_Http.HttpHandler)handler).ErrorMsg;

        /// <summary>
        /// Result is handed to RunWorkerCompleted unchanged. If DoWork throws or the work is
        /// cancelled, reading Result there raises an exception instead.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetWorkResult(object args, object result) => ((System.ComponentModel.DoWorkEventArgs)args).Result = result;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetHttpHeaders(object handler) => ((Zoos_Http.HttpHandler)handler).Headers;

        /// <summary>
        /// NameValueCollection returns null for a missing name. A name added more than once comes
        /// back as its values joined by commas.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetNameValue(object collection, object name) => ((System.Collections.Specialized.NameValueCollection)collection)[(string)name];

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ReadHttpStream(object handler, object reader, bool noz) => ((Zoos_Http.HttpHandler)handler).jieya_Stream((StreamReader)reader, noz);

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static long GetStreamLength(object stream) => ((Stream)stream).Length;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetAllKeys(object collection) => ((System.Collections.Specialized.NameValueCollection)collection).AllKeys;

        /// <summary>
        /// Hashtable.ContainsKey throws on a null key.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool HasHashtableKey(object table, object key) => ((System.Collections.Hashtable)table).ContainsKey(key);

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object DecodeUrl(object text)
        {
            // UrlDecode returns null for null input. It turns '+' into a space as well as decoding
            // %xx sequences.
            return System.Web.HttpUtility.UrlDecode((string)text);
        }

        /// <summary>
        /// The indexer adds the key or overwrites an existing one, so duplicate keys never throw
        /// here, unlike Hashtable.Add.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetHashtableValue(object table, object key, object value) => ((System.Collections.Hashtable)table)[key] = value;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void CloseTextReader(object reader) => ((TextReader)reader).Close();

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsAsyncCancelled(object args) => ((System.ComponentModel.AsyncCompletedEventArgs)args).Cancelled;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetAsyncError(object args) => ((System.ComponentModel.AsyncCompletedEventArgs)args).Error;

        /// <summary>
        /// RunWorkerCompletedEventArgs.Result throws if the work failed or was cancelled. Check
        /// IsAsyncCancelled and GetAsyncError first.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetWorkResult(object args) => ((System.ComponentModel.RunWorkerCompletedEventArgs)args).Result;

        /// <summary>
        /// ReadXml reads from the stream's current position and leaves the stream open. Callers
        /// still close it, for example through CloseStream.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static XmlReadMode ReadDataSetXml(object dataSet, object stream) => ((DataSet)dataSet).ReadXml((Stream)stream);

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void CloseStream(object stream) => ((Stream)stream).Close();

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object FetchSharedSequence()
        {
            return Localization.Strings2.LocalizedString19();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int AddComboItem(object items, object item) => ((ComboBox.ObjectCollection)items).Add(item);

        /// <summary>
        /// A missing key returns null instead of throwing, so a null result cannot tell a missing
        /// key from a stored null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetHashtableValue(object table, object key) => ((System.Collections.Hashtable)table)[key];

        /// <summary>
        /// StringSplitOptions decides whether empty entries between adjacent separators are kept.
        /// For example, "a,,b" split on ',' gives 3 parts with None and 2 with RemoveEmptyEntries.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object SplitByChars(object text, object separators, StringSplitOptions options) => ((string)text).Split((char[])separators, options);

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool RunReport()
        {
            return RunPlug.RunReport();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void CloseForm(object form) => ((Form)form).Close();
    }
}
