/*
 * Builds per-day, per-table counts of operator error records from the history SQLite database and
 * collects them into a shared static list. ThreadGetOperatorInDataDay runs on a worker thread with
 * a tuple of start, end, BackgroundWorker and wait handle. It walks the range one calendar day at
 * a time, queries that day's rows and aggregates them under each name found in the
 * cashPaymentError field. After a normal finish or a logged exception it appends the completed
 * days to m_listOperatorInDay and signals the handle; on cancellation it signals without
 * appending. StartSyncOperatorInData separately hands each date from PublicClass.GetDateTimes to
 * SyncOperatorInData.
 */
using Net.HtmlUI.Sqlite;
using Newtonsoft.Json.Linq;
using NPOI.XSSF.UserModel;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SQLite;
using System.Linq;
using System.Text;
using System.Threading;

namespace LRAnalysis.Code.ReportData
{
    public partial class AllOperatorData
    {
        #region 缓存处理

        /// <summary>
        /// Shared sink for the thread's results; it is not created here, so it must be assigned
        /// before a thread reaches the append at the end of ThreadGetOperatorInDataDay.
        /// </summary>
        static List<OperatorInDay> m_listOperatorInDay;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]static void ThreadGetOperatorInDataDay(object obj)
        {
            // The argument must be exactly this tuple type; the cast runs outside the try block,
            // so a wrong type throws before Item4 can be signalled.
            Tuple<DateTime, DateTime, BackgroundWorker, EventWaitHandle> e = (Tuple<DateTime, DateTime, BackgroundWorker, EventWaitHandle>)obj;
            DateTime dtStart = e.Item1;
            DateTime dtEnd = e.Item2;
            BackgroundWorker worker = e.Item3;
            // Convert.ToString turns null or DBNull into an empty string, so a missing
            // cashPaymentError value is skipped by the length check below instead of throwing.
            Func<Object, string> func = t =>
            {
                return Convert.ToString(t);
            };
            StringBuilder sbJoin = new StringBuilder();
            sbJoin.Append("SELECT * FROM AllOperatorData ");
            sbJoin.Append("WHERE OperatorDate>=@StartDate AND OperatorDate<=@EndDate ");

            List<OperatorInDay> listOperatorInDay = new List<OperatorInDay>();
            try
            {
                using (SQLiteConnection conn = new SQLiteConnection(PublicClass.GetConnString(PublicClass.historyfile, PublicClass.historyfilepwd)))
                {
                    conn.Open();
                    // Cancelled before any query: signal the waiter and leave without touching the
                    // shared list.
                    if (worker.CancellationPending) { conn.Close(); e.Item4.Set(); return; }
                    using (SQLiteCommand cmd = new SQLiteCommand(conn))
                    {
                        cmd.CommandText = "";
                        cmd.ExecuteNonQuery();
                        cmd.CommandType = System.Data.CommandType.Text;
                        cmd.CommandText = sbJoin.ToString();
                        // Each pass covers dtStart up to the last second of dtStart's calendar
                        // day, clamped to dtEnd.
                        while (dtStart <= dtEnd)
                        {
                            // Recreated each day, so there is one OperatorInDay per name per day.
                            Dictionary<string, OperatorInDay> DicOperatorInDay = new Dictionary<string, OperatorInDay>();
                            // The same command is reused, so the previous day's parameters are
                            // removed before binding the new window.
                            cmd.Parameters.Clear();
                            DateTime dtDayStart = dtStart.AddDays(1);
                            // Example: a dtStart of 10:00 gives dtDayStart 10:00 the next day,
                            // whose midnight minus one second is 23:59:59 on the original day.
                            DateTime dtDayEnd = new DateTime(dtDayStart.Year, dtDayStart.Month, dtDayStart.Day, 0, 0, 0).AddSeconds(-1);
                            // Keeps the final window from running past the requested end time.
                            if (dtDayEnd > dtEnd) dtDayEnd = dtEnd;
                            SQLiteParameter[] p =
                            {  
                               new SQLiteParameter("@StartDate", System.Data.DbType.Date),  
                               new SQLiteParameter("@EndDate", System.Data.DbType.Date)
                            };
                            p[0].Value = dtStart;
                            p[1].Value = dtDayEnd;
                            foreach (SQLiteParameter sql in p)
                            {
                                cmd.Parameters.Add(sql);
                            }
                            using (SQLiteDataReader read = (SQLiteDataReader)cmd.ExecuteReader())
                            {
                                while (read.Read())
                                {
                                    // Cancelling mid-read discards this day's partial counts and
                                    // all earlier days, because results are only published at the
                                    // end.
                                    if (worker.CancellationPending) { read.Close(); conn.Close(); e.Item4.Set(); return; }

                                    // Rows are labelled with the midnight of the window's day, not
                                    // with their own OperatorDate.
                                    DateTime dtDay = new DateTime(dtDayEnd.Year, dtDayEnd.Month, dtDayEnd.Day, 0, 0, 0);
                                    string cashpay = func.Invoke(read["cashPaymentError"]);
                                    if (cashpay.Length == 0) continue;
                                    // Each '|'-separated entry is a name the row is counted under;
                                    // a name repeated within one row is counted once per
                                    // occurrence.
                                    string[] cashpayType = cashpay.Split(new[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
                                    if (cashpayType.Length == 0) continue;

                                    string errtypestring = read["errType"].ToString();
                                    string rolltypestring = read["PreUtilityAnalysisRules"].ToString();
                                    string errlevelstring = read["errLevel"].ToString();
                                    int errtype = 0;
                                    // Unparsable or empty values stay 0, which still counts the
                                    // row in odrAO and odrE, since those count codes other than 1
                                    // and levels other than 2.
                                    int.TryParse(errtypestring, out errtype);
                                    int rolltype = 0;
                                    int.TryParse(rolltypestring, out rolltype);
                                    int errlevel = 0;
                                    int.TryParse(errlevelstring, out errlevel);
                                    int oorderid = 0;
                                    int.TryParse(read["oorderId"].ToString(), out oorderid);
                                    int oordertype = 0;
                                    int.TryParse(read["oorderType"].ToString(), out oordertype);
                                    // For codes 5 to 7 the code becomes the larger of oorderId and
                                    // oorderType, and the checks below test that result. For
                                    // example, errType 6 with oorderId 5 and oorderType 2 becomes
                                    // 5 and counts as odrC.
                                    if (errtype > 4 && errtype < 8)
                                        errtype = Math.Max(oorderid, oordertype);

                                    foreach (var item in cashpayType)
                                    {
                                        string tableName = item;
                                        bool bContains = DicOperatorInDay.ContainsKey(tableName);
                                        if (!bContains)
                                        {
                                            // odrE and atdT split every row by whether errLevel is
                                            // 2, so their sum equals the row count for this name
                                            // and day.
                                            OperatorInDay operatorInDay = new OperatorInDay()
                                            {
                                                dt = dtDay,
                                                tableName = tableName,
                                                odrAO = (errtype == 1 ? 0 : 1),
                                                odrC = (errtype == 5 ? 1 : 0),
                                                odrCairO = (errtype == 6 ? 1 : 0),
                                                odrCairP = (errtype == 7 ? 1 : 0),
                                                odrCO = (rolltype == 2 ? 1 : 0),
                                                odrE = (errlevel == 2 ? 0 : 1),
                                                atdT = (errlevel == 2 ? 1 : 0),
                                                cstT = (rolltype == 1 ? 1 : 0)
                                            };
                                            DicOperatorInDay.Add(tableName, operatorInDay);
                                        }
                                        else
                                        {
                                            // Applies the same increments as the initializer to
                                            // the existing entry for this day and name.
                                            var operatorInDays = DicOperatorInDay[tableName];
                                            operatorInDays.odrAO = operatorInDays.odrAO + (errtype == 1 ? 0 : 1);
                                            operatorInDays.odrC = operatorInDays.odrC + (errtype == 5 ? 1 : 0);
                                            operatorInDays.odrCairO = operatorInDays.odrCairO + (errtype == 6 ? 1 : 0);
                                            operatorInDays.odrCairP = operatorInDays.odrCairP + (errtype == 7 ? 1 : 0);
                                            operatorInDays.odrCO = operatorInDays.odrCO + (rolltype == 2 ? 1 : 0);
                                            operatorInDays.odrE = operatorInDays.odrE + (errlevel == 2 ? 0 : 1);
                                            operatorInDays.atdT = operatorInDays.atdT + (errlevel == 2 ? 1 : 0);
                                            operatorInDays.cstT = operatorInDays.cstT + (rolltype == 1 ? 1 : 0);
                                        }
                                    }
                                }
                                read.Close();
                            }
                            // The next window starts at the following midnight; once dtDayEnd has
                            // been clamped to dtEnd, this moves past dtEnd and ends the loop.
                            dtStart = dtDayEnd.AddSeconds(1);
                            listOperatorInDay.AddRange(DicOperatorInDay.Values.ToList());
                            GC.Collect();
                        }
                    }
                    conn.Close();
                }
            }
            catch (Exception ex)
            {
                // The error is only logged; execution continues so that the days completed before
                // the failure are still published.
                PublicClass.LogWriting("线程 -》 渠道统计 处理异常数据异常！ " + ex.ToString());
            }
            // BeginCriticalSection tells the host that an abort or exception here may affect other
            // tasks; it takes no lock.
            Thread.BeginCriticalSection();
            try
            {
                m_listOperatorInDay.AddRange(listOperatorInDay);
            }
            finally
            {
                Thread.EndCriticalSection();
            }
            // Signalled after the append, so a waiter finds this thread's rows already in
            // m_listOperatorInDay.
            e.Item4.Set();
        }

        #endregion 缓存处理

        /// <summary>
        /// Dates are processed in the order GetDateTimes returns them; cancellation is checked
        /// before each one and skips all remaining dates.
        /// </summary>
        public void StartSyncOperatorInData(DateTime dtStart, DateTime dtEnd, BackgroundWorker worker)
        {
            List<DateTime> dateTimes = PublicClass.GetDateTimes(dtStart, dtEnd);
            foreach (DateTime dt in dateTimes)
            {
                if (worker.CancellationPending) return;
                SyncOperatorInData(dt, worker);
            }
        }
    }
}
