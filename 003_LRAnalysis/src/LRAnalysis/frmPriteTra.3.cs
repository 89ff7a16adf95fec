/*
 * Builds per-month report data for three kinds of statistics (flux, chat and colligate) on a
 * background worker, and turns hourly or daily report rows into JSON strings and x-axis labels for
 * charts. Each analysis method creates the shared ReportHelper field on first use and splits the
 * search range into year-month strings. For each month it narrows a time window using the last
 * recorded report time, then passes that window to a month loader. The worker's
 * CancellationPending flag is checked after each processed month, and a cancelled run returns an
 * empty string instead of the elapsed time. The conversion methods group hourly rows by day, sum
 * their counters per day, and pass back labels and JSON through ref parameters.
 */
using LRAnalysis.Code;
using Net.HtmlUI;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using LRAnalysis.Server;
using LRAnalysis.Code.ReportModel;
using System.Data.SQLite;
using LRAnalysis.PHP;
using Chromium.Remote.Event;
using System.Runtime.CompilerServices;

namespace LRAnalysis
{
    public partial class frmPriteTra : HtmlUIForm
    {
        /// <summary>
        /// 取消查询
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        private void CancelBackGroundWorker(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            // Cancellation is requested only while a run is in progress. The analysis loops see it
            // through CancellationPending only after their current month has finished, so the stop
            // is not immediate.
            if (bgw_analysis.IsBusy)
            {
                // Cancel the asynchronous operation.
                this.bgw_analysis.CancelAsync();
            }
        }

        #region 流量专家

