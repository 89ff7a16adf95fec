/*
 * Pads two parallel report series so both have the same number of rows before they are used
 * together. AlignHours takes the series as JSON strings and deserializes them into lists of one of
 * three row types, chosen by T. It appends a zero-filled row to the shorter list for each hour of
 * the longer list that the shorter one lacks, rebuilds the hours list from the longer list, and
 * writes both lists back to the ref strings as JSON. The three date methods work on lists directly
 * and append zero-filled rows to the shorter list, with dates that step forward one day at a time.
 * The methods share no state and can be called in any order.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Windows.Forms;
using LRAnalysis.Code.ReportModel;
using Net.HtmlUI;

namespace LRAnalysis
{
	/// <summary>
	/// Form class built on HtmlUIForm; the members here are private helpers that change only the
	/// arguments passed to them.
	/// </summary>
	public class frmPriteTra : HtmlUIForm
	{
        /// <summary>
        /// Aligns two hourly series held as JSON. The caller must pass strings that deserialize
        /// into lists of T, and a non-null hours list. Only the Flux, Chat and Colligate types are
        /// handled; any other T leaves all three ref arguments untouched. NoInlining keeps the JIT
        /// from inlining this method.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void AlignHours<T>(ref string first, ref string second, ref List<string> hours) where T : class
        {
            // T is never instantiated or used as a value; it only picks which row type the strings
            // are deserialized into.
            if (typeof(T) == typeof(Code.ReportModel.Flux))
            {
                List<Code.ReportModel.Flux> firstList = Code.PublicClass.JsonDeserialize<List<Code.ReportModel.Flux>>(first);
                List<Code.ReportModel.Flux> secondList = Code.PublicClass.JsonDeserialize<List<Code.ReportModel.Flux>>(second);

                // The longer list drives the result. For example, if first holds hours "0","1","2"
                // and second holds "0","2", hours becomes "0","1","2" and second gets a zero row
                // for "1". That row is appended at the end, so second becomes "0","2","1" and is
                // not re-sorted by hour.
                if (firstList.Count > secondList.Count)
                {
                    // Hours is cleared and refilled only when the counts differ. With equal
                    // counts, the caller's hours list comes back exactly as it was passed in.
                    hours.Clear();

                    foreach (Code.ReportModel.Flux item in firstList)
                    {
                        hours.Add(item.hour);

                        // Hours are matched by exact string equality with a linear Find, so each
                        // row of the longer list scans the whole shorter list.
                        if (secondList.Find(other => other.hour == item.hour) == null)
                        {
                            // The placeholder keeps the hour and sets every Flux counter to zero,
                            // so the added hour counts as an hour with no activity.
                            Code.ReportModel.Flux missing = new Code.ReportModel.Flux();
                            missing.hour = item.hour;
                            missing.vc = 0;
                            missing.uv = 0;
                            missing.ip = 0;

                            missing.pv = 0;
                            missing.br = 0;
                            missing.stay = 0;

                            secondList.Add(missing);
                        }
                    }
                }
                else if (firstList.Count < secondList.Count)
                {
                    hours.Clear();

                    foreach (Code.ReportModel.Flux item in secondList)
                    {

                        hours.Add(item.hour);

                        if (firstList.Find(other => other.hour == item.hour) == null)
                        {
                            Code.ReportModel.Flux missing = new Code.ReportModel.Flux();
                            missing.hour = item.hour;
                            missing.vc = 0;
                            missing.uv = 0;
                            missing.ip = 0;

                            missing.pv = 0;
                            missing.br = 0;
                            missing.stay = 0;

                            firstList.Add(missing);
                        }
                    }
                }

                // Both strings are serialized again even when the counts were equal and nothing
                // was added. The returned text is therefore the serializer's output, not the
                // caller's original JSON.
                first = Code.PublicClass.JsonSerializer(firstList);
                second = Code.PublicClass.JsonSerializer(secondList);
            }

            else if (typeof(T) == typeof(Code.ReportModel.Chat))
            {
                // Same padding as the Flux branch, applied to Chat rows with their own set of
                // counters.
                List<Code.ReportModel.Chat> firstList = Code.PublicClass.JsonDeserialize<List<Code.ReportModel.Chat>>(first);
                List<Code.ReportModel.Chat> secondList = Code.PublicClass.JsonDeserialize<List<Code.ReportModel.Chat>>(second);

                if (firstList.Count > secondList.Count)
                {
                    hours.Clear();

                    foreach (Code.ReportModel.Chat item in firstList)
                    {
                        hours.Add(item.hour);

                        // A Chat placeholder is added only when no row in second already has this
                        // hour. An hour that appears twice in first therefore adds at most one
                        // placeholder.
                        if (secondList.Find(other => other.hour == item.hour) == null)
                        {
                            Code.ReportModel.Chat missing = new Code.ReportModel.Chat();
                            missing.hour = item.hour;
                            missing.vc = 0;
                            missing.cc = 0;
                            missing.gcc = 0;
                            missing.bcc = 0;
                            missing.ecc = 0;
                            missing.vnm = 0;
                            missing.snm = 0;
                            missing.sna = 0;

                            secondList.Add(missing);
                        }
                    }
                }
                else if (firstList.Count < secondList.Count)
                {
                    hours.Clear();

                    foreach (Code.ReportModel.Chat item in secondList)
                    {

                        hours.Add(item.hour);

                        if (firstList.Find(other => other.hour == item.hour) == null)
                        {
                            Code.ReportModel.Chat missing = new Code.ReportModel.Chat();
                            missing.hour = item.hour;
                            missing.vc = 0;
                            missing.cc = 0;
                            missing.gcc = 0;
                            missing.bcc = 0;
                            missing.ecc = 0;
                            missing.vnm = 0;
                            missing.snm = 0;
                            missing.sna = 0;

                            firstList.Add(missing);
                        }
                    }
                }

                first = Code.PublicClass.JsonSerializer(firstList);
                second = Code.PublicClass.JsonSerializer(secondList);
            }

            else if (typeof(T) == typeof(Code.ReportModel.Colligate))
            {
                // Same padding again for Colligate rows, whose placeholder zeroes the vc, uv, pv,
                // rc, ic and ec counters.
                List<Code.ReportModel.Colligate> firstList = Code.PublicClass.JsonDeserialize<List<Code.ReportModel.Colligate>>(first);
                List<Code.ReportModel.Colligate> secondList = Code.PublicClass.JsonDeserialize<List<Code.ReportModel.Colligate>>(second);
                
                if (firstList.Count > secondList.Count)
                {
                    hours.Clear();

                    foreach (Code.ReportModel.Colligate item in firstList)
                    {
                        hours.Add(item.hour);

                        if (secondList.Find(other => other.hour == item.hour) == null)
                        {
                            Code.ReportModel.Colligate missing = new Code.ReportModel.Colligate();
                            missing.hour = item.hour;
                            missing.vc = 0;
                            missing.uv = 0;
                            missing.pv = 0;

                            missing.rc = 0;
                            missing.ic = 0;
                            missing.ec = 0;

                            secondList.Add(missing);
                        }
                    }
                }
                else if (firstList.Count < secondList.Count)
                {
                    hours.Clear();

                    // Hours is rebuilt in the row order of second, which is the longer list here,
                    // so the order of hours follows that list.
                    foreach (Code.ReportModel.Colligate item in secondList)
                    {
                        hours.Add(item.hour);

                        if (firstList.Find(other => other.hour == item.hour) == null)
                        {
                            Code.ReportModel.Colligate missing = new Code.ReportModel.Colligate();
                            missing.hour = item.hour;
                            missing.vc = 0;
                            missing.uv = 0;
                            missing.pv = 0;

                            missing.rc = 0;
                            missing.ic = 0;
                            missing.ec = 0;

                            firstList.Add(missing);
                        }
                    }
                }

                first = Code.PublicClass.JsonSerializer(firstList);
                second = Code.PublicClass.JsonSerializer(secondList);
            }
        }



        /// <summary>
        /// Pads the shorter daily Flux list by row count alone. The dates already in the longer
        /// list are never read or compared. Both lists are changed in place, and the ref parameters
        /// are never assigned new lists.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void AlignFluxDates(ref List<Code.ReportModel.FluxDate> first, ref List<Code.ReportModel.FluxDate> second, DateTime firstStart, DateTime secondStart)
        {
            if (first.Count() > second.Count())
            {
                // The gap equals the difference in counts. For example, 7 rows against 4 rows
                // gives 3 rows to add.
                int missingCount = first.Count() - second.Count();
                // The start date is used only when the shorter list is empty. In that case the
                // first added row falls one day after the start date, not on it. For example, with
                // second empty, first holding 3 rows and a start date S, the added rows are dated
                // S+1, S+2 and S+3.
                DateTime lastDate = secondStart;
                // When the list has rows, padding continues from the date of its last element in
                // list order, whether or not that element is the latest date.
                if (second.Count() > 0) lastDate = second.Last().date;

                for (int day = 1; day <= missingCount; day++)
                {
                    FluxDate added = new FluxDate();
                    // The day counter starts at 1, so padding never repeats lastDate. With a last
                    // date D and 2 rows missing, the new dates are D+1 and D+2.
                    added.date = lastDate.AddDays(day);
                    added.vc = 0;
                    added.uv = 0;
                    added.ip = 0;

                    added.pv = 0;
                    added.br = 0;
                    added.stay = 0;

                    second.Add(added);
                }
            }
            else if (first.Count() < second.Count())
            {
                // Mirror case in which first is shorter. Its own start date and last row set where
                // the padding begins.
                int missingCount = second.Count() - first.Count();
                DateTime lastDate = firstStart;
                if (first.Count() > 0) lastDate = first.Last().date;

                for (int day = 1; day <= missingCount; day++)
                {
                    FluxDate added = new FluxDate();
                    added.date = lastDate.AddDays(day);
                    added.vc = 0;
                    added.uv = 0;
                    added.ip = 0;

                    added.pv = 0;
                    added.br = 0;
                    added.stay = 0;

                    first.Add(added);
                }
            }
        }

        /// <summary>
        /// Same count-based daily padding as the Flux method, for ChatDate rows. Each added row has
        /// all eight Chat counters set to zero.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void AlignChatDates(ref List<Code.ReportModel.ChatDate> first, ref List<Code.ReportModel.ChatDate> second, DateTime firstStart, DateTime secondStart)
        {
            if (first.Count() > second.Count())
            {
                int missingCount = first.Count() - second.Count();
                // With second empty, secondStart supplies the base date and the first added row is
                // dated secondStart plus one day.
                DateTime lastDate = secondStart;
                if (second.Count() > 0) lastDate = second.Last().date;

                for (int day = 1; day <= missingCount; day++)
                {
                    ChatDate added = new ChatDate();
                    added.date = lastDate.AddDays(day);
                    added.vc = 0;
                    added.cc = 0;
                    added.gcc = 0;

                    added.bcc = 0;
                    added.ecc = 0;
                    added.vnm = 0;
                    added.snm = 0;

                    added.sna = 0;

                    second.Add(added);
                }
            }
            else if (first.Count() < second.Count())
            {
                int missingCount = second.Count() - first.Count();
                // firstStart is used only when first is empty. Otherwise the padding continues
                // from the date of the last row in first.
                DateTime lastDate = firstStart;
                if (first.Count() > 0) lastDate = first.Last().date;

                for (int day = 1; day <= missingCount; day++)
                {
                    ChatDate added = new ChatDate();
                    added.date = lastDate.AddDays(day);
                    added.vc = 0;
                    added.cc = 0;
                    added.gcc = 0;

                    added.bcc = 0;
                    added.ecc = 0;
                    added.vnm = 0;
                    added.snm = 0;

                    added.sna = 0;

                    first.Add(added);
                }
            }
        }

        /// <summary>
        /// Same count-based daily padding for ColligateDate rows. If both lists already have equal
        /// counts, neither list is touched.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void AlignColligateDates(ref List<Code.ReportModel.ColligateDate> first, ref List<Code.ReportModel.ColligateDate> second, DateTime firstStart, DateTime secondStart)
        {
            if (first.Count() > second.Count())
            {
                int missingCount = first.Count() - second.Count();
                DateTime lastDate = secondStart;
                // Continues from the date of the shorter list's last row, or from secondStart when
                // that list has no rows.
                if (second.Count() > 0) lastDate = second.Last().date;

                for (int day = 1; day <= missingCount; day++)
                {
                    ColligateDate added = new ColligateDate();
                    added.date = lastDate.AddDays(day);

                    added.vc = 0;
                    added.uv = 0;
                    added.pv = 0;

                    added.rc = 0;
                    added.ic = 0;
                    added.ec = 0;

                    second.Add(added);
                }
            }
            else if (first.Count() < second.Count())
            {
                int missingCount = second.Count() - first.Count();
                // Same choice of base date for first, falling back to firstStart when it is empty.
                DateTime lastDate = firstStart;
                if (first.Count() > 0) lastDate = first.Last().date;

                for (int day = 1; day <= missingCount; day++)
                {
                    ColligateDate added = new ColligateDate();
                    // Each added row is one more day past the base date. For example, a base date
                    // D with 3 missing rows gives D+1, D+2 and D+3.
                    added.date = lastDate.AddDays(day);

                    added.vc = 0;
                    added.uv = 0;
                    added.pv = 0;

                    added.rc = 0;
                    added.ic = 0;
                    added.ec = 0;

                    first.Add(added);
                }
            }
        }
	}
}
