/*
 * Reads per-day customer service quality metrics from a SQLite table for a date range and returns
 * them as a JSON array, and also drives a day-by-day sync over a date range.
 * GetBaiduQualityDayJSON first creates one zero-filled entry per calendar day, so days without
 * rows still appear in the output. It then adds each row's metrics into the entry for that row's
 * day and serializes the entries in day order. StartSyncBaiduQualityAccountData expands its range
 * into single days and calls SyncBaiduQualityAccountData for each one, checking the worker for
 * cancellation before every day.
 */
using CymeRia.baidu.reportform;
using CymeRia.baidu.reportform.dto;
using Net.HtmlUI;
using Newtonsoft.Json;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using System.Web;
using System.Windows.Forms;

namespace CymeRia.Code.ReportData
{
    /// <summary>
    /// 客服质检
    /// </summary>
    public partial class BaiduQuality
    {
        #region 百度端数据 ========================

        /// <summary>
        /// 获取百度端客服质检天数据
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string GetBaiduQualityDayJSON(DateTime dtStart, DateTime dtEnd, BackgroundWorker worker)
        {
            var s = new StringBuilder();
            // Both bounds are inclusive, and the dates are passed as DbType.Date parameters rather
            // than written into the SQL text.
            s.Append("select * from BaiduQualityDay where 日期 >= @dtStart and 日期 <= @dtEnd");

            var param = new System.Data.SQLite.SQLiteParameter[]{
                        new System.Data.SQLite.SQLiteParameter("@dtStart",System.Data.DbType.Date),
                        new System.Data.SQLite.SQLiteParameter("@dtEnd",System.Data.DbType.Date)
                    };
            param[0].Value = dtStart;
            param[1].Value = dtEnd;

            // The do-while body runs at least once, so even when dtEnd is earlier than dtStart the
            // result holds one entry for dtStart. For example, a range from the 1st to the 3rd
            // pre-fills keys for the 1st, 2nd and 3rd.
            var dic = new Dictionary<DateTime, BaiduQualityDay>();
            int i = 0;
            do
            {
                dic.Add(dtStart.AddDays(i), new BaiduQualityDay()
                {
                    dtDay = dtStart.AddDays(i),
                    AcceptCount = 0,
                    AcceptTime = 0,
                    ArriveCount = 0,
                    ArriveTime = 0,
                    ChatTime = 0,
                    CustomerRejectCount = 0,
                    CustomerRejectTime = 0,
                    FirstResponseCount = 0,
                    FirstResponseTime = 0,
                    RejectCount = 0,
                    RejectTime = 0,
                    ResponseCount = 0,
                    ResponseTime = 0,
                    ChatCount = 0
                });
                i++;
            } while (dtStart.AddDays(i) <= dtEnd);

            try
            {
                using (var conn = new System.Data.SQLite.SQLiteConnection(BaiduReportFormConfig.BaiduQualityData))
                {
                    ReportDataDBHelper.CheckTableExists(conn);
                    using (var cmd = new System.Data.SQLite.SQLiteCommand(conn))
                    {
                        cmd.CommandText = s.ToString();
                        cmd.CommandType = System.Data.CommandType.Text;
                        foreach (var p in param)
                        {
                            cmd.Parameters.Add(p);
                        }
                        using (var dr = (System.Data.SQLite.SQLiteDataReader)cmd.ExecuteReader())
                        {
                            while (dr.Read())
                            {
                                // A failed TryParse leaves the out value at 0, so a NULL column
                                // (whose ToString is empty) or non-numeric text adds nothing to
                                // the totals.
                                decimal tmpAcceptCount = 0;
                                decimal.TryParse(dr["接入量"].ToString(), out tmpAcceptCount);

                                decimal tmpAcceptTime = 0;
                                decimal.TryParse(dr["接入时长"].ToString(), out tmpAcceptTime);

                                decimal tmpArriveCount = 0;
                                decimal.TryParse(dr["到达量"].ToString(), out tmpArriveCount);

                                decimal tmpArriveTime = 0;
                                decimal.TryParse(dr["到达时间"].ToString(), out tmpArriveTime);

                                decimal tmpChatTime = 0;
                                decimal.TryParse(dr["会话时长"].ToString(), out tmpChatTime);

                                decimal tmpCustomerRejectCount = 0;
                                decimal.TryParse(dr["用户拒绝量"].ToString(), out tmpCustomerRejectCount);

                                decimal tmpCustomerRejectTime = 0;
                                decimal.TryParse(dr["用户拒绝时长"].ToString(), out tmpCustomerRejectTime);

                                decimal tmpFirstResponseCount = 0;
                                decimal.TryParse(dr["首次响应量"].ToString(), out tmpFirstResponseCount);

                                decimal tmpFirstResponseTime = 0;
                                decimal.TryParse(dr["首次响应时长"].ToString(), out tmpFirstResponseTime);

                                decimal tmpRejectCount = 0;
                                decimal.TryParse(dr["拒绝量"].ToString(), out tmpRejectCount);

                                decimal tmpRejectTime = 0;
                                decimal.TryParse(dr["拒绝时长"].ToString(), out tmpRejectTime);

                                decimal tmpResponseCount = 0;
                                decimal.TryParse(dr["响应量"].ToString(), out tmpResponseCount);

                                decimal tmpResponseTime = 0;
                                decimal.TryParse(dr["响应时长"].ToString(), out tmpResponseTime);

                                // The chat count is parsed as an int, so text such as "3.0" fails
                                // to parse and counts as 0, unlike the decimal metrics above.
                                int tmpChatCount = 0;
                                int.TryParse(dr["会话量"].ToString(), out tmpChatCount);

                                // A row whose date is empty or unparseable keeps DateTime.MinValue
                                // and is skipped by the check below, so its metrics are dropped.
                                var tmpDateText = dr["日期"].ToString();
                                DateTime tmpDate = DateTime.MinValue;
                                if (tmpDateText.Length > 0)
                                {
                                    DateTime.TryParse(tmpDateText, out tmpDate);
                                }
                                if (tmpDate == DateTime.MinValue)
                                {
                                    continue;
                                }

                                // Cutting the time off lets several rows from the same day add
                                // into one entry; rows at 09:00 and 15:00 with 接入量 3 and 5 give an
                                // AcceptCount of 8.
                                var tmpDay = new DateTime(tmpDate.Year, tmpDate.Month, tmpDate.Day, 0, 0, 0);
                                if (dic.ContainsKey(tmpDay))
                                {
                                    var tmpBaiduQualityDay = dic[tmpDay];
                                    tmpBaiduQualityDay.AcceptCount += tmpAcceptCount;
                                    tmpBaiduQualityDay.AcceptTime += tmpAcceptTime;
                                    tmpBaiduQualityDay.ArriveCount += tmpArriveCount;
                                    tmpBaiduQualityDay.ArriveTime += tmpArriveTime;
                                    tmpBaiduQualityDay.ChatTime += tmpChatTime;
                                    tmpBaiduQualityDay.CustomerRejectCount += tmpCustomerRejectCount;
                                    tmpBaiduQualityDay.CustomerRejectTime += tmpCustomerRejectTime;
                                    tmpBaiduQualityDay.FirstResponseCount += tmpFirstResponseCount;
                                    tmpBaiduQualityDay.FirstResponseTime += tmpFirstResponseTime;
                                    tmpBaiduQualityDay.RejectCount += tmpRejectCount;
                                    tmpBaiduQualityDay.RejectTime += tmpRejectTime;
                                    tmpBaiduQualityDay.ResponseCount += tmpResponseCount;
                                    tmpBaiduQualityDay.ResponseTime += tmpResponseTime;
                                    tmpBaiduQualityDay.ChatCount += tmpChatCount;
                                }
                                else
                                {
                                    // This branch runs only for a day that was not pre-filled, for
                                    // example a key mismatch caused by the time of day on dtStart;
                                    // the new entry starts from this row's values.
                                    dic.Add(tmpDay, new BaiduQualityDay()
                                    {
                                        dtDay = tmpDay,
                                        AcceptCount = tmpAcceptCount,
                                        AcceptTime = tmpAcceptTime,
                                        ArriveCount = tmpArriveCount,
                                        ArriveTime = tmpArriveTime,
                                        ChatTime = tmpChatTime,
                                        CustomerRejectCount = tmpCustomerRejectCount,
                                        CustomerRejectTime = tmpCustomerRejectTime,
                                        FirstResponseCount = tmpFirstResponseCount,
                                        FirstResponseTime = tmpFirstResponseTime,
                                        RejectCount = tmpRejectCount,
                                        RejectTime = tmpRejectTime,
                                        ResponseCount = tmpResponseCount,
                                        ResponseTime = tmpResponseTime,
                                        ChatCount = tmpChatCount
                                    });
                                }
                            }
                            dr.Close();
                        }
                    }
                    // This call is reached only when the query succeeds; on an exception the using
                    // block still disposes the connection.
                    ReportDataDBHelper.CloseDBConnection(conn);
                }
            }
            catch (Exception exp)
            {
                // Errors are shown in a message box instead of being rethrown, so the method still
                // returns whatever was collected, possibly only the zero-filled days.
                MessageBox.Show($"获取百度端客服质检天数据出错 \r\n {exp.ToString()}");
            }
            // Dictionary order is not guaranteed, so the entries are sorted by day before
            // serialization; each element comes from that entry's ToJsonString.
            var d = dic.Values.ToList().OrderBy(p => p.dtDay).ToList();
            var json = string.Join(",", d.Select(p => p.ToJsonString()));
            // Because at least one day is always pre-filled, the array is never empty.
            var rt = $"[{ json }]";
            return rt;

        }



