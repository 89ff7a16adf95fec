// The part of BaiduTGReVisit (the Baidu revisit window, MainFrm.BaiduRevisitClick) that its grid click handler
// (HandleCellMouseClick) uses and no piece holds, written from its calls: the window's state (the record grid and the
// table it shows, the detail tabs and browser, the three texts a row gives, the page head, the history-query range and
// mode, the history cache) and the one-line steps the handler calls. Each step is another built window's same step under
// the name the handler uses: the visitor-info steps and their labels are MainFrm's (MainFrm.3 builds the same info page
// in the same order), the grid/row/cache steps RENTEVAN_RecordsSqlite's (a few RecordsSqliteFrm's, SendNoteFrm's,
// SetCannFrm's, MaliceVisitorFrm's), the record query MainFrm's (VisitDataHelper.QueryVisits). The labels and the
// column names are hidden strings: markers. The window's designer is not in the repository, so nothing creates these
// controls or hooks the handler to the grid.
using System;
using System.Windows.Forms;
using SolteTro.LR.DS;

namespace SolteTro.LR.Dialog
{
    public partial class BaiduTGReVisit
    {
        private DataGridView recordGrid;
        private System.Data.DataTable recordTable;
        private TabControl detailTabs;
        private WebBrowser detailBrowser;
        private HistoryCacheDS historyStore;
        // The row's chat, visitor info and track texts; Html is the page head they are shown in.
        private string chatwords, info, tracks, Html;
        private DateTime starttime, endtime;
        private int queryScope;

        internal static int GetMouseRowIndex(object e) => SendNoteFrm.NjM4EAVQZ0HT5tEKiLXJ(e);
        internal static int GetMouseColumnIndex(object e) => ((DataGridViewCellMouseEventArgs)e).ColumnIndex;
        internal static object GetTableRows(object table) => RENTEVAN_RecordsSqlite.GetTableRows(table);
        internal static object GetDataRowAt(object rows, int index) => RecordsSqliteFrm.GetRowAt(rows, index);
        internal static object GetGridRows(object grid) => RENTEVAN_RecordsSqlite.GetGridRows(grid);
        internal static object GetGridRowAt(object rows, int index) => RENTEVAN_RecordsSqlite.GetGridRowAt(rows, index);
        internal static object GetRowCells(object row) => RENTEVAN_RecordsSqlite.GetRowCells(row);
        internal static object GetCellByName(object cells, object name) => RENTEVAN_RecordsSqlite.GetCellByName(cells, name);
        internal static object GetFormattedCellValue(object cell) => RENTEVAN_RecordsSqlite.GetFormattedCellValue(cell);
        internal static object GetRowValue(object row, object column) => RENTEVAN_RecordsSqlite.GetRowValue(row, column);
        internal static object GetPublicData() => RENTEVAN_RecordsSqlite.GetPublicData();
        internal static object GetHistoryTable(object cache) => RENTEVAN_RecordsSqlite.GetHistoryTable(cache);
        internal static object AddHistoryRow(object table, object cid, object a, object b, object c, object d, object html) =>
            RENTEVAN_RecordsSqlite.AddHistoryRow(table, cid, a, b, c, d, html);
        internal static object FindHistoryByCid(object table, object cid) => MaliceVisit.MaliceVisitorFrm.FindHistoryByCid(table, cid);
        internal static object SelectRows(object table, object filter) => SetCannFrm.SelectRowsByFilter(table, filter);
        internal static object QueryRecordsByDate(object cid, object ip, object reserved, DateTime start, DateTime end, object mode) =>
            MainFrm.QueryByDateRange(cid, ip, reserved, start, end, mode);
        internal static bool IsEmptyText(object text) => RENTEVAN_RecordsSqlite.IsEmptyText(text);
        internal static object ToText(object value) => MainFrm.CheckStringValue(value);
        internal static int ToInt(object value) => MainFrm.CheckInt(value);
        // Colour-kind names and the track text are stored URL-encoded.
        internal static object FormatText(object text) => MainFrm.UrlDecodeText(text);
        internal static bool MatchesText(object text, object part) => RecordsSqliteFrm.StringContains(text, part);
        internal static bool EqualsText(object a, object b) => MainFrm.AreStringsEqual(a, b);
        internal static object ConcatTwo(object a, object b) => MainFrm.ConcatStrings(a, b);
        internal static object ConcatThree(object a, object b, object c) => MainFrm.ConcatThreeStrings(a, b, c);
        internal static object ConcatFour(object a, object b, object c, object d) => MainFrm.ConcatFourStrings(a, b, c, d);
        internal static object ConcatArray(object parts) => MainFrm.ConcatStringArray(parts);
        internal static object ApplyXstFilter(object value, bool flag) => RecordsSqliteFrm.ApplyXstFilter(value, flag);
        internal static object BuildYiAiTaoInfoHtml(object text) => MainFrm.MakeYiAiHtml(text);
        internal static object BuildQuickAppInfo(object info) => MainFrm.BuildQuickAppInfo(info);
        internal static object ConvertToListItem(object text) => MainFrm.ConvertToList(text);
        internal static bool IsBaiduAppMsgCenterUrl(object url) => MainFrm.IsBaiduAppMsgCenterUrl(url);
        internal static object BuildInfoHtml(object title, object source, object url, object forSimple) =>
            MainFrm.MakeInfoHtml(title, source, url, forSimple);
        internal static object BuildSessionInfoHtml(object ctid, object st, object ip, object client) =>
            MainFrm.MakeSessionInfoHtml(ctid, st, ip, client);
        // The info page's labels (hidden strings), in MainFrm.3's order.
        internal static object GetSecondaryRecords() => MainFrm.GetPekValue();
        internal static object GetPrimaryRecords() => MainFrm.GetTgmValue();
        internal static object GetTertiaryRecords() => MainFrm.GetE3Value();
        internal static object GetSessionList() => MainFrm.GetDtcValue();
        internal static object GetAccountSettings() => MainFrm.GetYe8Value();
        internal static object GetCachedTokens() => MainFrm.GetHpnValue();
        internal static object GetRecentTopics() => MainFrm.GetTsjValue();
        internal static object GetUserProfiles() => MainFrm.GetPbfValue();
        internal static object GetPendingMessages() => MainFrm.GetTsvValue();
        internal static int GetTabSelectedIndex(object tabs) => MainFrm.GetSelectedTabIndex(tabs);
        internal static void SetBrowserDocumentText(object browser, object text) => RecordsSqliteFrm.SetBrowserDocumentText(browser, text);
        internal static void WriteLog(object text) => RENTEVAN_RecordsSqlite.WriteLog(text);
    }
}
