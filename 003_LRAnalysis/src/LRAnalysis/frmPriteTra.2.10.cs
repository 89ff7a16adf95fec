using Chromium;
using Chromium.Remote;
using Chromium.Remote.Event;
using LRAnalysis.Code;
using LRAnalysis.Code.ReportModel;
using Net.HtmlUI;
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Web.UI;
using System.Drawing.Imaging;

namespace LRAnalysis
{
    public partial class frmPriteTra : HtmlUIForm
    {
        /// <summary>
        /// Called from the page's stop action. It only asks the worker to stop. The import loops
        /// see the request at the start of the next month, so a month already being loaded still
        /// finishes.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnStopExecute(object sender, CfrV8HandlerExecuteEventArgs args)
        {
            // A second stop click while a cancel is already pending does nothing.
            if (bgw_analysis.CancellationPending)
                return;

            // CancelAsync is only called while the worker runs, so a click when no import is
            // active has no effect.
            if (bgw_analysis.IsBusy)
                bgw_analysis.CancelAsync();
        }
#if LRA_ENGINE // the per-month worker these call stands nowhere (README)

        /// <summary>
        /// Imports flux records one month at a time. Returns null if cancelled between months;
        /// otherwise returns the elapsed time as a TimeSpan string and logs it. If dateFrom is
        /// after dateTo, no month is loaded and the near-zero elapsed time is still returned.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string ImportFlux(TimeType timeType, DateTime dateFrom, DateTime dateTo, BackgroundWorker worker)
        {
            DateTime startTime = DateTime.Now;
            string result = null;

            if (dateFrom <= dateTo)
            {
                List<string> months = PublicClass.GetMonthSpan(dateFrom, dateTo);
                foreach (string month in months)
                {
                    // Cancellation is checked only between months, so the months before this point
                    // stay imported.
                    if (worker.CancellationPending)
                        return null;

                    // A stored last time means this month was partly imported, and the import
                    // resumes after it.
                    object lastTime = GetLastTime(Convert.ToDateTime(month), ReportType.Flux, timeType);
                    DateTime begin;
                    // With no stored time, the month starts at the start of its day.
                    if (lastTime == null)
                        begin = Convert.ToDateTime(ToDayStart_Str(Convert.ToDateTime(string.Concat(month, GetText(4848)))));
                    else
                        begin = Convert.ToDateTime(lastTime.ToString()).AddSeconds(1d);
                    // The end is the last moment of the month that contains begin. For example, a
                    // begin of 10 March 14:00:01 gives an end at the end of 31 March.
                    DateTime end = Convert.ToDateTime(ToDayEnd_Str(GetMonthEnd(begin)));

                    // The comparison uses the stored time itself, not begin, so a month whose
                    // stored time is already at or past its end is skipped rather than reloaded.
                    DateTime current = lastTime != null ? Convert.ToDateTime(lastTime.ToString()) : begin;
                    if (!(current <= end))
                        continue;

                    // Any time type other than Date or Hour loads nothing for this month.
                    if (timeType == TimeType.Date)
                        LoadFluxDate(month, begin, end, worker);
                    else if (timeType == TimeType.Hour)
                        LoadFluxHour(month, begin, end, worker);
                }
            }

            TimeSpan elapsed = DateTime.Now - startTime;
            result = elapsed.ToString();
            WriteLog(string.Concat(GetText(4858), result));
            return result;
        }

        /// <summary>
        /// Same month-by-month resume logic as ImportFlux, but for chat records. The elapsed time
        /// is returned without being logged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string ImportChat(TimeType timeType, DateTime dateFrom, DateTime dateTo, BackgroundWorker worker)
        {
            DateTime startTime = DateTime.Now;
            string result = null;

            if (dateFrom <= dateTo)
            {
                List<string> months = PublicClass.GetMonthSpan(dateFrom, dateTo);
                foreach (string month in months)
                {
                    // Cancelling leaves the months before this point imported and returns null.
                    if (worker.CancellationPending)
                        return null;

                    object lastTime = GetLastTime(Convert.ToDateTime(month), ReportType.Chat, timeType);
                    DateTime begin;
                    if (lastTime == null)
                        begin = Convert.ToDateTime(ToDayStart_Str(Convert.ToDateTime(string.Concat(month, GetText(4848)))));
                    else
                        begin = Convert.ToDateTime(lastTime.ToString()).AddSeconds(1d);
                    DateTime end = Convert.ToDateTime(ToDayEnd_Str(GetMonthEnd(begin)));

                    // If the stored time is already past the month end, the month is skipped.
                    DateTime current = lastTime != null ? Convert.ToDateTime(lastTime.ToString()) : begin;
                    if (!(current <= end))
                        continue;

                    if (timeType == TimeType.Date)
                        LoadChatDate(month, begin, end, worker);
                    else if (timeType == TimeType.Hour)
                        LoadChatHour(month, begin, end, worker);
                }
            }

            TimeSpan elapsed = DateTime.Now - startTime;
            result = elapsed.ToString();
            return result;
        }

