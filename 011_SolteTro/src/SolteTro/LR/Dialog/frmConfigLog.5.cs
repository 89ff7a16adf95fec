/*
 * Holds the static half of the log dialog form: a static constructor that calls InitializeRuntime
 * and then stores a new object in the static field xBZ6IyEk8oL, plus a flat set of static helpers.
 * Each helper takes its arguments as object, casts them to the concrete WinForms, ADO.NET, SQLite,
 * NPOI, HTTP or IO type, and performs one property read, one property write or one call. A wrong
 * argument type therefore fails as an InvalidCastException inside the helper, and a null target
 * fails as a NullReferenceException there. Apart from that one field, the helpers keep no state
 * and return exactly what the wrapped member returns. Several of them are meant to be used in
 * pairs and in a fixed order, such as the busy check before starting a worker and the read loop
 * over a reader.
 */
using System;
using System.Collections.Generic;
using System.Management;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Threading;
using System.Runtime.CompilerServices;
using SolteTro.Public;
using SolteTro.LR.Dialog;
using Zoos_Http;
using NPOI.SS.UserModel;
using NPOI.HSSF.UserModel;
using System.Data.SQLite;
using System.Collections;
namespace SolteTro.LR.Dialog
{
	public partial class frmConfigLog : Form
	{
		/// <summary>
		/// Runs once, before the first use of any static member. InitializeRuntime is called before
		/// the field is assigned, so any code reached during that call that reads xBZ6IyEk8oL still
		/// sees null.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		static frmConfigLog()
		{
			InitializeRuntime();
			xBZ6IyEk8oL = new object();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void InitializeRuntime()
		{
			lIgTqw9YD7OigPGcNpG.UfWGiQ97rBLThqJkvTn.qmvmUo1zU6X8l();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetSharedValue()
		{
			return hul4eVQ6XcE1Hgiqx58.cqhitEQiZo21CKuelwN.Qh8EjJb9nPX();
		}

		/// <summary>
		/// The cast and the write happen in one expression, so a null a throws
		/// NullReferenceException and a non-Control a throws InvalidCastException. The same holds
		/// for every helper below that dereferences its cast argument.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetControlFont(object a, object b)
		{
			((Control)a).Font = (System.Drawing.Font)b;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static DateTime GetNow()
		{
			return DateTime.Now;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetPickerFormat(object a, DateTimePickerFormat b)
		{
			((DateTimePicker)a).Format = b;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetStaticValue()
		{
			return KZK18UQeJseKtpCT9Fk.VWL2u5QuV8dWFeFiTkP.P0oSeTO1b7O();
		}

		/// <summary>
		/// The picker shows this string only while its Format is DateTimePickerFormat.Custom, so
		/// SetPickerFormat has to be given Custom for the custom pattern to take effect.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetPickerCustomFormat(object a, object b)
		{
			((DateTimePicker)a).CustomFormat = (string)b;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetImeMode(object a, ImeMode b)
		{
			((Control)a).ImeMode = b;
		}

		/// <summary>
		/// The new maximum must not be below the picker's MinDate, or the setter throws
		/// ArgumentOutOfRangeException.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetPickerMaxDate(object a, DateTime b)
		{
			((DateTimePicker)a).MaxDate = b;
		}

		/// <summary>
		/// Each call adds one more subscription, so passing the same handler twice makes it run
		/// twice for every change of Value.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AddPickerValueChanged(object a, object b)
		{
			((DateTimePicker)a).ValueChanged += (EventHandler)b;
		}

		/// <summary>
		/// Value must lie between MinDate and MaxDate or ArgumentOutOfRangeException is thrown, so
		/// after lowering MaxDate a caller has to keep Value inside the new range.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetPickerValue(object a, DateTime b)
		{
			((DateTimePicker)a).Value = b;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool ReturnTrue()
		{
			return true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool ReturnFalse()
		{
			return false;
		}

		/// <summary>
		/// RunWorkerAsync throws InvalidOperationException while the worker is busy, so this check
		/// belongs before RunWorkerAsync.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool IsWorkerBusy(object a)
		{
			return ((BackgroundWorker)a).IsBusy;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetText(int a)
		{
			return TlHaFL9yCg577vljxk9.HO6sNE9JCEjPYwromIO.aL5MLndW48D(a);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetControlText(object a)
		{
			return ((Control)a).Text;
		}

		/// <summary>
		/// Trim is called on the cast string, so a null a throws, while an all-whitespace string
		/// yields an empty string.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object TrimString(object a)
		{
			return ((string)a).Trim();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetExternalValue()
		{
			return KWacJsGOMoFUAEWxOta.Ybl7XYGFAXowQgB84g3.GZDEFNtU9Bh();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetToolStripItemText(object a, object b)
		{
			((ToolStripItem)a).Text = (string)b;
		}

		/// <summary>
		/// With false, binding a data source adds no generated columns, so only the designed
		/// columns whose DataPropertyName matches a data column show values.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetAutoGenerateColumns(object a, bool b)
		{
			((DataGridView)a).AutoGenerateColumns = b;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static DateTime GetPickerValue(object a)
		{
			return ((DateTimePicker)a).Value;
		}

		/// <summary>
		/// The value b reaches the DoWork handler as DoWorkEventArgs.Argument, which
		/// GetWorkArgument reads back on the worker thread.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void RunWorkerAsync(object a, object b)
		{
			((BackgroundWorker)a).RunWorkerAsync(b);
		}

		/// <summary>
		/// Returns the thread that makes the call, so passing it to SetCurrentUICulture changes the
		/// UI culture of that thread only.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetCurrentThread()
		{
			return Thread.CurrentThread;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetSettings()
		{
			return SolteTro.LR.Properties.Settings.Default;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetSettingsLanguage(object a)
		{
			return ((SolteTro.LR.Properties.Settings)a).lng;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ConvertValue(object a)
		{
			return hul4eVQ6XcE1Hgiqx58.cqhitEQiZo21CKuelwN.EgTEjnOLTkX(a);
		}

		/// <summary>
		/// A null culture makes the setter throw ArgumentNullException, and the change affects only
		/// the thread passed in.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetCurrentUICulture(object a, object b)
		{
			((Thread)a).CurrentUICulture = (System.Globalization.CultureInfo)b;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetWorkArgument(object a)
		{
			// Holds exactly what was passed to RunWorkerAsync, and null if nothing was passed.
			return ((DoWorkEventArgs)a).Argument;
		}

		/// <summary>
		/// Ordinal equality: two nulls compare equal, null and "" do not, and case counts, so "Log"
		/// and "log" give false.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool StringEquals(object a, object b)
		{
			return (string)a == (string)b;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static DateTime ToCnDateTime(DateTime t)
		{
			return CheckData.CN_DateTime(t);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetSaveFile(object a, object b)
		{
			((NPOIHelper)a).SaveFile = (string)b;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetLogTable(object a)
		{
			return ((SolteTro.LR.DS.DSLog)a).tb_log;
		}

		/// <summary>
		/// The returned reader starts before the first row, so ReaderRead must return true before
		/// GetReaderValue is used.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object CreateTableReader(object a)
		{
			return ((DataTable)a).CreateDataReader();
		}

		/// <summary>
		/// False for an empty table, which lets a caller skip the read loop and any output
		/// entirely.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool ReaderHasRows(object a)
		{
			return ((System.Data.Common.DbDataReader)a).HasRows;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetGridColumns(object a)
		{
			return ((DataGridView)a).Columns;
		}

		/// <summary>
		/// b must be from 0 to Count - 1, otherwise the indexer throws ArgumentOutOfRangeException.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetColumnAt(object a, int b)
		{
			return ((DataGridViewColumnCollection)a)[b];
		}

		/// <summary>
		/// A hidden column still sits in the collection, so a loop over GetColumnAt needs this
		/// check to skip it.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool IsBandVisible(object a)
		{
			return ((DataGridViewBand)a).Visible;
		}

		/// <summary>
		/// string.Concat treats a null part as empty, so Concat2(null, "x") gives "x". Concat3,
		/// Concat4 and ConcatArray do the same for each of their parts, though a null array itself
		/// throws.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object Concat2(object a, object b)
		{
			return string.Concat((string)a, (string)b);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetHeaderText(object a)
		{
			return ((DataGridViewColumn)a).HeaderText;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void WriteToCell(object a, object b, int row, int col, object c)
		{
			((NPOIHelper)a).WriteToCell((string)b, row, col, (string)c);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetExceptionMessage(object a)
		{
			return ((Exception)a).Message;
		}

		/// <summary>
		/// Blocks the calling thread until the box is closed. With only an OK button, the result is
		/// DialogResult.OK.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static DialogResult ShowMessage(object a)
		{
			return MessageBox.Show((string)a);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void DebugException(object a)
		{
			MyDeBug.debug((Exception)a);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetCollectionCount(object a)
		{
			return ((BaseCollection)a).Count;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetDefaultColumnWidth(object a, object b, int width)
		{
			((NPOIHelper)a).SetDefaultColumnWidth((string)b, width);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetDataPropertyName(object a)
		{
			return ((DataGridViewColumn)a).DataPropertyName;
		}

		/// <summary>
		/// Reads a column of the current row by name, so it is valid only after ReaderRead has
		/// returned true. A name that is not in the table throws.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetReaderValue(object a, object b)
		{
			return ((System.Data.Common.DbDataReader)a)[(string)b];
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object CheckString(object a)
		{
			return CheckData.Check_String(a);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static DateTime CheckDateTime(object a)
		{
			return CheckData.Check_DateTime(a);
		}

		/// <summary>
		/// Moves one row ahead and returns false once it is past the last row, which ends the usual
		/// while loop over the reader.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool ReaderRead(object a)
		{
			return ((System.Data.Common.DbDataReader)a).Read();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void DisposeObject(object a)
		{
			((IDisposable)a).Dispose();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void DebugMessage(object a)
		{
			MyDeBug.debug((string)a);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SaveAsFile(object a)
		{
			((NPOIHelper)a).SaveAsFile();
		}

		/// <summary>
		/// The value stored here becomes RunWorkerCompletedEventArgs.Result, which
		/// GetCompletedResult reads after the worker finishes.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetWorkResult(object a, object b)
		{
			((DoWorkEventArgs)a).Result = b;
		}

		/// <summary>
		/// Culture-sensitive comparison. A null sorts before any string, so Compare(null, "a") is
		/// negative, and two nulls give 0.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int CompareStrings(object a, object b)
		{
			return string.Compare((string)a, (string)b);
		}

		/// <summary>
		/// Compares ticks only and ignores Kind, so a local and a UTC value with the same ticks
		/// count as equal.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool DateTimeEquals(DateTime a, DateTime b)
		{
			return a == b;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetCancel(object a, bool b)
		{
			((CancelEventArgs)a).Cancel = b;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetHttpTimeout(object a, int value)
		{
			((wwHttp)a).Timeout = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetHttpPostMode(object a, int value)
		{
			((wwHttp)a).PostMode = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetHttpKeepAlive(object a, bool value)
		{
			((wwHttp)a).KeepAlive = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AddHttpPostKey(object a, object b, object c)
		{
			((wwHttp)a).AddPostKey((string)b, (string)c);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object EncryptText(object a, object b)
		{
			return jiami.Encrypt((string)a, (string)b);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void WriteLineString(object a, object b)
		{
			((TextWriter)a).WriteLine((string)b);
		}

		/// <summary>
		/// Writes b.ToString(), or only a line break when b is null.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void WriteLineObject(object a, object b)
		{
			((TextWriter)a).WriteLine(b);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetPublicData()
		{
			return PublicData.Instance;
		}

		/// <summary>
		/// Text from the WriteLine helpers may still sit in the writer's buffer. Flushing before
		/// the underlying stream is read or compressed makes sure that text is included.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void FlushWriter(object a)
		{
			((TextWriter)a).Flush();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool CompressStream(object a, object b)
		{
			return ZipClass.CompressStream((Stream)a, (Stream)b);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool AddHttpPostZipFile(object a, object b, object c)
		{
			return ((wwHttp)a).AddPostZipFile((string)b, (Stream)c);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetServiceValue()
		{
			return hul4eVQ6XcE1Hgiqx58.cqhitEQiZo21CKuelwN.YHdEjeI1wyS();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetHttpUrlStream(object a, object b)
		{
			return ((wwHttp)a).GetUrlStream((string)b);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool GetHttpError(object a)
		{
			return ((wwHttp)a).Error;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetHttpErrorMessage(object a)
		{
			return ((wwHttp)a).ErrorMsg;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetHttpHeaders(object a)
		{
			return ((wwHttp)a).Headers;
		}

		/// <summary>
		/// Returns null when the name is missing, which IsNullOrEmpty then treats the same as an
		/// empty value.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetHeaderValue(object a, object b)
		{
			return ((System.Collections.Specialized.NameValueCollection)a)[(string)b];
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool IsNullOrEmpty(object a)
		{
			return string.IsNullOrEmpty((string)a);
		}

		/// <summary>
		/// This overload of EndsWith compares using the current culture, not ordinally.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool StringEndsWith(object a, object b)
		{
			return ((string)a).EndsWith((string)b);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object DecompressHttpStream(object a, object b, bool noz)
		{
			return ((wwHttp)a).jieya_Stream((StreamReader)b, noz);
		}

		/// <summary>
		/// Length throws NotSupportedException for a stream that cannot seek.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static long GetStreamLength(object a)
		{
			return ((Stream)a).Length;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object SaveLoginStream(object a)
		{
			return savelogin((Stream)a);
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
		internal static object UpdateLoginTick(DateTime ctime, object a)
		{
			return updatelogintick(ctime, (object[])a);
		}

		/// <summary>
		/// Inclusive comparison on ticks, so two equal times give true.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool DateTimeLessOrEqual(DateTime a, DateTime b)
		{
			return a <= b;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void CloseReader(object a)
		{
			((TextReader)a).Close();
		}

		/// <summary>
		/// Check this and GetCompletedError before GetCompletedResult. Reading Result after a
		/// cancel or a failure throws instead of returning a value.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool IsCancelled(object a)
		{
			return ((AsyncCompletedEventArgs)a).Cancelled;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetCompletedError(object a)
		{
			return ((AsyncCompletedEventArgs)a).Error;
		}

		/// <summary>
		/// Throws TargetInvocationException wrapping Error if the DoWork handler failed, and
		/// InvalidOperationException if the work was cancelled.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetCompletedResult(object a)
		{
			return ((RunWorkerCompletedEventArgs)a).Result;
		}

		/// <summary>
		/// Null when nothing is selected, in which case GetSelectedIndex gives -1.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetSelectedValue(object a)
		{
			return ((ListControl)a).SelectedValue;
		}

		/// <summary>
		/// Removes every row from every table but keeps the schema, so a following MergeDataSet
		/// fills the emptied tables instead of adding to the old rows.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void ClearDataSet(object a)
		{
			((DataSet)a).Clear();
		}

		/// <summary>
		/// Copies the rows of b into a. A row whose primary key already exists in a updates that
		/// row instead of adding a duplicate.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void MergeDataSet(object a, object b)
		{
			((DataSet)a).Merge((DataSet)b);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetSelectedIndex(object a)
		{
			return ((ListControl)a).SelectedIndex;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetComboItems(object a)
		{
			return ((ComboBox)a).Items;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void ClearComboItems(object a)
		{
			((ComboBox.ObjectCollection)a).Clear();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetOperatorsTable(object a)
		{
			return ((SolteTro.LR.DS.DSLog)a).tb_operators;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetTableRows(object a)
		{
			return ((DataTable)a).Rows;
		}

		/// <summary>
		/// The enumerator starts before the first row, so EnumeratorMoveNext must come before
		/// GetEnumeratorCurrent. Changing the rows during the walk makes MoveNext throw
		/// InvalidOperationException.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetCollectionEnumerator(object a)
		{
			return ((InternalDataCollectionBase)a).GetEnumerator();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetEnumeratorCurrent(object a)
		{
			return ((IEnumerator)a).Current;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetRowValue(object a, object b)
		{
			return ((DataRow)a)[(string)b];
		}

		/// <summary>
		/// Uses Equals, so checking here before AddComboItem keeps a value from being listed twice.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool ComboItemsContains(object a, object b)
		{
			return ((ComboBox.ObjectCollection)a).Contains(b);
		}

		/// <summary>
		/// Returns the index of the new item, and throws ArgumentNullException if b is null.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int AddComboItem(object a, object b)
		{
			return ((ComboBox.ObjectCollection)a).Add(b);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool EnumeratorMoveNext(object a)
		{
			return ((IEnumerator)a).MoveNext();
		}

		/// <summary>
		/// The string goes to the shell, so it may name a file, a folder or a URL. The result can
		/// be null when no new process is started.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object StartProcess(object a)
		{
			return System.Diagnostics.Process.Start((string)a);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetStaticValue2()
		{
			return KZK18UQeJseKtpCT9Fk.VWL2u5QuV8dWFeFiTkP.QO1Sh7YBYJL();
		}

		/// <summary>
		/// Also applies to the child controls, so setting it on the form covers the whole dialog.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetUseWaitCursor(object a, bool b)
		{
			((Control)a).UseWaitCursor = b;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetFlagValue(bool a)
		{
			return L8R6INfUtMh(a);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void EnterLockFlag()
		{
			LockFlagEnter();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ConvertValue2(object a)
		{
			return hul4eVQ6XcE1Hgiqx58.cqhitEQiZo21CKuelwN.PboEjXRkwCt(a);
		}

		/// <summary>
		/// Opening a connection that is already open throws InvalidOperationException.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void OpenConnection(object a)
		{
			((System.Data.Common.DbConnection)a).Open();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object EscapeSqlite(object a)
		{
			return CheckData.sqliteEscape((string)a);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object Concat3(object a, object b, object c)
		{
			return string.Concat((string)a, (string)b, (string)c);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ConcatArray(object a)
		{
			return string.Concat((string[])a);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetCommandParameters(object a)
		{
			return ((SQLiteCommand)a).Parameters;
		}

		/// <summary>
		/// Returns the position of the added parameter in the command's collection.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int AddSqliteParameter(object a, object b)
		{
			return ((SQLiteParameterCollection)a).Add((SQLiteParameter)b);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetParameterValue(object a, object b)
		{
			((System.Data.Common.DbParameter)a).Value = b;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object Concat4(object a, object b, object c, object d)
		{
			return string.Concat((string)a, (string)b, (string)c, (string)d);
		}
	}
}
