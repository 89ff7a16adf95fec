/*
 * Brings the integrated daily reception statistics for one month up to date in a separate
 * integrated database, working forward from the last recorded sync time. SyncIntegratedDayTimeData
 * first reads the newest reception time in that month from the password-protected history file,
 * and stops early when nothing is newer than the stored sync time. It then splits the remaining
 * span into batches of about ten days, starts one thread per batch, and waits for all of them
 * before reading the shared m_listIntegratedDayTime list. Under the history lock it writes one row
 * per day in a single transaction, adding to rows an earlier sync already wrote, and then records
 * the new sync time. The BackgroundWorker is polled throughout, and a cancel returns false without
 * saving the sync time.
 */
using LRAnalysis.Code.ReportModel;
using LRAnalysis.Code.ReportService;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Threading;
using System.Data.SQLite;
using System.Runtime.CompilerServices;
using System.ComponentModel;

namespace LRAnalysis.Code.ReportData
{
    /// <summary>
    /// 综合接待数据生成【专题】
    /// </summary>
    public partial class ColligateData
    {
        #region 同步历史库数据【整理到历史库】

        #region 生成接待明细数据【整理到历史库中】
        /// <summary>
        /// 生成接待明细数据【整理到历史库中】
        /// </summary>
        /// <param name="dtMonth">查询条件月份</param>
        /// <param name="worker">子线程对象</param>
        /// <returns>返回布尔：成功=true; 否则=false.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool SyncIntegratedDayTimeData(DateTime dtMonth, BackgroundWorker worker)
        {
            //开始时间
            DateTime startTime = dtMonth;

            //上次同步时间
            DateTime lastSyncTime = DateTime.MinValue;

            #region 根据历史库最大时间查询开始时间

            // A stored sync time moves both the scan start and the merge threshold forward. With
            // none, startTime stays at dtMonth and lastSyncTime stays at MinValue, so every day
            // row is later inserted rather than merged.
            var syncTime = GetHistorySyncTime(dtMonth, ReportType.IntegratedDay, TimeType.Date);
            if (syncTime != null && (DateTime)syncTime != DateTime.MinValue)
            {
                startTime = (DateTime)syncTime;
                lastSyncTime = (DateTime)syncTime;
            }

            //查询月份的开始与结束时间
            DateTime monthStart = new DateTime(dtMonth.Year, dtMonth.Month, 1, 0, 0, 0, 0);
            // monthEnd is the first instant of the next month, so the range is half-open: for
            // March it runs from March 1 00:00 up to, but not including, April 1 00:00.
            DateTime monthEnd = monthStart.AddMonths(1);

            //数据最大时间
            DateTime maxDataTime = DateTime.MinValue;

            //SQL语句拼写
            string querySql = @"select max(receivetime) as returnresult from reception where receivetime>=@starttime and receivetime<@endtime";

            //数据库操作参数信息
            SQLiteParameter[] sqlparams = new SQLiteParameter[]
            {
                new SQLiteParameter("@starttime", DbType.Date),
                new SQLiteParameter("@endtime", DbType.Date)
            };
            sqlparams[0].Value = monthStart;
            sqlparams[1].Value = monthEnd;

            // A failure opening or querying the history file is logged and returns false before
            // any batch thread is started.
            try
            {
                using (var sqliteConn = new SQLiteConnection(SqliteHelper.GetSqliteConnStr(PublicClass.historyfile,
                    PublicClass.historyfilepwd)))
                {
                    sqliteConn.Open();

                    // A cancel raised before the query returns false, with no work done.
                    if (worker.CancellationPending)
                    {
                        sqliteConn.Close();
                        return false;
                    }

                    #region 【1.查询历史库最大时间】

                    using (SQLiteCommand cmd = new SQLiteCommand(sqliteConn))
                    {
                        // Switches the history connection to write-ahead logging before the read.
                        cmd.CommandText = "PRAGMA journal_mode = WAL";
                        cmd.ExecuteNonQuery();

                        #region 【读取历史库最大时间】

                        cmd.CommandText = querySql;
                        cmd.CommandType = CommandType.Text;
                        cmd.Parameters.AddRange(sqlparams);
                        using (SQLiteDataReader reader = (SQLiteDataReader)cmd.ExecuteReader())
                        {
                            if (reader.Read())
                            {
                                // When the month has no receptions, max() yields NULL, its string
                                // form is empty, and maxDataTime stays at MinValue.
                                if (reader["returnresult"] != null && reader["returnresult"].ToString().Length > 0)
                                {
                                    maxDataTime = Convert.ToDateTime(reader["returnresult"].ToString());
                                }
                            }

                            reader.Close();
                        }

                        #endregion
                    }

                    // When the newest reception equals the stored sync time, nothing has arrived
                    // since the last run. The method then reports success without touching the
                    // integrated database or the saved sync time.
                    if (maxDataTime == startTime)
                    {
                        sqliteConn.Close();
                        return true;
                    }
                    else if (worker.CancellationPending)
                    {
                        sqliteConn.Close();
                        return false;
                    }

                    //关闭数据库连接
                    sqliteConn.Close();

                    #endregion

                }
            }
            catch (Exception ex)
            {
                LogHelper.Error("查询历史库最大时间异常：" + ex.ToString());
                return false;
            }

            #endregion

            #region 实际分批处理数据【以此来缩短每次文件操作时间，防止操作大数据而造成异常失败】

            //定义每次设置最大天数
            int totalDay = 10;

            //接待明细结果集
            m_listIntegratedDayTime = new List<IntegratedDayTime>();

            //创建执行结果集
            List<EventWaitHandle> listMrh = new List<EventWaitHandle>();

            // Each pass covers startTime up to the last second of the day ten days later. Starting
            // March 1 00:00, the batches are Mar 1 to Mar 11 23:59:59, then Mar 12 to Mar 22
            // 23:59:59, then Mar 23 up to the clipped monthEnd. So a month scanned from its 1st
            // needs three threads.
            while (startTime < monthEnd)
            {
                DateTime dayTime = startTime.AddDays(totalDay);

                //结束时间精确到当天最后一秒
                DateTime nextDay = new DateTime(dayTime.Year, dayTime.Month, dayTime.Day, 0, 0, 0);
                nextDay = nextDay.AddDays(1);
                DateTime endTime = nextDay.AddSeconds(-1);

                // Clips the last batch to monthEnd. The next startTime then lands one second past
                // monthEnd, which ends the loop.
                if (endTime > monthEnd)
                {
                    endTime = monthEnd;
                }

                #region 开启线程处理业务

                // Each batch gets its own unsignalled event, passed to the thread in the tuple
                // together with its time range and the worker. WaitAll below blocks until every
                // event in listMrh is signalled.
                ManualResetEvent mre = new ManualResetEvent(false);

                //将处理线程保存到集合中
                listMrh.Add(mre);

                //定义业务接口处理返回结果
                new Thread(ThreadGetIntegratedDayTimeData).Start(new Tuple<DateTime, DateTime, BackgroundWorker, EventWaitHandle>(startTime, endTime, worker, mre));

                #endregion

                //修改开始日期
                startTime = endTime.AddSeconds(1);
            }

            #endregion

            //因为控制台要执行大量的接口，所以等待异步执行完成。
            WaitHandle.WaitAll(listMrh.ToArray());

            // Checked only after all batch threads have signalled, so a cancel during batching
            // still waits for every thread before returning false.
            if (worker.CancellationPending)
            {
                return false;
            }

            #region 写入接待明细数据

            try
            {
                // The finally block releases this lock on every exit, including the early returns
                // for cancel and for a failed write.
                EnterHistoryLock();

                try
                {
                    string dbFile = GetIntegratedDbFile();

                    StringBuilder selectSql = new StringBuilder();
                    StringBuilder insertSql = new StringBuilder();
                    StringBuilder updateSql = new StringBuilder();
                    // Looks up the stored row for one day. Only the first match is read.
                    selectSql.Append("select * from integrateddaytime where daytime=@daytime limit 0,1");
                    insertSql.Append("insert into integrateddaytime(daytime,receptionnum,firstnum,againnum,effectivenum,invalidnum,turnnum,cids,turneffect) values(@daytime,@receptionnum,@firstnum,@againnum,@effectivenum,@invalidnum,@turnnum,@cids,@turneffect)");
                    updateSql.Append("update integrateddaytime set receptionnum=@receptionnum,firstnum=@firstnum,againnum=@againnum,effectivenum=@effectivenum,invalidnum=@invalidnum,turnnum=@turnnum,cids=@cids,turneffect=@turneffect where daytime=@daytime");

                    using (var sqliteConn = new SQLiteConnection(SqliteHelper.GetSqliteConnStr(dbFile)))
                    {
                        sqliteConn.Open();

                        using (SQLiteCommand cmd = new SQLiteCommand(sqliteConn))
                        {
                            // Turns off sync waits on this connection to speed up the bulk of
                            // per-day writes.
                            cmd.CommandText = "PRAGMA synchronous = OFF";
                            cmd.ExecuteNonQuery();
                        }

                        // Every day row goes through this one transaction, so a cancel or a write
                        // that affects no row rolls back all rows written in this call.
                        SQLiteTransaction trans = sqliteConn.BeginTransaction();

                        foreach (IntegratedDayTime item in m_listIntegratedDayTime)
                        {
                            bool isInsert = true;

                            if (worker.CancellationPending)
                            {
                                trans.Rollback();
                                sqliteConn.Close();
                                return false;
                            }

                            //已同步过的日期需要合并原有数据
                            if (!(lastSyncTime == DateTime.MinValue || lastSyncTime.AddDays(1) < item.daytime))
                            {
                                using (SQLiteCommand cmd = new SQLiteCommand(sqliteConn))
                                {
                                    cmd.Transaction = trans;
                                    cmd.CommandText = selectSql.ToString();
                                    cmd.CommandType = CommandType.Text;
                                    cmd.Parameters.Add(new SQLiteParameter("@daytime", DbType.Date) { Value = item.daytime });
                                    using (SQLiteDataReader reader = (SQLiteDataReader)cmd.ExecuteReader())
                                    {
                                        // If no row is stored for that day, isInsert stays true
                                        // and the day is inserted even inside the merge window.
                                        if (reader.Read())
                                        {
                                            isInsert = false;

                                            int receptionNum = 0;
                                            int firstNum = 0;
                                            int againNum = 0;
                                            int effectiveNum = 0;
                                            int invalidNum = 0;
                                            int turnNum = 0;
                                            // TryParse leaves 0 for empty or non-numeric stored
                                            // values, so a bad column adds nothing rather than
                                            // throwing.
                                            int.TryParse(reader["receptionnum"].ToString(), out receptionNum);
                                            int.TryParse(reader["firstnum"].ToString(), out firstNum);
                                            int.TryParse(reader["againnum"].ToString(), out againNum);
                                            int.TryParse(reader["effectivenum"].ToString(), out effectiveNum);
                                            int.TryParse(reader["invalidnum"].ToString(), out invalidNum);
                                            int.TryParse(reader["turnnum"].ToString(), out turnNum);

                                            string cids = reader["cids"].ToString();
                                            if (cids != null && cids.Trim().Length > 0)
                                            {
                                                // Stored ids are appended to the batch's ids.
                                                // Duplicates are removed only when the parameters
                                                // are built.
                                                item.listCid.AddRange(cids.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries));
                                            }

                                            // Merges the stored per-key values by summing matching
                                            // keys and adding missing ones. For example, a batch
                                            // {1:2} and a stored {1:3, 2:1} become {1:5, 2:1}.
                                            Dictionary<int, int> turnEffect = GetTurnEffecatValue(reader["turneffect"].ToString());
                                            if (turnEffect.Count > 0)
                                            {
                                                foreach (KeyValuePair<int, int> kv in turnEffect)
                                                {
                                                    if (item.turneffect.ContainsKey(kv.Key))
                                                    {
                                                        item.turneffect[kv.Key] = item.turneffect[kv.Key] + kv.Value;
                                                    }
                                                    else
                                                    {
                                                        item.turneffect.Add(kv.Key, kv.Value);
                                                    }
                                                }
                                            }

                                            // Stored counts are added to the batch counts, so the
                                            // update writes running totals for the day, not just
                                            // the new receptions.
                                            item.receptionnum = item.receptionnum + receptionNum;
                                            item.firstnum = item.firstnum + firstNum;
                                            item.againnum = item.againnum + againNum;
                                            item.effectivenum = item.effectivenum + effectiveNum;
                                            item.invalidnum = item.invalidnum + invalidNum;
                                            item.turnnum = item.turnnum + turnNum;
                                        }

                                        reader.Close();
                                    }
                                }
                            }

                            using (SQLiteCommand cmd = new SQLiteCommand(sqliteConn))
                            {
                                cmd.Transaction = trans;
                                // The update targets the row by daytime, which the select above
                                // has just found inside the same transaction.
                                cmd.CommandText = isInsert ? insertSql.ToString() : updateSql.ToString();
                                cmd.CommandType = CommandType.Text;
                                cmd.Parameters.AddRange(GetIntegratedDayTimeParams(item));
                                int result = cmd.ExecuteNonQuery();
                                cmd.Parameters.Clear();

                                // Zero affected rows aborts the whole transaction, and the sync
                                // time is left unchanged for a later retry.
                                if (result == 0)
                                {
                                    trans.Rollback();
                                    sqliteConn.Close();
                                    return false;
                                }
                            }
                        }

                        // Only after this commit does the method save maxDataTime as the month's
                        // new sync time. Every earlier false return skips that save.
                        trans.Commit();
                        sqliteConn.Close();
                    }
                }
                catch (Exception ex)
                {
                    LogHelper.Error("生成综合接待明细数据异常：" + ex.ToString());
                    return false;
                }
            }
            finally
            {
                // Runs after both the inner catch and any early return, so the history lock is
                // never left held.
                ExitHistoryLock();
            }

