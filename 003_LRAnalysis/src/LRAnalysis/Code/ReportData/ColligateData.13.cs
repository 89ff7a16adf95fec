/*
 * Brings one month of integrated-area daily data up to date in a local SQLite database, and
 * returns false on failure or cancellation. The method first reads the newest day already stored
 * for the month and stops early if it matches the start point. Otherwise it splits the span from
 * that point to the month's end into chunks. It starts one thread per chunk, each with its own
 * ManualResetEvent, and blocks until every event is set. It then walks m_listIntegratedAreaDay in
 * one transaction under the local DB lock, inserting rows or adding onto stored ones, and records
 * the sync time; the BackgroundWorker is polled for cancellation between stages.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SQLite;
using System.Windows.Forms;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Threading;
using LRAnalysis.Code.ReportModel;


namespace LRAnalysis.Code.ReportData
{
    public partial class ColligateData
    {
        /// <summary>
        /// 更新区域运用数据
        /// </summary>
        /// <param name="dtMonth"></param>
        /// <param name="worker"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool SyncIntegratedAreaData(DateTime dtMonth, BackgroundWorker worker)
        {
            // Each chunk spans roundD + 1 calendar days, because its end is pushed to the last
            // second of the day that lies roundD days after the chunk start.
            int roundD = 10;    // 循环天数
            List<EventWaitHandle> handlers = new List<EventWaitHandle>();    // 初始化线程操作数组
            // Newest datetime found in the daily table for this month; stays MinValue when the
            // table holds none, and is the value stored as the sync point at the end.
            DateTime dtMax = DateTime.MinValue;

            DateTime dtStart = dtMonth;
            DateTime dtLastSync = DateTime.MinValue;
            // With no earlier sync point (null or MinValue) the run starts at dtMonth itself and
            // dtLastSync stays MinValue, which later sends every entry down the plain insert path.
            object lastSyncTime = SyncManager.GetLastSyncTime(dtMonth, ReportType.IntegratedArea, TimeType.Date);
            if (lastSyncTime != null && (DateTime)lastSyncTime != DateTime.MinValue)
            {
                dtStart = (DateTime)lastSyncTime;
                dtLastSync = (DateTime)lastSyncTime;
            }

            // dtMonthEnd is midnight on the first day of the next month and acts as the exclusive
            // bound of the chunk loop.
            DateTime dtMonthStart = new DateTime(dtMonth.Year, dtMonth.Month, 1, 0, 0, 0, 0);
            DateTime dtMonthEnd = dtMonthStart.AddMonths(1);

            // 更新按日
            string di_sql = @" SELECT max(datetime) datetime FROM report_integratedareaday 
                WHERE year(datetime) = year(@year) and month(datetime) = month(@month) ";

            System.Data.SQLite.SQLiteParameter[] di_parameter = new System.Data.SQLite.SQLiteParameter[] {
                    new System.Data.SQLite.SQLiteParameter("@year", DbType.Date),
                    new System.Data.SQLite.SQLiteParameter("@month", DbType.Date)
                };
            // @year receives the month start and @month the following month start; the query
            // applies year() and month() to these two values.
            di_parameter[0].Value = dtMonthStart;
            di_parameter[1].Value = dtMonthEnd;

            try
            {
                // This first connection only reads the newest stored day and is closed before any
                // worker thread starts.
                using (System.Data.SQLite.SQLiteConnection connLocal = new System.Data.SQLite.SQLiteConnection(ObjectUtil.GetSQLiteConnString(PublicClass.historyfile, PublicClass.historyfilepwd)))
                {
                    connLocal.Open();
                    // A cancel requested while connecting returns false before any query runs.
                    if (worker.CancellationPending)
                    {
                        connLocal.Close();
                        return false;
                    }

                    using (System.Data.SQLite.SQLiteCommand cmd = new System.Data.SQLite.SQLiteCommand(connLocal))
                    {

                        cmd.CommandText = int_variable_recording.localsqlitehead + "sys_cfgitem where itemId =25";
                        cmd.ExecuteNonQuery();

                        cmd.CommandText = di_sql;
                        cmd.CommandType = CommandType.Text;
                        foreach (var item in di_parameter)
                        {
                            cmd.Parameters.Add(item);
                        }

                        using (System.Data.SQLite.SQLiteDataReader reader = (System.Data.SQLite.SQLiteDataReader)cmd.ExecuteReader())
                        {
                            if (reader.Read())
                            {
                                // A DBNull result turns into an empty string, so dtMax keeps
                                // MinValue instead of failing in Convert.ToDateTime.
                                if (reader["datetime"] != null && reader["datetime"].ToString().Length > 0)
                                {
                                    dtMax = Convert.ToDateTime(reader["datetime"].ToString());
                                }
                            }
                            reader.Close();
                        }
                    }

                    // If the newest stored day equals the start point there is nothing newer to
                    // fetch, and the method reports success without starting threads or changing
                    // the sync time.
                    if (dtMax == dtStart)
                    {
                        connLocal.Close();
                        return true;
                    }

                    if (worker.CancellationPending)
                    {
                        connLocal.Close();
                        return false;
                    }

                    connLocal.Close();
                }
            }
            catch (Exception ex)
            {
                // Any failure while reading the stored maximum logs the full exception text and
                // ends the run with false.
                LogBoxHelper.AppendDebugInfo(StringHelper.AppendStrings("Message: ", ex.ToString()));
                return false;
            }

            // Reset before the threads start; the write phase below reads this list only after
            // every thread's handle has been set.
            m_listIntegratedAreaDay = new List<ColligateData.IntegratedAreaDay>();

            // 计算start至end直接的天数，以决定是否循环
            while (dtStart < dtMonthEnd)
            {
                // Example: a start at midnight on day 1 gives dtRound at day 11, dtDay at midnight
                // of day 12 and dtEnd at 23:59:59 on day 11. A start at 14:30 on day 5 is
                // truncated the same way, so its chunk ends at 23:59:59 on day 15.
                DateTime dtRound = dtStart.AddDays(roundD);
                DateTime dtDay = new DateTime(dtRound.Year, dtRound.Month, dtRound.Day, 0, 0, 0);
                dtDay = dtDay.AddDays(1);
                DateTime dtEnd = dtDay.AddSeconds(-1);
                // The last chunk is clipped; a start on day 23 of a 31-day month would end in the
                // next month, so dtEnd becomes dtMonthEnd, after which dtStart passes dtMonthEnd
                // and the loop stops.
                if (dtEnd > dtMonthEnd)
                {
                    dtEnd = dtMonthEnd;
                }

                // Each thread gets its own handle in the tuple together with its range and the
                // worker; WaitAll below only returns once every one of these handles is set.
                ManualResetEvent syncResult = new ManualResetEvent(false);    // 初始化线程操作对象
                handlers.Add(syncResult);
                new Thread(new ParameterizedThreadStart(ThreadGetIntegratedAreaDataDay)).Start(
                    new Tuple<DateTime, DateTime, BackgroundWorker, EventWaitHandle>(dtStart,
                        dtEnd, worker, syncResult));

                // The next chunk starts one second after this end, at midnight of the following
                // day, so ranges neither overlap nor leave gaps.
                dtStart = dtEnd.AddSeconds(1);
            }

            // 等待所有线程完成
            WaitHandle.WaitAll(handlers.ToArray());

            // A cancel noticed after the threads finish skips the write phase, leaving the local
            // DB and the sync time unchanged.
            if (worker.CancellationPending)
            {
                return false;
            }

            try
            {
                // The lock is taken before the connection opens and released in the finally block
                // on every exit, including the early returns inside the transaction.
                SyncManager.LockLocalDB();

                string localDBPath = long_variable_recording.LocalDBPath;
                StringBuilder selectSql = new StringBuilder();
                StringBuilder insertSql = new StringBuilder();
                StringBuilder updateSql = new StringBuilder();
                selectSql.Append("");
                insertSql.Append("");
                updateSql.Append("");

                using (System.Data.SQLite.SQLiteConnection conn = new System.Data.SQLite.SQLiteConnection(ObjectUtil.GetSQLiteConnString(localDBPath)))
                {
                    conn.Open();

                    using (System.Data.SQLite.SQLiteCommand cmd = new System.Data.SQLite.SQLiteCommand(conn))
                    {
                        cmd.CommandText = "";
                        cmd.ExecuteNonQuery();
                    }

                    // All inserts and updates go through this one transaction, so a cancel or a
                    // write that affects no row undoes everything written in this run.
                    System.Data.SQLite.SQLiteTransaction trans = (System.Data.SQLite.SQLiteTransaction)conn.BeginTransaction();
                    foreach (ColligateData.IntegratedAreaDay areaDay in m_listIntegratedAreaDay)
                    {
                        bool isNew = true;
                        // Cancellation is checked before each entry; on cancel the transaction is
                        // rolled back and nothing from this run stays.
                        if (worker.CancellationPending)
                        {
                            trans.Rollback();
                            conn.Close();
                            return false;
                        }

                        // Example: with a last sync at midnight of day 10, an entry for day 12 is
                        // inserted directly because day 11 < day 12. Entries for day 10 or day 11
                        // take the merge path.
                        if (dtLastSync == DateTime.MinValue || dtLastSync.AddDays(1) < areaDay.datetime)
                        {
                            System.Data.SQLite.SQLiteParameter[] insertParameters = new System.Data.SQLite.SQLiteParameter[] {
                                new System.Data.SQLite.SQLiteParameter("", DbType.Date),
                                new System.Data.SQLite.SQLiteParameter("", DbType.String),
                                new System.Data.SQLite.SQLiteParameter("", DbType.Int32),
                                new System.Data.SQLite.SQLiteParameter("", DbType.Int32),
                                new System.Data.SQLite.SQLiteParameter("", DbType.Int32),
                                new System.Data.SQLite.SQLiteParameter("", DbType.Int32),
                                new System.Data.SQLite.SQLiteParameter("", DbType.Int32),
                                new System.Data.SQLite.SQLiteParameter("", DbType.Int32),
                                new System.Data.SQLite.SQLiteParameter("", DbType.String)
                            };
                            insertParameters[0].Value = areaDay.datetime;
                            insertParameters[1].Value = areaDay.code;
                            insertParameters[2].Value = areaDay.innum;
                            insertParameters[3].Value = areaDay.outnum;
                            insertParameters[4].Value = areaDay.staynum;
                            insertParameters[5].Value = areaDay.maxnum;
                            insertParameters[6].Value = areaDay.minnum;
                            insertParameters[7].Value = areaDay.avgnum;
                            // The turn-effect dictionary is stored as one string built by
                            // GetTurnEffectResult; the merge path turns it back into a dictionary
                            // with GetTurnEffecatValue.
                            insertParameters[8].Value = GetTurnEffectResult(areaDay.turneffect);

                            using (System.Data.SQLite.SQLiteCommand cmdInsert = new System.Data.SQLite.SQLiteCommand(conn))
                            {
                                cmdInsert.Transaction = trans;
                                cmdInsert.CommandText = insertSql.ToString();
                                cmdInsert.CommandType = CommandType.Text;
                                foreach (var item in insertParameters)
                                {
                                    cmdInsert.Parameters.Add(item);
                                }
                                int count = cmdInsert.ExecuteNonQuery();
                                cmdInsert.Parameters.Clear();
                                // A write that affects no row counts as failure: the transaction
                                // is rolled back and false is returned.
                                if (count == 0)
                                {
                                    trans.Rollback();
                                    conn.Close();
                                    return false;
                                }
                            }
                        }
                        else
                        {
                            // Merge path: looks up a stored row for the same day and code, and
                            // when one exists, isNew becomes false and the stored values are added
                            // onto the entry.
                            System.Data.SQLite.SQLiteParameter[] selectParameters = new System.Data.SQLite.SQLiteParameter[] {
                                new System.Data.SQLite.SQLiteParameter("", DbType.Date),
                                new System.Data.SQLite.SQLiteParameter("", DbType.String)
                            };
                            selectParameters[0].Value = areaDay.datetime;
                            selectParameters[1].Value = areaDay.code;

                            using (System.Data.SQLite.SQLiteCommand cmdSelect = new System.Data.SQLite.SQLiteCommand(conn))
                            {
                                cmdSelect.Transaction = trans;
                                cmdSelect.CommandText = selectSql.ToString();
                                cmdSelect.CommandType = CommandType.Text;
                                foreach (var item in selectParameters)
                                {
                                    cmdSelect.Parameters.Add(item);
                                }

                                using (System.Data.SQLite.SQLiteDataReader reader = (System.Data.SQLite.SQLiteDataReader)cmdSelect.ExecuteReader())
                                {
                                    if (reader.Read())
                                    {
                                        isNew = false;
                                        int innum = 0;
                                        int outnum = 0;
                                        int staynum = 0;
                                        int maxnum = 0;
                                        int minnum = 0;
                                        int avgnum = 0;
                                        // int.TryParse leaves 0 when a column does not parse, so a
                                        // missing or non-numeric value adds nothing.
                                        int.TryParse(reader[""].ToString(), out innum);
                                        int.TryParse(reader[""].ToString(), out outnum);
                                        int.TryParse(reader[""].ToString(), out staynum);
                                        int.TryParse(reader[""].ToString(), out maxnum);
                                        int.TryParse(reader[""].ToString(), out minnum);
                                        int.TryParse(reader[""].ToString(), out avgnum);
                                        string turnEffect = reader[""].ToString();
                                        // Turn-effect counts merge by key: keys present in both
                                        // are summed, and keys found only in the stored row are
                                        // copied into the entry.
                                        Dictionary<int, int> turnEffectValue = GetTurnEffecatValue(turnEffect);
                                        if (turnEffectValue.Count > 0)
                                        {
                                            foreach (KeyValuePair<int, int> pair in turnEffectValue)
                                            {
                                                if (areaDay.turneffect.ContainsKey(pair.Key))
                                                {
                                                    areaDay.turneffect[pair.Key] = areaDay.turneffect[pair.Key] + pair.Value;
                                                }
                                                else
                                                {
                                                    areaDay.turneffect.Add(pair.Key, pair.Value);
                                                }
                                            }
                                        }
                                        // Each of the six stored values is added onto the entry's
                                        // own value before the row is saved.
                                        areaDay.innum += innum;
                                        areaDay.outnum += outnum;
                                        areaDay.staynum += staynum;
                                        areaDay.maxnum += maxnum;
                                        areaDay.minnum += minnum;
                                        areaDay.avgnum += avgnum;
                                    }
                                    reader.Close();
                                }
                            }

                            System.Data.SQLite.SQLiteParameter[] saveParameters = new System.Data.SQLite.SQLiteParameter[] {
                                new System.Data.SQLite.SQLiteParameter("", DbType.Date),
                                new System.Data.SQLite.SQLiteParameter("", DbType.String),
                                new System.Data.SQLite.SQLiteParameter("", DbType.Int32),
                                new System.Data.SQLite.SQLiteParameter("", DbType.Int32),
                                new System.Data.SQLite.SQLiteParameter("", DbType.Int32),
                                new System.Data.SQLite.SQLiteParameter("", DbType.Int32),
                                new System.Data.SQLite.SQLiteParameter("", DbType.Int32),
                                new System.Data.SQLite.SQLiteParameter("", DbType.Int32),
                                new System.Data.SQLite.SQLiteParameter("", DbType.String)
                            };
                            saveParameters[0].Value = areaDay.datetime;
                            saveParameters[1].Value = areaDay.code;
                            saveParameters[2].Value = areaDay.innum;
                            saveParameters[3].Value = areaDay.outnum;
                            saveParameters[4].Value = areaDay.staynum;
                            saveParameters[5].Value = areaDay.maxnum;
                            saveParameters[6].Value = areaDay.minnum;
                            saveParameters[7].Value = areaDay.avgnum;
                            saveParameters[8].Value = GetTurnEffectResult(areaDay.turneffect);

                            using (System.Data.SQLite.SQLiteCommand cmdSave = new System.Data.SQLite.SQLiteCommand(conn))
                            {
                                cmdSave.Transaction = trans;
                                // The update text is used when a stored row was found and the
                                // insert text otherwise.
                                cmdSave.CommandText = isNew ? insertSql.ToString() : updateSql.ToString();
                                cmdSave.CommandType = CommandType.Text;
                                foreach (var item in saveParameters)
                                {
                                    cmdSave.Parameters.Add(item);
                                }
                                int count = cmdSave.ExecuteNonQuery();
                                cmdSave.Parameters.Clear();
                                // As in the insert path, a save that affects no row rolls back the
                                // whole transaction and returns false.
                                if (count == 0)
                                {
                                    trans.Rollback();
                                    conn.Close();
                                    return false;
                                }
                            }
                        }
                    }

                    // Reached only after every entry in the list was written without cancellation
                    // or a failed write.
                    trans.Commit();
                    conn.Close();
                }
            }
            catch (Exception ex)
            {
                // Errors in the write phase are logged and return false; the finally block still
                // releases the lock.
                LogBoxHelper.AppendDebugInfo(StringHelper.AppendStrings("", ex.ToString()));
                return false;
            }
            finally
            {
                SyncManager.UnlockLocalDB();
            }

            // Reached only after a successful commit; stores dtMax, the value read before the
            // threads ran, as the new sync point for dtMonth.
            SyncManager.SetLastSyncTime(dtMonth, "", dtMax);
            return true;
        }
    }
}
