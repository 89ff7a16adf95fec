/*
 * Provides small helpers for the ColligateData report: listing every day or month between two
 * dates, writing area and day-time totals as comma-separated key:value text, labelling hours, and
 * static accessors that cast an object to a report type and return one field. The summary builders
 * and the turn-effect formatters write each key/value pair as "[key,value]", and the summary
 * builders wrap the whole set in another pair of brackets. A visitor is matched to a dynamic
 * column by splitting its pipe-separated sidkind text and looking for the column key among the
 * pieces. The instance helpers keep no state between calls, and the column filter only reads its
 * field i.
 */
namespace LRAnalysis.Code.ReportData
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using LRAnalysis.Code;
    using LRAnalysis.Code.ReportModel;
    using Net.HtmlUI;

    public partial class ColligateData
    {
        private sealed partial class ColligateHelpers
        {
            
            /// <summary>
            /// Reads the department's visitorcount as it is, with no null check, so a null
            /// department throws NullReferenceException.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal int GetDepartmentVisitors(LRAnalysis.Code.ReportData.ColligateData.IntegratedDepartment p)
            {
                return p.visitorcount;
            }
            
            /// <summary>
            /// Writes one turn-effect pair as "[key,value]", so key 2 and value 5 give "[2,5]"; the
            /// summary builders write each of their pairs the same way.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal string FormatTurnEffect2(KeyValuePair<int, int> k)
            {
                return ("[" + k.Key.ToString() + "," + k.Value.ToString()) + "]";
            }
            
            /// <summary>
            /// Lists every calendar day from the earlier date to the later one, both ends included.
            /// Each argument is formatted as yyyy-MM-dd and parsed back with Convert.ToDateTime,
            /// which drops the time of day before the comparison. Reversed arguments are swapped,
            /// so argument order does not matter. Example: 2020-01-30 15:00 and 2020-02-02 give Jan
            /// 30, Jan 31, Feb 1 and Feb 2, four entries; two equal dates give one entry.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal List<DateTime> EnumerateDaysInRange(DateTime dtOne, DateTime dtTwo)
            {
                List<DateTime> list2 = new List<DateTime>();
                int num = 0;
                DateTime time = Convert.ToDateTime(dtOne.ToString("yyyy-MM-dd"));
                DateTime time2 = Convert.ToDateTime(dtTwo.ToString("yyyy-MM-dd"));
                if (time > time2)
                {
                    DateTime time3 = time;
                    time = time2;
                    time2 = time3;
                }
                while (time2 >= time)
                {
                    num++;
                    if (!list2.Contains(time))
                    {
                        list2.Add(time);
                    }
                    time = time.AddDays(1.0);
                }
                return list2;
            }
            
            /// <summary>
            /// Lists the first day of each month from the earlier month to the later one, both
            /// included. Formatting as yyyy-MM and parsing back gives the first of the month at
            /// midnight, so the day and time of both arguments are ignored. Example: 2020-11-15 and
            /// 2021-01-03 give Nov 1, Dec 1 and Jan 1, and swapping the arguments gives the same
            /// list.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal List<DateTime> EnumerateMonthsInRange(DateTime dtOne, DateTime dtTwo)
            {
                List<DateTime> list2 = new List<DateTime>();
                int num = 0;
                DateTime time = Convert.ToDateTime(dtOne.ToString("yyyy-MM"));
                DateTime time2 = Convert.ToDateTime(dtTwo.ToString("yyyy-MM"));
                if (time > time2)
                {
                    DateTime time3 = time;
                    time = time2;
                    time2 = time3;
                }
                while (time2 >= time)
                {
                    num++;
                    if (!list2.Contains(time))
                    {
                        list2.Add(time);
                    }
                    time = time.AddMonths(1);
                }
                return list2;
            }
            
            /// <summary>
            /// Reads the area's visitorcount as it is, with no null check.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal int GetAreaVisitors(LRAnalysis.Code.ReportData.ColligateData.IntegratedArea p)
            {
                return p.visitorcount;
            }
            
            /// <summary>
            /// Builds an object-literal body with no outer braces: the area in single quotes after
            /// URL encoding, then the visitor, talk, cpv, request, invite and success counters,
            /// then turneffect as a bracketed list of "[key,value]" pairs. Example: turneffect
            /// {1:3, 2:5} makes the text end with turneffect:[[1,3],[2,5]], and an empty turneffect
            /// gives turneffect:[]. Only the area text is encoded; the counters are written with
            /// plain ToString. A null turneffect throws.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal string BuildAreaSummary(LRAnalysis.Code.ReportData.ColligateData.IntegratedArea p)
            {
                return ("area:'" + PublicClass.UrlEncode(p.area) + "',visitor:" + p.visitorcount.ToString() + ",count:" + p.talkcount.ToString() + ",cpv:" + p.cpv.ToString() + ",request:" + p.requestcount.ToString() + ",invitecount:" + p.invitecount.ToString() + ",success:" + p.successcount.ToString() + ",turneffect:" + string.Concat(new string[] { "[", string.Join(",", p.turneffect.Select<KeyValuePair<int, int>, string>(k => "[" + k.Key.ToString() + "," + k.Value.ToString() + "]")), "]" }));
            }
            
            /// <summary>
            /// Writes a pair the same "[key,value]" way as the other turn-effect formatters.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal string FormatTurnEffectItem(KeyValuePair<int, int> k)
            {
                return ("[" + k.Key.ToString() + "," + k.Value.ToString()) + "]";
            }
            
            /// <summary>
            /// Walks days the same inclusive way as the other day enumerator: both dates are cut to
            /// midnight by a yyyy-MM-dd round trip, swapped if reversed, and given one entry per
            /// day.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal List<DateTime> EnumerateDaysWithinRange(DateTime dtOne, DateTime dtTwo)
            {
                List<DateTime> list2 = new List<DateTime>();
                int num = 0;
                DateTime time = Convert.ToDateTime(dtOne.ToString("yyyy-MM-dd"));
                DateTime time2 = Convert.ToDateTime(dtTwo.ToString("yyyy-MM-dd"));
                if (time > time2)
                {
                    DateTime time3 = time;
                    time = time2;
                    time2 = time3;
                }
                while (time2 >= time)
                {
                    num++;
                    if (!list2.Contains(time))
                    {
                        list2.Add(time);
                    }
                    time = time.AddDays(1.0);
                }
                return list2;
            }
            
            /// <summary>
            /// Walks months inclusively and yields the first of each month. Example: 2021-03-31 and
            /// 2021-03-01 give only Mar 1, because both fall to the same month once the day is
            /// dropped.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal List<DateTime> EnumerateMonthsWithinRange(DateTime dtOne, DateTime dtTwo)
            {
                List<DateTime> list2 = new List<DateTime>();
                int num = 0;
                DateTime time = Convert.ToDateTime(dtOne.ToString("yyyy-MM"));
                DateTime time2 = Convert.ToDateTime(dtTwo.ToString("yyyy-MM"));
                if (time > time2)
                {
                    DateTime time3 = time;
                    time = time2;
                    time2 = time3;
                }
                while (time2 >= time)
                {
                    num++;
                    if (!list2.Contains(time))
                    {
                        list2.Add(time);
                    }
                    time = time.AddMonths(1);
                }
                return list2;
            }
            
            /// <summary>
            /// Uses the same month walk as above, and it crosses year boundaries: Dec 2020 to Feb
            /// 2021 gives three entries, Dec 1, Jan 1 and Feb 1.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal List<DateTime> EnumerateMonthsBetween(DateTime dtOne, DateTime dtTwo)
            {
                List<DateTime> list2 = new List<DateTime>();
                int num = 0;
                DateTime time = Convert.ToDateTime(dtOne.ToString("yyyy-MM"));
                DateTime time2 = Convert.ToDateTime(dtTwo.ToString("yyyy-MM"));
                if (time > time2)
                {
                    DateTime time3 = time;
                    time = time2;
                    time2 = time3;
                }
                while (time2 >= time)
                {
                    num++;
                    if (!list2.Contains(time))
                    {
                        list2.Add(time);
                    }
                    time = time.AddMonths(1);
                }
                return list2;
            }
            
            /// <summary>
            /// On IntegratedTime, sdate is an int, unlike the DateTime sdate of IntegratedDayTime.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal int GetTimeStartHour(LRAnalysis.Code.ReportData.ColligateData.IntegratedTime p)
            {
                return p.sdate;
            }
            
            /// <summary>
            /// Labels an hour as h-(h+1) followed by text from LookupText; hours are not
            /// zero-padded, so 9 gives "9-10" plus that text. The value 23 returns the literal
            /// "00-01" with no looked-up text added.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal string FormatHourRange(int nTimeHour)
            {
                if (nTimeHour == 23)
                {
                    return "00-01";
                }
                return (nTimeHour.ToString() + "-" + (nTimeHour + 1).ToString() + (string)LookupText(130848));
            }
            
            /// <summary>
            /// Writes a pair the same "[key,value]" way as the other turn-effect formatters.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal string FormatTurnEffectEntry(KeyValuePair<int, int> k)
            {
                return ("[" + k.Key.ToString() + "," + k.Value.ToString()) + "]";
            }
            
            /// <summary>
            /// Here sdate is a full DateTime; the day-time summary prints only its date part.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal DateTime GetDayTimeStartDate(LRAnalysis.Code.ReportData.ColligateData.IntegratedDayTime p)
            {
                return p.sdate;
            }
            
            /// <summary>
            /// Uses the same layout as the area summary, but starts with sdate:'yyyy-MM-dd' and
            /// adds Numberofsiteservers, the count of distinct entries in listCid. Example: a
            /// listCid of "a", "b", "a" gives Numberofsiteservers:2. A null listCid or turneffect
            /// throws.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal string BuildDayTimeSummary(LRAnalysis.Code.ReportData.ColligateData.IntegratedDayTime p)
            {
                return ("sdate:'" + p.sdate.ToString("yyyy-MM-dd") + "',visitor:" + p.visitorcount.ToString() + ",count:" + p.talkcount.ToString() + ",cpv:" + p.cpv.ToString() + ",request:" + p.requestcount.ToString() + ",invitecount:" + p.invitecount.ToString() + ",success:" + p.successcount.ToString() + ",Numberofsiteservers:" + p.listCid.Distinct<string>().ToList<string>().Count.ToString() + ",turneffect:" + string.Concat(new string[] { "[", string.Join(",", p.turneffect.Select<KeyValuePair<int, int>, string>(k => "[" + k.Key.ToString() + "," + k.Value.ToString() + "]")), "]" }));
            }
            
            /// <summary>
            /// Writes a pair the same "[key,value]" way as the other turn-effect formatters.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal string FormatTurnEffectValue(KeyValuePair<int, int> k)
            {
                return ("[" + k.Key.ToString() + "," + k.Value.ToString()) + "]";
            }

            /// <summary>
            /// The static accessors from here on take object and cast it straight to the expected
            /// type. Any other type throws InvalidCastException, and a null argument throws when
            /// the member is read.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static bool IsColumnDisplayed(object e) => ((DynamicCol)e).IsDisplay;

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static DateTime GetVisitTime(object e) => ((Visitors)e).vtime;

            /// <summary>
            /// Hands the date-to-text conversion to PublicClass.ToDate_Str.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static object FormatDate(DateTime dt)
            {
                return PublicClass.ToDate_Str(dt);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static object GetVisitorCostPerVisit(object e) => ((Visitors)e).cpv;

            /// <summary>
            /// Casts to string and parses with int.Parse, so "42" gives 42, while null, empty text
            /// or non-digits throw instead of returning a default.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static int ParseInt(object e)
            {
                return int.Parse((string)e);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static object GetStartKind(object e) => ((Visitors)e).startkind;

            /// <summary>
            /// Turns an integer resource id into text through StringResources.StringLookup;
            /// FormatHourRange uses it for its hour-range suffix.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static object LookupText(int e)
            {
                return StringResources.StringLookup.ol99ukmDA(e);
            }

            /// <summary>
            /// Compares the two values as strings, so equal text in two separate instances counts
            /// as equal, and two nulls are equal.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static bool AreStringsEqual(object e, object f)
            {
                return (string)e == (string)f;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static object GetChatKind(object e) => ((Visitors)e).chatkind;

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static DateTime GetMaxDate(object e) => ((Colligate)e).max;

            /// <summary>
            /// Source accessors: each reads one counter or the name from an IntegratedSource passed
            /// as object.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static int GetSourceVisitorCount(object e) => ((ColligateData.IntegratedSource)e).visitorcount;

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static object GetSourceName(object e) => ((ColligateData.IntegratedSource)e).source;

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static object UrlEncodeText(object e)
            {
                return PublicClass.UrlEncode((string)e);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static int GetSourceTalkCount(object e) => ((ColligateData.IntegratedSource)e).talkcount;

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static int GetSourceCostPerVisit(object e) => ((ColligateData.IntegratedSource)e).cpv;

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static int GetSourceRequestCount(object e) => ((ColligateData.IntegratedSource)e).requestcount;

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static int GetSourceInviteCount(object e) => ((ColligateData.IntegratedSource)e).invitecount;

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static int GetSourceSuccessCount(object e) => ((ColligateData.IntegratedSource)e).successcount;

            /// <summary>
            /// The argument must be a string array; its elements are joined with no separator.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static object ConcatStrings(object e)
            {
                return string.Concat((string[])e);
            }

            /// <summary>
            /// Domain accessors: each reads one counter or the domain text from an IntegratedDomain
            /// passed as object.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static int GetDomainVisitorCount(object e) => ((ColligateData.IntegratedDomain)e).visitorcount;

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static object GetDomainName(object e) => ((ColligateData.IntegratedDomain)e).domain;

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static int GetDomainTalkCount(object e) => ((ColligateData.IntegratedDomain)e).talkcount;

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static int GetDomainCostPerVisit(object e) => ((ColligateData.IntegratedDomain)e).cpv;

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static int GetDomainRequestCount(object e) => ((ColligateData.IntegratedDomain)e).requestcount;

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static int GetDomainInviteCount(object e) => ((ColligateData.IntegratedDomain)e).invitecount;

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static int GetDomainSuccessCount(object e) => ((ColligateData.IntegratedDomain)e).successcount;

            /// <summary>
            /// Returns the Serverkind table of an OperatorsDS1 dataset. The next three helpers
            /// count that table's rows, look up a row by id and read a row's name.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static object GetServerKind(object e) => ((OperatorsDS1)e).Serverkind;

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static int GetServerKindCount(object e) => ((OperatorsDS1.ServerkindDataTable)e).Count;

            /// <summary>
            /// Looks up a row by its id key through the typed table's FindByid.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static object FindServerKindById(object e, int id) => ((OperatorsDS1.ServerkindDataTable)e).FindByid(id);

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static object GetServerKindName(object e) => ((OperatorsDS1.ServerkindRow)e).name;

            /// <summary>
            /// Department, area, hour and day-time accessors that take object, matching the typed
            /// instance readers above.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static int ReadDepartmentVisitorCount(object e) => ((ColligateData.IntegratedDepartment)e).visitorcount;

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static int ReadAreaVisitorCount(object e) => ((ColligateData.IntegratedArea)e).visitorcount;

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static object ReadAreaName(object e) => ((ColligateData.IntegratedArea)e).area;

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static int ReadAreaTalkCount(object e) => ((ColligateData.IntegratedArea)e).talkcount;

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static int ReadAreaCostPerVisit(object e) => ((ColligateData.IntegratedArea)e).cpv;

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static int ReadAreaRequestCount(object e) => ((ColligateData.IntegratedArea)e).requestcount;

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static int ReadAreaInviteCount(object e) => ((ColligateData.IntegratedArea)e).invitecount;

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static int ReadAreaSuccessCount(object e) => ((ColligateData.IntegratedArea)e).successcount;

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static int ReadTimeStartHour(object e) => ((ColligateData.IntegratedTime)e).sdate;

            /// <summary>
            /// Joins four values, each cast to string, in argument order.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static object ConcatFourStrings(object e, object f, object g, object i)
            {
                return string.Concat((string)e, (string)f, (string)g, (string)i);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static DateTime ReadDayTimeStartDate(object e) => ((ColligateData.IntegratedDayTime)e).sdate;

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static int ReadDayTimeVisitorCount(object e) => ((ColligateData.IntegratedDayTime)e).visitorcount;

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static int ReadDayTimeTalkCount(object e) => ((ColligateData.IntegratedDayTime)e).talkcount;

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static int ReadDayTimeCostPerVisit(object e) => ((ColligateData.IntegratedDayTime)e).cpv;

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static int ReadDayTimeRequestCount(object e) => ((ColligateData.IntegratedDayTime)e).requestcount;

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static int ReadDayTimeInviteCount(object e) => ((ColligateData.IntegratedDayTime)e).invitecount;

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static int ReadDayTimeSuccessCount(object e) => ((ColligateData.IntegratedDayTime)e).successcount;

            /// <summary>
            /// Returns the list's Count as it is passed in, so any duplicates in the list are
            /// counted.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static int GetDistinctCidCount(object e) => ((List<string>)e).Count;
        }
        
        /// <summary>
        /// Holds one dynamic column in i and tests visitors against it; i must be set before
        /// MatchesColumn runs.
        /// </summary>
        private sealed class DynamicColumnFilter
        {
            
            public DynamicCol i;
            
            [MethodImpl(MethodImplOptions.NoInlining)]
            public DynamicColumnFilter()
            {
            }
            
            /// <summary>
            /// Splits the visitor's sidkind on '|' and checks whether any piece equals the column
            /// key's text exactly. Example: sidkind "3|7|12" matches key 7 and key 12 but not key 1
            /// or key 2, because whole pieces are compared, not substrings. A null sidkind or an
            /// unset i throws NullReferenceException.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool MatchesColumn(Visitors o)
            {
                return o.sidkind.Split(new char[] { '|' }).Contains<string>(this.i.ColumnKey.ToString());
            }
        }
        
        private sealed partial class DynamicColumnHolder
        {
            
            /// <summary>
            /// The constructor does not set this list, so it stays null until something assigns it.
            /// </summary>
            public List<DynamicCol> dic;
            
            [MethodImpl(MethodImplOptions.NoInlining)]
            public DynamicColumnHolder()
            {
            }
        }
    }
}
