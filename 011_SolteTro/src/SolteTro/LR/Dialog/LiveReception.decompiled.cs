/*
 * Gives the SetCann dialog a flat set of static forwarding methods. Most of them cast loosely
 * typed object arguments to one concrete type, make a single call or property access on it, and
 * return any result boxed as object. They cover settings reads, string joining and comparison,
 * file copying and timestamps, BackgroundWorker start, progress, cancel and completion, wwHttp
 * posting and downloads, DataSet change tracking, Excel cells through NPOIHelper, and building
 * typed Cann rows. Every method is marked NoInlining, and none keeps state, so any call order
 * comes only from the wrapped objects. A wrong argument type fails at the cast with
 * InvalidCastException.
 */
using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Runtime.CompilerServices;
using System.Web;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using SolteTro.LR;
using SolteTro.LR.Properties;
using Briretro_Http;

namespace SolteTro.LR.Dialog
{
  public partial class SetCann : Form
  {
    /// <summary>
    /// Reads websiteid from a Settings instance; a null argument passes the cast but throws
    /// NullReferenceException on the member read.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object GetWebsiteId(object a)
    {
      return (object) ((Settings) a).websiteid;
    }

    /// <summary>
    /// string.Concat treats a null piece as empty, so ("ab", null, "c") gives "abc"; a non-string
    /// argument fails at the cast rather than being converted.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object ConcatThree(object a, object b, object c)
    {
      return (object) string.Concat((string) a, (string) b, (string) c);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object GetLoginName(object a)
    {
      return (object) ((Settings) a).loginname;
    }

    /// <summary>
    /// Takes the whole array as one argument; null elements count as empty, but a null array throws
    /// ArgumentNullException.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object ConcatStrings(object a)
    {
      return (object) string.Concat((string[]) a);
    }

    /// <summary>
    /// File.Exists returns false rather than throwing for a null, empty or inaccessible path, so
    /// false does not prove the file is absent.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static bool FileExists(object a)
    {
      return File.Exists((string) a);
    }

    /// <summary>
    /// The bool is the overwrite flag: with false, an existing destination makes File.Copy throw
    /// IOException, and with true it is replaced.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void CopyFile(object a, object b, bool c)
    {
      File.Copy((string) a, (string) b, c);
    }

    /// <summary>
    /// File.Delete does not throw when the file is already gone, but does when its directory is
    /// missing.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void DeleteFile(object a)
    {
      File.Delete((string) a);
    }

    /// <summary>
    /// Takes a FileSystemInfo such as a FileInfo, not a path, unlike SetLastWriteTimeUtc below,
    /// which takes a path string.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static DateTime GetLastWriteTimeUtc(object a)
    {
      return ((FileSystemInfo) a).LastWriteTimeUtc;
    }

    /// <summary>
    /// The argument reaches the DoWork handler as DoWorkEventArgs.Argument, readable there through
    /// GetWorkArgument; starting a worker that is still busy throws InvalidOperationException.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void RunWorkerAsyncWithArgument(object a, object b)
    {
      ((BackgroundWorker) a).RunWorkerAsync(b);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetPostMode(object a, int value)
    {
      ((wwHttp) a).PostMode = value;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetKeepAlive(object a, bool value)
    {
      ((wwHttp) a).KeepAlive = value;
    }

    /// <summary>
    /// Adds one key and value to the wwHttp post data exactly as given; no encoding is applied in
    /// this method.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void AddPostKey(object a, object b, object c)
    {
      ((wwHttp) a).AddPostKey((string) b, (string) c);
    }

    /// <summary>
    /// Only reflects a request made through CancelWorker; DoWork code has to poll it and return on
    /// its own, since CancelAsync does not interrupt the worker.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static bool IsCancellationPending(object a)
    {
      return ((BackgroundWorker) a).CancellationPending;
    }

    /// <summary>
    /// Setting Cancel on a CancelEventArgs, such as FormClosingEventArgs, tells the raiser to
    /// abandon the pending action, for example closing the form.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetCancel(object a, bool b)
    {
      ((CancelEventArgs) a).Cancel = b;
    }

    /// <summary>
    /// Ordinal, case-sensitive comparison; a null first argument throws NullReferenceException,
    /// while a null second argument just gives false.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static bool StringEquals(object a, object b)
    {
      return ((string) a).Equals((string) b);
    }

    /// <summary>
    /// Whatever is stored here becomes RunWorkerCompletedEventArgs.Result, read back through
    /// GetCompletedResult, unless DoWork throws.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetWorkResult(object a, object b)
    {
      ((System.ComponentModel.DoWorkEventArgs) a).Result = b;
    }

    /// <summary>
    /// StartsWith(string) compares using the current culture, so it can differ from an ordinal
    /// prefix test; an empty prefix always matches.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static bool StringStartsWith(object a, object b)
    {
      return ((string) a).StartsWith((string) b);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object GetWorkArgument(object a)
    {
      return ((System.ComponentModel.DoWorkEventArgs) a).Argument;
    }

    /// <summary>
    /// Each element is turned into text with ToString and nulls become empty, so {"id=", 5, null}
    /// gives "id=5".
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object ConcatObjects(object a)
    {
      return (object) string.Concat((object[]) a);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object GetUrlStream(object a, object b)
    {
      return ((wwHttp) a).GetUrlStream((string) b);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static bool AddPostZipFile(object a, object b, object c)
    {
      return ((wwHttp) a).AddPostZipFile((string) b, (Stream) c);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object GetUrl(object a, object b)
    {
      return ((wwHttp) a).GetUrl((string) b);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static bool HasHttpError(object a)
    {
      return ((wwHttp) a).Error;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object GetHttpErrorMessage(object a)
    {
      return ((wwHttp) a).ErrorMsg;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object GetHttpHeaders(object a)
    {
      return ((wwHttp) a).Headers;
    }

    /// <summary>
    /// NameValueCollection returns null for a missing key and joins repeated values with commas, so
    /// a key added with "1" and then "2" yields "1,2".
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object GetCollectionValue(object a, object b)
    {
      return ((NameValueCollection) a)[(string) b];
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static long CheckLong(object a)
    {
      return CheckData.Check_Long(a);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object DecompressStream(
      object a,
      object b,
      bool noz)
    {
      return ((wwHttp) a).jieya_Stream((StreamReader) b, noz);
    }

    /// <summary>
    /// Stream.Length throws NotSupportedException on streams that cannot seek.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static long GetStreamLength(object a)
    {
      return ((Stream) a).Length;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object GetExceptionMessage(object a)
    {
      return ((Exception) a).Message;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object GetExceptionStackTrace(object a)
    {
      return ((Exception) a).StackTrace;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void WriteDebug(object a)
    {
      MyDeBug.debug((string) a);
    }

    /// <summary>
    /// Closing a StreamReader this way also closes the stream it wraps, so that stream cannot be
    /// read again afterwards.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void CloseReader(object a)
    {
      ((TextReader) a).Close();
    }

    /// <summary>
    /// Check this and GetCompletedError before GetCompletedResult, because reading Result on a
    /// cancelled or failed run throws instead of returning null.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static bool IsCancelled(object a)
    {
      return ((AsyncCompletedEventArgs) a).Cancelled;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object GetCompletedError(object a)
    {
      return ((AsyncCompletedEventArgs) a).Error;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object GetCompletedResult(object a)
    {
      return ((RunWorkerCompletedEventArgs) a).Result;
    }

    /// <summary>
    /// Runtime form of typeof: a RuntimeTypeHandle goes in and the matching Type comes out.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static Type GetTypeFromHandle(RuntimeTypeHandle a)
    {
      return Type.GetTypeFromHandle(a);
    }

    /// <summary>
    /// Decodes percent escapes and turns '+' into a space, reversing what UrlEncode below produces.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object UrlDecode(object a)
    {
      return (object) HttpUtility.UrlDecode((string) a);
    }

    /// <summary>
    /// Returns null at the end of input, which is the signal for a line-by-line loop to stop.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object ReadLine(object a)
    {
      return ((TextReader) a).ReadLine();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void CloseStream(object a)
    {
      ((Stream) a).Close();
    }

    /// <summary>
    /// After this, HasDataSetChanges reports false and GetDataSetChanges returns null, so any
    /// change set that is still needed has to be taken first.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void AcceptDataSetChanges(object a)
    {
      ((DataSet) a).AcceptChanges();
    }

    /// <summary>
    /// Arguments are an LR_CannDS and a path string in that order; ReadCannFile takes the same kind
    /// of path and returns what PublicData.ReadCann builds.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void WriteCannFile(object a, object b)
    {
      PublicData.WriteCann((LR_CannDS) a, (string) b);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetLastWriteTimeUtc(object a, DateTime b)
    {
      File.SetLastWriteTimeUtc((string) a, b);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object ReadCannFile(object a)
    {
      return (object) PublicData.ReadCann((string) a);
    }

    /// <summary>
    /// Carries the value given to ReportProgress, which is not clamped, so numbers outside 0 to 100
    /// arrive as they were sent.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static int GetProgressPercentage(object a)
    {
      return ((ProgressChangedEventArgs) a).ProgressPercentage;
    }

    /// <summary>
    /// PerformClick raises Click only when the button can be selected, so a disabled or hidden
    /// button does nothing.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void PerformButtonClick(object a)
    {
      ((Button) a).PerformClick();
    }

    /// <summary>
    /// Only sets CancellationPending; it throws InvalidOperationException when the worker's
    /// WorkerSupportsCancellation is false.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void CancelWorker(object a)
    {
      ((BackgroundWorker) a).CancelAsync();
    }

    /// <summary>
    /// Pumps queued window messages on the calling thread, so other handlers, including another
    /// click on the same control, can run before this returns.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void DoEvents()
    {
      Application.DoEvents();
    }

    /// <summary>
    /// Returns null, not an empty DataSet, when nothing is pending, so the result has to be
    /// null-checked.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object GetDataSetChanges(object a)
    {
      return (object) ((DataSet) a).GetChanges();
    }

    /// <summary>
    /// Detaching a FormClosing handler before CloseForm keeps that handler, and any Cancel it would
    /// set, from running for that close; only the same delegate that was attached is removed.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void RemoveFormClosingHandler(object a, object b)
    {
      ((Form) a).FormClosing -= (FormClosingEventHandler) b;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void CloseForm(object a)
    {
      ((Form) a).Close();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object GetToolStripItemText(object a)
    {
      return ((ToolStripItem) a).Text;
    }

    /// <summary>
    /// Culture-sensitive comparison that returns a negative, zero or positive number; null sorts
    /// before any string, so (null, "a") is negative.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static int CompareStrings(object a, object b)
    {
      return string.Compare((string) a, (string) b);
    }

    /// <summary>
    /// Arguments are the filter expression, the sort expression and the row state, for example
    /// DataViewRowState.CurrentRows, which skips deleted rows; the DataRow array comes back boxed.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object SelectRows(
      object a,
      object b,
      object c,
      DataViewRowState d)
    {
      return ((DataTable) a).Select((string) b, (string) c, d);
    }

    /// <summary>
    /// Owner is null for a form shown without one; InitOwnerCannNode casts what it receives to
    /// MainForm2, so an owner of any other type throws there.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object GetOwner(object a)
    {
      return ((Form) a).Owner;
    }

    /// <summary>
    /// SelectedIndex is -1 when nothing is selected.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static int GetSelectedIndex(object a)
    {
      return ((ListControl) a).SelectedIndex;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void InitOwnerCannNode(object a)
    {
      ((MainForm2) a).InitCannNode();
    }

    /// <summary>
    /// Indexes by column position; a database null comes back as DBNull.Value, not null.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object GetRowItem(object a, int b)
    {
      return ((DataRow) a)[b];
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object UrlEncode(object a)
    {
      return (object) HttpUtility.UrlEncode((string) a);
    }

    /// <summary>
    /// Unlike ConcatThree, this accepts any objects and converts each with ToString, so (1, "-", 2)
    /// gives "1-2".
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object ConcatValues(object a, object b, object c)
    {
      return string.Concat(a, b, c);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object GetColumns(object a)
    {
      return (object) ((DataTable) a).Columns;
    }

    /// <summary>
    /// Works for both DataColumnCollection and DataRowCollection, which derive from
    /// InternalDataCollectionBase; valid indexes for GetColumnAt and GetRowAt run from 0 to Count
    /// minus 1.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static int GetCollectionCount(object a)
    {
      return ((InternalDataCollectionBase) a).Count;
    }

    /// <summary>
    /// Written text can stay buffered until FlushWriter runs or the writer is closed.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void WriteLine(object a, object b)
    {
      ((TextWriter) a).WriteLine((string) b);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void FlushWriter(object a)
    {
      ((TextWriter) a).Flush();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static bool CompressStream(object a, object b)
    {
      return ZipClass.CompressStream((Stream) a, (Stream) b);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static bool MoveNode(object a, NodeMoveEnum b)
    {
      return ((Node) a).Move(b);
    }

    /// <summary>
    /// Incoming rows whose primary key matches an existing row update it, and the rest are
    /// appended; the merged changes stay pending until AcceptChanges.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void MergeTable(object a, object b)
    {
      ((DataTable) a).Merge((DataTable) b);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static Color GetBlueColor()
    {
      return Color.Blue;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetToolStripItemForeColor(object a, Color b)
    {
      ((ToolStripItem) a).ForeColor = b;
    }

    /// <summary>
    /// Blocks until the dialog closes; GetDialogFileName is meaningful only after an OK result.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static DialogResult ShowCommonDialog(object a)
    {
      return ((CommonDialog) a).ShowDialog();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object GetDialogFileName(object a)
    {
      return ((FileDialog) a).FileName;
    }

    /// <summary>
    /// Attach before RunWorkerAsync, because DoWork is raised on a thread-pool thread as soon as
    /// the run starts.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void AddDoWorkHandler(object a, object b)
    {
      ((BackgroundWorker) a).DoWork += (System.ComponentModel.DoWorkEventHandler) b;
    }

    /// <summary>
    /// RunWorkerCompleted is raised through the synchronization context captured at start, usually
    /// the UI thread when started from a form.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void AddRunWorkerCompletedHandler(object a, object b)
    {
      ((BackgroundWorker) a).RunWorkerCompleted += (RunWorkerCompletedEventHandler) b;
    }

    /// <summary>
    /// SaveExcelFile passes no path of its own to SaveAsFile.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetSaveFile(object a, object b)
    {
      ((NPOIHelper) a).SaveFile = (string) b;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object TrimString(object a)
    {
      return (object) ((string) a).Trim();
    }

    /// <summary>
    /// Looks at every table in the DataSet and counts added, modified and deleted rows alike.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static bool HasDataSetChanges(object a)
    {
      return ((DataSet) a).HasChanges();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object GetColumnAt(object a, int b)
    {
      return ((DataColumnCollection) a)[b];
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object GetColumnName(object a)
    {
      return (object) ((DataColumn) a).ColumnName;
    }

    /// <summary>
    /// Takes the helper, a string, the row, the column and then the text; both strings are cast, so
    /// numbers have to be converted to text before the call.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void WriteToCell(object a, object b, int row, int col, object c)
    {
      ((NPOIHelper) a).WriteToCell((string) b, row, col, (string) c);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object GetRowAt(object a, int b)
    {
      return ((DataRowCollection) a)[b];
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SaveExcelFile(object a)
    {
      ((NPOIHelper) a).SaveAsFile();
    }

    /// <summary>
    /// True when called from a thread other than the one that created the control; in that case the
    /// control should be touched only through InvokeControl.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static bool IsInvokeRequired(object a)
    {
      return ((Control) a).InvokeRequired;
    }

    /// <summary>
    /// Runs the delegate on the control's thread with the object array as its arguments and blocks
    /// until it finishes, so if that thread is waiting on the caller, neither can proceed.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object InvokeControl(object a, object b, object c)
    {
      return ((Control) a).Invoke((Delegate) b, (object[]) c);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static bool IsNullOrEmpty(object a)
    {
      return string.IsNullOrEmpty((string) a);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object ToLikeSql(object a)
    {
      return CheckData.ToLikeSql((string) a);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void AddProgressChangedHandler(object a, object b)
    {
      ((BackgroundWorker) a).ProgressChanged += (ProgressChangedEventHandler) b;
    }

    /// <summary>
    /// Starts without an argument, so GetWorkArgument returns null during that run.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void RunWorkerAsync(object a)
    {
      ((BackgroundWorker) a).RunWorkerAsync();
    }

    /// <summary>
    /// NewCannRow creates a detached row with the table's columns; it is not part of the table
    /// until AppendCannRow adds it, after the Set methods fill its fields.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object CreateCannRow(object a)
    {
      return ((LR_CannDS.CannDataTable) a).NewCannRow();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetCannTitle(object a, object b)
    {
      ((LR_CannDS.CannRow) a).title = (string) b;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetCannLevel(object a, int value)
    {
      ((LR_CannDS.CannRow) a).level = value;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetCannHtml(object a, object b)
    {
      ((LR_CannDS.CannRow) a).html = (string) b;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetCannCode(object a, object b)
    {
      ((LR_CannDS.CannRow) a).code = (string) b;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetCannParentId(object a, int value)
    {
      ((LR_CannDS.CannRow) a).parentid = value;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetCannKeys(object a, int value)
    {
      ((LR_CannDS.CannRow) a).Keys = value;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetCannModifiers(object a, int value)
    {
      ((LR_CannDS.CannRow) a).Modifiers = value;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void AppendCannRow(object a, object b)
    {
      ((LR_CannDS.CannDataTable) a).AddCannRow((LR_CannDS.CannRow) b);
    }

    /// <summary>
    /// The typed accessor throws StrongTypingException when id holds DBNull, for example on a row
    /// whose id was never set.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static int GetCannId(object a)
    {
      return ((LR_CannDS.CannRow) a).id;
    }
  }
}
