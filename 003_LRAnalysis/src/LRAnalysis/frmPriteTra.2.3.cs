using System;
using System.Collections.Generic;
using System.Linq;
using LRAnalysis.Code;
using System.ComponentModel;
using Chromium;
using Chromium.WebBrowser;
using Chromium.Remote;
using Net.HtmlUI;
using Chromium.Remote.Event;
using Newtonsoft.Json.Linq;
using LRAnalysis.Code.ReportModel;
using NPOI.HSSF.UserModel;
using NPOI.XSSF.UserModel;
using System.Runtime.CompilerServices;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Windows.Forms;

namespace LRAnalysis
{
    public partial class frmPriteTra : HtmlUIForm
    {
        /// <summary>
        /// Wired as a script callback from the HTML page, so it runs on the browser's callback
        /// thread rather than the worker's.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CancelBackGroundWorker(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            // A cancel already requested needs nothing more; the analysis loops check the flag
            // before each month.
            if (this.bgw_analysis.CancellationPending)
            {
                return;
            }

            // Cancellation is only requested when the worker is running. Work already started on a
            // month is not interrupted; the loop stops before the next month.
            if (bgw_analysis.IsBusy)
            {
                bgw_analysis.CancelAsync();
            }
        }
#if LRA_ENGINE // the per-month worker these call stands nowhere (README)

