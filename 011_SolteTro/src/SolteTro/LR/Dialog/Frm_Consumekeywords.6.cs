/*
 * Provides static one-step helpers on the partial form class: most cast their object arguments to
 * a concrete type, make one library or member call, and return the result as object or as a bool,
 * int, long, float, Type or DialogResult. They reach Windows Forms controls and grids, DataSet and
 * DataTable rows, Hashtables and strings, a BackgroundWorker, NPOIHelper spreadsheet access,
 * wwHttp requests, and parameterless static methods on odd-named types. None stores anything in a
 * field of this class, so call order matters only where the wrapped library needs it, such as
 * adding a detached row or checking a worker's error before its result. A wrong argument type
 * throws InvalidCastException at the cast, and NoInlining keeps each helper as its own call.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Web;
using System.Windows.Forms;
using SolteTro.LR.DS;
using Zoos_Http;

namespace SolteTro.LR.Dialog
{
	public partial class Frm_Consumekeywords : Form
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void RunStartupHook()
		{
			lIgTqw9YD7OigPGcNpG.UfWGiQ97rBLThqJkvTn.qmvmUo1zU6X8l();
		}

		/// <summary>
		/// Returns whatever the named parameterless static method yields, typed as object so
		/// callers cast it themselves; the other GetSharedObject helpers follow the same pattern.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetSharedObjectA()
		{
			return hul4eVQ6XcE1Hgiqx58.cqhitEQiZo21CKuelwN.Qh8EjJb9nPX();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetControlFont(object control, object font)
		{
			((Control)control).Font = (Font)font;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object LookupValue(int id)
		{
			return TlHaFL9yCg577vljxk9.HO6sNE9JCEjPYwromIO.aL5MLndW48D(id);
		}

		/// <summary>
		/// Hashtable.Add throws ArgumentException when the key is already present and
		/// ArgumentNullException on a null key; SetHashtableValue overwrites instead of throwing.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void HashtableAdd(object table, object key, object value)
		{
			((Hashtable)table).Add(key, value);
		}

		/// <summary>
		/// Returns the list's own ImageCollection, so images passed to AddImage land in that
		/// ImageList.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetImageListImages(object imageList)
		{
			return ((ImageList)imageList).Images;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetResourceImage()
		{
			return Properties.Resources.srlQpCKJ8W;
		}

		/// <summary>
		/// Both operands are cast to string first; a null operand adds nothing, e.g. "ab" + null
		/// gives "ab", while a non-string argument fails at the cast.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ConcatTwo(object first, object second)
		{
			return (string)first + (string)second;
		}

		/// <summary>
		/// ResourceManager.GetObject returns null when no resource has that name, so a caller must
		/// handle null before using the result as an image.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetResourceObject(object manager, object name)
		{
			return ((ResourceManager)manager).GetObject((string)name);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AddImage(object images, object image)
		{
			((ImageList.ImageCollection)images).Add((Image)image);
		}

		/// <summary>
		/// Returns a fixed constant, so any branch on AlwaysTrue or AlwaysFalse takes the same path
		/// on every call.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool AlwaysTrue()
		{
			return true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool AlwaysFalse()
		{
			return false;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetControlEnabled(object control, bool enabled)
		{
			((Control)control).Enabled = enabled;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetSharedObjectB()
		{
			return hq9hqJLURYNJIw06SJ.XEr6JjEsqOQABkPjHD.hWQ6Z5OVHia();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetToolStripItemText(object item, object text)
		{
			((ToolStripItem)item).Text = (string)text;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetToolStripItemVisible(object item, bool visible)
		{
			((ToolStripItem)item).Visible = visible;
		}

		/// <summary>
		/// ToolStripProgressBar.Value throws ArgumentOutOfRangeException for a value outside
		/// Minimum..Maximum, so a computed percentage must be kept in range first.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetProgressValue(object progressBar, int value)
		{
			((ToolStripProgressBar)progressBar).Value = value;
		}

		/// <summary>
		/// Enabled true starts the Windows Forms timer and false stops it; its Tick event runs on
		/// the UI thread.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetTimerEnabled(object timer, bool enabled)
		{
			((System.Windows.Forms.Timer)timer).Enabled = enabled;
		}

		/// <summary>
		/// RunWorkerAsync throws InvalidOperationException while the worker is still busy, so a
		/// second start before RunWorkerCompleted fails.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void StartWorker(object worker)
		{
			((BackgroundWorker)worker).RunWorkerAsync();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ImportExcel(object fileName)
		{
			return NPOIHelper.Import((string)fileName);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetTableRows(object table)
		{
			return ((DataTable)table).Rows;
		}

		/// <summary>
		/// Accepts any InternalDataCollectionBase, which covers both the DataRowCollection from
		/// GetTableRows and the DataColumnCollection from GetTableColumns.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetCollectionCount(object collection)
		{
			return ((InternalDataCollectionBase)collection).Count;
		}

		/// <summary>
		/// Walk a collection by calling MoveNext before each GetEnumeratorCurrent; Current is
		/// undefined before the first MoveNext and after MoveNext returns false.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetCollectionEnumerator(object collection)
		{
			return ((InternalDataCollectionBase)collection).GetEnumerator();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetEnumeratorCurrent(object enumerator)
		{
			return ((IEnumerator)enumerator).Current;
		}

		/// <summary>
		/// A column name the table lacks throws ArgumentException; a database null comes back as
		/// DBNull.Value, not null.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetRowValueByName(object row, object columnName)
		{
			return ((DataRow)row)[(string)columnName];
		}

		/// <summary>
		/// Null counts as empty, so both null and "" return true.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool IsNullOrEmpty(object text)
		{
			return string.IsNullOrEmpty((string)text);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetDataTable1(object dataSet)
		{
			return ((ds_Consumekeywords)dataSet).DataTable1;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetRowItemArray(object row)
		{
			return ((DataRow)row).ItemArray;
		}

		/// <summary>
		/// Rows.Add(object[]) builds a row from the values in column order, adds it and returns it;
		/// more values than columns throws ArgumentException, so a source ItemArray must match the
		/// target layout.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object AddRowValues(object rows, object values)
		{
			return ((DataRowCollection)rows).Add((object[])values);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool MoveNext(object enumerator)
		{
			return ((IEnumerator)enumerator).MoveNext();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void DisposeObject(object disposable)
		{
			((IDisposable)disposable).Dispose();
		}

		/// <summary>
		/// AcceptChanges marks every row Unchanged and drops rows marked deleted, so
		/// DataSetHasChanges returns false right after.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AcceptDataSetChanges(object dataSet)
		{
			((DataSet)dataSet).AcceptChanges();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void LogException(object exception)
		{
			MyDeBug.debug((Exception)exception);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetExceptionMessage(object exception)
		{
			return ((Exception)exception).Message;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetSharedObjectC()
		{
			return QyjA58QQY2iJtrGCqJ7.IPpVSdQUPnQag05sLbY.wU5qp15yEV5();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetSaveFile(object helper, object fileName)
		{
			((NPOIHelper)helper).SaveFile = (string)fileName;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetTableColumns(object table)
		{
			return ((DataTable)table).Columns;
		}

		/// <summary>
		/// The index is zero-based; any index outside 0..Count-1 throws IndexOutOfRangeException,
		/// as with GetRowAt and GetRowValueAt.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetColumnAt(object columns, int index)
		{
			return ((DataColumnCollection)columns)[index];
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetColumnName(object column)
		{
			return ((DataColumn)column).ColumnName;
		}

		/// <summary>
		/// The value is cast to string, so numbers or DBNull from GetRowValueAt must be converted
		/// by the caller or the cast fails; sheet name, row and column pass unchanged to
		/// WriteToCell.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void WriteCell(object helper, object sheetName, int row, int col, object value)
		{
			((NPOIHelper)helper).WriteToCell((string)sheetName, row, col, (string)value);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetSharedObjectD()
		{
			return VTL8jyQxFyD31dWlOJi.h3DseLQpFAx85tMatWE.b1JSiJ5CBHP();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetRowAt(object rows, int index)
		{
			return ((DataRowCollection)rows)[index];
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetRowValueAt(object row, int index)
		{
			return ((DataRow)row)[index];
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SaveExcelFile(object helper)
		{
			((NPOIHelper)helper).SaveAsFile();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetSharedObjectE()
		{
			return QyjA58QQY2iJtrGCqJ7.IPpVSdQUPnQag05sLbY.Qp5qpIbcEJ5();
		}

		/// <summary>
		/// The string == operator compares by value, ordinal and case-sensitive: null == null is
		/// true and "A" == "a" is false.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool StringEquals(object left, object right)
		{
			return (string)left == (string)right;
		}

		/// <summary>
		/// Argument is the object given to RunWorkerAsync; StartWorker passes none, so after that
		/// call it is null.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetWorkArgument(object args)
		{
			return ((DoWorkEventArgs)args).Argument;
		}

		/// <summary>
		/// The Result set here inside DoWork is what GetWorkerResult later reads from the
		/// completion event arguments.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetWorkResult(object args, object result)
		{
			((DoWorkEventArgs)args).Result = result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetPostMode(object http, int value)
		{
			((wwHttp)http).PostMode = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetKeepAlive(object http, bool value)
		{
			((wwHttp)http).KeepAlive = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetPublicData()
		{
			return PublicData.Instance;
		}

		/// <summary>
		/// Key and value are cast to string, so any other value must be converted before it is
		/// added.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AddPostKey(object http, object key, object value)
		{
			((wwHttp)http).AddPostKey((string)key, (string)value);
		}

		/// <summary>
		/// Enumerating a Hashtable yields DictionaryEntry items in no defined order;
		/// GetHashtableValue returns null for a missing key rather than throwing.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetHashtableEnumerator(object table)
		{
			return ((Hashtable)table).GetEnumerator();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetHashtableValue(object table, object key)
		{
			return ((Hashtable)table)[key];
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool StringNotEquals(object left, object right)
		{
			return (string)left != (string)right;
		}

		/// <summary>
		/// string.Compare is culture-sensitive, sorts null before any string, and returns negative,
		/// zero or positive rather than a bool.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int CompareStrings(object left, object right)
		{
			return string.Compare((string)left, (string)right);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetSharedObjectF()
		{
			return hul4eVQ6XcE1Hgiqx58.cqhitEQiZo21CKuelwN.YHdEjeI1wyS();
		}

		/// <summary>
		/// string.Concat on an array treats null elements as empty, e.g. {"a", null, "b"} gives
		/// "ab"; a null array throws ArgumentNullException.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ConcatArray(object parts)
		{
			return string.Concat((string[])parts);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetUrlStream(object http, object url)
		{
			return ((wwHttp)http).GetUrlStream((string)url);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetUrl(object http, object url)
		{
			return ((wwHttp)http).GetUrl((string)url);
		}

		/// <summary>
		/// Error and ErrorMsg are read from the same wwHttp object that made the request.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool HasHttpError(object http)
		{
			return ((wwHttp)http).Error;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetHttpErrorMessage(object http)
		{
			return ((wwHttp)http).ErrorMsg;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetHttpHeaders(object http)
		{
			return ((wwHttp)http).Headers;
		}

		/// <summary>
		/// NameValueCollection returns null for an absent header and joins repeated values with
		/// commas.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetHeaderValue(object headers, object name)
		{
			return ((NameValueCollection)headers)[(string)name];
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object DecompressStream(object http, object reader, bool noz)
		{
			return ((wwHttp)http).jieya_Stream((StreamReader)reader, noz);
		}

		/// <summary>
		/// Stream.Length throws NotSupportedException when the stream cannot seek.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static long GetStreamLength(object stream)
		{
			return ((Stream)stream).Length;
		}

		/// <summary>
		/// Split keeps empty entries: "a=1&amp;&amp;b=2" split on '&amp;' gives "a=1", "" and
		/// "b=2", so callers see blank parts.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object SplitString(object text, object separators)
		{
			return ((string)text).Split((char[])separators);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool HashtableContainsKey(object table, object key)
		{
			return ((Hashtable)table).ContainsKey(key);
		}

		/// <summary>
		/// UrlDecode turns '+' into a space and %XX sequences into characters, e.g. "a%20b+c"
		/// becomes "a b c".
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object UrlDecode(object text)
		{
			return HttpUtility.UrlDecode((string)text);
		}

		/// <summary>
		/// Indexer assignment adds a missing key and overwrites an existing one, unlike
		/// HashtableAdd.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetHashtableValue(object table, object key, object value)
		{
			((Hashtable)table)[key] = value;
		}

		/// <summary>
		/// ReadLine strips the line terminator and returns null at end of input, the usual exit for
		/// a read loop.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ReadLine(object reader)
		{
			return ((TextReader)reader).ReadLine();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void LogMessage(object message)
		{
			MyDeBug.debug((string)message);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void CloseReader(object reader)
		{
			((TextReader)reader).Close();
		}

		/// <summary>
		/// Select returns a DataRow[] of matching rows, empty when none match; a malformed filter
		/// expression throws.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object SelectRows(object table, object filter)
		{
			return ((DataTable)table).Select((string)filter);
		}

		/// <summary>
		/// The new typed row stays detached until AddRow puts it into the table's Rows; its columns
		/// can be filled with SetRowValueByName in between.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object NewDataTable1Row(object table)
		{
			return ((ds_Consumekeywords.DataTable1DataTable)table).NewDataTable1Row();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetRowValueByName(object row, object columnName, object value)
		{
			((DataRow)row)[(string)columnName] = value;
		}

		/// <summary>
		/// Adding a row that already belongs to a table throws ArgumentException, as does a
		/// constraint violation such as a duplicate primary key.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AddRow(object rows, object row)
		{
			((DataRowCollection)rows).Add((DataRow)row);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool DataSetHasChanges(object dataSet)
		{
			return ((DataSet)dataSet).HasChanges();
		}

		/// <summary>
		/// Check Cancelled and Error before calling GetWorkerResult, because reading
		/// RunWorkerCompletedEventArgs.Result throws when either is set.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool IsCancelled(object args)
		{
			return ((AsyncCompletedEventArgs)args).Cancelled;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetAsyncError(object args)
		{
			return ((AsyncCompletedEventArgs)args).Error;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetWorkerResult(object args)
		{
			return ((RunWorkerCompletedEventArgs)args).Result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Type GetTypeFromHandle(RuntimeTypeHandle handle)
		{
			return Type.GetTypeFromHandle(handle);
		}

		/// <summary>
		/// UrlEncode writes spaces as '+' and unsafe characters as %XX so a value can travel as a
		/// form or query field.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object UrlEncode(object text)
		{
			return HttpUtility.UrlEncode((string)text);
		}

		/// <summary>
		/// This object overload calls ToString on each argument and treats null as empty, so
		/// non-string arguments are accepted.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ConcatThree(object first, object second, object third)
		{
			return string.Concat(first, second, third);
		}

		/// <summary>
		/// With GetStringLength and RemoveFrom this can strip a trailing separator: "a,b," ends
		/// with ",", its length is 4, and Remove(3) gives "a,b".
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool StringEndsWith(object text, object suffix)
		{
			return ((string)text).EndsWith((string)suffix);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetStringLength(object text)
		{
			return ((string)text).Length;
		}

		/// <summary>
		/// Remove keeps the characters before startIndex; a negative index or one past the length
		/// throws ArgumentOutOfRangeException.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object RemoveFrom(object text, int startIndex)
		{
			return ((string)text).Remove(startIndex);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static DialogResult ShowMessage(object text)
		{
			return MessageBox.Show((string)text);
		}

		/// <summary>
		/// SelectedRows holds only fully selected rows; GetBaseCollectionCount counts them and
		/// GetSelectedRowAt indexes into them.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetSelectedRows(object grid)
		{
			return ((DataGridView)grid).SelectedRows;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetBaseCollectionCount(object collection)
		{
			return ((BaseCollection)collection).Count;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetToolStripItemEnabled(object item, bool enabled)
		{
			((ToolStripItem)item).Enabled = enabled;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetSharedObjectG()
		{
			return VTL8jyQxFyD31dWlOJi.h3DseLQpFAx85tMatWE.CdHSRcuONKn();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetSharedObjectH()
		{
			return hq9hqJLURYNJIw06SJ.XEr6JjEsqOQABkPjHD.Fyn6ZapNY6q();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetSharedObjectI()
		{
			return zAJtpNlS3GcLEUvq5A.UgFOtqO7WOEgUi7g4o.LSvVtwLUM0();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static DialogResult ShowMessageWithCaption(object text, object caption)
		{
			return MessageBox.Show((string)text, (string)caption);
		}

		/// <summary>
		/// NewRow gives a row with the table's columns and defaults but does not add it to Rows.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object NewTableRow(object table)
		{
			return ((DataTable)table).NewRow();
		}

		/// <summary>
		/// float.Parse uses the current culture, so "1.5" fails where the decimal separator is a
		/// comma; bad text throws FormatException and null throws ArgumentNullException.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static float ParseFloat(object text)
		{
			return float.Parse((string)text);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetKeywordTable(object dataSet)
		{
			return ((KeywordDS)dataSet).KeywordTB;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int CheckInt(object value)
		{
			return CheckData.Check_Int(value);
		}

		/// <summary>
		/// Clear removes every row from every table while keeping the schema.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void ClearDataSet(object dataSet)
		{
			((DataSet)dataSet).Clear();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object CallBuildKeywordTb(object text)
		{
			return BuildKeywordTb((string)text);
		}

		/// <summary>
		/// Merge copies source rows into the target, matching tables by name and updating rows with
		/// the same primary key where one is defined.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void MergeDataSet(object target, object source)
		{
			((DataSet)target).Merge((DataSet)source);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetProgressValue(object progressBar)
		{
			return ((ToolStripProgressBar)progressBar).Value;
		}

		/// <summary>
		/// Convert.ToInt32 rounds to nearest with ties to even, so 2.5 gives 2 and 3.5 gives 4;
		/// out-of-range values throw OverflowException.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int ToInt32(double value)
		{
			return Convert.ToInt32(value);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetSharedObjectJ()
		{
			return zAJtpNlS3GcLEUvq5A.UgFOtqO7WOEgUi7g4o.zF5VeEI89u();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetControlText(object control, object text)
		{
			((Control)control).Text = (string)text;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetEditRow(object form, object row)
		{
			((Frm_ConsumeKeyEdit)form).DR = (DataRow)row;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetEditTable(object form, object table)
		{
			((Frm_ConsumeKeyEdit)form).DT = (DataTable)table;
		}

		/// <summary>
		/// ShowDialog blocks until the form closes and returns the DialogResult it was closed with.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static DialogResult ShowFormDialog(object form)
		{
			return ((Form)form).ShowDialog();
		}

		/// <summary>
		/// Find returns the index of the first item whose property equals the key, or -1 when none
		/// does; that index can then feed SetBindingPosition before GetBindingCurrent reads the
		/// item.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int FindInBindingSource(object bindingSource, object propertyName, object key)
		{
			return ((BindingSource)bindingSource).Find((string)propertyName, key);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetBindingPosition(object bindingSource, int position)
		{
			((BindingSource)bindingSource).Position = position;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetBindingCurrent(object bindingSource)
		{
			return ((BindingSource)bindingSource).Current;
		}

		/// <summary>
		/// Reading a grid cell chains selected rows, row, Cells, cell and Value; Value can be null
		/// or DBNull for an empty cell.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetSelectedRowAt(object rows, int index)
		{
			return ((DataGridViewSelectedRowCollection)rows)[index];
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetRowCells(object row)
		{
			return ((DataGridViewRow)row).Cells;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetCellAt(object cells, int index)
		{
			return ((DataGridViewCellCollection)cells)[index];
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetCellValue(object cell)
		{
			return ((DataGridViewCell)cell).Value;
		}
	}
}
