/*
 * Gives IPManagerFrm a flat set of static helpers that each forward to exactly one framework or
 * application member, taking and returning plain objects and casting them back to the expected
 * type inside. They cover form controls, tool strip paging and combo boxes, row enumeration over a
 * DataTable, background workers and timers, HTTP posting and reading through HttpHandler, Excel
 * output through NPOIHelper, IP record storage in IPManageData, and string, hashtable and stream
 * utilities. The helpers keep no state of their own, so the only order that matters is the one the
 * wrapped members require. Passing an object of the wrong runtime type makes the cast throw
 * InvalidCastException, and NoInlining keeps each helper a separate call that the JIT does not
 * fold into its caller.
 */
namespace SolteTro.LR.IPManager
{
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.IO;
    using System.Runtime.CompilerServices;
    using System.Web;
    using System.Windows.Forms;
    using Zoos_Http;

    public partial class IPManagerFrm : Form
    {
        /// <summary>
        /// Calls RuntimeSupport.Bootstrap.Preload and returns nothing, so whatever it does happens
        /// entirely inside that call.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void RunStartupTask()
        {
            RuntimeSupport.Bootstrap.Preload();
        }

        /// <summary>
        /// Returns what CreateFallbackFont produces as a plain object; SetControlFont casts such a
        /// value back to Font.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object LoadSharedState()
        {
            return Access.BrowserStartupHelper.CreateFallbackFont();
        }

        /// <summary>
        /// The second argument must be a Font or null; a null Font makes a WinForms control fall
        /// back to its inherited font.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetControlFont(object a, object b) => ((Control) a).Font = (Font) b;

        /// <summary>
        /// Writes the page size of a Reserve.MyToolStrip; GetPageSize, GetCurrentPageIndex and
        /// SetCurrentPageIndex read and write the paging state of the same strip.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetToolStripPageSize(object a, int value) => ((Reserve.MyToolStrip) a).PageSize = value;

        /// <summary>
        /// Hands out the PublicData singleton as object, which is the first argument
        /// GetLanguageTable and GetSerialNumberInfo cast back to PublicData.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetPublicDataInstance()
        {
            return PublicData.Instance;
        }

        /// <summary>
        /// Reads LngTb; GetDataTableRows casts this value to DataTable, so it has to be one there.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetLanguageTable(object a) => ((PublicData) a).LngTb;

        /// <summary>
        /// Together with GetCollectionEnumerator, MoveEnumeratorNext, GetEnumeratorCurrent and
        /// DisposeObject this lets a caller walk the rows by hand: get the enumerator, loop while
        /// MoveNext is true reading Current, then pass the enumerator to DisposeObject, whose cast
        /// needs IDisposable.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDataTableRows(object a) => ((DataTable) a).Rows;

        /// <summary>
        /// DataRowCollection derives from InternalDataCollectionBase, so a Rows value fits this
        /// cast; the enumerator starts before the first element, so MoveEnumeratorNext must come
        /// before the first GetEnumeratorCurrent.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetCollectionEnumerator(object a) => ((InternalDataCollectionBase) a).GetEnumerator();

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetEnumeratorCurrent(object a) => ((IEnumerator) a).Current;

        /// <summary>
        /// ToolStripComboBox.Items is a ComboBox.ObjectCollection, which is exactly what
        /// AddComboBoxItem casts it to.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetComboBoxItems(object a) => ((ToolStripComboBox) a).Items;

        /// <summary>
        /// Passes the integer to ResourceHost.ResourceLookup.rU6wnu7gqmO and returns its result
        /// unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetPageRange(int a) => 
            ResourceHost.ResourceLookup.rU6wnu7gqmO(a);

        /// <summary>
        /// Looks the column up by name; an unknown name makes DataRow throw ArgumentException, and
        /// a database null comes back as DBNull.Value rather than null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetRowValue(object a, object b) => ((DataRow) a)[(string) b];

        /// <summary>
        /// Returns the index at which the item landed in the collection.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int AddComboBoxItem(object a, object b) => ((ComboBox.ObjectCollection) a).Add(b);

        /// <summary>
        /// Returns false once the enumerator has passed the last element, ending the caller's loop;
        /// for an empty row collection the very first call already returns false.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool MoveEnumeratorNext(object a) => ((IEnumerator) a).MoveNext();

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void DisposeObject(object a) => ((IDisposable) a).Dispose();

