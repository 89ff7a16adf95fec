/*
 * Helpers that turn report rows into chart inputs: a JSON string of the rows plus a list of x-axis
 * labels. The To…Data methods serialize a list into allData and append one label per row to xAxis.
 * The Validate… methods make a main series and a comparison series the same length by padding the
 * shorter one with zero-valued rows. The hour variant works on JSON strings and matches rows by
 * hour, while the date variants work on typed lists and extend the shorter one day by day. All of
 * them change the caller's variables or lists in place.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Net.HtmlUI;
using System.Runtime.CompilerServices;
using System.Security.Permissions;
using NPOI.HSSF.UserModel;
using NPOI.SS.Util;
using System.Web;
using NPOI.SS.UserModel;
using System.Reflection.Emit;
using LRAnalysis.Code;
using LRAnalysis.Code.Export;
using System.Xml.Serialization;
using LRAnalysis.Code.ReportModel;
using ReportModel = LRAnalysis.Code.ReportModel;
using System.Collections.Concurrent;
using LRAnalysis.Code.Model;
using System.Dynamic;
using System.Data.SQLite;
using NPOI.XSSF.UserModel;
using static LRAnalysis.Code.PublicClass;

namespace LRAnalysis
{
    public partial class frmPriteTra : HtmlUIForm
    {
        /// <summary>
        /// Writes the whole source list into allData as JSON, then adds each row's source value to
        /// xAxis, so label i belongs to row i of the JSON array.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void ToFluxSourceData(List<FluxSource> list, ref List<string> xAxis, ref string allData)
        {
            allData = PublicClass.JsonSerializer(list);
            foreach (var f in list)
            {
                // xAxis is only appended to, never cleared, so labels from an earlier call stay
                // ahead of these unless the caller passes a fresh list.
                xAxis.Add(f.source);
            }
        }

        /// <summary>
        /// Same pattern as the source version, but each x-axis label is the row's daytime formatted
        /// by PublicClass.ToDate_Str rather than a raw field.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void ToChatDateData(List<ChatDate> dayList, ref List<string> xAxis, ref string allData)
        {
            // allData is overwritten rather than appended to, so only the last call's rows survive
            // in it.
            allData = PublicClass.JsonSerializer(dayList);
            foreach (var f in dayList)
            {
                xAxis.Add(PublicClass.ToDate_Str(f.daytime));
            }
        }

        /// <summary>
        /// Differs from the chat version only in the JSON step, which goes through ColligateToJson
        /// with TimeType.Date instead of the plain serializer; labels are built from daytime the
        /// same way.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void ToColligateDateData(List<ColligateDate> dayList, ref List<string> xAxis, ref string allData)
        {
            allData = ColligateToJson(TimeType.Date, dayList);
            foreach (var f in dayList)
            {
                xAxis.Add(PublicClass.ToDate_Str(f.daytime));
            }
        }

        /// <summary>
        /// Pads whichever of two JSON-encoded hourly series (hl and chl) has fewer rows, so both
        /// cover the hours of the longer one, then writes both back as JSON. T only picks the row
        /// type; a T other than Flux, Chat or Colligate leaves hl, chl and xAxis untouched.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void ValidateHourList<T>(ref string hl, ref string chl, ref List<string> xAxis)
            where T : class
        {
            if (typeof(T) == typeof(ReportModel.Flux))
            {
                List<ReportModel.Flux> trafficHourList = PublicClass.JsonDeserialize<List<ReportModel.Flux>>(hl);
                List<ReportModel.Flux> compareTrafficHourList = PublicClass.JsonDeserialize<List<ReportModel.Flux>>(chl);
                // Only the longer series decides the labels. With equal counts neither branch
                // runs, xAxis keeps whatever the caller put in it, and no padding happens even if
                // the two series hold different hours.
                if (trafficHourList.Count > compareTrafficHourList.Count)
                {
                    // xAxis is rebuilt from scratch from the longer series, one label per row in
                    // that series' order.
                    xAxis.Clear();
                    foreach (var li in trafficHourList)
                    {
                        xAxis.Add(li.hour);
                        // Example: hl holds hours "0","1","2" and chl holds "1". Then xAxis
                        // becomes "0","1","2", and chl gains zero rows for "0" and "2".
                        if (compareTrafficHourList.Find(cli => cli.hour == li.hour) == null)
                        {
                            ReportModel.Flux cli = new ReportModel.Flux
                            {
                                hour = li.hour,
                                vc = 0,
                                uv = 0,
                                ip = 0,
                                pv = 0,
                                br = 0,
                                stay = 0
                            };
                            // Padding rows go at the end of the list. In the example above chl
                            // ends up ordered "1","0","2" while xAxis reads "0","1","2".
                            compareTrafficHourList.Add(cli);
                        }
                    }
                }
                else if (trafficHourList.Count < compareTrafficHourList.Count)
                {
                    // Mirror case: the comparison series is longer, so it supplies the labels and
                    // the main series gets the zero rows.
                    xAxis.Clear();
                    foreach (var cli in compareTrafficHourList)
                    {
                        xAxis.Add(cli.hour);
                        if (trafficHourList.Find(li => li.hour == cli.hour) == null)
                        {
                            ReportModel.Flux li = new ReportModel.Flux
                            {
                                hour = cli.hour,
                                vc = 0,
                                uv = 0,
                                ip = 0,
                                pv = 0,
                                br = 0,
                                stay = 0
                            };
                            trafficHourList.Add(li);
                        }
                    }
                }
                // Both strings are re-serialized on every Flux call, including the equal-count
                // case, so hl and chl come back in the serializer's current format even when
                // nothing was added.
                hl = PublicClass.JsonSerializer(trafficHourList);
                chl = PublicClass.JsonSerializer(compareTrafficHourList);
            }
            else if (typeof(T) == typeof(ReportModel.Chat))
            {
                // Chat rows follow the same padding scheme. Their zero row clears every chat
                // counter, and hour is the only key.
                List<ReportModel.Chat> chatHourList = PublicClass.JsonDeserialize<List<ReportModel.Chat>>(hl);
                List<ReportModel.Chat> compareChatHourList = PublicClass.JsonDeserialize<List<ReportModel.Chat>>(chl);
                if (chatHourList.Count > compareChatHourList.Count)
                {
                    xAxis.Clear();
                    foreach (var li in chatHourList)
                    {
                        xAxis.Add(li.hour);
                        if (compareChatHourList.Find(cli => cli.hour == li.hour) == null)
                        {
                            ReportModel.Chat cli = new ReportModel.Chat
                            {
                                hour = li.hour,
                                vc = 0,
                                cc = 0,
                                gcc = 0,
                                bcc = 0,
                                ecc = 0,
                                vnm = 0,
                                snm = 0,
                                sna = 0
                            };
                            compareChatHourList.Add(cli);
                        }
                    }
                }
                else if (chatHourList.Count < compareChatHourList.Count)
                {
                    xAxis.Clear();
                    foreach (var cli in compareChatHourList)
                    {
                        xAxis.Add(cli.hour);
                        if (chatHourList.Find(li => li.hour == cli.hour) == null)
                        {
                            ReportModel.Chat li = new ReportModel.Chat
                            {
                                hour = cli.hour,
                                vc = 0,
                                cc = 0,
                                gcc = 0,
                                bcc = 0,
                                ecc = 0,
                                vnm = 0,
                                snm = 0,
                                sna = 0
                            };
                            chatHourList.Add(li);
                        }
                    }
                }
                hl = PublicClass.JsonSerializer(chatHourList);
                chl = PublicClass.JsonSerializer(compareChatHourList);
            }
            else if (typeof(T) == typeof(ReportModel.Colligate))
            {
                // Colligate rows follow the same scheme with their own set of counters zeroed.
                List<ReportModel.Colligate> colligateHourList = PublicClass.JsonDeserialize<List<ReportModel.Colligate>>(hl);
                List<ReportModel.Colligate> compareColligateHourList = PublicClass.JsonDeserialize<List<ReportModel.Colligate>>(chl);
                if (colligateHourList.Count > compareColligateHourList.Count)
                {
                    xAxis.Clear();
                    foreach (var li in colligateHourList)
                    {
                        xAxis.Add(li.hour);
                        if (compareColligateHourList.Find(cli => cli.hour == li.hour) == null)
                        {
                            ReportModel.Colligate cli = new ReportModel.Colligate
                            {
                                hour = li.hour,
                                vc = 0,
                                uv = 0,
                                pv = 0,
                                rc = 0,
                                ic = 0,
                                ec = 0
                            };
                            compareColligateHourList.Add(cli);
                        }
                    }
                }
                else if (colligateHourList.Count < compareColligateHourList.Count)
                {
                    xAxis.Clear();
                    foreach (var cli in compareColligateHourList)
                    {
                        xAxis.Add(cli.hour);
                        if (colligateHourList.Find(li => li.hour == cli.hour) == null)
                        {
                            ReportModel.Colligate li = new ReportModel.Colligate
                            {
                                hour = cli.hour,
                                vc = 0,
                                uv = 0,
                                pv = 0,
                                rc = 0,
                                ic = 0,
                                ec = 0
                            };
                            colligateHourList.Add(li);
                        }
                    }
                }
                hl = PublicClass.JsonSerializer(colligateHourList);
                chl = PublicClass.JsonSerializer(compareColligateHourList);
            }
        }

        /// <summary>
        /// Evens out a daily traffic series and its comparison series by count alone. The shorter
        /// list gets extra zero-valued days until both lengths match. Dates are not compared
        /// between the lists, and the lists are changed in place.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void ValidateTrafficDateList(ref List<ReportModel.FluxDate> tdl, ref List<ReportModel.FluxDate> ctdl, DateTime from, DateTime cfrom)
        {
            if (tdl.Count > ctdl.Count)
            {
                int remainCount = tdl.Count - ctdl.Count;
                // New days continue from the shorter list's last daytime. If that list is empty,
                // they start from its own range start (cfrom here, from in the mirror branch).
                DateTime ns = ctdl.Count > 0 ? ctdl.Last().daytime : cfrom;
                // i starts at 1, so the first added day is the day after ns. Example: tdl has 7
                // rows, and ctdl has 4 rows ending on day D, so D+1, D+2 and D+3 are added. An
                // empty ctdl with cfrom = C would get C+1 onward, so C itself never appears.
                for (int i = 1; i <= remainCount; i++)
                {
                    var day = new ReportModel.FluxDate()
                    {
                        daytime = ns.AddDays(i),
                        vc = 0,
                        uv = 0,
                        ip = 0,
                        pv = 0,
                        br = 0,
                        stay = 0
                    };
                    ctdl.Add(day);
                }
            }
            else if (tdl.Count < ctdl.Count)
            {
                // Mirror case: the main list is shorter, so it is extended past its last day, or
                // past from when it is empty.
                int remainCount = ctdl.Count - tdl.Count;
                DateTime ns = tdl.Count > 0 ? tdl.Last().daytime : from;
                for (int i = 1; i <= remainCount; i++)
                {
                    var day = new ReportModel.FluxDate()
                    {
                        daytime = ns.AddDays(i),
                        vc = 0,
                        uv = 0,
                        ip = 0,
                        pv = 0,
                        br = 0,
                        stay = 0
                    };
                    tdl.Add(day);
                }
            }
        }

        /// <summary>
        /// Same count-based day padding as the traffic version, applied to chat rows. Every chat
        /// counter in an added day is zero.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void ValidateChatDateList(ref List<ReportModel.ChatDate> tdl, ref List<ReportModel.ChatDate> ctdl, DateTime from, DateTime cfrom)
        {
            if (tdl.Count > ctdl.Count)
            {
                int remainCount = tdl.Count - ctdl.Count;
                DateTime ns = ctdl.Count > 0 ? ctdl.Last().daytime : cfrom;
                for (int i = 1; i <= remainCount; i++)
                {
                    var day = new ReportModel.ChatDate()
                    {
                        daytime = ns.AddDays(i),
                        vc = 0,
                        cc = 0,
                        gcc = 0,
                        bcc = 0,
                        ecc = 0,
                        vnm = 0,
                        snm = 0,
                        sna = 0
                    };
                    ctdl.Add(day);
                }
            }
            else if (tdl.Count < ctdl.Count)
            {
                int remainCount = ctdl.Count - tdl.Count;
                // With an empty tdl, padding starts the day after from, just as the traffic
                // version does.
                DateTime ns = tdl.Count > 0 ? tdl.Last().daytime : from;
                for (int i = 1; i <= remainCount; i++)
                {
                    var day = new ReportModel.ChatDate()
                    {
                        daytime = ns.AddDays(i),
                        vc = 0,
                        cc = 0,
                        gcc = 0,
                        bcc = 0,
                        ecc = 0,
                        vnm = 0,
                        snm = 0,
                        sna = 0
                    };
                    tdl.Add(day);
                }
            }
        }

        /// <summary>
        /// Same count-based day padding again, for colligate rows. Added days are zero for each
        /// colligate counter and follow the last existing daytime.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void ValidateColligateDateList(ref List<ReportModel.ColligateDate> tdl, ref List<ReportModel.ColligateDate> ctdl, DateTime from, DateTime cfrom)
        {
            if (tdl.Count > ctdl.Count)
            {
                int remainCount = tdl.Count - ctdl.Count;
                // If the comparison list has rows, its own last daytime decides where padding
                // resumes. cfrom is used only when the list is empty.
                DateTime ns = ctdl.Count > 0 ? ctdl.Last().daytime : cfrom;
                for (int i = 1; i <= remainCount; i++)
                {
                    var day = new ReportModel.ColligateDate()
                    {
                        daytime = ns.AddDays(i),
                        vc = 0,
                        uv = 0,
                        pv = 0,
                        rc = 0,
                        ic = 0,
                        ec = 0
                    };
                    ctdl.Add(day);
                }
            }
            else if (tdl.Count < ctdl.Count)
            {
                int remainCount = ctdl.Count - tdl.Count;
                DateTime ns = tdl.Count > 0 ? tdl.Last().daytime : from;
                for (int i = 1; i <= remainCount; i++)
                {
                    var day = new ReportModel.ColligateDate()
                    {
                        daytime = ns.AddDays(i),
                        vc = 0,
                        uv = 0,
                        pv = 0,
                        rc = 0,
                        ic = 0,
                        ec = 0
                    };
                    tdl.Add(day);
                }
            }
        }
    }
}
