/*
 * Syncs area data for a date range on a background worker, one SyncBaiduQualityAreaData call per
 * date from DateRangeCache, stopping early if cancellation is requested.
 */
using LRAnalysis.Code.Utils;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SQLite;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace LRAnalysis.Code.ReportData
{
    public partial class BaiduQuality
    {
        /// <summary>
        /// 开始同步百度优化质量度地域数据
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void StartSyncBaiduQualityAreaData(DateTime dtStart, DateTime dtEnd, BackgroundWorker worker)
        {
            // An empty list means nothing is synced.
            List<DateTime> dates = DateRangeCache.Instance.GetMonthDatesForAreaReport(dtStart, dtEnd);
            foreach (DateTime date in dates)
            {
                // Checked only between dates, so a date already being synced runs to completion;
                // later dates are skipped.
                if (worker.CancellationPending)
                {
                    return;
                }
                SyncBaiduQualityAreaData(date, worker);
            }
        }
    }
}
