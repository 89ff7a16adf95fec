/*
 * Defines five private row classes that hold per-key visitor tallies, plus two static helpers.
 * Each class has a key string (a source, domain or area). The three "Day" variants also carry a
 * date, so their rows are per key and per date rather than per key alone. Every row holds a
 * visitor count, two string lists, two counters and a stay time, each behind a plain get/set
 * property. GetStayTime reads the stay time from an object that must be a FluxData.FluxTime.
 * IsNotAfter is an inclusive date comparison.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Runtime.CompilerServices;

namespace LRAnalysis.Code.ReportData
{
    public partial class FluxData
    {
        /// <summary>
        /// 来源时长
        /// </summary>
        private class SourceVisitorsDay
        {
            //修饰符和类型都为私有的，属性为字段提供安全保障
            private DateTime _sdate;
            /// <summary>
            /// Together with _sdate this forms the natural key of a per-day source row. Nothing in
            /// this class stops two rows from sharing the same source and date, so any grouping
            /// must be done by the caller.
            /// </summary>
            private string _source;
            /// <summary>
            /// Stored apart from the two lists and never recalculated from them. If a caller only
            /// appends to listCid or listIP, this value does not change, and the caller must keep
            /// it in step.
            /// </summary>
            private int _visitorcount;
            /// <summary>
            /// Starts as null because no constructor or initializer assigns it. A caller must store
            /// a List&lt;string&gt; here before calling Add. The getter returns the stored
            /// reference itself, so changes made through it change this row.
            /// </summary>
            private List<string> _listCid;
            /// <summary>
            /// Follows the same rule as _listCid: it is null until assigned and shared by
            /// reference. Nothing here removes duplicates, so the same value added twice is counted
            /// twice in Count.
            /// </summary>
            private List<string> _listIP;
            /// <summary>
            /// Plain int counter with no bounds check. In C#'s default unchecked context,
            /// incrementing past int.MaxValue wraps to a negative number instead of throwing.
            /// </summary>
            private int _cpvCount;
            /// <summary>
            /// Updated only through its setter, and no code here relates it to _cpvCount. Any ratio
            /// built from the two must handle a zero _cpvCount before dividing.
            /// </summary>
            private int _cpvJump;
            /// <summary>
            /// An int total whose unit is not fixed in this file. Adding many large stay times can
            /// overflow it in the same way as the counters.
            /// </summary>
            private int _staytime;

            /// <summary>
            /// If never set, this reads as DateTime.MinValue. It keeps any time-of-day part it is
            /// given, so two values on the same calendar day but at different times count as
            /// different keys unless the caller truncates them first.
            /// </summary>
            public DateTime sdate
            {
                // NoInlining stops the JIT from inlining this accessor, so every read is a real
                // method call. The value returned is still just the backing field.
                [MethodImpl(MethodImplOptions.NoInlining)]
                get {
                    return _sdate;
                }
                [MethodImpl(MethodImplOptions.NoInlining)]
                set {
                    _sdate = value;
                }
            }

            /// <summary>
            /// Any string, including null or empty, is accepted unchanged. Two rows with keys
            /// differing only in letter case are different keys under ordinal string comparison.
            /// </summary>
            public string source
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get {
                    return _source;
                }
                [MethodImpl(MethodImplOptions.NoInlining)]
                set {
                    _source = value;
                }
            }

            public int visitorcount
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get {
                    return _visitorcount;
                }
                [MethodImpl(MethodImplOptions.NoInlining)]
                set {
                    _visitorcount = value;
                }
            }

            /// <summary>
            /// The setter replaces the stored reference and does not copy the list. Two rows given
            /// the same List&lt;string&gt; will both see every later Add.
            /// </summary>
            public List<string> listCid
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get {
                    return _listCid;
                }
                [MethodImpl(MethodImplOptions.NoInlining)]
                set {
                    _listCid = value;
                }
            }

            public List<string> listIP
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get {
                    return _listIP;
                }
                [MethodImpl(MethodImplOptions.NoInlining)]
                set {
                    _listIP = value;
                }
            }

            public int cpvCount
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get {
                    return _cpvCount;
                }
                [MethodImpl(MethodImplOptions.NoInlining)]
                set {
                    _cpvCount = value;
                }
            }

            public int cpvJump
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get {
                    return _cpvJump;
                }
                [MethodImpl(MethodImplOptions.NoInlining)]
                set {
                    _cpvJump = value;
                }
            }

            public int staytime
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get {
                    return _staytime;
                }
                [MethodImpl(MethodImplOptions.NoInlining)]
                set {
                    _staytime = value;
                }
            }
        }

        /// <summary>
        /// 来源信息
        /// </summary>
        private class SourceVisitors
        {
            //修饰符和类型都为私有的，属性为字段提供安全保障
            private string _source;
            /// <summary>
            /// Same tallies as SourceVisitorsDay but without a date, so one row here covers a
            /// source over the whole period it is filled for. Its counters start at zero and are
            /// not linked to any per-day rows.
            /// </summary>
            private int _visitorcount;
            /// <summary>
            /// Null until assigned, like every list field in these classes. Code that merges
            /// per-day rows into this row must create it first.
            /// </summary>
            private List<string> _listCid;
            private List<string> _listIP;
            private int _cpvCount;
            private int _cpvJump;
            private int _staytime;

            /// <summary>
            /// This string is the only key of the row. Nothing here trims or normalizes it.
            /// </summary>
            public string source
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get {
                    return _source;
                }
                [MethodImpl(MethodImplOptions.NoInlining)]
                set {
                    _source = value;
                }
            }

            public int visitorcount
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get {
                    return _visitorcount;
                }
                [MethodImpl(MethodImplOptions.NoInlining)]
                set {
                    _visitorcount = value;
                }
            }

            public List<string> listCid
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get {
                    return _listCid;
                }
                [MethodImpl(MethodImplOptions.NoInlining)]
                set {
                    _listCid = value;
                }
            }

            public List<string> listIP
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get {
                    return _listIP;
                }
                [MethodImpl(MethodImplOptions.NoInlining)]
                set {
                    _listIP = value;
                }
            }

            public int cpvCount
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get {
                    return _cpvCount;
                }
                [MethodImpl(MethodImplOptions.NoInlining)]
                set {
                    _cpvCount = value;
                }
            }

            public int cpvJump
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get {
                    return _cpvJump;
                }
                [MethodImpl(MethodImplOptions.NoInlining)]
                set {
                    _cpvJump = value;
                }
            }

            public int staytime
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get {
                    return _staytime;
                }
                [MethodImpl(MethodImplOptions.NoInlining)]
                set {
                    _staytime = value;
                }
            }
        }

        /// <summary>
        /// 域名时长
        /// </summary>
        private class DomainVisitorsDay
        {
            //修饰符和类型都为私有的，属性为字段提供安全保障
            private DateTime _sdate;
            /// <summary>
            /// With _sdate this keys a per-day domain row. It has the same fields and the same
            /// unvalidated setters as the per-day source row, so the same caller-side rules apply.
            /// </summary>
            private string _domain;
            /// <summary>
            /// Independent of listCid and listIP. For example, setting it to 3 while listIP holds 2
            /// entries is accepted as is.
            /// </summary>
            private int _visitorcount;
            private List<string> _listCid;
            private List<string> _listIP;
            private int _cpvCount;
            private int _cpvJump;
            private int _staytime;

            /// <summary>
            /// Compared in ticks by DateTime equality, so a time-of-day part makes otherwise
            /// same-day values unequal.
            /// </summary>
            public DateTime sdate
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get {
                    return _sdate;
                }
                [MethodImpl(MethodImplOptions.NoInlining)]
                set {
                    _sdate = value;
                }
            }

            public string domain
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get {
                    return _domain;
                }
                [MethodImpl(MethodImplOptions.NoInlining)]
                set {
                    _domain = value;
                }
            }

            public int visitorcount
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get {
                    return _visitorcount;
                }
                [MethodImpl(MethodImplOptions.NoInlining)]
                set {
                    _visitorcount = value;
                }
            }

            public List<string> listCid
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get {
                    return _listCid;
                }
                [MethodImpl(MethodImplOptions.NoInlining)]
                set {
                    _listCid = value;
                }
            }

            public List<string> listIP
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get {
                    return _listIP;
                }
                [MethodImpl(MethodImplOptions.NoInlining)]
                set {
                    _listIP = value;
                }
            }

            public int cpvCount
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get {
                    return _cpvCount;
                }
                [MethodImpl(MethodImplOptions.NoInlining)]
                set {
                    _cpvCount = value;
                }
            }

            public int cpvJump
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get {
                    return _cpvJump;
                }
                [MethodImpl(MethodImplOptions.NoInlining)]
                set {
                    _cpvJump = value;
                }
            }

            public int staytime
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get {
                    return _staytime;
                }
                [MethodImpl(MethodImplOptions.NoInlining)]
                set {
                    _staytime = value;
                }
            }
        }

        /// <summary>
        /// 域名信息
        /// </summary>
        private class DomainVisitors
        {
            //修饰符和类型都为私有的，属性为字段提供安全保障
            private string _domain;
            /// <summary>
            /// Domain key for the undated domain totals. It is stored exactly as set, with no check
            /// for null or empty text.
            /// </summary>
            private int _visitorcount;
            /// <summary>
            /// Starts at zero and is changed only through its setter.
            /// </summary>
            private List<string> _listCid;
            /// <summary>
            /// Null until a list is assigned, so adding to it without first setting it throws
            /// NullReferenceException.
            /// </summary>
            private List<string> _listIP;
            private int _cpvCount;
            private int _cpvJump;
            private int _staytime;

            public string domain
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get {
                    return _domain;
                }
                [MethodImpl(MethodImplOptions.NoInlining)]
                set {
                    _domain = value;
                }
            }

            public int visitorcount
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get {
                    return _visitorcount;
                }
                [MethodImpl(MethodImplOptions.NoInlining)]
                set {
                    _visitorcount = value;
                }
            }

            public List<string> listCid
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get {
                    return _listCid;
                }
                [MethodImpl(MethodImplOptions.NoInlining)]
                set {
                    _listCid = value;
                }
            }

            public List<string> listIP
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get {
                    return _listIP;
                }
                [MethodImpl(MethodImplOptions.NoInlining)]
                set {
                    _listIP = value;
                }
            }

            public int cpvCount
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get {
                    return _cpvCount;
                }
                [MethodImpl(MethodImplOptions.NoInlining)]
                set {
                    _cpvCount = value;
                }
            }

            public int cpvJump
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get {
                    return _cpvJump;
                }
                [MethodImpl(MethodImplOptions.NoInlining)]
                set {
                    _cpvJump = value;
                }
            }

            public int staytime
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get {
                    return _staytime;
                }
                [MethodImpl(MethodImplOptions.NoInlining)]
                set {
                    _staytime = value;
                }
            }
        }

        /// <summary>
        /// 地区时长
        /// </summary>
        private class AreaVisitorsDay
        {
            //修饰符和类型都为私有的，属性为字段提供安全保障
            private DateTime _sdate;
            /// <summary>
            /// With _sdate this keys a per-day area row. There is no undated area class in this
            /// file, unlike for sources and domains.
            /// </summary>
            private string _area;
            /// <summary>
            /// A plain counter, not derived from the lists below.
            /// </summary>
            private int _visitorcount;
            /// <summary>
            /// Null until assigned and shared by reference through its property.
            /// </summary>
            private List<string> _listCid;
            private List<string> _listIP;
            private int _cpvCount;
            private int _cpvJump;
            private int _staytime;

            /// <summary>
            /// DateTime.MinValue until set. The caller chooses whether to store a date with or
            /// without a time of day.
            /// </summary>
            public DateTime sdate
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get {
                    return _sdate;
                }
                [MethodImpl(MethodImplOptions.NoInlining)]
                set {
                    _sdate = value;
                }
            }

            public string area
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get {
                    return _area;
                }
                [MethodImpl(MethodImplOptions.NoInlining)]
                set {
                    _area = value;
                }
            }

            public int visitorcount
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get {
                    return _visitorcount;
                }
                [MethodImpl(MethodImplOptions.NoInlining)]
                set {
                    _visitorcount = value;
                }
            }

            public List<string> listCid
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get {
                    return _listCid;
                }
                [MethodImpl(MethodImplOptions.NoInlining)]
                set {
                    _listCid = value;
                }
            }

            public List<string> listIP
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get {
                    return _listIP;
                }
                [MethodImpl(MethodImplOptions.NoInlining)]
                set {
                    _listIP = value;
                }
            }

            public int cpvCount
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get {
                    return _cpvCount;
                }
                [MethodImpl(MethodImplOptions.NoInlining)]
                set {
                    _cpvCount = value;
                }
            }

            public int cpvJump
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get {
                    return _cpvJump;
                }
                [MethodImpl(MethodImplOptions.NoInlining)]
                set {
                    _cpvJump = value;
                }
            }

            public int staytime
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get {
                    return _staytime;
                }
                [MethodImpl(MethodImplOptions.NoInlining)]
                set {
                    _staytime = value;
                }
            }
        }

        /// <summary>
        /// Casts d to FluxData.FluxTime and returns its staytime. If d is not a FluxTime, the cast
        /// throws InvalidCastException. If d is null, accessing staytime throws
        /// NullReferenceException whether FluxTime is a class or a struct. No default value is ever
        /// returned.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetStayTime(object d)
        {
            return ((FluxData.FluxTime)d).staytime;
        }

        /// <summary>
        /// Returns true when d is earlier than or equal to e, so the bound is inclusive: equal
        /// values give true, and d one tick later than e gives false. DateTime comparison looks
        /// only at Ticks and ignores Kind, so a local value and a UTC value with the same ticks
        /// count as equal even though they mean different instants.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsNotAfter(System.DateTime d, System.DateTime e)
        {
            return d <= e;
        }
    }
}
