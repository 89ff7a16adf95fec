/*
 * Builds and reads pre-aggregated traffic (flux), chat and combined (colligate) report data for a
 * form that hosts an HTML UI. The three analysis methods run on a background worker: for each
 * month in a search range they ask DbSQLite for the latest time already aggregated, then request
 * aggregation only for the part of that month not yet covered. They return the elapsed time as a
 * string, or null once cancellation is requested. The To*Data helpers turn aggregated row lists
 * into a JSON payload and a list of x-axis labels. The labels and JSON go back to the caller
 * through ref parameters.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

using Chromium.Remote.Event;

using CymeRia.Code;
using CymeRia.Code.ReportModel;
using CymeRia.Code.SQLiteModel;
using ReportModel = CymeRia.Code.ReportModel;

namespace CymeRia
{
    public partial class frmPriteTra : Net.HtmlUI.HtmlUIForm
    {
        /// <summary>
        /// Requests cancellation of bgw_analysis and blocks the calling thread until the worker
        /// reports it is no longer busy, then disposes it. Nothing happens if the worker is idle.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CancelBackGroundWorker(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            if (bgw_analysis.IsBusy)
            {
                int count = 0;
                while (bgw_analysis.IsBusy)
                {
                    // The counter makes CancelAsync run only on the first pass of the spin loop;
                    // later passes just poll IsBusy.
                    if (count == 0)
                    {
                        bgw_analysis.CancelAsync();
                        count++;
                    }
                }
                bgw_analysis.Dispose();
            }
        }

         /// <summary>
         /// Aggregates flux data by date or hour for each month between searchFrom and searchTo,
         /// resuming after the latest time already stored for that month. It checks
         /// worker.CancellationPending before each month and returns null if set. Otherwise it
         /// returns the elapsed time's TimeSpan text, which is also written to Trace. If the range
         /// yields no new rows, no month is processed and only the elapsed time is returned.
         /// </summary>
         [MethodImpl(MethodImplOptions.NoInlining)]
         private string FluxAnalysis(ReportModel.TimeType currentType, DateTime searchFrom, DateTime searchTo, BackgroundWorker worker)
        {
            string analyseSpan = string.Empty;
            DateTime bgStart = DateTime.Now;

            if (PublicClass.WillAddNewRow(searchFrom, searchTo))
            {
                List<string> months = PublicClass.GetMonthSpan(searchFrom, searchTo);
                foreach (string month in months)
                {
                    if (worker.CancellationPending)
                    {
                        return null;
                    }

                    // Asks for the latest aggregated time for this month, report type and time
                    // granularity. A null result means nothing is stored yet for the month.
                    object daytimeobj = DbSQLite.GetFluxTrafficMaxTime(Convert.ToDateTime(month), ReportModel.ReportType.Flux, currentType);

                    DateTime dayTime;
                    if (daytimeobj == null)
                    {
                        //ToMonth
                        dayTime = Convert.ToDateTime(month + "-1");
                    }
                    else
                    {
                        // Resumes one second after the stored maximum, so the last aggregated
                        // second is not processed twice.
                        dayTime = Convert.ToDateTime(daytimeobj.ToString()).AddSeconds(1);
                    }

                    // Last second of dayTime's month: the first day of the following month minus
                    // one second. For example, a dayTime in March gives 23:59:59 on the last day
                    // of March. AddMonths handles the December-to-January year rollover.
                    DateTime monthMaxTime = Convert.ToDateTime(dayTime.AddMonths(1).Year + "-" + dayTime.AddMonths(1).Month + "-1").AddSeconds(-1);
                    // The new-row check uses the stored maximum itself rather than the
                    // one-second-later start that is passed to the aggregation call.
                    DateTime searchTime = daytimeobj == null ? dayTime : Convert.ToDateTime(daytimeobj.ToString());

                    if (PublicClass.WillAddNewRow(searchTime, monthMaxTime))
                    {
                        // Only Date and Hour are handled; any other TimeType value skips
                        // aggregation for the month.
                        if (currentType == ReportModel.TimeType.Date)
                        {
                            DbSQLite.ToFluxTrafficDateData(month, dayTime, monthMaxTime, worker);
                        }
                        else if (currentType == ReportModel.TimeType.Hour)
                        {
                            DbSQLite.ToFluxTrafficHourData(month, dayTime, monthMaxTime, worker);
                        }
                    }
                }
            }
            analyseSpan = (DateTime.Now - bgStart).ToString();
            Trace.WriteLine("Flux Analyse Use Time：" + analyseSpan);
            return analyseSpan;
        }

         /// <summary>
         /// Same month-by-month resume logic as FluxAnalysis, but for the Chat report type and its
         /// chat aggregation calls. It returns null on cancellation and does not write the elapsed
         /// time to Trace.
         /// </summary>
         [MethodImpl(MethodImplOptions.NoInlining)]
         private string ChatAnalysis(ReportModel.TimeType currentType, DateTime searchFrom, DateTime searchTo, BackgroundWorker worker)
        {
            string analyseSpan = string.Empty;
            DateTime bgStart = DateTime.Now;

            if (PublicClass.WillAddNewRow(searchFrom, searchTo))
            {
                List<string> months = PublicClass.GetMonthSpan(searchFrom, searchTo);
                foreach (string month in months)
                {
                    if (worker.CancellationPending)
                    {
                        return null;
                    }

                    // The max-time lookup is shared across report types; the ReportType argument
                    // selects the chat data.
                    object daytimeobj = DbSQLite.GetFluxTrafficMaxTime(Convert.ToDateTime(month), ReportModel.ReportType.Chat, currentType);

                    DateTime dayTime;
                    if (daytimeobj == null)
                    {
                        //ToMonth
                        dayTime = Convert.ToDateTime(month + "-1");
                    }
                    else
                    {
                        dayTime = Convert.ToDateTime(daytimeobj.ToString()).AddSeconds(1);
                    }

                    DateTime monthMaxTime = Convert.ToDateTime(dayTime.AddMonths(1).Year + "-" + dayTime.AddMonths(1).Month + "-1").AddSeconds(-1);
                    DateTime searchTime = daytimeobj == null ? dayTime : Convert.ToDateTime(daytimeobj.ToString());

                    if (PublicClass.WillAddNewRow(searchTime, monthMaxTime))
                    {
                        if (currentType == ReportModel.TimeType.Date)
                        {
                            DbSQLite.ToChatDateData(month, dayTime, monthMaxTime, worker);
                        }
                        else if (currentType == ReportModel.TimeType.Hour)
                        {
                            DbSQLite.ToChatHourData(month, dayTime, monthMaxTime, worker);
                        }
                    }
                }
            }
            analyseSpan = (DateTime.Now - bgStart).ToString();
            return analyseSpan;
        }

         /// <summary>
         /// Same month-by-month resume logic as FluxAnalysis for the Colligate report type,
         /// returning the elapsed time or null on cancellation.
         /// </summary>
         [MethodImpl(MethodImplOptions.NoInlining)]
         private string ColligateAnalysis(ReportModel.TimeType currentType, DateTime searchFrom, DateTime searchTo, BackgroundWorker worker)
        {
            string analyseSpan = string.Empty;
            DateTime bgStart = DateTime.Now;

            if (PublicClass.WillAddNewRow(searchFrom, searchTo))
            {
                List<string> months = PublicClass.GetMonthSpan(searchFrom, searchTo);
                foreach (string month in months)
                {
                    if (worker.CancellationPending)
                    {
                        return null;
                    }

                    object daytimeobj = DbSQLite.GetFluxTrafficMaxTime(Convert.ToDateTime(month), ReportModel.ReportType.Colligate, currentType);

                    DateTime dayTime;
                    if (daytimeobj == null)
                    {
                        //ToMonth
                        dayTime = Convert.ToDateTime(month + "-1");
                    }
                    else
                    {
                        dayTime = Convert.ToDateTime(daytimeobj.ToString()).AddSeconds(1);
                    }

                    DateTime monthMaxTime = Convert.ToDateTime(dayTime.AddMonths(1).Year + "-" + dayTime.AddMonths(1).Month + "-1").AddSeconds(-1);
                    DateTime searchTime = daytimeobj == null ? dayTime : Convert.ToDateTime(daytimeobj.ToString());

                    if (PublicClass.WillAddNewRow(searchTime, monthMaxTime))
                    {
                        if (currentType == ReportModel.TimeType.Date)
                        {
                            DbSQLite.ToColligateDateData(month, dayTime, monthMaxTime, worker);
                        }
                        else if (currentType == ReportModel.TimeType.Hour)
                        {
                            DbSQLite.ToColligateHourData(month, dayTime, monthMaxTime, worker);
                        }
                    }
                }
            }
            analyseSpan = (DateTime.Now - bgStart).ToString();
            return analyseSpan;
        }

         /// <summary>
         /// Merges hourly flux rows into one Flux per purehour group by summing vc, uv, ip, pv, br
         /// and stay. It serializes the merged list into allData. For a null or empty hourList,
         /// allData is the serialization of an empty list and xAxis is untouched.
         /// </summary>
         [MethodImpl(MethodImplOptions.NoInlining)]
         private void ToTrafficHourData(List<FluxHour> hourList, ref List<string> xAxis, ref string allData)
        {
            List<Flux> datalist = new List<Flux>();
            if (hourList != null && hourList.Count> 0)
            {
                    var group = hourList.GroupBy(x => x.purehour);
                    foreach (var subgroup in group)
                    {
                        Flux rowData = new Flux() { vc = 0, uv = 0, ip = 0, pv = 0, br = 0, stay = 0};
                        foreach (FluxHour row in subgroup)
                        {
                            // The label is overwritten on every row, so each merged row keeps the
                            // label derived from the last hourtime in its group.
                            rowData.hour = PublicClass.ToHourSpan_Str(row.hourtime);
                            if (xAxis != null)
                            {
                                xAxis.Add(rowData.hour);
                            }
                            rowData.vc += row.vc;
                            rowData.uv += row.uv;
                            rowData.ip += row.ip;
                            rowData.pv += row.pv;
                            rowData.br += row.br;
                            rowData.stay += row.stay;
                        }
                        datalist.Add(rowData);
                    }

                if (xAxis != null)
                {
                    // A label is added for every source row, so duplicates are removed here. The
                    // list is replaced by a new one, which is why xAxis is passed by ref.
                    xAxis = xAxis.Distinct().ToList();
                }
            }
            allData = PublicClass.JsonSerializer(datalist);
        }

         /// <summary>
         /// Chat counterpart of ToTrafficHourData: it groups by purehour and sums the eight chat
         /// counters per group. Labels, deduplication and empty-input behaviour are the same.
         /// </summary>
         [MethodImpl(MethodImplOptions.NoInlining)]
         private void ToChatHourData(List<ChatHour> hourList, ref List<string> xAxis, ref string allData)
        {
            List<Chat> datalist = new List<Chat>();
            if (hourList != null && hourList.Count > 0)
            {
                    var group = hourList.GroupBy(x => x.purehour);
                    foreach (var subgroup in group)
                    {
                        Chat rowData = new Chat() { vc = 0, cc = 0, gcc = 0, bcc = 0, ecc = 0, vnm =0 , snm =0, sna =0};
                        foreach (ChatHour row in subgroup)
                        {
                            rowData.hour = PublicClass.ToHourSpan_Str(row.hourtime);
                            if (xAxis != null)
                            {
                                xAxis.Add(rowData.hour);
                            }
                            rowData.vc += row.vc;
                            rowData.cc += row.cc;
                            rowData.gcc += row.gcc;
                            rowData.bcc += row.bcc;
                            rowData.ecc += row.ecc;
                            rowData.vnm += row.vnm;
                            rowData.snm += row.snm;
                            rowData.sna += row.sna;
                        }
                        datalist.Add(rowData);
                    }

                if (xAxis != null)
                {
                    xAxis = xAxis.Distinct().ToList();
                }
            }
            allData = PublicClass.JsonSerializer(datalist);
        }

         /// <summary>
         /// Merges colligate hourly rows per hoursid, summing vc, uv, pv, rc, ic and ec. The result
         /// goes through ColligateToJson with the Hour time type instead of the plain serializer.
         /// </summary>
         [MethodImpl(MethodImplOptions.NoInlining)]
         private void ToColligateHourData(List<ColligateHour> hourList, ref List<string> xAxis, ref string allData)
        {
            List<ColligateHour> datalist = new List<ColligateHour>();
            if (hourList != null && hourList.Count > 0)
            {

                var group = hourList.GroupBy(x => x.hoursid);
                foreach (var subgroup in group)
                {
                    ColligateHour rowData = new ColligateHour() { vc = 0, uv = 0, pv = 0, rc = 0, ic = 0, ec =0 };
                    foreach (ColligateHour row in subgroup)
                    {
                        rowData.hour = PublicClass.ToHourSpan_Str(row.hourtime);
                        if (xAxis != null)
                        {
                            xAxis.Add(rowData.hour);
                        }
                        else
                        {
                            // When xAxis comes in null, the first row only creates the list and
                            // adds no label; every following row adds its label.
                            xAxis = new List<string>();
                        }
                        rowData.vc += row.vc;
                        rowData.uv += row.uv;
                        rowData.pv += row.pv;
                        rowData.rc += row.rc;
                        rowData.ic += row.ic;
                        rowData.ec += row.ec;
                        // sidkind is not summed; each merged row takes the value from the last row
                        // of its group.
                        rowData.sidkind = row.sidkind;
                    }
                    datalist.Add(rowData);
                }

              
                if (xAxis != null)
                {
                    xAxis = xAxis.Distinct().ToList();
                }
            }
            allData = ColligateToJson(ReportModel.TimeType.Hour, datalist);
        }

         /// <summary>
         /// Serializes the daily flux rows unchanged and appends one date label per row, keeping
         /// the list's order. xAxis and dayList must be non-null, since both are dereferenced
         /// without checks.
         /// </summary>
         [MethodImpl(MethodImplOptions.NoInlining)]
         private void ToTrafficDateData(List<FluxDate> dayList, ref List<string> xAxis, ref string allData)
        {
            allData = PublicClass.JsonSerializer(dayList);
            foreach (FluxDate day in dayList)
            {
                xAxis.Add(PublicClass.ToDate_Str(day.daytime));
            }
        }

         /// <summary>
         /// Serializes the flux source rows unchanged and uses each row's source value as its
         /// x-axis label. Both list and xAxis must be non-null.
         /// </summary>
         [MethodImpl(MethodImplOptions.NoInlining)]
         private void ToFluxSourceData(List<FluxSource> list, ref List<string> xAxis, ref string allData)
        {
            allData = PublicClass.JsonSerializer(list);
            foreach (FluxSource fs in list)
            {
                xAxis.Add(fs.source);
            }
        }

         /// <summary>
         /// Chat version of ToTrafficDateData: it serializes the rows as they are and adds one date
         /// label per row to a non-null xAxis.
         /// </summary>
         [MethodImpl(MethodImplOptions.NoInlining)]
         private void ToChatDateData(List<ChatDate> dayList, ref List<string> xAxis, ref string allData)
        {
            allData = PublicClass.JsonSerializer(dayList);
            foreach (ChatDate day in dayList)
            {
                xAxis.Add(PublicClass.ToDate_Str(day.daytime));
            }
        }
    }
}
