/*
 * Copies one month's keyword statistics from the database opened with PublicClass.historyfile and
 * its password into the database named by GetDBFile. Existing rows are merged by adding their
 * counts. The sync starts from the last recorded max AddTime for the month, reads the history
 * table's current maximum, and stops early when nothing is newer. Matching rows are loaded into
 * Keyword objects. Each one is then inserted, or added onto an existing row with the same name and
 * AddTime, inside one transaction held under the helper's Lock/UnLock pair. The new maximum is
 * saved only after a full commit, so a failed or cancelled run leaves the start point unchanged.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Linq;
using System.Text;
using CymeRia.Code.ReportModel;
using CymeRia.Code.Utility;
using System.ComponentModel;


namespace CymeRia.Code.ReportData
{
    public partial class KeywordData
    {
        //关键词数据同步
        private bool SyncKeywordData(DateTime dtMonth, BackgroundWorker worker)
        {
            #region 准备环境
            //字符串拼接
            StringBuilder sbSelect = new StringBuilder();
            //执行返回，是否操作成功
            bool blReturn = false;
            #endregion

            //开始采集时间
            DateTime dtBegin = dtMonth;
            // Reads the last recorded max time for this month and report type. The method writes
            // its new maximum with SaveMaxTime at the very end, and only after a successful
            // commit.
            DateTime? dtStart = LogRecordHelper.GetMaxTime(dtMonth, ReportType.Keyword, TimeType.Date);
            // A null result or DateTime.MinValue counts as having no prior time, so dtBegin stays
            // at dtMonth itself and not at the month's first day. Rows earlier in the month than
            // dtMonth are then not read.
            if (dtStart != null && dtStart.Value != DateTime.MinValue)
            {
                dtBegin = dtStart.Value;
            }
            //月份开始时间
            DateTime start = new DateTime(dtMonth.Year, dtMonth.Month, 1, 0, 0, 0, 0);
            //月份结束时间
            DateTime end = start.AddMonths(1);
            //关键词列表
            List<Keyword> listWords = new List<Keyword>();
            //历史数据最大时间
            DateTime maxTime = DateTime.MinValue;

            #region 条件判断
            // BETWEEN is inclusive at both ends, so a row whose AddTime equals dtBegin is read
            // again. The upper bound is midnight on the first day of the next month.
            sbSelect.Append("SELECT * FROM ReportKeyword WHERE AddTime Between @AddTimeStart AND @AddTimeEnd");
            SQLiteParameter[] parameters = new SQLiteParameter[]
            {
                 new SQLiteParameter("@AddTimeStart", DbType.Date),
                 new SQLiteParameter("@AddTimeEnd", DbType.Date)
            };
            // The data query is bounded below by dtBegin, the incremental start point, while the
            // max query below uses the month start.
            parameters[0].Value = dtBegin;
            parameters[1].Value = end;

            // The max query spans the whole month. Example: a dtMonth on the 17th gives start as
            // the 1st at 00:00 and end as the 1st of the following month at 00:00.
            string strMaxTime = "SELECT MAX(AddTime) AS MaxTime FROM ReportKeyword WHERE AddTime Between @AddTimeStart AND @AddTimeEnd";
            SQLiteParameter[] paraMaxTime = new SQLiteParameter[]
            {
                 new SQLiteParameter("@AddTimeStart", DbType.Date),
                 new SQLiteParameter("@AddTimeEnd", DbType.Date)
            };
            paraMaxTime[0].Value = start;
            paraMaxTime[1].Value = end;
            #endregion

            // Used only to reject names that are blank after trimming; the name stored on Keyword
            // keeps its original spacing.
            Func<string, string> trimWord = str => str.Trim();

            #region 链接临时数据库查询数据
            try
            {
                // The read phase opens the history file with its password and does not take the
                // helper's Lock, which is held only during the write phase below.
                using (SQLiteConnection conn = new SQLiteConnection(QuameNiaHistoryDBHelper.GetConnString(PublicClass.historyfile, PublicClass.historyfilepwd)))
                {
                    conn.Open();
                    // Cancellation is polled before each stage. Every cancelled exit returns false
                    // without saving a new max time, so the next run restarts from the same point.
                    if (worker.CancellationPending == true)
                    {
                        conn.Close();
                        return false;
                    }
                    using (SQLiteCommand comm = new SQLiteCommand(conn))
                    {
                        // Drops a leftover ReportKeywordTemp table on the history connection; no
                        // other statement in this method uses that table.
                        comm.CommandText = "DROP TABLE IF EXISTS ReportKeywordTemp";
                        comm.ExecuteNonQuery();
                        comm.CommandText = strMaxTime;
                        comm.CommandType = CommandType.Text;
                        foreach (SQLiteParameter p in paraMaxTime)
                        {
                            comm.Parameters.Add(p);
                        }
                        using (SQLiteDataReader rsMax = (SQLiteDataReader)comm.ExecuteReader())
                        {
                            // MAX over no rows still returns one row holding NULL. Its ToString
                            // gives an empty string, so the length check leaves maxTime at
                            // MinValue when the month has no data.
                            if (rsMax.Read())
                            {
                                if (rsMax["MaxTime"] != null && rsMax["MaxTime"].ToString().Length > 0)
                                {
                                    // Convert.ToDateTime parses the text with the current culture
                                    // and throws on an unreadable value, which lands in the catch
                                    // below and fails the sync.
                                    maxTime = Convert.ToDateTime(rsMax["MaxTime"].ToString());
                                }
                            }
                            rsMax.Close();
                        }
                    }
                    //没有新数据
                    if (maxTime == dtBegin)
                    {
                        // Equal values mean the month's newest row is the one already synced, so
                        // this returns success without writing or saving anything.
                        conn.Close();
                        return true;
                    }
                    if (worker.CancellationPending == true)
                    {
                        conn.Close();
                        return false;
                    }
                    using (SQLiteCommand cmdSelect = new SQLiteCommand(conn))
                    {
                        cmdSelect.CommandText = sbSelect.ToString();
                        cmdSelect.CommandType = CommandType.Text;
                        foreach (SQLiteParameter p in parameters)
                        {
                            cmdSelect.Parameters.Add(p);
                        }
                        using (SQLiteDataReader rs = (SQLiteDataReader)cmdSelect.ExecuteReader())
                        {
                            while (rs.Read())
                            {
                                // Checked per row so a long read can stop between records; the
                                // reader and connection are closed before returning false.
                                if (worker.CancellationPending == true)
                                {
                                    rs.Close();
                                    conn.Close();
                                    return false;
                                }
                                Keyword keyword = new Keyword();
                                string addTime = rs["AddTime"].ToString();
                                string keyWordName = rs["KeyWordName"].ToString();
                                // Rows with an empty AddTime or a blank name are skipped rather
                                // than failing the sync.
                                if (addTime.Length == 0 || trimWord(keyWordName).Length == 0)
                                {
                                    continue;
                                }
                                DateTime dtAddTime = DateTime.MinValue;
                                // An unparsable AddTime leaves dtAddTime at DateTime.MinValue, and
                                // the row is still kept with that time.
                                DateTime.TryParse(addTime, out dtAddTime);
                                keyword.AddTime = dtAddTime;
                                keyword.KeyWord = keyWordName;

                                int validcount = 0;
                                int invalidcount = 0;
                                int ordercount = 0;
                                int orderinvalidcount = 0;
                                int recentvisitcount = 0;
                                // Each counter stays 0 when the column is NULL or not an integer,
                                // because TryParse writes 0 on failure.
                                int.TryParse(rs["KeyWordValidCount"].ToString(), out validcount);
                                int.TryParse(rs["KeyWordInValidCount"].ToString(), out invalidcount);
                                int.TryParse(rs["KeyWordOrderCount"].ToString(), out ordercount);
                                int.TryParse(rs["KeyWordOrderInValidCount"].ToString(), out orderinvalidcount);
                                int.TryParse(rs["KeyWordRecentVisitCount"].ToString(), out recentvisitcount);
                                keyword.ValidCount = validcount;
                                keyword.InValidCount = invalidcount;
                                keyword.OrderCount = ordercount;
                                keyword.OrderInValidCount = orderinvalidcount;
                                keyword.RecentVisitCount = recentvisitcount;
                                listWords.Add(keyword);
                            }
                            rs.Close();
                        }
                    }
                    conn.Close();
                }
            }
            catch (Exception ex)
            {
                // Any read error is logged with the full exception and ends the sync as failed
                // before the lock is taken.
                LogHelper.Error("关键词历史数据读取出错：" + ex.ToString());
                blReturn = false;
                return blReturn;
            }
            #endregion

            // A last cancellation check before taking the lock, so a cancelled run never opens the
            // target database.
            if (worker.CancellationPending == true)
            {
                blReturn = false;
                return blReturn;
            }

            #region 数据同步
            // Lock is taken outside the try, so the finally's UnLock runs only once the lock is
            // held. Every return inside, including rollbacks and the catch, passes through UnLock.
            QuameNiaHistoryDBHelper.Lock();
            try
            {
                try
                {
                    string dbFile = QuameNiaHistoryDBHelper.GetDBFile();
                    StringBuilder stbSelect = new StringBuilder();
                    StringBuilder stbInsert = new StringBuilder();
                    StringBuilder stbUpdate = new StringBuilder();
                    // The select, insert and update all match on the pair KeyWordName and AddTime,
                    // which serves as a row's identity in the target table.
                    stbSelect.Append("SELECT * FROM ReportKeyword WHERE KeyWordName=@KeyWordName AND AddTime=@AddTime");
                    stbInsert.Append("INSERT INTo ReportKeyword(AddTime,keywordname,KeyWordValidCount,KeyWordInValidCount,KeyWordOrderCount,KeyWordOrderInValidCount,KeyWordRecentVisitCount)");
                    stbInsert.Append(" Values(@AddTime,@KeyWordName,@KeyWordValidCount,@KeyWordInValidCount,@KeyWordOrderCount,@KeyWordOrderInValidCount,@KeyWordRecentVisitCount)");
                    stbUpdate.Append("UPDATE ReportKeyword SET KeyWordValidCount=@KeyWordValidCount");
                    stbUpdate.Append(",KeyWordInValidCount=@KeyWordInValidCount,KeyWordOrderCount=@KeyWordOrderCount");
                    stbUpdate.Append(",KeyWordOrderInValidCount=@KeyWordOrderInValidCount");
                    stbUpdate.Append(",KeyWordRecentVisitCount=@KeyWordRecentVisitCount");
                    stbUpdate.Append(" Where KeyWordName=@KeyWordName AND AddTime=@AddTime");

                    using (SQLiteConnection conn = new SQLiteConnection(QuameNiaHistoryDBHelper.GetConnString(dbFile)))
                    {
                        conn.Open();
                        //事务开始
                        SQLiteTransaction trans = (SQLiteTransaction)conn.BeginTransaction();
                        // All inserts and updates share one transaction, so a rollback on failure
                        // or cancellation discards every row written by this run.
                        for (int i = 0; i < listWords.Count; i++)
                        {
                            // Starts true and is cleared when a matching row exists; true leads to
                            // the INSERT branch, false to the UPDATE branch.
                            bool update = true;
                            if (worker.CancellationPending == true)
                            {
                                trans.Rollback();
                                conn.Close();
                                blReturn = false;
                                return blReturn;
                            }
                            #region 查询语句
                            SQLiteParameter[] paraSelect = new SQLiteParameter[]
                            {
                                 new SQLiteParameter("@AddTime", DbType.Date),
                                 new SQLiteParameter("@KeyWordName", DbType.String)
                            };
                            paraSelect[0].Value = listWords[i].AddTime;
                            paraSelect[1].Value = listWords[i].KeyWord;
                            #endregion
                            using (SQLiteCommand cmd = new SQLiteCommand(conn))
                            {
                                cmd.Transaction = trans;
                                cmd.CommandText = stbSelect.ToString();
                                cmd.CommandType = CommandType.Text;
                                foreach (SQLiteParameter p in paraSelect)
                                {
                                    cmd.Parameters.Add(p);
                                }
                                using (SQLiteDataReader rsUpdate = (SQLiteDataReader)cmd.ExecuteReader())
                                {
                                    // When a row already exists, its stored counts are added onto
                                    // the Keyword in memory, so the update writes the sum.
                                    // Example: a stored ValidCount of 5 and a synced ValidCount of
                                    // 3 make the update write 8. The select runs on the same
                                    // connection and transaction, so a later list entry with the
                                    // same name and AddTime finds the row just inserted and adds
                                    // onto it.
                                    if (rsUpdate.Read())
                                    {
                                        update = false;

                                        int validcount = 0;
                                        int.TryParse(rsUpdate["KeyWordValidCount"].ToString(), out validcount);
                                        listWords[i].ValidCount += validcount;

                                        int invalidcount = 0;
                                        int.TryParse(rsUpdate["KeyWordInValidCount"].ToString(), out invalidcount);
                                        listWords[i].InValidCount += invalidcount;

                                        int ordercount = 0;
                                        int.TryParse(rsUpdate["KeyWordOrderCount"].ToString(), out ordercount);
                                        listWords[i].OrderCount += ordercount;

                                        int orderinvalidcount = 0;
                                        int.TryParse(rsUpdate["KeyWordOrderInValidCount"].ToString(), out orderinvalidcount);
                                        listWords[i].OrderInValidCount += orderinvalidcount;

                                        int recentvisitcount = 0;
                                        int.TryParse(rsUpdate["KeyWordRecentVisitCount"].ToString(), out recentvisitcount);
                                        listWords[i].RecentVisitCount += recentvisitcount;
                                    }
                                    rsUpdate.Close();
                                }
                            }

                            #region 保存数据库
                            // No existing row was found, so the counts read from the history row
                            // are inserted as they are.
                            if (update)
                            {
                                SQLiteParameter[] paraInsert = new SQLiteParameter[]
                                {
                                new SQLiteParameter("@AddTime", DbType.Date),new SQLiteParameter("@KeyWordName", DbType.String),
                                new SQLiteParameter("@KeyWordValidCount", DbType.Int32),new SQLiteParameter("@KeyWordInValidCount", DbType.Int32),
                                new SQLiteParameter("@KeyWordOrderCount", DbType.Int32),new SQLiteParameter("@KeyWordOrderInValidCount", DbType.Int32),
                                new SQLiteParameter("@KeyWordRecentVisitCount", DbType.Int32)
                                };
                                paraInsert[0].Value = listWords[i].AddTime;
                                paraInsert[1].Value = listWords[i].KeyWord;
                                paraInsert[2].Value = listWords[i].ValidCount;
                                paraInsert[3].Value = listWords[i].InValidCount;
                                paraInsert[4].Value = listWords[i].OrderCount;
                                paraInsert[5].Value = listWords[i].OrderInValidCount;
                                paraInsert[6].Value = listWords[i].RecentVisitCount;

                                using (SQLiteCommand cmdInsert = new SQLiteCommand(conn))
                                {
                                    cmdInsert.Transaction = trans;
                                    cmdInsert.CommandText = stbInsert.ToString();
                                    cmdInsert.CommandType = CommandType.Text;
                                    foreach (SQLiteParameter p in paraInsert)
                                    {
                                        cmdInsert.Parameters.Add(p);
                                    }
                                    // Zero affected rows is treated as failure: the whole
                                    // transaction is rolled back and the method returns false.
                                    int rows = cmdInsert.ExecuteNonQuery();
                                    cmdInsert.Parameters.Clear();
                                    if (rows == 0)
                                    {
                                        trans.Rollback();
                                        conn.Close();
                                        blReturn = false;
                                        return blReturn;
                                    }
                                }
                            }
                            else
                            {
                                SQLiteParameter[] paraUpdate = new SQLiteParameter[]
                                {
                                new SQLiteParameter("@AddTime", DbType.Date),new SQLiteParameter("@KeyWordName", DbType.String),
                                new SQLiteParameter("@KeyWordValidCount", DbType.Int32),new SQLiteParameter("@KeyWordInValidCount", DbType.Int32),
                                new SQLiteParameter("@KeyWordOrderCount", DbType.Int32),new SQLiteParameter("@KeyWordOrderInValidCount", DbType.Int32),
                                new SQLiteParameter("@KeyWordRecentVisitCount", DbType.Int32)
                                };
                                paraUpdate[0].Value = listWords[i].AddTime;
                                paraUpdate[1].Value = listWords[i].KeyWord;
                                paraUpdate[2].Value = listWords[i].ValidCount;
                                paraUpdate[3].Value = listWords[i].InValidCount;
                                paraUpdate[4].Value = listWords[i].OrderCount;
                                paraUpdate[5].Value = listWords[i].OrderInValidCount;
                                paraUpdate[6].Value = listWords[i].RecentVisitCount;

                                using (SQLiteCommand cmdUpdate = new SQLiteCommand(conn))
                                {
                                    cmdUpdate.Transaction = trans;
                                    cmdUpdate.CommandText = stbUpdate.ToString();
                                    cmdUpdate.CommandType = CommandType.Text;
                                    foreach (SQLiteParameter p in paraUpdate)
                                    {
                                        cmdUpdate.Parameters.Add(p);
                                    }
                                    // The UPDATE uses the same name and AddTime match as the
                                    // select, so it targets the row just found. Zero affected rows
                                    // rolls back the run.
                                    int rows = cmdUpdate.ExecuteNonQuery();
                                    cmdUpdate.Parameters.Clear();
                                    if (rows == 0)
                                    {
                                        trans.Rollback();
                                        conn.Close();
                                        blReturn = false;
                                        return blReturn;
                                    }
                                }
                            }
                            #endregion
                        }

                        // Reached only after every keyword has been written. An empty list still
                        // opens and commits an empty transaction.
                        trans.Commit();
                        conn.Close();
                    }
                }
                catch (Exception ex)
                {
                    // Errors during the write phase are logged and return false; the finally still
                    // releases the lock.
                    LogHelper.Error("关键词数据同步出错：" + ex.ToString());
                    blReturn = false;
                    return blReturn;
                }
            }
            finally
            {
                // Runs whichever way the try block exits, once Lock has succeeded.
                QuameNiaHistoryDBHelper.UnLock();
            }
            #endregion

            // Saved only on success, after the commit and outside the lock. maxTime is the
            // month-wide maximum from the first query, so it is MinValue when the month had no
            // rows, and the start-point check treats that as having no prior time.
            LogRecordHelper.SaveMaxTime(dtMonth, "Keyword", maxTime);
            blReturn = true;
            return blReturn;
        }
    }
}