        /// <summary>
        /// 同步百度端客服质检天数据
        /// </summary>
        /// <param name="dtStart"></param>
        /// <param name="dtEnd"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void StartSyncBaiduQualityAccountData(DateTime dtStart, DateTime dtEnd, BackgroundWorker worker)
        {
            var l = new List<DateTime>();
            // The loop bound uses the fractional TotalDays; a start at 00:00 and an end at 12:00
            // the next day gives 1.5, so i takes the values 0 and 1 and two days are produced.
            // When dtEnd is before dtStart, TotalDays is negative and the list is empty.
            Func<DateTime, DateTime, List<DateTime>> fun = new Func<DateTime, DateTime, List<DateTime>>((d, e) => {
                var el = new List<DateTime>();
                for (var i = 0; i <= (e - d).TotalDays; i++)
                {
                    el.Add(d.AddDays(i));
                }
                return el;
            });
            // Each listed day keeps dtStart's time of day, because it is built with AddDays from
            // dtStart.
            l = fun(dtStart, dtEnd);
            foreach (var item in l)
            {
                // Cancellation is checked only between days, so a day whose sync has already
                // started runs to the end before the request is seen.
                var cancel = worker.CancellationPending;
                if (cancel)
                {
                    // Returning here leaves every later day in the list unsynced.
                    return;
                }
                // The days are synced one at a time, in ascending order, on the worker's thread.
                SyncBaiduQualityAccountData(item, worker);
            }
        }



        #endregion
    }
}
