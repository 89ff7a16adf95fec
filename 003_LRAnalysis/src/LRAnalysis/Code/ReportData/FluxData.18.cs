/*
 * Computes traffic figures for a date range. It builds a Context for each index from 0 to 9,
 * fetches that context's FluxTime list through FluxHelpers.GetFluxTime with lsj 1 and module 0,
 * and stores each non-null list under its index. The bounce rate reads only the list under index
 * 0. The visitor and stay-time figures line up all stored lists position by position and take the
 * length of list 0 as the number of visitors. No state is shared between calls.
 */
using LRAnalysis.Code.Bean;
using LRAnalysis.Code.Core;
using LRAnalysis.Code.Db;
using System;
using System.Collections.Generic;
using System.Linq;

namespace LRAnalysis.Code.ReportData
{
    public partial class FluxData
    {
        /// <summary>
        /// 跳失率
        /// </summary>
        /// <param name="itemtype"></param>
        /// <param name="dataOption"></param>
        /// <param name="startDate"></param>
        /// <param name="endtDate"></param>
        /// <param name="url"></param>
        /// <returns></returns>
        public double tsldata(int itemtype, DataOption dataOption, int startDate, int endtDate, string url = null)
        {

            Context context;

            var lsj = 1;
            var module = 0;

            //跳失次数
            int cpvJump;

            //访客次数数
            int visitorcount;


            Dictionary<int, List<FluxTime>> validvisit = new Dictionary<int, List<FluxTime>>();


            // Later code indexes the dictionary by keys 0 up to Count - 1, so key 0 must be
            // present and the keys stay contiguous only if no earlier index returns null while a
            // later one does.
            for (int i = 0; i < 10; i++)
            {
                context = Context.GetContext(itemtype, dataOption, startDate, endtDate, i);
                if (FluxHelpers.GetFluxTime(context, url, lsj, module) != null)
                    validvisit.Add(i, FluxHelpers.GetFluxTime(context, url, lsj, module));
            }


            // This is the jump count per entry of list 0 as a percentage, rounded to two places: 3
            // jumps over 8 entries gives 37.5; an empty list returns 0.
            cpvJump = validvisit[0].Sum(m => m.cpvJump);
            visitorcount = validvisit[0].Count;
            if (visitorcount != 0)
                return Math.Round(cpvJump / (double)visitorcount * 100, 2);
            return 0;
        }


        /// <summary>
        /// Visitors
        /// </summary>
        /// <param name="itemtype"></param>
        /// <param name="dataOption"></param>
        /// <param name="startDate"></param>
        /// <param name="endtDate"></param>
        /// <param name="url"></param>
        /// <returns></returns>
        public double FluxVisitors(int itemtype, DataOption dataOption, int startDate, int endtDate, string url = null)
        {

            Context context;

            var lsj = 1;
            var module = 0;

            int cpvCount;

            Dictionary<int, List<FluxTime>> validvisit = new Dictionary<int, List<FluxTime>>();
            Dictionary<int, FluxTime> validvisit2 = new Dictionary<int, FluxTime>();

            for (int i = 0; i < 10; i++)
            {
                context = Context.GetContext(itemtype, dataOption, startDate, endtDate, i);
                if (FluxHelpers.GetFluxTime(context, url, lsj, module) != null)
                    validvisit.Add(i, FluxHelpers.GetFluxTime(context, url, lsj, module));
            }
            int visitorcount = validvisit[0].Count;
            // Each position i sums cpvCount across every stored list, so each list needs at least
            // as many entries as list 0; lists [3,2] and [1,4] give totals 4 and 6, and the method
            // returns 10.
            for (int i = 0; i < visitorcount; i++)
            {
                var Total = 0;
                for (int j = 0; j < validvisit.Count; j++)
                {
                    if (validvisit[j][i].cpvCount != 0)
                        Total += validvisit[j][i].cpvCount;
                }
                validvisit2.Add(i, new FluxTime { cpvCount = Total });
            }
            cpvCount = validvisit2.Sum(m => m.Value.cpvCount);
            return cpvCount;
        }


        /*平均停留时间*/
        public double FluxStaytime(int itemtype, DataOption dataOption, int startDate, int endtDate, string url = null)
        {
            Context context;
            int lsj = 1;
            int module = 0;
            int staytime;
            Dictionary<int, List<FluxTime>> validvisit = new Dictionary<int, List<FluxTime>>();
            Dictionary<int, FluxTime> validvisit2 = new Dictionary<int, FluxTime>();
            for (int i = 0; i < 10; i++)
            {
                context = Context.GetContext(itemtype, dataOption, startDate, endtDate, i);
                if (FluxHelpers.GetFluxTime(context, url, lsj, module) != null)
                    validvisit.Add(i, FluxHelpers.GetFluxTime(context, url, lsj, module));
            }
            int visitorcount = validvisit[0].Count;
            for (int i = 0; i < visitorcount; i++)
            {
                var Total = 0;
                for (int j = 0; j < validvisit.Count; j++)
                {
                    if (validvisit[j][i].staytime != 0)
                        Total += validvisit[j][i].staytime;
                }
                validvisit2.Add(i, new FluxTime { staytime = Total });
            }
            staytime = validvisit2.Sum(m => m.Value.staytime);
            visitorcount = validvisit2.Count;
            // This averages the per-position totals over the entries of list 0: staytimes [30,10]
            // and [20,0] give totals 50 and 10, so 60 / 2 = 30; with no entries the result is 0
            // rather than a division by zero.
            double result = (visitorcount == 0) ? 0 : staytime / (double)visitorcount;
            return QCDatas.ToDouble(result, 1);
        }


    }
}
