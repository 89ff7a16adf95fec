/*
 * Synchronises one month of message-board chat statistics into the SQLite history file. It first
 * reads the latest CHATTIME already stored for the month and compares it with the recorded
 * statistics time; if they match, nothing new is loaded. Otherwise it splits the span from that
 * time to the month end into chunks of about ten days, starts one ThreadGetTalkPageDataDay thread
 * per chunk, and blocks until every chunk's event is set. The records gathered in
 * m_listTalkPageChatDay are then written in one transaction, merged with stored totals where they
 * fall within a day of the statistics time. Cancellation through the BackgroundWorker is checked
 * between phases and inside the write loop, and any failure returns false.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using LRAnalysis.Code.ReportModel;
using System.Media;
using System.Threading;
using System.Data;
using System.ComponentModel;
using System.Data.SQLite;

namespace LRAnalysis.Code.ReportData
{
    using ft = LRAnalysis.Code.ReportDAL.FactoryTools;

    public partial class ChatData
    {
        /// <summary>
        /// 同步留言板聊天数据
        /// </summary>
        /// <param name="dtMonth">月份</param>
        /// <returns></returns>
        public bool SyncTalkPageChatData(DateTime dtMonth, BackgroundWorker worker)
        {
            // Result flag; every early exit sets it explicitly, and only the path past the commit
            // and the follow-up delete ends with true.
            bool bReturn = true;

            // dtMin is where loading starts and the value the month's stored maximum is compared
            // with. DeltaTime stays DateTime.MinValue when no statistics time exists, which later
            // makes every record a plain insert.
            object objStaticsTime = null;
            DateTime DeltaTime = DateTime.MinValue;
            DateTime dtMin = dtMonth;
            DateTime dtTempTime = DateTime.MinValue;

            // If the month has a recorded statistics time, loading resumes from it instead of from
            // dtMonth. A null or DateTime.MinValue result leaves both dtMin (dtMonth) and
            // DeltaTime (MinValue) unchanged.
            objStaticsTime = ft.GetStaticsTime(dtMonth, ReportType.ChatTalkPage, TimeType.Date);
            if (objStaticsTime != null && (DateTime)objStaticsTime != DateTime.MinValue)
            {
                dtMin = (DateTime)objStaticsTime;
                DeltaTime = (DateTime)objStaticsTime;
            }

            // Month bounds used for the query and for clipping the chunks: dtStart is day 1 at
            // 00:00, and dtEnd is day 1 of the following month at 00:00, so any time of day in
            // dtMonth gives the same range.
            DateTime dtStart = new DateTime(dtMonth.Year, dtMonth.Month, 1, 0, 0, 0, 0);
            DateTime dtEnd = dtStart.AddMonths(1);

            try
            {
                // First phase: a short-lived connection that only reads the latest stored chat
                // time for the month. It is disposed before the worker threads start.
                using (SQLiteConnection connHistory = new SQLiteConnection(ft.GetSqliteConnection(PublicClass.historyfile, PublicClass.historyfilepwd)))
                {
                    connHistory.Open();
                    // Cancellation is checked right after opening, before any query runs; the
                    // method then returns false without touching the data.
                    if (worker.CancellationPending)
                    {
                        connHistory.Close();
                        return false;
                    }
                    using (SQLiteCommand cmdHistory1 = new SQLiteCommand(connHistory))
                    {
                        cmdHistory1.CommandText = "SELECT MAX(CHATTIME) AS CHATTIME FROM TALK_PAGE_CHAT";
                        cmdHistory1.ExecuteNonQuery();
                        // Half-open range [dtStart, dtEnd), compared through SQLite DATETIME().
                        // MAX over no rows yields one row holding NULL, which the length check
                        // below skips.
                        string SQL_HISTORY1 = @"SELECT MAX(CHATTIME) AS CHATTIME FROM TALK_PAGE_CHAT
                            WHERE DATETIME(CHATTIME)>=DATETIME(@STARTTIME)
                            AND DATETIME(CHATTIME)<DATETIME(@ENDTIME)";
                        cmdHistory1.CommandText = SQL_HISTORY1;
                        cmdHistory1.CommandType = CommandType.Text;

                        // 设置参数
                        SQLiteParameter[] pms = {
                                   new SQLiteParameter("@STARTTIME", DbType.Date),
                                   new SQLiteParameter("@ENDTIME", DbType.Date)
                        };
                        // Both parameters carry DateTime values built from dtMonth, so the range
                        // is always one whole calendar month.
                        pms[0].Value = dtStart;
                        pms[1].Value = dtEnd;

                        foreach (var spm in pms) cmdHistory1.Parameters.Add(spm);

                        // At most one row comes back. When it holds a time, dtTempTime takes it;
                        // otherwise dtTempTime stays DateTime.MinValue.
                        SQLiteDataReader dr = (SQLiteDataReader)cmdHistory1.ExecuteReader();
                        try
                        {
                            if (dr.Read())
                            {
                                object objChatTime = ft.DrReadConvert(dr, "CHATTIME");
                                if (objChatTime != null && objChatTime.ToString().Length > 0)
                                {
                                    // The stored value is read back as text and converted, so
                                    // dtTempTime is whatever that string converts to.
                                    dtTempTime = s_BDF.fTypeChangeToType.StringToDateTime(objChatTime.ToString());
                                }
                            }
                            ft.DrReadClose(dr);
                        }
                        finally
                        {
                            // The reader is disposed even if Read or the conversion throws; the
                            // exception then goes to the outer catch, which logs it and returns
                            // false.
                            if (dr != null) ((IDisposable)dr).Dispose();
                        }
                    }

                    // Early success when the month's latest stored time equals the statistics
                    // time. This also matches when no statistics time exists, no rows are stored
                    // and dtMonth is DateTime.MinValue, because both sides are then MinValue.
                    if (dtTempTime == dtMin)
                    {
                        bReturn = true;
                        connHistory.Close();
                        return bReturn;
                    }

                    // Second cancellation check, after the read. Returning false here leaves the
                    // stored data untouched.
                    if (worker.CancellationPending)
                    {
                        bReturn = false;
                        connHistory.Close();
                        return bReturn;
                    }

                    connHistory.Close();
                }
            }
            catch (Exception ex)
            {
                LogWriter.WriteLog("查询留言板聊天数据出错：" + ex.ToString());
                bReturn = false;
                return bReturn;
            }

            // Chunk length in days passed to AddDays. Each chunk then runs to the end of the day
            // reached, so a chunk covers this many days plus the rest of its first day.
            const int SYNC_TALK_PAGE_CHAT_INTERVAL = 10;

            // The list is replaced on each call, so records from a previous sync are dropped
            // before the threads start filling it.
            m_listTalkPageChatDay = new List<TalkPageChatDay>();
            // One ManualResetEvent per chunk, each created unset. The array built from this list
            // is what WaitAll blocks on.
            List<EventWaitHandle> events = new List<EventWaitHandle>();

            // Example for a 31-day month starting at day 1 00:00: chunks are day 1 00:00 to day 11
            // 23:59:59, day 12 00:00 to day 22 23:59:59, and day 23 00:00 to dtEnd, which is
            // clipped from a date past the month end.
            DateTime dtBegin = dtMin;
            while (dtBegin < dtEnd)
            {
                DateTime dtTemp = dtBegin.AddDays(SYNC_TALK_PAGE_CHAT_INTERVAL);
                // Truncates to midnight of the target day, then moves to 23:59:59 of that day, so
                // chunk edges fall on whole seconds.
                DateTime dtStop = new DateTime(dtTemp.Year, dtTemp.Month, dtTemp.Day, 0, 0, 0).AddDays(1).AddSeconds(-1);
                // The last chunk is clipped to dtEnd exactly (00:00 of the next month). The next
                // dtBegin is then one second past dtEnd, which ends the loop.
                if (dtStop > dtEnd)
                    dtStop = dtEnd;

                ManualResetEvent evt = new ManualResetEvent(false);
                events.Add(evt);
                // Each thread gets its own chunk bounds, the worker (so it can see cancellation)
                // and its own event, packed in one Tuple because Thread.Start accepts a single
                // object.
                new Thread(ThreadGetTalkPageDataDay).Start(
                    new Tuple<DateTime, DateTime, BackgroundWorker, EventWaitHandle>(
                             dtBegin,
                             dtStop,
                             worker,
                             evt));
                // Next chunk starts one second after this one ends, so the chunks neither overlap
                // nor leave gaps at second resolution.
                dtBegin = dtStop.AddSeconds(1);
            }

            WaitHandle[] handles = (WaitHandle[])events.ToArray();

            // Blocks the calling thread until every chunk event is set. WaitAll accepts at most 64
            // handles, and one month gives only a few chunks.
            WaitHandle.WaitAll(handles);

            // If cancelled while the threads ran, nothing is written. This return comes before the
            // try/finally, so HistoryFileClear is not called on this path.
            if (worker.CancellationPending)
            {
                bReturn = false;
                return bReturn;
            }

            try
            {
                try
                {
                    {
                        // Empties SQLite's connection pools, so the connection opened below is not
                        // taken from a pool.
                        SQLiteConnection.ClearAllPools();
                        string sDBHistory = ft.GetSqliteConnection(PublicClass.historyfile, PublicClass.historyfilepwd);
                        StringBuilder SQL_HISTORY = new StringBuilder();
                        StringBuilder SQL_HISTORY1 = new StringBuilder();
                        StringBuilder SQL_HISTORY2 = new StringBuilder();
                        // Insert statement used in two cases: records outside the merge window,
                        // and merge-window records for which no stored row was read.
                        SQL_HISTORY.Append(@"INSERT INTO TALK_PAGE_CHAT(CHATTIME,TOTALSHOU,SHOULIVE,SHOUVIDEO,SHOUVOD,TOTALCHAT,CHATLIVE,CHATVIDEO,CHATVOD,TURNEFFECT) 
                                                    VALUES(
                                                    @CHATTIME,@TOTALSHOU,@SHOULIVE,@SHOUVIDEO,@SHOUVOD,@TOTALCHAT,@CHATLIVE,@CHATVIDEO,@CHATVOD,@TURNEFFECT)");
                        // Used only in the merge branch, after a stored row has been read and its
                        // totals folded into the record.
                        SQL_HISTORY1.Append(@"UPDATE TALK_PAGE_CHAT SET TOTALSHOU=@TOTALSHOU,SHOULIVE=@SHOULIVE,SHOUVIDEO=@SHOUVIDEO,SHOUVOD=@SHOUVOD,TOTALCHAT=@TOTALCHAT,CHATLIVE=@CHATLIVE,CHATVIDEO=@CHATVIDEO,CHATVOD=@CHATVOD,TURNEFFECT=@TURNEFFECT LIMIT 1");
                        // Read in the merge branch. Only the first row returned is used, as the
                        // source of the stored totals and effect text added to the record.
                        SQL_HISTORY2.Append(@"SELECT TURNEFFECT,TOTALSHOU,SHOULIVE,SHOUVIDEO,SHOUVOD,TOTALCHAT,CHATLIVE,CHATVIDEO,CHATVOD FROM TALK_PAGE_CHAT");
                        using (SQLiteConnection connHistory = new SQLiteConnection(sDBHistory))
                        {
                            connHistory.Open();
                            using (SQLiteCommand cmdHistory = new SQLiteCommand(connHistory))
                            {
                                cmdHistory.CommandText = "BEGIN EXCLUSIVE TRANSACTION";
                                cmdHistory.ExecuteNonQuery();
                            }
                            using (SQLiteTransaction tran = (SQLiteTransaction)connHistory.BeginTransaction())
                            {
                                // All records are written inside one transaction, so an early
                                // return that rolls back leaves none of them stored.
                                foreach (TalkPageChatDay tpe in m_listTalkPageChatDay)
                                {
                                    bool bIsNewTurnEffect = true;
                                    // Cancellation is checked before each record; it rolls back
                                    // everything written so far in this call.
                                    if (worker.CancellationPending)
                                    {
                                        tran.Rollback();
                                        connHistory.Close();
                                        bReturn = false;
                                        return bReturn;
                                    }
                                    // Plain insert when there is no statistics time, or when the
                                    // record's ChatTime is more than one day after it. Example:
                                    // with DeltaTime at day 10 00:00, a record at day 11 12:00 is
                                    // inserted, while one at day 10 18:00 goes to the merge
                                    // branch.
                                    if (DeltaTime == DateTime.MinValue || DeltaTime.AddDays(1) < tpe.ChatTime)
                                    {
                                        SQLiteParameter[] sqliteParameters = new SQLiteParameter[] { 
                                    new SQLiteParameter("@CHATTIME", DbType.Date),
                                    new SQLiteParameter("@CHATLIVE", DbType.String),
                                    new SQLiteParameter("@TOTALSHOU", DbType.Int32),
                                    new SQLiteParameter("@SHOULIVE", DbType.Int32), 
                                    new SQLiteParameter("@SHOUVIDEO", DbType.Int32),
                                    new SQLiteParameter("@SHOUVOD", DbType.Int32),
                                    new SQLiteParameter("@TOTALCHAT", DbType.Int32), 
                                    new SQLiteParameter("@CHATLIVE", DbType.Int32), 
                                    new SQLiteParameter("@CHATVIDEO", DbType.Int32),
                                    new SQLiteParameter("@CHATVOD", DbType.Int32),
                                    new SQLiteParameter("@TURNEFFECT",DbType.String)
                                    };

                                        sqliteParameters[0].Value = tpe.ChatTime;
                                        sqliteParameters[1].Value = tpe.PageName;
                                        sqliteParameters[2].Value = tpe.TotalShou;
                                        sqliteParameters[3].Value = tpe.ShouLive;
                                        sqliteParameters[4].Value = tpe.ShouVideo;
                                        sqliteParameters[5].Value = tpe.ShouVod;
                                        sqliteParameters[6].Value = tpe.TotalChat;
                                        sqliteParameters[7].Value = tpe.ChatLive;
                                        sqliteParameters[8].Value = tpe.ChatVideo;
                                        sqliteParameters[9].Value = tpe.ChatVod;
                                        // The turneffect dictionary is written as one string built
                                        // by GetTurnEffectResult. The merge branch below reads it
                                        // back through GetTurnEffecatValue.
                                        sqliteParameters[10].Value = GetTurnEffectResult(tpe.turneffect);
                                        using (SQLiteCommand cmd = new SQLiteCommand(connHistory))
                                        {
                                            cmd.Transaction = tran;
                                            cmd.CommandText = SQL_HISTORY.ToString();
                                            cmd.CommandType = CommandType.Text;
                                            foreach (var spm in sqliteParameters)
                                                cmd.Parameters.Add(spm);

                                            // A zero row count is treated as failure; the whole
                                            // transaction is rolled back and the method returns
                                            // false.
                                            int iCount = cmd.ExecuteNonQuery();
                                            cmd.Parameters.Clear();
                                            if (iCount == 0)
                                            {
                                                tran.Rollback();
                                                connHistory.Close();
                                                bReturn = false;
                                                return bReturn;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        SQLiteParameter[] pms2 = new SQLiteParameter[] { 
                                    new SQLiteParameter("@CHATTIME", DbType.Date),
                                    new SQLiteParameter("@CHATLIVE", DbType.String)
                                    };
                                        pms2[0].Value = tpe.ChatTime;
                                        pms2[1].Value = tpe.PageName;

                                        using (SQLiteCommand cmd1 = new SQLiteCommand(connHistory))
                                        {
                                            cmd1.Transaction = tran;
                                            cmd1.CommandText = SQL_HISTORY2.ToString();
                                            cmd1.CommandType = CommandType.Text;
                                            foreach (var spm in pms2)
                                            {
                                                cmd1.Parameters.Add(spm);
                                            }

                                            // The reader runs inside the same transaction, so rows
                                            // inserted earlier in this loop are visible to it.
                                            SQLiteDataReader dr = (SQLiteDataReader)cmd1.ExecuteReader();
                                            try
                                            {
                                                if (dr.Read())
                                                {
                                                    // A row was read, so this record is merged and
                                                    // written with the update statement instead of being
                                                    // inserted.
                                                    bIsNewTurnEffect = false;
                                                    int iShou;
                                                    // TryParse leaves zero when a stored value does not
                                                    // parse, so an unreadable column adds nothing to the
                                                    // record's total.
                                                    int.TryParse(ft.DrReadConvert(dr, "TOTALSHOU").ToString(), out iShou);
                                                    int iShouLive;
                                                    int.TryParse(ft.DrReadConvert(dr, "SHOULIVE").ToString(), out iShouLive);
                                                    int iShouVideo;
                                                    int.TryParse(ft.DrReadConvert(dr, "SHOUVIDEO").ToString(), out iShouVideo);
                                                    int iShouVod;
                                                    int.TryParse(ft.DrReadConvert(dr, "SHOUVOD").ToString(), out iShouVod);
                                                    int iChat;
                                                    int.TryParse(ft.DrReadConvert(dr, "TOTALCHAT").ToString(), out iChat);
                                                    int iChatLive;
                                                    int.TryParse(ft.DrReadConvert(dr, "CHATLIVE").ToString(), out iChatLive);
                                                    int iChatVideo;
                                                    int.TryParse(ft.DrReadConvert(dr, "CHATVIDEO").ToString(), out iChatVideo);
                                                    int iChatVod;
                                                    int.TryParse(ft.DrReadConvert(dr, "CHATVOD").ToString(), out iChatVod);

                                                    string sTurneffect = ft.DrReadConvert(dr, "TURNEFFECT").ToString();

                                                    // Stored effect text is parsed back into key/value
                                                    // pairs to be merged into the record's own
                                                    // dictionary.
                                                    var Dictions = GetTurnEffecatValue(sTurneffect);

                                                    if (Dictions.Count > 0)
                                                    {
                                                        foreach (var item in Dictions)
                                                        {
                                                            // Keys missing from the record are added, and shared
                                                            // keys are summed. Example: stored {X:2} and record
                                                            // {X:1, Y:4} give {X:3, Y:4}.
                                                            if (!tpe.turneffect.ContainsKey(item.Key))
                                                                tpe.turneffect.Add(item.Key, item.Value);
                                                            else
                                                            {
                                                                tpe.turneffect[item.Key] += item.Value;
                                                            }
                                                        }

                                                    }

                                                    // Counters become stored value plus the record's
                                                    // value. Example: stored TOTALSHOU 5 and record 3
                                                    // are written as 8.
                                                    tpe.TotalShou = tpe.TotalShou + iShou;
                                                    tpe.ShouLive = tpe.ShouLive + iShouLive;
                                                    tpe.ShouVideo = tpe.ShouVideo + iShouVideo;
                                                    tpe.ShouVod = tpe.ShouVod + iShouVod;
                                                    tpe.TotalChat = tpe.TotalChat + iChat;
                                                    tpe.ChatLive = tpe.ChatLive + iChatLive;
                                                    tpe.ChatVideo = tpe.ChatVideo + iChatVideo;
                                                    tpe.ChatVod = tpe.ChatVod + iChatVod;
                                                }
                                                ft.DrReadClose(dr);
                                            }
                                            finally
                                            {
                                                if (dr != null) ((IDisposable)dr).Dispose();
                                            }
                                        }
                                        // No stored row was read, so the record's own counts are
                                        // inserted as they stand.
                                        if (bIsNewTurnEffect)
                                        {
                                            SQLiteParameter[] pms1 = new SQLiteParameter[] { 
                                    new SQLiteParameter("@CHATTIME", DbType.Date),
                                    new SQLiteParameter("@CHATLIVE", DbType.String),
                                    new SQLiteParameter("@TOTALSHOU", DbType.Int32),
                                    new SQLiteParameter("@SHOULIVE", DbType.Int32), 
                                    new SQLiteParameter("@SHOUVIDEO", DbType.Int32),
                                    new SQLiteParameter("@SHOUVOD", DbType.Int32),
                                    new SQLiteParameter("@TOTALCHAT", DbType.Int32), 
                                    new SQLiteParameter("@CHATLIVE", DbType.Int32), 
                                    new SQLiteParameter("@CHATVIDEO", DbType.Int32),
                                    new SQLiteParameter("@CHATVOD", DbType.Int32),
                                    new SQLiteParameter("@TURNEFFECT",DbType.String)
                                    };

                                            // Same parameter layout and value order as the
                                            // plain-insert branch above.
                                            pms1[0].Value = tpe.ChatTime;
                                            pms1[1].Value = tpe.PageName;
                                            pms1[2].Value = tpe.TotalShou;
                                            pms1[3].Value = tpe.ShouLive;
                                            pms1[4].Value = tpe.ShouVideo;
                                            pms1[5].Value = tpe.ShouVod;
                                            pms1[6].Value = tpe.TotalChat;
                                            pms1[7].Value = tpe.ChatLive;
                                            pms1[8].Value = tpe.ChatVideo;
                                            pms1[9].Value = tpe.ChatVod;
                                            pms1[10].Value = GetTurnEffectResult(tpe.turneffect);
                                            using (SQLiteCommand cmd2 = new SQLiteCommand(connHistory))
                                            {
                                                cmd2.Transaction = tran;
                                                cmd2.CommandText = SQL_HISTORY.ToString();
                                                cmd2.CommandType = CommandType.Text;
                                                foreach (var spm in pms1)
                                                    cmd2.Parameters.Add(spm);
                                                int iCount = cmd2.ExecuteNonQuery();
                                                cmd2.Parameters.Clear();
                                                if (iCount == 0)
                                                {
                                                    tran.Rollback();
                                                    connHistory.Close();
                                                    bReturn = false;
                                                    return bReturn;
                                                }
                                            }
                                        }
                                        else
                                        {
                                            SQLiteParameter[] pms3 = new SQLiteParameter[] { 
                                    new SQLiteParameter("@CHATTIME", DbType.Date),
                                    new SQLiteParameter("@CHATLIVE", DbType.String),
                                    new SQLiteParameter("@TOTALSHOU", DbType.Int32),
                                    new SQLiteParameter("@SHOULIVE", DbType.Int32), 
                                    new SQLiteParameter("@SHOUVIDEO", DbType.Int32),
                                    new SQLiteParameter("@SHOUVOD", DbType.Int32),
                                    new SQLiteParameter("@TOTALCHAT", DbType.Int32), 
                                    new SQLiteParameter("@CHATLIVE", DbType.Int32), 
                                    new SQLiteParameter("@CHATVIDEO", DbType.Int32),
                                    new SQLiteParameter("@CHATVOD", DbType.Int32),
                                    new SQLiteParameter("@TURNEFFECT",DbType.String)
                                    };

                                            // The record's counters already include the stored
                                            // values added while the row was read.
                                            pms3[0].Value = tpe.ChatTime;
                                            pms3[1].Value = tpe.PageName;
                                            pms3[2].Value = tpe.TotalShou;
                                            pms3[3].Value = tpe.ShouLive;
                                            pms3[4].Value = tpe.ShouVideo;
                                            pms3[5].Value = tpe.ShouVod;
                                            pms3[6].Value = tpe.TotalChat;
                                            pms3[7].Value = tpe.ChatLive;
                                            pms3[8].Value = tpe.ChatVideo;
                                            pms3[9].Value = tpe.ChatVod;
                                            pms3[10].Value = GetTurnEffectResult(tpe.turneffect);
                                            using (SQLiteCommand cmd3 = new SQLiteCommand(connHistory))
                                            {
                                                cmd3.Transaction = tran;
                                                cmd3.CommandText = SQL_HISTORY1.ToString();
                                                cmd3.CommandType = CommandType.Text;
                                                foreach (var spm in pms3)
                                                    cmd3.Parameters.Add(spm);
                                                // As with the inserts, zero affected rows rolls back
                                                // the whole transaction and returns false.
                                                int iCount = cmd3.ExecuteNonQuery();
                                                cmd3.Parameters.Clear();
                                                if (iCount == 0)
                                                {
                                                    tran.Rollback();
                                                    connHistory.Close();
                                                    bReturn = false;
                                                    return bReturn;
                                                }
                                            }
                                        }
                                    }
                                }
                                // Commit happens only after every record in the list has been
                                // written without a zero row count.
                                tran.Commit();
                                connHistory.Close();
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Any exception in the write phase is logged with its full text, and the
                    // method returns false; the finally below still runs.
                    LogWriter.WriteLog("同步留言板聊天数据出错：" + ex.ToString());
                    bReturn = false;
                    return bReturn;
                }
            }
            finally
            {
                // Runs on every path that reached the write phase, including rollbacks,
                // cancellations and exceptions.
                ft.HistoryFileClear();
            }
            // Called only after the commit succeeded. It gets the month, the message-board chat
            // table constant and the latest time found in the first query.
            LRData.DalHistoryPreserved.DeleteChatTable(dtMonth, LRData.LRAnalysisConst.HistoryFileConst.tableTalkPageChat, dtTempTime);
            // Only successful path: the month was loaded, written and committed, and the follow-up
            // delete returned without throwing.
            bReturn = true;
            return bReturn;
        }
    }
}
