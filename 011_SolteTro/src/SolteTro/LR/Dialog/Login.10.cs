/*
 * Static helpers on the Login form, each doing one member access or call. Most take their
 * arguments as object and cast them to a concrete type first, which gives callers uniform
 * signatures for settings, shared data, HTTP, background-worker, stream, hashtable and data-table
 * operations. The helpers keep no state of their own; outside their arguments they write only to
 * static members such as SiteMangeData.SiteidList and AppState.Store. Because the cast comes
 * first, an argument of the wrong type throws InvalidCastException before anything is touched. A
 * null cast to a reference type passes through and fails only where it is dereferenced.
 */
namespace SolteTro.LR.Dialog
{
    using SolteTro.LR;
    using SolteTro.LR.IPManager;
    using SolteTro.LR.MultiSite;
    using SolteTro.LR.Properties;
    using SolteTro.Public;
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Data;
    using System.IO;
    using System.Threading;
    using System.Web;
    using System.Windows.Forms;
    using Zoos_Http;

    public partial class Login : Form
    {
        /// <summary>
        /// Both values are cast to string, so a null reaches jiami.Encrypt unchanged as null.
        /// </summary>
        internal static object EncryptText(object a, object b) => 
            jiami.Encrypt((string) a, (string) b);

        internal static object GetClientDiskId() => 
            PublicData.BuildClientDISKID();

        internal static object GetProductVersion() => 
            Application.ProductVersion;

        /// <summary>
        /// A disabled container also makes its child controls unusable, so passing a panel or form
        /// here affects everything inside it.
        /// </summary>
        internal static void SetControlEnabled(object a, bool b)
        {
            ((Control) a).Enabled = b;
        }

        internal static void DisposeComponent(object a)
        {
            ((MarshalByValueComponent) a).Dispose();
        }

        internal static object GetRootObject() => 
            AppHost.Objects.GetRoot();

        internal static void SetToolStripItemText(object a, object b)
        {
            ((ToolStripItem) a).Text = (string) b;
        }

        /// <summary>
        /// RunWorkerAsync throws InvalidOperationException while the worker is still busy, so a
        /// second call before RunWorkerCompleted fails. The value b reaches the DoWork handler as
        /// its Argument, which GetWorkArgument reads.
        /// </summary>
        internal static void RunWorkerAsync(object a, object b)
        {
            ((BackgroundWorker) a).RunWorkerAsync(b);
        }

        internal static int GetProgressValue(object a) => 
            ((ToolStripProgressBar) a).Value;

        /// <summary>
        /// Convert.ToInt32 rounds to the nearest integer with ties going to even, so 2.5 gives 2
        /// and 3.5 gives 4. A value outside the Int32 range throws OverflowException.
        /// </summary>
        internal static int DoubleToInt32(double a) => 
            Convert.ToInt32(a);

        internal static object GetCurrentThread() => 
            Thread.CurrentThread;

        internal static object ResolveObject(object a) => 
            AppRuntime.Helper.Resolve(a);

        /// <summary>
        /// The new UI culture affects only later resource lookups on that thread.
        /// </summary>
        internal static void SetCurrentUICulture(object a, object b)
        {
            ((Thread) a).CurrentUICulture = (System.Globalization.CultureInfo) b;
        }

        internal static object GetWorkArgument(object a) => 
            ((DoWorkEventArgs) a).Argument;

        internal static void SetPostMode(object a, int value)
        {
            ((wwHttp) a).PostMode = value;
        }

        internal static void SetKeepAlive(object a, bool value)
        {
            ((wwHttp) a).KeepAlive = value;
        }

        internal static void AddPostKey(object a, object b, object c)
        {
            ((wwHttp) a).AddPostKey((string) b, (string) c);
        }

        /// <summary>
        /// Spaces become + and reserved characters become %XX escapes; UrlDecode below reverses
        /// this.
        /// </summary>
        internal static object UrlEncode(object a) => 
            HttpUtility.UrlEncode((string) a);

        /// <summary>
        /// This comparison is culture-sensitive and case-sensitive, and null sorts before any
        /// string, so two nulls give 0.
        /// </summary>
        internal static int CompareStrings(object a, object b) => 
            string.Compare((string) a, (string) b);

        internal static object GetHistoryPwd(object a) => 
            ((Settings) a).HistoryPWD;

        /// <summary>
        /// Becomes true only after CancelAsync is called on a worker that supports cancellation, so
        /// DoWork code must poll it to stop early.
        /// </summary>
        internal static bool IsCancellationPending(object a) => 
            ((BackgroundWorker) a).CancellationPending;

