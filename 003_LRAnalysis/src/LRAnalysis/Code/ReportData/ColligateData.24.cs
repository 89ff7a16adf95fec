/*
 * Holds two nested helpers for ColligateData: one selects integrated area-day records by date and
 * area, and the other turns an integrated time record into a single string. The filter compares
 * each record with Context.item and with the area at position Index of Context.aut.listOrder. The
 * row builder joins text fetched by numeric id with the record's counts and its turn-effect pairs.
 */
using System;
using System.Linq;

namespace LRAnalysis.Code.ReportData
{
    public partial class ColligateData
    {
        /// <summary>
        /// Index and Context must be set before either test runs, and Index must lie within
        /// listOrder.
        /// </summary>
        private sealed class AreaDayFilter
        {
            public int Index;
            public ColligateData.dj Context;

            internal bool IsMatchingDay(ColligateData.IntegratedAreaDay p)
            {
                return p.sdate == Context.item && p.area == Context.aut.listOrder[Index].area;
            }

            /// <summary>
            /// Applies exactly the same test as IsMatchingDay.
            /// </summary>
            internal bool IsMatchingDayAlternate(ColligateData.IntegratedAreaDay p)
            {
                return p.sdate == Context.item && p.area == Context.aut.listOrder[Index].area;
            }
        }

        private sealed class TimeRowBuilder
        {
            /// <summary>
            /// Must be assigned before BuildRow, which calls it on the record's sdate.
            /// </summary>
            public Func<int, string> GetTimeName;

            internal string BuildRow(ColligateData.IntegratedTime p)
            {
                return string.Concat(new string[]
                {
                    DecodeString(129980),
                    GetTimeName(p.sdate),
                    DecodeString(129246),
                    p.visitorcount.ToString(),
                    DecodeString(129288),
                    p.talkcount.ToString(),
                    DecodeString(130892),
                    p.cpv.ToString(),
                    DecodeString(130916),
                    p.requestcount.ToString(),
                    DecodeString(129570),
                    p.invitecount.ToString(),
                    DecodeString(130958),
                    p.successcount.ToString(),
                    DecodeString(131026),
                    p.listCid.Distinct().ToList().Count.ToString(),
                    DecodeString(129530),
                    string.Join(DecodeString(3692), p.turneffect.Select(k => string.Concat(new string[]
                    {
                        DecodeString(29350),
                        k.Key.ToString(),
                        DecodeString(6172),
                        k.Value.ToString(),
                        DecodeString(8818)
                    }))),
                    DecodeString(129560)
                });
            }

            internal static string DecodeString(int id)
            {
                return StringResources.StringLookup.ol99ukmDA(id);
            }
        }
    }
}
