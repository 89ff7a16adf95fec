/*
 * Small holder classes that carry the values used by predicates and selectors in ColligateData's
 * report building. For sources, domains, departments and areas, a list scope holds an ordered
 * list, a date scope holds one date plus a link to that list scope, and a matcher adds an index
 * into the list. A matcher therefore only works once its date scope, the list scope and the list
 * itself are set, and its index lies inside the list. Other classes turn a visitor group into a
 * summary row, format a department as a text fragment, or filter by an id or by a last date.
 */
#region
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Web;
using LRAnalysis.Code.ReportModel;
using LRAnalysis.Properties;
using Newtonsoft.Json;
using NPOI.HSSF.UserModel;
using NPOI.HSSF.Util;
using NPOI.SS.UserModel;
#endregion

namespace LRAnalysis.Code.ReportData
{
    public partial class ColligateData
    {
        /// <summary>
        /// Holds the ordered source list; several SourceDateScope objects can point at the same
        /// instance.
        /// </summary>
        private sealed class SourceListScope
        {
            public List<IntegratedSource> listOrder;
        }

        private sealed class SourceDateScope
        {
            /// <summary>
            /// The day to match; compared with exact DateTime equality, so a differing time of day
            /// on either side gives no match.
            /// </summary>
            public DateTime item;
            public SourceListScope SourceScope;
        }

        private sealed class SourceDayMatcher
        {
            /// <summary>
            /// Index into SourceScope.listOrder; if it is outside the list when a match method
            /// runs, the list indexer throws ArgumentOutOfRangeException.
            /// </summary>
            public int DayIndex;
            public SourceDateScope DateScope;

            /// <summary>
            /// True only when the record falls on the scope's date and has the source of the list
            /// entry at DayIndex; for example, DayIndex 2 with item 1 March matches that date's
            /// records for the third source in the list.
            /// </summary>
            internal bool MatchesSourceDay(IntegratedSourceDay p)
            {
                return p.sdate == DateScope.item && p.source == DateScope.SourceScope.listOrder[DayIndex].source;
            }

            /// <summary>
            /// Applies the same date-and-source test as MatchesSourceDay.
            /// </summary>
            internal bool MatchesSourceDayFallback(IntegratedSourceDay p)
            {
                return p.sdate == DateScope.item && p.source == DateScope.SourceScope.listOrder[DayIndex].source;
            }
        }

        private sealed class VisitorGroupSummarizer
        {
            /// <summary>
            /// Column definitions that GroupForeach uses to build the per-group dictionary in the
            /// last field of the row.
            /// </summary>
            public List<DynamicCol> test;

            /// <summary>
            /// Builds one row per group key with these values: the total count, the count of items
            /// distinct under VisitorCidComparer, a sum from the helper selector, three filtered
            /// counts, and GroupForeach's dictionary. Each helper delegate is stored in a static
            /// field through ?? on first use, so later groups reuse it.
            /// </summary>
            internal KeyedSummaryRow<string, int, int, int, int, int, int, Dictionary<string, int>> SummarizeVisitorGroup(IGrouping<string, Visitors> g)
            {
                return new KeyedSummaryRow<string, int, int, int, int, int, int, Dictionary<string, int>>(
                    g.Key,
                    g.Count(),
                    g.Distinct(new VisitorCidComparer()).Count(),
                    g.Sum(ColligateHelpers.VisitorCountSelector ?? (ColligateHelpers.VisitorCountSelector = ColligateHelpers.Instance.GetVisitorIndex)),
                    g.ToList().FindAll(ColligateHelpers.VisitorFilterOne ?? (ColligateHelpers.VisitorFilterOne = ColligateHelpers.Instance.IsVisitorTypeOne)).Count,
                    g.ToList().FindAll(ColligateHelpers.VisitorFilterTwo ?? (ColligateHelpers.VisitorFilterTwo = ColligateHelpers.Instance.IsVisitorTypeTwo)).Count,
                    g.ToList().FindAll(ColligateHelpers.VisitorFilterThree ?? (ColligateHelpers.VisitorFilterThree = ColligateHelpers.Instance.IsVisitorActive)).Count,
                    GroupForeach(g, test));
            }
        }

        private sealed class DomainListScope
        {
            public List<IntegratedDomain> listOrder;
        }

        private sealed class DomainDateScope
        {
            public DateTime item;
            public DomainListScope DomainScope;
        }

        private sealed class DomainDayMatcher
        {
            /// <summary>
            /// Index into DomainScope.listOrder; it must be in range when a match method runs.
            /// </summary>
            public int DomainIndex;
            public DomainDateScope DomainDayScope;