        /// <summary>
        /// Same month-by-month resume logic for combined records. Returns null on cancel, otherwise
        /// the elapsed time string.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string ImportColligate(TimeType timeType, DateTime dateFrom, DateTime dateTo, BackgroundWorker worker)
        {
            DateTime startTime = DateTime.Now;
            string result = null;

            if (dateFrom <= dateTo)
            {
                List<string> months = PublicClass.GetMonthSpan(dateFrom, dateTo);
                foreach (string month in months)
                {
                    // Cancellation is checked only between months.
                    if (worker.CancellationPending)
                        return null;

                    object lastTime = GetLastTime(Convert.ToDateTime(month), ReportType.Colligate, timeType);
                    DateTime begin;
                    if (lastTime == null)
                        begin = Convert.ToDateTime(ToDayStart_Str(Convert.ToDateTime(string.Concat(month, GetText(4848)))));
                    else
                        begin = Convert.ToDateTime(lastTime.ToString()).AddSeconds(1d);
                    DateTime end = Convert.ToDateTime(ToDayEnd_Str(GetMonthEnd(begin)));

                    DateTime current = lastTime != null ? Convert.ToDateTime(lastTime.ToString()) : begin;
                    if (!(current <= end))
                        continue;

                    if (timeType == TimeType.Date)
                        LoadColligateDate(month, begin, end, worker);
                    else if (timeType == TimeType.Hour)
                        LoadColligateHour(month, begin, end, worker);
                }
            }

            TimeSpan elapsed = DateTime.Now - startTime;
            result = elapsed.ToString();
            return result;
        }

        /// <summary>
        /// Sums the hourly flux rows that share an hourtime into one Flux per hour and serializes
        /// them. A null or empty list still produces JSON for an empty list.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void BuildFluxHour(List<FluxHour> list, ref List<string> hours, ref string json)
        {
            List<Flux> result = new List<Flux>();
            if (list != null && list.Count > 0)
            {
                // Rows are grouped by the raw hourtime string, so values that differ only in
                // format form separate groups.
                IEnumerable<IGrouping<string, FluxHour>> groups = list.GroupBy(item => item.hourtime);
                foreach (IGrouping<string, FluxHour> group in groups)
                {
                    Flux flux = new Flux();
                    flux.vc = 0;
                    flux.uv = 0;
                    flux.ip = 0;
                    flux.pv = 0;
                    flux.br = 0;
                    flux.stay = 0;
                    foreach (FluxHour t in group)
                    {
                        // Every row in a group has the same hourtime, so the label is the same for
                        // each row.
                        flux.hour = PublicClass.ToHourSpan_Str(t.hourtime);
                        // One label is added per row, not per group. The Distinct call below
                        // removes the repeats.
                        if (hours != null) hours.Add(flux.hour);
                        flux.vc += t.vc;
                        flux.uv += t.uv;
                        flux.ip += t.ip;
                        flux.pv += t.pv;
                        flux.br += t.br;
                        flux.stay += t.stay;
                    }
                    result.Add(flux);
                }
                // This reassigns the caller's list, which is why hours is passed by ref.
                if (hours != null) hours = hours.Distinct().ToList();
            }
            json = PublicClass.JsonSerializer<List<Flux>>(result);
        }

