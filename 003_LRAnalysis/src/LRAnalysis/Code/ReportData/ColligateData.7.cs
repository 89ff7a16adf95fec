/*
 * Builds the month's integrated forum-domain day statistics, the DomainType 2 rows of
 * LRStatDomainDay, in three stages. First it reads the newest StatHour already stored in the
 * history database. Next it splits the rest of the month into spans handled by worker threads:
 * m_listIntegratedDomainDay is reset before the threads start and read only after all of them
 * finish. Last, it writes that list into the report database inside one transaction, adding to
 * rows near the last report time and inserting the others. Cancellation via the BackgroundWorker
 * is checked between stages and per record, and exceptions are logged and turned into a false
 * result.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SQLite;
using System.Linq;
using System.Text;
using System.Threading;

using C1.C1Zip;

using Newtonsoft.Json;

using NPOI.HPSF;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.Util;

using LRAnalysis.Code.ReportModel;
using System.Runtime.CompilerServices;

namespace LRAnalysis.Code.ReportData
{
    public partial class ColligateData
    {
        #region 同步整合论坛域名数据
        /// <summary>
        /// Returns true when there is nothing new or the whole write succeeds. Returns false on
        /// cancellation, on an exception, or when a write touches no row. A null worker disables
        /// every cancellation check.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool SyncIntegratedDomainData(DateTime dtMonth, BackgroundWorker worker)
        {
            // starttime defaults to dtMonth itself, while startdt stays MinValue so the merge step
            // knows there was no earlier run.
            DateTime starttime = dtMonth;
            DateTime startdt = DateTime.MinValue;
            object objstartdt = Dal.Analysis.Reporting.Report.GetLastReportTime(dtMonth, ReportType.IntegratedDomain, TimeType.Date);
            if (objstartdt != null && (DateTime)objstartdt != DateTime.MinValue)
            {
                // A stored non-minimum report time moves both the read start and the merge
                // threshold to it.
                starttime = (DateTime)objstartdt;
                startdt = (DateTime)objstartdt;
            }

            // dtMonthBegin to dtNextMonth is the half-open month window: a dtMonth on day 17 gives
            // day 1 of that month up to, but not including, day 1 of the next.
            DateTime dtMonthBegin = new DateTime(dtMonth.Year, dtMonth.Month, 1, 0, 0, 0, 0);
            DateTime dtNextMonth = dtMonthBegin.AddMonths(1);
            DateTime lastDataTime = DateTime.MinValue;
            // max() always yields one row, but its value is NULL when the month has no DomainType
            // 2 rows, and the reader check below then leaves lastDataTime at MinValue.
            string sql = "select max(StatHour) as LastTime from LRStatDomainDay where StatHour >= @dtMonth and StatHour < @NextMonth and DomainType = 2 LIMIT 1";
            SQLiteParameter[] paramWriteData ={ 
            new SQLiteParameter("@dtMonth", System.Data.DbType.Date),
            new SQLiteParameter("@NextMonth", System.Data.DbType.Date)
                                             };
            paramWriteData[0].Value = dtMonthBegin;
            paramWriteData[1].Value = dtNextMonth;

            #region 读取历史数据最后时间
            try
            {
                // The history file is opened with its password, separately from the unprotected
                // report database used in the write stage.
                using (SQLiteConnection sqliteconn = new SQLiteConnection(SQLiteHelper.GetConnectionString(PublicClass.historyfile, PublicClass.historyfilepwd)))
                {
                    sqliteconn.Open();
                    // Cancellation is honoured right after opening, before any query runs.
                    if (worker != null && worker.CancellationPending == true)
                    {
                        sqliteconn.Close();
                        return false;
                    }

                    using (SQLiteCommand sqlcmd = new SQLiteCommand(sqliteconn))
                    {
                        // Attaching ReportDB.datadb as Day makes its tables visible on this
                        // connection for the unqualified LRStatDomainDay query that follows.
                        sqlcmd.CommandText = @"
attach database 'ReportDB.datadb' as Day;";
                        sqlcmd.ExecuteNonQuery();
                        sqlcmd.CommandText = sql;
                        sqlcmd.CommandType = CommandType.Text;
                        foreach (var parameter in paramWriteData)
                        {
                            sqlcmd.Parameters.Add(parameter);
                        }
                        using (SQLiteDataReader reader = sqlcmd.ExecuteReader())
                        {
                            if (reader.Read())
                            {
                                // Guards against a NULL or empty max() result before converting
                                // the text to a DateTime.
                                if (reader["LastTime"] != null && reader["LastTime"].ToString().Length > 0)
                                {
                                    lastDataTime = Convert.ToDateTime(reader["LastTime"].ToString());
                                }
                            }
                            reader.Close();
                        }
                    }

                    // If the newest stored StatHour equals the start point, the month counts as
                    // already synchronized: the method succeeds without gathering, writing or
                    // updating the last report time.
                    if (lastDataTime == starttime)
                    {
                        sqliteconn.Close();
                        return true;
                    }
                    if (worker != null && worker.CancellationPending == true)
                    {
                        sqliteconn.Close();
                        return false;
                    }
                    sqliteconn.Close();
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogWrite("读取整合论坛域名数据最后时间异常：" + ex.ToString());
                return false;
            }
            #endregion

            #region 从日数据表获取数据
            //每10天为一个单位开启线程并发
            int threadDays = 10;
            // The list is replaced before any thread starts and read only after WaitAll returns.
            m_listIntegratedDomainDay = new List<IntegratedDomainDay>();
            List<EventWaitHandle> waitHandles = new List<EventWaitHandle>();
            while (starttime < dtNextMonth)
            {
                // Each span ends at the last second of the day ten days after its start. From day
                // 1 00:00 this gives day 1 to day 11 23:59:59, then day 12 to day 22 23:59:59,
                // then day 23 onward clipped to the first instant of the next month. A 31-day
                // month therefore gets three threads, and the final starttime lands one second
                // past dtNextMonth, ending the loop.
                DateTime tempday = starttime.AddDays(threadDays);
                DateTime endtime = new DateTime(tempday.Year, tempday.Month, tempday.Day, 0, 0, 0).AddDays(1).AddSeconds(-1);
                if (endtime > dtNextMonth)
                {
                    endtime = dtNextMonth;
                }

                // Each thread receives its own event inside the tuple, together with its span and
                // the worker.
                ManualResetEvent manualResetEvent = new ManualResetEvent(false);
                waitHandles.Add(manualResetEvent);
                new Thread(ThreadGetIntegratedDomainDataDay).Start(new Tuple<DateTime, DateTime, BackgroundWorker, EventWaitHandle>(starttime, endtime, worker, manualResetEvent));
                starttime = endtime.AddSeconds(1);
            }
            // Blocks until every event handed to a thread has been set.
            WaitHandle.WaitAll(waitHandles.ToArray());
            // Cancellation is checked only after all threads have finished, so nothing gathered is
            // written once a cancel is requested.
            if (worker != null && worker.CancellationPending == true)
            {
                return false;
            }
            #endregion

            #region 汇总写入数据库
            try
            {
                // OnBegin is paired with OnFinally in the finally block, which runs whether this
                // stage returns early, throws or completes.
                OnBegin();
                string reportFile = PublicClass.GetReportDBFile();
                StringBuilder sbSelect = new StringBuilder();
                StringBuilder sbInsert = new StringBuilder();
                StringBuilder sbUpdate = new StringBuilder();
                sbSelect.Append("select LastId,Thread_100,Thread_500,Thread_1000,Thread_1500,Thread_2000,TurnEffect from [LRStatDomainDay] where StatHour = @StatHour and LastDomain = @LastDomain and DomainType = 2 LIMIT 1;");
                sbInsert.Append("insert into [LRStatDomainDay] (StatHour,LastDomain,LastId,Thread_100,Thread_500,Thread_1000,Thread_1500,Thread_2000,TurnEffect) " +
                                "values (@StatHour,@LastDomain,@LastId,@Thread_100,@Thread_500,@Thread_1000,@Thread_1500,@Thread_2000,@TurnEffect);");
                sbUpdate.Append(@"
                                            Update [LRStatDomainDay] Set 
                                            LastId = @LastId, 
                                            Thread_100 = @Thread_100,
                                            Thread_500 = @Thread_500,
                                            Thread_1000 = @Thread_1000,
                                            Thread_1500 = @Thread_1500,
                                            Thread_2000 = @Thread_2000,
                                            TurnEffect = @TurnEffect
                                                where StatHour = @StatHour and LastDomain = @LastDomain and DomainType = 2;");

                using (SQLiteConnection sqliteconn = new SQLiteConnection(SQLiteHelper.GetConnectionString(reportFile)))
                {
                    sqliteconn.Open();

                    using (SQLiteCommand sqlcmd = new SQLiteCommand(sqliteconn))
                    {
                        // With synchronous OFF, SQLite skips disk syncs on this connection,
                        // trading crash durability for faster bulk writes.
                        sqlcmd.CommandText = "PRAGMA synchronous = OFF;";
                        sqlcmd.ExecuteNonQuery();
                    }

                    // All inserts and updates share one transaction, so a cancellation or a
                    // zero-row write rolls back the whole month's batch.
                    using (SQLiteTransaction sqlTrans = sqliteconn.BeginTransaction())
                    {
                        foreach (var user in m_listIntegratedDomainDay)
                        {
                            bool isNew = true;
                            if (worker != null && worker.CancellationPending == true)
                            {
                                sqlTrans.Rollback();
                                sqliteconn.Close();
                                return false;
                            }

                            // The stored row is read back only when an earlier run exists and the
                            // record's day is no later than one day after it. With a last report
                            // at day 10, records for days up to 11 are merged and day 12 onward is
                            // inserted directly. With no earlier run, every record is inserted.
                            if (!(startdt == DateTime.MinValue || startdt.AddDays(1) < user.statHour))
                            {
                                SQLiteParameter[] paramsReadData ={
new SQLiteParameter("@StatHour", System.Data.DbType.Date),
new SQLiteParameter("@LastDomain", System.Data.DbType.String)
        };
                                paramsReadData[0].Value = user.statHour;
                                paramsReadData[1].Value = user.lastDomain;

                                using (SQLiteCommand cmd1 = new SQLiteCommand(sqliteconn))
                                {
                                    cmd1.Transaction = sqlTrans;
                                    cmd1.CommandText = sbSelect.ToString();
                                    cmd1.CommandType = CommandType.Text;
                                    foreach (var parameter in paramsReadData)
                                    {
                                        cmd1.Parameters.Add(parameter);
                                    }

                                    using (SQLiteDataReader reader1 = cmd1.ExecuteReader())
                                    {
                                        if (reader1.Read())
                                        {
                                            isNew = false;
                                            int LastId = 0, Thread_100 = 0, Thread_500 = 0, Thread_1000 = 0, Thread_1500 = 0, Thread_2000 = 0;
                                            // TryParse leaves a column at 0 when its text is empty
                                            // or not an integer, so such a column adds nothing.
                                            int.TryParse(reader1["LastId"].ToString(), out LastId);
                                            int.TryParse(reader1["Thread_100"].ToString(), out Thread_100);
                                            int.TryParse(reader1["Thread_500"].ToString(), out Thread_500);
                                            int.TryParse(reader1["Thread_1000"].ToString(), out Thread_1000);
                                            int.TryParse(reader1["Thread_1500"].ToString(), out Thread_1500);
                                            int.TryParse(reader1["Thread_2000"].ToString(), out Thread_2000);
                                            string TurnEffect = reader1["TurnEffect"].ToString();
                                            // Stored turn-effect values are merged into the
                                            // record: shared keys are summed and missing keys are
                                            // added, so stored {1:3,2:5} plus in-memory {1:4}
                                            // gives {1:7,2:5}.
                                            Dictionary<int, int> turneffect = GetTurnEffecatValue(TurnEffect);
                                            if (turneffect.Count > 0)
                                            {
                                                foreach (var item in turneffect)
                                                {
                                                    if (user.turneffect.ContainsKey(item.Key))
                                                    {
                                                        user.turneffect[item.Key] = user.turneffect[item.Key] + item.Value;
                                                        continue;
                                                    }
                                                    user.turneffect.Add(item.Key, item.Value);
                                                }
                                            }

                                            // Stored counts are added to the freshly gathered
                                            // totals, so the update writes their sum.
                                            user.lastId += LastId;
                                            user.thread_100 += Thread_100;
                                            user.thread_500 += Thread_500;
                                            user.thread_1000 += Thread_1000;
                                            user.thread_1500 += Thread_1500;
                                            user.thread_2000 += Thread_2000;
                                        }
                                        reader1.Close();
                                    }
                                }
                            }

                            SQLiteParameter[] paramsWriteData ={
new SQLiteParameter("@StatHour", System.Data.DbType.Date),
new SQLiteParameter("@LastDomain", System.Data.DbType.String),
new SQLiteParameter("@LastId", System.Data.DbType.Int32),
new SQLiteParameter("@Thread_100", System.Data.DbType.Int32),
new SQLiteParameter("@Thread_500", System.Data.DbType.Int32),
new SQLiteParameter("@Thread_1000", System.Data.DbType.Int32),
new SQLiteParameter("@Thread_1500", System.Data.DbType.Int32),
new SQLiteParameter("@Thread_2000", System.Data.DbType.Int32),
new SQLiteParameter("@TurnEffect", System.Data.DbType.String)
        };
                            paramsWriteData[0].Value = user.statHour;
                            paramsWriteData[1].Value = user.lastDomain;
                            paramsWriteData[2].Value = user.lastId;
                            paramsWriteData[3].Value = user.thread_100;
                            paramsWriteData[4].Value = user.thread_500;
                            paramsWriteData[5].Value = user.thread_1000;
                            paramsWriteData[6].Value = user.thread_1500;
                            paramsWriteData[7].Value = user.thread_2000;
                            // The merged dictionary goes back to text through GetTurnEffectResult
                            // before being stored in the TurnEffect column.
                            paramsWriteData[8].Value = GetTurnEffectResult(user.turneffect);

                            using (SQLiteCommand cmd1 = new SQLiteCommand(sqliteconn))
                            {
                                cmd1.Transaction = sqlTrans;
                                // Insert when no stored row was looked up or none was found;
                                // update when the select returned one.
                                cmd1.CommandText = isNew ? sbInsert.ToString() : sbUpdate.ToString();
                                cmd1.CommandType = CommandType.Text;
                                foreach (var parameter in paramsWriteData)
                                {
                                    cmd1.Parameters.Add(parameter);
                                }
                                int rows = cmd1.ExecuteNonQuery();
                                cmd1.Parameters.Clear();
                                // A write that affects no row aborts the batch: the transaction is
                                // rolled back and false is returned, so no report time is stored.
                                if (rows == 0)
                                {
                                    sqlTrans.Rollback();
                                    sqliteconn.Close();
                                    return false;
                                }
                            }
                        }

                        sqlTrans.Commit();
                        sqliteconn.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception in the write stage, including one from a rollback or commit, ends
                // here with false after OnFinally runs.
                LogHelper.LogWrite("同步整合论坛域名数据异常：" + ex.ToString());
                return false;
            }
            finally
            {
                OnFinally();
            }
            #endregion

            // The time stored is lastDataTime, the newest StatHour read before the threads ran,
            // not the end of the month; it is recorded only after a committed write.
            SetLastReportTime(dtMonth, "Integrateddomain", lastDataTime);
            return true;
        }
        #endregion
    }
}
