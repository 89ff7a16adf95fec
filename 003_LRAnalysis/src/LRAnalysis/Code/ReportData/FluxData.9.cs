/*
 * Synchronises stored site-visit statistics one day at a time over a date range, and turns an area
 * value into a level label. StartSyncDomainVisitorsData gets the list of dates from
 * LRFunctions.GetDateList and calls SyncDomainVisitorsData once per date, passing the worker
 * along. CheckAreaName is a separate helper.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.CodeDom.Compiler;
using System.Data.SQLite;
using System.Runtime.CompilerServices;
using LRAnalysis.Code.Linker;
using Newtonsoft.Json;

namespace LRAnalysis.Code.ReportData
{
   public partial class FluxData
    {
        /// <summary>
        /// 按日期同步站点访问统计数据
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void StartSyncDomainVisitorsData(DateTime dtStart,
            DateTime dtEnd, BackgroundWorker worker)
        {
            //获得所有日期

            List<DateTime> dtDates = LRFunctions.GetDateList(dtStart, dtEnd);

            // Cancellation is checked only before each date starts, so a day already syncing
            // finishes. A null worker means the whole range always runs.
            foreach (DateTime dt in dtDates)
            {
                if (worker != null)
                {
                    if (worker.CancellationPending)
                    {
                        return;
                    }

                }
                //同步数据库里面的站点访问统计数据
                SyncDomainVisitorsData(dt, worker);
            }

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string CheckAreaName(object strArea)
        {
            string rtnAreaName = "unknow";
            // ToString is used on the object, so any type is matched by its text form. Null or
            // "[]" gives "unknow".
            if (strArea == null || strArea.ToString() == "[]")
            {
                rtnAreaName = "unknow";
                return rtnAreaName;
            }

            // Matches are exact text comparisons, so element order matters: ["市","区"] matches none
            // of these and falls through to "unknow".
            bool isArea1 = strArea.ToString().Equals("[\"省\"]");
            if (isArea1)
            {
                rtnAreaName = "country";
                return rtnAreaName;
            }
            bool isArea2 = strArea.ToString().Equals("[\"市\"]");
            if (isArea2)
            {
                rtnAreaName = "province";
                return rtnAreaName;
            }
            bool isArea3 = strArea.ToString().Equals("[\"区\"]");
            if (isArea3)
            {
                rtnAreaName = "city";
                return rtnAreaName;
            }

            bool isArea4 = strArea.ToString().Equals("[\"区\",\"市\"]");
            if (isArea4)
            {
                rtnAreaName = "city";
                return rtnAreaName;
            }

            bool isArea5 = strArea.ToString().Equals("[\"区\",\"市\",\"省\"]");
            if (isArea5)
            {
                rtnAreaName = "unknow";
                return rtnAreaName;
            }

            // Any text not matched above, including the three-element case, ends as "unknow".
            return rtnAreaName;
        }

    }
}