            /// <summary>
            /// True only when the record's date equals the scope date and its domain equals that of
            /// the list entry at DomainIndex.
            /// </summary>
            internal bool MatchesDomainDay(IntegratedDomainDay p)
            {
                return p.sdate == DomainDayScope.item && p.domain == DomainDayScope.DomainScope.listOrder[DomainIndex].domain;
            }

            internal bool MatchesDomainDayFallback(IntegratedDomainDay p)
            {
                return p.sdate == DomainDayScope.item && p.domain == DomainDayScope.DomainScope.listOrder[DomainIndex].domain;
            }
        }

        private sealed class DepartmentFormatScope
        {
            /// <summary>
            /// Turns a department id into the name that FormatDepartment URL-encodes; it must be
            /// set before FormatDepartment runs.
            /// </summary>
            public Func<int, string> GetDepartmentName;
            public List<IntegratedDepartment> listOrder;

            /// <summary>
            /// Joins resource-lookup fragments with the department's name and counters in a fixed
            /// order. Each turneffect entry is wrapped as key and value between lookup fragments,
            /// and the entries are joined with a lookup separator. An empty turneffect leaves
            /// nothing between the surrounding fragments.
            /// </summary>
            internal string FormatDepartment(IntegratedDepartment p)
            {
                return string.Concat(new string[]
                {
                    StringResources.StringLookup.GetString(130858),
                    PublicClass.UrlEncode(GetDepartmentName(p.department)),
                    StringResources.StringLookup.GetString(129246),
                    p.visitorcount.ToString(),
                    StringResources.StringLookup.GetString(129288),
                    p.talkcount.ToString(),
                    StringResources.StringLookup.GetString(130892),
                    p.CostPerView.ToString(),
                    StringResources.StringLookup.GetString(130916),
                    p.requestcount.ToString(),
                    StringResources.StringLookup.GetString(129570),
                    p.invitecount.ToString(),
                    StringResources.StringLookup.GetString(130958),
                    p.successcount.ToString(),
                    StringResources.StringLookup.GetString(129530),
                    string.Join(StringResources.StringLookup.GetString(3692), p.turneffect.Select(k => string.Concat(new string[]
                    {
                        StringResources.StringLookup.GetString(29350),
                        k.Key.ToString(),
                        StringResources.StringLookup.GetString(6172),
                        k.Value.ToString(),
                        StringResources.StringLookup.GetString(8818)
                    }))),
                    StringResources.StringLookup.GetString(129560)
                });
            }
        }

        private sealed class DepartmentFilter
        {
            public int nDepartmentID;

            /// <summary>
            /// Selects the service-kind row whose id equals nDepartmentID.
            /// </summary>
            internal bool MatchesServerKind(OperatorsDS1.ServerkindRow p)
            {
                return p.id == nDepartmentID;
            }
        }

        private sealed class DepartmentDateScope
        {
            public DateTime item;
            public DepartmentFormatScope DepartmentScope;
        }

        private sealed class DepartmentDayMatcher
        {
            public int DepartmentIndex;
            public DepartmentDateScope DepartmentDayScope;

            /// <summary>
            /// True only when the record's date equals the scope date and its department equals
            /// that of the list entry at DepartmentIndex.
            /// </summary>
            internal bool MatchesDepartmentDay(IntegratedDepartmentDay p)
            {
                return p.sdate == DepartmentDayScope.item && p.department == DepartmentDayScope.DepartmentScope.listOrder[DepartmentIndex].department;
            }

            internal bool MatchesDepartmentDayFallback(IntegratedDepartmentDay p)
            {
                return p.sdate == DepartmentDayScope.item && p.department == DepartmentDayScope.DepartmentScope.listOrder[DepartmentIndex].department;
            }
        }

        private sealed class LastDateFilter
        {
            public DateTime dtLast;

            /// <summary>
            /// True only for the entry keyed exactly at dtLast that holds at least one string; an
            /// entry for that date with an empty list is rejected.
            /// </summary>
            internal bool HasRecordsOnLastDate(KeyValuePair<DateTime, List<string>> p)
            {
                return p.Key == dtLast && p.Value.Count > 0;
            }
        }

        private sealed class AreaListScope
        {
            public List<IntegratedArea> listOrder;
        }

        private sealed class AreaDateScope
        {
            /// <summary>
            /// The day used with the area list in AreaScope.
            /// </summary>
            public DateTime item;
            public AreaListScope AreaScope;
        }
    }
}