        /// <summary>
        /// Setting Cancel in a DoWork handler is what makes the completed event report Cancelled as
        /// true.
        /// </summary>
        internal static void SetCancel(object a, bool b)
        {
            ((CancelEventArgs) a).Cancel = b;
        }

        /// <summary>
        /// Keeps the first b characters, e.g. "abcdef" with 3 gives "abc". A negative b, or one
        /// beyond the string, throws ArgumentOutOfRangeException.
        /// </summary>
        internal static object RemoveFrom(object a, int b) => 
            ((string) a).Remove(b);

        /// <summary>
        /// Returns the zero-based index of the first match, or -1 when b does not occur.
        /// </summary>
        internal static int IndexOfText(object a, object b, StringComparison c) => 
            ((string) a).IndexOf((string) b, c);

        /// <summary>
        /// Passing true ignores case, so "ABC" and "abc" compare as 0.
        /// </summary>
        internal static int CompareStringsWithCase(object a, object b, bool c) => 
            string.Compare((string) a, (string) b, c);

        internal static object GetUrlStream(object a, object b) => 
            ((wwHttp) a).GetUrlStream((string) b);

        internal static bool HasHttpError(object a) => 
            ((wwHttp) a).Error;

        internal static object GetHttpErrorMsg(object a) => 
            ((wwHttp) a).ErrorMsg;

        internal static bool GetUseProxy(object a) => 
            ((Settings) a).UseProxy;

        internal static object GetCurrentObject() => 
            AppHost.Objects.GetCurrent();

        internal static void SetWorkResult(object a, object b)
        {
            ((DoWorkEventArgs) a).Result = b;
        }

        internal static object GetDefaultObject() => 
            AppHost.Objects.GetDefault();

        /// <summary>
        /// Takes c characters starting at b, e.g. "abcdef" with 1 and 3 gives "bcd". A span past
        /// the end throws.
        /// </summary>
        internal static object SubstringOf(object a, int b, int c) => 
            ((string) a).Substring(b, c);

        /// <summary>
        /// Uses the current culture's casing rules, not invariant ones.
        /// </summary>
        internal static object ToUpperText(object a) => 
            ((string) a).ToUpper();

        internal static object GetHttpWebResponse(object a) => 
            ((wwHttp) a).WebResponse;

        /// <summary>
        /// For an HttpWebResponse with no Content-Length header this is -1, so callers treating it
        /// as a size must handle that.
        /// </summary>
        internal static long GetContentLength(object a) => 
            ((System.Net.WebResponse) a).ContentLength;

        /// <summary>
        /// Empty fields are kept, so "a,,b" split on ',' gives three items; the variant with
        /// RemoveEmptyEntries drops the empty one.
        /// </summary>
        internal static object SplitByChars(object a, object b) => 
            ((string) a).Split((char[]) b);

        /// <summary>
        /// Tests keys only; a null key throws ArgumentNullException.
        /// </summary>
        internal static bool HashtableContains(object a, object b) => 
            ((Hashtable) a).Contains(b);

        internal static object UrlDecode(object a) => 
            HttpUtility.UrlDecode((string) a);

        /// <summary>
        /// Add throws ArgumentException on a key that already exists, so HashtableContains must be
        /// checked first. HashtableGet, by contrast, returns null for a missing key.
        /// </summary>
        internal static void HashtableAdd(object a, object b, object c)
        {
            ((Hashtable) a).Add(b, c);
        }

        /// <summary>
        /// Returns the line without its terminator, and null once the reader is exhausted, which is
        /// how a read loop ends.
        /// </summary>
        internal static object ReadLineFrom(object a) => 
            ((TextReader) a).ReadLine();

        internal static int HashtableCount(object a) => 
            ((Hashtable) a).Count;

        internal static void CloseReader(object a)
        {
            ((TextReader) a).Close();
        }

        internal static object HashtableGet(object a, object b) => 
            ((Hashtable) a)[b];

        internal static double CheckDouble(object a) => 
            CheckData.Check_Double(a);

        internal static void SetLoginName(object a, object b)
        {
            ((Settings) a).loginname = (string) b;
        }

        internal static int CheckInt(object a) => 
            CheckData.Check_Int(a);

        internal static long CheckLong(object a) => 
            CheckData.Check_Long(a);

        internal static void ReloadChatKind(object a, object b)
        {
            ((PublicData) a).ReloadChatKind((string) b);
        }

        internal static object GetHistoryVersion(object a) => 
            ((Settings) a).HistoryVersion;

