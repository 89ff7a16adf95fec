/*
 * Runs the traffic, session and combined report analyses month by month, and turns the report rows
 * into chart data. Each of the three analysis methods splits the requested range into months and
 * narrows each month's window to the requested end, or to a start that GetTimeRange supplies. It
 * then hands the window to a day or hour routine for that report, checks for cancellation after
 * each month, and returns the elapsed time as text. CancelBackGroundWorker, called as a V8 handler
 * from the page, asks bgw_analysis to stop, and the month loops see this between months. The
 * conversion helpers return a JSON string and a list of axis labels through ref parameters.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;
using Net.HtmlUI;
using Chromium.Remote;
using Chromium.Remote.Event;
using LRAnalysis.Code;
using LRAnalysis.Code.ReportModel;
using Newtonsoft.Json;
using System.Web.UI;

namespace LRAnalysis
{
    public partial class frmPriteTra : HtmlUIForm
    {
        #region 分析报表
        #region 取消后台任务
        /// <summary>
        /// 取消后台任务
        /// </summary>
        private void CancelBackGroundWorker(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            // Stops early if the worker already counts as cancelled, so a repeated click from the
            // page does nothing more.
            if (IsWorkCancel(bgw_analysis))
            {
                return;
            }
            // CancelAsync only matters while the worker runs; this check makes a click after the
            // work has finished a no-op.
            if (!bgw_analysis.IsBusy)
            {
                return;
            }
            // This only asks the worker to stop; the month loops check IsWorkCancel after each
            // month, so the month being processed still finishes.
            bgw_analysis.CancelAsync();
        }
        #endregion
        #region 流量分析
        /// <summary>
        /// 流量分析
        /// </summary>
        /// <param name="currentType"></param>
        /// <param name="searchFrom"></param>
        /// <param name="searchTo"></param>
        /// <param name="worker"></param>
        /// <returns></returns>
        private string FluxAnalysis(TimeType currentType, DateTime searchFrom, DateTime searchTo, BackgroundWorker worker)
        {
            // The timer covers the whole loop, including the per-month routines, and its TimeSpan
            // text is the return value.
            DateTime startTime = DateTime.Now;//从第一步开始计时，计算总用时  
            string useTime = "";
            // The result is computed once for the whole range and decides below whether the hour
            // routine gets the month string or null.
            bool isBreak = isBreakMonth(searchFrom, searchTo);
            List<string> monthList = PublicClass.GetMonthSpan(searchFrom, searchTo);
            foreach (string month in monthList)
            {
                DateTime mFrom = PublicClass.ToDateTime(month);  //按月查询的查询起始时间
                // Adding one second, then a month, then taking the second away gives the same
                // instant one month later; from midnight on a month's first day it gives midnight
                // on the next month's first day.
                DateTime mTo = mFrom.AddSeconds(1).AddMonths(1).AddSeconds(-1);  //按月查询的查询结束时间
                // Called with the month start, not mFrom, and gives back an object; when it is not
                // null, its text replaces the window start below.
                object FirstMonth = GetTimeRange(PublicClass.ToDateTime(month), ReportType.Flux, currentType); //每个月的查询日期范围
                // Clips the last month to the requested end, so the final window never runs past
                // searchTo.
                if (mTo > searchTo)  //按月分割   结束时间判断
                {
                    mTo = searchTo;
                }
                if (FirstMonth != null)  //按月查询时候，每月有数据查询时分开数据
                {
                    mFrom = PublicClass.ToDateTime(FirstMonth.ToString());
                }
                // Rebuilding the dates from ToShortDateString plus a midnight time drops the time
                // of day. The end then moves to the following midnight; for example, a clipped end
                // of 15:30 on some day becomes midnight of the next day, and the calls below pass
                // 23:59:59 of the original day.
                mFrom = PublicClass.ToDateTime(mFrom.ToShortDateString() + " 00:00:00");
                mTo = PublicClass.ToDateTime(mTo.ToShortDateString() + " 00:00:00").AddDays(1);
                if (currentType == TimeType.Date)
                {
                    #region 按天查询
                    FluxDateAnalysis(month, mFrom, mTo.AddSeconds(-1), worker);
                    #endregion
                }
                else if (currentType == TimeType.Hour)
                {
                    #region 按时查询
                    // For the same window, the hour routine gets the month string only when
                    // isBreakMonth was true for the whole range, and null otherwise.
                    if (isBreak)
                    {
                        FluxHourAnalysis(month, mFrom, mTo.AddSeconds(-1), worker);
                    }
                    else
                    {
                        FluxHourAnalysis(null, mFrom, mTo.AddSeconds(-1), worker);
                    }
                    #endregion
                }
                // Cancellation is checked only here, after a month's routine returns, so the
                // remaining months are skipped but the partial results are kept.
                if (IsWorkCancel(worker)) //点击了取消后台任务
                {
                    break;
                }
            }
            TimeSpan ts = DateTime.Now.Subtract(startTime);
            // TimeSpan.ToString gives the usual hours:minutes:seconds text with fractional
            // seconds.
            useTime = ts.ToString();
            return useTime;
        }
        #endregion

        #region 会话分析
        /// <summary>
        /// 会话分析
        /// </summary>
        /// <param name="currentType"></param>
        /// <param name="searchFrom"></param>
        /// <param name="searchTo"></param>
        /// <param name="worker"></param>
        /// <returns></returns>
        private string ChatAnalysis(TimeType currentType, DateTime searchFrom, DateTime searchTo, BackgroundWorker worker)
        {
            DateTime startTime = DateTime.Now;//从第一步开始计时，计算总用时  
            string useTime = "";
            // Same month loop as the traffic analysis, but mFrom and mTo keep their time of day:
            // they are not rounded to whole days and the end is passed as it is.
            bool isBreak = isBreakMonth(searchFrom, searchTo);
            List<string> monthList = PublicClass.GetMonthSpan(searchFrom, searchTo);
            foreach (string month in monthList)
            {
                DateTime mFrom = PublicClass.ToDateTime(month); //按月查询的查询起始时间
                // For a full month this end is midnight of the next month's first day, and that
                // exact value reaches the routines below.
                DateTime mTo = mFrom.AddSeconds(1).AddMonths(1).AddSeconds(-1);  //按月查询的查询结束时间
                object FirstMonth = GetTimeRange(PublicClass.ToDateTime(month), ReportType.Chat, currentType); //每个月的查询的程序计算日期
                if (mTo > searchTo)  //按月分割时 查询时间判断
                {
                    mTo = searchTo;
                }
                if (FirstMonth != null)  //按月分割时候 查询日期转换
                {
                    mFrom = PublicClass.ToDateTime(FirstMonth.ToString());
                }
                if (currentType == TimeType.Date)
                {
                    #region 按天查询
                    ChatDateAnalysis(month, mFrom, mTo, worker);
                    #endregion
                }
                else if (currentType == TimeType.Hour)
                {
                    #region 按时查询
                    if (isBreak)
                    {
                        ChatHourAnalysis(month, mFrom, mTo, worker);
                    }
                    else
                    {
                        ChatHourAnalysis(null, mFrom, mTo, worker);
                    }
                    #endregion
                }
                if (IsWorkCancel(worker)) //点击了取消后台任务
                {
                    break;
                }
            }
            TimeSpan ts = DateTime.Now.Subtract(startTime);
            useTime = ts.ToString();
            return useTime;
        }
        #endregion

        #region 综合报表
        /// <summary>
        /// 综合分析
        /// </summary>
        /// <param name="currentType"></param>
        /// <param name="searchFrom"></param>
        /// <param name="searchTo"></param>
        /// <param name="worker"></param>
        /// <returns></returns>
        private string ColligateAnalysis(TimeType currentType, DateTime searchFrom, DateTime searchTo, BackgroundWorker worker)
        {
            DateTime startTime = DateTime.Now;//从第一步开始计时，计算总用时  
            string useTime = "";
            bool isBreak = isBreakMonth(searchFrom, searchTo);
            List<string> monthList = PublicClass.GetMonthSpan(searchFrom, searchTo);
            foreach (string month in monthList)
            {
                DateTime mFrom = PublicClass.ToDateTime(month); //按月查询的查询起始时间
                DateTime mTo = mFrom.AddSeconds(1).AddMonths(1).AddSeconds(-1);  //按月查询的查询结束时间
                // The combined report passes mTo as it is to the day routine, but one second
                // earlier to the hour routine.
                object FirstMonth = GetTimeRange(PublicClass.ToDateTime(month), ReportType.Colligate, currentType);
                if (mTo > searchTo)  //按月分割时 查询时间判断
                {
                    mTo = searchTo;
                }
                if (FirstMonth != null)  //按月分割时候 查询日期转换
                {
                    mFrom = PublicClass.ToDateTime(FirstMonth.ToString());
                }
                if (currentType == TimeType.Date)
                {
                    #region 按天查询
                    ColligateDateAnalysis(month, mFrom, mTo, worker);
                    #endregion
                }
                else if (currentType == TimeType.Hour)
                {
                    #region 按时查询
                    if (isBreak)
                    {
                        // Subtracting a second turns a next-month midnight end into 23:59:59 of
                        // the month's last day.
                        ColligateHourAnalysis(month, mFrom, mTo.AddSeconds(-1), worker);
                    }
                    else
                    {
                        ColligateHourAnalysis(null, mFrom, mTo.AddSeconds(-1), worker);
                    }
                    #endregion
                }
                if (IsWorkCancel(worker)) //点击了取消后台任务
                {
                    break;
                }
            }
            TimeSpan ts = DateTime.Now.Subtract(startTime);
            useTime = ts.ToString();
            return useTime;
        }
        #endregion

        #region 按时间
        /// <summary>
        /// 小时数据转换中文时间
        /// </summary>
        /// <param name="hourList"></param>
        /// <param name="xAxis"></param>
        /// <param name="allData"></param>
        private void ToTrafficHourData(List<FluxHour> hourList, ref List<string> xAxis, ref string allData)
        {
            // Stays empty when hourList is null or empty, so allData then holds the serialized
            // empty list rather than being left unchanged.
            List<Flux> newList = new List<Flux>();
            if (hourList != null && hourList.Count > 0)
            {
                // Rows are grouped by datekey; each group becomes one Flux whose counters are the
                // sums of the group's rows; for example, two rows with vc 3 and 5 give vc 8.
                var q = hourList.GroupBy(c => c.datekey);
                foreach (var info in q)
                {
                    Flux newFlux = new Flux
                    {
                        vc = 0,
                        uv = 0,
                        ip = 0,
                        pv = 0,
                        br = 0,
                        stay = 0
                    };
                    foreach (FluxHour flux in info)
                    {
                        // The hour label is overwritten for each row, so the Flux keeps the label
                        // of the last row in its group.
                        newFlux.hour = PublicClass.ToHourSpan_Str(flux.hourtime);
                        if (xAxis != null)
                        {
                            // Every row's label is added, so repeated labels pile up until they
                            // are removed after the loop.
                            xAxis.Add(newFlux.hour);
                        }
                        newFlux.vc += flux.vc;
                        newFlux.uv += flux.uv;
                        newFlux.ip += flux.ip;
                        newFlux.pv += flux.pv;
                        newFlux.br += flux.br;
                        newFlux.stay += flux.stay;
                    }
                    newList.Add(newFlux);
                }
                if (xAxis != null)
                {
                    // Distinct builds a new list, and the ref parameter replaces the caller's list
                    // with it; a null xAxis stays null and collects no labels.
                    xAxis = xAxis.Distinct().ToList();
                }
            }
            //把当前报表数据转换成json
            allData = PublicClass.JsonSerializer<List<Flux>>(newList);
        }

        /// <summary>
        /// 小时数据转换中文时间
        /// </summary>
        /// <param name="hourList"></param>
        /// <param name="xAxis"></param>
        /// <param name="allData"></param>
        private void ToChatHourData(List<ChatHour> hourList, ref List<string> xAxis, ref string allData)
        {
            List<Chat> newList = new List<Chat>();
            if (hourList != null && hourList.Count > 0)
            {
                // Works like the traffic hour conversion: one Chat per datekey group with the
                // eight counters summed, the label from the group's last row, and repeated axis
                // labels removed at the end.
                var q = hourList.GroupBy(c => c.datekey);
                foreach (var info in q)
                {
                    Chat newChat = new Chat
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
                    foreach (ChatHour chat in info)
                    {
                        newChat.hour = PublicClass.ToHourSpan_Str(chat.hourtime);
                        if (xAxis != null)
                        {
                            xAxis.Add(newChat.hour);
                        }
                        newChat.vc += chat.vc;
                        newChat.cc += chat.cc;
                        newChat.gcc += chat.gcc;
                        newChat.bcc += chat.bcc;
                        newChat.ecc += chat.ecc;
                        newChat.vnm += chat.vnm;
                        newChat.snm += chat.snm;
                        newChat.sna += chat.sna;
                    }
                    newList.Add(newChat);
                }
                if (xAxis != null)
                {
                    xAxis = xAxis.Distinct().ToList();
                }
            }
            //把当前报表数据转换成json
            allData = PublicClass.JsonSerializer<List<Chat>>(newList);
        }

        /// <summary>
        /// 小时数据转换中文时间
        /// </summary>
        /// <param name="hourList"></param>
        /// <param name="xAxis"></param>
        /// <param name="allData"></param>
        private void ToColligateHourData(List<ColligateHour> hourList, ref List<string> xAxis, ref string allData)
        {
            // The result list holds ColligateHour itself, not a separate summary type, so each
            // group's totals go into a fresh ColligateHour.
            List<ColligateHour> newList = new List<ColligateHour>();
            if (hourList != null && hourList.Count > 0)
            {
                var q = hourList.GroupBy(c => c.datekey);
                foreach (var info in q)
                {
                    ColligateHour newChat = new ColligateHour
                    {
                        vc = 0,
                        uv = 0,
                        pv = 0,
                        rc = 0,
                        ic = 0,
                        ec = 0
                    };
                    foreach (ColligateHour chat in info)
                    {
                        newChat.hour = PublicClass.ToHourSpan_Str(chat.hourtime);
                        if (xAxis != null)
                        {
                            xAxis.Add(newChat.hour);
                        }
                        else
                        {
                            // A null xAxis is replaced by a new list here, so the caller gets back
                            // a list instead of null when there is at least one row.
                            xAxis = new List<string>();
                        }
                        newChat.vc += chat.vc;
                        newChat.uv += chat.uv;
                        newChat.pv += chat.pv;
                        newChat.rc += chat.rc;
                        newChat.ic += chat.ic;
                        newChat.ec += chat.ec;
                        // sidkind is not summed; the value from the group's last row is kept.
                        newChat.sidkind = chat.sidkind;
                    }
                    newList.Add(newChat);
                }
                if (xAxis != null)
                {
                    xAxis = xAxis.Distinct().ToList();
                }
            }
            //把当前报表数据转换成json
            allData = ColligateToJson<ColligateHour>(TimeType.Hour, newList);
        }

        /// <summary>
        /// 天数据转换中文时间
        /// </summary>
        /// <param name="dayList"></param>
        /// <param name="xAxis"></param>
        /// <param name="allData"></param>
        private void ToTrafficDateData(List<FluxDate> dayList, ref List<string> xAxis, ref string allData)
        {
            // The rows are serialized in their given order, and the loop below adds one label per
            // row in that same order, so labels and data points line up by position. dayList and
            // xAxis must both be non-null, since both are used without checks.
            allData = PublicClass.JsonSerializer<List<FluxDate>>(dayList);
            foreach (FluxDate flux in dayList)
            {
                xAxis.Add(PublicClass.ToDate_Str(flux.daytime));
            }
        }
        #endregion

        #region 按入口地址
        /// <summary>
        /// 入口地址数据转换
        /// </summary>
        /// <param name="list"></param>
        /// <param name="xAxis"></param>
        /// <param name="allData"></param>
        private void ToFluxSourceData(List<FluxSource> list, ref List<string> xAxis, ref string allData)
        {
            // Each label is the row's source value as it is, with no formatting or removal of
            // repeats, one label per row in the serialized order.
            allData = PublicClass.JsonSerializer<List<FluxSource>>(list);
            foreach (FluxSource flux in list)
            {
                xAxis.Add(flux.source);
            }
        }
        #endregion

        #region 会话分析
        /// <summary>
        /// 天数据转换中文时间
        /// </summary>
        /// <param name="dayList"></param>
        /// <param name="xAxis"></param>
        /// <param name="allData"></param>
        private void ToChatDateData(List<ChatDate> dayList, ref List<string> xAxis, ref string allData)
        {
            // Same pattern as the traffic day conversion: serialize the rows, then add one date
            // label per row in the same order.
            allData = PublicClass.JsonSerializer<List<ChatDate>>(dayList);
            foreach (ChatDate chat in dayList)
            {
                xAxis.Add(PublicClass.ToDate_Str(chat.daytime));
            }
        }
        #endregion

        #region 综合分析
        /// <summary>
        /// 天数据转换中文时间
        /// </summary>
        /// <param name="dayList"></param>
        /// <param name="xAxis"></param>
        /// <param name="allData"></param>
        private void ToColligateDateData(List<ColligateDate> dayList, ref List<string> xAxis, ref string allData)
        {
            // Uses ColligateToJson with TimeType.Date, so the combined report's day JSON goes
            // through the same routine as its hour JSON.
            allData = ColligateToJson<ColligateDate>(TimeType.Date, dayList);
            foreach (ColligateDate cllDate in dayList)
            {
                xAxis.Add(PublicClass.ToDate_Str(cllDate.daytime));
            }
        }
        #endregion
        #endregion
    }
}