        /// <param name="currentType">小时粒度报表||日期粒度报表</param>
        /// <param name="searchFrom">开始时间</param>
        /// <param name="searchTo">结束时间</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string FluxAnalysis(LRAnalysis.Code.ReportModel.TimeType currentType, DateTime searchFrom, DateTime searchTo, BackgroundWorker worker)
        {
            // Times the whole run, including months that are skipped; the result is the elapsed
            // time as TimeSpan text.
            var startTime = DateTime.Now;
            string resultStr = null;

            // An empty or reversed range analyses nothing but still returns an elapsed time
            // string, not null.
            if (searchFrom < searchTo)
            {
                var dateSpan = PublicClass.GetMonthSpan(searchFrom, searchTo);

                foreach (var monthStr in dateSpan)
                {
                    // Returns null rather than the elapsed time, so the caller can tell a
                    // cancelled run from a finished one.
                    if ((worker.CancellationPending == true))
                    {
                        return null;
                    }

                    // The last analysed timestamp for this month, report type and granularity lets
                    // a rerun resume instead of starting over.
                    object lastTime = this.GetLastAnalysisTime(DateTime.Parse(monthStr), ReportType.Flux, currentType);

                    DateTime beginTime;
                    if (lastTime == null)
                    {
                        // Never analysed: start from the first day of the month.
                        beginTime = DateTime.Parse(this.GetMonthFirstDay(DateTime.Parse(monthStr + "-01")));
                    }
                    else
                    {
                        // Resume one second after the stored time so the boundary second is not
                        // counted twice. For example, a stored 2020-03-10 13:59:59 resumes at
                        // 2020-03-10 14:00:00.
                        beginTime = DateTime.Parse(lastTime.ToString()).AddSeconds(1d);
                    }
                    // The end is taken from beginTime's month, so it is the last day of the month
                    // being processed.
                    DateTime endTime = DateTime.Parse(this.GetMonthLastDay(beginTime).ToString());

                    DateTime lastDate = lastTime == null ? beginTime : DateTime.Parse(lastTime.ToString());
                    // A month already analysed through its last day is skipped. With no stored
                    // time, lastDate equals beginTime, so a fresh month always runs.
                    if (!(lastDate < endTime))
                    {
                        continue;
                    }

                    // Any TimeType other than Date or Hour analyses nothing for the month.
                    if (currentType == LRAnalysis.Code.ReportModel.TimeType.Date)
                    {
                        this.FluxDateAnalysis(monthStr, beginTime, endTime, worker);
                    }
                    else if (currentType == LRAnalysis.Code.ReportModel.TimeType.Hour)
                    {
                        this.FluxHourAnalysis(monthStr, beginTime, endTime, worker);
                    }
                }
            }

            var timeSpan = DateTime.Now - startTime;
            resultStr = timeSpan.ToString();
            Console.WriteLine("Flux analysis time: " + resultStr);

            return resultStr;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private string ChatAnalysis(LRAnalysis.Code.ReportModel.TimeType currentType, DateTime searchFrom, DateTime searchTo, BackgroundWorker worker)
        {
            var startTime = DateTime.Now;
            string resultStr = null;

            if (searchFrom < searchTo)
            {
                var dateSpan = PublicClass.GetMonthSpan(searchFrom, searchTo);
                foreach (var monthStr in dateSpan)
                {
                    if ((worker.CancellationPending == true))
                    {
                        return null;
                    }

                    // Same resume-or-start rule as the traffic analysis, keyed by the chat report
                    // type.
                    object lastTime = this.GetLastAnalysisTime(DateTime.Parse(monthStr), ReportType.Chat, currentType);

                    DateTime beginTime;
                    if (lastTime == null)
                    {
                        beginTime = DateTime.Parse(this.GetMonthFirstDay(DateTime.Parse(monthStr + "-01")));
                    }
                    else
                    {
                        beginTime = DateTime.Parse(lastTime.ToString()).AddSeconds(1d);
                    }
                    DateTime endTime = DateTime.Parse(this.GetMonthLastDay(beginTime).ToString());

                    DateTime lastDate = lastTime == null ? beginTime : DateTime.Parse(lastTime.ToString());
                    // Skip a chat month whose stored progress already reaches its last day.
                    if (!(lastDate < endTime))
                    {
                        continue;
                    }

                    if (currentType == LRAnalysis.Code.ReportModel.TimeType.Date)
                    {
                        this.ChatDateAnalysis(monthStr, beginTime, endTime, worker);
                    }
                    else if (currentType == LRAnalysis.Code.ReportModel.TimeType.Hour)
                    {
                        this.ChatHourAnalysis(monthStr, beginTime, endTime, worker);
                    }
                }
            }

            var timeSpan = DateTime.Now - startTime;
            resultStr = timeSpan.ToString();

            return resultStr;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private string ColligateAnalysis(LRAnalysis.Code.ReportModel.TimeType currentType, DateTime searchFrom, DateTime searchTo, BackgroundWorker worker)
        {
            var startTime = DateTime.Now;
            string resultStr = null;

            if (searchFrom < searchTo)
            {
                var dateSpan = PublicClass.GetMonthSpan(searchFrom, searchTo);

                foreach (var monthStr in dateSpan)
                {
                    if ((worker.CancellationPending == true))
                    {
                        return null;
                    }

                    // Same resume-or-start rule, keyed by the combined report type.
                    object lastTime = this.GetLastAnalysisTime(DateTime.Parse(monthStr), ReportType.Colligate, currentType);

                    DateTime beginTime;
                    if (lastTime == null)
                    {
                        beginTime = DateTime.Parse(this.GetMonthFirstDay(DateTime.Parse(monthStr + "-01")));
                    }
                    else
                    {
                        beginTime = DateTime.Parse(lastTime.ToString()).AddSeconds(1d);
                    }
                    DateTime endTime = DateTime.Parse(this.GetMonthLastDay(beginTime).ToString());

                    DateTime lastDate = lastTime == null ? beginTime : DateTime.Parse(lastTime.ToString());
                    // Skip a combined month whose stored progress already reaches its last day.
                    if (!(lastDate < endTime))
                    {
                        continue;
                    }

                    if (currentType == LRAnalysis.Code.ReportModel.TimeType.Date)
                    {
                        this.ColligateDateAnalysis(monthStr, beginTime, endTime, worker);
                    }
                    else if (currentType == LRAnalysis.Code.ReportModel.TimeType.Hour)
                    {
                        this.ColligateHourAnalysis(monthStr, beginTime, endTime, worker);
                    }
                }
            }

            var timeSpan = DateTime.Now - startTime;
            resultStr = timeSpan.ToString();

            return resultStr;
        }

        /// <param name="hourList">数据列表</param>
        /// <param name="xAxis">最大范围,返回小时粒度x轴数据</param>
        /// <param name="allData">总数据json字符串</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ToTrafficHourData(List<FluxHour> hourList, ref List<string> xAxis, ref string allData)
        {
            var fluxList = new List<Flux>();

            if (hourList != null && hourList.Count > 0)
            {
                // Rows that share an hourtime are merged into one chart point whose counters are
                // summed. For example, two rows for the same hour with vc 3 and 5 give vc 8.
                var list = hourList.GroupBy(d => d.hourtime);

                foreach (var hourdate in list)
                {
                    Flux f = new Flux();
                    // Counters start at zero because every row in the group is added on top.
                    f.vc = 0;
                    f.uv = 0;
                    f.ip = 0;
                    f.pv = 0;
                    f.br = 0;
                    f.stay = 0;

                    foreach (var hourflux in hourdate)
                    {
                        // Every row in the group has the same hourtime, so the label is the same
                        // on each pass.
                        f.hour = PublicClass.ToHourSpan_Str(hourflux.hourtime);
                        // A null axis list is left null. Otherwise one label is added per row, and
                        // duplicates are removed below.
                        if (xAxis != null)
                            xAxis.Add(f.hour);

                        f.vc += hourflux.vc;
                        f.uv += hourflux.uv;
                        f.ip += hourflux.ip;
                        f.pv += hourflux.pv;
                        f.br += hourflux.br;
                        f.stay += hourflux.stay;
                    }
                    fluxList.Add(f);
                }

                // Distinct builds a new list, and through ref the caller receives that list in
                // first-seen hour order.
                if (xAxis != null)
                    xAxis = xAxis.Distinct().ToList();
            }

            // An empty or null input still produces JSON for an empty list, and xAxis is left
            // unchanged.
            allData = PublicClass.JsonSerializer(fluxList);
        }

        /// <param name="hourList">数据列表</param>
        /// <param name="xAxis">最大范围,返回小时粒度x轴数据</param>
        /// <param name="allData">总数据json字符串</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ToChatHourData(List<ChatHour> hourList, ref List<string> xAxis, ref string allData)
        {
            var chatList = new List<Chat>();

            if (hourList != null && hourList.Count > 0)
            {
                // Rows that share an hourtime are summed into one Chat point, the same way as in
                // the traffic version.
                var list = hourList.GroupBy(d => d.hourtime);
                foreach (var hourdate in list)
                {
                    Chat f = new Chat();
                    f.vc = 0;
                    f.cc = 0;
                    f.gcc = 0;
                    f.bcc = 0;
                    f.ecc = 0;
                    f.vnm = 0;
                    f.snm = 0;
                    f.sna = 0;

                    foreach (var hourchat in hourdate)
                    {
                        f.hour = PublicClass.ToHourSpan_Str(hourchat.hourtime);
                        if (xAxis != null)
                            xAxis.Add(f.hour);

                        f.vc += hourchat.vc;
                        f.cc += hourchat.cc;
                        f.gcc += hourchat.gcc;
                        f.bcc += hourchat.bcc;
                        f.ecc += hourchat.ecc;
                        f.vnm += hourchat.vnm;
                        f.snm += hourchat.snm;
                        f.sna += hourchat.sna;
                    }
                    chatList.Add(f);
                }

                // Removes the repeated labels added once per row. The caller gets the new list
                // through ref.
                if (xAxis != null)
                    xAxis = xAxis.Distinct().ToList();
            }

            // An empty or null input serializes an empty list.
            allData = PublicClass.JsonSerializer(chatList);
        }

        /// <param name="hourList">数据列表</param>
        /// <param name="xAxis">最大范围,返回小时粒度x轴数据</param>
        /// <param name="allData">总数据json字符串</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ToColligateHourData(List<ColligateHour> hourList, ref List<string> xAxis, ref string allData)
        {
            List<ColligateHour> colligateList = new List<ColligateHour>();

            if (hourList != null && hourList.Count > 0)
            {
                // Rows for the same hour are summed into one ColligateHour point.
                var list = hourList.GroupBy(d => d.hourtime);

                foreach (var hourdate in list)
                {
                    ColligateHour f = new ColligateHour();
                    f.vc = 0;
                    f.uv = 0;
                    f.pv = 0;
                    f.rc = 0;
                    f.ic = 0;
                    f.ec = 0;

                    foreach (var hourcolligate in hourdate)
                    {
                        f.hour = PublicClass.ToHourSpan_Str(hourcolligate.hourtime);
                        // If xAxis starts out null, it is replaced with an empty list and this
                        // row's label is not added. Later rows in the loop add their labels.
                        if (xAxis != null)
                            xAxis.Add(f.hour);
                        else
                            xAxis = new List<string>();

                        f.vc += hourcolligate.vc;
                        f.uv += hourcolligate.uv;
                        f.pv += hourcolligate.pv;
                        f.rc += hourcolligate.rc;
                        f.ic += hourcolligate.ic;
                        f.ec += hourcolligate.ec;
                        // The group's rows are not compared on sidkind; the value from the last
                        // row read is kept.
                        f.sidkind = hourcolligate.sidkind;
                    }
                    colligateList.Add(f);
                }

                if (xAxis != null)
                    xAxis = xAxis.Distinct().ToList();
            }

            // Combined data goes through ColligateToJson with Hour granularity, not the plain
            // serializer.
            allData = this.ColligateToJson(LRAnalysis.Code.ReportModel.TimeType.Hour, colligateList);
        }

        /// <param name="dayList">数据列表</param>
        /// <param name="xAxis">最大范围,返回日期粒度x轴数据</param>
        /// <param name="allData">总数据json字符串</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ToTrafficDateData(List<FluxDate> dayList, ref List<string> xAxis, ref string allData)
        {
            // Day rows are serialized as they come, with no grouping, so one axis label is added
            // per row in list order.
            allData = PublicClass.JsonSerializer(dayList);

            foreach (var day in dayList)
            {
                // xAxis and dayList must be non-null here, since neither is checked.
                xAxis.Add(PublicClass.ToDate_Str(day.daytime));
            }
        }

        /// <param name="list">数据列表</param>
        /// <param name="xAxis">最大范围,返回来源x轴数据</param>
        /// <param name="allData">总数据json字符串</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ToFluxSourceData(List<FluxSource> list, ref List<string> xAxis, ref string allData)
        {
            // Source rows are serialized unchanged; each row's source name becomes one axis label,
            // and duplicates are kept.
            allData = PublicClass.JsonSerializer(list);

            foreach (var item in list)
            {
                xAxis.Add(item.source);
            }
        }

        /// <param name="dayList">数据列表</param>
        /// <param name="xAxis">最大范围,返回日期粒度x轴数据</param>
        /// <param name="allData">总数据json字符串</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ToChatDateData(List<ChatDate> dayList, ref List<string> xAxis, ref string allData)
        {
            // One axis label per day row, in list order; both lists must be non-null.
            allData = PublicClass.JsonSerializer(dayList);

            foreach (var day in dayList)
            {
                xAxis.Add(PublicClass.ToDate_Str(day.daytime));
            }
        }

        /// <param name="dayList">数据列表</param>
        /// <param name="xAxis">最大范围,返回日期粒度x轴数据</param>
        /// <param name="allData">总数据json字符串</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ToColligateDateData(List<ColligateDate> dayList, ref List<string> xAxis, ref string allData)
        {
            // Combined day data is serialized through ColligateToJson with Date granularity.
            // Labels follow dayList order.
            allData = this.ColligateToJson(LRAnalysis.Code.ReportModel.TimeType.Date, dayList);

            foreach (var day in dayList)
            {
                xAxis.Add(PublicClass.ToDate_Str(day.daytime));
            }
        }
#endif
    }
}
