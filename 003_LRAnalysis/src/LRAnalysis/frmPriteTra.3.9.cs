/*
 * Aligns pairs of report series so that both have the same length, and builds axis labels for
 * them. AlignHourData works on JSON strings. For Flux, Chat or Colligate it deserializes both
 * series and pads the shorter one with zero-valued records for the hours it lacks. It then
 * rebuilds the hour list from the longer series and writes both series back as JSON.
 * AlignFluxDates and AlignChatDates pad the shorter daily list by count alone, adding zeroed
 * entries on consecutive days, and BuildColligateDateAxis derives the time type and date labels
 * for a daily list. Results come back through ref parameters or by changing the passed lists in
 * place.
 */
using C1.C1Zip;
using LRAnalysis.Code;
using LRAnalysis.Code.ReportModel;
using NPOI.HPSF;
using NPOI.HSSF.Util;
using NPOI.SS.Formula;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using Net.HtmlUI;
using System;
using System.Collections.Generic;
using System.Linq;

namespace LRAnalysis
{
    public partial class frmPriteTra : HtmlUIForm
    {

        /// <summary>
        /// Appends one formatted date label per item to dates, in list order, without clearing it
        /// first, so a caller passing a non-empty list gets the labels after its existing entries.
        /// timeType is set from GetTimeType for the Date kind over the same list.
        /// </summary>
        private void BuildColligateDateAxis(List<ColligateDate> list, ref List<string> dates, ref string timeType)
        {
            timeType = GetTimeType(TimeType.Date, list);
            foreach (var item in list)
            {
                dates.Add(PublicClass.ToDate_Str(item.daytime));
            }
        }

        /// <summary>
        /// Acts only when T is Flux, Chat or Colligate; for any other T nothing changes. tj and yj
        /// must hold JSON arrays of T, and both are re-serialized even when no padding happened. hj
        /// is replaced only when the counts differ; with equal counts it is left as the caller
        /// passed it.
        /// </summary>
        private void AlignHourData<T>(ref string tj, ref string yj, ref List<string> hj) where T : class
        {
            Type type = typeof(T);
            if (type == typeof(Flux))
            {
                List<Flux> list = PublicClass.JsonDeserialize<List<Flux>>(tj);
                List<Flux> list2 = PublicClass.JsonDeserialize<List<Flux>>(yj);
                // The longer list decides the axis: its hours, in its order, become hj. Example:
                // tj has hours 0,1,2 and yj has 0,2; hj becomes 0,1,2 and yj gets a zeroed record
                // for hour 1 appended at its end, so yj's order becomes 0,2,1.
                if (list.Count > list2.Count)
                {
                    hj.Clear();
                    foreach (var li in list)
                    {
                        hj.Add(li.hour);
                        // Hours are matched by equality of the hour value; a record missing from
                        // the shorter list is added with every metric set to zero.
                        if (list2.Find(o => o.hour == li.hour) == null)
                        {
                            Flux f = new Flux();
                            f.hour = li.hour;
                            f.vc = 0;
                            f.uv = 0;
                            f.ip = 0;
                            f.pv = 0;
                            f.br = 0;
                            f.stay = 0;
                            list2.Add(f);
                        }
                    }
                }
                else if (list.Count < list2.Count)
                {
                    hj.Clear();
                    foreach (var cli in list2)
                    {
                        hj.Add(cli.hour);
                        if (list.Find(o => o.hour == cli.hour) == null)
                        {
                            Flux f = new Flux();
                            f.hour = cli.hour;
                            f.vc = 0;
                            f.uv = 0;
                            f.ip = 0;
                            f.pv = 0;
                            f.br = 0;
                            f.stay = 0;
                            list.Add(f);
                        }
                    }
                }
                tj = PublicClass.JsonSerializer(list);
                yj = PublicClass.JsonSerializer(list2);
            }
            else if (type == typeof(Chat))
            {
                List<Chat> list3 = PublicClass.JsonDeserialize<List<Chat>>(tj);
                List<Chat> list4 = PublicClass.JsonDeserialize<List<Chat>>(yj);
                // Same alignment for Chat records; only the zero-filled fields differ, the
                // matching by hour is identical.
                if (list3.Count > list4.Count)
                {
                    hj.Clear();
                    foreach (var li in list3)
                    {
                        hj.Add(li.hour);
                        if (list4.Find(o => o.hour == li.hour) == null)
                        {
                            Chat f = new Chat();
                            f.hour = li.hour;
                            f.vc = 0;
                            f.cc = 0;
                            f.gcc = 0;
                            f.bcc = 0;
                            f.ecc = 0;
                            f.vnm = 0;
                            f.snm = 0;
                            f.sna = 0;
                            list4.Add(f);
                        }
                    }
                }
                else if (list3.Count < list4.Count)
                {
                    hj.Clear();
                    foreach (var cli in list4)
                    {
                        hj.Add(cli.hour);
                        if (list3.Find(o => o.hour == cli.hour) == null)
                        {
                            Chat f = new Chat();
                            f.hour = cli.hour;
                            f.vc = 0;
                            f.cc = 0;
                            f.gcc = 0;
                            f.bcc = 0;
                            f.ecc = 0;
                            f.vnm = 0;
                            f.snm = 0;
                            f.sna = 0;
                            list3.Add(f);
                        }
                    }
                }
                tj = PublicClass.JsonSerializer(list3);
                yj = PublicClass.JsonSerializer(list4);
            }
            else if (type == typeof(Colligate))
            {
                List<Colligate> list5 = PublicClass.JsonDeserialize<List<Colligate>>(tj);
                List<Colligate> list6 = PublicClass.JsonDeserialize<List<Colligate>>(yj);
                // Same alignment for Colligate records.
                if (list5.Count > list6.Count)
                {
                    hj.Clear();
                    foreach (var li in list5)
                    {
                        hj.Add(li.hour);
                        if (list6.Find(o => o.hour == li.hour) == null)
                        {
                            Colligate f = new Colligate();
                            f.hour = li.hour;
                            f.vc = 0;
                            f.uv = 0;
                            f.pv = 0;
                            f.rc = 0;
                            f.ic = 0;
                            f.ec = 0;
                            list6.Add(f);
                        }
                    }
                }
                else if (list5.Count < list6.Count)
                {
                    hj.Clear();
                    foreach (var cli in list6)
                    {
                        hj.Add(cli.hour);
                        if (list5.Find(o => o.hour == cli.hour) == null)
                        {
                            Colligate f = new Colligate();
                            f.hour = cli.hour;
                            f.vc = 0;
                            f.uv = 0;
                            f.pv = 0;
                            f.rc = 0;
                            f.ic = 0;
                            f.ec = 0;
                            list5.Add(f);
                        }
                    }
                }
                tj = PublicClass.JsonSerializer(list5);
                yj = PublicClass.JsonSerializer(list6);
            }
        }

