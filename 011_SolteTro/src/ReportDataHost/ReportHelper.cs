/*
 * Gives the rest of the class one static entry point for each string, collection, file, database,
 * message box and typed DataSet operation it needs. Most methods take object arguments, cast them
 * to the concrete type and make a single call, so a wrong runtime type throws
 * InvalidCastException, and a null target of an instance call throws NullReferenceException. The
 * methods share no state. Call order matters in a few places: rows are created, filled and then
 * added; enumerators are advanced before being read; a view is sorted before it is copied. Every
 * method is marked NoInlining, so the JIT keeps it as a separate call.
 */
using System;
using System.Runtime.CompilerServices;

namespace ReportDataHost {
    internal partial class ReportHelper {
        /// <summary>
        /// Uses an ordinal, case-sensitive comparison, so "Key" does not contain "key"; a null
        /// value throws ArgumentNullException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool StringContains(object text, object value) => ((string)text).Contains((string)value);
        /// <summary>
        /// Pattern is a regular expression and the replacement may use group references such as $1;
        /// for example "a1b2" with pattern "\\d" and an empty replacement gives "ab". An invalid
        /// pattern throws ArgumentException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object RegexReplace(object input, object pattern, object replacement) {
            return System.Text.RegularExpressions.Regex.Replace((string)input, (string)pattern, (string)replacement);
        }
        /// <summary>
        /// Removes whitespace from both ends only; inner spaces stay, so "  a b " becomes "a b".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object StringTrim(object text) => ((string)text).Trim();
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int StringLength(object text) => ((string)text).Length;
        /// <summary>
        /// Throws ArgumentOutOfRangeException unless startIndex + length is at most the text
        /// length; for "keyword" (7 chars), start 2 and length 3 give "ywo".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object SubstringRange(object text, int startIndex, int length) => ((string)text).Substring(startIndex, length);
        /// <summary>
        /// Looks up a row by the table's key column and returns it as object; callers cast it back
        /// to the row type.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object FindKeywordbyselfByKeyword(object table, object keyword) => ((global::SolteTro.LR.DS.EffectDS.keywordbyselfDataTable)table).FindBykeyword((string)keyword);
        /// <summary>
        /// Instance Equals throws when text is null, unlike StringOperatorEquals below, which
        /// compares two nulls as equal; both are ordinal and case-sensitive.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool StringEquals(object text, object value) => ((string)text).Equals((string)value);
        /// <summary>
        /// Takes the shared base of DataRowCollection, DataColumnCollection and the other
        /// System.Data collections, so one helper counts rows or columns alike.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int DataCollectionCount(object collection) => ((System.Data.InternalDataCollectionBase)collection).Count;
        /// <summary>
        /// Returns the table's own default view, so a sort set on it through SetDataViewSort
        /// affects later reads of that view too.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDataTableDefaultView(object table) => ((System.Data.DataTable)table).DefaultView;
        /// <summary>
        /// Sort text names columns with optional ASC or DESC, such as "uv DESC, pv"; an unknown
        /// column name throws.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetDataViewSort(object view, object sort) => ((System.Data.DataView)view).Sort = (string)sort;
        /// <summary>
        /// Copies the rows visible in the view, in the view's current sort order, into a new
        /// DataTable; sort first, then call this to get a sorted copy.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object DataViewToTable(object view) => ((System.Data.DataView)view).ToTable();
        /// <summary>
        /// Removes every row but keeps the columns, so the table can be refilled with the same
        /// schema.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ClearDataTable(object table) => ((System.Data.DataTable)table).Clear();
        /// <summary>
        /// Returns an enumerator positioned before the first item; EnumeratorMoveNext must return
        /// true before GetEnumeratorCurrent gives a valid item.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDataCollectionEnumerator(object collection) => ((System.Data.InternalDataCollectionBase)collection).GetEnumerator();
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetEnumeratorCurrent(object enumerator) => ((System.Collections.IEnumerator)enumerator).Current;
        /// <summary>
        /// Returns false once the items are exhausted; changing the collection while enumerating
        /// invalidates the enumerator.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool EnumeratorMoveNext(object enumerator) => ((System.Collections.IEnumerator)enumerator).MoveNext();
        /// <summary>
        /// Index is zero-based and must be below the row count, or ArgumentOutOfRangeException is
        /// thrown.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDataRowAt(object rows, int index) => ((System.Data.DataRowCollection)rows)[index];
        /// <summary>
        /// Removes the given row from the keyword table; the row must belong to that table.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void RemoveKeywordbyselfRow(object table, object row) => ((global::SolteTro.LR.DS.EffectDS.keywordbyselfDataTable)table).RemovekeywordbyselfRow((global::SolteTro.LR.DS.EffectDS.keywordbyselfRow)row);
        /// <summary>
        /// Uses the string operator, so null is allowed on either side: null != "" is true and null
        /// != null is false.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool StringOperatorNotEquals(object left, object right) {
            return (string)left != (string)right;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool StringOperatorEquals(object left, object right) {
            return (string)left == (string)right;
        }
        /// <summary>
        /// Typed DataSet accessors like this one only return the named table; they do not fill or
        /// copy it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetEffectTracks(object dataSet) => ((global::SolteTro.LR.DS.EffectDS)dataSet).tracks1;
        /// <summary>
        /// With RemoveEmptyEntries, "a,,b" split on ',' gives ["a","b"]; with None it gives
        /// ["a","","b"]. Any character in the separator array splits.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object StringSplit(object text, object separator, System.StringSplitOptions options) => ((string)text).Split((char[])separator, options);
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetOperatorChatCountInvite(object dataSet) => ((global::SolteTro.LR.DS.OperatorChatDS)dataSet).countinvite;
        /// <summary>
        /// Finds the row whose key column equals oname; the key match is done by the table's own
        /// lookup.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object FindCountInviteByOname(object table, object oname) => ((global::SolteTro.LR.DS.OperatorChatDS.countinviteDataTable)table).FindByoname((string)oname);
        /// <summary>
        /// The string overload compares by the current culture and returns -1 when value is absent;
        /// an empty value returns 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int StringIndexOf(object text, object value) => ((string)text).IndexOf((string)value);
        /// <summary>
        /// Removes count characters starting at startIndex; "report.csv" with start 6 and count 4
        /// gives "report". The range must fit inside the text.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object StringRemove(object text, int startIndex, int count) => ((string)text).Remove(startIndex, count);
        /// <summary>
        /// Searches from startIndex onward for the first of any listed character and returns its
        /// absolute index, or -1 if none is found.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int StringIndexOfAny(object text, object anyOf, int startIndex) => ((string)text).IndexOfAny((char[])anyOf, startIndex);
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSearchTable(object dataSet) => ((global::SolteTro.LR.DS.SearchDS)dataSet).SearchTB;
        /// <summary>
        /// Looks up a search row by its url key; the url must match exactly as stored.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object FindSearchTableByUrl(object table, object url) => ((global::SolteTro.LR.DS.SearchDS.SearchTBDataTable)table).FindByurl((string)url);
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSearchKeyWordsTable(object dataSet) => ((global::SolteTro.LR.PriteTra.SearchKeyWordsDS)dataSet).SearchKeyWordsTB;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object FindSearchKeyWordsByUrl(object table, object url) => ((global::SolteTro.LR.PriteTra.SearchKeyWordsDS.SearchKeyWordsTBDataTable)table).FindByurl((string)url);
        /// <summary>
        /// String concatenation treats a null part as empty, so ("a", null, "c") gives "ac" rather
        /// than throwing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ConcatThreeStrings(object first, object second, object third) {
            return (string)first + (string)second + (string)third;
        }
        /// <summary>
        /// Returns false instead of throwing for a null, empty or malformed path, a missing file,
        /// or a file the process cannot read.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool FileExists(object path) {
            return System.IO.File.Exists((string)path);
        }
        /// <summary>
        /// On .NET Framework this is the system ANSI code page; on .NET Core and later it is UTF-8,
        /// so files read with it decode differently between runtimes.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDefaultEncoding() {
            return System.Text.Encoding.Default;
        }
        /// <summary>
        /// Returns the next line without its line terminator, or null at end of input; a final line
        /// with no terminator is still returned.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ReadTextLine(object reader) => ((System.IO.TextReader)reader).ReadLine();
        /// <summary>
        /// Returns the zero-based index at which the value was appended, which equals the previous
        /// count.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int AddToArrayList(object list, object value) => ((System.Collections.ArrayList)list).Add(value);
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetKeywords(object dataSet) => ((global::SolteTro.LR.DS.KeyWordsCompareDS)dataSet).Keywords;
        /// <summary>
        /// Creates a detached row with the table's schema; it is not part of the table until
        /// AddDataRow puts it into the table's Rows.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object CreateKeywordsRow(object table) => ((global::SolteTro.LR.DS.KeyWordsCompareDS.KeywordsDataTable)table).NewKeywordsRow();
        /// <summary>
        /// Compares with Equals, so strings match by value; returns -1 when absent and the first
        /// index when duplicated.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int ArrayListIndexOf(object list, object value) => ((System.Collections.ArrayList)list).IndexOf(value);
        /// <summary>
        /// Forwards the value to the shared CheckData conversion and returns its double unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double CheckDataDouble(object value) {
            return global::SolteTro.CheckData.Check_Double(value);
        }
        /// <summary>
        /// The row must come from the same table's new-row method and not already be in a table;
        /// otherwise ArgumentException is thrown. Add it after setting its values, so that key or
        /// constraint checks see the final data.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddDataRow(object rows, object row) => ((System.Data.DataRowCollection)rows).Add((System.Data.DataRow)row);
        /// <summary>
        /// Returns the next character code without consuming it, or -1 at end of input, so a loop
        /// can test Peek() &gt;= 0 before calling ReadTextLine.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int PeekTextChar(object reader) => ((System.IO.TextReader)reader).Peek();
        /// <summary>
        /// Closing the reader also closes the stream beneath it for the standard readers.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void CloseTextReader(object reader) => ((System.IO.TextReader)reader).Close();
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void CloseStream(object stream) => ((System.IO.Stream)stream).Close();
        /// <summary>
        /// Shows a modal box and blocks the calling thread until the user closes it; the result is
        /// OK for this button set.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static System.Windows.Forms.DialogResult ShowMessageBoxWithTitle(object text, object caption) {
            return System.Windows.Forms.MessageBox.Show((string)text, (string)caption);
        }
        /// <summary>
        /// Passes the text to the JAP decoder and returns its string result.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object DecodeJap(object text) {
            return global::SolteTro.LR.JAP.JAPDecode((string)text);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object FindKeywordsByKeyword(object table, object keyword) => ((global::SolteTro.LR.DS.KeyWordsCompareDS.KeywordsDataTable)table).FindBykeyword((string)keyword);
        /// <summary>
        /// Parses with the current culture, so "1,5" can mean 1.5 or 15 depending on the machine;
        /// bad text throws FormatException and null throws ArgumentNullException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double ParseDouble(object text) {
            return double.Parse((string)text);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static System.Windows.Forms.DialogResult ShowMessage(object text) {
            return System.Windows.Forms.MessageBox.Show((string)text);
        }
        /// <summary>
        /// Replaces every occurrence, ordinal and case-sensitive; an empty oldValue throws
        /// ArgumentException and a null newValue deletes the matches.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object StringReplace(object text, object oldValue, object newValue) => ((string)text).Replace((string)oldValue, (string)newValue);
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int ArrayListCount(object list) => ((System.Collections.ArrayList)list).Count;
        /// <summary>
        /// Second keywords table of the same compare DataSet, paired with CreateKeywords1Row and
        /// FindKeywords1ByKeyword below.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetKeywords1(object dataSet) => ((global::SolteTro.LR.DS.KeyWordsCompareDS)dataSet).Keywords1;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object CreateKeywords1Row(object table) => ((global::SolteTro.LR.DS.KeyWordsCompareDS.Keywords1DataTable)table).NewKeywords1Row();
        /// <summary>
        /// Returns whatever domain string the CheckData helper derives from the url.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDomain(object url) {
            return global::SolteTro.CheckData.Getdomain((string)url);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object FindKeywords1ByKeyword(object table, object keyword) => ((global::SolteTro.LR.DS.KeyWordsCompareDS.Keywords1DataTable)table).FindBykeyword((string)keyword);
        /// <summary>
        /// Null gives 0; a string is parsed with the current culture; DBNull throws
        /// InvalidCastException, so database values need a null check first.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double ConvertToDouble(object value) {
            return System.Convert.ToDouble(value);
        }
        /// <summary>
        /// Converting a double to double returns the same value.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double ConvertDoubleToDouble(double value) {
            return System.Convert.ToDouble(value);
        }
        /// <summary>
        /// Fractions round to the nearest even integer: 2.5 gives 2 and 3.5 gives 4; null gives 0
        /// and values outside the int range throw OverflowException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int ConvertToInt32(object value) {
            return System.Convert.ToInt32(value);
        }
        /// <summary>
        /// Converting an int to int returns the same value.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int ConvertIntToInt32(int value) {
            return System.Convert.ToInt32(value);
        }
        /// <summary>
        /// True when any table holds added, modified or deleted rows since the last AcceptChanges.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool DataSetHasChanges(object dataSet) => ((System.Data.DataSet)dataSet).HasChanges();
        /// <summary>
        /// Hands the value to ReadCsvToDataTable and returns its result unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object PassThroughObject(object value) {
            return ReadCsvToDataTable(value);
        }
        /// <summary>
        /// Rows after the index shift down by one, so removing inside a forward index loop skips
        /// the next row; looping from the last index down keeps the indices valid.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void RemoveDataRowAt(object rows, int index) => ((System.Data.DataRowCollection)rows).RemoveAt(index);
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSearchWords(object dataSet) => ((global::SolteTro.LR.DS.KeyWordsCompareDS)dataSet).SearchWords;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object FindSearchWordsBySearchWord(object table, object searchWord) => ((global::SolteTro.LR.DS.KeyWordsCompareDS.SearchWordsDataTable)table).FindBysearchword((string)searchWord);
        /// <summary>
        /// Commits pending edits: added and modified rows become unchanged and deleted rows are
        /// dropped, so DataSetHasChanges then reports no change for this table.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AcceptDataTableChanges(object table) => ((System.Data.DataTable)table).AcceptChanges();
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSougouSingleKeywords(object dataSet) => ((global::SolteTro.LR.DS.KeyWordsCompareDS)dataSet).Keyword_Sougou_single;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object CreateSougouSingleKeywordRow(object table) => ((global::SolteTro.LR.DS.KeyWordsCompareDS.Keyword_Sougou_singleDataTable)table).NewKeyword_Sougou_singleRow();
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object FindSougouSingleByKeyword(object table, object keyword) => ((global::SolteTro.LR.DS.KeyWordsCompareDS.Keyword_Sougou_singleDataTable)table).FindBykeyword((string)keyword);
        /// <summary>
        /// Formats with the current culture; for example 42 gives "42".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ConvertIntToString(int value) {
            return System.Convert.ToString(value);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSougouMultipleKeywords(object dataSet) => ((global::SolteTro.LR.DS.KeyWordsCompareDS)dataSet).Keyword_Sougou_multiple;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object FindSougouMultipleByKeyword(object table, object keyword) => ((global::SolteTro.LR.DS.KeyWordsCompareDS.Keyword_Sougou_multipleDataTable)table).FindBykeyword((string)keyword);
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object CreateSougouMultipleKeywordRow(object table) => ((global::SolteTro.LR.DS.KeyWordsCompareDS.Keyword_Sougou_multipleDataTable)table).NewKeyword_Sougou_multipleRow();
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object Get360SingleKeywords(object dataSet) => ((global::SolteTro.LR.DS.KeyWordsCompareDS)dataSet).Keyword_360_single;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object Create360SingleKeywordRow(object table) => ((global::SolteTro.LR.DS.KeyWordsCompareDS.Keyword_360_singleDataTable)table).NewKeyword_360_singleRow();
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object Find360SingleByKeyword(object table, object keyword) => ((global::SolteTro.LR.DS.KeyWordsCompareDS.Keyword_360_singleDataTable)table).FindBykeyword((string)keyword);
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object Get360MultipleKeywords(object dataSet) => ((global::SolteTro.LR.DS.KeyWordsCompareDS)dataSet).Keyword_360_multiple;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object Find360MultipleByKeyword(object table, object keyword) => ((global::SolteTro.LR.DS.KeyWordsCompareDS.Keyword_360_multipleDataTable)table).FindBykeyword((string)keyword);
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object Create360MultipleKeywordRow(object table) => ((global::SolteTro.LR.DS.KeyWordsCompareDS.Keyword_360_multipleDataTable)table).NewKeyword_360_multipleRow();
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetShenMaSingleKeywords(object dataSet) => ((global::SolteTro.LR.DS.KeyWordsCompareDS)dataSet).Keyword_ShenMa_single;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object FindShenMaSingleByKeyword(object table, object keyword) => ((global::SolteTro.LR.DS.KeyWordsCompareDS.Keyword_ShenMa_singleDataTable)table).FindBykeyword((string)keyword);
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object CreateShenMaSingleKeywordRow(object table) => ((global::SolteTro.LR.DS.KeyWordsCompareDS.Keyword_ShenMa_singleDataTable)table).NewKeyword_ShenMa_singleRow();
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetShenMaMultipleKeywords(object dataSet) => ((global::SolteTro.LR.DS.KeyWordsCompareDS)dataSet).Keyword_ShenMa_multiple;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object FindShenMaMultipleByKeyword(object table, object keyword) => ((global::SolteTro.LR.DS.KeyWordsCompareDS.Keyword_ShenMa_multipleDataTable)table).FindBykeyword((string)keyword);
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object CreateShenMaMultipleKeywordRow(object table) => ((global::SolteTro.LR.DS.KeyWordsCompareDS.Keyword_ShenMa_multipleDataTable)table).NewKeyword_ShenMa_multipleRow();
        /// <summary>
        /// Gives the column collection used by AddDataColumn; the Count of this collection is the
        /// next free column index.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDataTableColumns(object table) => ((System.Data.DataTable)table).Columns;
        /// <summary>
        /// A column name already in the table throws DuplicateNameException, and a column owned by
        /// another table throws ArgumentException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddDataColumn(object columns, object column) => ((System.Data.DataColumnCollection)columns).Add((System.Data.DataColumn)column);
        /// <summary>
        /// Builds a detached row with the table's current columns, so add all columns first; fill
        /// it with SetDataRowValue, then add it with AddDataRow.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object CreateDataRow(object table) => ((System.Data.DataTable)table).NewRow();
        /// <summary>
        /// Column index is zero-based in column order; a value that cannot convert to the column's
        /// type throws ArgumentException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetDataRowValue(object row, int columnIndex, object value) => ((System.Data.DataRow)row)[columnIndex] = value;
        /// <summary>
        /// Gives the full path of the containing directory, without the file name.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetFileDirectoryName(object fileInfo) => ((System.IO.FileInfo)fileInfo).DirectoryName;
        /// <summary>
        /// Gives the last path segment only; for a file this includes its extension, such as
        /// "log.txt".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetFileSystemName(object info) => ((System.IO.FileSystemInfo)info).Name;
        /// <summary>
        /// Fills or creates the table named srcTable and returns the count of rows added or
        /// refreshed; a closed connection is opened for the fill and closed again.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int FillDataSetFromAdapter(object adapter, object dataSet, object srcTable) => ((System.Data.Common.DbDataAdapter)adapter).Fill((System.Data.DataSet)dataSet, (string)srcTable);
        /// <summary>
        /// Closing an already closed connection does nothing, so this can run in cleanup paths.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void CloseDbConnection(object connection) => ((System.Data.Common.DbConnection)connection).Close();
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSearchAreaTable(object dataSet) => ((global::SolteTro.LR.PriteTra.SearchAreaDS)dataSet)._SearchAreaTB;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object FindSearchAreaByUrl(object table, object url) => ((global::SolteTro.LR.PriteTra.SearchAreaDS.SearchAreaTBDataTable)table).FindByurl((string)url);
        /// <summary>
        /// A null part is treated as empty, as in ConcatThreeStrings.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ConcatFourStrings(object first, object second, object third, object fourth) {
            return (string)first + (string)second + (string)third + (string)fourth;
        }
        /// <summary>
        /// A startIndex equal to the length gives an empty string; a larger one throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object SubstringFrom(object text, int startIndex) => ((string)text).Substring(startIndex);
        /// <summary>
        /// The string overload compares by the current culture and is case-sensitive.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool StringEndsWith(object text, object value) => ((string)text).EndsWith((string)value);
        /// <summary>
        /// Strips only the listed characters from the start; "//a/" with '/' gives "a/". A null or
        /// empty array trims whitespace instead.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object StringTrimStart(object text, object trimChars) => ((string)text).TrimStart((char[])trimChars);
        /// <summary>
        /// Mirrors StringTrimStart at the end, so "//a/" with '/' gives "//a".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object StringTrimEnd(object text, object trimChars) => ((string)text).TrimEnd((char[])trimChars);
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetOperatorQualityTable(object dataSet) => ((global::SolteTro.LR.DS.OpeartorQualityDS)dataSet).OpeartorQualityTB;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object FindOperatorQualityByOname(object table, object oname) => ((global::SolteTro.LR.DS.OpeartorQualityDS.OpeartorQualityTBDataTable)table).FindByoname((string)oname);
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetOperatorLoginTable(object dataSet) => ((global::SolteTro.LR.DS.OperatorLoginDS)dataSet).OperatorLoginTB;
        /// <summary>
        /// The connection must already be open; returns the first column of the first row, null for
        /// an empty result and DBNull for a database NULL.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ExecuteDbScalar(object command) => ((System.Data.Common.DbCommand)command).ExecuteScalar();
        /// <summary>
        /// Forwards the part and total to FormatPercentage and returns its result.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object PassThroughDoublePair(double part, double total) {
            return FormatPercentage(part, total);
        }
        /// <summary>
        /// Rounds toward positive infinity: 2.1 gives 3 and -2.1 gives -2.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double MathCeiling(double value) {
            return System.Math.Ceiling(value);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetMonthTableNew(object dataSet) => ((global::SolteTro.LR.DS.TrafficDS)dataSet).MonthTB_New;
        /// <summary>
        /// Passes the time through the CheckData local conversion and returns that result.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static System.DateTime ConvertToLocalDateTime(System.DateTime time) {
            return global::SolteTro.CheckData.local_DateTime(time);
        }
        /// <summary>
        /// Adds one month row with the arguments placed in the table's column order and returns the
        /// new row.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object AddMonthTableNewRow(object table, System.DateTime month, int uv, long pv, long d_cid, long d_ip, object text, int av) => ((global::SolteTro.LR.DS.TrafficDS.MonthTB_NewDataTable)table).AddMonthTB_NewRow(month, uv, pv, d_cid, d_ip, (string)text, av);
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetMonthTable(object dataSet) => ((global::SolteTro.LR.DS.TrafficDS)dataSet).MonthTB;
        /// <summary>
        /// The older month table keeps only month, uv and pv, a subset of the columns in
        /// AddMonthTableNewRow.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object AddMonthTableRow(object table, System.DateTime month, int uv, long pv) => ((global::SolteTro.LR.DS.TrafficDS.MonthTBDataTable)table).AddMonthTBRow(month, uv, pv);
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDayTable(object dataSet) => ((global::SolteTro.LR.DS.TrafficDS)dataSet).DayTb;
        /// <summary>
        /// Adds one day row with the counts in column order; argument order must match the table's
        /// columns, or values land in the wrong fields.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object AddDayTableRow(object table, System.DateTime day, int uv, int pv, int useless, int normal, int good, int excellent, int total) => ((global::SolteTro.LR.DS.TrafficDS.DayTbDataTable)table).AddDayTbRow(day, uv, pv, useless, normal, good, excellent, total);
    }
}
