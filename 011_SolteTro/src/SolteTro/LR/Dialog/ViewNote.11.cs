/*
 * Static helpers on the ViewNote form, each taking loosely typed object arguments, casting them to
 * one concrete type and making a single call into WinForms, ADO.NET, file and regex APIs or into
 * other project classes. Together they cover saving and printing browser content, editing HTML
 * elements and their click handlers, progress and toolbar updates, BackgroundWorker start and
 * completion, HTTP requests through wwHttp, and filling, querying and pruning DataSet tables. No
 * helper keeps state, so any ordering comes from the wrapped APIs, for example the dialog runs
 * before its file name is read and a writer is closed before the file is complete. Every cast is
 * unchecked: an argument of the wrong runtime type throws InvalidCastException at the cast rather
 * than inside the wrapped call.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.IO;
using Microsoft.Win32;
using System.Web;
using System.Collections.Specialized;
using System.Threading;
using SolteTro.LR.Properties;

namespace SolteTro.LR.Dialog
{
	public partial class ViewNote : Form
	{
		/// <summary>
		/// NoInlining, used on every helper here, keeps each one a separate call frame instead of
		/// letting the JIT fold its body into the caller.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetExternalValueA()
		{
			return KZK18UQeJseKtpCT9Fk.VWL2u5QuV8dWFeFiTkP.lPnS4DjXV14();
		}
		/// <summary>
		/// String + treats a null operand as empty, so two nulls yield an empty string, not null; a
		/// non-string argument fails at the cast.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object Concat2(object a, object b)
		{
			return (string)a + (string)b;
		}
		/// <summary>
		/// The filter text must be "label|pattern" pairs separated by '|'; an odd number of parts
		/// makes FileDialog throw ArgumentException.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetDialogFilter(object a, object b)
		{
			((FileDialog)a).Filter = (string)b;
		}
		/// <summary>
		/// Blocks until the user closes the dialog; callers should read the file name through
		/// GetDialogFileName only when this returns DialogResult.OK.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static System.Windows.Forms.DialogResult ShowCommonDialog(object a)
		{
			return ((CommonDialog)a).ShowDialog();
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetDialogFileName(object a)
		{
			return ((FileDialog)a).FileName;
		}
		/// <summary>
		/// File.CreateText overwrites an existing file and returns a UTF-8 StreamWriter; the text
		/// is only fully on disk after CloseWriter runs.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object CreateTextFile(object a)
		{
			return File.CreateText((string)a);
		}
		/// <summary>
		/// OuterHtml includes the element's own start and end tags, unlike GetInnerHtml, which
		/// returns only its content.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetOuterHtml(object a)
		{
			return ((HtmlElement)a).OuterHtml;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetDocumentText(object a)
		{
			return ((WebBrowser)a).DocumentText;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void WriteText(object a, object b)
		{
			((TextWriter)a).Write((string)b);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void CloseWriter(object a)
		{
			((TextWriter)a).Close();
		}
		/// <summary>
		/// Opens the browser's print dialog for the page currently loaded, so content set through
		/// SetInnerHtml is printed as edited.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void ShowBrowserPrintDialog(object a)
		{
			((WebBrowser)a).ShowPrintDialog();
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void InvokeExternalAction(object a)
		{
			hul4eVQ6XcE1Hgiqx58.cqhitEQiZo21CKuelwN.GROEjHYcGql(a);
		}
		/// <summary>
		/// Clipboard calls need an STA thread and throw ThreadStateException otherwise, so this
		/// belongs on the UI thread, not inside a worker.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetClipboardData(object a)
		{
			Clipboard.SetDataObject(a);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetControlTag(object a)
		{
			return ((Control)a).Tag;
		}
		/// <summary>
		/// Assigning InnerHtml replaces the element's whole content and drops any handlers attached
		/// to the replaced child elements.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetInnerHtml(object a, object b)
		{
			((HtmlElement)a).InnerHtml = (string)b;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetControlTag(object a, object b)
		{
			((Control)a).Tag = b;
		}
		/// <summary>
		/// Removal only detaches a delegate equal to one added through AddElementClick; pairing the
		/// two calls avoids the same handler firing twice after repeated wiring.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void RemoveElementClick(object a, object b)
		{
			((HtmlElement)a).Click -= (HtmlElementEventHandler)b;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AddElementClick(object a, object b)
		{
			((HtmlElement)a).Click += (HtmlElementEventHandler)b;
		}
		/// <summary>
		/// Setting ReturnValue to false cancels the browser's default action for the event, such as
		/// following a clicked link.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetEventReturnValue(object a, bool b)
		{
			((HtmlElementEventArgs)a).ReturnValue = b;
		}
		/// <summary>
		/// HtmlElement overloads != to compare the underlying DOM elements, so two wrapper objects
		/// for the same node count as equal.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool ElementsDiffer(object a, object b)
		{
			return (HtmlElement)a != (HtmlElement)b;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetInnerHtml(object a)
		{
			return ((HtmlElement)a).InnerHtml;
		}
		/// <summary>
		/// The second argument is a regular expression, not literal text, and "$" sequences in the
		/// replacement are substitutions; characters such as '.' or '(' must be escaped by the
		/// caller.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object RegexReplace(object a, object b, object c)
		{
			return Regex.Replace((string)a, (string)b, (string)c);
		}
		/// <summary>
		/// Same as RegexReplace but with options, for example RegexOptions.IgnoreCase so "&lt;IMG"
		/// and "&lt;img" both match.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object RegexReplaceWithOptions(object a, object b, object c, System.Text.RegularExpressions.RegexOptions d)
		{
			return Regex.Replace((string)a, (string)b, (string)c, d);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ReplaceHtmlOnerror(object a)
		{
			return CheckData.ReplaceHtmlOnerror((string)a);
		}
		/// <summary>
		/// ToLower uses the current culture, which SetUICulture does not change, because that only
		/// sets CurrentUICulture.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ToLowerText(object a)
		{
			return ((string)a).ToLower();
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void WriteDebug(object a)
		{
			MyDeBug.debug((string)a);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetProgressValue(object a)
		{
			return ((ToolStripProgressBar)a).Value;
		}
		/// <summary>
		/// Convert.ToInt32 rounds halves to even, so 2.5 gives 2 and 3.5 gives 4, and throws
		/// OverflowException outside the Int32 range.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int ToInt32(double a)
		{
			return Convert.ToInt32(a);
		}
		/// <summary>
		/// The value must lie between the bar's Minimum and Maximum, otherwise
		/// ArgumentOutOfRangeException is thrown; with the default 0..100, passing 101 throws.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetProgressValue(object a, int b)
		{
			((ToolStripProgressBar)a).Value = b;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetExternalValueB()
		{
			return LNg12wQ4Kd57cMMtKvG.nEAM4CQX2Uk22ycScFf.hDPEZcDFcWS();
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetItemText(object a, object b)
		{
			((ToolStripItem)a).Text = (string)b;
		}
		/// <summary>
		/// Disabling a control also disables every child control it contains.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetControlEnabled(object a, bool b)
		{
			((Control)a).Enabled = b;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetItemVisible(object a, bool b)
		{
			((ToolStripItem)a).Visible = b;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static System.DateTime GetPickerValue(object a)
		{
			return ((DateTimePicker)a).Value;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static System.DateTime ToCnDateTime(System.DateTime t)
		{
			return CheckData.CN_DateTime(t);
		}
		/// <summary>
		/// RunWorkerAsync throws InvalidOperationException while the worker is still busy; the
		/// argument passed here is what GetWorkArgument later reads on the worker thread.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void StartWorker(object a, object b)
		{
			((BackgroundWorker)a).RunWorkerAsync(b);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetCurrentThread()
		{
			return System.Threading.Thread.CurrentThread;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetLanguageSetting(object a)
		{
			return ((SolteTro.LR.Properties.Settings)a).lng;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ConvertExternalValue(object a)
		{
			return hul4eVQ6XcE1Hgiqx58.cqhitEQiZo21CKuelwN.EgTEjnOLTkX(a);
		}
		/// <summary>
		/// Changes only the UI culture of the given thread, which decides resource lookup there; a
		/// worker thread needs its own call.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetUICulture(object a, object b)
		{
			((System.Threading.Thread)a).CurrentUICulture = (System.Globalization.CultureInfo)b;
		}
		/// <summary>
		/// String == compares values ordinally and treats two nulls as equal.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool StringsEqual(object a, object b)
		{
			return (string)a == (string)b;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetWorkArgument(object a)
		{
			return ((System.ComponentModel.DoWorkEventArgs)a).Argument;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetHistoryDataMonth(object a)
		{
			return ((SolteTro.LR.Properties.Settings)a).historydatamonth;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object QueryExternalRange(object a, object b, object c, System.DateTime d, System.DateTime e)
		{
			return tTdUxLQWZi6OJ7BYYqf.QFksVPQPYM1rNq6qdtX.JMiEkJoTcwG(a, b, c, d, e);
		}
		/// <summary>
		/// The value stored as Result is what GetWorkerResult reads in the completion handler.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetWorkResult(object a, object b)
		{
			((System.ComponentModel.DoWorkEventArgs)a).Result = b;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetPostMode(object a, int value)
		{
			((Zoos_Http.wwHttp)a).PostMode = value;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetKeepAlive(object a, bool value)
		{
			((Zoos_Http.wwHttp)a).KeepAlive = value;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AddPostKey(object a, object b, object c)
		{
			((Zoos_Http.wwHttp)a).AddPostKey((string)b, (string)c);
		}
		/// <summary>
		/// Only turns true after CancelAsync is called on a worker whose WorkerSupportsCancellation
		/// is set, so a loop that polls this stops only in that case.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool IsCancellationPending(object a)
		{
			return ((System.ComponentModel.BackgroundWorker)a).CancellationPending;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetLoginName(object a)
		{
			return ((SolteTro.LR.Properties.Settings)a).loginname;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool GetIsAdmin(object a)
		{
			return ((PublicData)a).IsAdmin;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetExternalValueC()
		{
			return hul4eVQ6XcE1Hgiqx58.cqhitEQiZo21CKuelwN.YHdEjeI1wyS();
		}
		/// <summary>
		/// Like Concat2, null parts become empty text.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object Concat3(object a, object b, object c)
		{
			return (string)a + (string)b + (string)c;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetUrlStream(object a, object b)
		{
			return ((Zoos_Http.wwHttp)a).GetUrlStream((string)b);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool HasHttpError(object a)
		{
			return ((Zoos_Http.wwHttp)a).Error;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetHttpErrorMessage(object a)
		{
			return ((Zoos_Http.wwHttp)a).ErrorMsg;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetHttpHeaders(object a)
		{
			return ((Zoos_Http.wwHttp)a).Headers;
		}
		/// <summary>
		/// NameValueCollection returns null for a missing key, and joins several values stored
		/// under one key with commas.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetCollectionValue(object a, object b)
		{
			return ((NameValueCollection)a)[(string)b];
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object DecompressStream(object a, object b, bool noz)
		{
			return ((Zoos_Http.wwHttp)a).jieya_Stream((StreamReader)b, noz);
		}
		/// <summary>
		/// Stream.Length throws NotSupportedException for streams that cannot seek, such as many
		/// network streams.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static long GetStreamLength(object a)
		{
			return ((Stream)a).Length;
		}
		/// <summary>
		/// ReadLine returns null at end of input, which is how a read loop detects the end; an
		/// empty line comes back as "".
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ReadTextLine(object a)
		{
			return ((TextReader)a).ReadLine();
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetNoteTable(object a)
		{
			return ((NotesDS)a).Note;
		}
		/// <summary>
		/// NewRow creates a row with the table's schema but does not add it; AddRow must be called,
		/// and AcceptDataSetChanges marks the added rows unchanged.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object NewTableRow(object a)
		{
			return ((System.Data.DataTable)a).NewRow();
		}
		/// <summary>
		/// Decodes %xx escapes as UTF-8 and turns '+' into a space.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object UrlDecode(object a)
		{
			return HttpUtility.UrlDecode((string)a);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetRowValue(object a, object b, object c)
		{
			((DataRow)a)[(string)b] = c;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int CheckInt(object a)
		{
			return CheckData.Check_Int(a);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static long CheckLong(object a)
		{
			return CheckData.Check_Long(a);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object FormatDateTime(object a, object b)
		{
			return CheckData.DateTime_ToString(a, (string)b);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static System.DateTime CheckDateTime(object a)
		{
			return CheckData.Check_DateTime(a);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static System.DateTime ToLocalDateTime(System.DateTime t)
		{
			return CheckData.local_DateTime(t);
		}
		/// <summary>
		/// IndexOf with a string argument is culture-sensitive, returns -1 when the text is absent
		/// and 0 when the searched text is empty.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int IndexOfText(object a, object b)
		{
			return ((string)a).IndexOf((string)b);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetExternalValueD()
		{
			return eI9vRgQ8Y7LEHyxEV88.T3wM0BQNeDuhGx16qw3.EksEP6l4B3A();
		}
		/// <summary>
		/// string.Concat on objects converts each with ToString and treats null as empty, so
		/// non-string values such as numbers can be joined.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ConcatObjects(object a, object b, object c)
		{
			return string.Concat(a, b, c);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetTableRows(object a)
		{
			return ((System.Data.DataTable)a).Rows;
		}
		/// <summary>
		/// DataRowCollection.Add throws ArgumentException if the row already belongs to a table,
		/// including this one.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AddRow(object a, object b)
		{
			((DataRowCollection)a).Add((DataRow)b);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void CloseStream(object a)
		{
			((Stream)a).Close();
		}
		/// <summary>
		/// AcceptChanges resets every row state to Unchanged and removes rows marked deleted, so it
		/// must come after DeleteRow calls that should really drop rows.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AcceptDataSetChanges(object a)
		{
			((System.Data.DataSet)a).AcceptChanges();
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void CloseReader(object a)
		{
			((TextReader)a).Close();
		}
		/// <summary>
		/// The percentage is whatever the worker passed to ReportProgress; nothing limits it to
		/// 0..100, which matters before passing it to SetProgressValue.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetProgressPercentage(object a)
		{
			return ((System.ComponentModel.ProgressChangedEventArgs)a).ProgressPercentage;
		}
		/// <summary>
		/// When Cancelled is true, reading Result through GetWorkerResult throws, so this check
		/// comes first.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool IsCancelled(object a)
		{
			return ((System.ComponentModel.AsyncCompletedEventArgs)a).Cancelled;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetExternalValueE()
		{
			return VTL8jyQxFyD31dWlOJi.h3DseLQpFAx85tMatWE.CdHSRcuONKn();
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool IsTimerEnabled(object a)
		{
			return ((System.Windows.Forms.Timer)a).Enabled;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetTimerEnabled(object a, bool b)
		{
			((System.Windows.Forms.Timer)a).Enabled = b;
		}
		/// <summary>
		/// Null when the worker finished normally; otherwise the exception thrown inside DoWork.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetCompletionError(object a)
		{
			return ((System.ComponentModel.AsyncCompletedEventArgs)a).Error;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetExceptionMessage(object a)
		{
			return ((Exception)a).Message;
		}
		/// <summary>
		/// Shows a message box with only an OK button, so the result is always OK once closed.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static System.Windows.Forms.DialogResult ShowMessage(object a)
		{
			return MessageBox.Show((string)a);
		}
		/// <summary>
		/// Reading Result rethrows the worker's exception wrapped in TargetInvocationException when
		/// Error is set, so callers check GetCompletionError first.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetWorkerResult(object a)
		{
			return ((System.ComponentModel.RunWorkerCompletedEventArgs)a).Result;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetExternalValueF()
		{
			return E49k0V9LkAeYe4yhCdj.MefKKT9EnX3sT2kPFMR.fVCMuZA62Kx();
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetExternalValueG()
		{
			return VTL8jyQxFyD31dWlOJi.h3DseLQpFAx85tMatWE.b1JSiJ5CBHP();
		}
		/// <summary>
		/// RemoveAt throws ArgumentOutOfRangeException for an index outside the collection.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void RemoveItemAt(object a, int b)
		{
			((ToolStripItemCollection)a).RemoveAt(b);
		}
		/// <summary>
		/// ToolStripItemCollection and Control.ControlCollection both derive from
		/// ArrangedElementCollection, so this count serves either.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetElementCount(object a)
		{
			return ((System.Windows.Forms.Layout.ArrangedElementCollection)a).Count;
		}
		/// <summary>
		/// The filter is a DataColumn expression and the second string a sort such as "col DESC";
		/// an empty filter selects every row.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object SelectRows(object a, object b, object c)
		{
			return ((System.Data.DataTable)a).Select((string)b, (string)c);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetRowValue(object a, int b)
		{
			return ((DataRow)a)[b];
		}
		/// <summary>
		/// Inserting an item owned by another strip moves it from there.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void InsertItem(object a, int b, object c)
		{
			((ToolStripItemCollection)a).Insert(b, (ToolStripItem)c);
		}
		/// <summary>
		/// Clear removes all rows from every table but keeps the schema.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void ClearDataSet(object a)
		{
			((System.Data.DataSet)a).Clear();
		}
		/// <summary>
		/// Rows whose primary key matches an existing row update it in place; other rows are
		/// appended.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void MergeDataSet(object a, object b)
		{
			((System.Data.DataSet)a).Merge((System.Data.DataSet)b);
		}
		/// <summary>
		/// DataSet and DataTable both derive from MarshalByValueComponent, so this disposes either.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void DisposeComponent(object a)
		{
			((System.ComponentModel.MarshalByValueComponent)a).Dispose();
		}
		/// <summary>
		/// DataRowCollection and DataTableCollection both derive from InternalDataCollectionBase,
		/// so this counts rows or tables.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetCollectionCount(object a)
		{
			return ((InternalDataCollectionBase)a).Count;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AutoResizeGridColumns(object a, DataGridViewAutoSizeColumnsMode b)
		{
			((DataGridView)a).AutoResizeColumns(b);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void FlushMemory()
		{
			MemoryManagement.FlushMemory();
		}
		/// <summary>
		/// Find needs a primary key on the table and throws MissingPrimaryKeyException without one;
		/// it returns null when no row has the key.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object FindRow(object a, object b)
		{
			return ((DataRowCollection)a).Find(b);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetExternalValueH()
		{
			return LNg12wQ4Kd57cMMtKvG.nEAM4CQX2Uk22ycScFf.PxCExmM1FHr();
		}
		/// <summary>
		/// Delete removes a newly added row at once but only marks other rows, which stay in the
		/// collection until AcceptDataSetChanges.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void DeleteRow(object a)
		{
			((DataRow)a).Delete();
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetExternalValueI() {
			return LNg12wQ4Kd57cMMtKvG.nEAM4CQX2Uk22ycScFf.LOOExUs5l14();
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetFolderPath(System.Environment.SpecialFolder a) {
			return System.Environment.GetFolderPath(a);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetExternalValueJ() {
			return cPqeB7G2FEW87nw8qba.qqIPyCGf6McHQKtGddS.tN6EVEavcNH();
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object Concat4(object a, object b, object c, object d) {
			return (string)a + (string)b + (string)c + (string)d;
		}
		/// <summary>
		/// Returns false rather than throwing for null, malformed paths or folders the process
		/// cannot access.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool DirectoryExists(object a) {
			return System.IO.Directory.Exists((string)a);
		}
		/// <summary>
		/// Creates any missing parent folders and does nothing if the folder already exists.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object CreateDirectory(object a) {
			return System.IO.Directory.CreateDirectory((string)a);
		}
		/// <summary>
		/// No exception when the file is absent, but DirectoryNotFoundException when its folder is
		/// missing.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void DeleteFile(object a) {
			System.IO.File.Delete((string)a);
		}
		/// <summary>
		/// The folder of the running executable, without a trailing separator, so path building
		/// must add one.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetStartupPath() {
			return System.Windows.Forms.Application.StartupPath;
		}
		/// <summary>
		/// Plain ordinal text replacement; an empty or null search string throws, and a null
		/// replacement removes the matches.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ReplaceText(object a, object b, object c)
		{
			return ((string)a).Replace((string)b, (string)c);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetExternalValueK()
		{
			return VTL8jyQxFyD31dWlOJi.h3DseLQpFAx85tMatWE.QcUSr3iVeZZ();
		}
	}
}
