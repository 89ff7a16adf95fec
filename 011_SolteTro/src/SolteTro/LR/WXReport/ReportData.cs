// The WeChat account statistics the statistics window (ReportMain) shows, written from its calls: they are counted
// from the account's history, fans and articles that the WeChat account server hands to the history sync, which
// cannot be had here (WeiXin/Common/WeiXinAPI.cs: the sync downloads nothing). So every query answers the empty table
// of its report and the totals are 0.
using System;
using System.Data;

namespace SolteTro.LR.WXReport
{
    internal static class ReportData
    {
        static DataTable Empty(string report) => new DataTable(report);

        public static int _DialogueClintTotal(string weiXinCode, DateTime from, DateTime to) => 0;
        public static int _DialogueTotal(string weiXinCode, DateTime from, DateTime to) => 0;
        public static DataTable InitialCustomerService(string weiXinCode, DateTime from, DateTime to) => Empty("InitialCustomerService");
        public static DataTable MonthlyStatisticalDialogue(string weiXinCode, DateTime from, DateTime to) => Empty("MonthlyStatisticalDialogue");
        public static DataTable DailyStatisticalDialogue(string weiXinCode, DateTime from, DateTime to) => Empty("DailyStatisticalDialogue");
        public static DataTable TimeStatisticalDialogue(string weiXinCode, DateTime from, DateTime to) => Empty("TimeStatisticalDialogue");
        public static DataTable PublicConcernFans(string weiXinCode, DateTime from, DateTime to) => Empty("PublicConcernFans");
        public static DataTable FansSource(string weiXinCode, DateTime from, DateTime to) => Empty("FansSource");
        public static DataTable FansSourcePlace(string weiXinCode, DateTime from, DateTime to) => Empty("FansSourcePlace");
        public static DataTable NewsBrowseAndShare(string weiXinCode, DateTime from, DateTime to) => Empty("NewsBrowseAndShare");
        public static DataTable QueryNews(string weiXinCode, DateTime from, DateTime to) => Empty("QueryNews");
        public static DataTable BrowseUser(string weiXinCode, string key, DateTime from, DateTime to) => Empty("BrowseUser");
        public static DataTable ShareUser(string weiXinCode, string key, DateTime from, DateTime to) => Empty("ShareUser");
        public static DataTable ShareRelationDetail(string weiXinCode, string key, string groupId, DateTime from, DateTime to) => Empty("ShareRelationDetail");
    }
}
