using Chromium.Remote;
using Chromium.Remote.Event;
using LRAnalysis.Code;
using Net.HtmlUI;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;

namespace LRAnalysis
{
    public partial class frmPriteTra : HtmlUIForm
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void StopReport_Bind(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            // CancelAsync only raises the flag; if a cancel is already pending, a second request
            // has nothing to add, so it returns early.
            if (bgw_analysis.CancellationPending)
            {
                return;
            }
            // CancelAsync throws when the worker was not created with WorkerSupportsCancellation,
            // and it has no effect on an idle worker, so it is only called while a run is in
            // progress.
            if (bgw_analysis.IsBusy)
            {
                bgw_analysis.CancelAsync();
            }
        }
#if LRA_ENGINE // the per-month worker these call stands nowhere (README)

        [MethodImpl(MethodImplOptions.NoInlining)]
        private string Generate_Flux(ReportModel.TimeType timeType, DateTime startTime, DateTime endTime, BackgroundWorker bg)
        {
            DateTime now = DateTime.Now;
            string str = null;
            // If the range is empty or reversed, nothing is generated, and the method still
            // returns the near-zero elapsed time.
            if (startTime < endTime)
            {
                // Each month in the span is handled on its own, and its end is always the last day
                // of the month that dtStart falls in.
                List<string> monthList = LRAnalysis.Code.PublicClass.GetMonthSpan(startTime, endTime);
                foreach (string month in monthList)
                {
                    // Cancellation is checked once per month, before any work for that month, so a
                    // month already in progress runs to completion. A cancelled run returns null
                    // instead of an elapsed-time string.
                    if (bg.CancellationPending)
                    {
                        return null;
                    }
                    object reportDate = GetReportDate(Convert.ToDateTime(month), ReportModel.ReportType.Flux, timeType);
                    DateTime dtStart;
                    if (reportDate == null)
                    {
                        // With no stored point, generation starts at midnight of the month's first
                        // day. monthformat is appended to the month string, and ToShortDateString
                        // then drops any time part.
                        dtStart = Convert.ToDateTime(Convert.ToDateTime(month + this.monthformat).ToShortDateString());
                    }
                    else
                    {
                        // Resumes one second after the last stored report point so that point is
                        // not generated twice. This assumes stored times have whole-second
                        // precision.
                        dtStart = Convert.ToDateTime(reportDate.ToString()).AddSeconds(1.0);
                    }
                    DateTime dtEnd = Convert.ToDateTime(LRAnalysis.Code.PublicClass.GetMonthLastDay(dtStart).ToString());
                    // The skip test uses the stored time itself, not the start shifted by one
                    // second. For example, if the last point equals the month's last-day value,
                    // the month counts as complete and is skipped.
                    DateTime lastTime = reportDate != null ? Convert.ToDateTime(reportDate.ToString()) : dtStart;
                    // A month with no stored report has lastTime equal to the first of the month,
                    // so it is generated unless that already reaches dtEnd.
                    if (!(lastTime < dtEnd))
                    {
                        continue;
                    }
                    // Only the Date and Hour time types generate anything. Any other value leaves
                    // the month untouched without an error.
                    if (timeType == ReportModel.TimeType.Date)
                    {
                        Generate_FluxDate(month, dtStart, dtEnd, bg);
                    }
                    else if (timeType == ReportModel.TimeType.Hour)
                    {
                        Generate_FluxHour(month, dtStart, dtEnd, bg);
                    }
                }
            }
            TimeSpan ts = DateTime.Now - now;
            str = ts.ToString();
            Console.WriteLine("Flux report elapsed: " + str);
            return str;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private string Generate_Chat(ReportModel.TimeType timeType, DateTime startTime, DateTime endTime, BackgroundWorker bg)
        {
            DateTime now = DateTime.Now;
            string str = null;
            if (startTime < endTime)
            {
                List<string> monthList = LRAnalysis.Code.PublicClass.GetMonthSpan(startTime, endTime);
                foreach (string month in monthList)
                {
                    if (bg.CancellationPending)
                    {
                        return null;
                    }
                    // This follows the same resume rule as Generate_Flux, using the Chat report's
                    // own last stored point, so the two report kinds can resume from different
                    // places.
                    object reportDate = GetReportDate(Convert.ToDateTime(month), ReportModel.ReportType.Chat, timeType);
                    DateTime dtStart;
                    if (reportDate == null)
                    {
                        dtStart = Convert.ToDateTime(Convert.ToDateTime(month + this.monthformat).ToShortDateString());
                    }
                    else
                    {
                        dtStart = Convert.ToDateTime(reportDate.ToString()).AddSeconds(1.0);
                    }
                    DateTime dtEnd = Convert.ToDateTime(LRAnalysis.Code.PublicClass.GetMonthLastDay(dtStart).ToString());
                    DateTime lastTime = reportDate != null ? Convert.ToDateTime(reportDate.ToString()) : dtStart;
                    if (!(lastTime < dtEnd))
                    {
                        continue;
                    }
                    if (timeType == ReportModel.TimeType.Date)
                    {
                        Generate_ChatDate(month, dtStart, dtEnd, bg);
                    }
                    else if (timeType == ReportModel.TimeType.Hour)
                    {
                        Generate_ChatHour(month, dtStart, dtEnd, bg);
                    }
                }
            }
            TimeSpan ts = DateTime.Now - now;
            str = ts.ToString();
            return str;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private string Generate_Colligate(ReportModel.TimeType timeType, DateTime startTime, DateTime endTime, BackgroundWorker bg)
        {
            DateTime now = DateTime.Now;
            string str = null;
            if (startTime < endTime)
            {
                List<string> monthList = LRAnalysis.Code.PublicClass.GetMonthSpan(startTime, endTime);
                foreach (string month in monthList)
                {
                    if (bg.CancellationPending)
                    {
                        return null;
                    }
                    // This follows the same resume rule as Generate_Flux, using the Colligate
                    // report's own last stored point.
                    object reportDate = GetReportDate(Convert.ToDateTime(month), ReportModel.ReportType.Colligate, timeType);
                    DateTime dtStart;
                    if (reportDate == null)
                    {
                        dtStart = Convert.ToDateTime(Convert.ToDateTime(month + this.monthformat).ToShortDateString());
                    }
                    else
                    {
                        dtStart = Convert.ToDateTime(reportDate.ToString()).AddSeconds(1.0);
                    }
                    DateTime dtEnd = Convert.ToDateTime(LRAnalysis.Code.PublicClass.GetMonthLastDay(dtStart).ToString());
                    DateTime lastTime = reportDate != null ? Convert.ToDateTime(reportDate.ToString()) : dtStart;
                    if (!(lastTime < dtEnd))
                    {
                        continue;
                    }
                    if (timeType == ReportModel.TimeType.Date)
                    {
                        Generate_ColligateDate(month, dtStart, dtEnd, bg);
                    }
                    else if (timeType == ReportModel.TimeType.Hour)
                    {
                        Generate_ColligateHour(month, dtStart, dtEnd, bg);
                    }
                }
            }
            TimeSpan ts = DateTime.Now - now;
            str = ts.ToString();
            return str;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void MergeFluxHour(List<ReportModel.FluxHour> fluxHours, ref List<string> xData, ref string fluxData)
        {
            List<ReportModel.Flux> fluxList = new List<ReportModel.Flux>();
            if ((fluxHours != null) && (fluxHours.Count > 0))
            {
                // Records are grouped by their hour-span string, so values from different days
                // that share an hour label are summed into one point.
                IEnumerable<IGrouping<string, ReportModel.FluxHour>> fluxHourGroups = fluxHours.GroupBy<ReportModel.FluxHour, string>(k => LRAnalysis.Code.PublicClass.ToHourSpan_Str(k.hourtime));
                foreach (IGrouping<string, ReportModel.FluxHour> fluxHourGroup in fluxHourGroups)
                {
                    ReportModel.Flux flux = new ReportModel.Flux() { vc = 0, uv = 0, ip = 0, pv = 0, br = 0, stay = 0 };
                    foreach (ReportModel.FluxHour fluxHour in fluxHourGroup)
                    {
                        // Every record in a group has the same key, so setting hour on each pass
                        // leaves the group's label unchanged.
                        flux.hour = LRAnalysis.Code.PublicClass.ToHourSpan_Str(fluxHour.hourtime);
                        // A null xData is left null here, so the caller gets no axis labels,
                        // although the series is still serialized.
                        if (xData != null)
                        {
                            xData.Add(flux.hour);
                        }
                        flux.vc += fluxHour.vc;
                        flux.uv += fluxHour.uv;
                        flux.ip += fluxHour.ip;
                        flux.pv += fluxHour.pv;
                        flux.br += fluxHour.br;
                        flux.stay += fluxHour.stay;
                    }
                    fluxList.Add(flux);
                }
                if (xData != null)
                {
                    // Labels are added once per record and then deduplicated. Distinct keeps
                    // first-seen order, so the axis order matches the group order of the series.
                    xData = xData.Distinct<string>().ToList<string>();
                }
            }
            // A null or empty input still produces a serialized empty list rather than leaving
            // fluxData unassigned.
            fluxData = LRAnalysis.Code.PublicClass.JsonSerializer<List<ReportModel.Flux>>(fluxList);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void MergeChatHour(List<ReportModel.ChatHour> chatHours, ref List<string> xData, ref string chatData)
        {
            List<ReportModel.Chat> aaData = new List<ReportModel.Chat>();
            if (chatHours != null && chatHours.Count > 0)
            {
                // This groups by hour label in the same way as MergeFluxHour, summing each chat
                // counter over all records with that label.
                IEnumerable<IGrouping<string, ReportModel.ChatHour>> chatGroups = chatHours.GroupBy<ReportModel.ChatHour, string>(k => LRAnalysis.Code.PublicClass.ToHourSpan_Str(k.hourtime));
                foreach (IGrouping<string, ReportModel.ChatHour> chatGroup in chatGroups)
                {
                    ReportModel.Chat chat = new ReportModel.Chat() { vc = 0, cc = 0, gcc = 0, bcc = 0, ecc = 0, vnm = 0, snm = 0, sna = 0 };
                    foreach (ReportModel.ChatHour chatHour in chatGroup)
                    {
                        chat.hour = LRAnalysis.Code.PublicClass.ToHourSpan_Str(chatHour.hourtime);
                        if (xData != null)
                        {
                            xData.Add(chat.hour);
                        }
                        chat.vc += chatHour.vc;
                        chat.cc += chatHour.cc;
                        chat.gcc += chatHour.gcc;
                        chat.bcc += chatHour.bcc;
                        chat.ecc += chatHour.ecc;
                        chat.vnm += chatHour.vnm;
                        chat.snm += chatHour.snm;
                        chat.sna += chatHour.sna;
                    }
                    aaData.Add(chat);
                }
                if (xData != null)
                {
                    xData = xData.Distinct<string>().ToList<string>();
                }
            }
            // The output is always assigned, so an empty input yields an empty serialized list.
            chatData = LRAnalysis.Code.PublicClass.JsonSerializer<List<ReportModel.Chat>>(aaData);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void MergeColligateHour(List<ReportModel.ColligateHour> colligateHours, ref List<string> xData, ref string colligateData)
        {
            List<ReportModel.ColligateHour> colligateList = new List<ReportModel.ColligateHour>();
            if ((colligateHours != null) && (colligateHours.Count > 0))
            {
                IEnumerable<IGrouping<string, ReportModel.ColligateHour>> colligateGroups = colligateHours.GroupBy<ReportModel.ColligateHour, string>(k => LRAnalysis.Code.PublicClass.ToHourSpan_Str(k.hourtime));
                foreach (IGrouping<string, ReportModel.ColligateHour> colligateGroup in colligateGroups)
                {
                    ReportModel.ColligateHour colligateHourItem = new ReportModel.ColligateHour()
                    {
                        vc = 0,
                        uv = 0,
                        pv = 0,
                        rc = 0,
                        ic = 0,
                        ec = 0
                    };
                    foreach (ReportModel.ColligateHour colligateHour in colligateGroup)
                    {
                        colligateHourItem.hour = LRAnalysis.Code.PublicClass.ToHourSpan_Str(colligateHour.hourtime);
                        if (xData != null)
                        {
                            xData.Add(colligateHourItem.hour);
                        }
                        else
                        {
                            xData = new List<string>();
                            xData.Add(colligateHourItem.hour);
                        }
                        colligateHourItem.vc += colligateHour.vc;
                        colligateHourItem.uv += colligateHour.uv;
                        colligateHourItem.pv += colligateHour.pv;
                        colligateHourItem.rc += colligateHour.rc;
                        colligateHourItem.ic += colligateHour.ic;
                        colligateHourItem.ec += colligateHour.ec;
                        // sidkind is not summed. The value from the last record in the group is
                        // the one kept.
                        colligateHourItem.sidkind = colligateHour.sidkind;
                    }
                    colligateList.Add(colligateHourItem);
                }
                if (xData != null)
                {
                    xData = xData.Distinct<string>().ToList<string>();
                }
            }
            // Serialization goes through GetJsonSerializer with the Hour type, not the shared
            // JsonSerializer that the flux and chat merges use.
            colligateData = this.GetJsonSerializer<ReportModel.ColligateHour>(ReportModel.TimeType.Hour, colligateList);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void FillFluxDate(List<ReportModel.FluxDate> fluxDates, ref List<string> xData, ref string fluxData)
        {
            // xData must be non-null here because it is not checked before Add. Labels are
            // appended after any existing entries, in the same order as the records.
            fluxData = LRAnalysis.Code.PublicClass.JsonSerializer<List<ReportModel.FluxDate>>(fluxDates);
            foreach (ReportModel.FluxDate fluxDate in fluxDates)
            {
                xData.Add(LRAnalysis.Code.PublicClass.ToDate_Str(fluxDate.daytime));
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void FillFluxSource(List<ReportModel.FluxSource> fluxSources, ref List<string> xData, ref string fluxData)
        {
            fluxData = LRAnalysis.Code.PublicClass.JsonSerializer<List<ReportModel.FluxSource>>(fluxSources);
            foreach (ReportModel.FluxSource fluxSource in fluxSources)
            {
                // The source values become the axis labels as they are, and duplicates are not
                // removed.
                xData.Add(fluxSource.source);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void FillChatDate(List<ReportModel.ChatDate> chatDates, ref List<string> xData, ref string chatData)
        {
            chatData = LRAnalysis.Code.PublicClass.JsonSerializer<List<ReportModel.ChatDate>>(chatDates);
            foreach (ReportModel.ChatDate chatDate in chatDates)
            {
                xData.Add(LRAnalysis.Code.PublicClass.ToDate_Str(chatDate.daytime));
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void FillColligateDate(List<ReportModel.ColligateDate> colligateDates, ref List<string> xData, ref string colligateData)
        {
            // Like MergeColligateHour, this serializes through GetJsonSerializer, passing the Date
            // type.
            colligateData = this.GetJsonSerializer<ReportModel.ColligateDate>(ReportModel.TimeType.Date, colligateDates);
            foreach (ReportModel.ColligateDate colligateDate in colligateDates)
            {
                xData.Add(LRAnalysis.Code.PublicClass.ToDate_Str(colligateDate.daytime));
            }
        }
#endif
    }
}
