/*
 * A nested formatter for keyword report data. It removes a set of looked-up substrings from
 * keyword text, and supplies per-record values for selectors and sort keys. It also concatenates
 * keyword and analysis records into strings built from looked-up fragments with URL-encoded text,
 * computes integer ratios that yield 0 on a zero divisor, and lists the months in a date range.
 * Every literal fragment comes from StringResources.StringLookup by number, so the output depends
 * on that table. The only state touched is TurnEffectSelector, a delegate that BuildAnalysisQuery
 * creates on first use and reuses after that.
 */
using CymeRia.Code.ReportModel;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CymeRia.Code.ReportData
{
    public partial class KeywordData
    {
        private sealed partial class KeywordFormatter
        {
            /// <summary>
            /// Blank or whitespace-only input returns an empty string, as does input whose trimmed
            /// form exactly equals one looked-up value (the == comparison is case-sensitive and
            /// ordinal). Anything else goes through the removal chain untrimmed, because the
            /// trimmed copy is only used for these two checks.
            /// </summary>
            internal string CleanKeyword(string strValue)
            {
                if (strValue == null || strValue.Trim().Length == 0)
                {
                    return "";
                }
                if (strValue.Trim() == StringResources.StringLookup.GetString(131102))
                {
                    return "";
                }
                // Each Replace removes every occurrence of one looked-up string, in the order
                // written, and each works on the text the earlier ones left. So deleting one piece
                // can join its neighbours into a match for a later removal, and reordering the
                // chain can change the result. Nothing is trimmed afterwards, so surrounding
                // spaces from the input survive.
                strValue = strValue
                    .Replace(StringResources.StringLookup.GetString(3692), "")
                    .Replace(StringResources.StringLookup.GetString(2476), "")
                    .Replace(StringResources.StringLookup.GetString(101362), "")
                    .Replace(StringResources.StringLookup.GetString(101368), "")
                    .Replace(StringResources.StringLookup.GetString(101374), "")
                    .Replace(StringResources.StringLookup.GetString(58224), "")
                    .Replace(StringResources.StringLookup.GetString(8908), "")
                    .Replace(StringResources.StringLookup.GetString(2306), "")
                    .Replace(StringResources.StringLookup.GetString(101380), "")
                    .Replace(StringResources.StringLookup.GetString(101386), "")
                    .Replace(StringResources.StringLookup.GetString(101392), "")
                    .Replace(StringResources.StringLookup.GetString(101398), "")
                    .Replace(StringResources.StringLookup.GetString(101404), "")
                    .Replace(StringResources.StringLookup.GetString(18914), "")
                    .Replace(StringResources.StringLookup.GetString(10878), "")
                    .Replace(StringResources.StringLookup.GetString(14852), "")
                    .Replace(StringResources.StringLookup.GetString(101410), "")
                    .Replace(StringResources.StringLookup.GetString(101416), "")
                    .Replace(StringResources.StringLookup.GetString(3698), "")
                    .Replace(StringResources.StringLookup.GetString(101422), "")
                    .Replace(StringResources.StringLookup.GetString(101428), "")
                    .Replace(StringResources.StringLookup.GetString(14846), "")
                    .Replace(StringResources.StringLookup.GetString(7786), "")
                    .Replace(StringResources.StringLookup.GetString(5852), "")
                    .Replace(StringResources.StringLookup.GetString(6004), "")
                    .Replace(StringResources.StringLookup.GetString(5858), "")
                    .Replace(StringResources.StringLookup.GetString(101434), "")
                    .Replace(StringResources.StringLookup.GetString(101374), "")
                    .Replace(StringResources.StringLookup.GetString(10332), "")
                    .Replace(StringResources.StringLookup.GetString(5982), "");
                return strValue;
            }

            /// <summary>
            /// Reads the search count of a dictionary entry, for use as a selector or sort key over
            /// keyword pairs.
            /// </summary>
            internal int GetSearchCount(KeyValuePair<string, Keyword> p)
            {
                return p.Value.searchcount;
            }

            /// <summary>
            /// Only the dictionary key is URL-encoded. The five counts go in as plain integer text,
            /// in the fixed order search, talk, p, h, j, between looked-up fragments, with a
            /// closing fragment at the end. A null Value throws NullReferenceException.
            /// </summary>
            internal string BuildKeywordQuery(KeyValuePair<string, Keyword> p)
            {
                return StringResources.StringLookup.GetString(106382) + PublicClass.UrlEncode(p.Key)
                    + StringResources.StringLookup.GetString(131064) + p.Value.searchcount.ToString()
                    + StringResources.StringLookup.GetString(129042) + p.Value.talkcount.ToString()
                    + StringResources.StringLookup.GetString(129076) + p.Value.pcount.ToString()
                    + StringResources.StringLookup.GetString(129104) + p.Value.hcount.ToString()
                    + StringResources.StringLookup.GetString(129132) + p.Value.jcount.ToString()
                    + StringResources.StringLookup.GetString(8818);
            }

            /// <summary>
            /// Each metric comes as a Metric/MetricKey pair that returns the same value, one
            /// overload for KeywordAnalysisOrder and one for KeywordAnalysis. Callers that sort and
            /// callers that select get identical numbers from the two.
            /// </summary>
            internal int OrderMetric1(KeywordAnalysisOrder p) { return GetOrderValue1(p); }
            internal int AnalysisMetric1(KeywordAnalysis p) { return GetAnalysisValue1(p); }
            internal int OrderMetric1Key(KeywordAnalysisOrder p) { return GetOrderValue1(p); }
            internal int AnalysisMetric1Key(KeywordAnalysis p) { return GetAnalysisValue1(p); }

            internal int OrderMetric2(KeywordAnalysisOrder p) { return GetOrderValue2(p); }
            internal int AnalysisMetric2(KeywordAnalysis p) { return GetAnalysisValue2(p); }
            internal int OrderMetric2Key(KeywordAnalysisOrder p) { return GetOrderValue2(p); }
            internal int AnalysisMetric2Key(KeywordAnalysis p) { return GetAnalysisValue2(p); }

            internal int OrderMetric3(KeywordAnalysisOrder p) { return GetOrderValue3(p); }
            internal int AnalysisMetric3(KeywordAnalysis p) { return GetAnalysisValue3(p); }
            internal int OrderMetric3Key(KeywordAnalysisOrder p) { return GetOrderValue3(p); }
            internal int AnalysisMetric3Key(KeywordAnalysis p) { return GetAnalysisValue3(p); }

            internal int OrderMetric4(KeywordAnalysisOrder p) { return GetOrderValue4(p); }
            internal int AnalysisMetric4(KeywordAnalysis p) { return GetAnalysisValue4(p); }
            internal int OrderMetric4Key(KeywordAnalysisOrder p) { return GetOrderValue4(p); }
            internal int AnalysisMetric4Key(KeywordAnalysis p) { return GetAnalysisValue4(p); }

            /// <summary>
            /// Ratio helpers use integer division, which truncates toward zero. For example, value2
            /// = 7 and value1 = 2 give 3, and value2 = 1 with value1 = 4 gives 0. A zero divisor
            /// returns 0 instead of throwing DivideByZeroException, so a 0 result can mean either
            /// case.
            /// </summary>
            internal int OrderMetric2PerMetric1(KeywordAnalysisOrder p) { return GetOrderValue1(p) == 0 ? 0 : GetOrderValue2(p) / GetOrderValue1(p); }
            internal int AnalysisMetric2PerMetric1(KeywordAnalysis p) { return GetAnalysisValue1(p) == 0 ? 0 : GetAnalysisValue2(p) / GetAnalysisValue1(p); }
            internal int OrderMetric2PerMetric1Key(KeywordAnalysisOrder p) { return GetOrderValue1(p) == 0 ? 0 : GetOrderValue2(p) / GetOrderValue1(p); }
            internal int AnalysisMetric2PerMetric1Key(KeywordAnalysis p) { return GetAnalysisValue1(p) == 0 ? 0 : GetAnalysisValue2(p) / GetAnalysisValue1(p); }

            internal int OrderMetric4PerMetric2(KeywordAnalysisOrder p) { return GetOrderValue2(p) == 0 ? 0 : GetOrderValue4(p) / GetOrderValue2(p); }
            internal int AnalysisMetric4PerMetric2(KeywordAnalysis p) { return GetAnalysisValue2(p) == 0 ? 0 : GetAnalysisValue4(p) / GetAnalysisValue2(p); }
            internal int OrderMetric4PerMetric2Key(KeywordAnalysisOrder p) { return GetOrderValue2(p) == 0 ? 0 : GetOrderValue4(p) / GetOrderValue2(p); }
            internal int AnalysisMetric4PerMetric2Key(KeywordAnalysis p) { return GetAnalysisValue2(p) == 0 ? 0 : GetAnalysisValue4(p) / GetAnalysisValue2(p); }

            /// <summary>
            /// For these ratios the order records divide by value5 while the analysis records
            /// divide by value6. The two overloads of one name therefore draw on different
            /// underlying values, and both return 0 on a zero divisor.
            /// </summary>
            internal int OrderMetric3PerMetric5(KeywordAnalysisOrder p) { return GetOrderValue5(p) == 0 ? 0 : GetOrderValue3(p) / GetOrderValue5(p); }
            internal int AnalysisMetric3PerMetric6(KeywordAnalysis p) { return GetAnalysisValue6(p) == 0 ? 0 : GetAnalysisValue3(p) / GetAnalysisValue6(p); }
            internal int OrderMetric3PerMetric5Key(KeywordAnalysisOrder p) { return GetOrderValue5(p) == 0 ? 0 : GetOrderValue3(p) / GetOrderValue5(p); }
            internal int AnalysisMetric3PerMetric6Key(KeywordAnalysis p) { return GetAnalysisValue6(p) == 0 ? 0 : GetAnalysisValue3(p) / GetAnalysisValue6(p); }

            internal int OrderMetric2PerMetric5(KeywordAnalysisOrder p) { return GetOrderValue5(p) == 0 ? 0 : GetOrderValue2(p) / GetOrderValue5(p); }
            internal int AnalysisMetric2PerMetric6(KeywordAnalysis p) { return GetAnalysisValue6(p) == 0 ? 0 : GetAnalysisValue2(p) / GetAnalysisValue6(p); }
            internal int OrderMetric2PerMetric5Key(KeywordAnalysisOrder p) { return GetOrderValue5(p) == 0 ? 0 : GetOrderValue2(p) / GetOrderValue5(p); }
            internal int AnalysisMetric2PerMetric6Key(KeywordAnalysis p) { return GetAnalysisValue6(p) == 0 ? 0 : GetAnalysisValue2(p) / GetAnalysisValue6(p); }

            internal int OrderMetric4PerMetric5(KeywordAnalysisOrder p) { return GetOrderValue5(p) == 0 ? 0 : GetOrderValue4(p) / GetOrderValue5(p); }
            internal int AnalysisMetric4PerMetric6(KeywordAnalysis p) { return GetAnalysisValue6(p) == 0 ? 0 : GetAnalysisValue4(p) / GetAnalysisValue6(p); }
            internal int OrderMetric4PerMetric5Key(KeywordAnalysisOrder p) { return GetOrderValue5(p) == 0 ? 0 : GetOrderValue4(p) / GetOrderValue5(p); }
            internal int AnalysisMetric4PerMetric6Key(KeywordAnalysis p) { return GetAnalysisValue6(p) == 0 ? 0 : GetAnalysisValue4(p) / GetAnalysisValue6(p); }

            /// <summary>
            /// Metrics 7 to 12 are direct pass-throughs with no guarding or scaling.
            /// </summary>
            internal int OrderMetric7(KeywordAnalysisOrder p) { return GetOrderValue7(p); }
            internal int AnalysisMetric7(KeywordAnalysis p) { return GetAnalysisValue7(p); }
            internal int OrderMetric7Key(KeywordAnalysisOrder p) { return GetOrderValue7(p); }
            internal int AnalysisMetric7Key(KeywordAnalysis p) { return GetAnalysisValue7(p); }

            internal int OrderMetric8(KeywordAnalysisOrder p) { return GetOrderValue8(p); }
            internal int AnalysisMetric8(KeywordAnalysis p) { return GetAnalysisValue8(p); }
            internal int OrderMetric8Key(KeywordAnalysisOrder p) { return GetOrderValue8(p); }
            internal int AnalysisMetric8Key(KeywordAnalysis p) { return GetAnalysisValue8(p); }

            internal int OrderMetric9(KeywordAnalysisOrder p) { return GetOrderValue9(p); }
            internal int AnalysisMetric9(KeywordAnalysis p) { return GetAnalysisValue9(p); }
            internal int OrderMetric9Key(KeywordAnalysisOrder p) { return GetOrderValue9(p); }
            internal int AnalysisMetric9Key(KeywordAnalysis p) { return GetAnalysisValue9(p); }

            internal int OrderMetric10(KeywordAnalysisOrder p) { return GetOrderValue10(p); }
            internal int AnalysisMetric10(KeywordAnalysis p) { return GetAnalysisValue10(p); }
            internal int OrderMetric10Key(KeywordAnalysisOrder p) { return GetOrderValue10(p); }
            internal int AnalysisMetric10Key(KeywordAnalysis p) { return GetAnalysisValue10(p); }

            internal int OrderMetric11(KeywordAnalysisOrder p) { return GetOrderValue11(p); }
            internal int AnalysisMetric11(KeywordAnalysis p) { return GetAnalysisValue11(p); }
            internal int OrderMetric11Key(KeywordAnalysisOrder p) { return GetOrderValue11(p); }
            internal int AnalysisMetric11Key(KeywordAnalysis p) { return GetAnalysisValue11(p); }

            internal int OrderMetric12(KeywordAnalysisOrder p) { return GetOrderValue12(p); }
            internal int AnalysisMetric12(KeywordAnalysis p) { return GetAnalysisValue12(p); }
            internal int OrderMetric12Key(KeywordAnalysisOrder p) { return GetOrderValue12(p); }
            internal int AnalysisMetric12Key(KeywordAnalysis p) { return GetAnalysisValue12(p); }

            /// <summary>
            /// These expose the ratio divisors themselves: value5 for order records and value6 for
            /// analysis records.
            /// </summary>
            internal int OrderMetric5(KeywordAnalysisOrder p) { return GetOrderValue5(p); }
            internal int AnalysisMetric6(KeywordAnalysis p) { return GetAnalysisValue6(p); }
            internal int OrderMetric5Key(KeywordAnalysisOrder p) { return GetOrderValue5(p); }
            internal int AnalysisMetric6Key(KeywordAnalysis p) { return GetAnalysisValue6(p); }

            /// <summary>
            /// Returns the keyword stored inside the analysis value, not the dictionary key, so the
            /// two may differ.
            /// </summary>
            internal string GetKeyword(KeyValuePair<string, KeywordAnalysis> p)
            {
                return p.Value.keyword;
            }

            /// <summary>
            /// Formats one int pair as a leading fragment, the key, a separator fragment, the value
            /// and a closing fragment. The layout is the same as FormatTurnEffectPair.
            /// </summary>
            internal string FormatTurnEffect(KeyValuePair<int, int> k)
            {
                return StringResources.StringLookup.GetString(29350) + k.Key.ToString()
                    + StringResources.StringLookup.GetString(6172) + k.Value.ToString()
                    + StringResources.StringLookup.GetString(8818);
            }

            /// <summary>
            /// When source is empty, a looked-up fallback string is encoded in its place, so that
            /// slot is never blank. A null source throws at .Length. The counts follow in a fixed
            /// order after the source.
            /// </summary>
            internal string BuildAnalysisQuery(KeyValuePair<string, KeywordAnalysis> k)
            {
                // The turneffect entries are formatted one by one and joined with a looked-up
                // separator, in turneffect's own enumeration order. An empty turneffect leaves
                // nothing between the two surrounding fragments. The formatting delegate is built
                // from Instance.FormatTurnEffectPair on the first call and stored in
                // TurnEffectSelector, and later calls reuse it.
                return StringResources.StringLookup.GetString(130748) + PublicClass.UrlEncode(k.Value.source.Length == 0 ? StringResources.StringLookup.GetString(37704) : k.Value.source)
                    + StringResources.StringLookup.GetString(129246) + k.Value.visitorcount.ToString()
                    + StringResources.StringLookup.GetString(129288) + k.Value.talkcount.ToString()
                    + StringResources.StringLookup.GetString(130892) + k.Value.cpv.ToString()
                    + StringResources.StringLookup.GetString(130916) + k.Value.requestcount.ToString()
                    + StringResources.StringLookup.GetString(129570) + k.Value.invitecount.ToString()
                    + StringResources.StringLookup.GetString(130958) + k.Value.successcount.ToString()
                    + StringResources.StringLookup.GetString(129324) + k.Value.pcount.ToString()
                    + StringResources.StringLookup.GetString(129354) + k.Value.hcount.ToString()
                    + StringResources.StringLookup.GetString(129384) + k.Value.jcount.ToString()
                    + StringResources.StringLookup.GetString(129414) + k.Value.fknocount.ToString()
                    + StringResources.StringLookup.GetString(129450) + k.Value.kfnocount.ToString()
                    + StringResources.StringLookup.GetString(129486) + k.Value.kfnotaccepted.ToString()
                    + StringResources.StringLookup.GetString(129530)
                    + string.Join(StringResources.StringLookup.GetString(3692), ((IEnumerable<KeyValuePair<int, int>>)k.Value.turneffect).Select(TurnEffectSelector ?? (TurnEffectSelector = new Func<KeyValuePair<int, int>, string>(Instance.FormatTurnEffectPair))))
                    + StringResources.StringLookup.GetString(2604);
            }

            /// <summary>
            /// The per-entry formatter for turneffect pairs; each pair becomes key and value
            /// wrapped in looked-up fragments.
            /// </summary>
            internal string FormatTurnEffectPair(KeyValuePair<int, int> s)
            {
                return StringResources.StringLookup.GetString(29350) + s.Key.ToString()
                    + StringResources.StringLookup.GetString(6172) + s.Value.ToString()
                    + StringResources.StringLookup.GetString(8818);
            }

            /// <summary>
            /// Returns the dates reached by stepping one month at a time from the earlier
            /// normalized date up to and including the later one. Passing the dates in either order
            /// gives the same list.
            /// </summary>
            internal List<DateTime> GetMonthsBetween(DateTime dtOne, DateTime dtTwo)
            {
                List<DateTime> months = new List<DateTime>();
                // Each date is formatted with a looked-up pattern and parsed back with
                // Convert.ToDateTime, which uses the current culture. Any date or time parts the
                // pattern leaves out are dropped before the loop, and a parse that fails throws
                // FormatException.
                DateTime first = Convert.ToDateTime(dtOne.ToString(StringResources.StringLookup.GetString(10550)));
                DateTime last = Convert.ToDateTime(dtTwo.ToString(StringResources.StringLookup.GetString(10550)));
                // Swapping the two dates here makes the argument order irrelevant. Equal dates
                // produce a one-element list.
                if (first > last)
                {
                    DateTime temp = first;
                    first = last;
                    last = temp;
                }
                // The loop steps from first and includes every step that is not past last. For
                // example, normalized dates 10 Jan and 5 Mar give 10 Jan and 10 Feb only, because
                // 10 Mar is past the end. AddMonths clamps to the end of shorter months, so 31 Jan
                // steps to the last day of February and later steps keep that smaller day.
                for (; last >= first; first = first.AddMonths(1))
                {
                    if (!months.Contains(first))
                    {
                        months.Add(first);
                    }
                }
                return months;
            }
        }
    }
}
