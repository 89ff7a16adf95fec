/*
 * Static pass-through helpers for the contacts form. Each one takes its arguments typed as object,
 * casts them to a concrete type, and forwards them to a framework member, a helper class or one of
 * the form's static local-database routines, so it throws InvalidCastException when an argument
 * has the wrong type. Results come back typed as object, and the caller casts them back. The
 * helpers hold no state of their own, but some must be called in order: start a worker only when
 * it is idle, open a connection before executing a reader, and close a writer after writing to it.
 */
using System.Windows.Forms;

using System.Threading;
using System.IO;
namespace SolteTro.LR.Dialog { public partial class Frm_MyContacts : System.Windows.Forms.Form {
        /// <summary>
        /// Works only on a MyContactsDS instance, and returns its DataTable3, which
        /// FindCategoryById below then searches.
        /// </summary>
        internal static object GetCategoryTable(object a) => ((SolteTro.LR.DS.MyContactsDS)a).DataTable3;
        /// <summary>
        /// Looks up one row of that table by category id, using the FindBycategoryid method of the
        /// typed table.
        /// </summary>
        internal static object FindCategoryById(object a, int categoryid) => ((SolteTro.LR.DS.MyContactsDS.DataTable3DataTable)a).FindBycategoryid(categoryid);
        internal static object GetContactText01() {
            return AppStrings.ContactText.Text01();
        }
        internal static object GetContactText02() {
            return AppStrings.ContactText.Text02();
        }
        internal static long CheckLong(object a) {
            return CheckData.Check_Long(a);
        }
        internal static object UrlDecode(object a) {
            // HttpUtility.UrlDecode turns %XX sequences and '+' into characters, so "a%20b+c"
            // becomes "a b c". A null input returns null.
            return System.Web.HttpUtility.UrlDecode((string)a);
        }
        internal static bool MoveNext(object a) => ((System.Collections.IEnumerator)a).MoveNext();
        internal static void SaveWorkbook(object a) => ((NPOIHelper)a).SaveAsFile();
        internal static object GetExceptionMessage(object a) => ((System.Exception)a).Message;
        internal static void WriteDebug(object a) {
            MyDeBug.debug((string)a);
        }
        internal static bool HttpHasError(object a) => ((Zoos_Http.wwHttp)a).Error;
        internal static object GetHttpErrorMessage(object a) => ((Zoos_Http.wwHttp)a).ErrorMsg;
        internal static object GetHttpHeaders(object a) => ((Zoos_Http.wwHttp)a).Headers;
        /// <summary>
        /// The NameValueCollection indexer returns null for a missing key and joins several values
        /// of one key with commas.
        /// </summary>
        internal static object GetHeaderValue(object a, object b) => ((System.Collections.Specialized.NameValueCollection)a)[(string)b];
        /// <summary>
        /// Casts the object arguments to string and passes them on by position to
        /// UpdteContactToLocalDB, with id, categoryid and category1id passed through as ints. A
        /// null argument stays null after the cast. Any non-string argument throws before the
        /// update starts.
        /// </summary>
        internal static void CallUpdateContact(int id, object a, object b, object c, object d, object e, object f, object g, object i, object k, object m, object o, object p, object r, object s, object t, object v, object x, int categoryid, object y, object @as, int category1id, object at, object av, object bm, object by) {
            UpdteContactToLocalDB(id, (string)a, (string)b, (string)c, (string)d, (string)e, (string)f, (string)g, (string)i, (string)k, (string)m, (string)o, (string)p, (string)r, (string)s, (string)t, (string)v, (string)x, categoryid, (string)y, (string)@as, category1id, (string)at, (string)av, (string)bm, (string)by);
        }
        internal static void CallDeleteContact(int id) {
            DeleteContactToLocalDB(id);
        }
        /// <summary>
        /// Category and service-type helpers alike take their id as Categoryid and forward it
        /// unchanged, with the remaining arguments cast to string.
        /// </summary>
        internal static void CallAddCategory(int Categoryid, object a, object b) {
            AddCategoryToLocalDB(Categoryid, (string)a, (string)b);
        }
        internal static void CallUpdateCategory(int Categoryid, object a) {
            UpdateCategoryToLocalDB(Categoryid, (string)a);
        }
        internal static void CallDeleteCategory(int Categoryid) {
            DeleteCategoryToLocalDB(Categoryid);
        }
        internal static void CallAddServiceType(int Categoryid, object a, object b) {
            AddServiceTypeToLocalDB(Categoryid, (string)a, (string)b);
        }
        internal static void CallUpdateServiceType(int Categoryid, object a) {
            UpdateServiceTypeToLocalDB(Categoryid, (string)a);
        }
        internal static void CallDeleteServiceType(int Categoryid) {
            DeleteServiceTypeToLocalDB(Categoryid);
        }
        internal static object DecompressStream(object a, object b, bool noz) => ((Zoos_Http.wwHttp)a).jieya_Stream((System.IO.StreamReader)b, noz);
        /// <summary>
        /// Stream.Length throws NotSupportedException on a stream that cannot seek.
        /// </summary>
        internal static long GetStreamLength(object a) => ((System.IO.Stream)a).Length;
        internal static object CallSaveDatesToLocalDB(object a) {
            return SaveDatesToLocalDB((System.IO.Stream)a);
        }
        internal static long ParseLong(object a) {
            // Throws FormatException for non-digits, ArgumentNullException for null, and
            // OverflowException past the Int64 range, for example "9223372036854775808".
            return long.Parse((string)a);
        }
        internal static object CallUpdateLoadTick(long updatetimetick) {
            return UpdateLoadTick(updatetimetick);
        }
        internal static void CloseReader(object a) => ((System.IO.TextReader)a).Close();
        internal static bool IsCancelled(object a) => ((System.ComponentModel.AsyncCompletedEventArgs)a).Cancelled;
        /// <summary>
        /// Error is null when the operation finished without an exception.
        /// </summary>
        internal static object GetAsyncError(object a) => ((System.ComponentModel.AsyncCompletedEventArgs)a).Error;
        internal static System.Windows.Forms.DialogResult ShowMessage(object a) {
            return System.Windows.Forms.MessageBox.Show((string)a);
        }
        /// <summary>
        /// Result rethrows the worker's exception wrapped in TargetInvocationException if Error is
        /// set, and throws InvalidOperationException if the work was cancelled, so read IsCancelled
        /// and GetAsyncError first.
        /// </summary>
        internal static object GetWorkerResult(object a) => ((System.ComponentModel.RunWorkerCompletedEventArgs)a).Result;
        internal static object GetDownloadText01() {
            return AppStrings.DownloadText.Text01();
        }
        internal static void SetEnabled(object a, bool b) => ((System.Windows.Forms.Control)a).Enabled = b;
        /// <summary>
        /// The Value setter throws ArgumentOutOfRangeException outside the bar's Minimum to Maximum
        /// range.
        /// </summary>
        internal static void SetProgressValue(object a, int b) => ((System.Windows.Forms.ToolStripProgressBar)a).Value = b;
        internal static object GetCommonText01() {
            return AppStrings.CommonText.Text01();
        }
        internal static void SetTimerEnabled(object a, bool b) => ((System.Windows.Forms.Timer)a).Enabled = b;
        internal static void SetUseWaitCursor(object a, bool b) => ((System.Windows.Forms.Control)a).UseWaitCursor = b;
        internal static object GetFolderPath(System.Environment.SpecialFolder a) {
            return System.Environment.GetFolderPath(a);
        }
        internal static object GetPathText01() {
            return AppStrings.PathText.Text01();
        }
        internal static object Concat4(object a, object b, object c, object d) {
            // string.Concat treats a null part as empty, so ("C:\\x", "\\", null, "y") yields
            // "C:\\x\\y".
            return string.Concat((string)a, (string)b, (string)c, (string)d);
        }
        internal static bool DirectoryExists(object a) {
            return Directory.Exists((string)a);
        }
        internal static object CreateDirectory(object a) {
            // Creates every missing parent directory and does nothing if the directory already
            // exists; the DirectoryInfo it returns is passed back as object.
            return Directory.CreateDirectory((string)a);
        }
        internal static void DeleteFile(object a) {
            // Raises no error when the file is absent, but throws DirectoryNotFoundException if
            // its directory does not exist.
            File.Delete((string)a);
        }
        internal static object GetWebsiteId(object a) => ((SolteTro.LR.Properties.Settings)a).websiteid;
        internal static object CreateTextFile(object a) {
            // Creates or overwrites the file and returns a UTF-8 StreamWriter, which WriteText
            // fills and CloseWriter must close to flush it.
            return File.CreateText((string)a);
        }
        /// <summary>
        /// Keeps empty entries: "a,,b" split on ',' gives "a", "" and "b".
        /// </summary>
        internal static object SplitString(object a, object b) => ((string)a).Split((char[])b);
        internal static object GetStartupPath() {
            return System.Windows.Forms.Application.StartupPath;
        }
        /// <summary>
        /// Replaces every ordinal match, so ("a.b.c", ".", "-") gives "a-b-c". An empty or null old
        /// value throws.
        /// </summary>
        internal static object ReplaceString(object a, object b, object c) => ((string)a).Replace((string)b, (string)c);
        internal static object GetCommonText02() {
            return AppStrings.CommonText.Text02();
        }
        internal static object GetCommonText03() {
            return AppStrings.CommonText.Text03();
        }
        internal static object FormatOne(object a, object b) {
            // Because b is typed object, the single-argument Format overload is chosen, so even an
            // array passed here fills only {0}; use FormatMany for several values.
            return string.Format((string)a, b);
        }
        internal static object GetCommonText04() {
            return AppStrings.CommonText.Text04();
        }
        internal static object GetCommonText05() {
            return AppStrings.CommonText.Text05();
        }
        internal static object GetCommonText06() {
            return AppStrings.CommonText.Text06();
        }
        internal static object GetCommonText07() {
            return AppStrings.CommonText.Text07();
        }
        internal static object FormatMany(object a, object b) {
            // Each array element fills the placeholder with its index: "{0}-{1}" with "a" and "b"
            // gives "a-b". A placeholder index at or past the array length throws FormatException.
            return string.Format((string)a, (object[])b);
        }
        internal static object GetExportText01() {
            return AppStrings.ExportText.Text01();
        }
        internal static object GetExportText02() {
            return AppStrings.ExportText.Text02();
        }
        internal static object GetFont(object a) => ((System.Windows.Forms.Control)a).Font;
        internal static object GetFontName(object a) => ((System.Drawing.Font)a).Name;
        internal static object ConcatArray(object a) {
            // Null elements of the array are treated as empty strings.
            return string.Concat((string[])a);
        }
        internal static void WriteText(object a, object b) => ((System.IO.TextWriter)a).Write((string)b);
        internal static void CloseWriter(object a) => ((System.IO.TextWriter)a).Close();
        internal static void CallHelperRun(object a) {
            AppHelpers.Util.Run(a);
        }
        internal static object GetCommonText08() {
            return AppStrings.CommonText.Text08();
        }
        internal static object GetContactText03() {
            return AppStrings.ContactText.Text03();
        }
        internal static object GetContactText04() {
            return AppStrings.ContactText.Text04();
        }
        internal static void ClearDataSet(object a) => ((System.Data.DataSet)a).Clear();
        /// <summary>
        /// Clear removes every row from every table, so calling ClearDataSet and then MergeDataSet
        /// replaces the target's contents. Without Clear, Merge overwrites rows with matching
        /// primary keys and appends the rest.
        /// </summary>
        internal static void MergeDataSet(object a, object b) => ((System.Data.DataSet)a).Merge((System.Data.DataSet)b);
        internal static void FlushMemory() {
            MemoryManagement.FlushMemory();
        }
        internal static object GetExportText03() {
            return AppStrings.ExportText.Text03();
        }
        internal static object GetContactText05() {
            return AppStrings.ContactText.Text05();
        }
        internal static object GetContactText06() {
            return AppStrings.ContactText.Text06();
        }
        internal static object GetContactText07() {
            return AppStrings.ContactText.Text07();
        }
        internal static System.Windows.Forms.DialogResult ShowOwnedMessage(object a, object b) {
            // Shows the message box owned by the given window, so it stays in front of that window
            // until dismissed.
            return System.Windows.Forms.MessageBox.Show((System.Windows.Forms.IWin32Window)a, (string)b);
        }
        internal static object GetContactText08() {
            return AppStrings.ContactText.Text08();
        }
        internal static object GetContactText09() {
            return AppStrings.ContactText.Text09();
        }
        internal static object GetContactText10() {
            return AppStrings.ContactText.Text10();
        }
        internal static object GetContactText11() {
            return AppStrings.ContactText.Text11();
        }
        internal static object GetContactText12() {
            return AppStrings.ContactText.Text12();
        }
        internal static object GetContactText13() {
            return AppStrings.ContactText.Text13();
        }
        internal static object GetContactText14() {
            return AppStrings.ContactText.Text14();
        }
        internal static object GetContactText15() {
            return AppStrings.ContactText.Text15();
        }
        internal static object GetContactText16() {
            return AppStrings.ContactText.Text16();
        }
        internal static object GetContactText17() {
            return AppStrings.ContactText.Text17();
        }
        internal static object GetContactText18() {
            return AppStrings.ContactText.Text18();
        }
        internal static object GetContactText19() {
            return AppStrings.ContactText.Text19();
        }
        internal static object GetContactText20() {
            return AppStrings.ContactText.Text20();
        }
        internal static object GetContactText21() {
            return AppStrings.ContactText.Text21();
        }
        internal static object GetContactText22() {
            return AppStrings.ContactText.Text22();
        }
        internal static object GetContactText23() {
            return AppStrings.ContactText.Text23();
        }
        internal static object GetContactText24() {
            return AppStrings.ContactText.Text24();
        }
        internal static object GetContactText25() {
            return AppStrings.ContactText.Text25();
        }
        internal static object GetContactText26() {
            return AppStrings.ContactText.Text26();
        }
        internal static int GetProgressValue(object a) => ((System.Windows.Forms.ToolStripProgressBar)a).Value;
        internal static int ToInt32(double a) {
            // Convert.ToInt32 rounds half to even, so 2.5 gives 2 and 3.5 gives 4, and it throws
            // OverflowException outside the Int32 range. Check the result against the progress
            // bar's range before passing it to SetProgressValue.
            return System.Convert.ToInt32(a);
        }
        /// <summary>
        /// RunWorkerAsync throws InvalidOperationException while the worker is busy, so check
        /// IsBusy first.
        /// </summary>
        internal static bool IsWorkerBusy(object a) => ((System.ComponentModel.BackgroundWorker)a).IsBusy;
        internal static object CallGetdowntick() {
            return Getdowntick();
        }
        internal static object GetContactText27() {
            return AppStrings.ContactText.Text27();
        }
        /// <summary>
        /// The argument b reaches the DoWork handler as DoWorkEventArgs.Argument.
        /// </summary>
        internal static void RunWorkerAsync(object a, object b) => ((System.ComponentModel.BackgroundWorker)a).RunWorkerAsync(b);
        internal static object CallGetFile(bool createfile) {
            return GetFile(createfile);
        }
        internal static object CallHelperGet(object a) {
            return AppHelpers.Util.Get(a);
        }
        /// <summary>
        /// The connection must be open before ExecuteReader runs a command on it.
        /// </summary>
        internal static void OpenConnection(object a) => ((System.Data.Common.DbConnection)a).Open();
        internal static void SetCommandText(object a, object b) => ((System.Data.Common.DbCommand)a).CommandText = (string)b;
        internal static object ExecuteReader(object a) => ((System.Data.SQLite.SQLiteCommand)a).ExecuteReader();
        /// <summary>
        /// Ordinals start at zero. A database NULL comes back as DBNull.Value, not null, and the
        /// reader must be positioned on a row by a successful Read first.
        /// </summary>
        internal static object GetReaderValue(object a, int b) => ((System.Data.Common.DbDataReader)a).GetValue(b);
    }
}
