/*
 * Holds two helpers nested in AllOperatorData: OperatorIn, a record of four counters that starts
 * at zero, and DelegateStore, which has a shared instance, static delegate fields and instance
 * methods. The methods build inclusive lists of days or months between two DateTimes. They turn
 * AllOperator, AllOperatorContrast, OperatorTalkMark and OperatorFirst values into concatenated
 * text with URL-encoded names. They also convert loose objects to text or ints with empty or zero
 * defaults, and resolve or average entries looked up by name. No method keeps state between calls:
 * each builds its result from its arguments and StringLookup fragments.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LRAnalysis.Code.BaseModel;
using LRAnalysis.Code.ReportModel;
using StringResources;

namespace LRAnalysis.Code.ReportData {
    public partial class AllOperatorData {
        private partial class OperatorIn {
            /// <summary>
            /// Each of the four lower-case properties reads and writes the counter of the same name
            /// in different case, so either spelling sees the same value.
            /// </summary>
            public int invitecount {
                get => inviteCount;
                set => inviteCount = value;
            }
            public int acceptcount {
                get => acceptCount;
                set => acceptCount = value;
            }
            public int refusecount {
                get => refuseCount;
                set => refuseCount = value;
            }
            public int requestcount {
                get => requestCount;
                set => requestCount = value;
            }
            /// <summary>
            /// Assigns through the properties, so all four counters read 0 on a new record.
            /// </summary>
            public OperatorIn() {
                invitecount = 0;
                acceptcount = 0;
                refusecount = 0;
                requestcount = 0;
            }
        }

        [Serializable]
        private sealed partial class DelegateStore {
            /// <summary>
            /// One shared instance. The static Func fields below match the instance methods'
            /// signatures: DayRangeFromDate takes one DateTime like DaysOfMonth, and InToInt and
            /// InToText take an OperatorIn.
            /// </summary>
            public static readonly DelegateStore Instance = new DelegateStore();
            public static Func<DateTime, List<DateTime>> DayRangeFromDate;
            public static Func<DateTime, DateTime, List<DateTime>> DayRangeBetween;
            public static Func<LRAnalysis.Code.ReportModel.AllOperator, string> OperatorToText;
            public static Func<KeyValuePair<string, LRAnalysis.Code.ReportModel.AllOperator>, string> OperatorKeyText;
            public static Func<KeyValuePair<string, LRAnalysis.Code.ReportModel.AllOperator>, string> OperatorKeyLabel;
            public static Func<LRAnalysis.Code.ReportModel.AllOperatorContrast, string> ContrastToText;
            public static Func<LRAnalysis.Code.ReportModel.AllOperatorContrast, int> ContrastToInt;
            public static Func<LRAnalysis.Code.ReportModel.AllOperatorContrast, string> ContrastLabel;
            public static Func<object, string> ObjectToText;
            public static Func<DateTime, DateTime, List<DateTime>> MonthRangeBetween;
            public static Func<object, int> ObjectToInt;
            public static Func<Dictionary<string, OperatorQuality>, string, string> QualityKeyResolver;
            public static Func<OperatorQuality, int> QualityToInt;
            public static Func<Dictionary<string, List<int>>, string, int> AverageByName;
            public static Func<DateTime, DateTime, List<DateTime>> MonthRange;
            public static Func<KeyValuePair<string, int>, int> PairValueToInt;
            public static Func<KeyValuePair<string, int>, int> PairValueSelector;
            public static Func<DateTime, DateTime, List<DateTime>> DateRangeMonths;
            public static Func<OperatorTalkMark, int> TalkMarkToInt;
            public static Func<KeyValuePair<int, int>, string> TurnEffectToText;
            public static Func<OperatorTalkMark, string> TalkMarkToText;
            public static Func<DateTime, DateTime, List<DateTime>> DateRangeMonthly;
            public static Func<object, string> ObjectLabel;
            public static Func<DateTime, DateTime, List<DateTime>> DateRangeDaily;
            public static Func<OperatorFirst, int> FirstToInt;
            public static Func<OperatorFirst, string> FirstToText;
            public static Func<DateTime, DateTime, List<DateTime>> DateRangeFirst;
            public static Func<object, string> ObjectText;
            public static Func<DateTime, DateTime, List<DateTime>> DateRangeSecond;
            public static Func<OperatorIn, int> InToInt;
            public static Func<OperatorIn, string> InToText;
            public static Func<DateTime, DateTime, List<DateTime>> DateRangeThird;

            /// <summary>
            /// Lists each day from dtOne to the last day of dtOne's month. AddMonths(1) followed by
            /// building day 1 of that month at midnight and subtracting one second gives the last
            /// second of dtOne's month. For example, a start on the 15th of a 30-day month yields
            /// the 15th through the 30th, 16 entries.
            /// </summary>
            internal List<System.DateTime> DaysOfMonth(System.DateTime dtOne) {
                List<DateTime> dtList = new List<DateTime>();
                DateTime dt = dtOne.AddMonths(1);
                DateTime dtEnd = new DateTime(dt.Year, dt.Month, 1, 0, 0, 0, 0).AddSeconds(-1);
                // Both ends are formatted with a looked-up pattern and parsed back with
                // Convert.ToDateTime, so the stepped values keep only what that pattern preserves.
                DateTime dia = System.Convert.ToDateTime(dtOne.ToString(StringLookup.ol99ukmDA(7156)));
                DateTime dib = System.Convert.ToDateTime(dtEnd.ToString(StringLookup.ol99ukmDA(7156)));
                if (dia > dib) {
                    var dit = dia;
                    dia = dib;
                    dib = dit;
                }
                while (dib >= dia) {
                    if (!dtList.Contains(dia)) {
                        dtList.Add(dia);
                    }
                    dia = dia.AddDays(1);
                }
                return dtList;
            }

            /// <summary>
            /// Returns one entry per month step, from the earlier to the later of the two
            /// normalized values, both ends included. Argument order does not matter because of the
            /// swap. With equal days of month, an end three months after the start gives 4 entries.
            /// </summary>
            internal List<System.DateTime> MonthsInRange(System.DateTime dtOne, System.DateTime dtTwo) {
                List<DateTime> dtList = new List<DateTime>();
                DateTime dtStart = System.Convert.ToDateTime(dtOne.ToString(StringLookup.ol99ukmDA(10550)));
                DateTime dtEnd = System.Convert.ToDateTime(dtTwo.ToString(StringLookup.ol99ukmDA(10550)));
                if (dtStart > dtEnd) {
                    var dit = dtStart;
                    dtStart = dtEnd;
                    dtEnd = dit;
                }
                // AddMonths keeps the day of month but clamps it to the target month's length, and
                // a clamped day carries into every later step.
                while (dtEnd >= dtStart) {
                    if (!dtList.Contains(dtStart)) {
                        dtList.Add(dtStart);
                    }
                    dtStart = dtStart.AddMonths(1);
                }
                return dtList;
            }

            /// <summary>
            /// Applies the same normalize, swap and step-by-month loop as MonthsInRange, with the
            /// same looked-up pattern, so equal inputs give equal lists.
            /// </summary>
            internal List<System.DateTime> MonthsSpan(System.DateTime dtOne, System.DateTime dtTwo) {
                List<DateTime> dtList = new List<DateTime>();
                DateTime dia = System.Convert.ToDateTime(dtOne.ToString(StringLookup.ol99ukmDA(10550)));
                DateTime dib = System.Convert.ToDateTime(dtTwo.ToString(StringLookup.ol99ukmDA(10550)));
                if (dia > dib) {
                    var dit = dia;
                    dia = dib;
                    dib = dit;
                }
                while (dib >= dia) {
                    if (!dtList.Contains(dia)) {
                        dtList.Add(dia);
                    }
                    dia = dia.AddMonths(1);
                }
                return dtList;
            }

            /// <summary>
            /// Joins looked-up text fragments with the operator's counts. The operator name is
            /// URL-encoded first, so characters in it cannot break the surrounding text.
            /// </summary>
            internal string OperatorSummary(LRAnalysis.Code.ReportModel.AllOperator p) => StringLookup.ol99ukmDA(128966) + PublicClass.UrlEncode(p.oper) + StringLookup.ol99ukmDA(129004) + p.yxtalkcount + StringLookup.ol99ukmDA(129042) + p.talkcount + StringLookup.ol99ukmDA(129076) + p.pcount + StringLookup.ol99ukmDA(129104) + p.hcount + StringLookup.ol99ukmDA(129132) + p.jcount + StringLookup.ol99ukmDA(8818);

            internal string KeyOf(KeyValuePair<string, LRAnalysis.Code.ReportModel.AllOperator> p) => p.Key;

            /// <summary>
            /// Produces the same layout as OperatorSummary, but takes the name from the pair's Key
            /// rather than Value.oper. The two outputs agree only when those names match.
            /// </summary>
            internal string OperatorUrlSummary(KeyValuePair<string, LRAnalysis.Code.ReportModel.AllOperator> p) => StringLookup.ol99ukmDA(128966) + PublicClass.UrlEncode(p.Key) + StringLookup.ol99ukmDA(129004) + p.Value.yxtalkcount + StringLookup.ol99ukmDA(129042) + p.Value.talkcount + StringLookup.ol99ukmDA(129076) + p.Value.pcount + StringLookup.ol99ukmDA(129104) + p.Value.hcount + StringLookup.ol99ukmDA(129132) + p.Value.jcount + StringLookup.ol99ukmDA(8818);

            internal string ContrastName(LRAnalysis.Code.ReportModel.AllOperatorContrast p) => p.screenkey();

            internal int ContrastValue(LRAnalysis.Code.ReportModel.AllOperatorContrast p) => p.screenvalue();

            /// <summary>
            /// Calls the contrast's screen and count methods each time it is built, and places the
            /// screen value and key ahead of the counts.
            /// </summary>
            internal string ContrastSummary(LRAnalysis.Code.ReportModel.AllOperatorContrast p) => StringLookup.ol99ukmDA(129160) + p.screenvalue() + StringLookup.ol99ukmDA(129182) + p.screenkey() + StringLookup.ol99ukmDA(129042) + p.opercount() + StringLookup.ol99ukmDA(129004) + p.okcrank() + StringLookup.ol99ukmDA(129076) + p.sendnotesucccount() + StringLookup.ol99ukmDA(129104) + p.okcount() + StringLookup.ol99ukmDA(129132) + p.okpercent() + StringLookup.ol99ukmDA(8818);

            /// <summary>
            /// Returns "" for null and otherwise the value's own ToString result.
            /// </summary>
            internal string ToSafeString(object _o) {
                string strFirst;
                if (_o == null) {
                    strFirst = "";
                } else {
                    strFirst = _o.ToString();
                }
                return strFirst;
            }

            internal List<System.DateTime> MonthsBetween(System.DateTime dtOne, System.DateTime dtTwo) {
                List<DateTime> dtList = new List<DateTime>();
                DateTime dia = System.Convert.ToDateTime(dtOne.ToString(StringLookup.ol99ukmDA(10550)));
                DateTime dib = System.Convert.ToDateTime(dtTwo.ToString(StringLookup.ol99ukmDA(10550)));
                if (dia > dib) {
                    var dit = dia;
                    dia = dib;
                    dib = dit;
                }
                while (dib >= dia) {
                    if (!dtList.Contains(dia)) {
                        dtList.Add(dia);
                    }
                    dia = dia.AddMonths(1);
                }
                return dtList;
            }

            /// <summary>
            /// Converts to int with 0 as the fallback for null, non-numeric or unparsable input.
            /// </summary>
            internal int ToSafeInt(object _o) {
                string _oVal;
                int _oInt = 0;
                if (_o == null) {
                    return 0;
                } else if (_o.GetType() == typeof(int)) {
                    return (int)_o;
                } else {
                    _oVal = _o.ToString();
                    // Text that PublicClass.IsNumeric rejects gives 0 without an attempt to parse.
                    if (!PublicClass.IsNumeric(_oVal)) {
                        _oInt = 0;
                    } else {
                        // When TryParse fails, it writes 0 to _oInt, so the result stays 0. For
                        // example, "12.5" or "3000000000" passes no int parse and returns 0.
                        if (!int.TryParse(_oVal, out _oInt)) { }
                    }
                }
                return _oInt;
            }

            /// <summary>
            /// Returns strOName when it is an exact key. Otherwise it returns the first key, in
            /// dictionary enumeration order, that equals it ignoring case, or "" when none matches.
            /// A null strOName makes ContainsKey throw ArgumentNullException.
            /// </summary>
            internal string FindMatchingName(Dictionary<string, OperatorQuality> dicCheck, string strOName) {
                if (dicCheck.ContainsKey(strOName)) {
                    return strOName;
                } else {
                    var strOper = "";
                    foreach (var item in dicCheck) {
                        // ToUpper uses the current culture, so case matching can differ between
                        // cultures.
                        if (item.Key.ToUpper() == strOName.ToUpper()) {
                            strOper = item.Key;
                            break;
                        }
                    }
                    return strOper;
                }
            }

            internal int QualityValue(OperatorQuality p) => p.q5VIPAccountCount;

            /// <summary>
            /// Returns 0 for a blank name, a null or empty dictionary, a missing key, or a null or
            /// empty list. Otherwise it returns the list's integer average.
            /// </summary>
            internal int AverageOfList(Dictionary<string, List<int>> dicData, string strChooseName) {
                if (strChooseName == null || strChooseName.Trim().Length == 0 || dicData == null || dicData.Count == 0) return 0;
                if (!dicData.ContainsKey(strChooseName)) return 0;
                if (dicData[strChooseName] == null || dicData[strChooseName].Count == 0) return 0;
                // Integer division truncates: a list of 3 and 4 sums to 7, and 7 / 2 gives 3. LINQ
                // Sum over ints is checked, so a total past int.MaxValue throws OverflowException.
                var iCount = dicData[strChooseName].Sum() / dicData[strChooseName].Count;
                return (int)iCount;
            }

            /// <summary>
            /// Lists every day from the earlier to the later normalized date, both ends included.
            /// If the end is two days before the start, the swap still gives 3 entries.
            /// </summary>
            internal List<System.DateTime> DaysBetween(System.DateTime dtOne, System.DateTime dtTwo) {
                var list = new List<System.DateTime>();
                System.DateTime dateBegin = System.Convert.ToDateTime(dtOne.ToString(StringLookup.ol99ukmDA(7156)));
                System.DateTime dateEnd = System.Convert.ToDateTime(dtTwo.ToString(StringLookup.ol99ukmDA(7156)));
                //确定哪个时间范围开始哪个结束
                if (dateBegin > dateEnd) {
                    var dateTemp = dateBegin;
                    dateBegin = dateEnd;
                    dateEnd = dateTemp;
                }
                while (dateEnd >= dateBegin) {
                    if (!list.Contains(dateBegin)) {
                        list.Add(dateBegin);
                    }
                    // Stepping by whole days from the normalized start keeps each entry at the
                    // same time of day as that start.
                    dateBegin = dateBegin.AddDays(1);
                }
                return list;
            }

            internal int PairValue(KeyValuePair<string, int> p) => p.Value;

            internal int PairCount(KeyValuePair<string, int> k) => k.Value;

            /// <summary>
            /// Follows the same day-by-day steps and pattern as DaysBetween.
            /// </summary>
            internal List<System.DateTime> DaysInRange(System.DateTime dtOne, System.DateTime dtTwo) {
                var list = new List<System.DateTime>();
                System.DateTime dateBegin = System.Convert.ToDateTime(dtOne.ToString(StringLookup.ol99ukmDA(7156)));
                System.DateTime dateEnd = System.Convert.ToDateTime(dtTwo.ToString(StringLookup.ol99ukmDA(7156)));
                //确定哪个时间范围开始哪个结束
                if (dateBegin > dateEnd) {
                    var dateTemp = dateBegin;
                    dateBegin = dateEnd;
                    dateEnd = dateTemp;
                }
                while (dateEnd >= dateBegin) {
                    if (!list.Contains(dateBegin)) {
                        list.Add(dateBegin);
                    }
                    dateBegin = dateBegin.AddDays(1);
                }
                return list;
            }

            internal int TalkMarkValue(OperatorTalkMark p) => p.waitunusetime;


            /// <summary>
            /// Lays out the talk-mark counts after the URL-encoded opersno. It then appends every
            /// turneffect pair, each formatted like TurnEffectSummary and joined with a looked-up
            /// separator. An empty turneffect leaves nothing between the surrounding fragments.
            /// </summary>
            internal string TalkMarkSummary(OperatorTalkMark p) => StringLookup.ol99ukmDA(129222) + PublicClass.UrlEncode(p.opersno) + StringLookup.ol99ukmDA(129246) + p.callCount + StringLookup.ol99ukmDA(129288) + p.waitunusetime + StringLookup.ol99ukmDA(129324) + p.talklongtime + StringLookup.ol99ukmDA(129354) + p.waittime + StringLookup.ol99ukmDA(129384) + p.waitLongTime + StringLookup.ol99ukmDA(129414) + p.waittimematch + StringLookup.ol99ukmDA(129450) + p.reminduntalknum + StringLookup.ol99ukmDA(129486) + p.effectivecall + StringLookup.ol99ukmDA(129530) + string.Join(StringLookup.ol99ukmDA(3692), p.turneffect.Select(k => StringLookup.ol99ukmDA(29350) + k.Key + StringLookup.ol99ukmDA(6172) + k.Value + StringLookup.ol99ukmDA(8818))) + StringLookup.ol99ukmDA(129560);


            /// <summary>
            /// Wraps one turneffect pair's key and value in the same fragments that TalkMarkSummary
            /// uses for each pair.
            /// </summary>
            internal string TurnEffectSummary(KeyValuePair<int, int> k) => StringLookup.ol99ukmDA(29350) + k.Key + StringLookup.ol99ukmDA(6172) + k.Value + StringLookup.ol99ukmDA(8818);

            /// <summary>
            /// Follows the same day-by-day steps and pattern as DaysBetween.
            /// </summary>
            internal List<System.DateTime> DaysFrom(System.DateTime dtOne, System.DateTime dtTwo) {
                var list = new List<System.DateTime>();
                System.DateTime dateBegin = System.Convert.ToDateTime(dtOne.ToString(StringLookup.ol99ukmDA(7156)));
                System.DateTime dateEnd = System.Convert.ToDateTime(dtTwo.ToString(StringLookup.ol99ukmDA(7156)));
                //确定哪个时间范围开始哪个结束
                if (dateBegin > dateEnd) {
                    var dateTemp = dateBegin;
                    dateBegin = dateEnd;
                    dateEnd = dateTemp;
                }
                while (dateEnd >= dateBegin) {
                    if (!list.Contains(dateBegin)) {
                        list.Add(dateBegin);
                    }
                    dateBegin = dateBegin.AddDays(1);
                }
                return list;
            }

            /// <summary>
            /// String concatenation treats a null ToString result as empty, so the result is "" for
            /// null input and never null.
            /// </summary>
            internal string ToSafeText(object _o) {
                string strVal;
                if (_o == null) {
                    strVal = "";
                } else {
                    strVal = "" + _o;
                }
                return strVal;
            }

            internal int FirstValue(OperatorFirst p) => p.qssrgsd;

            /// <summary>
            /// Lays out the OperatorFirst counts after the URL-encoded oper. Several fragments are
            /// shared with the other summaries, so changing a StringLookup entry changes every
            /// summary that uses it.
            /// </summary>
            internal string FirstSummary(OperatorFirst p) => StringLookup.ol99ukmDA(129222) + PublicClass.UrlEncode(p.oper) + StringLookup.ol99ukmDA(129042) + p.qssrgsd + StringLookup.ol99ukmDA(129324) + p.qstpwfsd + StringLookup.ol99ukmDA(129354) + p.qsctl20s + StringLookup.ol99ukmDA(129384) + p.qs20to30s + StringLookup.ol99ukmDA(129570) + p.qswbgsfsyo + StringLookup.ol99ukmDA(129610) + p.qsyjid + StringLookup.ol99ukmDA(129650) + p.qstjog + StringLookup.ol99ukmDA(129690) + p.qsjdf + StringLookup.ol99ukmDA(129730);

            /// <summary>
            /// Follows the same day-by-day steps and pattern as DaysBetween, and swapped arguments
            /// give the same list.
            /// </summary>
            internal List<System.DateTime> DaysSpan(System.DateTime dtOne, System.DateTime dtTwo) {
                var list = new List<System.DateTime>();
                System.DateTime dateBegin = System.Convert.ToDateTime(dtOne.ToString(StringLookup.ol99ukmDA(7156)));
                System.DateTime dateEnd = System.Convert.ToDateTime(dtTwo.ToString(StringLookup.ol99ukmDA(7156)));
                //确定哪个时间范围开始哪个结束
                if (dateBegin > dateEnd) {
                    var dateTemp = dateBegin;
                    dateBegin = dateEnd;
                    dateEnd = dateTemp;
                }
                while (dateEnd >= dateBegin) {
                    if (!list.Contains(dateBegin)) {
                        list.Add(dateBegin);
                    }
                    dateBegin = dateBegin.AddDays(1);
                }
                return list;
            }
        }
    }
}
