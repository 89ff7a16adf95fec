/*
 * Brings one month of per-day, per-chanel area chat statistics from the password-protected history
 * SQLite database into the ChatAreaDay table of the report database, resuming from the time bucket
 * stored for the month. It first reads the latest chat time in the month and stops early when that
 * equals the stored bucket. Otherwise it splits the rest of the month into roughly ten-day windows
 * and hands each to ThreadGetAreaDataDay on its own thread, with a ManualResetEvent for that
 * window. Once all events are set, the entries of m_listAreaChatDay are written in one transaction
 * under LockReportDb, merged with existing rows near the bucket day and inserted otherwise.
 * CancellationPending is checked between phases, and the bucket is set only after the save
 * commits.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Data.SQLite;
using System.Data;
using Newtonsoft.Json.Linq;
using CymeRia.Code.ReportModel;
using System.ComponentModel;
using System.Threading;

namespace CymeRia.Code.ReportData {
    public partial class ChatData {
        /// <summary>
        /// Returns true when the month is already current or the new rows were saved. Returns false
        /// on cancellation, on any exception (logged through LogAdd), or when an insert or update
        /// affects no row.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool SyncAreaChatData(DateTime dtMonth, BackgroundWorker worker) {
            // dtBeginTime is where reading resumes and dtLastTime marks the day already stored;
            // with no bucket, reading starts at dtMonth itself and dtLastTime stays MinValue, so
            // every row is inserted as new.
            DateTime dtBeginTime = dtMonth;
            DateTime dtLastTime = DateTime.MinValue;
            object oBucket = GetCurrentRedisTimeBucket(dtMonth, ReportType.ChatArea, TimeType.Date);
            // A null or MinValue bucket means nothing of this month has been synced yet.
            if (oBucket != null && (DateTime)oBucket != DateTime.MinValue) {
                dtBeginTime = (DateTime)oBucket;
                dtLastTime = (DateTime)oBucket;
            }

            // The month is the half-open range from the first of dtMonth's month at midnight up to
            // the first of the following month.
            DateTime dtStart = new DateTime(dtMonth.Year, dtMonth.Month, 1, 0, 0, 0, 0);
            DateTime dtNextMonth = dtStart.AddMonths(1);
            DateTime dtLastDataTime = DateTime.MinValue;
            // Width in days of each window handed to a worker thread.
            int iTimeInter = 10;

            // The latest chat time within the month is compared with the bucket to see whether
            // anything new arrived.
            string sSqlMaxTime = @"select max(time) as maxtime from chat where time>=@time_begin and time<@time_end";

            SQLiteParameter[] paras = new SQLiteParameter[] {
					new SQLiteParameter("time_begin",DbType.Date),
					new SQLiteParameter("time_end",DbType.Date)
			};
            paras[0].Value = dtStart;
            paras[1].Value = dtNextMonth;

            // Used only for rows on or the day after the bucket day, to fetch counts stored by an
            // earlier run so they can be added to.
            string sSqlSelect = @"select * from ChatAreaDay where time=@time and chanel=@chanel";

            // The columns 为其充值人数 and 总充值 are filled from pay_user_count and pay_total of each
            // entry.
            string sSql = @"insert into ChatAreaDay
                            (time, chanel, chat_count, todu_count, night_pay_count, vip_count, giver_count, user_count, 为其充值人数, 总充值, turneffect)
                            values             
                            (@time,@chanel,@chat_count,@todu_count,@night_pay_count,@vip_count,@giver_count,@user_count,@为其充值人数,@总充值,@turneffect)";

            // Overwrites every count of an existing (time, chanel) row with values that already
            // include the stored counts.
            string sSqlUpdate = @"update ChatAreaDay set 
                                    chat_count=@chat_count,
                                    todu_count=@todu_count,
                                    night_pay_count=@night_pay_count,
                                    vip_count=@vip_count,
                                    giver_count=@giver_count,
                                    user_count=@user_count,
                                    为其充值人数=@为其充值人数,
                                    总充值=@总充值,
                                    turneffect=@turneffect
                                    where time=@time and chanel=@chanel";

            try {
                // The history database path and password come from PublicClass; this connection
                // serves only the max-time query.
                using (SQLiteConnection cn_history = new SQLiteConnection(String.Format("Data Source={0};Password={1};"
                    , PublicClass.historyfile, PublicClass.historyfilepwd))) {

                    Third_Helper.DataClass.LiteDBHelper.Open(cn_history);
                    if (worker.CancellationPending) {
                        Third_Helper.DataClass.LiteDBHelper.Close(cn_history);
                        return false;
                    }

                    using (SQLiteCommand cmd = new SQLiteCommand(cn_history)) {
                        // Keeps SQLite temporary tables and indices in memory for this connection.
                        cmd.CommandText = "PRAGMA temp_store = MEMORY";
                        cmd.ExecuteNonQuery();
                        cmd.CommandText = sSqlMaxTime;
                        cmd.CommandType = CommandType.Text;
                        foreach (SQLiteParameter para in paras) {
                            cmd.Parameters.Add(para);
                        }
                        using (SQLiteDataReader reader = cmd.ExecuteReader()) {
                            if (reader.Read()) {
                                // A month with no chat rows yields a NULL max, so dtLastDataTime
                                // stays MinValue.
                                if (reader["maxtime"] != null && reader["maxtime"].ToString().Length > 0) {
                                    dtLastDataTime = Convert.ToDateTime(reader["maxtime"].ToString());
                                }
                            }
                            reader.Close();
                        }
                    }

                    // When the latest chat time equals the stored bucket, the month is treated as
                    // current and no threads are started; with no bucket the comparison is against
                    // dtMonth.
                    if (dtLastDataTime == dtBeginTime) {
                        Third_Helper.DataClass.LiteDBHelper.Close(cn_history);
                        return true;
                    }

                    if (worker.CancellationPending) {
                        Third_Helper.DataClass.LiteDBHelper.Close(cn_history);
                        return false;
                    }
                    Third_Helper.DataClass.LiteDBHelper.Close(cn_history);
                }
            } catch (Exception e) {
                // A failure while reading the history database ends the sync without touching the
                // report database or the bucket.
                LogAdd(String.Format("SyncAreaChatData Exception Empty Cache:{0}", e.ToString()));

                return false;
            }

            m_listTalkPageChatDay = new List<TalkPageChatDay>();
            // One event per window; WaitAll below blocks until each thread's event is set.
            List<EventWaitHandle> listEvent = new List<EventWaitHandle>();

            while (dtBeginTime < dtNextMonth) {
                // A window ends at the last second of the day ten days after its start: a start at
                // day 1 00:00 ends at day 11 23:59:59, the next runs from day 12 to day 22
                // 23:59:59, and the third, from day 23, would reach into the next month, so it is
                // cut to dtNextMonth.
                DateTime dtT_BeginTime = dtBeginTime.AddDays(iTimeInter);
                // Dropping the time of day lets a bucket with a time, such as day 5 14:00, still
                // end on a whole day, day 15 23:59:59.
                DateTime dtDayEnd = new DateTime(dtT_BeginTime.Year, dtT_BeginTime.Month, dtT_BeginTime.Day, 0, 0, 0);
                dtDayEnd = dtDayEnd.AddDays(1);
                DateTime dtT_EndTime = dtDayEnd.AddSeconds(-1);
                // A capped end equals dtNextMonth exactly, not one second before it.
                if (dtT_EndTime > dtNextMonth)
                    dtT_EndTime = dtNextMonth;

                ManualResetEvent evDone = new ManualResetEvent(false);
                listEvent.Add(evDone);
                // Each thread gets its window bounds, the worker for cancellation checks and its
                // own event.
                new Thread(new ParameterizedThreadStart(ThreadGetAreaDataDay)).Start(
                    new Tuple<DateTime, DateTime, BackgroundWorker, EventWaitHandle>(dtBeginTime, dtT_EndTime, worker, evDone));

                // The next window starts one second after this end; after a capped window that
                // lies past dtNextMonth, which ends the loop.
                dtBeginTime = dtT_EndTime.AddSeconds(1);
            }

            // Blocks the calling thread until all window events are set, so the save below runs
            // after the threads finish.
            WaitHandle.WaitAll(listEvent.ToArray());

            // A cancellation seen here skips the save, leaving the report table and the bucket
            // unchanged.
            if (worker.CancellationPending) {
                return false;
            }

            try {
                try {
                    // The lock is held until the finally below, which covers the early returns
                    // inside the save as well.
                    LockReportDb();
                    string sDbPath = GetReportDbPath();

                    using (SQLiteConnection cn = new SQLiteConnection(GetReportConnectionString(sDbPath))) {
                        Third_Helper.DataClass.LiteDBHelper.Open(cn);

                        // SQLite stops waiting for writes to reach disk, which speeds up the batch
                        // at the cost of durability if the machine crashes.
                        using (SQLiteCommand cmdPragma = new SQLiteCommand(cn)) {
                            cmdPragma.CommandText = "PRAGMA synchronous = OFF";
                            cmdPragma.ExecuteNonQuery();
                        }

                        // All rows go in one transaction; each early false return rolls it back,
                        // so the table keeps its previous state.
                        SQLiteTransaction trans = cn.BeginTransaction();
                        // Rows come from m_listAreaChatDay as it stands once the thread events are
                        // set.
                        foreach (AreaChatDay to in m_listAreaChatDay) {
                            bool bInsert = true;

                            // Cancelling mid-save discards every row written so far in this
                            // transaction.
                            if (worker.CancellationPending) {
                                trans.Rollback();
                                Third_Helper.DataClass.LiteDBHelper.Close(cn);
                                return false;
                            }

                            // A row more than one day after the bucket day is inserted directly,
                            // while rows on the bucket day or the next day go through
                            // select-and-merge. With dtLastTime at day 10 00:00, a row for day 12
                            // is inserted; rows for day 10 and day 11 are merged, because day 11
                            // is not later than day 10 plus one day.
                            if (dtLastTime == DateTime.MinValue || dtLastTime.AddDays(1) < to.time) {
                                SQLiteParameter[] parasInsert = new SQLiteParameter[] {
                                    new SQLiteParameter("time", DbType.Date),
                                    new SQLiteParameter("chanel", DbType.String),
                                    new SQLiteParameter("chat_count", DbType.Int32),
                                    new SQLiteParameter("todu_count", DbType.Int32),
                                    new SQLiteParameter("night_pay_count", DbType.Int32),
                                    new SQLiteParameter("vip_count", DbType.Int32),
                                    new SQLiteParameter("giver_count", DbType.Int32),
                                    new SQLiteParameter("user_count", DbType.Int32),
                                    new SQLiteParameter("为其充值人数", DbType.Int32),
                                    new SQLiteParameter("总充值", DbType.Int32),
                                    new SQLiteParameter("turneffect", DbType.String)
                                };
                                parasInsert[0].Value = to.time;
                                parasInsert[1].Value = to.chanel;
                                parasInsert[2].Value = to.chat_count;
                                parasInsert[3].Value = to.todu_count;
                                parasInsert[4].Value = to.night_pay_count;
                                parasInsert[5].Value = to.vip_count;
                                parasInsert[6].Value = to.giver_count;
                                parasInsert[7].Value = to.user_count;
                                parasInsert[8].Value = to.pay_user_count;
                                parasInsert[9].Value = to.pay_total;
                                // turneffect is stored as the string GetTurnEffectResult builds
                                // from the entry's dictionary.
                                parasInsert[10].Value = GetTurnEffectResult(to.turneffect);

                                using (SQLiteCommand cmdInsert = new SQLiteCommand(cn)) {
                                    cmdInsert.Transaction = trans;
                                    cmdInsert.CommandText = sSql;
                                    cmdInsert.CommandType = CommandType.Text;
                                    foreach (SQLiteParameter para in parasInsert) {
                                        cmdInsert.Parameters.Add(para);
                                    }
                                    int iRows = cmdInsert.ExecuteNonQuery();
                                    cmdInsert.Parameters.Clear();
                                    // An insert that affects no row counts as a failure and undoes
                                    // the whole batch.
                                    if (iRows == 0) {
                                        trans.Rollback();
                                        Third_Helper.DataClass.LiteDBHelper.Close(cn);
                                        return false;
                                    }
                                }
                            } else {
                                SQLiteParameter[] parasSelect = new SQLiteParameter[] {
                                    new SQLiteParameter("time", DbType.Date),
                                    new SQLiteParameter("chanel", DbType.String)
                                };
                                parasSelect[0].Value = to.time;
                                parasSelect[1].Value = to.chanel;

                                using (SQLiteCommand cmdSelect = new SQLiteCommand(cn)) {
                                    cmdSelect.Transaction = trans;
                                    cmdSelect.CommandText = sSqlSelect;
                                    cmdSelect.CommandType = CommandType.Text;
                                    foreach (SQLiteParameter para in parasSelect) {
                                        cmdSelect.Parameters.Add(para);
                                    }
                                    using (SQLiteDataReader reader = cmdSelect.ExecuteReader()) {
                                        // A stored row exists, so it will be updated rather than
                                        // inserted, with its counts added to this run's counts.
                                        if (reader.Read()) {
                                            bInsert = false;
                                            int iChatCount;
                                            // A NULL or non-numeric stored value fails TryParse
                                            // and adds 0.
                                            int.TryParse(reader["chat_count"].ToString(), out iChatCount);
                                            int iToduCount;
                                            int.TryParse(reader["todu_count"].ToString(), out iToduCount);
                                            int iNightPayCount;
                                            int.TryParse(reader["night_pay_count"].ToString(), out iNightPayCount);
                                            int iVipCount;
                                            int.TryParse(reader["vip_count"].ToString(), out iVipCount);
                                            int iGiverCount;
                                            int.TryParse(reader["giver_count"].ToString(), out iGiverCount);
                                            int iUserCount;
                                            int.TryParse(reader["user_count"].ToString(), out iUserCount);
                                            int iPayUserCount;
                                            int.TryParse(reader["为其充值人数"].ToString(), out iPayUserCount);
                                            int iPayTotal;
                                            int.TryParse(reader["总充值"].ToString(), out iPayTotal);
                                            string sTurnEffect = reader["turneffect"].ToString();

                                            // Stored turn-effect counts are merged key by key: a
                                            // shared key is summed and a new key is added, so
                                            // stored {1:3} and new {1:2, 4:1} give {1:5, 4:1}.
                                            Dictionary<int, int> dicTurnEffect = GetTurnEffecatValue(sTurnEffect);
                                            if (dicTurnEffect.Count > 0) {
                                                foreach (KeyValuePair<int, int> kv in dicTurnEffect) {
                                                    if (to.turneffect.ContainsKey(kv.Key))
                                                        to.turneffect[kv.Key] = to.turneffect[kv.Key] + kv.Value;
                                                    else
                                                        to.turneffect.Add(kv.Key, kv.Value);
                                                }
                                            }

                                            // The sums change the in-memory entry, so it now holds
                                            // the totals for the whole (time, chanel) pair.
                                            to.chat_count = to.chat_count + iChatCount;
                                            to.todu_count = to.todu_count + iToduCount;
                                            to.night_pay_count = to.night_pay_count + iNightPayCount;
                                            to.vip_count = to.vip_count + iVipCount;
                                            to.giver_count = to.giver_count + iGiverCount;
                                            to.user_count = to.user_count + iUserCount;
                                            to.pay_user_count = to.pay_user_count + iPayUserCount;
                                            to.pay_total = to.pay_total + iPayTotal;
                                        }
                                        reader.Close();
                                    }
                                }

                                // Holds the merged totals when a stored row was found, otherwise
                                // the same values a plain insert would write.
                                SQLiteParameter[] parasSave = new SQLiteParameter[] {
                                    new SQLiteParameter("time", DbType.Date),
                                    new SQLiteParameter("chanel", DbType.String),
                                    new SQLiteParameter("chat_count", DbType.Int32),
                                    new SQLiteParameter("todu_count", DbType.Int32),
                                    new SQLiteParameter("night_pay_count", DbType.Int32),
                                    new SQLiteParameter("vip_count", DbType.Int32),
                                    new SQLiteParameter("giver_count", DbType.Int32),
                                    new SQLiteParameter("user_count", DbType.Int32),
                                    new SQLiteParameter("为其充值人数", DbType.Int32),
                                    new SQLiteParameter("总充值", DbType.Int32),
                                    new SQLiteParameter("turneffect", DbType.String)
                                };
                                parasSave[0].Value = to.time;
                                parasSave[1].Value = to.chanel;
                                parasSave[2].Value = to.chat_count;
                                parasSave[3].Value = to.todu_count;
                                parasSave[4].Value = to.night_pay_count;
                                parasSave[5].Value = to.vip_count;
                                parasSave[6].Value = to.giver_count;
                                parasSave[7].Value = to.user_count;
                                parasSave[8].Value = to.pay_user_count;
                                parasSave[9].Value = to.pay_total;
                                parasSave[10].Value = GetTurnEffectResult(to.turneffect);

                                using (SQLiteCommand cmdSave = new SQLiteCommand(cn)) {
                                    cmdSave.Transaction = trans;
                                    // bInsert is still true when the select found no row, and then
                                    // the insert statement is used instead of the update.
                                    cmdSave.CommandText = bInsert ? sSql : sSqlUpdate;
                                    cmdSave.CommandType = CommandType.Text;
                                    foreach (SQLiteParameter para in parasSave) {
                                        cmdSave.Parameters.Add(para);
                                    }
                                    int iRows = cmdSave.ExecuteNonQuery();
                                    cmdSave.Parameters.Clear();
                                    // Zero affected rows from either statement fails the batch, as
                                    // in the direct-insert path.
                                    if (iRows == 0) {
                                        trans.Rollback();
                                        Third_Helper.DataClass.LiteDBHelper.Close(cn);
                                        return false;
                                    }
                                }
                            }
                        }
                        // Only after the commit is the bucket advanced below.
                        trans.Commit();
                        Third_Helper.DataClass.LiteDBHelper.Close(cn);
                    }
                } catch (Exception e) {
                    LogAdd(String.Format("SyncAreaChatData Exception Save:{0}", e.ToString()));

                    return false;
                }
            } finally {
                // Releases the report database lock on every exit from the save, including
                // cancellation, zero-row and exception returns.
                UnlockReportDb();
            }
            // The bucket becomes the latest chat time read before the threads started, so a later
            // call resumes from there; for a month with no chat rows this is MinValue.
            SetCurrRedisTimeBucket(dtMonth, "ChatArea_Day", dtLastDataTime);

            return true;
        }
    }
}
