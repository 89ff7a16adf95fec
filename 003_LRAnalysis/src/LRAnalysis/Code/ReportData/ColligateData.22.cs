/*
 * Summarises visitor records into one ColligateChart per hour or per day, chosen by
 * DbQuery.SummaryType, computing the counts for each bucket and a per-bucket map from the
 * GroupForeach overload that takes the group and DynamicColumns.
 */
using LRAnalysis.Code.ReportModel;
using LRAnalysis.Code.Visit;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace LRAnalysis.Code.ReportData
{
    public partial class ColligateData
    {
        /// <summary>
        /// An empty list gives an empty result; buckets keep the order in which their keys first
        /// appear in the input.
        /// </summary>
        public static List<ColligateChart> GroupForeach(List<Visitors> dic, List<DynamicCol> DynamicColumns)
        {
            switch (DbQuery.SummaryType)
            {
                // Hour keys drop the minutes, so 14:35 on any date becomes "14:00", and records
                // from different days share that bucket.
                case 0:
                    return dic.GroupBy(m => m.dateTime.ToString("HH:00"))
                        .Select(att => new
                        {
                            hour = att.Key,
                            viewNum = att.Count(),
                            visitorNum = att.Distinct(new VisitorCidComparer()).Count(),
                            visitNum = att.Sum(p => p.count),
                            bounceRate = att.ToList().FindAll(b => b.count == 1).Count(),
                            enterNum = att.ToList().FindAll(e => e.isEnter == true).Count(),
                            outNum = att.ToList().FindAll(o => o.isOut == true).Count(),
                            map = GroupForeach(att, DynamicColumns)
                        }).Select(k => new ColligateChart(k.hour, k.viewNum, k.visitorNum, k.visitNum, k.bounceRate, k.enterNum, k.outNum, k.map)).ToList();
                // Any SummaryType other than 0 buckets by calendar day, such as "2024-03-05".
                default:
                    return dic.GroupBy(m => m.dateTime.ToString("yyyy-MM-dd"))
                        .Select(att => new
                        {
                            date = att.Key,
                            viewNum = att.Count(),
                            visitorNum = att.Distinct(new VisitorCidComparer()).Count(),
                            visitNum = att.Sum(p => p.count),
                            bounceRate = att.ToList().FindAll(b => b.count == 1).Count(),
                            enterNum = att.ToList().FindAll(e => e.isEnter == true).Count(),
                            outNum = att.ToList().FindAll(o => o.isOut == true).Count(),
                            map = GroupForeach(att, DynamicColumns)
                        }).Select(k => new ColligateChart(k.date, k.viewNum, k.visitorNum, k.visitNum, k.bounceRate, k.enterNum, k.outNum, k.map)).ToList();
            }
        }
    }
}