        /// <summary>
        /// Returns the elapsed run time as a TimeSpan string, such as "00:00:12.3456789", or an
        /// empty string when cancelled. The Date and Hour branches are identical apart from the
        /// currentType passed to GetReportLastTime. Any other TimeType skips the loop and returns
        /// only the elapsed time.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        private string FluxAnalysis(TimeType currentType, DateTime searchFrom, DateTime searchTo, BackgroundWorker worker)
        {
            // The start time is taken before any database work, so the returned duration includes
            // the helper setup and the connection checks.
            DateTime dtStart = DateTime.Now;

            string exetime = string.Empty;
            // ReportHelper is a field created once from GetDataBasePath() and then reused.
            // ChatAnalysis and ColligateAnalysis share the same instance, so whichever runs first
            // creates it.
            if (ReportHelper == null)
                ReportHelper = new LRAnalysis.Code.ReportModel.ReportHelper(GetDataBasePath());

            bool read_base = DataBaseOperation.IsSqliteConn(DataBaseOperation.DataBaseType.Base);
            bool read_share = DataBaseOperation.IsSqliteConn(DataBaseOperation.DataBaseType.Share);
            // The notice does not end the method. The month loop still runs after the user closes
            // the blocking message box.
            if (!read_base && !read_share)
            {
                MessageBox.Show("当前备份数据库[" + DataBaseOperation.BackupSqlitePath + "]为空。\r\n如有数据，请尝试重新生成备份数据库。", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            // Each entry is treated as a "yyyy-MM" string. The loop appends "-01" to it and
            // compares it with searchFrom.ToString("yyyy-MM"), so any other format breaks both the
            // parsing and the edge-month checks.
            List<string> monthSpan = PublicClass.GetMonthSpan(searchFrom, searchTo);

            object dtLastTime = null;
            switch (currentType)
            {
                case TimeType.Date:
                    foreach (string ym in monthSpan)
                    {
                        // theMinDay is midnight of the month's first day. theMaxDay is midnight of
                        // its last day, because DaysInMonth gives the day number, for example 29
                        // for a February in a leap year.
                        DateTime theMinDay = Convert.ToDateTime(ym + "-01");
                        DateTime theMaxDay = Convert.ToDateTime(ym + "-" + DateTime.DaysInMonth(theMinDay.Year, theMinDay.Month));

                        DateTime dtmin, dtmax;
                        // The default window runs from 00:00:01 on the first day to 23:59:59 on
                        // the last day. Rebuilding it through ToShortDateString and
                        // Convert.ToDateTime relies on the current culture parsing its own short
                        // date format.
                        dtmin = Convert.ToDateTime(Convert.ToDateTime(theMinDay.ToShortDateString() + " 00:00:00").AddSeconds(1));
                        dtmax = Convert.ToDateTime(theMaxDay.ToShortDateString() + " 23:59:59");

                        // A null result means no report has been recorded for this month and type.
                        // The month is then skipped completely, with no data load and no
                        // cancellation check for it.
                        dtLastTime = ReportHelper.GetReportLastTime(ym, ReportType.Flux, currentType);
                        if (dtLastTime == null)
                            continue;

                        DateTime lastTime = Convert.ToDateTime(dtLastTime.ToString());
                        // Because theMaxDay is midnight, a lastTime later in the day on the
                        // month's last day fails this test and leaves the full-month window in
                        // place. Inside the block, lastTime is never later than midnight of the
                        // last day, so it is always earlier than dtmax. The window therefore
                        // collapses to lastTime's own day. For example, a lastTime at 10:30 on the
                        // 15th gives 00:00:01 to 23:59:59 on the 15th.
                        if (lastTime >= theMinDay && lastTime <= theMaxDay)
                        {
                            // When lastTime is exactly midnight on the first day it is not greater
                            // than dtmin (00:00:01), so dtmin keeps its value and only dtmax moves
                            // to the first day's 23:59:59.
                            if (lastTime > dtmin)
                                dtmin = Convert.ToDateTime(Convert.ToDateTime(lastTime.ToShortDateString() + " 00:00:00").AddSeconds(1));
                            if (lastTime < dtmax)
                                dtmax = Convert.ToDateTime(lastTime.ToShortDateString() + " 23:59:59");
                        }

                        // The edge-month overrides run after the lastTime narrowing and replace
                        // its bounds. Suppose searchFrom is on the 3rd and lastTime on the 15th of
                        // the same month: the window becomes the 3rd 00:00:01 to the 15th
                        // 23:59:59.
                        if (ym == searchFrom.ToString("yyyy-MM"))
                            dtmin = Convert.ToDateTime(Convert.ToDateTime(searchFrom.ToShortDateString() + " 00:00:00").AddSeconds(1));
                        if (ym == searchTo.ToString("yyyy-MM"))
                            dtmax = Convert.ToDateTime(searchTo.ToShortDateString() + " 23:59:59");

                        // The window can come out inverted. For example, searchFrom on the 20th
                        // and lastTime on the 15th of the same month give dtmin after dtmax, and
                        // the month is then skipped without loading.
                        if (dtmin <= dtmax)
                            GetFluxMonthDataToSqlite(ym, dtmin, dtmax, worker);
                        // This check runs only after months whose lastTime was not null. The early
                        // return leaves exetime empty, which is how callers can tell a cancelled
                        // run from a finished one.
                        if (worker.CancellationPending)
                        {
                            return exetime;
                        }
                    }
                    break;
                // Same narrowing as the Date branch. The only difference is that the Hour type is
                // passed to GetReportLastTime.
                case TimeType.Hour:
                    foreach (string ym in monthSpan)
                    {
                        DateTime theMinDay = Convert.ToDateTime(ym + "-01");
                        DateTime theMaxDay = Convert.ToDateTime(ym + "-" + DateTime.DaysInMonth(theMinDay.Year, theMinDay.Month));

                        DateTime dtmin, dtmax;
                        dtmin = Convert.ToDateTime(Convert.ToDateTime(theMinDay.ToShortDateString() + " 00:00:00").AddSeconds(1));
                        dtmax = Convert.ToDateTime(theMaxDay.ToShortDateString() + " 23:59:59");

                        dtLastTime = ReportHelper.GetReportLastTime(ym, ReportType.Flux, currentType);
                        if (dtLastTime == null)
                            continue;

                        // The stored value is read as an object and parsed through its string
                        // form, so it must be in a date format that the current culture can read.
                        DateTime lastTime = Convert.ToDateTime(dtLastTime.ToString());
                        if (lastTime >= theMinDay && lastTime <= theMaxDay)
                        {
                            if (lastTime > dtmin)
                                dtmin = Convert.ToDateTime(Convert.ToDateTime(lastTime.ToShortDateString() + " 00:00:00").AddSeconds(1));
                            if (lastTime < dtmax)
                                dtmax = Convert.ToDateTime(lastTime.ToShortDateString() + " 23:59:59");
                        }

                        // As in the Date branch, the search bounds win over the lastTime bounds in
                        // the first and last months of the range.
                        if (ym == searchFrom.ToString("yyyy-MM"))
                            dtmin = Convert.ToDateTime(Convert.ToDateTime(searchFrom.ToShortDateString() + " 00:00:00").AddSeconds(1));
                        if (ym == searchTo.ToString("yyyy-MM"))
                            dtmax = Convert.ToDateTime(searchTo.ToShortDateString() + " 23:59:59");

                        // Months whose window comes out inverted are skipped here, without calling
                        // the loader.
                        if (dtmin <= dtmax)
                            GetFluxMonthDataToSqlite(ym, dtmin, dtmax, worker);
                        if (worker.CancellationPending)
                        {
                            return exetime;
                        }
                    }
                    break;
            }

            // Reached only when no cancellation was seen. The duration covers every month
            // processed, including months skipped for lack of a last time.
            TimeSpan workTime = DateTime.Now.Subtract(dtStart);
            exetime = workTime.ToString();

            return exetime;
        }

        #endregion

        #region 聊天专家

        /// <summary>
        /// Follows the same per-month window logic as FluxAnalysis, but reads the chat report's
        /// last time and loads each window with GetChatMonthDataToSqlite. It returns the elapsed
        /// time as a string, or an empty string when cancelled.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        private string ChatAnalysis(TimeType currentType, DateTime searchFrom, DateTime searchTo, BackgroundWorker worker)
        {
            DateTime dtStart = DateTime.Now;

            string exetime = string.Empty;
            // Shares the ReportHelper instance with the other analysis methods, so only the first
            // of them to run creates it.
            if (ReportHelper == null)
                ReportHelper = new LRAnalysis.Code.ReportModel.ReportHelper(GetDataBasePath());

            bool read_base = DataBaseOperation.IsSqliteConn(DataBaseOperation.DataBaseType.Base);
            bool read_share = DataBaseOperation.IsSqliteConn(DataBaseOperation.DataBaseType.Share);
            if (!read_base && !read_share)
            {
                MessageBox.Show("当前备份数据库[" + DataBaseOperation.BackupSqlitePath + "]为空。\r\n如有数据，请尝试重新生成备份数据库。", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            List<string> monthSpan = PublicClass.GetMonthSpan(searchFrom, searchTo);

            object dtLastTime = null;
            switch (currentType)
            {
                case TimeType.Date:
                    foreach (string ym in monthSpan)
                    {
                        DateTime theMinDay = Convert.ToDateTime(ym + "-01");
                        DateTime theMaxDay = Convert.ToDateTime(ym + "-" + DateTime.DaysInMonth(theMinDay.Year, theMinDay.Month));

                        DateTime dtmin, dtmax;
                        dtmin = Convert.ToDateTime(Convert.ToDateTime(theMinDay.ToShortDateString() + " 00:00:00").AddSeconds(1));
                        dtmax = Convert.ToDateTime(theMaxDay.ToShortDateString() + " 23:59:59");

                        // The last time is looked up per month under ReportType.Chat, so it is
                        // independent of the flux and colligate report times.
                        dtLastTime = ReportHelper.GetReportLastTime(ym, ReportType.Chat, currentType);
                        if (dtLastTime == null)
                            continue;

                        // The window narrows to lastTime's day when that time falls inside the
                        // month, as in FluxAnalysis.
                        DateTime lastTime = Convert.ToDateTime(dtLastTime.ToString());
                        if (lastTime >= theMinDay && lastTime <= theMaxDay)
                        {
                            if (lastTime > dtmin)
                                dtmin = Convert.ToDateTime(Convert.ToDateTime(lastTime.ToShortDateString() + " 00:00:00").AddSeconds(1));
                            if (lastTime < dtmax)
                                dtmax = Convert.ToDateTime(lastTime.ToShortDateString() + " 23:59:59");
                        }

                        if (ym == searchFrom.ToString("yyyy-MM"))
                            dtmin = Convert.ToDateTime(Convert.ToDateTime(searchFrom.ToShortDateString() + " 00:00:00").AddSeconds(1));
                        if (ym == searchTo.ToString("yyyy-MM"))
                            dtmax = Convert.ToDateTime(searchTo.ToShortDateString() + " 23:59:59");

                        // The window is handed over only when it is not inverted after the
                        // search-bound overrides.
                        if (dtmin <= dtmax)
                            GetChatMonthDataToSqlite(ym, dtmin, dtmax, worker);
                        // Cancellation is seen between months, after the current month's load has
                        // returned.
                        if (worker.CancellationPending)
                        {
                            return exetime;
                        }
                    }
                    break;
                case TimeType.Hour:
                    foreach (string ym in monthSpan)
                    {
                        DateTime theMinDay = Convert.ToDateTime(ym + "-01");
                        DateTime theMaxDay = Convert.ToDateTime(ym + "-" + DateTime.DaysInMonth(theMinDay.Year, theMinDay.Month));

                        DateTime dtmin, dtmax;
                        dtmin = Convert.ToDateTime(Convert.ToDateTime(theMinDay.ToShortDateString() + " 00:00:00").AddSeconds(1));
                        dtmax = Convert.ToDateTime(theMaxDay.ToShortDateString() + " 23:59:59");

                        // This branch differs from the Date branch only by the TimeType passed
                        // here.
                        dtLastTime = ReportHelper.GetReportLastTime(ym, ReportType.Chat, currentType);
                        if (dtLastTime == null)
                            continue;

                        DateTime lastTime = Convert.ToDateTime(dtLastTime.ToString());
                        if (lastTime >= theMinDay && lastTime <= theMaxDay)
                        {
                            if (lastTime > dtmin)
                                dtmin = Convert.ToDateTime(Convert.ToDateTime(lastTime.ToShortDateString() + " 00:00:00").AddSeconds(1));
                            if (lastTime < dtmax)
                                dtmax = Convert.ToDateTime(lastTime.ToShortDateString() + " 23:59:59");
                        }

                        if (ym == searchFrom.ToString("yyyy-MM"))
                            dtmin = Convert.ToDateTime(Convert.ToDateTime(searchFrom.ToShortDateString() + " 00:00:00").AddSeconds(1));
                        if (ym == searchTo.ToString("yyyy-MM"))
                            dtmax = Convert.ToDateTime(searchTo.ToShortDateString() + " 23:59:59");

                        // This call uses the same window rules as the Date branch.
                        if (dtmin <= dtmax)
                            GetChatMonthDataToSqlite(ym, dtmin, dtmax, worker);
                        if (worker.CancellationPending)
                        {
                            return exetime;
                        }
                    }
                    break;
            }

            // The elapsed time is returned as a TimeSpan string.
            TimeSpan workTime = DateTime.Now.Subtract(dtStart);
            exetime = workTime.ToString();

            return exetime;
        }

        #endregion

        #region 综合专家

        /// <summary>
        /// Follows the same month window logic as the other two analysis methods, using
        /// ReportType.Colligate and GetColligateMonthDataToSqlite. Unlike them, the inverted-window
        /// test directly follows the search-bound overrides.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        private string ColligateAnalysis(TimeType currentType, DateTime searchFrom, DateTime searchTo, BackgroundWorker worker)
        {
            DateTime dtStart = DateTime.Now;

            string exetime = string.Empty;
            // ReportHelper is created here only when it is still null.
            if (ReportHelper == null)
                ReportHelper = new LRAnalysis.Code.ReportModel.ReportHelper(GetDataBasePath());

            bool read_base = DataBaseOperation.IsSqliteConn(DataBaseOperation.DataBaseType.Base);
            bool read_share = DataBaseOperation.IsSqliteConn(DataBaseOperation.DataBaseType.Share);
            if (!read_base && !read_share)
            {
                MessageBox.Show("当前备份数据库[" + DataBaseOperation.BackupSqlitePath + "]为空。\r\n如有数据，请尝试重新生成备份数据库。", "信息提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            List<string> monthSpan = PublicClass.GetMonthSpan(searchFrom, searchTo);

            object dtLastTime = null;
            switch (currentType)
            {
                case TimeType.Date:
                    foreach (string ym in monthSpan)
                    {
                        DateTime theMinDay = Convert.ToDateTime(ym + "-01");
                        DateTime theMaxDay = Convert.ToDateTime(ym + "-" + DateTime.DaysInMonth(theMinDay.Year, theMinDay.Month));

                        DateTime dtmin, dtmax;
                        dtmin = Convert.ToDateTime(Convert.ToDateTime(theMinDay.ToShortDateString() + " 00:00:00").AddSeconds(1));
                        dtmax = Convert.ToDateTime(theMaxDay.ToShortDateString() + " 23:59:59");

                        // A null last time skips the month, so colligate data is loaded only for
                        // months that already have a colligate report record.
                        dtLastTime = ReportHelper.GetReportLastTime(ym, ReportType.Colligate, currentType);
                        if (dtLastTime == null)
                            continue;

                        DateTime lastTime = Convert.ToDateTime(dtLastTime.ToString());
                        if (lastTime >= theMinDay && lastTime <= theMaxDay)
                        {
                            if (lastTime > dtmin)
                                dtmin = Convert.ToDateTime(Convert.ToDateTime(lastTime.ToShortDateString() + " 00:00:00").AddSeconds(1));
                            if (lastTime < dtmax)
                                dtmax = Convert.ToDateTime(lastTime.ToShortDateString() + " 23:59:59");
                        }

                        // In the first and last months the window edges come from searchFrom and
                        // searchTo. These replace any narrowing made from lastTime.
                        if (ym == searchFrom.ToString("yyyy-MM"))
                            dtmin = Convert.ToDateTime(Convert.ToDateTime(searchFrom.ToShortDateString() + " 00:00:00").AddSeconds(1));
                        if (ym == searchTo.ToString("yyyy-MM"))
                            dtmax = Convert.ToDateTime(searchTo.ToShortDateString() + " 23:59:59");
                        if (dtmin <= dtmax)
                            GetColligateMonthDataToSqlite(ym, dtmin, dtmax, worker);

                        // An early return here produces an empty result string.
                        if (worker.CancellationPending)
                        {
                            return exetime;
                        }
                    }
                    break;
                case TimeType.Hour:
                    foreach (string ym in monthSpan)
                    {
                        DateTime theMinDay = Convert.ToDateTime(ym + "-01");
                        DateTime theMaxDay = Convert.ToDateTime(ym + "-" + DateTime.DaysInMonth(theMinDay.Year, theMinDay.Month));

                        DateTime dtmin, dtmax;
                        dtmin = Convert.ToDateTime(Convert.ToDateTime(theMinDay.ToShortDateString() + " 00:00:00").AddSeconds(1));
                        dtmax = Convert.ToDateTime(theMaxDay.ToShortDateString() + " 23:59:59");

                        // The Hour branch repeats the Date logic with TimeType.Hour.
                        dtLastTime = ReportHelper.GetReportLastTime(ym, ReportType.Colligate, currentType);
                        if (dtLastTime == null)
                            continue;

                        DateTime lastTime = Convert.ToDateTime(dtLastTime.ToString());
                        if (lastTime >= theMinDay && lastTime <= theMaxDay)
                        {
                            if (lastTime > dtmin)
                                dtmin = Convert.ToDateTime(Convert.ToDateTime(lastTime.ToShortDateString() + " 00:00:00").AddSeconds(1));
                            if (lastTime < dtmax)
                                dtmax = Convert.ToDateTime(lastTime.ToShortDateString() + " 23:59:59");
                        }

                        if (ym == searchFrom.ToString("yyyy-MM"))
                            dtmin = Convert.ToDateTime(Convert.ToDateTime(searchFrom.ToShortDateString() + " 00:00:00").AddSeconds(1));
                        if (ym == searchTo.ToString("yyyy-MM"))
                            dtmax = Convert.ToDateTime(searchTo.ToShortDateString() + " 23:59:59");
                        // Windows where dtmin is later than dtmax are not loaded.
                        if (dtmin <= dtmax)
                            GetColligateMonthDataToSqlite(ym, dtmin, dtmax, worker);

                        if (worker.CancellationPending)
                        {
                            return exetime;
                        }
                    }
                    break;
            }

            // The duration is measured from dtStart, including the message box wait if one was
            // shown.
            TimeSpan workTime = DateTime.Now.Subtract(dtStart);
            exetime = workTime.ToString();

            return exetime;
        }

        #endregion

        #region 返回报表数据方法

        /// <summary>
        /// Produces one Flux entry per distinct daytime, in the order each day first appears in
        /// hourList. Each entry's counters are the sums over that day's rows. For example, two rows
        /// of one day with pv 5 and 7 give a single entry with pv 12. A null or empty hourList
        /// yields the JSON of an empty list and leaves xAxis untouched.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        private void ToTrafficHourData(List<FluxHour> hourList, ref List<string> xAxis, ref string allData)
        {
            List<Flux> theValue = new List<Flux>();

            if (hourList != null && hourList.Count > 0)
            {
                // Grouping keeps the source order of the first row for each key, so the days in
                // the output follow the order of hourList.
                var results =
                    from r in hourList
                    group r by r.daytime into g
                    select g;
                foreach (var g in results)
                {
                    // Counters start at zero so that the sums below include only this day's rows.
                    Flux part = new Flux()
                    {
                        vc = 0,
                        uv = 0,
                        ip = 0,
                        pv = 0,
                        br = 0,
                        stay = 0
                    };

                    foreach (var item in g)
                    {
                        // The label is overwritten by each row, so the stored hour is the label of
                        // the group's last row.
                        part.hour = PublicClass.ToHourSpan_Str(item.hourtime);
                        // Labels are added for every row of every day, so the same hour repeats
                        // across days until the deduplication below removes the repeats. A null
                        // xAxis simply disables label collection.
                        if (xAxis != null)
                            xAxis.Add(part.hour);

                        part.vc += item.vc;
                        part.uv += item.uv;
                        part.ip += item.ip;
                        part.pv += item.pv;
                        part.br += item.br;
                        part.stay += item.stay;
                    }
                    theValue.Add(part);
                }
                // The ref parameter is replaced by a new list, so the caller's variable now points
                // to the deduplicated copy and no longer to the list it passed in.
                if (xAxis != null)
                    xAxis = xAxis.Distinct().ToList<string>();
            }

            // Serialization always runs, so allData is set even when there were no rows.
            allData = PublicClass.JsonSerializer<List<Flux>>(theValue);
        }

        /// <summary>
        /// Works like ToTrafficHourData for chat counters. It yields one Chat per day with the
        /// eight counters summed over that day's rows, and the hour label of the day's last row.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        private void ToChatHourData(List<ChatHour> hourList, ref List<string> xAxis, ref string allData)
        {
            List<Chat> theValue = new List<Chat>();

            if (hourList != null && hourList.Count > 0)
            {
                // Days come out in the order in which their first row appears in hourList.
                var results =
                    from r in hourList
                    group r by r.daytime into g
                    select g;
                foreach (var g in results)
                {
                    Chat part = new Chat()
                    {
                        vc = 0,
                        cc = 0,
                        gcc = 0,
                        bcc = 0,
                        ecc = 0,
                        vnm = 0,
                        snm = 0,
                        sna = 0
                    };

                    foreach (var item in g)
                    {
                        // Each row overwrites hour, leaving the label of the day's last row.
                        part.hour = PublicClass.ToHourSpan_Str(item.hourtime);
                        // Duplicate hour labels from different days are collected here and removed
                        // after the loop.
                        if (xAxis != null)
                            xAxis.Add(part.hour);

                        part.vc += item.vc;
                        part.cc += item.cc;
                        part.gcc += item.gcc;
                        part.bcc += item.bcc;
                        part.ecc += item.ecc;
                        part.vnm += item.vnm;
                        part.snm += item.snm;
                        part.sna += item.sna;
                    }
                    theValue.Add(part);
                }
                // The caller's xAxis reference is swapped for the new deduplicated list.
                if (xAxis != null)
                    xAxis = xAxis.Distinct().ToList<string>();
            }

            // The JSON of an empty list is produced when hourList is null or empty.
            allData = PublicClass.JsonSerializer<List<Chat>>(theValue);
        }

        /// <summary>
        /// Sums ColligateHour rows per day into new ColligateHour objects, and passes the result
        /// through ColligateToJson with TimeType.Hour instead of the plain serializer. sidkind and
        /// hour are taken from each day's last row.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        private void ToColligateHourData(List<ColligateHour> hourList, ref List<string> xAxis, ref string allData)
        {
            List<ColligateHour> theValue = new List<ColligateHour>();

            if (hourList != null && hourList.Count > 0)
            {
                var results =
                    from r in hourList
                    group r by r.daytime into g
                    select g;

                foreach (var g in results)
                {
                    ColligateHour part = new ColligateHour()
                    {
                        vc = 0,
                        uv = 0,
                        pv = 0,
                        rc = 0,
                        ic = 0,
                        ec = 0
                    };

                    foreach (var item in g)
                    {
                        part.hour = PublicClass.ToHourSpan_Str(item.hourtime);
                        // A null xAxis is replaced by an empty list on the row that finds it null,
                        // and that row adds no label. Later rows add their labels to the new list,
                        // which then reaches the caller through the ref parameter.
                        if (xAxis != null)
                            xAxis.Add(part.hour);
                        else
                            xAxis = new List<string>();
                        part.vc += item.vc;
                        part.uv += item.uv;
                        part.pv += item.pv;
                        part.rc += item.rc;
                        part.ic += item.ic;
                        part.ec += item.ec;
                        // sidkind is not summed. Each row overwrites it, so mixed values within
                        // one day keep only the last row's.
                        part.sidkind = item.sidkind;
                    }
                    theValue.Add(part);
                }
                // After the loop xAxis is never null, because the loop creates it when needed. It
                // is deduplicated and reassigned here.
                if (xAxis != null)
                    xAxis = xAxis.Distinct().ToList<string>();
            }

            // ColligateToJson receives the per-day aggregates together with the hour type, and its
            // output replaces allData.
            allData = ColligateToJson<ColligateHour>(TimeType.Hour, theValue);
        }

        /// <summary>
        /// Serializes the day rows unchanged and adds one date label per row, in list order,
        /// without deduplication. Both dayList and xAxis must be non-null, because the loop
        /// enumerates dayList and calls Add on xAxis.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
        private void ToTrafficDateData(List<FluxDate> dayList, ref List<string> xAxis, ref string allData)
        {
            allData = PublicClass.JsonSerializer<List<FluxDate>>(dayList);
            foreach (var item in dayList)
            {
                // Labels are appended to the caller's existing list, so any labels already in it
                // stay ahead of the new ones.
                xAxis.Add(PublicClass.ToDate_Str(item.daytime));
            }
        }

        #endregion

    }
}
