/*
 * Makes two report series the same length by padding the shorter one with zero-valued records. The
 * generic ReloadDate takes both series as JSON text and deserializes them as Flux, Chat or
 * Colligate lists, chosen by the type argument. It adds a zeroed record for each hour of the
 * longer list that the shorter one lacks, rebuilds the caller's dates list from the longer list's
 * hours, and writes both lists back into the ref strings. The three non-generic overloads take
 * typed FluxDate, ChatDate and ColligateDate lists and pad by count alone, one zeroed entry per
 * missing day. The methods keep no fields, so all state travels through their parameters.
 */
using LRAnalysis.Code;
using LRAnalysis.Code.ReportModel;
using Net.HtmlUI;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace LRAnalysis
{
    /// <summary>
    /// Windows form built on HtmlUIForm; the ReloadDate helpers here are private and change only
    /// the values passed to them.
    /// </summary>
    public class frmPriteTra : HtmlUIForm
    {
        /// <summary>
        /// Pads only when the two counts differ. With equal counts neither list grows and dates is
        /// left as it was, though both strings are still deserialized and reserialized. A type
        /// argument other than Flux, Chat or Colligate leaves all three parameters untouched.
        /// Padding goes one way only, so hours that the shorter list has and the longer one lacks
        /// are kept and not copied across.
        /// </summary>
        private void ReloadDate<T>(ref string list1, ref string list2, ref List<string> dates) where T : class
        {
            // The type argument only selects a branch; the three branches repeat the same steps
            // with a different record type and set of counter fields.
            if (typeof(T) == typeof(Flux))
            {
                // Both strings must hold JSON arrays of Flux; the Count reads below need both
                // results to be non-null lists.
                List<Flux> _list1 = PublicClass.JsonDeserialize<List<Flux>>(list1);
                List<Flux> _list2 = PublicClass.JsonDeserialize<List<Flux>>(list2);
                // Example: list1 holds hours A, B, C and list2 holds only B; list1 is longer, so
                // dates becomes A, B, C and list2 gains zeroed records for A and C, ending as B,
                // A, C.
                if (_list1.Count > _list2.Count)
                {
                    // Cleared only inside a branch that pads, so dates is replaced by the longer
                    // list's hours in that list's order.
                    dates.Clear();
                    foreach (Flux item in _list1)
                    {
                        dates.Add(item.hour);
                        // An hour counts as missing only when no record in list2 has an equal hour
                        // value; each lookup scans list2, so the work grows with the product of
                        // the two counts.
                        if (_list2.Find(delegate (Flux f)
                        {
                            return f.hour == item.hour;
                        }) == null)
                        {
                            // The filler keeps the hour and sets every counter to zero; it is
                            // appended at the end of list2, after its existing records, not at a
                            // matching position.
                            Flux flux3 = new Flux
                            {
                                hour = item.hour,
                                vc = 0,
                                uv = 0,
                                ip = 0,
                                pv = 0,
                                br = 0,
                                stay = 0
                            };
                            _list2.Add(flux3);
                        }
                    }
                }
                else if (_list1.Count < _list2.Count)
                {
                    // Mirror of the branch above with the roles swapped: list2 is longer, so it
                    // supplies the dates and the hours that list1 must gain.
                    dates.Clear();
                    foreach (Flux item in _list2)
                    {
                        dates.Add(item.hour);
                        if (_list1.Find(delegate (Flux f)
                        {
                            return f.hour == item.hour;
                        }) == null)
                        {
                            Flux flux3 = new Flux
                            {
                                hour = item.hour,
                                vc = 0,
                                uv = 0,
                                ip = 0,
                                pv = 0,
                                br = 0,
                                stay = 0
                            };
                            _list1.Add(flux3);
                        }
                    }
                }
                // Runs whenever T is Flux, even if no padding took place, so the caller always
                // gets back freshly serialized text.
                list1 = PublicClass.JsonSerializer<List<Flux>>(_list1);
                list2 = PublicClass.JsonSerializer<List<Flux>>(_list2);
            }
            else if (typeof(T) == typeof(Chat))
            {
                // Same alignment as the Flux branch for Chat records, whose zeroed filler sets vc,
                // cc, gcc, bcc, ecc, vnm, snm and sna.
                List<Chat> _list1 = PublicClass.JsonDeserialize<List<Chat>>(list1);
                List<Chat> _list2 = PublicClass.JsonDeserialize<List<Chat>>(list2);
                if (_list1.Count > _list2.Count)
                {
                    dates.Clear();
                    foreach (Chat item in _list1)
                    {
                        dates.Add(item.hour);
                        if (_list2.Find(delegate (Chat f)
                        {
                            return f.hour == item.hour;
                        }) == null)
                        {
                            // Appended to the end of list2; records already in list2 stay
                            // untouched.
                            Chat chat2 = new Chat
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
                            _list2.Add(chat2);
                        }
                    }
                }
                else if (_list1.Count < _list2.Count)
                {
                    dates.Clear();
                    foreach (Chat item in _list2)
                    {
                        dates.Add(item.hour);
                        if (_list1.Find(delegate (Chat f)
                        {
                            return f.hour == item.hour;
                        }) == null)
                        {
                            Chat chat2 = new Chat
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
                            _list1.Add(chat2);
                        }
                    }
                }
                // Written back on every Chat call, padded or not.
                list1 = PublicClass.JsonSerializer<List<Chat>>(_list1);
                list2 = PublicClass.JsonSerializer<List<Chat>>(_list2);
            }
            else if (typeof(T) == typeof(Colligate))
            {
                // Same alignment for Colligate records, whose filler zeroes vc, uv, pv, rc, ic and
                // ec.
                List<Colligate> _list1 = PublicClass.JsonDeserialize<List<Colligate>>(list1);
                List<Colligate> _list2 = PublicClass.JsonDeserialize<List<Colligate>>(list2);
                if (_list1.Count > _list2.Count)
                {
                    dates.Clear();
                    foreach (Colligate item in _list1)
                    {
                        dates.Add(item.hour);
                        if (_list2.Find(delegate (Colligate f)
                        {
                            return f.hour == item.hour;
                        }) == null)
                        {
                            Colligate colligate2 = new Colligate
                            {
                                hour = item.hour,
                                vc = 0,
                                uv = 0,
                                pv = 0,
                                rc = 0,
                                ic = 0,
                                ec = 0
                            };
                            _list2.Add(colligate2);
                        }
                    }
                }
                else if (_list1.Count < _list2.Count)
                {
                    dates.Clear();
                    foreach (Colligate item in _list2)
                    {
                        dates.Add(item.hour);
                        if (_list1.Find(delegate (Colligate f)
                        {
                            return f.hour == item.hour;
                        }) == null)
                        {
                            Colligate colligate2 = new Colligate
                            {
                                hour = item.hour,
                                vc = 0,
                                uv = 0,
                                pv = 0,
                                rc = 0,
                                ic = 0,
                                ec = 0
                            };
                            _list1.Add(colligate2);
                        }
                    }
                }
                // Both strings are rewritten even when the counts matched.
                list1 = PublicClass.JsonSerializer<List<Colligate>>(_list1);
                list2 = PublicClass.JsonSerializer<List<Colligate>>(_list2);
            }
        }

        /// <summary>
        /// Pads by count, not by matching dates: the shorter list gets exactly the difference in
        /// entries, one day apart, and no existing entry is checked against the other list. Both
        /// lists are extended in place and neither ref parameter is reassigned. When list2 is empty
        /// its fillers start after endDate; when list1 is empty they start after tempEndDate.
        /// </summary>
        private void ReloadDate(ref List<FluxDate> list1, ref List<FluxDate> list2, DateTime tempEndDate, DateTime endDate)
        {
            // Here list2 is the shorter list, so it receives the filler entries.
            if (list1.Count > list2.Count)
            {
                // Example: list1 has 7 entries and list2 has 4, so _difference is 3 and three
                // entries are appended.
                int _difference = list1.Count - list2.Count;

                //按天
                DateTime _date = list2.Count > 0 ? list2.Last().hour : endDate;
                // Starts at 1 so the first filler falls one day after the base date rather than on
                // it. With base date D and _difference 3 the loop adds D+1, D+2 and D+3 days,
                // keeping D's time of day.
                int _datecount = 1;
                while (_datecount <= _difference)
                {
                    // Every counter of the filler is zero; only hour varies.
                    FluxDate fd = new FluxDate()
                    {
                        hour = _date.AddDays(_datecount),
                        vc = 0,
                        uv = 0,
                        ip = 0,
                        pv = 0,
                        br = 0,
                        stay = 0
                    };
                    // Appended after list2's existing entries, so its count reaches list1's once
                    // the loop ends.
                    list2.Add(fd);
                    _datecount++;
                }
            }
            else if (list1.Count < list2.Count)
            {
                // Mirror case: list1 is shorter, and when it is empty its fillers start after
                // tempEndDate instead of endDate.
                int _difference = list2.Count - list1.Count;

                //按天
                DateTime _date = list1.Count > 0 ? list1.Last().hour : tempEndDate;
                // Same counting as above: from the base date plus one day through the base date
                // plus _difference days.
                int _datecount = 1;
                while (_datecount <= _difference)
                {
                    FluxDate fd = new FluxDate()
                    {
                        hour = _date.AddDays(_datecount),
                        vc = 0,
                        uv = 0,
                        ip = 0,
                        pv = 0,
                        br = 0,
                        stay = 0
                    };
                    list1.Add(fd);
                    _datecount++;
                }
            }
        }

        /// <summary>
        /// Same count-based padding as the FluxDate overload, applied to ChatDate entries whose
        /// filler zeroes vc, cc, gcc, bcc, ecc, vnm, snm and sna.
        /// </summary>
        private void ReloadDate(ref List<ChatDate> list1, ref List<ChatDate> list2, DateTime tempEndDate, DateTime endDate)
        {
            if (list1.Count > list2.Count)
            {
                int _difference = list1.Count - list2.Count;

                //按天
                DateTime _date = list2.Count > 0 ? list2.Last().hour : endDate;
                int _datecount = 1;
                while (_datecount <= _difference)
                {
                    ChatDate fd = new ChatDate()
                    {
                        hour = _date.AddDays(_datecount),
                        vc = 0,
                        cc = 0,
                        gcc = 0,
                        bcc = 0,
                        ecc = 0,
                        vnm = 0,
                        snm = 0,
                        sna = 0
                    };
                    list2.Add(fd);
                    _datecount++;
                }
            }
            else if (list1.Count < list2.Count)
            {
                int _difference = list2.Count - list1.Count;

                //按天
                DateTime _date = list1.Count > 0 ? list1.Last().hour : tempEndDate;
                int _datecount = 1;
                while (_datecount <= _difference)
                {
                    ChatDate fd = new ChatDate()
                    {
                        hour = _date.AddDays(_datecount),
                        vc = 0,
                        cc = 0,
                        gcc = 0,
                        bcc = 0,
                        ecc = 0,
                        vnm = 0,
                        snm = 0,
                        sna = 0
                    };
                    list1.Add(fd);
                    _datecount++;
                }
            }
        }

        /// <summary>
        /// Same count-based padding for ColligateDate entries; the filler zeroes vc, uv, pv, rc, ic
        /// and ec.
        /// </summary>
        private void ReloadDate(ref List<ColligateDate> list1, ref List<ColligateDate> list2, DateTime tempEndDate, DateTime endDate)
        {
            if (list1.Count > list2.Count)
            {
                // Example: list1 with 5 entries and an empty list2 gives _difference 5, so list2
                // becomes five zeroed days running from endDate plus one day to endDate plus five
                // days.
                int _difference = list1.Count - list2.Count;

                //按天
                DateTime _date = list2.Count > 0 ? list2.Last().hour : endDate;
                int _datecount = 1;
                while (_datecount <= _difference)
                {
                    ColligateDate fd = new ColligateDate()
                    {
                        hour = _date.AddDays(_datecount),
                        vc = 0,
                        uv = 0,
                        pv = 0,
                        rc = 0,
                        ic = 0,
                        ec = 0
                    };
                    list2.Add(fd);
                    _datecount++;
                }
            }
            else if (list1.Count < list2.Count)
            {
                int _difference = list2.Count - list1.Count;

                //按天
                DateTime _date = list1.Count > 0 ? list1.Last().hour : tempEndDate;
                int _datecount = 1;
                while (_datecount <= _difference)
                {
                    ColligateDate fd = new ColligateDate()
                    {
                        hour = _date.AddDays(_datecount),
                        vc = 0,
                        uv = 0,
                        pv = 0,
                        rc = 0,
                        ic = 0,
                        ec = 0
                    };
                    // list1 grows in place until its count equals list2's.
                    list1.Add(fd);
                    _datecount++;
                }
            }
        }
    }
}