        /// <summary>
        /// Pads the shorter list to the length of the longer one by count only; dates in the two
        /// lists are never compared. New entries get consecutive days after the shorter list's last
        /// datetime, with all metrics zero, and are appended in place.
        /// </summary>
        private void AlignFluxDates(ref List<FluxDate> tj, ref List<FluxDate> yj, DateTime qs, DateTime qe)
        {
            if (tj.Count > yj.Count)
            {
                bool q = tj.Count - yj.Count > 0;
                int j = tj.Count - yj.Count;
                // When yj is empty the padding starts the day after qe. Example: tj has 4 items
                // and yj has 1 dated D; three entries dated D+1, D+2 and D+3 are added to yj.
                DateTime dateTime = yj.Count > 0 ? Enumerable.Last(yj).datetime : qe;
                int i = 1;
                while (q && i <= j)
                {
                    FluxDate f = new FluxDate();
                    f.datetime = dateTime.AddDays(i);
                    f.vc = 0;
                    f.uv = 0;
                    f.ip = 0;
                    f.pv = 0;
                    f.br = 0;
                    f.stay = 0;
                    yj.Add(f);
                    i++;
                }

            }
            else if (tj.Count < yj.Count)
            {
                bool w = yj.Count - tj.Count > 0;
                int y = yj.Count - tj.Count;
                // Here an empty tj falls back to qs rather than qe, so its first padded entry is
                // dated one day after qs.
                DateTime dateTime = tj.Count > 0 ? Enumerable.Last(tj).datetime : qs;
                int i = 1;
                while (w && i <= y)
                {
                    FluxDate f = new FluxDate();
                    f.datetime = dateTime.AddDays(i);
                    f.vc = 0;
                    f.uv = 0;
                    f.ip = 0;
                    f.pv = 0;
                    f.br = 0;
                    f.stay = 0;
                    tj.Add(f);
                    i++;
                }
            }
        }
        /// <summary>
        /// Same count-only padding as AlignFluxDates, for ChatDate lists: the shorter of kj and jj
        /// gets zeroed entries on consecutive days after its last datetime.
        /// </summary>
        private void AlignChatDates(ref List<ChatDate> kj, ref List<ChatDate> jj, DateTime qs, DateTime qe)
        {
            if (kj.Count > jj.Count)
            {
                bool q = kj.Count - jj.Count > 0;
                int j = kj.Count - jj.Count;
                DateTime o;
                // An empty jj starts from qe, while an empty kj in the other branch starts from
                // qs.
                if (jj.Count > 0)
                    o = Enumerable.Last(jj).datetime;
                else
                    o = qe;
                DateTime dateTime = o;
                int i = 1;
                while (q && i <= j)
                {
                    ChatDate f = new ChatDate();
                    f.datetime = dateTime.AddDays(i);
                    f.vc = 0;
                    f.cc = 0;
                    f.gcc = 0;
                    f.bcc = 0;
                    f.ecc = 0;
                    f.vnm = 0;
                    f.snm = 0;
                    f.sna = 0;
                    jj.Add(f);
                    i++;
                }
            }
            else if (kj.Count < jj.Count)
            {
                bool w = jj.Count - kj.Count > 0;
                int valueq = jj.Count - kj.Count;
                DateTime o;
                if (kj.Count > 0)
                    o = Enumerable.Last(kj).datetime;
                else
                    o = qs;
                DateTime dateTime = o;
                int i = 1;
                // Example: kj has 2 items with last datetime D and jj has 5; entries dated D+1,
                // D+2 and D+3 are appended to kj.
                while (w && i <= valueq)
                {
                    ChatDate f = new ChatDate();
                    f.datetime = dateTime.AddDays(i);
                    f.vc = 0;
                    f.cc = 0;
                    f.gcc = 0;
                    f.bcc = 0;
                    f.ecc = 0;
                    f.vnm = 0;
                    f.snm = 0;
                    f.sna = 0;
                    kj.Add(f);
                    i++;
                }


            }
        }
    }
}
