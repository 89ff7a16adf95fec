/*
 * Collects small static call wrappers for the contacts form. Most take their operands as object,
 * cast them to a concrete WinForms, ADO.NET, settings, HTTP or Excel-helper type, and then do one
 * property read, one property write, one event subscription or one method call. Every method is
 * marked NoInlining, so the JIT keeps each as its own call frame instead of folding it into the
 * caller. The wrappers cover several areas: form setup, tool-strip and grid-column tweaks, thread
 * culture, BackgroundWorker argument/result/cancel handling, HTTP posting through HttpHandler,
 * Excel export through NPOIHelper, typed-dataset lookups, and forwarding to the form's
 * local-database methods. Because parameters are typed object, passing the wrong type is not
 * caught at compile time and only fails at run time with an InvalidCastException.
 */
using C1.Win.C1FlexGrid;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Web;
using System.Windows.Forms;
using Zoos_Http;
using SolteTro.LR.DS;
using SolteTro.LR;
using SolteTro.LR.Dialog;
namespace SolteTro.LR.Dialog
{
    public partial class ContactsFrm : System.Windows.Forms.Form
    {
        /// <summary>
        /// a must be a ContainerControl, which a Form is; any other object fails the cast at run
        /// time rather than at compile time.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetAutoScaleMode(object a, System.Windows.Forms.AutoScaleMode b) { ((System.Windows.Forms.ContainerControl)a).AutoScaleMode = b; }
        /// <summary>
        /// Returns the ControlCollection as object, so a caller must cast it back before adding or
        /// removing child controls.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetControls(object a) { return ((System.Windows.Forms.Control)a).Controls; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetFormBorderStyle(object a, System.Windows.Forms.FormBorderStyle b) { ((System.Windows.Forms.Form)a).FormBorderStyle = b; }
        /// <summary>
        /// b must be an Icon or null; a Bitmap or other Image fails the cast.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetFormIcon(object a, object b) { ((System.Windows.Forms.Form)a).Icon = (System.Drawing.Icon)b; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetControlName(object a, object b) { ((System.Windows.Forms.Control)a).Name = (string)b; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetShowIcon(object a, bool b) { ((System.Windows.Forms.Form)a).ShowIcon = b; }
        /// <summary>
        /// Passing false keeps the form off the taskbar while it is open.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetShowInTaskbar(object a, bool b) { ((System.Windows.Forms.Form)a).ShowInTaskbar = b; }
        /// <summary>
        /// b must already be an EventHandler delegate; each call adds another subscription, so
        /// calling this twice makes the handler run twice on Load.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddFormLoadHandler(object a, object b) { ((System.Windows.Forms.Form)a).Load += (System.EventHandler)b; }
        /// <summary>
        /// Ends a SuspendLayout; true also performs the pending layout at once, while false defers
        /// it until PerformControlLayout or a later layout pass.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ResumeControlLayout(object a, bool b) { ((System.Windows.Forms.Control)a).ResumeLayout(b); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void PerformControlLayout(object a) { ((System.Windows.Forms.Control)a).PerformLayout(); }
        /// <summary>
        /// Closes an earlier BeginInit so the component applies the properties set since then as
        /// one batch; it belongs after those assignments.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void EndInitComponent(object a) { ((System.ComponentModel.ISupportInitialize)a).EndInit(); }
        /// <summary>
        /// Same body as ResumeControlLayout; either one can close a SuspendLayout.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ResumeControlLayoutWithFlag(object a, bool b) { ((System.Windows.Forms.Control)a).ResumeLayout(b); }
        /// <summary>
        /// Same body as PerformControlLayout.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void RefreshControlLayout(object a) { ((System.Windows.Forms.Control)a).PerformLayout(); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void InitializeServices() { RuntimeSupport.Bootstrap.Preload(); }
        /// <summary>
        /// Returns whatever BrowserStartupHelper.CreateFallbackFont produces, untyped, so the
        /// caller decides what to cast it to.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDataAccessContext() { return Access.BrowserStartupHelper.CreateFallbackFont(); }
        /// <summary>
        /// Settings.Default is the shared settings object; GetSendMessageSetting,
        /// GetLanguageSetting and GetHistoryDataMonth expect this object as their argument.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetAppSettings() { return SolteTro.LR.Properties.Settings.Default; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetSendMessageSetting(object a) { return ((SolteTro.LR.Properties.Settings)a).sendmessage; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetToolStripItemVisible(object a, bool b) { ((System.Windows.Forms.ToolStripItem)a).Visible = b; }
        /// <summary>
        /// DataGridViewBand is the base of both rows and columns, so this one helper can hide or
        /// show either.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetDataGridViewBandVisible(object a, bool b) { ((System.Windows.Forms.DataGridViewBand)a).Visible = b; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetLanguageSetting(object a) { return ((SolteTro.LR.Properties.Settings)a).lng; }
        /// <summary>
        /// Uses string ==, which compares contents ordinally and case-sensitively: "en" and "EN"
        /// give false, and two nulls give true; a non-string argument throws InvalidCastException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsSameString(object a, object b) { return (string)a == (string)b; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetServiceLocatorEntry() { return Resources2.LocalizedStrings.ResourceText055(); }
        /// <summary>
        /// b must be a string or null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetToolStripItemText(object a, object b) { ((System.Windows.Forms.ToolStripItem)a).Text = (string)b; }
        /// <summary>
        /// a must be a ToolStripLinkLabel and b a LinkLabelLinkClickedEventHandler; as with the
        /// Load helper, repeated calls stack subscriptions.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddLinkClickedHandler(object a, object b) { ((ToolStripLinkLabel)a).LinkClicked += (System.Windows.Forms.LinkLabelLinkClickedEventHandler)b; }
        /// <summary>
        /// A disabled item stays visible but is drawn greyed and ignores clicks.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetToolStripItemEnabled(object a, bool b) { ((System.Windows.Forms.ToolStripItem)a).Enabled = b; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static System.Drawing.Color GetTransparentColor() { return System.Drawing.Color.Transparent; }
        /// <summary>
        /// Used together with GetTransparentColor, it lets the tool strip's own background show
        /// through the item.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetToolStripItemBackColor(object a, System.Drawing.Color b) { ((System.Windows.Forms.ToolStripItem)a).BackColor = b; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetToolStripItemPadding(object a, System.Windows.Forms.Padding b) { ((System.Windows.Forms.ToolStripItem)a).Padding = b; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetToolStripItemAutoSize(object a, bool b) { ((System.Windows.Forms.ToolStripItem)a).AutoSize = b; }
        /// <summary>
        /// Insert accepts an index from 0 to the current item count; inserting at Count appends,
        /// and any index outside that range throws ArgumentOutOfRangeException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void InsertToolStripItem(object a, int b, object c) { ((System.Windows.Forms.ToolStripItemCollection)a).Insert(b, (System.Windows.Forms.ToolStripItem)c); }
        /// <summary>
        /// Each of these four getters returns the text of a different LocalizedStrings entry as
        /// object.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetRegistryEntryFirst() { return Resources2.LocalizedStrings.ResourceText100(); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetRegistryEntrySecond() { return Resources2.LocalizedStrings.ResourceText038(); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetRegistryEntryThird() { return Resources2.LocalizedStrings.ResourceText058(); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetRegistryEntryFourth() { return Resources2.LocalizedStrings.ResourceText019(); }
        /// <summary>
        /// Unlike InsertToolStripItem, this appends at the end and returns the new item's index,
        /// e.g. 3 when the collection held three items before.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int AddToolStripItem(object a, object b) { return ((System.Windows.Forms.ToolStripItemCollection)a).Add((System.Windows.Forms.ToolStripItem)b); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetToolStripItemText(object a) { return ((System.Windows.Forms.ToolStripItem)a).Text; }
        /// <summary>
        /// Converts through CheckData.Check_Int rather than int.Parse, so handling of bad input is
        /// left to that helper.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int ParseIntValue(object a) { return CheckData.Check_Int(a); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetCurrentThread() { return System.Threading.Thread.CurrentThread; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDataQueryResult(object a) { return Access.BrowserStartupHelper.GetDefaultSettingValue(a); }
        /// <summary>
        /// b must be a CultureInfo; changing CurrentUICulture changes which localized resources
        /// later lookups on that thread return.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetThreadUICulture(object a, object b) { ((System.Threading.Thread)a).CurrentUICulture = (System.Globalization.CultureInfo)b; }
        /// <summary>
        /// Read inside a DoWork handler, this gives the value passed to RunWorkerAsync, or null
        /// when RunWorkerAsync was called without one.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetWorkerArgument(object a) { return ((System.ComponentModel.DoWorkEventArgs)a).Argument; }
        /// <summary>
        /// Local time, not UTC; it can supply one end of the date range passed to GetReportData.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static System.DateTime GetCurrentDateTime() { return System.DateTime.Now; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetHistoryDataMonth(object a) { return ((SolteTro.LR.Properties.Settings)a).historydatamonth; }
        /// <summary>
        /// Forwards the three untyped operands and the two DateTime bounds to QueryVisits in order
        /// d then e, with null for its final parameter.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetReportData(object a, object b, object c, System.DateTime d, System.DateTime e) { return VisitDataAccess.VisitDataHelper.QueryVisits(a, b, c, d, e, null); }
        /// <summary>
        /// The value stored here reaches the RunWorkerCompleted handler as its Result; if the work
        /// was cancelled or threw, reading Result there throws instead.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetWorkerResult(object a, object b) { ((System.ComponentModel.DoWorkEventArgs)a).Result = b; }
        /// <summary>
        /// Configures the HttpHandler before keys or files are added and the request is sent; the
        /// meaning of each integer mode is defined by HttpHandler.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetHttpPostMode(object a, int value) { ((Zoos_Http.HttpHandler)a).PostMode = value; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetHttpKeepAlive(object a, bool value) { ((Zoos_Http.HttpHandler)a).KeepAlive = value; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetPublicDataInstance() { return PublicData.Instance; }
        /// <summary>
        /// Calls GetSNInfo on the PublicData instance that GetPublicDataInstance returns.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSnInfo(object a) { return (object)((PublicData)a).GetSNInfo(); }
        /// <summary>
        /// Both key and value are cast to string, so numbers must be converted first; passing an
        /// int throws InvalidCastException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddHttpPostKey(object a, object b, object c) { ((Zoos_Http.HttpHandler)a).AddPostKey((string)b, (string)c); }
        /// <summary>
        /// Within DoWork, a loop can poll this flag and, when it is true, call SetCancelEventCancel
        /// with true on the DoWorkEventArgs (a CancelEventArgs) so that completion reports
        /// Cancelled.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsWorkerCancellationPending(object a) { return ((System.ComponentModel.BackgroundWorker)a).CancellationPending; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetCancelEventCancel(object a, bool b) { ((System.ComponentModel.CancelEventArgs)a).Cancel = b; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDataQueryDefault() { return Access.BrowserStartupHelper.ReadConfigValue(); }
        /// <summary>
        /// Casts each part to string first; null parts become empty, so ("a", null, "c") yields
        /// "ac".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ConcatThreeStrings(object a, object b, object c) { return string.Concat((string)a, (string)b, (string)c); }
        /// <summary>
        /// Requests the given URL through the same handler that holds the posted keys and files,
        /// and returns the stream result untyped.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetUrlStream2(object a, object b) { return ((Zoos_Http.HttpHandler)a).GetUrlStream((string)b); }
        /// <summary>
        /// Encodes spaces as '+' and reserved characters as %XX, e.g. "a b&amp;c" becomes
        /// "a+b%26c"; UrlDecodeText reverses this.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object UrlEncodeText(object a) { return System.Web.HttpUtility.UrlEncode((string)a); }
        /// <summary>
        /// Uses the object overload of string.Concat, which calls ToString on each operand and
        /// treats null as empty, so (5, "|", null) yields "5|".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ConcatObjects(object a, object b, object c) { return string.Concat(a, b, c); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void WriteLineToWriter(object a, object b) { ((System.IO.TextWriter)a).WriteLine((string)b); }
        /// <summary>
        /// Pushes buffered text to the underlying stream; it must run after the last WriteLine and
        /// before that stream is compressed or read, or the tail of the text can be missing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void FlushWriter(object a) { ((System.IO.TextWriter)a).Flush(); }
        /// <summary>
        /// Passes both streams to ZipClass.CompressStream in the given order and returns its
        /// success flag.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool CompressStreams(object a, object b) { return (ZipClass.CompressStream((System.IO.Stream)a, (System.IO.Stream)b)); }
        /// <summary>
        /// Attaches the stream under the given name to the pending post and returns HttpHandler's
        /// success flag.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool AddPostZipFile2(object a, object b, object c) { return ((Zoos_Http.HttpHandler)a).AddPostZipFile((string)b, (System.IO.Stream)c); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetUrlResponse(object a, object b) { return ((Zoos_Http.HttpHandler)a).GetUrl((string)b); }
        /// <summary>
        /// ExportExcelDS is a static member of this form; the argument is cast to string before the
        /// call.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ExportExcelData(object a) { return ExportExcelDS((string)a); }
        /// <summary>
        /// Stores the target path on the NPOIHelper; SaveExcelAsFile is later called on that same
        /// helper.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetSaveFilePath(object a, object b) { ((NPOIHelper)a).SaveFile = ((string)b); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDataTable1(object a) { return ((ContactsDS)a).DataTable1; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDataTableRows(object a) { return ((System.Data.DataTable)a).Rows; }
        /// <summary>
        /// DataRowCollection derives from InternalDataCollectionBase, so this accepts the result of
        /// GetDataTableRows; an empty table gives 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetCollectionCount(object a) { return ((System.Data.InternalDataCollectionBase)a).Count; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetCollectionEnumerator(object a) { return ((System.Data.InternalDataCollectionBase)a).GetEnumerator(); }
        /// <summary>
        /// Current is only meaningful after MoveNextEnumerator has returned true; read it inside a
        /// loop driven by that call.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetEnumeratorCurrent(object a) { return ((System.Collections.IEnumerator)a).Current; }
        /// <summary>
        /// The index must run from 0 to ColumnCount - 1; outside that range the indexer throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDataGridViewColumnAt(object a, int b) { return ((System.Windows.Forms.DataGridViewColumnCollection)a)[b]; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsDataGridViewBandVisible(object a) { return ((System.Windows.Forms.DataGridViewBand)a).Visible; }
        /// <summary>
        /// DataPropertyName is the bound field name, empty for an unbound column, so it can be
        /// matched against DataRow column names.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDataPropertyName(object a) { return ((System.Windows.Forms.DataGridViewColumn)a).DataPropertyName; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ConcatTwoStrings(object a, object b) { return string.Concat((string)a, (string)b); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetServiceRegistryItemJ() { return Resources2.LocalizedStrings.ResourceText102(); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetServiceRegistryItemU() { return Resources2.LocalizedStrings.ResourceText101(); }
        /// <summary>
        /// Forwards the string b, the row and column numbers, and the string value c to
        /// NPOIHelper.WriteToCell in that order.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void WriteToCell2(object a, object b, int row, int col, object c) { ((NPOIHelper)a).WriteToCell((string)b, row, col, (string)c); }
        /// <summary>
        /// Returns the caption shown in the grid header, which is separate from DataPropertyName.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetColumnHeaderText(object a)
        {
            return (((System.Windows.Forms.DataGridViewColumn)a).HeaderText);
        }
        /// <summary>
        /// ColumnCount also counts hidden columns; IsDataGridViewBandVisible can be used to skip
        /// them.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetColumnCount(object a) { return ((System.Windows.Forms.DataGridView)a).ColumnCount; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetDefaultColumnWidth3(object a, object b, int width) { ((NPOIHelper)a).SetDefaultColumnWidth((string)b, width); }
        /// <summary>
        /// Ordinal, case-sensitive inequality: "Name" against "name" gives true, while null against
        /// null gives false.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsStringNotEqual(object a, object b) { return (string)a != (string)b; }
        /// <summary>
        /// Looks up the cell by column name; an unknown name throws ArgumentException, and a
        /// database null comes back as DBNull.Value rather than null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDataRowValue(object a, object b) { return ((System.Data.DataRow)a)[(string)b]; }
        /// <summary>
        /// An empty string gives 0; a null string throws NullReferenceException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetStringLength(object a) { return ((string)a).Length; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDataTable2(object a) { return ((ContactsDS)a).DataTable2; }
        /// <summary>
        /// Typed-dataset key lookup that returns the row with this categoryid, or null when no row
        /// matches, so callers must check the result before reading columns.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object FindCategory2ById(object a, int categoryid) { return ((ContactsDS.DataTable2DataTable)a).FindBycategoryid(categoryid); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDataTable3(object a) { return ((ContactsDS)a).DataTable3; }
        /// <summary>
        /// Same lookup as FindCategory2ById, but against DataTable3.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object FindCategory3ById(object a, int categoryid) { return ((ContactsDS.DataTable3DataTable)a).FindBycategoryid(categoryid); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetServiceRegistryItemT() { return Resources2.LocalizedStrings.ResourceText049(); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetServiceRegistryItemC() { return Resources2.LocalizedStrings.ResourceText050(); }
        /// <summary>
        /// Converts through CheckData.Check_Long; compare ParseLongString, which uses long.Parse
        /// directly.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static long ParseLongValue(object a) { return CheckData.Check_Long(a); }
        /// <summary>
        /// Turns '+' back into a space and %XX sequences into characters.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object UrlDecodeText(object a) { return System.Web.HttpUtility.UrlDecode((string)a); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool MoveNextEnumerator(object a) { return ((System.Collections.IEnumerator)a).MoveNext(); }
        /// <summary>
        /// Runs SaveAsFile on the NPOIHelper that SetSaveFilePath and WriteToCell2 have prepared.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SaveExcelAsFile(object a) { ((NPOIHelper)a).SaveAsFile(); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetExceptionMessage(object a) { return ((System.Exception)a).Message; }
        /// <summary>
        /// Together with GetExceptionMessage, this lets a catch block send an exception's message
        /// to DebugLogger.debug.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void LogDebugMessage(object a) { DebugLogger.debug((string)a); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool HasHttpError(object a) { return ((Zoos_Http.HttpHandler)a).Error; }
        /// <summary>
        /// Error is the handler's failure flag; ErrorMsg holds the accompanying text for the caller
        /// to report.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetHttpErrorMessage(object a) { return ((Zoos_Http.HttpHandler)a).ErrorMsg; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetHttpHeaders(object a) { return ((Zoos_Http.HttpHandler)a).Headers; }
        /// <summary>
        /// The NameValueCollection indexer returns null for a missing header and joins repeated
        /// values with commas, e.g. "a" and "b" are read as "a,b".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetNameValueItem(object a, object b) { return ((System.Collections.Specialized.NameValueCollection)a)[(string)b]; }
        /// <summary>
        /// Forwards positionally to UpdteContactToLocalDB: id, categoryid and category1id stay int,
        /// and the twenty-three object operands are cast to string. Argument order must match that
        /// method's parameter list exactly, and any value that is neither a string nor null throws
        /// InvalidCastException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void UpdateContactRecord(int id, object a, object b, object c, object d, object e, object g, object h, object i, object k, object m, object n, object o, object p, object r, object s, object t, object v, int categoryid, object x, object y, int category1id, object @as, object at, object av, object bm) { UpdteContactToLocalDB(id, ((string)a), ((string)b), ((string)c), ((string)d), ((string)e), ((string)g), ((string)h), ((string)i), ((string)k), ((string)m), ((string)n), ((string)o), ((string)p), ((string)r), ((string)s), ((string)t), ((string)v), categoryid, ((string)x), ((string)y), category1id, ((string)@as), ((string)at), ((string)av), ((string)bm)); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void DeleteContactRecord(int id) { DeleteContactToLocalDB(id); }
        /// <summary>
        /// Categoryid is the key; the two strings are forwarded in the order given.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddCategoryRecord(int Categoryid, object a, object b) { AddCategoryToLocalDB(Categoryid, ((string)a), ((string)b)); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void UpdateCategoryRecord(int Categoryid, object a) { UpdateCategoryToLocalDB(Categoryid, (string)a); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void DeleteCategoryRecord(int Categoryid) { DeleteCategoryToLocalDB(Categoryid); }
        /// <summary>
        /// Same shape as the category wrappers, but forwards to the service-type methods.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddServiceTypeRecord(int Categoryid, object a, object b) { AddServiceTypeToLocalDB(Categoryid, ((string)a), ((string)b)); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void UpdateServiceTypeRecord(int Categoryid, object a) { UpdateServiceTypeToLocalDB(Categoryid, (string)a); }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void DeleteServiceTypeRecord(int Categoryid) { DeleteServiceTypeToLocalDB(Categoryid); }
        /// <summary>
        /// Passes a StreamReader, not a raw Stream, plus the noz flag to HttpHandler.jieya_Stream,
        /// and returns its result untyped.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ReadJieyaStream(object a, object b, bool noz) { return ((Zoos_Http.HttpHandler)a).jieya_Stream((System.IO.StreamReader)b, noz); }
        /// <summary>
        /// Stream.Length throws NotSupportedException on a stream that cannot seek.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static long GetStreamLength(object a) { return ((System.IO.Stream)a).Length; }
        /// <summary>
        /// Hands the stream to the static SaveDatesToLocalDB and returns its result as object.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object SaveDatesToDb(object a) { return SaveDatesToLocalDB((System.IO.Stream)a); }
        /// <summary>
        /// "123" gives 123; null throws ArgumentNullException, non-digits throw FormatException,
        /// and values beyond long.MaxValue throw OverflowException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static long ParseLongString(object a) { return long.Parse((string)a); }
        /// <summary>
        /// Forwards the tick count to the static UpdateLoadTick and returns its result untyped.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object UpdateLoadTick2(long updatetimetick) { return UpdateLoadTick(updatetimetick); }
    }
}
