// The visitor-history query the main window and the records window call (QueryVisits / QueryVisitRecords), which the
// program's version of this class does not hold: a visitor's record pages between two dates. The program's history
// report (HistoryReports.ReportBuilder.BuildHistoryReport) fills the first page; the other pages' queries are in no
// file of this version (App/Storage holds another version of the job, which stays out), so they stay empty.
using System;

namespace VisitDataAccess
{
    internal partial class VisitDataHelper
    {
        public static string[] QueryVisits(object cid, object ip, object reserved, DateTime start, DateTime end, object mode)
        {
            var pages = new string[7];
            for (int i = 0; i < pages.Length; i++) pages[i] = "";
            pages[0] = HistoryReports.ReportBuilder.BuildHistoryReport(cid ?? ip, start, end) ?? "";
            return pages;
        }

        public static string[] QueryVisitRecords(object cid, object ip, object reserved, DateTime start, DateTime end, object mode) =>
            QueryVisits(cid, ip, reserved, start, end, mode);
    }
}
