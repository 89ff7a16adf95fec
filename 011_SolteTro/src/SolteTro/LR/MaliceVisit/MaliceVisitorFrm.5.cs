/*
 * Thin static adapters for the rest of the form: each takes loosely typed object arguments, casts
 * them to the concrete type (HTTP handler, string, WinForms control, grid, DataSet, SQLite
 * command, spreadsheet helper) and makes one call or property access. Because every cast is
 * unchecked, a wrong argument type throws InvalidCastException, and a null argument usually
 * surfaces as a NullReferenceException on the member access. No state is held here, so any
 * ordering rules come from the wrapped objects. For example, a connection must be opened before
 * commands run or a transaction begins, and a busy worker must not be started again.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.IO;
using SolteTro.LR.DS;
using System.Data.SQLite;
using Newtonsoft.Json;
using System.Collections.Specialized;
using Zoos_Http;
using System.Threading;
using C1.C1Zip;
using System.Security.Cryptography;

namespace SolteTro.LR.MaliceVisit
{
    public partial class MaliceVisitorFrm : Form
    {
        internal static bool CompressStreams(object a, object b)
        {
            return ZipClass.CompressStream((Stream)a, (Stream)b);
        }

        internal static bool PostZipFile(object a, object b, object c)
        {
            return ((HttpHandler)a).AddPostZipFile((string)b, (Stream)c);
        }

        internal static object CreateClientStore()
        {
            return CoreHelpers.CommonHelper.ReadConfigValue();
        }

        /// <summary>
        /// string.Concat treats null elements as empty, so ConcatThreeStrings("a", null, "c")
        /// yields "ac" rather than throwing, unlike the member-access wrappers.
        /// </summary>
        internal static object ConcatThreeStrings(object a, object b, object c)
        {
            return string.Concat(new string[]
            {
                (string)a,
                (string)b,
                (string)c
            });
        }

        internal static object FetchUrl(object a, object b)
        {
            return ((HttpHandler)a).GetUrl((string)b);
        }

        /// <summary>
        /// Reads the handler's Error flag, so it is meaningful only after a request call such as
        /// FetchUrl or FetchUrlStream has been made on the same handler instance.
        /// </summary>
        internal static bool HasHttpError(object a)
        {
            return ((HttpHandler)a).Error;
        }

        internal static object GetHttpErrorMessage(object a)
        {
            return ((HttpHandler)a).ErrorMsg;
        }

        /// <summary>
        /// The two DateTime bounds are passed through unchanged along with the other arguments; any
        /// swapping or validation of the range is left to BuildReport.
        /// </summary>
        internal static object QueryByDateRange(object a, object b, object c, DateTime d, DateTime e, object g)
        {
            return CodeLookup.ReportBuilder.BuildReport(a, b, c, d, e, g);
        }

        /// <summary>
        /// The single-string StartsWith overload compares with the current culture, not ordinally,
        /// and throws ArgumentNullException when the prefix is null.
        /// </summary>
        internal static bool StringStartsWith(object a, object b)
        {
            return ((string)a).StartsWith((string)b);
        }

        internal static object GetDefaultCursor()
        {
            return Cursors.Default;
        }

        internal static void SetControlCursor(object a, object b)
        {
            ((Control)a).Cursor = (Cursor)b;
        }

        internal static void AddPostKeyValue(object a, object b, object c)
        {
            ((HttpHandler)a).AddPostKey((string)b, (string)c);
        }

        internal static bool StringEndsWith(object a, object b)
        {
            return ((string)a).EndsWith((string)b);
        }

        internal static object FetchUrlStream(object a, object b)
        {
            return ((HttpHandler)a).GetUrlStream((string)b);
        }

        internal static object GetHttpHeaders(object a)
        {
            return ((HttpHandler)a).Headers;
        }

        /// <summary>
        /// The NameValueCollection indexer returns null for a missing key, and for a key added
        /// several times it returns the values joined by commas.
        /// </summary>
        internal static object ReadNameValue(object a, object b)
        {
            return ((NameValueCollection)a)[(string)b];
        }

        /// <summary>
        /// The StreamReader and the noz flag are forwarded to the handler's jieya_Stream unchanged;
        /// what noz selects is decided there.
        /// </summary>
        internal static object DecompressStream(object a, object b, bool noz)
        {
            return ((HttpHandler)a).jieya_Stream((StreamReader)b, noz);
        }

        /// <summary>
        /// Stream.Length throws NotSupportedException on streams that cannot seek, such as many
        /// network response streams, so it suits file or memory streams.
        /// </summary>
        internal static long GetStreamLength(object a)
        {
            return ((Stream)a).Length;
        }

        internal static object InsertDatesRecord(object a, object b, object c, object d, object e)
        {
            return MaliceVisitorFrm.InsertDatesToLocalDB((string)a, (string)b, (string)c, (string)d, (string)e);
        }

        /// <summary>
        /// Like ConcatThreeStrings, a null part becomes empty: ConcatTwoStrings(null, "x") returns
        /// "x".
        /// </summary>
        internal static object ConcatTwoStrings(object a, object b)
        {
            return string.Concat(new string[]
            {
                (string)a,
                (string)b
            });
        }

        internal static void LogDebug(object a)
        {
            DebugLogger.debug((string)a);
        }

        internal static void CloseReader(object a)
        {
            ((TextReader)a).Close();
        }

        internal static object GetGridRows(object a)
        {
            return ((DataGridView)a).Rows;
        }

        internal static int GetRowCount(object a)
        {
            return ((DataGridViewRowCollection)a).Count;
        }

        /// <summary>
        /// Accepts any BaseCollection-derived collection, for example a BindingsCollection, and
        /// returns its element count.
        /// </summary>
        internal static int GetCollectionCount2(object a)
        {
            return ((BaseCollection)a).Count;
        }

        internal static void SetSaveFilePath(object a, object b)
        {
            ((NPOIHelper)a).SaveFile = (string)b;
        }

        /// <summary>
        /// Index-based lookup, so an index outside 0 to Count-1 throws ArgumentOutOfRangeException;
        /// the same holds for GetGridRow and GetCellAt.
        /// </summary>
        internal static object GetGridColumn(object a, int b)
        {
            return ((DataGridViewColumnCollection)a)[b];
        }

        /// <summary>
        /// Works for rows and columns alike because both derive from DataGridViewBand, and
        /// SetBandVisible is its setter counterpart.
        /// </summary>
        internal static bool IsBandVisible(object a)
        {
            return ((DataGridViewBand)a).Visible;
        }

        internal static object GetColumnHeaderText(object a)
        {
            return ((DataGridViewColumn)a).HeaderText;
        }

        internal static void WriteCellValue(object a, object b, int row, int col, object c)
        {
            ((NPOIHelper)a).WriteToCell((string)b, row, col, (string)c);
        }

        internal static void SetDefaultColumnWidth(object a, object b, int width)
        {
            ((NPOIHelper)a).SetDefaultColumnWidth((string)b, width);
        }

        /// <summary>
        /// DataPropertyName is the bound data field behind the column, which can differ from the
        /// caption returned by GetColumnHeaderText.
        /// </summary>
        internal static object GetColumnDataField(object a)
        {
            return ((DataGridViewColumn)a).DataPropertyName;
        }

        internal static object GetGridRow(object a, int b)
        {
            return ((DataGridViewRowCollection)a)[b];
        }

        internal static object GetRowCells(object a)
        {
            return ((DataGridViewRow)a).Cells;
        }

        internal static object GetCellAt(object a, int b)
        {
            return ((DataGridViewCellCollection)a)[b];
        }

        /// <summary>
        /// FormattedValue is the cell's display value after its format is applied, so a spreadsheet
        /// export gets what the user sees rather than the raw stored value.
        /// </summary>
        internal static object GetCellFormattedValue(object a)
        {
            return ((DataGridViewCell)a).FormattedValue;
        }

        internal static void SaveWorkbookAsFile(object a)
        {
            ((NPOIHelper)a).SaveAsFile();
        }

        internal static object GetExceptionMessage(object a)
        {
            return ((Exception)a).Message;
        }

        internal static void SetUseWaitCursor(object a, bool b)
        {
            ((Control)a).UseWaitCursor = b;
        }

        /// <summary>
        /// Cancelled and Error come from completion event args; when Cancelled is true, reading
        /// Result in GetWorkerResult throws InvalidOperationException.
        /// </summary>
        internal static bool IsOperationCancelled(object a)
        {
            return ((AsyncCompletedEventArgs)a).Cancelled;
        }

        internal static object GetCompletionError(object a)
        {
            return ((AsyncCompletedEventArgs)a).Error;
        }

        internal static DialogResult ShowMessage(object a)
        {
            return MessageBox.Show((string)a);
        }

        internal static object GetWorkerResult(object a)
        {
            return ((RunWorkerCompletedEventArgs)a).Result;
        }

        internal static void ClearDataSet(object a)
        {
            ((DataSet)a).Clear();
        }

        /// <summary>
        /// Merge copies the other DataSet's rows into this one, matching rows by primary key where
        /// tables define one; calling ClearDataSet first replaces the content instead of
        /// accumulating it.
        /// </summary>
        internal static void MergeDataSet(object a, object b)
        {
            ((DataSet)a).Merge((DataSet)b);
        }

        /// <summary>
        /// Culture-sensitive comparison that returns a negative, zero or positive number; a null
        /// string sorts before any non-null string, so Compare(null, "a") is negative.
        /// </summary>
        internal static int CompareStrings(object a, object b)
        {
            return string.Compare((string)a, (string)b);
        }

        internal static object GetLocalSetting()
        {
            return ApiFacade.SessionProvider.GetLocalSetting();
        }

        internal static bool IsEmptyString(object a)
        {
            return string.IsNullOrEmpty((string)a);
        }

        internal static object GetCurrentSession()
        {
            return AccountDataHelper.SessionInfo.LocalizedString422550();
        }

        /// <summary>
        /// Hashtable.Contains checks keys only, and a null key throws ArgumentNullException.
        /// </summary>
        internal static bool HashtableContainsKey(object a, object b)
        {
            return ((Hashtable)a).Contains(b);
        }

        /// <summary>
        /// Add throws ArgumentException when the key already exists, whereas HashtableSetItem
        /// overwrites the existing value, so a caller uses the setter for updates or checks
        /// HashtableContainsKey first.
        /// </summary>
        internal static void HashtableAdd(object a, object b, object c)
        {
            ((Hashtable)a).Add(b, c);
        }

        internal static void HashtableSetItem(object a, object b, object c)
        {
            ((Hashtable)a)[b] = c;
        }

        internal static object GetHistoryTable(object a)
        {
            return ((HistoryCacheDS)a).DataTable1;
        }

        /// <summary>
        /// Typed DataSet primary-key lookup on the cid column, which returns null when no row
        /// matches, so callers need a null check before using the row.
        /// </summary>
        internal static object FindHistoryByCid(object a, object b)
        {
            return ((HistoryCacheDS.DataTable1DataTable)a).FindBycid((string)b);
        }

        internal static void SetControlEnabled(object a, bool b)
        {
            ((Control)a).Enabled = b;
        }

        /// <summary>
        /// Delete on a newly added row removes it at once; on an existing row it only marks it
        /// Deleted until AcceptChanges runs, and reading its fields in between throws.
        /// </summary>
        internal static void DeleteDataRow(object a)
        {
            ((DataRow)a).Delete();
        }

        /// <summary>
        /// The first argument is the format string and the second its only argument, so
        /// FormatText2("id={0}", 5) yields "id=5"; a placeholder of {1} or higher throws
        /// FormatException.
        /// </summary>
        internal static object FormatText2(object a, object b)
        {
            return string.Format((string)a, b);
        }

        /// <summary>
        /// A null separator is treated as empty, while a null array throws ArgumentNullException;
        /// Join(",", new[]{"a","b"}) gives "a,b".
        /// </summary>
        internal static object JoinStrings(object a, object b)
        {
            return string.Join((string)a, (string[])b);
        }

        internal static object CheckStringValue(object a)
        {
            return CheckData.Check_String(a);
        }

        internal static object AddHistoryRow(object a, object b, object c, object d, object e, object g, object h)
        {
            // The six strings are passed positionally, so the argument order must match the column
            // order of the typed AddDataTable1Row method.
            return ((HistoryCacheDS.DataTable1DataTable)a).AddDataTable1Row((string)b, (string)c, (string)d, (string)e, (string)g, (string)h);
        }

        internal static int GetSelectedTabIndex(object a)
        {
            return ((TabControl)a).SelectedIndex;
        }

        internal static object LoadAttackData()
        {
            return DataServices.AttackCache.Load();
        }

        internal static object SaveDatesFromStream(object a)
        {
            return SaveDatesToLocalDB((Stream)a);
        }

        internal static object GetDefaultHistory()
        {
            return AttackServices.AttackQueries.GetDefaultHistory();
        }

        internal static object GetCurrentBindingItem(object a)
        {
            return ((BindingSource)a).Current;
        }

        internal static int GetComboSelectedIndex(object a)
        {
            return ((ToolStripComboBox)a).SelectedIndex;
        }

        internal static object GetGongjiTable(object a)
        {
            return ((AttackDS)a).tb_gongji;
        }

        internal static long CheckLongValue(object a)
        {
            return CheckData.Check_Long(a);
        }

        /// <summary>
        /// Looks up by the long id primary key, usually after CheckLongValue has converted a
        /// loosely typed value, and yields null when no row has that id.
        /// </summary>
        internal static object FindGongjiById(object a, long id)
        {
            return ((AttackDS.tb_gongjiDataTable)a).FindByid(id);
        }

        /// <summary>
        /// A column name that is not in the table throws ArgumentException, and assigning to a row
        /// marked Deleted throws as well.
        /// </summary>
        internal static void SetDataRowValue(object a, object b, object c)
        {
            ((DataRow)a)[(string)b] = c;
        }

        /// <summary>
        /// AcceptChanges commits pending edits, turns Deleted rows into removals and resets every
        /// row to Unchanged, so any later change tracking starts from this point.
        /// </summary>
        internal static void AcceptTableChanges(object a)
        {
            ((System.Data.DataTable)a).AcceptChanges();
        }

        internal static object GetDataRowValue(object a, object b)
        {
            return ((DataRow)a)[(string)b];
        }

        internal static object LoadLocalSettings()
        {
            return ApiFacade.SessionProvider.LoadLocalSettings();
        }

        internal static void SetToolStripText(object a, object b)
        {
            ((ToolStripItem)a).Text = (string)b;
        }

        internal static bool IsTimerEnabled(object a)
        {
            return ((System.Windows.Forms.Timer)a).Enabled;
        }

        internal static void SetTimerEnabled(object a, bool b)
        {
            ((System.Windows.Forms.Timer)a).Enabled = b;
        }

        internal static object LoadPendingList()
        {
            return AttackServices.AttackQueries.LoadPendingList();
        }

        internal static object LoadRecentItems()
        {
            return AttackServices.AttackQueries.LoadRecentItems();
        }

        internal static DialogResult ShowMessageWithCaption(object a, object b)
        {
            return MessageBox.Show((string)a, (string)b);
        }

        internal static void AcceptDataSetChanges(object a)
        {
            ((DataSet)a).AcceptChanges();
        }

        internal static void DeleteCidRecord(object a)
        {
            MaliceVisitorFrm.DeleteCid((string)a);
        }

        internal static void DeleteIpRecord(object a)
        {
            MaliceVisitorFrm.DeleteIP((string)a);
        }

        internal static object LoadSavedItems()
        {
            return AttackServices.AttackQueries.LoadSavedItems();
        }

        internal static object GetRowByIp(object a)
        {
            return MaliceVisitorFrm.GetRowByip((string)a);
        }

        internal static object GetTableRows(object a)
        {
            return ((System.Data.DataTable)a).Rows;
        }

        internal static object GetRowItemArray(object a)
        {
            return ((DataRow)a).ItemArray;
        }

        /// <summary>
        /// Builds a new row from the values in column order; an array longer than the column count
        /// throws, and missing trailing values take column defaults.
        /// </summary>
        internal static object AddRowItems(object a, object b)
        {
            return ((DataRowCollection)a).Add((object[])b);
        }

        internal static object GetRowByCid(object a)
        {
            return MaliceVisitorFrm.GetRowBycid((string)a);
        }

        internal static object LoadPendingItems()
        {
            return AttackServices.AttackQueries.LoadPendingItems();
        }

        internal static object LoadBlockedItems()
        {
            return AttackServices.AttackQueries.LoadBlockedItems();
        }

        internal static object LoadFilterItems()
        {
            return AttackServices.AttackQueries.LoadFilterItems();
        }

        internal static void SetToolStripEnabled(object a, bool b)
        {
            ((ToolStripItem)a).Enabled = b;
        }

        internal static int GetProgressValue(object a)
        {
            return ((ToolStripProgressBar)a).Value;
        }

        /// <summary>
        /// Convert.ToInt32 rounds half to even, so 2.5 becomes 2 and 3.5 becomes 4, and values
        /// beyond the Int32 range throw OverflowException.
        /// </summary>
        internal static int RoundToInt(double a)
        {
            return Convert.ToInt32(a);
        }

        /// <summary>
        /// The value must lie between the bar's Minimum and Maximum or ArgumentOutOfRangeException
        /// is thrown, so a computed percentage needs clamping before it gets here.
        /// </summary>
        internal static void SetProgressValue(object a, int b)
        {
            ((ToolStripProgressBar)a).Value = b;
        }

        internal static void SetBandVisible(object a, bool b)
        {
            ((DataGridViewBand)a).Visible = b;
        }

        internal static bool IsWorkerBusy(object a)
        {
            return ((BackgroundWorker)a).IsBusy;
        }

        internal static object LoadWorkerItems()
        {
            return AttackServices.AttackQueries.LoadWorkerItems();
        }

        /// <summary>
        /// RunWorkerAsync throws InvalidOperationException while the worker is still running, which
        /// is why IsWorkerBusy exists to be checked first.
        /// </summary>
        internal static void StartWorker(object a)
        {
            ((BackgroundWorker)a).RunWorkerAsync();
        }

        internal static object GetOrCreateFile(bool createfile)
        {
            return MaliceVisitorFrm.GetFile(createfile);
        }

        internal static void EnterLock()
        {
            LockMaliceVisitClass.LockFlagEnter();
        }

        internal static object LoadByKey(object a)
        {
            return CoreHelpers.CommonHelper.ResolveFileName(a);
        }

        /// <summary>
        /// The connection must be opened before RunNonQuery, RunScalarQuery or
        /// BeginSqliteTransaction are used on commands bound to it.
        /// </summary>
        internal static void OpenConnection(object a)
        {
            ((System.Data.Common.DbConnection)a).Open();
        }

        internal static void SetCommandText(object a, object b)
        {
            ((System.Data.Common.DbCommand)a).CommandText = (string)b;
        }

        internal static int RunNonQuery(object a)
        {
            return ((System.Data.Common.DbCommand)a).ExecuteNonQuery();
        }

        /// <summary>
        /// ExecuteScalar returns only the first column of the first row: null when there are no
        /// rows, and DBNull.Value when that cell is SQL NULL.
        /// </summary>
        internal static object RunScalarQuery(object a)
        {
            return ((System.Data.Common.DbCommand)a).ExecuteScalar();
        }

        internal static object BeginSqliteTransaction(object a)
        {
            return ((SQLiteConnection)a).BeginTransaction();
        }

        internal static object GetCommandParameters(object a)
        {
            return ((SQLiteCommand)a).Parameters;
        }

        /// <summary>
        /// Returns the index at which the parameter was placed in the command's collection; the
        /// value can be set before or after through SetParameterValue.
        /// </summary>
        internal static int AddCommandParameter(object a, object b)
        {
            return ((SQLiteParameterCollection)a).Add((SQLiteParameter)b);
        }

        internal static object GetUtf8Encoding()
        {
            return Encoding.UTF8;
        }

        /// <summary>
        /// Decodes as UTF-8, turning "+" and "%20" into spaces, so "a%2Bb+c" becomes "a+b c"; a
        /// null input gives null.
        /// </summary>
        internal static object DecodeUrl(object a)
        {
            return System.Web.HttpUtility.UrlDecode((string)a);
        }

        internal static void SetParameterValue(object a, object b)
        {
            ((System.Data.Common.DbParameter)a).Value = b;
        }

        /// <summary>
        /// ReadLine returns null at end of input, which is the signal that ends a read loop, and
        /// the reader is later released through CloseReader.
        /// </summary>
        internal static object ReadNextLine(object a)
        {
            return ((System.IO.TextReader)a).ReadLine();
        }
    }
}