        internal static object SplitByCharsWithOptions(object a, object b, StringSplitOptions c) => 
            ((string) a).Split((char[]) b, c);

        internal static void SetWeixinServer(object a, object b)
        {
            ((PublicData) a).weixinserver = (string) b;
        }

        internal static object GetWeixinServer(object a) => 
            ((PublicData) a).weixinserver;

        internal static void SetWxMode(object a, int value)
        {
            ((PublicData) a).wxmode = value;
        }

        internal static void SetYdlCid(object a, object b)
        {
            ((PublicData) a).ydlcid = (string) b;
        }

        internal static void SetYdlServer(object a, object b)
        {
            ((PublicData) a).ydlserver = (string) b;
        }

        internal static void StartYdlCheck(object a)
        {
            ((PublicData) a).StartYDLCheck();
        }

        internal static void SetNoticeSetting(object a, object b)
        {
            ((PublicData) a).SetNoticeSetting((string) b);
        }

        internal static void SetSiteIdList(object a)
        {
            // A static field, so the value is seen by every later reader of SiteidList, not just
            // this form.
            SiteMangeData.SiteidList = (string) a;
        }

        internal static void ReloadCityRelocation(object a, object b)
        {
            ((PublicData) a).ReloadCityRelocation((string) b);
        }

        internal static object BuildKeywordTable(object a) => 
            Frm_Consumekeywords.BuildKeywordTb0((string) a);

        internal static object GetChatlistNodeShow(object a) => 
            ((Settings) a).ChatlistNode_Show;

        internal static void SetChatlistNodeShow(object a, object b)
        {
            ((Settings) a).ChatlistNode_Show = (string) b;
        }

        internal static bool IsFlagSet(AppRuntime.Helper.Flag a) => 
            AppRuntime.Helper.IsSet(a);

        internal static object GetActiveObject() => 
            AppHost.Objects.GetActive();

        /// <summary>
        /// The one argument fills {0}; a format that refers to {1} or higher throws
        /// FormatException.
        /// </summary>
        internal static object FormatText(object a, object b) => 
            string.Format((string) a, b);

        internal static long CheckPurview(SetOperatorFrm.operatorkind k) => 
            PublicData.CheckPurview(k);

        internal static object GetMainObject() => 
            AppHost.Objects.GetMain();

        internal static void ResetState()
        {
            AppState.Store.Reset();
        }

        /// <summary>
        /// Creates the file if it is missing and writes at its end. The writer holds the file open
        /// until CloseWriter is called.
        /// </summary>
        internal static object AppendTextFile(object a) => 
            File.AppendText((string) a);

        internal static void WriteText(object a, object b)
        {
            ((TextWriter) a).Write((string) b);
        }

        /// <summary>
        /// Flush writes out buffered text and keeps the writer open; Close also flushes, so this
        /// matters only for a writer that stays open.
        /// </summary>
        internal static void FlushWriter(object a)
        {
            ((TextWriter) a).Flush();
        }

        internal static void CloseWriter(object a)
        {
            ((TextWriter) a).Close();
        }

        internal static object SplitByStrings(object a, object b, StringSplitOptions c) => 
            ((string) a).Split((string[]) b, c);

        internal static object GetCannTable(object a) => 
            ((LR_CannDS) a).Cann;

        /// <summary>
        /// The new row has the table's columns but is not part of the table until AddRow puts it
        /// into the collection from GetTableRows.
        /// </summary>
        internal static object NewTableRow(object a) => 
            ((DataTable) a).NewRow();

        /// <summary>
        /// An unknown column name throws ArgumentException, as does a value that cannot be stored
        /// in that column's type.
        /// </summary>
        internal static void SetRowValue(object a, object b, object c)
        {
            ((DataRow) a)[(string) b] = c;
        }

        internal static object GetTableRows(object a) => 
            ((DataTable) a).Rows;

        internal static void AddRow(object a, object b)
        {
            ((DataRowCollection) a).Add((DataRow) b);
        }

        internal static object GetIPManageData() => 
            IPManageData.Instance;

        internal static void DownLoadIPData(object a)
        {
            ((IPManageData) a).DownLoadIPData();
        }

        internal static object GetHttpHeaders(object a) => 
            ((wwHttp) a).Headers;

        /// <summary>
        /// Returns null for an absent header and joins repeated values with commas.
        /// </summary>
        internal static object GetHeaderValue(object a, object b) => 
            ((System.Collections.Specialized.NameValueCollection) a)[(string) b];

        internal static object DecompressStream(object a, object b, bool noz) => 
            ((wwHttp) a).jieya_Stream((StreamReader) b, noz);