        /// <summary>
        /// Returns Settings.Default, the object GetLanguageSetting and GetLoginNameSetting cast
        /// back to Settings.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetAppSettings()
        {
            return SolteTro.LR.Properties.Settings.Default;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetLanguageSetting(object a) => ((SolteTro.LR.Properties.Settings) a).lng;

        /// <summary>
        /// Hands its argument to BrowserStartupHelper.MapLabel and returns the result as it comes.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ResolveSharedValue(object a) => 
            Access.BrowserStartupHelper.MapLabel(a);

        /// <summary>
        /// Uses the string == operator, which compares ordinally and treats two nulls as equal.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool AreStringsEqual(object a, object b)
        {
            return ((string) a == (string) b);
        }

        /// <summary>
        /// An index of -1 clears the selection; an index at or beyond the item count throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetComboBoxSelectedIndex(object a, int b) => ((ToolStripComboBox) a).SelectedIndex = b;

        /// <summary>
        /// Constant results, so a branch tested with AlwaysTrue is always taken and one tested with
        /// AlwaysFalse never is.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool AlwaysTrue() => 
            true;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool AlwaysFalse() => 
            false;

        /// <summary>
        /// Returns the result of GetSecondaryText10 unchanged; GetSharedState and GetSharedProfile
        /// do the same with GetSecondaryText1 and GetSecondaryText11.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSharedContext()
        {
            return LrHBcn1LPxySF2pTVQ2.Md8WGL4SdBcILGVd9C.GetSecondaryText10();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetToolStripItemText(object a, object b) => ((ToolStripItem) a).Text = (string) b;

        /// <summary>
        /// Passes the PageFlags value to HasSiteFlag and returns its answer.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool ValidateItem(Access.BrowserStartupHelper.PageFlags a) => 
            Access.BrowserStartupHelper.HasSiteFlag(a);

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetControlVisible(object a, bool b) => ((Control) a).Visible = b;

        /// <summary>
        /// Always the fixed Color.Blue, in the form SetToolStripForeColor accepts.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Color GetHighlightColor()
        {
            return Color.Blue;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetToolStripForeColor(object a, Color b) => ((ToolStripItem) a).ForeColor = b;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSharedState()
        {
            return LrHBcn1LPxySF2pTVQ2.Md8WGL4SdBcILGVd9C.GetSecondaryText1();
        }

        /// <summary>
        /// The second argument must be an EventHandler delegate; it is added to the OnLoadComplete
        /// event of a CityRelocation.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddCityRelocationLoadHandler(object a, object b) => ((ParametersSetting.CityRelocation) a).OnLoadComplete += (EventHandler) b;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetCurrentPageIndex(object a, int value) => ((Reserve.MyToolStrip) a).CurrentPageIndex = value;

        /// <summary>
        /// RunWorkerAsync throws InvalidOperationException while the worker is still running, which
        /// IsWorkerBusy lets a caller test first.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void StartBackgroundWork(object a) => ((BackgroundWorker) a).RunWorkerAsync();

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetControlEnabled(object a, bool b) => ((Control) a).Enabled = b;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetToolStripItemEnabled(object a, bool b) => ((ToolStripItem) a).Enabled = b;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetToolStripItemVisible(object a, bool b) => ((ToolStripItem) a).Visible = b;

        /// <summary>
        /// A value outside the bar's Minimum to Maximum range throws ArgumentOutOfRangeException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetProgressValue(object a, int b) => ((ToolStripProgressBar) a).Value = b;

        /// <summary>
        /// With only System.Windows.Forms imported, Timer is the WinForms timer, so its Tick runs
        /// on the UI thread; StopTimer halts the same kind of timer.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void StartTimer(object a) => ((Timer) a).Start();

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetUseWaitCursor(object a, bool b) => ((Control) a).UseWaitCursor = b;

        /// <summary>
        /// Returns the long that PublicData.CheckPurview reports for the given operator kind.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static long CheckOperatorPurview(Dialog.SetOperatorFrm.operatorkind k) => 
            PublicData.CheckPurview(k);

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetCityRelocationCanEdit(object a, bool value) => ((ParametersSetting.CityRelocation) a).CanEdit = value;

        /// <summary>
        /// Returns the result of LocalizedStrings.ResourceText51 as it comes.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetCurrentSession()
        {
            return Resources.Strings.LocalizedStrings.ResourceText51();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void StopTimer(object a) => ((Timer) a).Stop();

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetToolStripItemText(object a) => ((ToolStripItem) a).Text;

        /// <summary>
        /// The SessionProvider helpers here and below each return their call's result without
        /// touching it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDefaultDataSource()
        {
            return ApiFacade.SessionProvider.l6GFUWH0Wyn();
        }

        /// <summary>
        /// string.Compare is culture-sensitive and returns a negative, zero or positive number;
        /// null sorts before any string.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int CompareStrings(object a, object b)
        {
            return string.Compare((string) a, (string) b);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDataCache()
        {
            return ApiFacade.SessionProvider.AGEFUXkgKXX();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSharedOptions()
        {
            return ApiFacade.SessionProvider.ftgFUxMU9Q2();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSharedConfig()
        {
            return ApiFacade.SessionProvider.X3KFQG9u0Q9();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSharedRegistry()
        {
            return ApiFacade.SessionProvider.aJ0QLK7K6GC();
        }

        /// <summary>
        /// string.Concat treats a null argument as an empty string, so e.g. ("a", null, "b") yields
        /// "ab".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ConcatThreeStrings(object a, object b, object c)
        {
            return string.Concat((string) a, (string) b, (string) c);
        }

        /// <summary>
        /// A null argument throws NullReferenceException because Trim is called on it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object TrimString(object a) => ((string) a).Trim();

        /// <summary>
        /// A string of spaces is not empty here, so callers that want to reject blank input trim it
        /// first with TrimString.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsStringEmpty(object a)
        {
            return string.IsNullOrEmpty((string) a);
        }

        /// <summary>
        /// Null elements count as empty, but a null array throws ArgumentNullException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ConcatStringArray(object a)
        {
            return string.Concat((string[]) a);
        }

        /// <summary>
        /// IsBusy stays true from RunWorkerAsync until the worker has finished and
        /// RunWorkerCompleted is raised.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsWorkerBusy(object a) => ((BackgroundWorker) a).IsBusy;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSharedProfile()
        {
            return LrHBcn1LPxySF2pTVQ2.Md8WGL4SdBcILGVd9C.GetSecondaryText11();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetCurrentPageIndex(object a) => ((Reserve.MyToolStrip) a).CurrentPageIndex;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetPageSize(object a) => ((Reserve.MyToolStrip) a).PageSize;

        /// <summary>
        /// The value passed here reaches the DoWork handler as DoWorkEventArgs.Argument, which
        /// GetWorkArgument reads; SetWorkResult stores what RunWorkerCompleted later exposes as
        /// Result.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void StartBackgroundWorkWithArgument(object a, object b) => ((BackgroundWorker) a).RunWorkerAsync(b);

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetWorkArgument(object a) => ((DoWorkEventArgs) a).Argument;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetWorkResult(object a, object b) => ((DoWorkEventArgs) a).Result = b;

        /// <summary>
        /// Returns whatever IPManageData.GetAllRecord gives; GetIPDataTable expects a DS.CustomIPDS
        /// and reads its dtIP table.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object LoadAllIPRecords()
        {
            return IPManageData.GetAllRecord();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetIPDataTable(object a) => ((DS.CustomIPDS) a).dtIP;

        /// <summary>
        /// Works for any InternalDataCollectionBase such as a row collection, giving zero when it
        /// is empty.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetCollectionCount(object a) => ((InternalDataCollectionBase) a).Count;

        /// <summary>
        /// The NPOIHelper helpers that follow pass straight through to the output path, cell writes
        /// by row and column, the default column width and SaveAsFile, which writes the file.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetSaveFilePath(object a, object b) => ((NPOIHelper) a).SaveFile = (string) b;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ConcatTwoStrings(object a, object b)
        {
            return string.Concat((string) a, (string) b);
        }

        /// <summary>
        /// Replace changes every occurrence; an empty search string throws ArgumentException, while
        /// a null replacement removes the matches.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ReplaceText(object a, object b, object c) => ((string) a).Replace((string) b, (string) c);

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void WriteExcelCell(object a, object b, int row, int col, object c) => ((NPOIHelper) a).WriteToCell((string) b, row, col, (string) c);

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetExcelColumnWidth(object a, object b, int width) => ((NPOIHelper) a).SetDefaultColumnWidth((string) b, width);

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SaveExcelFile(object a) => ((NPOIHelper) a).SaveAsFile();

        /// <summary>
        /// The argument must be an Exception; it is handed to DebugLogger.debug.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void LogException(object a)
        {
            DebugLogger.debug((Exception) a);
        }

        /// <summary>
        /// The HttpHandler setters configure the post mode, keep-alive and post fields on one
        /// handler before a request is made with it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetHttpPostMode(object a, int value) => ((HttpHandler) a).PostMode = value;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetHttpKeepAlive(object a, bool value) => ((HttpHandler) a).KeepAlive = value;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddHttpPostField(object a, object b, object c) => ((HttpHandler) a).AddPostKey((string) b, (string) c);

        /// <summary>
        /// Returns the result of GetSNInfo on the given PublicData.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSerialNumberInfo(object a) => ((PublicData) a).GetSNInfo();

        /// <summary>
        /// Returns the long from IPManageData.GetMaxTicks; the record helpers below also take their
        /// tick as a long.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static long GetMaxTickCount()
        {
            return IPManageData.GetMaxTicks();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetLoginNameSetting(object a) => ((SolteTro.LR.Properties.Settings) a).loginname;

        /// <summary>
        /// Returns the long that CheckData.IpToInt computes for the address text.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static long ConvertIpToInt(object a) => 
            CheckData.IpToInt((string) a);

        /// <summary>
        /// The object overload calls ToString on each value and treats null as empty, so numbers
        /// can be joined without converting them first.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ConcatObjects(object a, object b, object c)
        {
            return string.Concat(new object[] { a, b, c });
        }

        /// <summary>
        /// UrlEncode uses UTF-8, turns spaces into plus signs and escapes reserved characters.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object UrlEncodeText(object a) => 
            HttpUtility.UrlEncode((string) a);

        /// <summary>
        /// WriteLine may leave text in the writer's buffer; FlushTextWriter pushes it to the
        /// underlying stream before that stream is read or sent.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void WriteTextLine(object a, object b) => ((TextWriter) a).WriteLine((string) b);

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void FlushTextWriter(object a) => ((TextWriter) a).Flush();

        /// <summary>
        /// Returns the bool that ZipClass.CompressStream reports for the two streams.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool CompressStreams(object a, object b)
        {
            return ZipClass.CompressStream((Stream) a, (Stream) b);
        }

        /// <summary>
        /// Returns the bool from AddPostZipFile for the named stream.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool AddHttpPostZipFile(object a, object b, object c) => ((HttpHandler) a).AddPostZipFile((string) b, (Stream) c);

        /// <summary>
        /// Returns the int that CheckData.Check_Int derives from the value; ValidateLongValue does
        /// the same with Check_Long.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int ValidateIntValue(object a) => 
            CheckData.Check_Int(a);

        /// <summary>
        /// A DoWork handler polls CancellationPending and, when it is true, can stop and set Cancel
        /// through SetCancelEventFlag; DoWorkEventArgs derives from CancelEventArgs, so that cast
        /// accepts it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsWorkerCancellationPending(object a) => ((BackgroundWorker) a).CancellationPending;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetCancelEventFlag(object a, bool b) => ((CancelEventArgs) a).Cancel = b;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSharedDataProvider()
        {
            return Access.BrowserStartupHelper.ReadConfigValue();
        }

        /// <summary>
        /// GetUrlStream performs the request; Error, ErrorMsg, Headers and WebResponse are read
        /// from the same handler afterwards.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetHttpUrlStream(object a, object b) => ((HttpHandler) a).GetUrlStream((string) b);

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool HasHttpError(object a) => ((HttpHandler) a).Error;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetHttpErrorMessage(object a) => ((HttpHandler) a).ErrorMsg;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetHttpHeaders(object a) => ((HttpHandler) a).Headers;

        /// <summary>
        /// The NameValueCollection indexer returns null for a missing key and a comma-joined string
        /// when a key has several values.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetNameValue(object a, object b) => ((System.Collections.Specialized.NameValueCollection) a)[(string) b];

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetHttpWebResponse(object a) => ((HttpHandler) a).WebResponse;

        /// <summary>
        /// ContentLength is -1 when the response does not state a length.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static long GetResponseContentLength(object a) => ((System.Net.WebResponse) a).ContentLength;

        /// <summary>
        /// An empty or null separator array splits on white space instead.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object SplitText(object a, object b) => ((string) a).Split((char[]) b);

        /// <summary>
        /// Contains checks keys only; a null key throws ArgumentNullException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool HasHashKey(object a, object b) => ((System.Collections.Hashtable) a).Contains(b);

        /// <summary>
        /// UrlDecode turns plus signs back into spaces and decodes percent escapes.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object UrlDecodeText(object a)
        {
            return HttpUtility.UrlDecode((string) a);
        }

        /// <summary>
        /// Hashtable.Add throws ArgumentException for a key already present, which is why
        /// HasHashKey exists to test first.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddHashEntry(object a, object b, object c) => ((System.Collections.Hashtable) a).Add(b, c);

        /// <summary>
        /// ReadLine returns null at the end of the input, which is how a reading loop knows to
        /// stop.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ReadTextLine(object a) => ((TextReader) a).ReadLine();

        /// <summary>
        /// Returns -1 when the text is absent and 0 for an empty search string; this overload
        /// compares culture-sensitively.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int FindTextIndex(object a, object b) => ((string) a).IndexOf((string) b);

        /// <summary>
        /// Unlike Add, the indexer returns null for a missing key instead of throwing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetHashValue(object a, object b) => ((System.Collections.Hashtable) a)[b];

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static long ValidateLongValue(object a) => 
            CheckData.Check_Long(a);

        /// <summary>
        /// Passes its six object arguments to IPManageData.AddRecord as strings; EditIPRecord adds
        /// a state value, and DeleteIPRecord takes only id, state and tick.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool AddIPRecord(int id, object a, object b, object c, object d, long tick, object e, object g)
        {
            return IPManageData.AddRecord(id, (string) a, (string) b, (string) c, (string) d, tick, (string) e, (string) g);
        }

        /// <summary>
        /// Returns the IPManageData singleton that LoadLocalIPAddress casts back to call
        /// LoadLocalIP.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetIPManageDataInstance()
        {
            return IPManageData.Instance;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void LoadLocalIPAddress(object a) => ((IPManageData) a).LoadLocalIP();

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool EditIPRecord(int id, object a, object b, object c, object d, long tick, int state, object e, object g)
        {
            return IPManageData.EditRecord(id, (string) a, (string) b, (string) c, (string) d, tick, state, (string) e, (string) g);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool DeleteIPRecord(int id, int state, long tick)
        {
            return IPManageData.DelRecord(id, state, tick);
        }

        /// <summary>
        /// The single-string EndsWith overload compares culture-sensitively.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool EndsWithText(object a, object b) => ((string) a).EndsWith((string) b);

        /// <summary>
        /// Reading the base stream directly skips the reader's own buffer, so bytes the reader has
        /// already buffered are not returned again.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetReaderBaseStream(object a) => ((StreamReader) a).BaseStream;

        /// <summary>
        /// Read returns how many bytes it actually stored, which can be fewer than requested and is
        /// 0 at the end of the stream.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int ReadStreamBytes(object a, object b, int c, int d) => ((Stream) a).Read((byte[]) b, c, d);

        /// <summary>
        /// Uses the long overload of Array.Copy, so offsets and length may exceed the int range.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void CopyArrayElements(object a, long b, object c, long d, long e)
        {
            Array.Copy((Array) a, b, (Array) c, d, e);
        }

        /// <summary>
        /// Closing a StreamReader also closes the stream it wraps.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void CloseTextReader(object a) => ((TextReader) a).Close();

        /// <summary>
        /// Setting the position to 0 rewinds the stream, for example after writing into it and
        /// before reading it or handing it on.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetStreamPosition(object a, long b) => ((Stream) a).Position = b;

        /// <summary>
        /// Returns the bool from IPManageData.SaveData for the given stream.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool SaveIPDataToStream(object a) => 
            IPManageData.SaveData((Stream) a);
    }
}
