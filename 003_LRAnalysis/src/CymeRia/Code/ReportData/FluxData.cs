/*
 * Gathers one month of per-domain visit statistics and writes them into the local SQLite database.
 * The method first takes the previous last-update time and checks a separate history database. It
 * returns early when the time recorded there matches the point where collection would start.
 * Otherwise it splits the rest of the month into spans of about ten days, starts one thread per
 * span, and waits until every span's event is set. It then writes the shared
 * m_listDomainVisitorsDay list in one transaction, merging items near the last update with rows
 * already stored. Cancellation through the BackgroundWorker is checked between stages and, like
 * any failed step, makes the method return false.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Data.SQLite;
using System.Windows.Forms;
using System.Text;
using System.Threading;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using CymeRia.Code.ReportModel;


namespace CymeRia.Code.ReportData
{
    /// <summary>
    /// FluxData
    /// </summary>
    public partial class FluxData
    {
        #region 采集
        /// <summary>
        /// 采集网站统计数据（域名）
        /// </summary>
        /// <param name="dtMonth">月份</param>
        /// <param name="worker"></param>
        public Boolean SyncDomainVisitorsData(DateTime dtMonth, System.ComponentModel.BackgroundWorker worker)
        {
            // Collection starts at the dtMonth value unless an earlier update time exists. In that
            // case dtMinTime stays MinValue, which later sends every item straight to insert
            // without a lookup.
            DateTime dtStartTime = dtMonth;
            DateTime dtMinTime = DateTime.MinValue;
            // The result comes back as an object, so both null and MinValue mean no previous
            // update. Otherwise collection resumes from that time, and dtMinTime keeps it for the
            // insert-or-merge choice in the write loop.
            object objLastUpdateTime = GetMonthLastUpdateTime(dtMonth, ReportType.FluxDomain, TimeType.Date);//上个月最后更新时间
            if (objLastUpdateTime != null && (DateTime)objLastUpdateTime != DateTime.MinValue)
            {
                dtStartTime = (DateTime)objLastUpdateTime;
                dtMinTime = (DateTime)objLastUpdateTime;
            }
            DateTime dtBeginTime, dtEndTime, dtHistoryTime;

            // dtBeginTime is midnight on the 1st of dtMonth's month, and dtEndTime is midnight on
            // the 1st of the next month. The history check uses this pair as its range, and
            // dtEndTime also caps the last thread span.
            dtBeginTime = new DateTime(dtMonth.Year, dtMonth.Month, 1, 0, 0, 0, 0);
            dtEndTime = dtBeginTime.AddMonths(1);
            dtHistoryTime = DateTime.MinValue;

            #region 验证时间范围是否需要采集取得
            // These parameters are matched by the names held in the PublicClass constants, so
            // those names have to agree with the @mindate and @maxdate placeholders in the query.
            SQLiteParameter[] mVerifyParameter = new SQLiteParameter[] { 
                new SQLiteParameter(PublicClass.SQLITE_FLLD_MINDATE, DbType.Date),
                new SQLiteParameter(PublicClass.SQLITE_FLLD_MAXDATE, DbType.Date)
            };
            mVerifyParameter[0].Value = dtBeginTime;
            mVerifyParameter[1].Value = dtEndTime;
            StringBuilder strbVerifySql = new StringBuilder();
            strbVerifySql.Append("select a.DateTime,a.OriginWebsite ");
            strbVerifySql.Append("from C001_AccessNum_Flux a ");
            // The SQLite 'localtime' modifier treats the bound value as UTC and turns it into
            // local time in the fixed text format used by the DateTime column. BETWEEN includes
            // both ends of the range.
            strbVerifySql.Append("where a.DateTime between strftime('%Y-%m-%d %H:%M:%S',@mindate,'localtime') ");
            strbVerifySql.Append("and strftime('%Y-%m-%d %H:%M:%S',@maxdate,'localtime') ");
            strbVerifySql.Append("group by a.DateTime,a.OriginWebsite ");
            try
            {
                using (SQLiteConnection connHistory = new SQLiteConnection(CommonMethod.GetConnectionString(PublicClass.historyfile, PublicClass.historyfilepwd)))
                {
                    connHistory.Open();
                    // Cancellation is checked right after the connection opens and again after the
                    // check query, so a cancelled run leaves before any thread is started.
                    if (worker.CancellationPending == true)
                    {
                        connHistory.Close();
                        return false;
                    }
                    using (SQLiteCommand cmdHistory = new SQLiteCommand(connHistory))
                    {
                        // The prepare statement runs on this command before the text is replaced
                        // and before any parameter is added, so it executes with no parameters
                        // bound.
                        cmdHistory.CommandText = PublicClass.SQLITE_HISTORY_PREPARE;
                        cmdHistory.ExecuteNonQuery();
                        cmdHistory.CommandText = strbVerifySql.ToString();
                        cmdHistory.CommandType = CommandType.Text;
                        foreach (SQLiteParameter v in mVerifyParameter) { cmdHistory.Parameters.Add(v); }
                        SQLiteDataReader historyReader = (SQLiteDataReader)cmdHistory.ExecuteReader();
                        try
                        {
                            // Only the first row is examined. The value is read by the column name
                            // held in SQLITE_FLLD_LASTTIME, and dtHistoryTime stays MinValue when
                            // there is no row or the value is empty.
                            if (historyReader.Read())
                            {
                                if (null != historyReader[PublicClass.SQLITE_FLLD_LASTTIME] && historyReader[PublicClass.SQLITE_FLLD_LASTTIME].ToString().Length > 0)
                                {
                                    dtHistoryTime = Convert.ToDateTime(historyReader[PublicClass.SQLITE_FLLD_LASTTIME].ToString());
                                }
                            }
                        }
                        finally { historyReader.Close(); }
                    }
                    // A match means there is nothing new from the start point. The method then
                    // returns true without starting threads, writing rows or calling
                    // VerifyDataCollectedStatus.
                    if (dtHistoryTime == dtStartTime)
                    {
                        connHistory.Close();
                        return true;
                    }
                    if (worker.CancellationPending == true)
                    {
                        connHistory.Close();
                        return false;
                    }
                    connHistory.Close();
                }
            }
            catch (Exception ex)
            {
                // A failure reading the history database is shown to the user and ends the run
                // with false. Nothing has been written to the main database at this point.
                MessageBox.Show((String.Format(PublicClass.MSG_READHISTORYFAIL, ex.ToString())));
                return false;
            }
            #endregion

            //开启线程操作
            int iDay = 10;//同时取得多少天的数据
            // The list is recreated before any thread starts and is read only after WaitAll
            // returns. Whatever the span threads leave in this field is therefore exactly what the
            // write phase stores.
            this.m_listDomainVisitorsDay = new List<DomainVisitorsDay>();
            List<EventWaitHandle> listEventWaitHandle = new List<EventWaitHandle>();//线程锁集合
            while (dtStartTime < dtEndTime)
            {
                // Each span ends at 23:59:59 on the day ten days after its start. For example, a
                // start at the 1st 00:00 gives the 11th 00:00, which is truncated, moved on a day
                // and cut back one second to the 11th 23:59:59.
                DateTime dtToTime = dtStartTime.AddDays(iDay);
                DateTime dtToTemp = new DateTime(dtToTime.Year, dtToTime.Month, dtToTime.Day, 0, 0, 0);
                dtToTemp = dtToTemp.AddDays(1);
                DateTime dtThreadEnd = dtToTemp.AddSeconds(-1);
                // The final span is cut to dtEndTime. Starting from the 1st, the spans end on the
                // 11th and the 22nd, and the third, which would run past the month, stops at
                // midnight on the next 1st.
                if (dtThreadEnd > dtEndTime)
                {
                    dtThreadEnd = dtEndTime;
                }
                // Each span gets its own unsignalled ManualResetEvent, handed to its thread in the
                // tuple along with the time range and the worker. WaitAll below returns only once
                // every one of these events is set.
                ManualResetEvent mre = new ManualResetEvent(false);
                listEventWaitHandle.Add(mre);
                new Thread(new ParameterizedThreadStart(ThreadGetDomainDataDay)).Start(new Tuple<DateTime, DateTime, System.ComponentModel.BackgroundWorker, EventWaitHandle>(dtStartTime, dtThreadEnd, worker, mre));
                // The next span begins one second after this one ends, so the ranges neither
                // overlap nor leave a gap at one-second resolution. After the capped last span,
                // the start moves past dtEndTime and the loop stops.
                dtStartTime = dtThreadEnd.AddSeconds(1);
            }
            WaitHandle[] waitHandles = listEventWaitHandle.ToArray();
            // This blocks the calling thread until every span thread has set its event, so the
            // list is complete before it is read.
            WaitHandle.WaitAll(waitHandles);
            // If cancellation was requested while the threads ran, their results are dropped and
            // nothing is written.
            if (worker.CancellationPending == true)
            {
                return false;
            }

            try
            {
                StringBuilder strbSelectSql = new StringBuilder();
                StringBuilder strbInsertSql = new StringBuilder();
                StringBuilder strbUpdateSql = new StringBuilder();
                strbSelectSql.Append(PublicClass.SQLITE_SELECT_FLUXDOMAIN);
                // The placeholders here are bound by name to parameters built from PublicClass
                // constants, so renaming either side breaks the binding. The insert and update
                // paths share this statement text.
                strbInsertSql.Append("insert into C001_AccessNum_Flux (DateTime,OriginWebsite,AccessNumAllVn,AccessNumAllIp,AccessUrlCountCid,AccessUrlCountIp,AccessNumNewVn,AccessNumNewIp) ");
                strbInsertSql.Append("values(strftime('%Y-%m-%d %H:%M:%S',@datetime,'localtime'),@originwebsite,@accessnuminallvn,@accessnumallip,@accessurlcountincid,@accessurlcountinip,@accessnumnewvn,@accessnumnewip) ");
                strbUpdateSql.Append(PublicClass.SQLITE_UPDATE_FLUXDOMAIN);

                using (SQLiteConnection conn = new SQLiteConnection(PublicClass.ConnectionString))
                {
                    conn.Open();
                    // The flux-domain prepare statement runs on its own command before the
                    // transaction begins.
                    using (SQLiteCommand cmdPrepare = new SQLiteCommand(conn))
                    {
                        cmdPrepare.CommandText = PublicClass.SQLITE_FLUXDOMAIN_PREPARE;
                        cmdPrepare.ExecuteNonQuery();
                    }
                    // All inserts and updates share this one transaction. A cancellation, or any
                    // statement that affects zero rows, rolls back everything written in this run.
                    SQLiteTransaction trans = conn.BeginTransaction();
                    foreach (DomainVisitorsDay domainVisitorsDay in m_listDomainVisitorsDay)
                    {
                        // isAdd starts true and turns false only when the lookup in the merge
                        // branch finds a stored row. That choice decides between the insert and
                        // update statements further down.
                        bool isAdd = true;
                        if (worker.CancellationPending == true)
                        {
                            trans.Rollback();
                            conn.Close();
                            return false;
                        }

                        // An item goes straight to insert when there was no earlier update, or
                        // when it is more than a day after dtMinTime. For example, with dtMinTime
                        // at the 10th 15:00, an item at the 12th 00:00 is inserted, while one at
                        // the 11th 00:00 goes through the merge branch.
                        if (DateTime.Compare(dtMinTime, DateTime.MinValue) == 0 || DateTime.Compare(dtMinTime.AddDays(1), domainVisitorsDay.dtTime) < 0)
                        {
                            SQLiteParameter[] mInsertParameter = new SQLiteParameter[] { 
                                new SQLiteParameter(PublicClass.SQLITE_FLLD_DATE, DbType.Date),//时间
                                new SQLiteParameter(PublicClass.SQLITE_FLLD_DOMAINID, DbType.String),//域名ID
                                new SQLiteParameter(PublicClass.SQLITE_FLLD_ALLVN, DbType.Int32),//全部访问次数
                                new SQLiteParameter(PublicClass.SQLITE_FLLD_ALLIP, DbType.Int32),//全部IP数
                                new SQLiteParameter(PublicClass.SQLITE_FLLD_CIDCOUNT, DbType.String),//cid数
                                new SQLiteParameter(PublicClass.SQLITE_FLLD_IPCOUNT, DbType.String),//IP数
                                new SQLiteParameter(PublicClass.SQLITE_FLLD_NEWVN, DbType.Int32),//新访问次数
                                new SQLiteParameter(PublicClass.SQLITE_FLLD_NEWIP, DbType.Int32) //新IP数
                            };
                            mInsertParameter[0].Value = domainVisitorsDay.dtTime;
                            mInsertParameter[1].Value = domainVisitorsDay.strDomainID;
                            mInsertParameter[2].Value = domainVisitorsDay.iAllVn;
                            mInsertParameter[3].Value = domainVisitorsDay.iAllIP;
                            // Each cid and IP list is stored as one '|'-joined string of distinct
                            // values. Distinct keeps the order in which values first appear, so
                            // [x, y, x] is written as "x|y".
                            mInsertParameter[4].Value = string.Join("|", domainVisitorsDay.listCid.Distinct().ToList());
                            mInsertParameter[5].Value = string.Join("|", domainVisitorsDay.listIP.Distinct().ToList());
                            mInsertParameter[6].Value = domainVisitorsDay.iNewVn;
                            mInsertParameter[7].Value = domainVisitorsDay.iNewIP;

                            using (SQLiteCommand cmd = new SQLiteCommand(conn))
                            {
                                cmd.Transaction = trans;
                                cmd.CommandText = strbInsertSql.ToString();
                                cmd.CommandType = CommandType.Text;
                                foreach (SQLiteParameter v in mInsertParameter) { cmd.Parameters.Add(v); }
                                int iCount = cmd.ExecuteNonQuery();
                                cmd.Parameters.Clear();
                                // An insert that affects no row rolls back the whole run and
                                // returns false.
                                if (iCount == 0)
                                {
                                    trans.Rollback();
                                    conn.Close();
                                    return false;
                                }
                            }
                        }
                        else
                        {
                            #region 修改
                            // The stored row is looked up by item date and domain ID within the
                            // open transaction, so rows written earlier in this same loop are also
                            // visible.
                            SQLiteParameter[] mUpdateParameter = new SQLiteParameter[] { 
                                new SQLiteParameter(PublicClass.SQLITE_FLLD_DATE, DbType.Date),
                                new SQLiteParameter(PublicClass.SQLITE_FLLD_DOMAINID, DbType.String)
                            };
                            mUpdateParameter[0].Value = domainVisitorsDay.dtTime;
                            mUpdateParameter[1].Value = domainVisitorsDay.strDomainID;

                            using (SQLiteCommand cmd = new SQLiteCommand(conn))
                            {
                                cmd.Transaction = trans;
                                cmd.CommandText = strbSelectSql.ToString();
                                cmd.CommandType = CommandType.Text;
                                foreach (SQLiteParameter v in mUpdateParameter) { cmd.Parameters.Add(v); }
                                SQLiteDataReader reader = (SQLiteDataReader)cmd.ExecuteReader();
                                try
                                {
                                    if (reader.Read())//判断是否读取到记录
                                    {
                                        isAdd = false;
                                        int iAllVn = 0, iAllIP = 0, iNewVn = 0, iNewIP = 0;
                                        string strCid = "", strIP = "";
                                        if (null != reader[PublicClass.SQLITE_FLLD_ACCESSNUMALLVN])
                                        {
                                            // TryParse sets its out value to 0 when parsing fails,
                                            // so a stored count that cannot be parsed adds
                                            // nothing. For example, a stored 5 plus a collected 3
                                            // gives 8.
                                            int.TryParse(reader[PublicClass.SQLITE_FLLD_ACCESSNUMALLVN].ToString(), out iAllVn);
                                        }
                                        domainVisitorsDay.iAllVn += iAllVn;
                                        if (null != reader[PublicClass.SQLITE_FLLD_ACCESSNUMALLIP])
                                        {
                                            int.TryParse(reader[PublicClass.SQLITE_FLLD_ACCESSNUMALLIP].ToString(), out iAllIP);
                                        }
                                        domainVisitorsDay.iAllIP += iAllIP;
                                        if (null != reader[PublicClass.SQLITE_FLLD_ACCESSURLINCID])
                                        {
                                            strCid = reader[PublicClass.SQLITE_FLLD_ACCESSURLINCID].ToString();
                                            if (strCid.Trim().Length > 0)
                                            {
                                                // Stored strings are split on '|' with empty entries
                                                // dropped, then appended to the collected list.
                                                // Duplicates are removed when written, so a stored
                                                // "a|b" plus collected [b, c] goes back as "b|c|a".
                                                domainVisitorsDay.listCid.AddRange(strCid.Split(new Char[] { '|' }, StringSplitOptions.RemoveEmptyEntries));
                                            }
                                        }
                                        if (null != reader[PublicClass.SQLITE_FLLD_ACCESSURLINIP])
                                        {
                                            strIP = reader[PublicClass.SQLITE_FLLD_ACCESSURLINIP].ToString();
                                            if (strIP.Trim().Length > 0)
                                            {
                                                domainVisitorsDay.listIP.AddRange(strIP.Split(new Char[] { '|' }, StringSplitOptions.RemoveEmptyEntries));
                                            }
                                        }
                                        if (null != reader[PublicClass.SQLITE_FLLD_ACCESSNUMNEWVN])
                                        {
                                            int.TryParse(reader[PublicClass.SQLITE_FLLD_ACCESSNUMNEWVN].ToString(), out iNewVn);
                                        }
                                        domainVisitorsDay.iNewVn += iNewVn;
                                        if (null != reader[PublicClass.SQLITE_FLLD_ACCESSNUMNEWIP])
                                        {
                                            int.TryParse(reader[PublicClass.SQLITE_FLLD_ACCESSNUMNEWIP].ToString(), out iNewIP);
                                        }
                                        domainVisitorsDay.iNewIP += iNewIP;
                                    }
                                }
                                finally { reader.Close(); }
                            }
                            // The merged totals are written with the same eight parameters
                            // whichever statement is chosen, so the update SQL from PublicClass
                            // has to use the same names.
                            SQLiteParameter[] mCommitParameter = new SQLiteParameter[] { 
                                new SQLiteParameter(PublicClass.SQLITE_FLLD_DATE, DbType.Date),//时间
                                new SQLiteParameter(PublicClass.SQLITE_FLLD_DOMAINID, DbType.String),//域名ID
                                new SQLiteParameter(PublicClass.SQLITE_FLLD_ALLVN, DbType.Int32),//全部访问次数
                                new SQLiteParameter(PublicClass.SQLITE_FLLD_ALLIP, DbType.Int32),//全部IP数
                                new SQLiteParameter(PublicClass.SQLITE_FLLD_CIDCOUNT, DbType.String),//cid数
                                new SQLiteParameter(PublicClass.SQLITE_FLLD_IPCOUNT, DbType.String),//IP数
                                new SQLiteParameter(PublicClass.SQLITE_FLLD_NEWVN, DbType.Int32),//新访问次数
                                new SQLiteParameter(PublicClass.SQLITE_FLLD_NEWIP, DbType.Int32) //新IP数
                            };
                            mCommitParameter[0].Value = domainVisitorsDay.dtTime;
                            mCommitParameter[1].Value = domainVisitorsDay.strDomainID;
                            mCommitParameter[2].Value = domainVisitorsDay.iAllVn;
                            mCommitParameter[3].Value = domainVisitorsDay.iAllIP;
                            mCommitParameter[4].Value = string.Join("|", domainVisitorsDay.listCid.Distinct().ToList());
                            mCommitParameter[5].Value = string.Join("|", domainVisitorsDay.listIP.Distinct().ToList());
                            mCommitParameter[6].Value = domainVisitorsDay.iNewVn;
                            mCommitParameter[7].Value = domainVisitorsDay.iNewIP;

                            using (SQLiteCommand cmd = new SQLiteCommand(conn))
                            {
                                cmd.Transaction = trans;
                                // With no stored row found, the merge branch falls back to a plain
                                // insert of the collected values.
                                cmd.CommandText = isAdd ? strbInsertSql.ToString() : strbUpdateSql.ToString();
                                cmd.CommandType = CommandType.Text;
                                foreach (SQLiteParameter v in mCommitParameter) { cmd.Parameters.Add(v); }
                                int iRow = cmd.ExecuteNonQuery();
                                cmd.Parameters.Clear();
                                if (iRow == 0)
                                {
                                    trans.Rollback();
                                    conn.Close();
                                    return false;
                                }
                            }
                            #endregion
                        }
                    }
                    // The commit happens only after every item has been written without
                    // cancellation or a zero-row result.
                    trans.Commit();
                    conn.Close();
                }
            }
            catch (Exception ex)
            {
                // Any exception during the write phase is shown to the user and the method returns
                // false.
                MessageBox.Show((String.Format(PublicClass.MSG_SYNCFAIL, ex.ToString())));
                return false;
            }
            // This runs only after a successful commit. It receives the history time read at the
            // start, which is MinValue when none was found.
            VerifyDataCollectedStatus(dtMonth, PublicClass.COLLECTTYPE_FLUXDOMAIN, dtHistoryTime);
            return true;
        }
        #endregion
    }
}
