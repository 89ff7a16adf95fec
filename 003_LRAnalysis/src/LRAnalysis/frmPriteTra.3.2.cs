/*
 * Pads pairs of report series so that a current series and a comparison series have the same
 * length before they are shown side by side. For hourly data, the two lists arrive as JSON
 * strings. The longer list supplies the x-axis labels, and each hour it holds that the shorter
 * list lacks is appended to the shorter list as an all-zero record. Both lists are then serialized
 * back into the ref strings. For daily data, the shorter list is extended by the count difference
 * with zero records dated one day after another, continuing from its last entry. Nothing here
 * sorts the lists, so padded entries always sit at the end.
 */
using System;
using System.Web;
using Net.HtmlUI;
using System.Net.Mail;
using System.Net.Mime;
using System.Linq;
using System.Collections.Generic;
using LRAnalysis.Code;
using System.Runtime.CompilerServices;
using Newtonsoft.Json;
using System.Data.SQLite;
using NPOI.SS.UserModel;
using NPOI.HSSF.UserModel;
using NPOI.XSSF.UserModel;
using LRAnalysis.Code.ReportModel;

namespace LRAnalysis
{
    /// <summary>
    /// The methods shown keep no fields; they work only through the arguments they receive,
    /// changing list contents and ref strings in place.
    /// </summary>
    public class frmPriteTra : HtmlUIForm
    {
        /// <summary>
        /// T only selects which record type the strings are parsed as: Flux, Chat or Colligate. For
        /// any other T, hl, chl and xAxis are left untouched. xAxis is cleared and rebuilt only
        /// when the two counts differ, so with equal counts the caller's labels stay as they were,
        /// even if the hours in the two lists are not the same.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void ValidateHourList<T>(ref string hl, ref string chl, ref List<string> xAxis)
        where T : class
        {
            if (typeof(T) == typeof(Flux))
            {
                List<Flux> fl = hl.JsonDeserialize<List<Flux>>();
                List<Flux> cfl = chl.JsonDeserialize<List<Flux>>();
                // Example: fl holds hours 0, 1 and 2, and cfl holds only hour 1. xAxis becomes 0,
                // 1, 2, and cfl gains zeroed hours 0 and 2 after hour 1, so its order is 1, 0, 2.
                if (fl.Count > cfl.Count)
                {
                    xAxis.Clear();
                    foreach (var item in fl)
                    {
                        xAxis.Add(item.hour);
                        // Matching is by hour value alone. An hour missing from the comparison
                        // list gets a record with every counter set to zero, so charts plot a zero
                        // there instead of shifting later points.
                        if (cfl.Find(l => l.hour == item.hour) == null)
                        {
                            Flux f = new Flux() { hour = item.hour, vc = 0, uv = 0, ip = 0, pv = 0, br = 0, stay = 0 };
                            cfl.Add(f);
                        }
                    }
                }
                else if (fl.Count < cfl.Count)
                {
                    xAxis.Clear();
                    foreach (var item in cfl)
                    {
                        xAxis.Add(item.hour);
                        if (fl.Find(l => l.hour == item.hour) == null)
                        {
                            Flux f = new Flux() { hour = item.hour, vc = 0, uv = 0, ip = 0, pv = 0, br = 0, stay = 0 };
                            fl.Add(f);
                        }
                    }
                }
                // Serialization happens in every Flux call, including equal counts, so both
                // strings are always rewritten in the serializer's own format.
                hl = fl.JsonSerializer<List<Flux>>();
                chl = cfl.JsonSerializer<List<Flux>>();
            }
            else if (typeof(T) == typeof(Chat))
            {
                // The same longer-list-wins padding as the Flux branch, using Chat records whose
                // eight counters are zeroed for each missing hour.
                List<Chat> cl = hl.JsonDeserialize<List<Chat>>();
                List<Chat> ccl = chl.JsonDeserialize<List<Chat>>();
                if (cl.Count > ccl.Count)
                {
                    xAxis.Clear();
                    foreach (var item in cl)
                    {
                        xAxis.Add(item.hour);
                        if (ccl.Find(l => l.hour == item.hour) == null)
                        {
                            Chat c = new Chat() { hour = item.hour, vc = 0, cc = 0, gcc = 0, bcc = 0, ecc = 0, vnm = 0, snm = 0, sna = 0 };
                            ccl.Add(c);
                        }
                    }
                }
                else if (cl.Count < ccl.Count)
                {
                    xAxis.Clear();
                    foreach (var item in ccl)
                    {
                        xAxis.Add(item.hour);
                        if (cl.Find(l => l.hour == item.hour) == null)
                        {
                            Chat c = new Chat() { hour = item.hour, vc = 0, cc = 0, gcc = 0, bcc = 0, ecc = 0, vnm = 0, snm = 0, sna = 0 };
                            cl.Add(c);
                        }
                    }
                }
                hl = cl.JsonSerializer<List<Chat>>();
                chl = ccl.JsonSerializer<List<Chat>>();
            }
            else if (typeof(T) == typeof(Colligate))
            {
                // The same padding again for Colligate records, which carry six counters besides
                // the hour.
                List<Colligate> cl = hl.JsonDeserialize<List<Colligate>>();
                List<Colligate> ccl = chl.JsonDeserialize<List<Colligate>>();
                if (cl.Count > ccl.Count)
                {
                    xAxis.Clear();
                    foreach (var item in cl)
                    {
                        xAxis.Add(item.hour);
                        if (ccl.Find(l => l.hour == item.hour) == null)
                        {
                            Colligate c = new Colligate() { hour = item.hour, vc = 0, uv = 0, pv = 0, rc = 0, ic = 0, ec = 0 };
                            ccl.Add(c);
                        }
                    }
                }
                else if (cl.Count < ccl.Count)
                {
                    xAxis.Clear();
                    foreach (var item in ccl)
                    {
                        xAxis.Add(item.hour);
                        if (cl.Find(l => l.hour == item.hour) == null)
                        {
                            Colligate c = new Colligate() { hour = item.hour, vc = 0, uv = 0, pv = 0, rc = 0, ic = 0, ec = 0 };
                            cl.Add(c);
                        }
                    }
                }
                hl = cl.JsonSerializer<List<Colligate>>();
                chl = ccl.JsonSerializer<List<Colligate>>();
            }
        }

