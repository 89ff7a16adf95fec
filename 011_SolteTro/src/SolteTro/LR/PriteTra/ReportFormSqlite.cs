/*
 * Gives the report form a set of static one-step helpers: each takes its inputs as object, casts
 * them to the concrete type, and makes a single call or member read. The calls show forms and
 * message boxes, fetch catalog lists, run report queries over a date range, read tables off typed
 * report datasets, and walk or edit DataTable, DataView and DataRow contents. Because parameters
 * and most results are typed object, a wrong argument type fails only at run time, with
 * InvalidCastException inside the helper. Every method is marked NoInlining, so the JIT keeps it
 * as its own call frame, and none keeps state.
 */
using SolteTro.LR.DS;
using Microsoft.Reporting.WinForms;
using System;
using System.Data;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace SolteTro.LR.PriteTra
{
	public partial class ReportFormSqlite : Form
	{
		/// <summary>
		/// Opens the form modally with owner as its parent window and blocks until it closes,
		/// returning the DialogResult it closed with; owner must implement IWin32Window or the cast
		/// throws.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static DialogResult ShowFormDialogOwned(object form, object owner)
		{
			return ((Form)form).ShowDialog((IWin32Window)owner);
		}
		/// <summary>
		/// Like every dataset getter in this class, this casts to one typed dataset class (EffectDS
		/// here) and returns a single member; passing any other dataset throws InvalidCastException
		/// at the cast.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetEffectKeywordBySelf(object dataSet)
		{
			return ((EffectDS)dataSet).keywordbyself;
		}
		/// <summary>
		/// Returns whatever CatalogHost.CatalogSource gives for its snapshot; nothing is cached
		/// here, so every call asks the source again.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object LoadCatalogSnapshot()
		{
			return CatalogHost.CatalogSource.GetSnapshot();
		}
		/// <summary>
		/// Looks a report parameter up by name through the collection's string indexer; name must
		/// be a string or null for the cast to succeed.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetReportParameterByName(object parameters, object name)
		{
			return ((ReportParameterInfoCollection)parameters)[(string)name];
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetEffectTracks(object dataSet)
		{
			return ((EffectDS)dataSet).tracks1;
		}
		/// <summary>
		/// The date range and filter go to QuerySearchResults untouched; no order between startDate
		/// and endDate is checked here, so a caller that needs start before end has to test it
		/// first, for example with IsEarlierThan.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object QueryReportRecordsA(DateTime startDate, DateTime endDate, object filter)
		{
			return ReportDataHost.ReportQueries.QuerySearchResults(startDate, endDate, filter);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetSearchTextBox(object dataSet)
		{
			return ((SearchDS)dataSet).SearchTB;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object LoadCatalogKeywords()
		{
			return CatalogHost.CatalogSource.GetKeywords();
		}
		/// <summary>
		/// The lettered QueryReportRecords helpers share this shape: range and filter pass straight
		/// to one ReportQueries method, and the letter only tells the helpers apart, it does not
		/// match the name of the method called.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object QueryReportRecordsB(DateTime startDate, DateTime endDate, object filter)
		{
			return ReportDataHost.ReportQueries.LoadKeywordReport(startDate, endDate, filter);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetSearchKeyWordsTable(object dataSet)
		{
			return ((SearchKeyWordsDS)dataSet).SearchKeyWordsTB;
		}
		/// <summary>
		/// Joins two strings with +, where a null side counts as empty, so ("ab", null) gives "ab"
		/// and (null, null) gives an empty string; a non-string argument throws at the cast.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ConcatText(object first, object second)
		{
			return ((string)first) + ((string)second);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object QueryReportRecordsC(DateTime startDate, DateTime endDate, object filter)
		{
			return ReportDataHost.ReportQueries.QuerySearchResults2(startDate, endDate, filter);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object LoadCatalogRegions()
		{
			return CatalogHost.CatalogSource.GetRegions();
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object QueryReportRecordsD(DateTime startDate, DateTime endDate, object filter)
		{
			return ReportDataHost.ReportQueries.LoadSearchKeyWords(startDate, endDate, filter);
		}
		/// <summary>
		/// Unlike the other query helpers, this one also passes a source object to SearchRecords
		/// ahead of the date range.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object QueryReportRecordsWithFilter(object source, DateTime startDate, DateTime endDate, object filter)
		{
			return ReportDataHost.ReportQueries.SearchRecords(source, startDate, endDate, filter);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object LoadCatalogOperators()
		{
			return CatalogHost.CatalogSource.GetOperators();
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object QueryReportRecordsE(DateTime startDate, DateTime endDate, object filter)
		{
			return ReportDataHost.ReportQueries.LoadSearchResults(startDate, endDate, filter);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object LoadCatalogLinks()
		{
			return CatalogHost.CatalogSource.GetLinks();
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object QueryReportRecordsF(DateTime startDate, DateTime endDate, object filter)
		{
			return ReportDataHost.ReportQueries.QuerySearchResults3(startDate, endDate, filter);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object QueryReportRecordsG(DateTime startDate, DateTime endDate, object filter)
		{
			return ReportDataHost.ReportQueries.LoadSearchArea(startDate, endDate, filter);
		}
		/// <summary>
		/// Returns the dataset's _SearchAreaTB member, whose name keeps its leading underscore.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetSearchAreaTable(object dataSet)
		{
			return ((SearchAreaDS)dataSet)._SearchAreaTB;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object QueryReportRecordsH(DateTime startDate, DateTime endDate, object filter)
		{
			return ReportDataHost.ReportQueries.QueryByDateRange(startDate, endDate, filter);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetOperatorQualityTable(object dataSet)
		{
			return ((OpeartorQualityDS)dataSet).OpeartorQualityTB;
		}
		/// <summary>
		/// Starts enumeration over a DataRowCollection, DataColumnCollection or other
		/// InternalDataCollectionBase; the enumerator begins before the first item, so
		/// MoveEnumeratorNext must be called before GetEnumeratorCurrent is read.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetDataCollectionEnumerator(object collection)
		{
			return ((InternalDataCollectionBase)collection).GetEnumerator();
		}
		/// <summary>
		/// Returns the item the enumerator is on; reading it before the first MoveNext, or after
		/// MoveNext has returned false, is not valid for the standard collection enumerators.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetEnumeratorCurrent(object enumerator)
		{
			return ((System.Collections.IEnumerator)enumerator).Current;
		}
		/// <summary>
		/// Reads a cell by column name; a name the row's table lacks makes the DataRow indexer
		/// throw ArgumentException, and an empty cell comes back as DBNull.Value rather than null.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetDataRowValue(object row, object columnName)
		{
			return ((System.Data.DataRow)row)[(string)columnName];
		}
		/// <summary>
		/// Hands the value to CheckData.Check_Int and returns its int result unchanged.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int CheckIntValue(object value)
		{
			return CheckData.Check_Int(value);
		}
		/// <summary>
		/// Writes value into the named column; a row that was Unchanged becomes Modified until
		/// AcceptDataSetChanges or AcceptChanges runs.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetDataRowValue(object row, object columnName, object value)
		{
			((DataRow)row)[(string)columnName] = value;
		}
		/// <summary>
		/// Advances the enumerator and returns false once it passes the last item; a typical loop
		/// calls GetDataCollectionEnumerator, then this method until it returns false, reading
		/// GetEnumeratorCurrent after each true.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool MoveEnumeratorNext(object enumerator)
		{
			return ((System.Collections.IEnumerator)enumerator).MoveNext();
		}
		/// <summary>
		/// Commits pending edits in every table of the DataSet: added and modified rows become
		/// Unchanged and deleted rows are removed, so values written through SetDataRowValue no
		/// longer count as changes afterwards.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AcceptDataSetChanges(object dataSet)
		{
			((DataSet)dataSet).AcceptChanges();
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object LoadCatalogUsers()
		{
			return CatalogHost.CatalogSource.GetUsers();
		}
		/// <summary>
		/// Returns first minus second, which is negative when first is the earlier time; if first
		/// is three days before second, the TimeSpan is -3 days and its TotalDays is -3.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static TimeSpan SubtractDates(DateTime first, DateTime second)
		{
			return first - second;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object LoadCatalogNames()
		{
			return CatalogHost.CatalogSource.GetNames();
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetOperatorLoginTable(object dataSet)
		{
			return ((OperatorLoginDS)dataSet).OperatorLoginTB;
		}
		/// <summary>
		/// Returns the rows matching the filter expression, ordered by the sort string; no match
		/// yields an empty array, and a null or empty filter selects every row.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object SelectDataTableRows(object table, object filterExpression, object sort)
		{
			return ((DataTable)table).Select((string)filterExpression, (string)sort);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object LoadCatalogTags()
		{
			return CatalogHost.CatalogSource.GetTags();
		}
		/// <summary>
		/// Returns Environment.NewLine, "\r\n" on Windows, as object so it can go straight into
		/// ConcatText.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetNewLineText()
		{
			return global::System.Environment.NewLine;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object LoadCatalogDomains()
		{
			return CatalogHost.CatalogSource.GetDomains();
		}
		/// <summary>
		/// MonthTB_New and MonthTB, read by GetTrafficMonthTable, are separate members of
		/// TrafficDS, so the two getters return different tables.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetTrafficMonthNewTable(object dataSet)
		{
			return ((TrafficDS)dataSet).MonthTB_New;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object LoadCatalogSites()
		{
			return CatalogHost.CatalogSource.GetSites();
		}
		/// <summary>
		/// Shows the form modally without an explicit owner, in which case WinForms makes the
		/// currently active window its owner.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static DialogResult ShowFormDialog(object form)
		{
			return ((Form)form).ShowDialog();
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetTrafficDayTable(object dataSet)
		{
			return ((TrafficDS)dataSet).DayTb;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object LoadCatalogPages()
		{
			return CatalogHost.CatalogSource.GetPages();
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetTrafficTimeInterval(object dataSet)
		{
			return ((TrafficDS)dataSet).TimeInterval;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetTrafficSearchLinkTable(object dataSet)
		{
			return ((TrafficDS)dataSet).SearchLinkTB;
		}
		/// <summary>
		/// DefaultView is one shared view per table, so a sort set on it through
		/// SetViewSortExpression stays in force for every later reader of that view, including
		/// controls bound to the table.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetTableDefaultView(object table)
		{
			return ((DataTable)table).DefaultView;
		}
		/// <summary>
		/// Sort takes column names with optional ASC or DESC, for example "pv DESC"; a column name
		/// the table lacks makes the assignment throw.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetViewSortExpression(object view, object sort)
		{
			((DataView)view).Sort = (string)sort;
		}
		/// <summary>
		/// Count reflects the view's current row filter and row-state filter, so it can be smaller
		/// than the table's row count.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetViewRowCount(object view)
		{
			return ((DataView)view).Count;
		}
		/// <summary>
		/// Index runs from 0 to GetViewRowCount minus one and follows the view's sort, so after
		/// sorting by "pv DESC" index 0 holds the row with the highest pv.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetViewRowAt(object view, int index)
		{
			return ((System.Data.DataView)view)[index];
		}
		/// <summary>
		/// Returns the DataRow behind a view entry, the form ImportDataRow needs.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetDataRowViewRow(object rowView)
		{
			return ((DataRowView)rowView).Row;
		}
		/// <summary>
		/// Copies the row into the table with its values and row state, leaving the source row in
		/// its own table; a top-N copy can chain GetTableDefaultView, SetViewSortExpression,
		/// GetViewRowAt for 0 to N-1, GetDataRowViewRow and this method.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void ImportDataRow(object table, object row)
		{
			((DataTable)table).ImportRow((DataRow)row);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object LoadCatalogAreas()
		{
			return CatalogHost.CatalogSource.GetAreas();
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetTrafficSearchKeyTable(object dataSet)
		{
			return ((TrafficDS)dataSet).SearchKeyTB;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object LoadCatalogCategories()
		{
			return CatalogHost.CatalogSource.GetCategories();
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetTrafficFriendLinkTable(object dataSet)
		{
			return ((TrafficDS)dataSet).FriendLinkTB;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object LoadCatalogBrands()
		{
			return CatalogHost.CatalogSource.GetBrands();
		}
		/// <summary>
		/// Returns the bool that BrowserStartupHelper.MinimizeMatchingForms gives for the value;
		/// nothing else is checked here.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool CheckEntryValid(object value)
		{
			return ContextProvider.BrowserStartupHelper.MinimizeMatchingForms(value);
		}
		/// <summary>
		/// Calls the three-argument CompareKeyWords; Query360Report reaches a different overload of
		/// the same name by adding a ReportType2 argument.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object QueryReportRecordsI(DateTime startDate, DateTime endDate, object filter)
		{
			return ReportDataHost.ReportQueries.CompareKeyWords(startDate, endDate, filter);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetKeywordsCompareKeywords(object dataSet)
		{
			return ((KeyWordsCompareDS)dataSet).Keywords;
		}
		/// <summary>
		/// Parses with Convert.ToDateTime under the current culture; a null string gives
		/// DateTime.MinValue, and text that is not a date throws FormatException.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static DateTime ParseDateTimeText(object text)
		{
			return Convert.ToDateTime((string)text);
		}
		/// <summary>
		/// The comparison is strict, so equal times return false: a range whose start equals its
		/// end fails IsEarlierThan(start, end).
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool IsEarlierThan(DateTime first, DateTime second)
		{
			return first < second;
		}
		/// <summary>
		/// Shows the text with only an OK button, so the returned result is normally
		/// DialogResult.OK.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static DialogResult ShowMessageBoxText(object text, object caption)
		{
			return MessageBox.Show((string)text, (string)caption);
		}
		/// <summary>
		/// Passes the ReportType value through to BuildKeyWordsCompareReport along with the range
		/// and filter.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object QueryTypedReport(DateTime startDate, DateTime endDate, object filter, ReportType reportType)
		{
			return ReportDataHost.ReportQueries.BuildKeyWordsCompareReport(startDate, endDate, filter, reportType);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetKeywordsCompareSecondary(object dataSet)
		{
			return ((KeyWordsCompareDS)dataSet).Keywords1;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object QueryReportRecordsJ(DateTime startDate, DateTime endDate, object filter)
		{
			return ReportDataHost.ReportQueries.LoadKeywordComparison(startDate, endDate, filter);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetTrafficTopWebPageTable(object dataSet)
		{
			return ((TrafficDS)dataSet).TopWebPageTB;
		}
		/// <summary>
		/// The row must be a TrafficDS.TopWebPageTBRow; url and pv are read through its typed
		/// properties.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetTopWebPageRowUrl(object row)
		{
			return ((TrafficDS.TopWebPageTBRow)row).url;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetTopWebPageRowPageViews(object row)
		{
			return ((TrafficDS.TopWebPageTBRow)row).pv;
		}
		/// <summary>
		/// Adds a row with the given url and page-view count through the typed table's add method
		/// and returns the row that method returns; the table must be a TopWebPageTBDataTable.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object AddTopWebPageRow(object table, object url, int pv)
		{
			return ((TrafficDS.TopWebPageTBDataTable)table).AddTopWebPageTBRow((string)url, pv);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object LoadCatalogProducts()
		{
			return CatalogHost.CatalogSource.GetProducts();
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetOperatorAppraiseSecondaryTable(object dataSet)
		{
			return ((OperatorAppraiseDS)dataSet).OperatorAppraiseTB2;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetScoreTable(object dataSet)
		{
			return ((ScoreDS)dataSet).ScoreTable;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetEffectDateTable(object dataSet)
		{
			return ((EffectDS)dataSet).dateeffect;
		}
		/// <summary>
		/// The three OperatorChatDS getters, countmonth, counttimeinterval and countinvite, each
		/// return a different member of the same dataset.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetOperatorChatMonthCount(object dataSet)
		{
			return ((OperatorChatDS)dataSet).countmonth;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object QueryReportRecordsK(DateTime startDate, DateTime endDate, object filter)
		{
			return ReportDataHost.ReportQueries.BuildDailyChatDataSet(startDate, endDate, filter);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object QueryReportRecordsL(DateTime startDate, DateTime endDate, object filter)
		{
			return ReportDataHost.ReportQueries.LoadReportRecords(startDate, endDate, filter);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetOperatorChatIntervalCount(object dataSet)
		{
			return ((OperatorChatDS)dataSet).counttimeinterval;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetTrafficDailyTable(object dataSet)
		{
			return ((TrafficDS)dataSet).daily_New;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetTrafficIntervalTable(object dataSet)
		{
			return ((TrafficDS)dataSet).interval_New;
		}
		/// <summary>
		/// Each EffectDS getter returns a different member, so the date, region, keyword, links and
		/// date-interval getters must not be swapped when binding report data.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetEffectRegionTable(object dataSet)
		{
			return ((EffectDS)dataSet).regioneffect;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetEffectSeeFlag(object dataSet)
		{
			return ((EffectDS)dataSet).seeffect;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetEffectKeywordTable(object dataSet)
		{
			return ((EffectDS)dataSet).keywordeffect;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetEffectLinksTable(object dataSet)
		{
			return ((EffectDS)dataSet).linkseffect;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetTrafficMonthTable(object dataSet)
		{
			return ((TrafficDS)dataSet).MonthTB;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetEffectDateIntervalTable(object dataSet)
		{
			return ((EffectDS)dataSet).dateeffecttimeinterval;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object QueryReportRecordsM(DateTime startDate, DateTime endDate, object filter)
		{
			return ReportDataHost.ReportQueries.BuildKeyWordsCompare(startDate, endDate, filter);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetKeywordsCompareSearchWords(object dataSet)
		{
			return ((KeyWordsCompareDS)dataSet).SearchWords;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object QueryReportRecordsN(DateTime startDate, DateTime endDate, object filter)
		{
			return ReportDataHost.ReportQueries.LoadOperatorChats(startDate, endDate, filter);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetOperatorChatInviteCount(object dataSet)
		{
			return ((OperatorChatDS)dataSet).countinvite;
		}
		/// <summary>
		/// The ReportType_SouGou parameter type picks which BuildKeyWordsCompare overload runs;
		/// QueryReportRecordsM without a type argument and QueryShenMaReport with ReportType_ShenMa
		/// reach other overloads of the same name.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object QuerySouGouReport(DateTime startDate, DateTime endDate, object filter, ReportType_SouGou reportType)
		{
			return ReportDataHost.ReportQueries.BuildKeyWordsCompare(startDate, endDate, filter, reportType);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetSouGouSingleKeywords(object dataSet)
		{
			return ((KeyWordsCompareDS)dataSet).Keyword_Sougou_single;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetSouGouMultipleKeywords(object dataSet)
		{
			return ((KeyWordsCompareDS)dataSet).Keyword_Sougou_multiple;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object QueryReportRecordsO(DateTime startDate, DateTime endDate, object filter)
		{
			return ReportDataHost.ReportQueries.ImportKeyWordsCompare(startDate, endDate, filter);
		}
		/// <summary>
		/// The ReportType2 argument selects the four-argument CompareKeyWords overload, separate
		/// from the one QueryReportRecordsI calls.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object Query360Report(DateTime startDate, DateTime endDate, object filter, ReportType2 reportType)
		{
			return ReportDataHost.ReportQueries.CompareKeyWords(startDate, endDate, filter, reportType);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object Get360SingleKeywords(object dataSet)
		{
			return ((KeyWordsCompareDS)dataSet).Keyword_360_single;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object QueryReportRecordsP(DateTime startDate, DateTime endDate, object filter)
		{
			return ReportDataHost.ReportQueries.BuildKeywordComparison(startDate, endDate, filter);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object Get360MultipleKeywords(object dataSet)
		{
			return ((KeyWordsCompareDS)dataSet).Keyword_360_multiple;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetTrafficTopAreaTable(object dataSet)
		{
			return ((TrafficDS)dataSet).TopAreaTB;
		}
		/// <summary>
		/// The TopArea helpers mirror the TopWebPage ones but key rows by area text instead of url;
		/// each casts to TopAreaTBRow or TopAreaTBDataTable.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetTopAreaRowArea(object row)
		{
			return ((TrafficDS.TopAreaTBRow)row).area;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetTopAreaRowPageViews(object row)
		{
			return ((TrafficDS.TopAreaTBRow)row).pv;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object AddTopAreaRow(object table, object area, int pv)
		{
			return ((TrafficDS.TopAreaTBDataTable)table).AddTopAreaTBRow((string)area, pv);
		}
		/// <summary>
		/// The ReportType_ShenMa argument selects its own BuildKeyWordsCompare overload, separate
		/// from the SouGou one.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object QueryShenMaReport(DateTime startDate, DateTime endDate, object filter, ReportType_ShenMa reportType)
		{
			return ReportDataHost.ReportQueries.BuildKeyWordsCompare(startDate, endDate, filter, reportType);
		}
		/// <summary>
		/// Reads Keyword_ShenMa_single from a KeyWordsCompareDS, the ShenMa counterpart of the
		/// SouGou and 360 single-keyword getters.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetShenMaSingleKeywords(object dataSet)
		{
			return ((KeyWordsCompareDS)dataSet).Keyword_ShenMa_single;
		}
	}
}