        /// <summary>
        /// Sums the hourly chat rows per hourtime into one Chat each and serializes them. An empty
        /// or null list gives JSON for an empty list.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void BuildChatHour(List<ChatHour> list, ref List<string> hours, ref string json)
        {
            List<Chat> result = new List<Chat>();
            if (list != null && list.Count > 0)
            {
                // Groups are keyed by the raw hourtime string.
                IEnumerable<IGrouping<string, ChatHour>> groups = list.GroupBy(item => item.hourtime);
                foreach (IGrouping<string, ChatHour> group in groups)
                {
                    Chat chat = new Chat();
                    chat.vc = 0;
                    chat.cc = 0;
                    chat.gcc = 0;
                    chat.bcc = 0;
                    chat.ecc = 0;
                    chat.vnm = 0;
                    chat.snm = 0;
                    chat.sna = 0;
                    foreach (ChatHour t in group)
                    {
                        chat.hour = PublicClass.ToHourSpan_Str(t.hourtime);
                        if (hours != null) hours.Add(chat.hour);
                        chat.vc += t.vc;
                        chat.cc += t.cc;
                        chat.gcc += t.gcc;
                        chat.bcc += t.bcc;
                        chat.ecc += t.ecc;
                        chat.vnm += t.vnm;
                        chat.snm += t.snm;
                        chat.sna += t.sna;
                    }
                    result.Add(chat);
                }
                // Removes the duplicate labels added once per row and hands the new list back
                // through ref.
                if (hours != null) hours = hours.Distinct().ToList();
            }
            json = PublicClass.JsonSerializer<List<Chat>>(result);
        }

        /// <summary>
        /// Sums the combined rows per hourtime and renders them as an hourly HTML table instead of
        /// JSON.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void BuildColligateHour(List<ColligateHour> list, ref List<string> hours, ref string html)
        {
            List<ColligateHour> result = new List<ColligateHour>();
            if (list != null && list.Count > 0)
            {
                IEnumerable<IGrouping<string, ColligateHour>> groups = list.GroupBy(item => item.hourtime);
                foreach (IGrouping<string, ColligateHour> group in groups)
                {
                    ColligateHour colligate = new ColligateHour();
                    colligate.vc = 0;
                    colligate.uv = 0;
                    colligate.pv = 0;
                    colligate.rc = 0;
                    colligate.ic = 0;
                    colligate.ec = 0;
                    foreach (ColligateHour t in group)
                    {
                        colligate.hour = PublicClass.ToHourSpan_Str(t.hourtime);
                        if (hours != null)
                            hours.Add(colligate.hour);
                        else
                            hours = new List<string>();
                        colligate.vc += t.vc;
                        colligate.uv += t.uv;
                        colligate.pv += t.pv;
                        colligate.rc += t.rc;
                        colligate.ic += t.ic;
                        colligate.ec += t.ec;
                        // sidkind is not summed. Each group keeps the value from its last row.
                        colligate.sidkind = t.sidkind;
                    }
                    result.Add(colligate);
                }
                // Labels are deduplicated, because one was added per row.
                if (hours != null) hours = hours.Distinct().ToList();
            }
            html = this.CreateHtmlTable<ColligateHour>(TimeType.Hour, result);
        }

        /// <summary>
        /// Serializes the daily flux rows as they are, without grouping. Both list and days must be
        /// non-null, because they are dereferenced directly.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void BuildFluxDate(List<FluxDate> list, ref List<string> days, ref string json)
        {
            json = PublicClass.JsonSerializer<List<FluxDate>>(list);
            foreach (FluxDate item in list)
            {
                // One label is added per row with no deduplication, so repeated days produce
                // repeated labels.
                days.Add(PublicClass.ToDate_Str(item.daytime));
            }
        }

        /// <summary>
        /// Serializes the per-source rows unchanged. list and sources must be non-null, and
        /// duplicate sources are kept.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void BuildFluxSource(List<FluxSource> list, ref List<string> sources, ref string json)
        {
            json = PublicClass.JsonSerializer<List<FluxSource>>(list);
            foreach (FluxSource item in list)
            {
                sources.Add(item.source);
            }
        }

        /// <summary>
        /// Serializes the daily chat rows unchanged and adds one label per row. Neither list may be
        /// null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void BuildChatDate(List<ChatDate> list, ref List<string> days, ref string json)
        {
            json = PublicClass.JsonSerializer<List<ChatDate>>(list);
            foreach (ChatDate item in list)
            {
                days.Add(PublicClass.ToDate_Str(item.daytime));
            }
        }
#endif
    }
}