        /// <summary>
        /// The lists are padded by count only; dates are never compared, so a gap in the middle of
        /// a list is not filled. Example: tdl has 5 entries and ctdl has 3, the last dated D. Then
        /// ctdl gains D+1 and D+2 with all counters zero. With equal counts, neither list changes.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void ValidateTrafficDateList(ref List<FluxDate> tdl, ref List<FluxDate> ctdl, DateTime from, DateTime cfrom)
        {
            bool flag = tdl.Count > ctdl.Count;
            if (flag)
            {
                int minus = tdl.Count - ctdl.Count;
                // An empty comparison list falls back to cfrom, so the first padded entry is cfrom
                // plus one day, not cfrom itself.
                DateTime cend = ctdl.Count > 0 ? ctdl.Last().date : cfrom;
                for (int i = 1; i <= minus; i++)
                {
                    FluxDate fdt = new FluxDate();
                    fdt.date = cend.AddDays(i);
                    fdt.ip = 0;
                    fdt.pv = 0;
                    fdt.stay = 0;
                    fdt.uv = 0;
                    fdt.vc = 0;
                    fdt.br = 0;
                    ctdl.Add(fdt);
                }
            }
            else
            {
                // This is reached when counts are equal or the current list is shorter; only the
                // shorter case pads anything.
                if (tdl.Count < ctdl.Count)
                {
                    int minus = ctdl.Count - tdl.Count;
                    // from is used only here, when the current list is empty, and the same one-day
                    // offset applies.
                    DateTime end = tdl.Count > 0 ? tdl.Last().date : from;
                    for (int i = 1; i <= minus; i++)
                    {
                        FluxDate fdt = new FluxDate();
                        fdt.date = end.AddDays(i);
                        fdt.ip = 0;
                        fdt.pv = 0;
                        fdt.stay = 0;
                        fdt.uv = 0;
                        fdt.vc = 0;
                        fdt.br = 0;
                        tdl.Add(fdt);
                    }
                }
            }
        }

