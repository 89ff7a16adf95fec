/*
 * Brings one month's per-day, per-host area visitor rows up to date. SyncAreaVisitorsData reads
 * the stored last calculation time and the latest day already in the history table, and returns
 * early when the two match. Otherwise it splits the rest of the month into chunks of about eleven
 * days, runs ThreadGetAreaDataDay for each chunk on its own thread with a reset event, and waits
 * for all of them. It then writes the entries of the shared m_listAreaVisitorsDay field in one
 * transaction under PublicClass's database lock, inserting new rows or merging them into stored
 * ones, and records the latest day with SaveLastCalcTime. The BackgroundWorker is checked for
 * cancellation between stages and before each saved row, and cancellation or any error makes the
 * method return false.
 */
using C1.C1Zip;
using Net.HtmlUI;
using Net.HtmlUI.Controls;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Linq;
using System.Text;
using LRAnalysis.Code.Excel;
using LRAnalysis.Code.ReportModel;
using LRAnalysis.Code.ReportHelper;
using System.ComponentModel;
using System.Threading;
using NPOI.HSSF.Util;
using System.Web;
using LRAnalysis.Code.StringToDataTable;
using System.Security.Cryptography;
using System.Runtime.CompilerServices;

namespace LRAnalysis.Code.ReportData
{
    /// <summary>
    /// 数据都是单独一个class,清晰简单。
    /// </summary>
    public partial class FluxData
    {
        /// <summary>
        /// Stops the JIT from inlining this method into its callers.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool SyncAreaVisitorsData(DateTime dtMonth, BackgroundWorker worker)
        {
            //本方法只保证数据的完整和有效性，不保证数据大小。
            DateTime dtStart = dtMonth;
            // Stays MinValue when no earlier calculation is recorded. The save loop then inserts
            // every day without looking for existing rows.
            DateTime dtLastCalcTime = DateTime.MinValue;
            // A stored time other than MinValue moves both the start of the work and the merge
            // threshold to that time, so only the tail of the month is recomputed.
            object obj = GetLastCalcTime(dtMonth, ReportType.FluxArea, TimeType.Date);
            if (obj != null && (DateTime)obj != DateTime.MinValue)
            {
                dtStart = (DateTime)obj;
                dtLastCalcTime = (DateTime)obj;
            }
            // The month is the half-open range from midnight on its first day up to, but not
            // including, midnight on the first day of the next month.
            DateTime dtFirstDayOfMonth = new DateTime(dtMonth.Year, dtMonth.Month, 1, 0, 0, 0, 0);
            DateTime dtFirstDayOfNextMonth = dtFirstDayOfMonth.AddMonths(1);
            // Keeps MinValue when the month has no stored rows, because the empty query result is
            // skipped below.
            DateTime dtMaxDate = DateTime.MinValue;

            // date(dt_date) drops the time of day, so maxDate is midnight of the latest stored day
            // inside the month's range.
            string GetDate = "select max(date(dt_date)) as maxDate from tbl_day_area_visitors_data where dt_date>=@dt_date1 and dt_date<@dt_date2;";
            SQLiteParameter[] iParmsMonth = new SQLiteParameter[]
            {
                new SQLiteParameter("@dt_date1",System.Data.DbType.Date),
                new SQLiteParameter("@dt_date2",System.Data.DbType.Date)
            };
            iParmsMonth[0].Value = dtFirstDayOfMonth;
            iParmsMonth[1].Value = dtFirstDayOfNextMonth;

            #region 获取本月中天最大的日期
            try
            {
                // The lookup reads the history file opened with its password. Results are written
                // later to the database returned by GetDbFile.
                using (SQLiteConnection cnnHistory = new SQLiteConnection(PublicClass.GetConnectionString(PublicClass.historyfile, PublicClass.historyfilepwd)))
                {
                    cnnHistory.Open();
                    if (worker.CancellationPending)
                    {
                        cnnHistory.Close();
                        return false;
                    }
                    using (SQLiteCommand cmd = new SQLiteCommand(cnnHistory))
                    {
                        // Tells SQLite to keep temporary tables and indices for this connection in
                        // memory.
                        cmd.CommandText = "PRAGMA temp_store = MEMORY;";
                        cmd.ExecuteNonQuery();
                        cmd.CommandText = GetDate;
                        cmd.CommandType = System.Data.CommandType.Text;
                        foreach (var pm in iParmsMonth)
                            cmd.Parameters.Add(pm);
                        using (SQLiteDataReader iReader = (SQLiteDataReader)cmd.ExecuteReader())
                        {
                            if (iReader.Read())
                            {
                                // An empty text result, such as when no row matched, leaves
                                // dtMaxDate at MinValue.
                                if (iReader.GetValue("maxDate") != null && !string.IsNullOrEmpty(iReader.GetValue("maxDate").ToString()))
                                    dtMaxDate = iReader.GetValue("maxDate").ToString().ToDateTime();
                            }
                            iReader.Close();
                        }
                    }

                    // If the latest stored day equals the start point, the method reports success
                    // at once and computes nothing. For example, this happens when both are
                    // midnight of day 15. The calc time is not saved on this path.
                    if (dtMaxDate == dtStart)
                    {
                        cnnHistory.Close();
                        return true;
                    }

                    if (worker.CancellationPending)//后台取消操作
                    {
                        cnnHistory.Close();
                        return false;
                    }
                    cnnHistory.Close();
                }
            }
            catch (Exception ex)
            {
                // Any failure during the lookup is logged and ends the sync with false before any
                // thread starts.
                LogHelper.SaveLog("LRAnalysis遇到一个错误" + ex.ToString());
                return false;
            }
            #endregion

            #region 多线程分段计算访客数据
            // Each chunk runs from dtStart to the end of the day that falls ten days later, so a
            // chunk starting at midnight covers eleven calendar days.
            int days = 10;
            // The list is replaced with an empty one before the threads start, and the save loop
            // below reads it after they finish.
            m_listAreaVisitorsDay = new List<AreaVisitorsDay>();
            List<EventWaitHandle> Events = new List<EventWaitHandle>();
            while (dtStart < dtFirstDayOfNextMonth)
            {
                DateTime d = dtStart.AddDays(days);
                // Worked example: with dtStart at day 1 00:00, d is day 11, dtNextDay becomes day
                // 12 00:00, and dtLastDateTime is day 11 23:59:59.
                DateTime dtNextDay = new DateTime(d.Year, d.Month, d.Day, 0, 0, 0);
                dtNextDay = dtNextDay.AddDays(1);
                DateTime dtLastDateTime = dtNextDay.AddSeconds(-1);
                // In a 31-day month, the chunk starting on day 23 would run into the next month,
                // so its end is clamped to exactly midnight on the next month's first day.
                if (dtLastDateTime > dtFirstDayOfNextMonth)
                    dtLastDateTime = dtFirstDayOfNextMonth;

                // Each chunk gets its own unsignalled event, passed to its thread in the tuple.
                // WaitAll below returns only once every one of these events is set.
                ManualResetEvent m = new ManualResetEvent(false);
                Events.Add(m);

                // ThreadGetAreaDataDay receives a Tuple of chunk start, chunk end, the worker and
                // that chunk's event, in that order.
                Thread t = new Thread(new ParameterizedThreadStart(ThreadGetAreaDataDay));
                t.Start(new Tuple<DateTime, DateTime, BackgroundWorker, EventWaitHandle>(dtStart, dtLastDateTime, worker, m));
                // The next chunk starts one second after this one ends, which is midnight of the
                // following day, so chunks do not overlap. After the clamped last chunk, dtStart
                // lands one second past the month boundary and the loop stops.
                dtStart = dtLastDateTime.AddSeconds(1);
            }

            // Blocks this thread until every chunk thread's event is set, so the list is complete
            // before saving.
            WaitHandle.WaitAll(Events.ToArray());

            // A cancellation raised while the threads ran discards their results without writing
            // anything.
            if (worker.CancellationPending)//后台取消操作
                return false;
            #endregion

            #region 保存每天的访客数据
            try
            {
                try
                {
                    // The finally below releases this lock on every exit from the save stage,
                    // including the early returns and the catch.
                    PublicClass.EnterDbLock();
                    string dbFile = PublicClass.GetDbFile();
                    StringBuilder sbSelect = new StringBuilder();
                    StringBuilder sbInsert = new StringBuilder();
                    StringBuilder sbUpdate = new StringBuilder();
                    // All three statements identify a row by dt_date together with txt_host, so
                    // each host has at most one row per day from this code.
                    sbSelect.Append("select flow_circle,visits_circle,txt_cids,txt_ips,search_circle,treaty_circle from tbl_day_area_visitors_data where dt_date=@dt_date and txt_host=@txt_host;");
                    sbInsert.Append("insert into tbl_day_area_visitors_data(dt_date,txt_host,flow_circle,visits_circle,txt_cids,txt_ips,search_circle,treaty_circle)"
                        + " values(@dt_date,@txt_host,@flow_circle,@visits_circle,@txt_cids,@txt_ips,@search_circle,@treaty_circle);");
                    sbUpdate.Append("update tbl_day_area_visitors_data set flow_circle=@flow_circle,visits_circle=@visits_circle,txt_cids=@txt_cids,txt_ips=@txt_ips,"
                        + "search_circle=@search_circle,treaty_circle=@treaty_circle where dt_date=@dt_date and txt_host=@txt_host;");

                    using (SQLiteConnection cnn = new SQLiteConnection(PublicClass.GetConnectionString(dbFile)))
                    {
                        cnn.Open();
                        using (SQLiteCommand cmd = new SQLiteCommand(cnn))
                        {
                            // Creates the target table on first use, so the insert and update
                            // statements always have a table to run against.
                            cmd.CommandText = "create table if not exists tbl_day_area_visitors_data(dt_date date,txt_host varchar,flow_circle int,visits_circle int,txt_cids text,txt_ips text,search_circle int,treaty_circle int);";
                            cmd.ExecuteNonQuery();
                        }
                        // Every row of the month is written in this one transaction. A cancel or a
                        // failed write rolls back all of them, so the month is never saved in
                        // part.
                        SQLiteTransaction tran = cnn.BeginTransaction();
                        foreach (var c in m_listAreaVisitorsDay)
                        {
                            bool IsFind = true;

                            if (worker.CancellationPending)
                            {
                                tran.Rollback();
                                cnn.Close();
                                return false;
                            }

                            // Days more than one day after the last calculation time are inserted
                            // directly. Earlier days may already hold partial rows, so they are
                            // looked up and merged. Example: with the last calculation at day 10
                            // 00:00, a row for day 11 goes to the merge path, because day 11 is
                            // not later than day 10 plus one day, while day 12 is inserted
                            // directly.
                            if (dtLastCalcTime == DateTime.MinValue || dtLastCalcTime.AddDays(1) < c.dt_date)
                            {
                                SQLiteParameter[] iParms = new SQLiteParameter[]      //插入
                                {
                                    new SQLiteParameter("@dt_date", System.Data.DbType.Date),
                                    new SQLiteParameter("@txt_host",System.Data.DbType.String),
                                    new SQLiteParameter("@flow_circle",System.Data.DbType.Int32),
                                    new SQLiteParameter("@visits_circle",System.Data.DbType.Int32),
                                    new SQLiteParameter("@txt_cids",System.Data.DbType.String),
                                    new SQLiteParameter("@txt_ips",System.Data.DbType.String),
                                    new SQLiteParameter("@search_circle",System.Data.DbType.Int32),
                                    new SQLiteParameter("@treaty_circle",System.Data.DbType.Int32),
                                };
                                iParms[0].Value = c.dt_date;
                                iParms[1].Value = c.txt_host;
                                iParms[2].Value = c.flow_circle;
                                iParms[3].Value = c.visits_circle;
                                // Customer ids and IPs are stored as one text column each, with
                                // duplicates removed and the values joined by '|'.
                                iParms[4].Value = string.Join("|", c.listCid.Distinct().ToList().ToArray());
                                iParms[5].Value = string.Join("|", c.listIP.Distinct().ToList().ToArray());
                                iParms[6].Value = c.search_circle;
                                iParms[7].Value = c.treaty_circle;

                                using (SQLiteCommand cmd = new SQLiteCommand(cnn))
                                {
                                    cmd.Transaction = tran;
                                    cmd.CommandText = sbInsert.ToString();
                                    cmd.CommandType = System.Data.CommandType.Text;
                                    foreach (var pm in iParms)
                                        cmd.Parameters.Add(pm);
                                    int iResult = cmd.ExecuteNonQuery();
                                    cmd.Parameters.Clear();
                                    // An insert that affects no row is treated as a failure and
                                    // rolls back the whole batch.
                                    if (iResult == 0)
                                    {
                                        tran.Rollback();
                                        cnn.Close();
                                        return false;
                                    }
                                }
                            }
                            else
                            {
                                SQLiteParameter[] iParmsAreaVis = new SQLiteParameter[]      //查询访客SQL记录
                                {
                                    new SQLiteParameter("@dt_date", System.Data.DbType.Date),
                                    new SQLiteParameter("@txt_host",System.Data.DbType.String),
                                };
                                iParmsAreaVis[0].Value = c.dt_date;
                                iParmsAreaVis[1].Value = c.txt_host;
                                using (SQLiteCommand cmd = new SQLiteCommand(cnn))
                                {
                                    cmd.Transaction = tran;
                                    cmd.CommandText = sbSelect.ToString();
                                    cmd.CommandType = System.Data.CommandType.Text;
                                    foreach (var pm in iParmsAreaVis)
                                        cmd.Parameters.Add(pm);
                                    using (SQLiteDataReader iReader = (SQLiteDataReader)cmd.ExecuteReader())
                                    {
                                        //已存在就更新
                                        if (iReader.Read())
                                        {
                                            // IsFind starts true and becomes false only when a
                                            // stored row exists. The write below then uses the
                                            // update statement instead of the insert.
                                            IsFind = false;
                                            int flowCircle = 0;
                                            int visitsCircle = 0;
                                            int searchCircle = 0;
                                            int treatyCircle = 0;
                                            // TryParse leaves the counter at 0 when the stored
                                            // value is NULL or not a number, so a bad column adds
                                            // nothing.
                                            int.TryParse(iReader.GetValue("flow_circle").ToString(), out flowCircle);
                                            int.TryParse(iReader.GetValue("visits_circle").ToString(), out visitsCircle);
                                            int.TryParse(iReader.GetValue("search_circle").ToString(), out searchCircle);
                                            int.TryParse(iReader.GetValue("treaty_circle").ToString(), out treatyCircle);
                                            string cids = iReader.GetValue("txt_cids").ToString();
                                            string ips = iReader.GetValue("txt_ips").ToString();

                                            // Stored ids are appended to the new ones. Duplicates
                                            // from both sets are dropped by Distinct when the list
                                            // is joined for writing.
                                            if (cids != null && cids.Trim().Length > 0)
                                                c.listCid.AddRange(cids.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries));

                                            if (ips != null && ips.Trim().Length > 0)
                                                c.listIP.AddRange(ips.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries));

                                            // Stored and new counts are added together. For
                                            // example, 5 stored visits plus 3 new ones are written
                                            // back as 8.
                                            c.flow_circle += flowCircle;
                                            c.search_circle += searchCircle;
                                            c.treaty_circle += treatyCircle;
                                            c.visits_circle += visitsCircle;
                                        }
                                        iReader.Close();
                                    }
                                }

                                SQLiteParameter[] iParms = new SQLiteParameter[]
                                {
                                    new SQLiteParameter("@dt_date", System.Data.DbType.Date),
                                    new SQLiteParameter("@txt_host",System.Data.DbType.String),
                                    new SQLiteParameter("@flow_circle",System.Data.DbType.Int32),
                                    new SQLiteParameter("@visits_circle",System.Data.DbType.Int32),
                                    new SQLiteParameter("@txt_cids",System.Data.DbType.String),
                                    new SQLiteParameter("@txt_ips",System.Data.DbType.String),
                                    new SQLiteParameter("@search_circle",System.Data.DbType.Int32),
                                    new SQLiteParameter("@treaty_circle",System.Data.DbType.Int32),
                                };
                                iParms[0].Value = c.dt_date;
                                iParms[1].Value = c.txt_host;
                                iParms[2].Value = c.flow_circle;
                                iParms[3].Value = c.visits_circle;
                                iParms[4].Value = string.Join("|", c.listCid.Distinct().ToList().ToArray());
                                iParms[5].Value = string.Join("|", c.listIP.Distinct().ToList().ToArray());
                                iParms[6].Value = c.search_circle;
                                iParms[7].Value = c.treaty_circle;
                                using (SQLiteCommand cmd = new SQLiteCommand(cnn))
                                {
                                    cmd.Transaction = tran;
                                    // With no stored row, this day is inserted even though it was
                                    // on the merge path.
                                    cmd.CommandText = IsFind ? sbInsert.ToString() : sbUpdate.ToString();
                                    cmd.CommandType = System.Data.CommandType.Text;
                                    foreach (var pm in iParms)
                                        cmd.Parameters.Add(pm);
                                    int iResult = cmd.ExecuteNonQuery();
                                    cmd.Parameters.Clear();
                                    // A write that affects no row ends the sync the same way as a
                                    // failed direct insert.
                                    if (iResult == 0)
                                    {
                                        tran.Rollback();
                                        cnn.Close();
                                        return false;
                                    }
                                }
                            }
                        }
                        // The commit happens only after every entry in the list has been written
                        // without failure.
                        tran.Commit();
                        cnn.Close();
                    }
                }
                catch (Exception ex)
                {
                    // A save error is logged. Nothing is committed for this batch, and the outer
                    // finally still releases the lock.
                    LogHelper.SaveLog("LRAnalysis保存区域访客数据遇到一个错误" + ex.ToString());
                    return false;
                }
            }
            finally
            {
                // Releases the database lock taken at the start of the save stage, whichever way
                // that stage ended.
                PublicClass.ExitDbLock();
            }
            #endregion

            //同步数据完毕
            SaveLastCalcTime(dtMonth, "FluxArea", dtMaxDate);
            // Reached only after the commit. The calc time saved just above is dtMaxDate, the
            // latest stored day read before the threads ran.
            return true;
        }
    }
}
