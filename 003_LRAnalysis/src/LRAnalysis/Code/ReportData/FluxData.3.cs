/*
 * Copies one month of per-day, per-source visitor statistics from the history database into the
 * current report database. It first reads the latest date already stored for the month. If that
 * date matches the resume point, it returns early. Otherwise it splits the remaining span into
 * chunks, hands each chunk to a ThreadGetSourceDataDay thread and waits for all of them. Entries
 * found in m_listSourceVisitorsDay after the wait are written in one transaction under FluxDB's
 * lock, and entries dated near the last synced date are merged with any stored row for the same
 * date and source. Cancellation through the BackgroundWorker is checked between phases and per
 * entry, and any cancel or failure returns false.
 */
using LRAnalysis.Code.FluxModel;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SQLite;
using System.Linq;
using System.Text;
using System.Threading;
namespace LRAnalysis.Code.ReportData
{
    public partial class FluxData
    {
        /// <summary>
        /// 同步每个源客户每日数据
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool SyncSourceVisitorsData(DateTime dtMonth, BackgroundWorker worker)
        {
            // Resume point for the chunking loop. It starts at the month value passed in and moves
            // to the last recorded source date if there is one.
            var dtStartvisit = dtMonth;
            // Stays MinValue when nothing has been recorded, which later sends every entry
            // straight to the write command without reading stored rows.
            var dtLastVisit = DateTime.MinValue;
            var getvisitflag = getLastDateByReportType(dtMonth, Code.ReportModel.ReportType.FluxSource, Code.ReportModel.TimeType.Date);
            // A null or MinValue result means no earlier run, so both dates keep their defaults.
            if (getvisitflag != null && (DateTime)getvisitflag != DateTime.MinValue)
            {
                dtStartvisit = (DateTime)getvisitflag;
                dtLastVisit = (DateTime)getvisitflag;
            }
            // The month bounds form a half-open range: for any day in March, dtStart is Mar 1
            // 00:00 and dtEnd is Apr 1 00:00. They serve as the query parameters and as the loop
            // limit below.
            var dtStart = new DateTime(dtMonth.Year, dtMonth.Month, 1, 0, 0, 0, 0);
            var dtEnd = dtStart.AddMonths(1);
            bool bRet = true;
            // Latest date read from the history database. It decides the early exit and is saved
            // as the refresh time at the end, and it stays MinValue if the query yields no usable
            // value.
            DateTime dtLast = DateTime.MinValue;
            string strSql = "";
            string strDb = PublicClass.historyfile;
            string strDbPwd = PublicClass.historyfilepwd;

            // The first parameter takes its name from the site table constant and the second is
            // @dtMax; they carry the month start and end.
            SQLiteParameter[] arrDbParam = new SQLiteParameter[]{
                    new SQLiteParameter(Code.SelmelixDataTable.YcYxSite._DATE_, DbType.Date),
                    new SQLiteParameter("@dtMax", DbType.Date)};


            arrDbParam[0].Value = dtStart;
            arrDbParam[1].Value = dtEnd;

            try
            {
                // This first connection only reads the latest date and is closed before any
                // threads start.
                using (SQLiteConnection conn = new SQLiteConnection(FluxDB.GetDbConnectStr(strDb, strDbPwd)))
                {
                    conn.Open();
                    // Checking for cancel right after opening skips the query for a job that has
                    // been stopped; false tells the caller the sync did not complete.
                    if (worker.CancellationPending)
                    {
                        conn.Close();
                        bRet = false;
                        return bRet;
                    }
                    using (SQLiteCommand cmd = new SQLiteCommand(conn))
                    {
                        cmd.CommandText = "";
                        cmd.ExecuteNonQuery();
                        cmd.CommandText = strSql;
                        cmd.CommandType = CommandType.Text;
                        foreach (SQLiteParameter par in arrDbParam)
                            cmd.Parameters.Add(par);

                        // Only the first row is read, and an empty value leaves dtLast at
                        // MinValue.
                        using (SQLiteDataReader reader = (SQLiteDataReader)cmd.ExecuteReader())
                        {
                            if (reader.Read())
                            {
                                if (reader[""] != null && reader[""].ToString().Length > 0)
                                {
                                    dtLast = DateTime.Parse(reader[""].ToString());
                                }
                            }
                            reader.Close();
                        }
                    }
                    // When the latest stored date equals the resume point there is nothing newer
                    // to sync. This counts as success and skips the thread phase, the write phase
                    // and SaveMaxRefreshTime.
                    if (dtLast == dtStartvisit)
                    {
                        conn.Close();
                        bRet = true;
                        return bRet;
                    }
                    if (worker.CancellationPending)
                    {
                        conn.Close();
                        bRet = false;
                        return bRet;
                    }
                    conn.Close();
                }
            }
            catch (Exception e)
            {
                // An exception in this phase is logged and reported as failure before any data has
                // been written.
                MivoLia.Instance.logError(string.Format("{0}", e.ToString()));
                bRet = false;
                return bRet;
            }

            //开线程记录全部的数据
            int minute = 10;

            // The list is replaced with a new empty one before the threads start and is read only
            // after WaitAll returns, so entries from an earlier call are not written again.
            this.m_listSourceVisitorsDay = new List<SourceVisitorsDay>();
            List<EventWaitHandle> listWaitHandle = new List<EventWaitHandle>();
            // Splits [dtStartvisit, dtEnd) into spans that end at 23:59:59 of the day ten days
            // after each span's start. For March: Mar 1 00:00 to Mar 11 23:59:59, then Mar 12 to
            // Mar 22 23:59:59, then Mar 23 to Apr 1 00:00 after clamping. The next start is Apr 1
            // 00:00:01, which ends the loop.
            while (dtStartvisit < dtEnd)
            {
                DateTime dtStartTime = dtStartvisit.AddDays(minute);
                DateTime dtDay = new DateTime(dtStartTime.Year, dtStartTime.Month, dtStartTime.Day, 0, 0, 0);
                dtDay = dtDay.AddDays(1);
                DateTime dtEndTime = dtDay.AddSeconds(-1);
                if (dtEndTime > dtEnd)
                {
                    dtEndTime = dtEnd;
                }
                // Each thread gets its own unsignaled event in the tuple along with its span and
                // the worker. WaitAll below blocks until every handle in the list is set.
                ManualResetEvent threadHandle = new ManualResetEvent(false);
                listWaitHandle.Add(threadHandle);
                new Thread(new ParameterizedThreadStart(ThreadGetSourceDataDay)).Start(
                    new Tuple<DateTime, DateTime, BackgroundWorker, EventWaitHandle>(dtStartvisit, dtEndTime, worker, threadHandle));
                // The next span starts one second after this one ends, so spans neither overlap
                // nor leave a gap.
                dtStartvisit = dtEndTime.AddSeconds(1);
            }
            WaitHandle.WaitAll(listWaitHandle.ToArray());

            // Checked after all threads have finished, so a cancel during reading stops the method
            // before anything is written.
            if (worker.CancellationPending)
            {
                bRet = false;
                return bRet;
            }

            #region  获取每个源客户每一天数据
            try
            {
                // The lock is released in finally on every exit path, including the early returns
                // inside the loop below.
                FluxDB.EnterDbLock();
                string strDbFile = FluxDB.GetCurDbFile();
                StringBuilder sbSqlComm = new StringBuilder();
                StringBuilder sbSqlType = new StringBuilder();
                StringBuilder sbSqlCommType = new StringBuilder();
                // sbSqlType writes entries that have no stored counterpart, sbSqlComm reads a
                // stored row, and sbSqlCommType writes back a merged row.
                sbSqlComm.Append(" select {0}, count({1}) from {2} where {3} >= @dtStart and {3} < @dtEnd group by {4} order by {5} ");
                sbSqlType.Append(" select {0}, {1}, count({2}) from {3} where {4} >= @dtStart and {4} < @dtEnd group by {5} ,{6} order by {7}, {8} DESC ");
                sbSqlCommType.Append(" select {0}, count({1}) from {2} where {3} >= @dtStart and {3} < @dtEnd group by {4} order by {5} ");
                using (SQLiteConnection conn = new SQLiteConnection(FluxDB.GetDbConnectStr(strDbFile)))
                {
                    conn.Open();
                    using (SQLiteCommand cmdInit = new SQLiteCommand(conn))
                    {
                        cmdInit.CommandText = "";
                        cmdInit.ExecuteNonQuery();
                    }

                    // One transaction covers every entry, so a cancel or a zero-row write rolls
                    // back everything from this run.
                    SQLiteTransaction tran = conn.BeginTransaction();

                    #region 获取每日每个源网站数据
                    foreach (SourceVisitorsDay webData in this.m_listSourceVisitorsDay)
                    {
                        // Stays true unless a stored row for the same date and source is found. It
                        // chooses between sbSqlType and sbSqlCommType when saving.
                        bool bNewRow = true;
                        if (worker.CancellationPending)
                        {
                            tran.Rollback();
                            conn.Close();

                            bRet = false;
                            return bRet;
                        }
                        // Entries more than one day after the last synced date are written
                        // directly without reading stored rows. With dtLastVisit at Mar 10 00:00,
                        // an entry dated Mar 12 goes here, while Mar 10 and Mar 11 take the merge
                        // path.
                        if ((dtLastVisit == DateTime.MinValue) || dtLastVisit.AddDays(1) < webData.dtDate)
                        {
                            SQLiteParameter[] arrDbParamUp = new SQLiteParameter[]{
                            new SQLiteParameter(Code.SelmelixDataTable.YcYxSourceDate._DATE_, DbType.Date),
                            new SQLiteParameter(Code.SelmelixDataTable.YcYxSourceDate._SOURCE_, DbType.String),
                            new SQLiteParameter(Code.SelmelixDataTable.YcYxSourceDate._TOTURNOVER_, DbType.Int32),
                            new SQLiteParameter(Code.SelmelixDataTable.YcYxSourceDate._NEWTURNOVER_, DbType.Int32),
                            new SQLiteParameter(Code.SelmelixDataTable.YcYxSourceDate._CID_, DbType.String),
                            new SQLiteParameter(Code.SelmelixDataTable.YcYxSourceDate._IP_, DbType.String),
                            new SQLiteParameter(Code.SelmelixDataTable.YcYxSourceDate._VISITS_, DbType.Int32),
                            new SQLiteParameter(Code.SelmelixDataTable.YcYxSourceDate._NEWVISITS_, DbType.Int32),

                            };


                            arrDbParamUp[0].Value = webData.dtDate;
                            arrDbParamUp[1].Value = webData.strSource;
                            arrDbParamUp[2].Value = webData.intAllTurnover;
                            arrDbParamUp[3].Value = webData.intNewTurnover;
                            // The cid and IP lists are stored as single '|'-joined strings with
                            // duplicates removed.
                            arrDbParamUp[4].Value = String.Join("|", webData.listCid.Distinct().ToList());
                            arrDbParamUp[5].Value = String.Join("|", webData.listIP.Distinct().ToList());
                            arrDbParamUp[6].Value = webData.intAllVisits;
                            arrDbParamUp[7].Value = webData.intNewVisits;

                            using (SQLiteCommand cmd = new SQLiteCommand(conn))
                            {
                                cmd.Transaction = tran;

                                cmd.CommandText = sbSqlType.ToString();
                                cmd.CommandType = CommandType.Text;
                                foreach (SQLiteParameter par in arrDbParamUp)
                                    cmd.Parameters.Add(par);

                                // A write that affects no rows counts as failure: the transaction
                                // is rolled back and false is returned.
                                int intRet = cmd.ExecuteNonQuery();
                                cmd.Parameters.Clear();
                                if (intRet == 0)
                                {
                                    tran.Rollback();

                                    conn.Close();
                                    bRet = false;
                                    return bRet;
                                }
                            }
                        }
                        else
                        {
                            SQLiteParameter[] arrDbParamUp = new SQLiteParameter[]{
                            new SQLiteParameter(Code.SelmelixDataTable.YcYxSourceDate._DATE_, DbType.Date),
                            new SQLiteParameter(Code.SelmelixDataTable.YcYxSourceDate._SOURCE_, DbType.String),

                            };


                            arrDbParamUp[0].Value = webData.dtDate;
                            arrDbParamUp[1].Value = webData.strSource;


                            using (SQLiteCommand cmd = new SQLiteCommand(conn))
                            {
                                cmd.Transaction = tran;
                                cmd.CommandText = sbSqlComm.ToString();
                                cmd.CommandType = CommandType.Text;
                                foreach (SQLiteParameter par in arrDbParamUp)
                                    cmd.Parameters.Add(par);

                                // If a stored row exists, its counts are added to the entry's
                                // counts and its '|'-separated cid and IP values are appended. The
                                // saved row therefore holds the old and new data together.
                                using (SQLiteDataReader reader = (SQLiteDataReader)cmd.ExecuteReader())
                                {
                                    if (reader.Read())
                                    {
                                        bNewRow = false;

                                        int toturnover = 0;
                                        int newtuover = 0;
                                        int vistis = 0;
                                        int newvistis = 0;
                                        // TryParse leaves 0 for a missing or non-numeric value, so
                                        // such a column adds nothing to the totals.
                                        int.TryParse(reader["alltur"].ToString(), out toturnover);
                                        int.TryParse(reader["newtur"].ToString(), out newtuover);
                                        int.TryParse(reader["vitv"].ToString(), out vistis);
                                        int.TryParse(reader["newvitv"].ToString(), out newvistis);

                                        string strCid = reader["cid"].ToString();
                                        string strIP = reader[""].ToString();
                                        // Empty values are skipped, and RemoveEmptyEntries drops
                                        // the empty pieces left by doubled separators.
                                        if (strCid != null && strCid.Trim().Length > 0)
                                        {
                                            webData.listCid.AddRange(strCid.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries));
                                        }
                                        if (strIP != null && strIP.Trim().Length > 0)
                                        {
                                            webData.listIP.AddRange(strIP.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries));
                                        }
                                        webData.intAllTurnover += toturnover;
                                        webData.intNewTurnover += newtuover;
                                        webData.intAllVisits += vistis;
                                        webData.intNewVisits += newvistis;
                                    }
                                    reader.Close();
                                }
                            }

                            SQLiteParameter[] arrDbParamSave = new SQLiteParameter[]{
                                new SQLiteParameter(Code.SelmelixDataTable.YcYxSourceDate._DATE_, DbType.Date),
                                new SQLiteParameter(Code.SelmelixDataTable.YcYxSourceDate._SOURCE_, DbType.String),
                                new SQLiteParameter(Code.SelmelixDataTable.YcYxSourceDate._TOTURNOVER_, DbType.Int32),
                                new SQLiteParameter(Code.SelmelixDataTable.YcYxSourceDate._NEWTURNOVER_, DbType.Int32),
                                new SQLiteParameter(Code.SelmelixDataTable.YcYxSourceDate._CID_, DbType.String),
                                new SQLiteParameter(Code.SelmelixDataTable.YcYxSourceDate._IP_, DbType.String),
                                new SQLiteParameter(Code.SelmelixDataTable.YcYxSourceDate._VISITS_, DbType.Int32),
                                new SQLiteParameter(Code.SelmelixDataTable.YcYxSourceDate._NEWVISITS_, DbType.Int32),

                            };

                            arrDbParamSave[0].Value = webData.dtDate;
                            arrDbParamSave[1].Value = webData.strSource;
                            arrDbParamSave[2].Value = webData.intAllTurnover;
                            arrDbParamSave[3].Value = webData.intNewTurnover;
                            // Distinct after the merge removes values found in both the stored row
                            // and the new entry: stored "b|c" plus new ["a","b"] gives "a|b|c".
                            arrDbParamSave[4].Value = String.Join("|", webData.listCid.Distinct().ToList());
                            arrDbParamSave[5].Value = String.Join("|", webData.listIP.Distinct().ToList());
                            arrDbParamSave[6].Value = webData.intAllVisits;
                            arrDbParamSave[7].Value = webData.intNewVisits;

                            using (SQLiteCommand cmd = new SQLiteCommand(conn))
                            {
                                cmd.Transaction = tran;
                                // sbSqlType is used when no stored row was read, and sbSqlCommType
                                // when the entry was merged.
                                cmd.CommandText = bNewRow ? sbSqlType.ToString() : sbSqlCommType.ToString();
                                cmd.CommandType = CommandType.Text;
                                foreach (SQLiteParameter par in arrDbParamSave)
                                    cmd.Parameters.Add(par);

                                int intRet = cmd.ExecuteNonQuery();
                                cmd.Parameters.Clear();
                                // As in the direct path, zero affected rows rolls back every entry
                                // written so far in this run.
                                if (intRet == 0)
                                {
                                    tran.Rollback();

                                    conn.Close();
                                    bRet = false;
                                    return bRet;
                                }
                            }
                        }


                    }
                    #endregion 获取每日每个源网站数据

                    // Reached only after every entry has been written successfully.
                    tran.Commit();
                    conn.Close();
                }

            }
            catch (Exception e)
            {
                // The prefix separates write-phase errors from first-phase errors in the log.
                MivoLia.Instance.logError(string.Format("visitorsweb:{0}", e.ToString()));
                bRet = false;
                return bRet;

            }
            finally
            {
                FluxDB.ExitDbLock();
            }
            #endregion

            // Saves dtLast, the value read in the first phase, as the refresh time for the
            // source-date table and this month. This runs only after a successful commit.
            Code.ReportData.ReLoadHistory.SaveMaxRefreshTime(dtMonth, Code.SelmelixDataTable.YcYxSourceDate._TABLE_NAME, dtLast);

            bRet = true;
            return bRet;
        }
    }
}