        /// <summary>
        /// Chat daily lists get the same count-based padding as the traffic version. Each added day
        /// has its eight counters set to zero, and dates continue one day at a time from the
        /// shorter list's last date, or from its start date when that list is empty.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void ValidateChatDateList(ref List<ChatDate> tdl, ref List<ChatDate> ctdl, DateTime from, DateTime cfrom)
        {
            bool flag = tdl.Count > ctdl.Count;
            if (flag)
            {
                int minus = tdl.Count - ctdl.Count;
                // cfrom matters only when ctdl is empty; otherwise the last entry's date is the
                // base.
                DateTime cend = ctdl.Count > 0 ? ctdl.Last().date : cfrom;
                for (int i = 1; i <= minus; i++)
                {
                    ChatDate fdt = new ChatDate();
                    fdt.date = cend.AddDays(i);
                    fdt.cc = 0;
                    fdt.bcc = 0;
                    fdt.ecc = 0;
                    fdt.gcc = 0;
                    fdt.sna = 0;
                    fdt.snm = 0;
                    fdt.vc = 0;
                    fdt.vnm = 0;
                    ctdl.Add(fdt);
                }
            }
            else
            {
                // Equal counts fall through both tests, leaving both lists unchanged.
                if (tdl.Count < ctdl.Count)
                {
                    int minus = ctdl.Count - tdl.Count;
                    DateTime end = tdl.Count > 0 ? tdl.Last().date : from;
                    for (int i = 1; i <= minus; i++)
                    {
                        ChatDate fdt = new ChatDate();
                        fdt.date = end.AddDays(i);
                        fdt.cc = 0;
                        fdt.bcc = 0;
                        fdt.ecc = 0;
                        fdt.gcc = 0;
                        fdt.sna = 0;
                        fdt.snm = 0;
                        fdt.vc = 0;
                        fdt.vnm = 0;
                        tdl.Add(fdt);
                    }
                }
            }
        }

        /// <summary>
        /// Colligate daily lists are padded the same way, with six counters zeroed on each added
        /// day. Only the shorter list is extended, by exactly the count difference, so after the
        /// call both lists have the same length.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void ValidateColligateDateList(ref List<ColligateDate> tdl, ref List<ColligateDate> ctdl, DateTime from, DateTime cfrom)
        {
            bool flag = tdl.Count > ctdl.Count;
            if (flag)
            {
                int minus = tdl.Count - ctdl.Count;
                // Days are added as i days after the base date, starting at 1, so the base date
                // itself is never repeated.
                DateTime cend = ctdl.Count > 0 ? ctdl.Last().date : cfrom;
                for (int i = 1; i <= minus; i++)
                {
                    ColligateDate fdt = new ColligateDate();
                    fdt.date = cend.AddDays(i);
                    fdt.ec = 0;
                    fdt.ic = 0;
                    fdt.pv = 0;
                    fdt.rc = 0;
                    fdt.uv = 0;
                    fdt.vc = 0;
                    ctdl.Add(fdt);
                }
            }
            else
            {
                if (tdl.Count < ctdl.Count)
                {
                    int minus = ctdl.Count - tdl.Count;
                    // The current list is the one extended here, from its own last date or from
                    // when it is empty.
                    DateTime end = tdl.Count > 0 ? tdl.Last().date : from;
                    for (int i = 1; i <= minus; i++)
                    {
                        ColligateDate fdt = new ColligateDate();
                        fdt.date = end.AddDays(i);
                        fdt.ec = 0;
                        fdt.ic = 0;
                        fdt.pv = 0;
                        fdt.rc = 0;
                        fdt.uv = 0;
                        fdt.vc = 0;
                        tdl.Add(fdt);
                    }
                }
            }
        }
    }
}