        /// <summary>
        /// Throws NotSupportedException on streams that cannot seek.
        /// </summary>
        internal static long GetStreamLength(object a) => 
            ((Stream) a).Length;

        /// <summary>
        /// Returns 0 for null and throws FormatException on non-numeric text, e.g. "123" gives 123.
        /// </summary>
        internal static long StringToInt64(object a) => 
            Convert.ToInt64((string) a);

        /// <summary>
        /// A long above 2147483647 or below -2147483648 throws OverflowException.
        /// </summary>
        internal static int LongToInt32(long a) => 
            Convert.ToInt32(a);

        /// <summary>
        /// Read can return fewer than d bytes before the end and returns 0 only at end of stream. A
        /// copy loop must pass the returned count to WriteStream, not d.
        /// </summary>
        internal static int ReadStream(object a, object b, int c, int d) => 
            ((Stream) a).Read((byte[]) b, c, d);

        internal static void WriteStream(object a, object b, int c, int d)
        {
            ((Stream) a).Write((byte[]) b, c, d);
        }

        internal static void FlushStream(object a)
        {
            ((Stream) a).Flush();
        }

        internal static void CloseStream(object a)
        {
            ((Stream) a).Close();
        }

        internal static object GetExceptionMessage(object a) => 
            ((Exception) a).Message;

        internal static object GetStatePrimary() => 
            AppState.Store.GetPrimary();

        internal static object GetStateSecondary() => 
            AppState.Store.GetSecondary();

        internal static object GetStateTertiary() => 
            AppState.Store.GetTertiary();

        internal static Guid NewGuid() => 
            Guid.NewGuid();

        internal static bool CheckPassword(object a, object b) => 
            MainForm2.CheckPWD((string) a, (string) b);

        internal static void SetHistoryPwd(object a, object b)
        {
            ((Settings) a).HistoryPWD = (string) b;
        }

        /// <summary>
        /// Check this and GetCompletedError before calling GetWorkerResult.
        /// </summary>
        internal static bool IsCancelled(object a) => 
            ((AsyncCompletedEventArgs) a).Cancelled;

        internal static object GetServiceInstance() => 
            AppLocator.Service.GetInstance();

        internal static object GetCompletedError(object a) => 
            ((AsyncCompletedEventArgs) a).Error;

        /// <summary>
        /// Blocks until the user closes the box; with only an OK button the result is
        /// DialogResult.OK.
        /// </summary>
        internal static DialogResult ShowMessage(object a) => 
            MessageBox.Show((string) a);

        /// <summary>
        /// Reading Result after a cancelled run throws InvalidOperationException. After DoWork
        /// threw, it throws TargetInvocationException wrapping that error.
        /// </summary>
        internal static object GetWorkerResult(object a) => 
            ((RunWorkerCompletedEventArgs) a).Result;

        internal static object GetSharedObject() => 
            AppHost.Objects.GetShared();

        internal static bool StartsWithText(object a, object b) => 
            ((string) a).StartsWith((string) b);

        /// <summary>
        /// Shows the form modally with b as owner, which stays disabled until the dialog closes.
        /// Returns the DialogResult set on close.
        /// </summary>
        internal static DialogResult ShowDialogOwned(object a, object b) => 
            ((Form) a).ShowDialog((IWin32Window) b);

        /// <summary>
        /// Click is raised only when the button can be selected, so a disabled or hidden button
        /// ignores this.
        /// </summary>
        internal static void PerformButtonClick(object a)
        {
            ((Button) a).PerformClick();
        }

        internal static void WriteCann(object a, object b)
        {
            PublicData.WriteCann((LR_CannDS) a, (string) b);
        }

        internal static void SetFileLastWriteTimeUtc(object a, DateTime b)
        {
            // The time is stored as UTC, so b should already be a UTC value.
            System.IO.File.SetLastWriteTimeUtc((string) a, b);
        }

        internal static object ReadCann(object a) => 
            PublicData.ReadCann((string) a);

        internal static void SetSavePwd(object a, bool value)
        {
            ((Settings) a).save_pwd = value;
        }

        internal static void SetAutoLogin(object a, bool value)
        {
            ((Settings) a).auto_login = value;
        }

        internal static void SetPwd(object a, object b)
        {
            ((Settings) a).pwd = (string) b;
        }

        internal static void SetLoginCode(object a, object b)
        {
            ((Settings) a).login_code = (string) b;
        }

        internal static void SetLoginState(object a, object b)
        {
            ((Settings) a).loginstate = (string) b;
        }
    }
}
