/*
 * Turns report rows into chart inputs and makes two series the same length so they can be drawn
 * side by side. BuildChatDateJson and BuildColligateDateJson serialize a daily list to JSON and
 * append one axis label per row. AlignHourData works on two JSON strings of hourly rows: it
 * deserializes them, gives the shorter list zero rows for hours only the longer one has, and
 * writes both strings back. The Pad*Date methods do the same for daily lists held as objects,
 * appending zero rows on consecutive days after the shorter list's last day. Every result goes
 * back through ref parameters or by changing the lists passed in.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Net.HtmlUI;
using CymeRia.Code;
using CymeRia.Code.ReportModel;
using System.Data.SQLite;
using Newtonsoft.Json;
using System.Data.Common;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using NPOI.SS.Util;
using NPOI.HSSF.UserModel;
using C1.C1Zip;
namespace CymeRia
{
    public partial class frmPriteTra : HtmlUIForm
    {
        /// <summary>
        /// Serializes the whole list with PublicClass.JsonSerializer and appends one label per row,
        /// so label i matches element i of the JSON array. Labels are appended, not replaced, so
        /// the caller must pass an empty list to get exactly one label per row.
        /// </summary>
        void BuildChatDateJson(List<ChatDate> list, ref List<string> labels, ref string json)
        {
            json = PublicClass.JsonSerializer<List<ChatDate>>(list);
            foreach (ChatDate item in list)
            {
                // An empty list adds no labels, and json is still set to the serialized empty
                // list.
                labels.Add(item.daytime.ToDate_Str());
            }
        }
	    /// <summary>
	    /// Same pairing of JSON and labels as BuildChatDateJson, but the JSON comes from
	    /// SerializeByTimeType with TimeType.Date instead of the plain serializer.
	    /// </summary>
	    void BuildColligateDateJson(List<ColligateDate> list, ref List<string> labels, ref string json)
        {
            json = SerializeByTimeType<ColligateDate>(TimeType.Date, list);
            foreach (ColligateDate item in list)
            {
                labels.Add(item.daytime.ToDate_Str());
            }
        }
	    /// <summary>
	    /// T only chooses which row type both strings are read as; if T is none of Flux, Chat or
	    /// Colligate, no branch runs and all three ref arguments stay as passed. Both strings must
	    /// hold JSON lists of the same type, and each row's hour is matched by equality.
	    /// </summary>
	    void AlignHourData<T>(ref string firstJson, ref string secondJson, ref List<string> hours) where T : class
        {
            // The three branches follow the same steps and differ only in the row type and the
            // counter fields that are zeroed.
            if (typeof(T) == typeof(Flux))
            {
                List<Flux> overview = PublicClass.JsonDeserialize<List<Flux>>(firstJson);
                List<Flux> otherBallot = PublicClass.JsonDeserialize<List<Flux>>(secondJson);
                // Only a difference in count triggers alignment. With equal counts, hours is kept
                // as the caller gave it and no rows are added, even if the two lists cover
                // different hours.
                if (overview.Count > otherBallot.Count)
                {
                    // hours is rebuilt from the longer list in that list's order, so it also
                    // repeats any duplicate hours that list holds.
                    hours.Clear();
                    foreach (var item in overview)
                    {
                        hours.Add(item.hour);
                        // Only hours missing from the shorter list are filled; hours that only the
                        // shorter list has are never added to the longer one. For example, first
                        // hours [0,1,2] and second [1,3] give hours [0,1,2] and second [1,3,0,2],
                        // leaving 3 and 4 rows.
                        if (otherBallot.Find(p => p.hour == item.hour) == null)
                        {
                            Flux tmp = new Flux
                            {
                                hour = item.hour,
                                vc = 0,
                                uv = 0,
                                ip = 0,
                                pv = 0,
                                br = 0,
                                stay = 0
                            };
                            // Filler rows go to the end of the list, not into hour order, so the
                            // two lists can hold the same hour at different positions.
                            otherBallot.Add(tmp);
                        }
                    }
                }
                else if (overview.Count < otherBallot.Count)
                {
                    hours.Clear();
                    foreach (var item in otherBallot)
                    {
                        hours.Add(item.hour);
                        if (overview.Find(p => p.hour == item.hour) == null)
                        {
                            Flux tmp = new Flux
                            {
                                hour = item.hour,
                                vc = 0,
                                uv = 0,
                                ip = 0,
                                pv = 0,
                                br = 0,
                                stay = 0
                            };
                            overview.Add(tmp);
                        }
                    }
                }
                // Both strings are written back in every case, including the equal-count case
                // where nothing changed, so the output may be formatted differently from the
                // input.
                firstJson = PublicClass.JsonSerializer<List<Flux>>(overview);
                secondJson = PublicClass.JsonSerializer<List<Flux>>(otherBallot);
            }
            else if (typeof(T) == typeof(Chat))
            {
                // Same steps as the Flux branch; a filler Chat row sets vc and every other counter
                // to zero.
                List<Chat> overview = PublicClass.JsonDeserialize<List<Chat>>(firstJson);
                List<Chat> otherBallot = PublicClass.JsonDeserialize<List<Chat>>(secondJson);
                if (overview.Count > otherBallot.Count)
                {
                    hours.Clear();
                    foreach (var item in overview)
                    {
                        hours.Add(item.hour);
                        if (otherBallot.Find(p => p.hour == item.hour) == null)
                        {
                            Chat tmp = new Chat
                            {
                                hour = item.hour,
                                vc = 0,
                                cc = 0,
                                gcc = 0,
                                bcc = 0,
                                ecc = 0,
                                vnm = 0,
                                snm = 0,
                                sna = 0
                            };
                            otherBallot.Add(tmp);
                        }
                    }
                }
                else if (overview.Count < otherBallot.Count)
                {
                    // As in the Flux branch, hours and the list to fill come from the longer side,
                    // here the second list.
                    hours.Clear();
                    foreach (var item in otherBallot)
                    {
                        hours.Add(item.hour);
                        if (overview.Find(p => p.hour == item.hour) == null)
                        {
                            Chat tmp = new Chat
                            {
                                hour = item.hour,
                                vc = 0,
                                cc = 0,
                                gcc = 0,
                                bcc = 0,
                                ecc = 0,
                                vnm = 0,
                                snm = 0,
                                sna = 0
                            };
                            overview.Add(tmp);
                        }

                    }
                }
                firstJson = PublicClass.JsonSerializer<List<Chat>>(overview);
                secondJson = PublicClass.JsonSerializer<List<Chat>>(otherBallot);
            }
            else if (typeof(T) == typeof(Colligate))
            {
                // Same steps as the Flux branch, using Colligate rows and their counters.
                List<Colligate> overview = PublicClass.JsonDeserialize<List<Colligate>>(firstJson);
                List<Colligate> otherBallot = PublicClass.JsonDeserialize<List<Colligate>>(secondJson);
                if (overview.Count > otherBallot.Count)
                {
                    hours.Clear();
                    foreach (var item in overview)
                    {
                        hours.Add(item.hour);
                        if (otherBallot.Find(p => p.hour == item.hour) == null)
                        {
                            Colligate tmp = new Colligate
                            {
                                hour = item.hour,
                                vc = 0,
                                uv = 0,
                                pv = 0,
                                rc = 0,
                                ic = 0,
                                ec = 0
                            };
                            otherBallot.Add(tmp);
                        }
                    }
                }
                else if (overview.Count < otherBallot.Count)
                {
                    hours.Clear();
                    foreach (var item in otherBallot)
                    {
                        hours.Add(item.hour);
                        if (overview.Find(p => p.hour == item.hour) == null)
                        {
                            Colligate tmp = new Colligate
                            {
                                hour = item.hour,
                                vc = 0,
                                uv = 0,
                                pv = 0,
                                rc = 0,
                                ic = 0,
                                ec = 0
                            };
                            overview.Add(tmp);
                        }

                    }
                }
                // As in the other branches, both strings are written back whether or not any row
                // was added.
                firstJson = PublicClass.JsonSerializer<List<Colligate>>(overview);
                secondJson = PublicClass.JsonSerializer<List<Colligate>>(otherBallot);
            }
        }
        /// <summary>
        /// Appends zero rows to the shorter list until both counts match; dates, gaps and
        /// duplicates in either list are not checked. Equal counts leave both lists unchanged, and
        /// so do empty lists on both sides.
        /// </summary>
        void PadFluxDate(ref List<FluxDate> first, ref List<FluxDate> second, DateTime firstStart, DateTime secondStart)
        {
            if (first.Count > second.Count)
            {
                int diff = first.Count - second.Count;
                DateTime startDate = default(DateTime);
                // The loop starts at 1 so the first filler row falls one day after the base date
                // and never repeats it.
                int startIndex = 1;
                // The base is the last row's day, not the latest day, so the new dates assume the
                // list is already in date order. With an empty list the base is secondStart, so
                // the first filler row is secondStart plus one day. For example, first with 5 rows
                // and second with 3 rows ending on day D gives second two new rows dated D+1 and
                // D+2.
                if (second.Count > 0)
                {
                    startDate = second.Last().daytime;
                }
                else
                {
                    startDate = secondStart;
                }
                DateTime baseDate = startDate;
                for (int i = startIndex; i <= diff; i++)
                {
                    FluxDate item = new FluxDate();
                    // Only whole days are added, so any time-of-day part of the base date is kept
                    // in each filler row.
                    item.daytime = baseDate.AddDays(i);
                    item.vc = 0;
                    item.uv = 0;
                    item.ip = 0;
                    item.pv = 0;
                    item.stay = 0;
                    item.br = 0;
                    second.Add(item);
                }
            }
            else if (first.Count < second.Count)
            {
                // Mirror of the branch above: first is padded from its own last day, or from
                // firstStart when it is empty.
                int diff = second.Count - first.Count;
                DateTime startDate = default(DateTime);
                int startIndex = 1;
                if (first.Count > 0)
                {
                    startDate = first.Last().daytime;
                }
                else
                {
                    startDate = firstStart;
                }
                DateTime baseDate = startDate;
                for (int i = startIndex; i <= diff; i++)
                {
                    FluxDate item = new FluxDate();
                    item.daytime = baseDate.AddDays(i);
                    item.vc = 0;
                    item.uv = 0;
                    item.ip = 0;
                    item.pv = 0;
                    item.stay = 0;
                    item.br = 0;
                    first.Add(item);
                }
            }
        }
	    /// <summary>
	    /// Same padding rule as PadFluxDate for ChatDate rows: zero counters, dates one day apart
	    /// after the shorter list's last day, or after its start date when that list is empty.
	    /// </summary>
	    void PadChatDate(ref List<ChatDate> first, ref List<ChatDate> second, DateTime firstStart, DateTime secondStart)
        {
            if (first.Count > second.Count)
            {
                int diff = first.Count - second.Count;
                DateTime startDate = default(DateTime);
                int startIndex = 1;
                if (second.Count > 0)
                {
                    startDate = second.Last().daytime;
                }
                else
                {
                    startDate = secondStart;
                }
                DateTime baseDate = startDate;
                // diff is always at least 1 here, because this branch only runs when first holds
                // more rows than second.
                for (int i = startIndex; i <= diff; i++)
                {
                    ChatDate item = new ChatDate();
                    item.daytime = baseDate.AddDays(i);
                    item.vc = 0;
                    item.cc = 0;
                    item.gcc = 0;
                    item.bcc = 0;
                    item.ecc = 0;
                    item.vnm = 0;
                    item.snm = 0;
                    item.sna = 0;
                    second.Add(item);
                }
            }
            else if (first.Count < second.Count)
            {
                // Mirror of the branch above, filling first when second has more rows.
                int diff = second.Count - first.Count;
                DateTime startDate = default(DateTime);
                int startIndex = 1;
                if (first.Count > 0)
                {
                    startDate = first.Last().daytime;
                }
                else
                {
                    startDate = firstStart;
                }
                DateTime baseDate = startDate;
                for (int i = startIndex; i <= diff; i++)
                {
                    ChatDate item = new ChatDate();
                    item.daytime = baseDate.AddDays(i);
                    item.vc = 0;
                    item.cc = 0;
                    item.gcc = 0;
                    item.bcc = 0;
                    item.ecc = 0;
                    item.vnm = 0;
                    item.snm = 0;
                    item.sna = 0;
                    first.Add(item);
                }
            }
        }
	    /// <summary>
	    /// Same padding rule as PadFluxDate for ColligateDate rows, zeroing vc, uv, pv, rc, ic and
	    /// ec in each filler row.
	    /// </summary>
	    void PadColligateDate(ref List<ColligateDate> first, ref List<ColligateDate> second, DateTime firstStart, DateTime secondStart)
        {
            if (first.Count > second.Count)
            {
                int diff = first.Count - second.Count;
                int startIndex = 1;
                DateTime startDate = default(DateTime);
                if (second.Count > 0)
                {
                    startDate = second.Last().daytime;
                }
                else
                {
                    startDate = secondStart;
                }
                DateTime baseDate = startDate;
                // For example, second empty with secondStart S and first holding 3 rows gives
                // second rows dated S+1, S+2 and S+3.
                for (int i = startIndex; i <= diff; i++)
                {
                    ColligateDate item = new ColligateDate();
                    item.daytime = baseDate.AddDays(i);
                    item.vc = 0;
                    item.uv = 0;
                    item.pv = 0;
                    item.rc = 0;
                    item.ic = 0;
                    item.ec = 0;
                    second.Add(item);
                }
            }
            else if (first.Count < second.Count)
            {
                // Mirror of the branch above, filling first when second has more rows.
                int diff = second.Count - first.Count;
                int startIndex = 1;
                DateTime startDate = default(DateTime);
                if (first.Count > 0)
                {
                    startDate = first.Last().daytime;
                }
                else
                {
                    startDate = firstStart;
                }
                DateTime baseDate = startDate;
                for (int i = startIndex; i <= diff; i++)
                {
                    ColligateDate item = new ColligateDate();
                    item.daytime = baseDate.AddDays(i);
                    item.vc = 0;
                    item.uv = 0;
                    item.pv = 0;
                    item.rc = 0;
                    item.ic = 0;
                    item.ec = 0;
                    first.Add(item);
                }
            }
        }
	}
}
