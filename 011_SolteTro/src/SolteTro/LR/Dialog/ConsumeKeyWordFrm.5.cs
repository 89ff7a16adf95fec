/*
 * Provides static forwarding methods for the keyword dialog. Each one takes loosely typed object
 * arguments, casts them to a concrete WinForms, ADO.NET, HTTP or helper type, and does one
 * property read, property write or call. The signatures let a value returned by one helper be
 * passed straight into another: a table's Rows or a row's ItemArray, for example, can go into a
 * count, an enumerator or an Add. The methods keep no state of their own; anything shared lives in
 * the session hosts, data hub and PublicData singletons they read. A wrong argument type fails at
 * the cast with InvalidCastException, while a null reference passes the cast and fails at the
 * member access instead.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Web;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using SolteTro.LR.DS;
using Zoos_Http;
using System.Runtime.CompilerServices;

namespace SolteTro.LR.Dialog
{
	public partial class ConsumeKeyWordFrm : Form
	{
		#region Generated Method Replacements
		#region Methods
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetSharedState()
		{
			return ResourceStrings.StringResources.GetEntryString01();
		}

		/// <summary>
		/// A non-string text throws InvalidCastException before the item is touched, so a failed
		/// call leaves the old text in place.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetItemText(object param0, object param1)
		{
			((ToolStripItem)param0).Text = (string)param1;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetItemVisible(object param0, bool param1)
		{
			((ToolStripItem)param0).Visible = param1;
		}

		/// <summary>
		/// ToolStripProgressBar.Value rejects values outside the bar's Minimum..Maximum with
		/// ArgumentOutOfRangeException instead of clamping. With the default 0..100, a value of 101
		/// throws, so callers must keep the value in range.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetProgressValue(object param0, int param1)
		{
			((ToolStripProgressBar)param0).Value = param1;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetTimerEnabled(object param0, bool param1)
		{
			((Timer)param0).Enabled = param1;
		}

		/// <summary>
		/// RunWorkerAsync raises DoWork on a thread-pool thread and returns at once. It throws
		/// InvalidOperationException while an earlier run is still busy, so a second start must
		/// wait for RunWorkerCompleted.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void StartBackgroundWork(object param0)
		{
			((BackgroundWorker)param0).RunWorkerAsync();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ImportExcelFile(object param0)
		{
			return NPOIHelper.Import_Ext((string)param0);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetTableRows(object param0)
		{
			return ((DataTable)param0).Rows;
		}

		/// <summary>
		/// Accepts any InternalDataCollectionBase, so both a table's Rows from GetTableRows and its
		/// Columns from GetTableColumns can be counted here.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetCollectionCount(object param0)
		{
			return ((InternalDataCollectionBase)param0).Count;
		}

		/// <summary>
		/// Together with MoveEnumeratorNext and GetEnumeratorCurrent this allows a manual loop: get
		/// the enumerator, call MoveNext, and read Current only while MoveNext has returned true.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetCollectionEnumerator(object param0)
		{
			return ((InternalDataCollectionBase)param0).GetEnumerator();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetEnumeratorCurrent(object param0)
		{
			return ((IEnumerator)param0).Current;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetTableColumns(object param0)
		{
			return ((DataTable)param0).Columns;
		}

		/// <summary>
		/// Lets a caller check for a column before GetRowValue, whose string indexer throws
		/// ArgumentException when the named column is missing.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool ColumnExists(object param0, object param1)
		{
			return ((DataColumnCollection)param0).Contains((string)param1);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetRowValue(object param0, object param1)
		{
			// A database null comes back as DBNull.Value rather than null, so callers comparing to
			// null or casting to string must allow for it.
			return ((DataRow)param0)[(string)param1];
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool IsEmptyText(object param0)
		{
			// A null reference casts to string without error, so both null and "" give true;
			// DBNull.Value or any other non-string throws InvalidCastException.
			return string.IsNullOrEmpty((string)param0);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetKeywordTable(object param0)
		{
			return ((ConsumeKeyWordDS)param0).DataTable1;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetRowItems(object param0)
		{
			// ItemArray returns a new array of the row's values in column order, which
			// AddRowValues can take to copy the row into a table with the same column layout.
			return ((DataRow)param0).ItemArray;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object AddRowValues(object param0, object param1)
		{
			// Builds a new row from the values in column order and appends it in Added state; more
			// values than columns, a wrong value type or a constraint clash throws.
			return ((DataRowCollection)param0).Add((object[])param1);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool MoveEnumeratorNext(object param0)
		{
			return ((IEnumerator)param0).MoveNext();
		}

		/// <summary>
		/// Commits every pending edit: added and modified rows become Unchanged and rows marked
		/// Deleted are removed, so HasDataSetChanges returns false until the next edit.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AcceptDataSetChanges(object param0)
		{
			((DataSet)param0).AcceptChanges();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void LogException(object param0)
		{
			DebugLogger.debug((Exception)param0);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetExceptionMessage(object param0)
		{
			return ((Exception)param0).Message;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetAppConfig()
		{
			return SessionHost2.Default2.GetAppConfig();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetExportFilePath(object param0, object param1)
		{
			((NPOIHelper)param0).SaveFile = (string)param1;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetColumnByIndex(object param0, int param1)
		{
			return ((DataColumnCollection)param0)[param1];
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetColumnName(object param0)
		{
			return ((DataColumn)param0).ColumnName;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void WriteExcelCell(object param0, object param1, int row, int col, object param4)
		{
			((NPOIHelper)param0).WriteToCell((string)param1, row, col, (string)param4);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetWorkbookSettings()
		{
			return ApiFacade.SessionProvider.GetWorkbookSettings();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetRowByIndex(object param0, int param1)
		{
			// Positional lookups here and in GetRowCellByIndex throw IndexOutOfRangeException for
			// an index outside 0..Count-1.
			return ((DataRowCollection)param0)[param1];
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetRowCellByIndex(object param0, int param1)
		{
			return ((DataRow)param0)[param1];
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SaveExcelAsFile(object param0)
		{
			((NPOIHelper)param0).SaveAsFile();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetExportDirectory()
		{
			return SessionHost2.Default2.GetExportDirectory();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool AreStringsEqual(object param0, object param1)
		{
			// The string == operator compares content ordinally, so "Abc" and "abc" differ and two
			// nulls count as equal.
			return (string)param0 == (string)param1;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetWorkArgument(object param0)
		{
			// Argument is the value handed to RunWorkerAsync; StartBackgroundWork starts without
			// one, so for runs it starts this is null.
			return ((DoWorkEventArgs)param0).Argument;
		}

		/// <summary>
		/// The value stored here on the worker thread is what the RunWorkerCompleted handler reads
		/// back through GetWorkResult.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetWorkResult(object param0, object param1)
		{
			((DoWorkEventArgs)param0).Result = param1;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetPostMode(object param0, int value)
		{
			((HttpHandler)param0).PostMode = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetKeepAlive(object param0, bool value)
		{
			((HttpHandler)param0).KeepAlive = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetPublicDataInstance()
		{
			return PublicData.Instance;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetSerialNumberInfo(object param0)
		{
			return ((PublicData)param0).GetSNInfo();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AddPostParameter(object param0, object param1, object param2)
		{
			((HttpHandler)param0).AddPostKey((string)param1, (string)param2);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetHashtableEnumerator(object param0)
		{
			// The enumerator yields DictionaryEntry items in no defined order.
			return ((Hashtable)param0).GetEnumerator();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetHashtableValue(object param0, object param1)
		{
			// A missing key yields null rather than throwing, so HasHashtableKey is needed to tell
			// a missing key from one stored with a null value.
			return ((Hashtable)param0)[param1];
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool AreStringsDifferent(object param0, object param1)
		{
			return (string)param0 != (string)param1;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int CompareStrings(object param0, object param1)
		{
			// string.Compare without options is culture-sensitive, not ordinal; null sorts before
			// any string and two nulls compare as 0. Only the sign of the result is meaningful.
			return string.Compare((string)param0, (string)param1);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetLoginInfo()
		{
			return Access.BrowserStartupHelper.ReadConfigValue();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ConcatStrings(object param0)
		{
			// Joins the elements in order with no separator; null elements count as empty, so {
			// "a", null, "b" } gives "ab".
			return string.Concat((string[])param0);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object FetchUrlStream(object param0, object param1)
		{
			return ((HttpHandler)param0).GetUrlStream((string)param1);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object FetchUrlText(object param0, object param1)
		{
			return ((HttpHandler)param0).GetUrl((string)param1);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool HasHttpError(object param0)
		{
			return ((HttpHandler)param0).Error;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetHttpErrorMessage(object param0)
		{
			return ((HttpHandler)param0).ErrorMsg;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetHttpHeaders(object param0)
		{
			return ((HttpHandler)param0).Headers;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetNameValue(object param0, object param1)
		{
			// Returns null for a missing name; a name added more than once returns its values
			// joined with commas, so "a" then "b" gives "a,b".
			return ((System.Collections.Specialized.NameValueCollection)param0)[(string)param1];
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object DecompressStream(object param0, object param1, bool param2)
		{
			return ((HttpHandler)param0).jieya_Stream((System.IO.StreamReader)param1, param2);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static long GetStreamLength(object param0)
		{
			// Stream.Length throws NotSupportedException on a stream that cannot seek.
			return ((System.IO.Stream)param0).Length;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object SplitText(object param0, object param1)
		{
			// With a null or empty separator array the text is split on white space. Adjacent
			// separators give empty entries, so "a,,b" split on ',' yields three parts with an
			// empty middle one.
			return ((string)param0).Split((char[])param1);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool HasHashtableKey(object param0, object param1)
		{
			return ((Hashtable)param0).ContainsKey(param1);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object DecodeUrlText(object param0)
		{
			// '+' decodes to a space and %XX sequences are read as UTF-8, so "a+b%2Cc" becomes "a
			// b,c".
			return HttpUtility.UrlDecode((string)param0);
		}

		/// <summary>
		/// The setter adds an absent key and overwrites a present one, so a duplicate key replaces
		/// the old value instead of throwing.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetHashtableValue(object param0, object param1, object param2)
		{
			((Hashtable)param0)[param1] = param2;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ReadTextLine(object param0)
		{
			// ReadLine strips the line terminator and returns null at end of input, which is the
			// signal that ends a read loop.
			return ((System.IO.TextReader)param0).ReadLine();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void LogDebugText(object param0)
		{
			DebugLogger.debug((string)param0);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void CloseTextReader(object param0)
		{
			((System.IO.TextReader)param0).Close();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object SelectRowsByFilter(object param0, object param1)
		{
			// The filter uses DataColumn expression syntax, e.g. "ID = 5". It returns an empty
			// array when nothing matches and skips rows marked Deleted; a malformed expression
			// throws.
			return ((DataTable)param0).Select((string)param1);
		}

		/// <summary>
		/// Creates a detached row with the table's schema; it belongs to the table only after
		/// AddDataRow, so its fields are filled in between with SetRowValue.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object CreateKeywordRow(object param0)
		{
			return ((ConsumeKeyWordDS.DataTable1DataTable)param0).NewDataTable1Row();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetRowValue(object param0, object param1, object param2)
		{
			((DataRow)param0)[(string)param1] = param2;
		}

		/// <summary>
		/// Adding a row that already belongs to a table throws ArgumentException, and a primary key
		/// clash throws ConstraintException, so each new row is added once.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AddDataRow(object param0, object param1)
		{
			((DataRowCollection)param0).Add((DataRow)param1);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool HasDataSetChanges(object param0)
		{
			// True while any row is Added, Modified or Deleted since the last
			// AcceptDataSetChanges.
			return ((DataSet)param0).HasChanges();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool IsWorkCancelled(object param0)
		{
			return ((AsyncCompletedEventArgs)param0).Cancelled;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetAsyncError(object param0)
		{
			return ((AsyncCompletedEventArgs)param0).Error;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetWorkResult(object param0)
		{
			// Reading Result rethrows a failure wrapped in TargetInvocationException and throws
			// InvalidOperationException after a cancel. For that reason IsWorkCancelled and
			// GetAsyncError have to be checked before this.
			return ((RunWorkerCompletedEventArgs)param0).Result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object EncodeUrlText(object param0)
		{
			// Encodes as UTF-8 and turns a space into '+', so "a b" becomes "a+b"; a null input
			// returns null.
			return HttpUtility.UrlEncode((string)param0);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ConcatThreeValues(object param0, object param1, object param2)
		{
			// Each value is converted with ToString and null counts as empty, so ("a", 5, null)
			// gives "a5".
			return string.Concat(param0, param1, param2);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool EndsWithText(object param0, object param1)
		{
			// EndsWith(string) compares using the current culture, not ordinally.
			return ((string)param0).EndsWith((string)param1);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetTextLength(object param0)
		{
			return ((string)param0).Length;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object RemoveTextFrom(object param0, int param1)
		{
			// Drops everything from the index to the end. Paired with GetTextLength it trims a
			// suffix: "abc," has length 4, and Remove(3) gives "abc". An index outside the string
			// throws ArgumentOutOfRangeException.
			return ((string)param0).Remove(param1);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static DialogResult ShowMessage(object param0)
		{
			return MessageBox.Show((string)param0);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetSelectedGridRows(object param0)
		{
			return ((DataGridView)param0).SelectedRows;
		}

		/// <summary>
		/// SelectedRows is a BaseCollection, so its count goes through this method rather than
		/// GetCollectionCount.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetGridCollectionCount(object param0)
		{
			return ((BaseCollection)param0).Count;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetItemEnabled(object param0, bool param1)
		{
			((ToolStripItem)param0).Enabled = param1;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetUserSettings()
		{
			return ApiFacade.SessionProvider.GetUserSettings();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetCurrentUserId()
		{
			return ResourceStrings.StringResources.GetEntryString02();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetKeywordData()
		{
			return RopeDataHub.Current2.GetKeywordData();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static DialogResult ShowMessageWithCaption(object param0, object param1)
		{
			return MessageBox.Show((string)param0, (string)param1);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object CreateTableRow(object param0)
		{
			return ((DataTable)param0).NewRow();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static float ParseFloatText(object param0)
		{
			// float.Parse follows the current culture. Where ',' marks decimals and '.' groups
			// digits, "1.5" parses as 15. Null throws ArgumentNullException and non-numeric text
			// throws FormatException.
			return float.Parse((string)param0);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetKeywordTextBox(object param0)
		{
			return ((KeyWordDS)param0).KeywordTB;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int ValidateInteger(object param0)
		{
			return CheckData.Check_Int(param0);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void ClearDataSet(object param0)
		{
			((DataSet)param0).Clear();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object BuildKeywordTable(object param0)
		{
			return BuildKeywordTb((string)param0);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void MergeDataSets(object param0, object param1)
		{
			((DataSet)param0).Merge((DataSet)param1);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetProgressValue(object param0)
		{
			return ((ToolStripProgressBar)param0).Value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int RoundToInt(double param0)
		{
			// Convert.ToInt32(double) rounds half to even, so 2.5 gives 2 and 3.5 gives 4; a value
			// outside the int range throws OverflowException.
			return Convert.ToInt32(param0);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetKeywordSource()
		{
			return RopeDataHub.Current2.GetKeywordSource();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetControlText(object param0, object param1)
		{
			((Control)param0).Text = (string)param1;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetEditRow(object param0, object param1)
		{
			((ConsumeKeyEditFrm)param0).DR = (DataRow)param1;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetEditTable(object param0, object param1)
		{
			((ConsumeKeyEditFrm)param0).DT = (DataTable)param1;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static DialogResult ShowFormDialog(object param0)
		{
			// ShowDialog blocks until the form closes and returns its DialogResult. A form shown
			// this way is hidden rather than disposed on close, so DisposeComponent is still
			// needed afterwards.
			return ((Form)param0).ShowDialog();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int FindBindingIndex(object param0, object param1, object param2)
		{
			// Returns the index of the first item whose named property equals the value, or -1
			// when none does, and that -1 must be checked before SetBindingPosition. An unknown
			// property name throws ArgumentException.
			return ((BindingSource)param0).Find((string)param1, param2);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetBindingPosition(object param0, int param1)
		{
			((BindingSource)param0).Position = param1;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetBindingCurrent(object param0)
		{
			// Current is the item at Position, or null when the list is empty; for a DataTable
			// source it is a DataRowView, not a DataRow.
			return ((BindingSource)param0).Current;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetSelectedRowByIndex(object param0, int param1)
		{
			return ((DataGridViewSelectedRowCollection)param0)[param1];
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetRowCells(object param0)
		{
			return ((DataGridViewRow)param0).Cells;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetCellByIndex(object param0, int param1)
		{
			return ((DataGridViewCellCollection)param0)[param1];
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetCellValue(object param0)
		{
			// An empty cell may hold null or DBNull.Value, so the value needs checking before a
			// cast.
			return ((DataGridViewCell)param0).Value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetKeywordRecords()
		{
			return RopeDataHub.Current2.GetKeywordRecords();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object FindKeywordRowById(object param0, int param1)
		{
			return ((ConsumeKeyWordDS.DataTable1DataTable)param0).FindByID(param1);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetKeywordLookup()
		{
			return RopeDataHub.Current2.GetKeywordLookup();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static DialogResult ShowMessageWithOptions(object param0, object param1, MessageBoxButtons param2, MessageBoxIcon param3)
		{
			// Returns the button the user pressed, e.g. DialogResult.Yes or DialogResult.No for a
			// YesNo box.
			return MessageBox.Show((string)param0, (string)param1, param2, param3);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetGridEnumerator(object param0)
		{
			return ((BaseCollection)param0).GetEnumerator();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void DeleteDataRow(object param0)
		{
			((DataRow)param0).Delete();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetKeywordRowSet()
		{
			return RopeDataHub.Current2.GetKeywordRowSet();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object SelectRowsSorted(object param0, object param1, object param2, DataViewRowState param3)
		{
			// The sort expression, e.g. "ID DESC", orders the result, and the DataViewRowState
			// picks which row versions are searched; Deleted, for instance, finds rows marked by
			// DeleteDataRow.
			return ((DataTable)param0).Select((string)param1, (string)param2, param3);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetKeywordChanges()
		{
			return RopeDataHub.Current2.GetKeywordChanges();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetTemplateStore()
		{
			return TemplateHolder.TemplateTexts.LocalizedText08();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void DisposeComponent(object param0)
		{
			((Component)param0).Dispose();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void CloseForm(object param0)
		{
			((Form)param0).Close();
		}
		#endregion
		#endregion
	}
}
