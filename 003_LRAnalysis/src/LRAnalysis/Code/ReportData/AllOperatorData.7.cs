/*
 * Synchronizes one month of the operator first-time daily report. It resumes from the end time
 * stored for this month, reads the newest history timestamp in the month, and returns early when
 * that equals the resume point. The rest of the month is split into chunks handled by
 * ThreadGetOperatorFirstDataDay on separate threads, each signalling its own ManualResetEvent
 * while this method waits for all of them. Then every entry in m_listOperatorFirstDay is written
 * in one transaction, either as a new row or by adding onto the stored counts for the same 日 and
 * 属地. Success records the history maximum, and cancellation or errors return false.
 */
using System;
using System.Data;
using System.Data.SQLite;
using System.Collections.Generic;
using System.Threading;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Text;
using LRAnalysis.Code.ReportModel;

namespace LRAnalysis.Code.ReportData
{
    public partial class AllOperatorData
    {
        /// <summary>  
        /// 首次查询_Day  
        /// </summary>  
        /// <param name="dtMonth">月份</param>  
        /// <param name="worker">异步操作对象</param>  
        /// <returns>是否成功</returns>  
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public bool SyncOperatorFirstData(DateTime dtMonth, BackgroundWorker worker)
        {
            // tmp is the start of the next chunk to load. It begins at dtMonth and moves forward
            // one chunk at a time, so a dtMonth in the middle of the month skips the days before
            // it.
            DateTime tmp = dtMonth;
            // dtEnd stays MinValue when no earlier end time exists, and that later makes every row
            // a plain insert with no lookup of an existing row.
            DateTime dtEnd = DateTime.MinValue;
            bool result = true;

            object objEnd = GetOperatorFirstDayEndTime(dtMonth, ReportType.OperatorFirstNew, TimeType.Date);
            // A stored end time, if any, becomes both the resume point and the boundary that
            // decides insert versus merge below. Null or MinValue means start from dtMonth.
            if (null != objEnd && (DateTime)objEnd != DateTime.MinValue)
            {
                tmp = (DateTime)objEnd;
                dtEnd = (DateTime)objEnd;
            }

            // The month is the half-open range from the first day at 00:00 up to, but not
            // including, the first day of the next month. The MAX query and the chunk loop both
            // use this range.
            DateTime dtMonthBegin = new DateTime(dtMonth.Year, dtMonth.Month, 1, 0, 0, 0, 0);
            DateTime nextmonth = dtMonthBegin.AddMonths(1);
            DateTime dtMax = DateTime.MinValue;

            SQLiteParameter[] parametersMax = {
                new SQLiteParameter("@开始时间",DbType.Date),
                new SQLiteParameter("@结束时间",DbType.Date)
                };
            parametersMax[0].Value = dtMonthBegin;
            parametersMax[1].Value = nextmonth;

            try
            {
                // This check reads the history file through PublicClass settings, not the target
                // database that is opened later through DBSet.
                using (SQLiteConnection conn = new SQLiteConnection(MExtends.GetDataFileSignString(PublicClass.historyfile, PublicClass.historyfilepwd)))
                {
                    conn.Open();
                    // Cancellation is checked right after opening, so a pending cancel returns
                    // false before any query runs.
                    if (worker.CancellationPending)
                    {
                        conn.Close();
                        return false;
                    }
                    using (SQLiteCommand command = new SQLiteCommand(conn))
                    {
                        // synchronous OFF lets SQLite skip waiting for writes to reach disk on
                        // this connection. This is faster but less durable if the machine stops
                        // mid-write.
                        command.CommandText = "PRAGMA synchronous = OFF";
                        command.ExecuteNonQuery();
                        command.CommandText = "SELECT MAX(时间) max FROM 网优中心_运营商首次日报 WHERE 时间>=@开始时间 AND 时间<@结束时间";
                        command.CommandType = System.Data.CommandType.Text;
                        for (int i = 0; i < parametersMax.Length; i++)
                        {
                            command.Parameters.Add(parametersMax[i]);
                        }
                        using (SQLiteDataReader dataReader = (SQLiteDataReader)command.ExecuteReader())
                        {
                            bool isData = dataReader.Read();
                            // An empty month still yields one row whose max is DBNull, whose
                            // string is empty, so the length test leaves dtMax at MinValue.
                            if (isData && dataReader["max"] != null && dataReader["max"].ToString().Length > 0)
                            {
                                dtMax = Convert.ToDateTime(dataReader["max"].ToString());
                            }
                            dataReader.Close();
                        }
                    }
                    // When the newest history time equals the resume point there is nothing newer
                    // to load. The method then succeeds without starting threads, writing rows or
                    // updating the recorded time.
                    if (dtMax == tmp)
                    {
                        conn.Close();
                        return true;
                    }
                    if (worker.CancellationPending)
                    {
                        conn.Close();
                        return false;
                    }
                    conn.Close();
                }
            }
            catch (Exception ex)
            {
                // Any failure here, including failing to open the history file, aborts the whole
                // sync before any thread starts.
                Log.Error("ex=" + ex.ToString());
                return false;
            }

            // day sets the chunk width. Each chunk ends at 23:59:59 on the date of tmp plus 10
            // days, so a chunk starting at midnight covers eleven calendar days.
            int day = 10;
            // The list is replaced before any thread starts, so rows from an earlier call are not
            // written again.
            m_listOperatorFirstDay = new List<OperatorFirstDay>();
            List<EventWaitHandle> handles = new List<EventWaitHandle>();

            while (tmp < nextmonth)
            {
                DateTime dayLast = tmp.AddDays(day);
                // For March with tmp = 1 Mar 00:00, the chunks are 1 Mar 00:00 to 11 Mar 23:59:59
                // and 12 Mar 00:00 to 22 Mar 23:59:59. The third would end 2 Apr 23:59:59, so it
                // is clipped to 1 Apr 00:00, after which tmp becomes 1 Apr 00:00:01 and the loop
                // stops.
                DateTime todayend = new DateTime(dayLast.Year, dayLast.Month, dayLast.Day, 0, 0, 0).AddDays(1).AddSeconds(-1);
                if (todayend > nextmonth)
                {
                    todayend = nextmonth;
                }
                // Each thread gets its own ManualResetEvent, created unsignalled and passed in the
                // tuple with its range and the worker. The method cannot continue until every one
                // of these events is set.
                EventWaitHandle myHandle = new ManualResetEvent(false);
                handles.Add(myHandle);

                new System.Threading.Thread(ThreadGetOperatorFirstDataDay).Start(
                   new Tuple<DateTime, DateTime, BackgroundWorker, System.Threading.EventWaitHandle>
                   (tmp, todayend, worker, myHandle));
                // The next chunk starts one second after the previous end, so the ranges touch
                // without overlapping at one-second resolution.
                tmp = todayend.AddSeconds(1);
            }

            EventWaitHandle[] ehs = handles.ToArray();

            // No handles exist when tmp has already reached nextmonth, so WaitAll is skipped.
            // Otherwise it blocks this thread until every chunk thread has signalled.
            if (ehs.Length > 0)
            {
                EventWaitHandle.WaitAll(ehs);
            }

            // All threads share the same worker, so a cancel requested while they ran is seen
            // here, and nothing is written to the database.
            bool isCancel = worker.CancellationPending;
            if (isCancel)
            {
                return false;
            }

            try
            {
                Lte_ParaCalCulateMerge_New();
                string connectionString = DBSet.ConnectString();

                StringBuilder sqlSelect = new StringBuilder();

                StringBuilder sqlInsert = new StringBuilder();

                StringBuilder sqlUpdate = new StringBuilder();

                // The SELECT reads the stored counts for one 日 and 属地 pair. INSERT and UPDATE bind
                // the same ten parameter names, and the UPDATE uses 日 and 属地 as the key in its
                // WHERE clause.
                sqlSelect.Append("select 总用户数,一网通用户数,一网通3G用户数,一网通4G用户数,CTCC用户数,CTCC3G用户数,CTCC4G用户数,CMCC用户数 " +
                    "from 网优中心_运营商首次日报 where 日=@日 and 属地=@属地");

                sqlInsert.Append("insert into 网优中心_运营商首次日报(日,属地,总用户数,一网通用户数,一网通3G用户数,一网通4G用户数,CTCC用户数,CTCC3G用户数,CTCC4G用户数,CMCC用户数)" +
                    "values(@日,@属地,@总用户数,@一网通用户数,@一网通3G用户数,@一网通4G用户数,@CTCC用户数,@CTCC3G用户数,@CTCC4G用户数,@CMCC用户数)");

                sqlUpdate.Append("update 网优中心_运营商首次日报 set 总用户数=@总用户数,一网通用户数=@一网通用户数,一网通3G用户数=@一网通3G用户数," +
                    "一网通4G用户数=@一网通4G用户数,CTCC用户数=@CTCC用户数,CTCC3G用户数=@CTCC3G用户数,CTCC4G用户数=@CTCC4G用户数,CMCC用户数=@CMCC用户数 " +
                    "where 日=@日 and 属地=@属地");

                using (SQLiteConnection conn = new SQLiteConnection(DBSet.GetSQLiteConnectString(connectionString)))
                {
                    conn.Open();
                    using (SQLiteCommand command = new SQLiteCommand(conn))
                    {
                        command.CommandText = "PRAGMA synchronous = OFF";
                        command.ExecuteNonQuery();
                    }
                    // All writes share one transaction, so a cancel or a zero-row result rolls
                    // back every row of this run. Only the Commit after the loop makes the rows
                    // visible.
                    SQLiteTransaction transaction = conn.BeginTransaction();

                    foreach (OperatorFirstDay item in m_listOperatorFirstDay)
                    {
                        bool b = true;

                        if (worker.CancellationPending)
                        {
                            transaction.Rollback();
                            conn.Close();
                            return false;
                        }
                        // Rows dated later than one day after dtEnd are treated as new and
                        // inserted without a lookup. For example, dtEnd = 10 Mar 00:00 gives a
                        // cut-off of 11 Mar 00:00, so a 12 Mar row is inserted, while rows for 10
                        // Mar or 11 Mar 00:00 are looked up and merged.
                        if (dtEnd == DateTime.MinValue || dtEnd.AddDays(1) < item.date)
                        {
                            SQLiteParameter[] parameters1 = {
                                new SQLiteParameter("@日",DbType.Date),
                                new SQLiteParameter("@属地",DbType.String),
                                new SQLiteParameter("@总用户数",DbType.Int32),
                                new SQLiteParameter("@一网通用户数",DbType.Int32),
                                new SQLiteParameter("@一网通3G用户数",DbType.Int32),
                                new SQLiteParameter("@一网通4G用户数",DbType.Int32),
                                new SQLiteParameter("@CTCC用户数",DbType.Int32),
                                new SQLiteParameter("@CTCC3G用户数",DbType.Int32),
                                new SQLiteParameter("@CTCC4G用户数",DbType.Int32),
                                new SQLiteParameter("@CMCC用户数",DbType.Int32)
                                };
                            parameters1[0].Value = item.date;
                            parameters1[1].Value = item.name;
                            parameters1[2].Value = item.totalusercnt;
                            parameters1[3].Value = item.cycomusercnt;
                            parameters1[4].Value = item.cycom3gusercnt;
                            parameters1[5].Value = item.cycom4gusercnt;
                            parameters1[6].Value = item.ctcceusercnt;
                            parameters1[7].Value = item.ctcce3gusercnt;
                            parameters1[8].Value = item.ctcce4gusercnt;
                            parameters1[9].Value = item.cmccusercnt;

                            using (SQLiteCommand cmd = new SQLiteCommand(conn))
                            {
                                cmd.Transaction = transaction;
                                cmd.CommandText = sqlInsert.ToString();
                                cmd.CommandType = System.Data.CommandType.Text;
                                for (int i = 0; i < parameters1.Length; i++)
                                {
                                    cmd.Parameters.Add(parameters1[i]);
                                }
                                // ExecuteNonQuery returns the number of affected rows. A result of
                                // 0 means the row was not written, which rolls back the
                                // transaction and fails the whole sync.
                                int res = cmd.ExecuteNonQuery();
                                cmd.Parameters.Clear();
                                if (0 == res)
                                {
                                    transaction.Rollback();
                                    conn.Close();
                                    return false;
                                }
                            }
                        }
                        else
                        {
                            SQLiteParameter[] parametersSelect = {
                                 new SQLiteParameter("@日",DbType.Date),
                                 new SQLiteParameter("@属地",DbType.String)
                                 };
                            parametersSelect[0].Value = item.date;
                            parametersSelect[1].Value = item.name;
                            using (SQLiteCommand cmd = new SQLiteCommand(conn))
                            {
                                cmd.Transaction = transaction;
                                cmd.CommandText = sqlSelect.ToString();
                                cmd.CommandType = System.Data.CommandType.Text;
                                for (int i = 0; i < parametersSelect.Length; i++)
                                {
                                    cmd.Parameters.Add(parametersSelect[i]);
                                }
                                // The lookup runs on the same connection inside the transaction,
                                // so it also sees rows inserted earlier in this loop.
                                using (SQLiteDataReader dataReader = (SQLiteDataReader)cmd.ExecuteReader())
                                {
                                    bool isData = dataReader.Read();
                                    if (isData)
                                    {
                                        // A found row switches this item from the INSERT path to
                                        // the UPDATE path.
                                        b = false;
                                        int value = 0;
                                        // Stored counts are added onto the item's fields in place.
                                        // TryParse leaves value at 0 when a column is NULL or not
                                        // an integer, so such a column adds nothing. For example,
                                        // a stored 总用户数 of 120 plus a new 30 writes 150.
                                        int.TryParse(dataReader["总用户数"].ToString(), out value);
                                        item.totalusercnt = item.totalusercnt + value;
                                        int.TryParse(dataReader["一网通用户数"].ToString(), out value);
                                        item.cycomusercnt = item.cycomusercnt + value;
                                        int.TryParse(dataReader["一网通3G用户数"].ToString(), out value);
                                        item.cycom3gusercnt += value;
                                        int.TryParse(dataReader["一网通4G用户数"].ToString(), out value);
                                        item.cycom4gusercnt += value;
                                        int.TryParse(dataReader["CTCC用户数"].ToString(), out value);
                                        item.ctcceusercnt += value;
                                        int.TryParse(dataReader["CTCC3G用户数"].ToString(), out value);
                                        item.ctcce3gusercnt += value;
                                        int.TryParse(dataReader["CTCC4G用户数"].ToString(), out value);
                                        item.ctcce4gusercnt += value;
                                        int.TryParse(dataReader["CMCC用户数"].ToString(), out value);
                                        item.cmccusercnt += value;
                                    }
                                    dataReader.Close();
                                }
                            }

                            // No stored row exists for this 日 and 属地, so the item is inserted with
                            // its counts unchanged.
                            if (b)
                            {
                                SQLiteParameter[] parametersInsert = {
                                        new SQLiteParameter("@日",DbType.Date),
                                        new SQLiteParameter("@属地",DbType.String),
                                        new SQLiteParameter("@总用户数",DbType.Int32),
                                        new SQLiteParameter("@一网通用户数",DbType.Int32),
                                        new SQLiteParameter("@一网通3G用户数",DbType.Int32),
                                        new SQLiteParameter("@一网通4G用户数",DbType.Int32),
                                        new SQLiteParameter("@CTCC用户数",DbType.Int32),
                                        new SQLiteParameter("@CTCC3G用户数",DbType.Int32),
                                        new SQLiteParameter("@CTCC4G用户数",DbType.Int32),
                                        new SQLiteParameter("@CMCC用户数",DbType.Int32)
                                        };
                                parametersInsert[0].Value = item.date;
                                parametersInsert[1].Value = item.name;
                                parametersInsert[2].Value = item.totalusercnt;
                                parametersInsert[3].Value = item.cycomusercnt;
                                parametersInsert[4].Value = item.cycom3gusercnt;
                                parametersInsert[5].Value = item.cycom4gusercnt;
                                parametersInsert[6].Value = item.ctcceusercnt;
                                parametersInsert[7].Value = item.ctcce3gusercnt;
                                parametersInsert[8].Value = item.ctcce4gusercnt;
                                parametersInsert[9].Value = item.cmccusercnt;
                                using (SQLiteCommand cmd = new SQLiteCommand(conn))
                                {
                                    cmd.Transaction = transaction;
                                    cmd.CommandText = sqlInsert.ToString();
                                    cmd.CommandType = System.Data.CommandType.Text;
                                    for (int i = 0; i < parametersInsert.Length; i++)
                                    {
                                        cmd.Parameters.Add(parametersInsert[i]);
                                    }
                                    int res = cmd.ExecuteNonQuery();
                                    cmd.Parameters.Clear();
                                    if (0 == res)
                                    {
                                        transaction.Rollback();
                                        conn.Close();
                                        return false;
                                    }
                                }
                            }
                            else
                            {
                                SQLiteParameter[] parameters = {
                                    new SQLiteParameter("@日",DbType.Date),
                                    new SQLiteParameter("@属地",DbType.String),
                                    new SQLiteParameter("@总用户数",DbType.Int32),
                                    new SQLiteParameter("@一网通用户数",DbType.Int32),
                                    new SQLiteParameter("@一网通3G用户数",DbType.Int32),
                                    new SQLiteParameter("@一网通4G用户数",DbType.Int32),
                                    new SQLiteParameter("@CTCC用户数",DbType.Int32),
                                    new SQLiteParameter("@CTCC3G用户数",DbType.Int32),
                                    new SQLiteParameter("@CTCC4G用户数",DbType.Int32),
                                    new SQLiteParameter("@CMCC用户数",DbType.Int32)
                                    };
                                parameters[0].Value = item.date;
                                parameters[1].Value = item.name;
                                parameters[2].Value = item.totalusercnt;
                                parameters[3].Value = item.cycomusercnt;
                                parameters[4].Value = item.cycom3gusercnt;
                                parameters[5].Value = item.cycom4gusercnt;
                                parameters[6].Value = item.ctcceusercnt;
                                parameters[7].Value = item.ctcce3gusercnt;
                                parameters[8].Value = item.ctcce4gusercnt;
                                parameters[9].Value = item.cmccusercnt;
                                using (SQLiteCommand cmd = new SQLiteCommand(conn))
                                {
                                    cmd.Transaction = transaction;
                                    cmd.CommandText = sqlUpdate.ToString();
                                    cmd.CommandType = System.Data.CommandType.Text;
                                    for (int i = 0; i < parameters.Length; i++)
                                    {
                                        cmd.Parameters.Add(parameters[i]);
                                    }
                                    // A result of zero means no row matched 日 and 属地 at update
                                    // time, which rolls back the whole run.
                                    int res = cmd.ExecuteNonQuery();
                                    cmd.Parameters.Clear();
                                    if (0 == res)
                                    {
                                        transaction.Rollback();
                                        conn.Close();
                                        return false;
                                    }
                                }
                            }
                        }
                    }
                    // Commit is reached only after every item succeeded. The list itself is not
                    // cleared here.
                    transaction.Commit();
                    conn.Close();
                }
            }
            catch (Exception ex)
            {
                // The connection is disposed without a Commit, so SQLite discards the uncommitted
                // writes from this run.
                Log.Error("SyncOperatorFirstData--" + ex.ToString());

                result = false;

                return result;
            }
            finally
            {
                // finally also runs on the early returns inside this try block, so GC.Collect runs
                // after the cancel and rollback paths as well as on success.
                GC.Collect();
            }

            // dtMax, the history file's latest time in the month or MinValue if it had none, is
            // recorded with the label 运营商2. This happens only after a successful commit.
            SetPublicLteReportCalculateDataFirst(dtMonth, "运营商2", dtMax);

            return result;
        }
    }
}
