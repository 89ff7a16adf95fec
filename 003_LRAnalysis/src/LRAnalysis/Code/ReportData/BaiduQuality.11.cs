/*
 * Syncs Baidu quality operator first-login provider data one month at a time, walking the
 * month-start dates from RiskCalc in order and stopping early when the background worker is asked
 * to cancel.
 */
using System;
using System.Data.SQLite;
using System.ComponentModel;
using System.Windows.Forms;

namespace LRAnalysis.Code.ReportData
{
    /// <summary>
    /// 百度质检
    /// </summary>
    public partial class BaiduQuality
    {
        /// <summary>
        /// 同步百度小流运营商首登数据提供方
        /// </summary>
        /// <param name="dtStart"></param>
        /// <param name="dtEnd"></param>
        /// <param name="worker"></param>
        public void StartSyncBaiduQualityOperatorFirstData(DateTime dtStart, DateTime dtEnd, BackgroundWorker worker)
        {
            // 遍历开始时间和结束之间的每一个月第一天
            var lstDate = RiskCalc.GetMonthFirstDayBetween(dtStart, dtEnd);
            foreach (var month in lstDate)
            {
                // Cancellation is checked only between months, so a month already being synced
                // runs to completion before the loop stops.
                if (worker.CancellationPending)
                {
                    // Months synced before cancellation are kept. The remaining months are simply
                    // skipped.
                    return;
                }
                SyncBaiduQualityOperatorFirstData(month, worker);
            }
        }


    }
}
