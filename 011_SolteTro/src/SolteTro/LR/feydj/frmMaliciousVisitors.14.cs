/*
 * Static one-line wrappers that take loosely typed object arguments, cast them to a concrete type
 * and forward to a single framework or project member. They let the form's other code reach grids,
 * datasets, SQLite commands, files, timers and background workers through uniform object-typed
 * signatures. The wrappers share no state, and any required order comes from the wrapped objects:
 * for example, a reader must be advanced before values are read, and EnterLock is paired with
 * ExitLock. An argument of the wrong runtime type fails with InvalidCastException at the cast
 * inside the wrapper.
 */
using System;
using System.IO;
using System.Collections;
using System.Windows.Forms;
using System.Runtime.CompilerServices;

namespace SolteTro.LR.feydj
{
	public partial class frmMaliciousVisitors : Form
	{
		/// <summary>
		/// NoInlining keeps each wrapper as a real call rather than letting the JIT fold it into
		/// the caller. All five arguments are cast to string, so a null passes through as null, but
		/// any non-string value throws before InsertDatesToLocalDB runs.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object CallInsertDatesToLocalDB(object a, object b, object c, object d, object e)
		{
			return InsertDatesToLocalDB((string)a, (string)b, (string)c, (string)d, (string)e);
		}
		/// <summary>
		/// string.Concat treats a null operand as empty, so ConcatTwo(null, "x") yields "x".
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ConcatTwo(object a, object b)
		{
			return string.Concat((string)a, (string)b);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void WriteDebug(object a)
		{
			MyDeBug.debug((string)a);
		}
		/// <summary>
		/// A null argument survives the cast, so Close is then called on null and throws
		/// NullReferenceException.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void CloseReader(object a)
		{
			((TextReader)a).Close();
		}
		/// <summary>
		/// Returns the grid's live row collection, which GetGridRowCount and GetGridRow then read.
		/// When the grid allows user-added rows, Count includes the blank new-row placeholder.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetGridRows(object a)
		{
			return ((DataGridView)a).Rows;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetGridRowCount(object a)
		{
			return ((DataGridViewRowCollection)a).Count;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetBaseCollectionCount(object a)
		{
			return ((BaseCollection)a).Count;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetHelperSaveFile(object a, object b)
		{
			((NPOIHelper)a).SaveFile = (string)b;
		}
		/// <summary>
		/// The index is zero-based in collection order, not display order. An index outside
		/// 0..Count-1 throws ArgumentOutOfRangeException.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetGridColumn(object a, int b)
		{
			return ((DataGridViewColumnCollection)a)[b];
		}
		/// <summary>
		/// DataGridViewBand is the shared base of rows and columns, so the same wrapper works for
		/// either; SetBandVisible below is its setter counterpart.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool GetBandVisible(object a)
		{
			return ((DataGridViewBand)a).Visible;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetColumnHeaderText(object a)
		{
			return ((DataGridViewColumn)a).HeaderText;
		}
		/// <summary>
		/// Row and column indexes and both strings are handed to the helper unchanged, so any range
		/// checking happens inside NPOIHelper.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void WriteHelperCell(object a, object b, int row, int col, object c)
		{
			((NPOIHelper)a).WriteToCell((string)b, row, col, (string)c);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetHelperDefaultColumnWidth(object a, object b, int width)
		{
			((NPOIHelper)a).SetDefaultColumnWidth((string)b, width);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetColumnDataPropertyName(object a)
		{
			return ((DataGridViewColumn)a).DataPropertyName;
		}
		/// <summary>
		/// Indexing the row collection returns an unshared row, so reading rows one by one in a
		/// loop unshares each of them.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetGridRow(object a, int b)
		{
			return ((DataGridViewRowCollection)a)[b];
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetRowCells(object a)
		{
			return ((DataGridViewRow)a).Cells;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetCell(object a, int b)
		{
			return ((DataGridViewCellCollection)a)[b];
		}
		/// <summary>
		/// FormattedValue is the display form after the cell style's formatting is applied, so it
		/// can differ from the stored Value, for example a date shown in a set format.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetCellFormattedValue(object a)
		{
			return ((DataGridViewCell)a).FormattedValue;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SaveHelperFile(object a)
		{
			((NPOIHelper)a).SaveAsFile();
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetExceptionMessage(object a)
		{
			return ((Exception)a).Message;
		}
		/// <summary>
		/// UseWaitCursor also applies to the control's child controls.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetUseWaitCursor(object a, bool b)
		{
			((Control)a).UseWaitCursor = b;
		}
		/// <summary>
		/// Read Cancelled and Error before touching the result, because the completion arguments
		/// raise an exception from Result when either is set.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool IsCancelled(object a)
		{
			return ((System.ComponentModel.AsyncCompletedEventArgs)a).Cancelled;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetAsyncError(object a)
		{
			return ((System.ComponentModel.AsyncCompletedEventArgs)a).Error;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static DialogResult ShowMessage(object a)
		{
			return MessageBox.Show((string)a);
		}
		/// <summary>
		/// Reading Result throws InvalidOperationException if the work was cancelled and
		/// TargetInvocationException if it faulted, which is why IsCancelled and GetAsyncError come
		/// first.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetWorkerResult(object a)
		{
			return ((System.ComponentModel.RunWorkerCompletedEventArgs)a).Result;
		}
		/// <summary>
		/// Clear empties the rows of every table but keeps the schema, so ClearDataSet followed by
		/// MergeDataSet replaces the contents with the second set's rows.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void ClearDataSet(object a)
		{
			((System.Data.DataSet)a).Clear();
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void MergeDataSet(object a, object b)
		{
			((System.Data.DataSet)a).Merge((System.Data.DataSet)b);
		}
		/// <summary>
		/// The comparison is culture-sensitive and returns negative, zero or positive; a null sorts
		/// before any string.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int CompareStrings(object a, object b)
		{
			return string.Compare((string)a, (string)b);
		}
		/// <summary>
		/// Returns whatever the static member yields, typed as object, for the caller to cast.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetStoredObject1()
		{
			return VTL8jyQxFyD31dWlOJi.h3DseLQpFAx85tMatWE.b1JSiJ5CBHP();
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool IsNullOrEmpty(object a)
		{
			return string.IsNullOrEmpty((string)a);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetStoredObject2()
		{
			return KZK18UQeJseKtpCT9Fk.VWL2u5QuV8dWFeFiTkP.UswSJT4w6Ag();
		}
		/// <summary>
		/// Contains tests keys only, and a null key throws ArgumentNullException.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool HashtableContains(object a, object b)
		{
			return ((Hashtable)a).Contains(b);
		}
		/// <summary>
		/// Add throws ArgumentException on a duplicate key, whereas HashtableSet below adds or
		/// overwrites, so the two are not interchangeable.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void HashtableAdd(object a, object b, object c)
		{
			((Hashtable)a).Add(b, c);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void HashtableSet(object a, object b, object c)
		{
			((Hashtable)a)[b] = c;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetHistoryTable(object a)
		{
			return ((SolteTro.LR.DS.HistoryCacheDS)a).DataTable1;
		}
		/// <summary>
		/// The typed FindBycid lookup uses the table's primary key and returns null when no row
		/// matches, so callers must test for null before using the row.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object FindHistoryRowByCid(object a, object b)
		{
			return ((SolteTro.LR.DS.HistoryCacheDS.DataTable1DataTable)a).FindBycid((string)b);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetControlEnabled(object a, bool b)
		{
			((Control)a).Enabled = b;
		}
		/// <summary>
		/// Delete removes an Added row at once but only marks an Unchanged or Modified row as
		/// Deleted; the row disappears when changes are accepted.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void DeleteDataRow(object a)
		{
			((System.Data.DataRow)a).Delete();
		}
		/// <summary>
		/// The six strings fill the columns in table order. A value set that repeats an existing
		/// cid key, the column that FindBycid searches, throws ConstraintException.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object AddHistoryRow(object a, object b, object c, object d, object e, object f, object g)
		{
			return ((SolteTro.LR.DS.HistoryCacheDS.DataTable1DataTable)a).AddDataTable1Row((string)b, (string)c, (string)d, (string)e, (string)f, (string)g);
		}
		/// <summary>
		/// Returns -1 when no tab is selected.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetTabSelectedIndex(object a)
		{
			return ((TabControl)a).SelectedIndex;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetStoredObject3()
		{
			return E49k0V9LkAeYe4yhCdj.MefKKT9EnX3sT2kPFMR.fVCMuZA62Kx();
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object CallSaveDatesToLocalDB(object a)
		{
			return SaveDatesToLocalDB((Stream)a);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetStoredObject4()
		{
			return kWeRUuG7gx08jj6CXoU.feEbPiGmQ1nRisK9sFv.ypeMg90Lj2r();
		}
		/// <summary>
		/// Current is null when the bound list is empty.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetBindingCurrent(object a)
		{
			return ((BindingSource)a).Current;
		}
		/// <summary>
		/// Returns -1 when nothing is selected.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetComboSelectedIndex(object a)
		{
			return ((ToolStripComboBox)a).SelectedIndex;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetGongjiTable(object a)
		{
			return ((ds_gongji)a).tb_gongji;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static long CheckLong(object a)
		{
			return CheckData.Check_Long(a);
		}
		/// <summary>
		/// Same lookup contract as FindHistoryRowByCid: a null result means no row has that id.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object FindGongjiRowById(object a, long id)
		{
			return ((ds_gongji.tb_gongjiDataTable)a).FindByid(id);
		}
		/// <summary>
		/// An unknown column name throws ArgumentException, and a value of the wrong type for the
		/// column throws at assignment.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetRowValue(object a, object b, object c)
		{
			((System.Data.DataRow)a)[(string)b] = c;
		}
		/// <summary>
		/// AcceptChanges sets rows to Unchanged and physically removes rows marked Deleted.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AcceptTableChanges(object a)
		{
			((System.Data.DataTable)a).AcceptChanges();
		}
		/// <summary>
		/// An empty cell comes back as DBNull.Value, not null. Reading a row already marked Deleted
		/// throws DeletedRowInaccessibleException.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetRowValue(object a, object b)
		{
			return ((System.Data.DataRow)a)[(string)b];
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetStoredObject5()
		{
			return VTL8jyQxFyD31dWlOJi.h3DseLQpFAx85tMatWE.CdHSRcuONKn();
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetToolStripItemText(object a, object b)
		{
			((ToolStripItem)a).Text = (string)b;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool GetTimerEnabled(object a)
		{
			return ((Timer)a).Enabled;
		}
		/// <summary>
		/// Setting true starts the timer and false stops it, so there is no separate start or stop
		/// call.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetTimerEnabled(object a, bool b)
		{
			((Timer)a).Enabled = b;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetStoredObject6()
		{
			return kWeRUuG7gx08jj6CXoU.feEbPiGmQ1nRisK9sFv.ixjMgx1XFv0();
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetStoredObject7()
		{
			return kWeRUuG7gx08jj6CXoU.feEbPiGmQ1nRisK9sFv.IEDMgYeR4HE();
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static DialogResult ShowMessageWithCaption(object a, object b)
		{
			return MessageBox.Show((string)a, (string)b);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AcceptDataSetChanges(object a)
		{
			((System.Data.DataSet)a).AcceptChanges();
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void CallDeleteCid(object a)
		{
			DeleteCid((string)a);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void CallDeleteIP(object a)
		{
			DeleteIP((string)a);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetStoredObject8()
		{
			return kWeRUuG7gx08jj6CXoU.feEbPiGmQ1nRisK9sFv.LZZM8B11FRg();
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object CallGetRowByip(object a)
		{
			return GetRowByip((string)a);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetTableRows(object a)
		{
			return ((System.Data.DataTable)a).Rows;
		}
		/// <summary>
		/// ItemArray builds a fresh array of the row's values. Passing it to AddRowValues copies a
		/// row into another table, provided the column order matches.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetItemArray(object a)
		{
			return ((System.Data.DataRow)a).ItemArray;
		}
		/// <summary>
		/// Values are matched to columns by position. More values than columns throws
		/// ArgumentException, and missing trailing values take column defaults.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object AddRowValues(object a, object b)
		{
			return ((System.Data.DataRowCollection)a).Add((object[])b);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object CallGetRowBycid(object a)
		{
			return GetRowBycid((string)a);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetStoredObject9()
		{
			return kWeRUuG7gx08jj6CXoU.feEbPiGmQ1nRisK9sFv.cvXM8eeAEOs();
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetStoredObject10()
		{
			return kWeRUuG7gx08jj6CXoU.feEbPiGmQ1nRisK9sFv.GBUM8Ys9Nr9();
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetStoredObject11()
		{
			return kWeRUuG7gx08jj6CXoU.feEbPiGmQ1nRisK9sFv.fWAM8AQollp();
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetToolStripItemEnabled(object a, bool b)
		{
			((ToolStripItem)a).Enabled = b;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetProgressValue(object a)
		{
			return ((ToolStripProgressBar)a).Value;
		}
		/// <summary>
		/// Convert.ToInt32 rounds to the nearest integer with ties to even: 42.5 becomes 42 and
		/// 43.5 becomes 44. A value beyond the Int32 range throws OverflowException.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int ToInt32(double a)
		{
			return Convert.ToInt32(a);
		}
		/// <summary>
		/// The value must lie between the bar's Minimum and Maximum, or ArgumentOutOfRangeException
		/// is thrown; a rounded percentage from ToInt32 fits a 0..100 bar.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetProgressValue(object a, int b)
		{
			((ToolStripProgressBar)a).Value = b;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetBandVisible(object a, bool b)
		{
			((DataGridViewBand)a).Visible = b;
		}
		/// <summary>
		/// RunWorkerAsync throws InvalidOperationException on a busy worker, so this check belongs
		/// before RunWorker or RunWorkerWithArgument.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool IsWorkerBusy(object a)
		{
			return ((System.ComponentModel.BackgroundWorker)a).IsBusy;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetStoredObject12()
		{
			return kWeRUuG7gx08jj6CXoU.feEbPiGmQ1nRisK9sFv.n5SM8pZllEK();
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void RunWorker(object a)
		{
			((System.ComponentModel.BackgroundWorker)a).RunWorkerAsync();
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object CallGetFile(bool createfile)
		{
			return GetFile(createfile);
		}
		/// <summary>
		/// Paired with ExitLock, which calls the matching LockFlagExit on the same class.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void EnterLock()
		{
			LockfeydjClass.LockFlagEnter();
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ResolveValue(object a)
		{
			return hul4eVQ6XcE1Hgiqx58.cqhitEQiZo21CKuelwN.PboEjXRkwCt(a);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void OpenConnection(object a)
		{
			((System.Data.Common.DbConnection)a).Open();
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetCommandText(object a, object b)
		{
			((System.Data.Common.DbCommand)a).CommandText = (string)b;
		}
		/// <summary>
		/// Returns the number of rows the statement affected.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int ExecuteCommandNonQuery(object a)
		{
			return ((System.Data.Common.DbCommand)a).ExecuteNonQuery();
		}
		/// <summary>
		/// Returns the first column of the first row, or null when the query yields no rows.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ExecuteCommandScalar(object a)
		{
			return ((System.Data.Common.DbCommand)a).ExecuteScalar();
		}
		/// <summary>
		/// The connection must already be open. Work done under the transaction takes effect only
		/// at CommitTransaction.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object BeginConnectionTransaction(object a)
		{
			return ((System.Data.SQLite.SQLiteConnection)a).BeginTransaction();
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetCommandParameters(object a)
		{
			return ((System.Data.SQLite.SQLiteCommand)a).Parameters;
		}
		/// <summary>
		/// Returns the zero-based position the parameter took in the collection.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int AddParameter(object a, object b)
		{
			return ((System.Data.SQLite.SQLiteParameterCollection)a).Add((System.Data.SQLite.SQLiteParameter)b);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetUtf8Encoding()
		{
			return System.Text.Encoding.UTF8;
		}
		/// <summary>
		/// Turns '+' into a space and decodes %XX escapes, so "a%20b+c" becomes "a b c".
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object UrlDecodeText(object a)
		{
			return System.Web.HttpUtility.UrlDecode((string)a);
		}
		/// <summary>
		/// A null value and DBNull.Value are distinct here; the provider decides how null is bound.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetParameterValue(object a, object b)
		{
			((System.Data.Common.DbParameter)a).Value = b;
		}
		/// <summary>
		/// Returns null at end of input, which is the signal for a line-reading loop to stop.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ReadTextLine(object a)
		{
			return ((System.IO.TextReader)a).ReadLine();
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void CommitTransaction(object a)
		{
			((System.Data.Common.DbTransaction)a).Commit();
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void ExitLock()
		{
			LockfeydjClass.LockFlagExit();
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetBindingSort(object a)
		{
			return ((BindingSource)a).Sort;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetStoredObject13()
		{
			return kWeRUuG7gx08jj6CXoU.feEbPiGmQ1nRisK9sFv.mG5Mgccaw9o();
		}
		/// <summary>
		/// The argument reaches the worker's DoWork handler through DoWorkEventArgs.Argument.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void RunWorkerWithArgument(object a, object b)
		{
			((System.ComponentModel.BackgroundWorker)a).RunWorkerAsync(b);
		}
		/// <summary>
		/// The second argument must be an object array. "{0}-{1}" with {"a","b"} gives "a-b", while
		/// a placeholder index past the array length throws FormatException.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object FormatText(object a, object b)
		{
			return string.Format((string)a, (object[])b);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ExecuteCommandReader(object a)
		{
			return ((System.Data.SQLite.SQLiteCommand)a).ExecuteReader();
		}
		/// <summary>
		/// The new row carries the table's schema but stays detached until AddDataRow adds it.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object NewTableRow(object a)
		{
			return ((System.Data.DataTable)a).NewRow();
		}
		/// <summary>
		/// The ordinal is zero-based, and SQL NULL comes back as DBNull.Value.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetReaderValue(object a, int b)
		{
			return ((System.Data.Common.DbDataReader)a)[b];
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetRowValueAt(object a, int b, object c)
		{
			((System.Data.DataRow)a)[b] = c;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetTableColumns(object a)
		{
			return ((System.Data.DataTable)a).Columns;
		}
		/// <summary>
		/// InternalDataCollectionBase is the common base of the row and column collections, so the
		/// same count wrapper serves both.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetDataCollectionCount(object a)
		{
			return ((System.Data.InternalDataCollectionBase)a).Count;
		}
		/// <summary>
		/// The row must come from this table's NewRow and still be detached, otherwise Add throws
		/// ArgumentException.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AddDataRow(object a, object b)
		{
			((System.Data.DataRowCollection)a).Add((System.Data.DataRow)b);
		}
		/// <summary>
		/// Read must be called once before the first value is read. It returns false when no rows
		/// remain, including for an empty result.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool ReadNextRecord(object a)
		{
			return ((System.Data.Common.DbDataReader)a).Read();
		}
		/// <summary>
		/// String inequality compares contents ordinally, not references; null and "" count as
		/// different.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool StringsDiffer(object a, object b)
		{
			return (string)a != (string)b;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetSpecialFolderPath(Environment.SpecialFolder a)
		{
			return Environment.GetFolderPath(a);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetStoredObject14()
		{
			return cPqeB7G2FEW87nw8qba.qqIPyCGf6McHQKtGddS.tN6EVEavcNH();
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ConcatFour(object a, object b, object c, object d)
		{
			return string.Concat((string)a, (string)b, (string)c, (string)d);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool DirectoryExists(object a)
		{
			return Directory.Exists((string)a);
		}
		/// <summary>
		/// CreateDirectory also creates missing parent folders and does nothing if the folder
		/// already exists, so the DirectoryExists check is not required for correctness.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object CreateFolder(object a)
		{
			return Directory.CreateDirectory((string)a);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetWebsiteId(object a)
		{
			return ((SolteTro.LR.Properties.Settings)a).websiteid;
		}
		/// <summary>
		/// Returns false rather than throwing for a null, empty or invalid path.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool FileExists(object a)
		{
			return File.Exists((string)a);
		}
	}
}