            #endregion

            //保存本次同步时间
            SaveHistorySyncTime(dtMonth, "integratedday", maxDataTime);

            return true;
        }

        /// <summary>
        /// 生成接待明细写入参数
        /// </summary>
        /// <param name="item">接待明细</param>
        /// <returns>参数集合</returns>
        private SQLiteParameter[] GetIntegratedDayTimeParams(IntegratedDayTime item)
        {
            // The array indexes below must stay in the same order as these declarations. The names
            // match the placeholders in both the insert and the update SQL.
            SQLiteParameter[] sqlparams = new SQLiteParameter[]
            {
                new SQLiteParameter("@daytime", DbType.Date),
                new SQLiteParameter("@receptionnum", DbType.Int32),
                new SQLiteParameter("@firstnum", DbType.Int32),
                new SQLiteParameter("@againnum", DbType.Int32),
                new SQLiteParameter("@effectivenum", DbType.Int32),
                new SQLiteParameter("@invalidnum", DbType.Int32),
                new SQLiteParameter("@turnnum", DbType.Int32),
                new SQLiteParameter("@cids", DbType.String),
                new SQLiteParameter("@turneffect", DbType.String)
            };
            sqlparams[0].Value = item.daytime;
            sqlparams[1].Value = item.receptionnum;
            sqlparams[2].Value = item.firstnum;
            sqlparams[3].Value = item.againnum;
            sqlparams[4].Value = item.effectivenum;
            sqlparams[5].Value = item.invalidnum;
            sqlparams[6].Value = item.turnnum;
            // Joins the unique ids with '|'. For example, ids a, b, a become "a|b", and an empty
            // list becomes an empty string.
            sqlparams[7].Value = string.Join("|", item.listCid.Distinct().ToList().ToArray());
            // Serialises the merged per-key values back to the text form that GetTurnEffecatValue
            // parses when the row is read on a later merge.
            sqlparams[8].Value = GetTurnEffectResult(item.turneffect);
            return sqlparams;
        }

        #endregion

        #endregion

    }
}
