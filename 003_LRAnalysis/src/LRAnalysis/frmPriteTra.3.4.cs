/*
 * Builds the data for the report query form: three report routines walk a requested period month
 * by month on a BackgroundWorker, and a set of parsing helpers turn record lists into JSON plus
 * lists of axis labels. For each month a report routine asks TaskStart_FluxHour for a resume
 * point, derives a range that ends with that month, and hands it to a per-date or per-hour task
 * chosen by the TimeType. Before each month the loop asks
 * ThreadWorkManager.BackgroundWorkerIsAlive and returns null when it reports true; otherwise the
 * routine returns the elapsed time as a string. The hourly helpers merge records that share an
 * hour key and collect distinct hour labels, while the daily and source helpers serialize their
 * list as given.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using LRAnalysis.Code;
using LRAnalysis.Code.MeaasageModel;
using LRAnalysis.Code.ReportModel;
using Net.HtmlUI;
using Chromium.Remote.Event;

namespace LRAnalysis
{
    /// <summary>
    /// 报表查询界面
    /// </summary>
    public partial class frmPriteTra : HtmlUIForm
    {
        /// <summary>
        /// Returns at once when BackgroundWorkerIsAlive reports true for pBackgroundWorker; only
        /// otherwise is a busy worker asked to cancel, and CancelAsync only sets a pending flag
        /// that the worker's own code has to check.
        /// </summary>
        private void BrowserLoadFinished(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            if (ThreadWorkManager.BackgroundWorkerIsAlive(pBackgroundWorker))
                return;
            if (pBackgroundWorker.IsBusy)
                pBackgroundWorker.CancelAsync();
        }

        #region 报表检索
        /// <summary>
        /// Runs the flux report for each month between at and et, resuming each month from the
        /// point TaskStart_FluxHour returns, then logs and returns the elapsed time; an interrupted
        /// run returns null and logs nothing, and a range rejected by IsEffective still returns the
        /// elapsed time.
        /// </summary>
        private string FluxReportBak(TimeType tType, DateTime at, DateTime et, BackgroundWorker worker)
        {
            DateTime srt = DateTime.Now;
            if (PublicClass.IsEffective(at, et))
            {
                //解决跨月问题
                List<string> monthlist = PublicClass.GetMonthSpan(at, et);
                // Splitting the period into months keeps every task inside a single month.
                foreach (string month in monthlist)
                {
                    // The check runs only between months, so a stop takes effect after the current
                    // month's task returns; the null result lets the caller tell an interrupted
                    // run from a finished one.
                    if (ThreadWorkManager.BackgroundWorkerIsAlive(worker))
                        return null;

                    // The returned object is treated as a timestamp; null means no resume point
                    // for that month.
                    object value = TaskStart_FluxHour(DateTime.Parse(month), ReportType.Flux, tType);
                    DateTime end_at;
                    // With no value the range starts at the day start derived from the month
                    // string; with a value it starts one second later, so that recorded instant is
                    // not processed again. Example: a value ending at 13:59:59 gives end_at at
                    // 14:00:00 of the same day.
                    if (value == null)
                        end_at = DateTime.Parse(PublicClass.ToDateStart_Str(DateTime.Parse(month + "")));
                    else
                        end_at = DateTime.Parse(value.ToString()).AddSeconds(1);
                    // tend_at is the end of the last day of the month containing end_at, so the
                    // range never runs into the next month.
                    DateTime tend_at = DateTime.Parse(PublicClass.ToDateEnd_Str(PublicClass.GetLastDayOfMonth(end_at)));

                    // The emptiness test uses the raw value rather than end_at, so a resume point
                    // at the month's very last second still counts as effective.
                    DateTime tdt = (value == null) ? end_at : DateTime.Parse(value.ToString());
                    if (!PublicClass.IsEffective(tdt, tend_at))
                        continue;

                    // Only Date and Hour dispatch work; any other TimeType passes through the loop
                    // without doing anything.
                    if (tType == TimeType.Date)
                        TaskWorkStart_FluxDtByDate(month, end_at, tend_at, worker);
                    else if (tType == TimeType.Hour)
                        TaskWorkStart_FluxDtByHour(month, end_at, tend_at, worker);
                }
            }
            TimeSpan ts = DateTime.Now.Subtract(srt);
            string msg = ts.ToString();
            // Only this report writes the elapsed time to the log; ChatReport and ColligateReport
            // just return it.
            pLogHelper.WriteLog("" + msg);
            return msg;
        }

        /// <summary>
        /// Same month-by-month flow as FluxReportBak with ReportType.Chat and the chat tasks,
        /// without logging.
        /// </summary>
        private string ChatReport(TimeType tType, DateTime at, DateTime et, BackgroundWorker worker)
        {
            DateTime srt = DateTime.Now;
            if (PublicClass.IsEffective(at, et))
            {
                List<string> monthlist = PublicClass.GetMonthSpan(at, et);
                foreach (string month in monthlist)
                {
                    if (ThreadWorkManager.BackgroundWorkerIsAlive(worker))
                        return null;

                    object value = TaskStart_FluxHour(DateTime.Parse(month), ReportType.Chat, tType);
                    DateTime end_at;
                    if (value == null)
                        end_at = DateTime.Parse(PublicClass.ToDateStart_Str(DateTime.Parse(month + "")));
                    else
                        end_at = DateTime.Parse(value.ToString()).AddSeconds(1);
                    DateTime tend_at = DateTime.Parse(PublicClass.ToDateEnd_Str(PublicClass.GetLastDayOfMonth(end_at)));

                    DateTime tdt = (value == null) ? end_at : DateTime.Parse(value.ToString());
                    if (!PublicClass.IsEffective(tdt, tend_at))
                        continue;

                    //新增按日汇总类型
                    if (tType == TimeType.Date)
                        TaskWorkStart_ChatDtByDate(month, end_at, tend_at, worker);
                    else if (tType == TimeType.Hour)
                        TaskWorkStart_ChatDtByHour(month, end_at, tend_at, worker);
                }
            }
            TimeSpan ts = DateTime.Now.Subtract(srt);
            string msg = ts.ToString();
            return msg;
        }

        /// <summary>
        /// Same month-by-month flow as FluxReportBak with ReportType.Colligate and the colligate
        /// tasks, without logging.
        /// </summary>
        private string ColligateReport(TimeType tType, DateTime at, DateTime et, BackgroundWorker worker)
        {
            DateTime srt = DateTime.Now;
            if (PublicClass.IsEffective(at, et))
            {
                List<string> monthlist = PublicClass.GetMonthSpan(at, et);
                foreach (string month in monthlist)
                {
                    if (ThreadWorkManager.BackgroundWorkerIsAlive(worker))
                        return null;

                    object value = TaskStart_FluxHour(DateTime.Parse(month), ReportType.Colligate, tType);
                    DateTime end_at;
                    if (value == null)
                        end_at = DateTime.Parse(PublicClass.ToDateStart_Str(DateTime.Parse(month + "")));
                    else
                        end_at = DateTime.Parse(value.ToString()).AddSeconds(1);
                    DateTime tend_at = DateTime.Parse(PublicClass.ToDateEnd_Str(PublicClass.GetLastDayOfMonth(end_at)));

                    DateTime tdt = (value == null) ? end_at : DateTime.Parse(value.ToString());
                    if (!PublicClass.IsEffective(tdt, tend_at))
                        continue;

                    //新增按日汇总类型
                    if (tType == TimeType.Date)
                        TaskWorkStart_ColligateDtByDate(month, end_at, tend_at, worker);
                    else if (tType == TimeType.Hour)
                        TaskWorkStart_ColligateDtByHour(month, end_at, tend_at, worker);
                }
            }
            TimeSpan ts = DateTime.Now.Subtract(srt);
            string msg = ts.ToString();
            return msg;
        }
        #endregion

        #region 报表数据解析

        /// <summary>
        /// 将小时流量数据列表进行累加处理
        /// </summary>
        private void FluxDealWith(List<FluxHour> list, ref List<string> hourlist, ref string strJson)
        {
            // On null or empty input fs stays empty, an empty list is serialized and hourlist is
            // left as it was.
            List<Flux> fs = new List<Flux>();
            if (list != null && list.Count > 0)
            {
                // Each group keyed by hour becomes one Flux holding the sums of its records.
                var grouplist = list.GroupBy(a => a.hour);
                foreach (var g in grouplist)
                {
                    Flux f = new Flux()
                    {
                        vc = 0,
                        uv = 0,
                        ip = 0,
                        pv = 0,
                        br = 0,
                        stay = 0
                    };
                    foreach (FluxHour fh in g)
                    {
                        // The label comes from hourtime and is overwritten for each record, so the
                        // group keeps its last record's label.
                        f.hour = PublicClass.ToHourSpan_Str(fh.hourtime);
                        // Every record adds its label, with duplicates removed afterwards; a null
                        // hourlist turns label collection off.
                        if (hourlist != null)
                            hourlist.Add(f.hour);
                        f.vc += fh.vc;
                        f.uv += fh.uv;
                        f.ip += fh.ip;
                        f.pv += fh.pv;
                        f.br += fh.br;
                        f.stay += fh.stay;
                    }
                    fs.Add(f);
                }
                // Distinct keeps first-seen order and, through ref, replaces the caller's list
                // with a new one.
                if (hourlist != null)
                    hourlist = hourlist.Distinct().ToList();
            }
            strJson = PublicClass.JsonSerializer<List<Flux>>(fs);
        }

        /// <summary>
        /// 将小时会话数据列表进行累加处理
        /// </summary>
        private void ChatDealWith(List<ChatHour> list, ref List<string> hourlist, ref string strJson)
        {
            // Same grouping and summing as FluxDealWith, over the eight chat counters.
            List<Chat> cs = new List<Chat>();
            if (list != null && list.Count > 0)
            {
                var grouplist = list.GroupBy(a => a.hour);
                foreach (var g in grouplist)
                {
                    Chat c = new Chat()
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

                    foreach (ChatHour ch in g)
                    {
                        // As in FluxDealWith, the last record in the group sets the label.
                        c.hour = PublicClass.ToHourSpan_Str(ch.hourtime);
                        if (hourlist != null)
                            hourlist.Add(c.hour);
                        c.vc += ch.vc;
                        c.cc += ch.cc;
                        c.gcc += ch.gcc;
                        c.bcc += ch.bcc;
                        c.ecc += ch.ecc;
                        c.vnm += ch.vnm;
                        c.snm += ch.snm;
                        c.sna += ch.sna;
                    }
                    cs.Add(c);
                }
                if (hourlist != null)
                    hourlist = hourlist.Distinct().ToList();
            }
            strJson = PublicClass.JsonSerializer<List<Chat>>(cs);
        }

        /// <summary>
        /// 将小时综合数据列表进行累加处理
        /// </summary>
        private void ColligateDealWith(List<ColligateHour> list, ref List<string> hourlist, ref string strJson)
        {
            // The sums are gathered into ColligateHour objects themselves rather than a separate
            // summary type.
            List<ColligateHour> chs = new List<ColligateHour>();
            if (list != null && list.Count > 0)
            {
                var grouplist = list.GroupBy(a => a.hour);
                foreach (var g in grouplist)
                {
                    ColligateHour ch = new ColligateHour()
                    {
                        vc = 0,
                        uv = 0,
                        pv = 0,
                        rc = 0,
                        ic = 0,
                        ec = 0
                    };
                    foreach (ColligateHour chhour in g)
                    {
                        ch.hour = PublicClass.ToHourSpan_Str(chhour.hourtime);
                        // When hourlist is null, the first record creates an empty list without
                        // adding its own label; labels are appended only from the next record on.
                        if (hourlist != null)
                            hourlist.Add(ch.hour);
                        else
                            hourlist = new List<string>();
                        ch.vc += chhour.vc;
                        ch.uv += chhour.uv;
                        ch.pv += chhour.pv;
                        ch.rc += chhour.rc;
                        ch.ic += chhour.ic;
                        ch.ec += chhour.ec;
                        // sidkind is copied from the last record in the group rather than summed.
                        ch.sidkind = chhour.sidkind;
                    }
                    chs.Add(ch);
                }
                if (hourlist != null)
                    hourlist = hourlist.Distinct().ToList();
            }
            // Serialized through ColligateReportToJson with TimeType.Hour instead of the plain
            // JsonSerializer.
            strJson = this.ColligateReportToJson<ColligateHour>(TimeType.Hour, chs);
        }

        private void DayOfFluxDealWith(List<FluxDate> list, ref List<string> datelist, ref string strJson)
        {
            // No grouping is done: the list is serialized in its given order, and both list and
            // datelist must be non-null because one is iterated and the other appended to.
            strJson = PublicClass.JsonSerializer<List<FluxDate>>(list);
            foreach (FluxDate fd in list)
            {
                // Dates are appended without removing duplicates, so repeated daytimes appear
                // repeatedly.
                datelist.Add(PublicClass.ToDate_Str(fd.daytime));
            }
        }

        private void SourceOfFluxDealWith(List<FluxSource> list, ref List<string> sourcelist, ref string strJson)
        {
            // Serialized as given; list and sourcelist must be non-null.
            strJson = PublicClass.JsonSerializer<List<FluxSource>>(list);
            foreach (FluxSource fs in list)
            {
                var k = fs.source;
                // Sources are appended in list order, duplicates included.
                sourcelist.Add(k);
            }
        }
        #endregion
    }
}
