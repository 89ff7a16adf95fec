/*
 * Copies one month of keyword click records from the password-protected history database into the
 * adclickdata_tmp table of the cache database. It first reads the newest source runtime in the
 * month and stops early if that equals the stored sync point. Otherwise it splits the rest of the
 * month into chunks of about eleven days and starts ThreadGetKeywordAnalysisDataDay on its own
 * thread for each chunk, then waits on one ManualResetEvent per chunk. It then empties the cache
 * table and writes the entries of the shared field m_listKeywordAnalysisDay in one transaction.
 * Last, it stores the newest source runtime as the next sync point; the BackgroundWorker is polled
 * between stages, and a cancel or SQLite exception returns false.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SQLite;
using System.Threading;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using CymeRia.Code.ReportModel;

namespace CymeRia.Code.ReportData
{
    public partial class KeywordData
    {
        /// <summary>
        /// Returns true when there was nothing new or the cache write committed, and false on
        /// cancel, on a failed insert or update, or on an exception. Calls are not guarded against
        /// overlap: each call replaces m_listKeywordAnalysisDay and clears adclickdata_tmp.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool SyncKeywordAnalysisData(DateTime dtMonth, BackgroundWorker worker)
        {
            // Each early exit below sets this flag and returns at once, so its starting value only
            // matters on the paths that reach the end.
            bool bSuccess = true;

            // Without a stored sync point, loading starts at dtMonth as given, including any time
            // of day. With one, loading resumes from that stored time.
            DateTime dtStartTime = dtMonth;
            DateTime dtLastSyncTime = DateTime.MinValue;
            // The stored value comes back as object, so it is checked for null before the cast.
            // MinValue is treated the same as "never synced".
            object objLastDataTime = GetReportLastSyncTime(dtMonth, ReportType.KeywordAnalysis, TimeType.Date);
            if (objLastDataTime != null && (DateTime)objLastDataTime > DateTime.MinValue)
            {
                dtStartTime = (DateTime)objLastDataTime;
                // This copy keeps the resume point after dtStartTime is advanced by the chunk
                // loop. The cache write later uses it to choose between a plain insert and a
                // select-then-merge.
                dtLastSyncTime = (DateTime)objLastDataTime;
            }

            // Month bounds are always whole-month, whatever the resume point. For a 31-day month,
            // dtEnd is the first of the next month at 00:00:00, and both the query below and the
            // chunk clamp include that instant.
            DateTime dtStart = new DateTime(dtMonth.Year, dtMonth.Month, 1, 0, 0, 0, 0); //查询开始时间为查询月第一天凌晨
            DateTime dtEnd = dtStart.AddMonths(1);
            // Stays MinValue when the month has no source rows, and that value is what gets stored
            // as the sync point at the end.
            DateTime dtRecord = DateTime.MinValue;

            // MAX over an empty range yields one row holding NULL rather than no row, which the
            // reader check below handles.
            string strSqlQuery = @" SELECT MAX(runtime) AS runtime 
                                      FROM adclickdata 
                                     WHERE runtime >= @startruntime AND runtime <= @endruntime ";

            SQLiteParameter[] sqliteToCache = new SQLiteParameter[]{
                new SQLiteParameter("@startruntime", System.Data.DbType.Date), 
                new SQLiteParameter("@endruntime", System.Data.DbType.Date)
            };
            sqliteToCache[0].Value = dtStart;
            sqliteToCache[1].Value = dtEnd;

            try
            {
                // The history file is opened with its password; the cache file opened later uses a
                // connection string without one.
                using (SQLiteConnection conn = new SQLiteConnection(PublicClass.GetConnectionString(PublicClass.historyfile, PublicClass.historyfilepwd)))
                {
                    conn.Open();
                    // The first cancellation check comes right after the connection opens, before
                    // any query runs.
                    if (worker.CancellationPending)
                    {
                        conn.Close();
                        bSuccess = false;
                        return bSuccess;
                    }

                    using (SQLiteCommand cmd = new SQLiteCommand(conn))
                    {
                        cmd.CommandText = "PRAGMA synchronous = OFF;";
                        cmd.ExecuteNonQuery();
                        cmd.CommandText = strSqlQuery;
                        cmd.CommandType = CommandType.Text;
                        foreach (SQLiteParameter sqlToCache in sqliteToCache) cmd.Parameters.Add(sqlToCache);
                        using (SQLiteDataReader sdr = cmd.ExecuteReader())
                        {
                            if (sdr.Read())
                            {
                                // A NULL MAX comes back as DBNull, whose ToString is empty, so
                                // dtRecord keeps MinValue in that case. Convert.ToDateTime parses
                                // the text with the current culture.
                                if (sdr["runtime"] != null && sdr["runtime"].ToString().Length > 0)
                                {
                                    dtRecord = Convert.ToDateTime(sdr["runtime"].ToString());
                                }
                            }
                            sdr.Close();
                        }
                    }

                    // This is an exact match: the newest source runtime equals the resume point,
                    // so nothing newer exists and the method returns true without touching the
                    // cache or the sync point. With no source rows, dtRecord is MinValue, which
                    // never equals a real start time, so the chunked load still runs.
                    if (dtRecord == dtStartTime)
                    {
                        conn.Close();
                        bSuccess = true;
                        return bSuccess;
                    }
                    if (worker.CancellationPending)
                    {
                        conn.Close();
                        bSuccess = false;
                        return bSuccess;
                    }
                    conn.Close();
                }
            }
            catch (Exception ex)
            {
                // The error is shown to the user here and the method returns false. Nothing has
                // been written yet at this point.
                System.Windows.Forms.MessageBox.Show("SQLite Err " + ex.ToString());
                bSuccess = false;
                return bSuccess;
            }

            // This is the chunk length in extra days. Each chunk runs from its start to the last
            // second of the day that lies iDayCache days later.
            int iDayCache = 10;
            // The list is replaced before any thread starts, so entries from a previous call
            // cannot leak into this run. The cache loop reads it only after every chunk's event
            // has been waited on.
            m_listKeywordAnalysisDay = new List<KeywordAnalysisDay>();
            List<EventWaitHandle> listEvent = new List<EventWaitHandle>();

            // If the resume point already lies at or past dtEnd, no threads start and the list
            // stays empty.
            while (dtStartTime < dtEnd)
            {
                // Worked chunk example: start at day 1 00:00:00 gives dtDay = day 11, dtNextDay =
                // day 12 00:00:00, and dtRec = day 11 23:59:59. So the first chunk covers 11
                // calendar days. Resuming at day 5 14:30 gives a first chunk of day 5 14:30 to day
                // 15 23:59:59.
                DateTime dtDay = dtStartTime.AddDays(iDayCache);
                DateTime dtNextDay = new DateTime(dtDay.Year, dtDay.Month, dtDay.Day, 0, 0, 0);
                dtNextDay = dtNextDay.AddDays(1);
                DateTime dtRec = dtNextDay.AddSeconds(-1);
                // This clamp is what ends the loop. In a 31-day month, the third chunk starts at
                // day 23, and its unclamped end (day 2 of the next month, 23:59:59) is cut back to
                // dtEnd.
                if (dtRec > dtEnd)
                {
                    dtRec = dtEnd;
                }

                // One unsignaled event per chunk. WaitAll below blocks until every one of them is
                // set.
                ManualResetEvent eventSyncReport = new ManualResetEvent(false);
                listEvent.Add(eventSyncReport);
                // Each chunk thread gets its own start, inclusive end, the worker for cancel
                // checks, and its event, packed in a Tuple. The threads are foreground threads
                // created with new Thread.
                new Thread(new ParameterizedThreadStart(ThreadGetKeywordAnalysisDataDay)).Start(
                    new Tuple<DateTime, DateTime, BackgroundWorker, EventWaitHandle>
                    (dtStartTime, dtRec, worker, eventSyncReport)
                    );
                // Next chunk starts one second after the previous inclusive end. Day 11 23:59:59
                // becomes day 12 00:00:00, so chunks neither overlap nor leave gaps.
                dtStartTime = dtRec.AddSeconds(1);
            }

            WaitHandle[] waitHandle = listEvent.ToArray();
            // WaitAll rejects an empty array, so it is skipped when no chunk was started.
            if (waitHandle.Length > 0)
            {
                WaitHandle.WaitAll(waitHandle);
            }

            // A cancel during the chunk threads stops the method before the cache table is
            // cleared.
            if (worker.CancellationPending)
            {
                bSuccess = false;
                return bSuccess;
            }

            try
            {
                try
                {
                    // Init here is paired with Dispose in the outer finally. That pairing runs on
                    // every exit from this block, including the early returns and the catch.
                    ConfigurationUtils.Init();
                    string strCacheFile = ConfigurationUtils.GetCacheFile();
                    StringBuilder sbSelectCache = new StringBuilder();
                    StringBuilder sbInsertCache = new StringBuilder();
                    StringBuilder sbUpdateCache = new StringBuilder();
                    // This lookup uses the same four key columns as the UPDATE's WHERE clause. Any
                    // key change must be made in all three statements.
                    sbSelectCache.Append(@" SELECT monitor, unromonitor, romonitor, unromonitorac, romonitorac, unromonitoras, 
                                                   mousemove, mouseslide, mouseslideac, mouseslideas, 
                                                   hotclick, openapp, turneffect 
                                              FROM adclickdata_tmp 
                                             WHERE runtime = @runtime AND sessionid = @sessionid AND queryid1 = @queryid1 AND queryid2 = @queryid2 ");
                    sbInsertCache.Append(@" INSERT INTO adclickdata_tmp(
                                                    runtime, sessionid, queryid1, queryid2, 
                                                    monitor, unromonitor, romonitor, unromonitorac, romonitorac, unromonitoras, 
                                                    mousemove, mouseslide, mouseslideac, mouseslideas, 
                                                    hotclick, openapp, turneffect
                                                  ) ");
                    sbInsertCache.Append(@" VALUES(
                                                    @runtime, @sessionid, @queryid1, @queryid2,
                                                    @monitor, @unromonitor, @romonitor, @unromonitorac, @romonitorac, @unromonitoras, 
                                                    @mousemove, @mouseslide, @mouseslideac, @mouseslideas, 
                                                    @hotclick, @openapp, @turneffect 
                                                  ) ");
                    // The WHERE clause is appended separately, and the UPDATE writes back every
                    // counter plus turneffect for the matched key.
                    sbUpdateCache.Append(@" UPDATE adclickdata_tmp 
                                               SET monitor = @monitor, unromonitor = @unromonitor, romonitor = @romonitor, 
                                                   unromonitorac = @unromonitorac, romonitorac = @romonitorac, unromonitoras = @unromonitoras, 
                                                   mousemove = @mousemove, mouseslide = @mouseslide, mouseslideac = @mouseslideac, mouseslideas = @mouseslideas, 
                                                   hotclick = @hotclick, openapp = @openapp, turneffect = @turneffect ");
                    sbUpdateCache.Append(@" WHERE runtime = @runtime AND sessionid = @sessionid AND queryid1 = @queryid1 AND queryid2 = @queryid2 ");

                    using (SQLiteConnection conn = new SQLiteConnection(PublicClass.GetConnectionString(strCacheFile)))
                    {
                        conn.Open();
                        using (SQLiteCommand cmd = new SQLiteCommand(conn))
                        {
                            // The whole cache table is emptied on every run before the transaction
                            // starts, so this delete is not undone by the rollbacks below.
                            cmd.CommandText = "delete from adclickdata_tmp;";
                            cmd.ExecuteNonQuery();
                        }

                        // All inserts and updates for the run share this transaction. Any failure
                        // or cancel below rolls back everything written so far in this loop.
                        SQLiteTransaction trans = conn.BeginTransaction();
                        foreach (KeywordAnalysisDay keywordAnalysisDay in m_listKeywordAnalysisDay)
                        {
                            bool bNoRow = true;
                            // Cancellation is checked once per entry, and a cancel discards the
                            // partial cache write.
                            if (worker.CancellationPending)
                            {
                                trans.Rollback();
                                conn.Close();
                                bSuccess = false;
                                return bSuccess;
                            }
                            // Worked example: last sync at day 10 15:00 gives a cutoff of day 11
                            // 15:00. An entry at day 12 00:00 lies past it and takes this plain
                            // insert. An entry at day 11 00:00 does not, and takes the
                            // select-then-merge path below. A first sync (MinValue) always
                            // inserts.
                            if (dtLastSyncTime == DateTime.MinValue || dtLastSyncTime.AddDays(1) < keywordAnalysisDay.runtime)
                            {
                                // A fresh parameter array is built per entry and cleared after
                                // execution, so no parameter object is shared between commands.
                                SQLiteParameter[] sqliteCache = new SQLiteParameter[]{
                                    new SQLiteParameter("@runtime", System.Data.DbType.Date), 
                                    new SQLiteParameter("@sessionid", System.Data.DbType.String), 
                                    new SQLiteParameter("@queryid1", System.Data.DbType.String), 
                                    new SQLiteParameter("@queryid2", System.Data.DbType.String), 
                                    new SQLiteParameter("@monitor", System.Data.DbType.Int32), 
                                    new SQLiteParameter("@unromonitor", System.Data.DbType.Int32), 
                                    new SQLiteParameter("@romonitor", System.Data.DbType.Int32), 
                                    new SQLiteParameter("@unromonitorac", System.Data.DbType.Int32), 
                                    new SQLiteParameter("@romonitorac", System.Data.DbType.Int32), 
                                    new SQLiteParameter("@unromonitoras", System.Data.DbType.Int32), 
                                    new SQLiteParameter("@mousemove", System.Data.DbType.Int32), 
                                    new SQLiteParameter("@mouseslide", System.Data.DbType.Int32), 
                                    new SQLiteParameter("@mouseslideac", System.Data.DbType.Int32), 
                                    new SQLiteParameter("@mouseslideas", System.Data.DbType.Int32), 
                                    new SQLiteParameter("@hotclick", System.Data.DbType.Int32), 
                                    new SQLiteParameter("@openapp", System.Data.DbType.Int32), 
                                    new SQLiteParameter("@turneffect", System.Data.DbType.String)
                                };
                                sqliteCache[0].Value = keywordAnalysisDay.runtime;
                                sqliteCache[1].Value = keywordAnalysisDay.sessionid;
                                // The keyword1 and keyword2 fields fill the queryid1 and queryid2
                                // columns.
                                sqliteCache[2].Value = keywordAnalysisDay.keyword1;
                                sqliteCache[3].Value = keywordAnalysisDay.keyword2;
                                sqliteCache[4].Value = keywordAnalysisDay.monitor;
                                sqliteCache[5].Value = keywordAnalysisDay.unromonitor;
                                sqliteCache[6].Value = keywordAnalysisDay.romonitor;
                                sqliteCache[7].Value = keywordAnalysisDay.unromonitorac;
                                sqliteCache[8].Value = keywordAnalysisDay.romonitorac;
                                sqliteCache[9].Value = keywordAnalysisDay.unromonitoras;
                                sqliteCache[10].Value = keywordAnalysisDay.mousemove;
                                sqliteCache[11].Value = keywordAnalysisDay.mouseslide;
                                sqliteCache[12].Value = keywordAnalysisDay.mouseslideac;
                                sqliteCache[13].Value = keywordAnalysisDay.mouseslideas;
                                sqliteCache[14].Value = keywordAnalysisDay.hotclick;
                                sqliteCache[15].Value = keywordAnalysisDay.openapp;
                                // The per-key turneffect dictionary is stored as a single string
                                // column produced by GetTurnEffectResult.
                                sqliteCache[16].Value = GetTurnEffectResult(keywordAnalysisDay.turneffect);

                                using (SQLiteCommand cmdsqliteCache = new SQLiteCommand(conn))
                                {
                                    cmdsqliteCache.Transaction = trans;
                                    cmdsqliteCache.CommandText = sbInsertCache.ToString();
                                    cmdsqliteCache.CommandType = CommandType.Text;
                                    for (int i = 0; i < sqliteCache.Length; i++)
                                    {
                                        cmdsqliteCache.Parameters.Add(sqliteCache[i]);
                                    }
                                    int iResCache = cmdsqliteCache.ExecuteNonQuery();
                                    cmdsqliteCache.Parameters.Clear();
                                    // A plain INSERT that affects zero rows is treated as failure,
                                    // and it aborts the whole run with a rollback.
                                    if (iResCache == 0)
                                    {
                                        trans.Rollback();
                                        conn.Close();
                                        bSuccess = false;
                                        return bSuccess;
                                    }
                                }
                            }
                            else
                            {
                                // Only the four key columns are bound for the lookup.
                                SQLiteParameter[] sqliteReal = new SQLiteParameter[]{
                                    new SQLiteParameter("@runtime", System.Data.DbType.Date), 
                                    new SQLiteParameter("@sessionid", System.Data.DbType.String), 
                                    new SQLiteParameter("@queryid1", System.Data.DbType.String), 
                                    new SQLiteParameter("@queryid2", System.Data.DbType.String)
                                };
                                sqliteReal[0].Value = keywordAnalysisDay.runtime;
                                sqliteReal[1].Value = keywordAnalysisDay.sessionid;
                                sqliteReal[2].Value = keywordAnalysisDay.keyword1;
                                sqliteReal[3].Value = keywordAnalysisDay.keyword2;
                                using (SQLiteCommand cmdselect = new SQLiteCommand(conn))
                                {
                                    cmdselect.Transaction = trans;
                                    cmdselect.CommandText = sbSelectCache.ToString();
                                    cmdselect.CommandType = CommandType.Text;
                                    foreach (SQLiteParameter sqlSelect in sqliteReal) cmdselect.Parameters.Add(sqlSelect);
                                    // The lookup runs inside the same transaction, so it sees rows
                                    // inserted earlier in this loop. Since the table was emptied
                                    // above, a match here is a row this run already wrote for the
                                    // same key.
                                    using (SQLiteDataReader sdr = cmdselect.ExecuteReader())
                                    {
                                        if (sdr.Read())
                                        {
                                            // Stays true when no row matched, which later selects
                                            // the INSERT statement instead of the UPDATE.
                                            bNoRow = false;//查询出结果而非null
                                            int monitortotal = 0;
                                            int unromonitortotal = 0;
                                            int romonitortotal = 0;
                                            int unromonitoractotal = 0;
                                            int romonitoractotal = 0;
                                            int unromonitorastotal = 0;
                                            int mousemovetotal = 0;
                                            int mouseslidetotal = 0;
                                            int mouseslideactotal = 0;
                                            int mouseslideastotal = 0;
                                            int hotclicktotal = 0;
                                            int openapptotal = 0;
                                            // TryParse sets the out value to 0 on failure, so a
                                            // NULL column (DBNull gives an empty string) adds
                                            // nothing to the totals.
                                            int.TryParse(sdr["monitor"].ToString(), out monitortotal);
                                            int.TryParse(sdr["unromonitor"].ToString(), out unromonitortotal);
                                            int.TryParse(sdr["romonitor"].ToString(), out romonitortotal);
                                            int.TryParse(sdr["unromonitorac"].ToString(), out unromonitoractotal);
                                            int.TryParse(sdr["romonitorac"].ToString(), out romonitoractotal);
                                            int.TryParse(sdr["unromonitoras"].ToString(), out unromonitorastotal);
                                            int.TryParse(sdr["mousemove"].ToString(), out mousemovetotal);
                                            int.TryParse(sdr["mouseslide"].ToString(), out mouseslidetotal);
                                            int.TryParse(sdr["mouseslideac"].ToString(), out mouseslideactotal);
                                            int.TryParse(sdr["mouseslideas"].ToString(), out mouseslideastotal);
                                            int.TryParse(sdr["hotclick"].ToString(), out hotclicktotal);
                                            int.TryParse(sdr["openapp"].ToString(), out openapptotal);

                                            string turneffect = sdr["turneffect"].ToString();
                                            // The stored string is turned back into a key-to-count
                                            // dictionary by GetTurnEffecatValue. Its counts are
                                            // then summed into the entry's own dictionary.
                                            Dictionary<int, int> turnresult = GetTurnEffecatValue(turneffect);
                                            if (turnresult.Count > 0)
                                            {
                                                foreach (KeyValuePair<int, int> item in turnresult)
                                                {
                                                    // Summing per key keeps keys present on only one
                                                    // side. Example: stored {1:2, 3:1} merged into {1:4}
                                                    // gives {1:6, 3:1}.
                                                    if (keywordAnalysisDay.turneffect.ContainsKey(item.Key))
                                                    {
                                                        keywordAnalysisDay.turneffect[item.Key] += item.Value;
                                                    }
                                                    else
                                                    {
                                                        keywordAnalysisDay.turneffect.Add(item.Key, item.Value);
                                                    }
                                                }
                                            }
                                            // The counters are added onto the in-memory entry, so
                                            // the UPDATE below writes the combined totals rather
                                            // than only this entry's values.
                                            keywordAnalysisDay.monitor += monitortotal;
                                            keywordAnalysisDay.unromonitor += unromonitortotal;
                                            keywordAnalysisDay.romonitor += romonitortotal;
                                            keywordAnalysisDay.unromonitorac += unromonitoractotal;
                                            keywordAnalysisDay.romonitorac += romonitoractotal;
                                            keywordAnalysisDay.unromonitoras += unromonitorastotal;
                                            keywordAnalysisDay.mousemove += mousemovetotal;
                                            keywordAnalysisDay.mouseslide += mouseslidetotal;
                                            keywordAnalysisDay.mouseslideac += mouseslideactotal;
                                            keywordAnalysisDay.mouseslideas += mouseslideastotal;
                                            keywordAnalysisDay.hotclick += hotclicktotal;
                                            keywordAnalysisDay.openapp += openapptotal;
                                        }
                                        sdr.Close();
                                    }
                                }
                                // No existing row for this key means the merged values (here just
                                // the entry's own) are written as a new row.
                                if (bNoRow)
                                {
                                    SQLiteParameter[] sqliteHasNo = new SQLiteParameter[]{
                                        new SQLiteParameter("@runtime", System.Data.DbType.Date), 
                                        new SQLiteParameter("@sessionid", System.Data.DbType.String), 
                                        new SQLiteParameter("@queryid1", System.Data.DbType.String), 
                                        new SQLiteParameter("@queryid2", System.Data.DbType.String), 
                                        new SQLiteParameter("@monitor", System.Data.DbType.Int32), 
                                        new SQLiteParameter("@unromonitor", System.Data.DbType.Int32), 
                                        new SQLiteParameter("@romonitor", System.Data.DbType.Int32), 
                                        new SQLiteParameter("@unromonitorac", System.Data.DbType.Int32), 
                                        new SQLiteParameter("@romonitorac", System.Data.DbType.Int32), 
                                        new SQLiteParameter("@unromonitoras", System.Data.DbType.Int32), 
                                        new SQLiteParameter("@mousemove", System.Data.DbType.Int32), 
                                        new SQLiteParameter("@mouseslide", System.Data.DbType.Int32), 
                                        new SQLiteParameter("@mouseslideac", System.Data.DbType.Int32), 
                                        new SQLiteParameter("@mouseslideas", System.Data.DbType.Int32), 
                                        new SQLiteParameter("@hotclick", System.Data.DbType.Int32), 
                                        new SQLiteParameter("@openapp", System.Data.DbType.Int32), 
                                        new SQLiteParameter("@turneffect", System.Data.DbType.String)
                                    };
                                    sqliteHasNo[0].Value = keywordAnalysisDay.runtime;
                                    sqliteHasNo[1].Value = keywordAnalysisDay.sessionid;
                                    sqliteHasNo[2].Value = keywordAnalysisDay.keyword1;
                                    sqliteHasNo[3].Value = keywordAnalysisDay.keyword2;
                                    sqliteHasNo[4].Value = keywordAnalysisDay.monitor;
                                    sqliteHasNo[5].Value = keywordAnalysisDay.unromonitor;
                                    sqliteHasNo[6].Value = keywordAnalysisDay.romonitor;
                                    sqliteHasNo[7].Value = keywordAnalysisDay.unromonitorac;
                                    sqliteHasNo[8].Value = keywordAnalysisDay.romonitorac;
                                    sqliteHasNo[9].Value = keywordAnalysisDay.unromonitoras;
                                    sqliteHasNo[10].Value = keywordAnalysisDay.mousemove;
                                    sqliteHasNo[11].Value = keywordAnalysisDay.mouseslide;
                                    sqliteHasNo[12].Value = keywordAnalysisDay.mouseslideac;
                                    sqliteHasNo[13].Value = keywordAnalysisDay.mouseslideas;
                                    sqliteHasNo[14].Value = keywordAnalysisDay.hotclick;
                                    sqliteHasNo[15].Value = keywordAnalysisDay.openapp;
                                    sqliteHasNo[16].Value = GetTurnEffectResult(keywordAnalysisDay.turneffect);
                                    using (SQLiteCommand cmdsqlitehasno = new SQLiteCommand(conn))
                                    {
                                        cmdsqlitehasno.Transaction = trans;
                                        cmdsqlitehasno.CommandText = sbInsertCache.ToString();
                                        cmdsqlitehasno.CommandType = CommandType.Text;
                                        for (int i = 0; i < sqliteHasNo.Length; i++)
                                        {
                                            cmdsqlitehasno.Parameters.Add(sqliteHasNo[i]);
                                        }
                                        // Parameters are cleared right after execution, and zero
                                        // affected rows rolls back the run.
                                        int iResHasNO = cmdsqlitehasno.ExecuteNonQuery();
                                        cmdsqlitehasno.Parameters.Clear();

                                        if (iResHasNO == 0)
                                        {
                                            trans.Rollback();
                                            conn.Close();
                                            bSuccess = false;
                                            return bSuccess;
                                        }
                                    }
                                }
                                else
                                {
                                    // A matching row exists, so the stored row is overwritten with
                                    // the totals that already include its old values.
                                    SQLiteParameter[] sqliteRealCache = new SQLiteParameter[]{
                                        new SQLiteParameter("@runtime", System.Data.DbType.Date), 
                                        new SQLiteParameter("@sessionid", System.Data.DbType.String), 
                                        new SQLiteParameter("@queryid1", System.Data.DbType.String), 
                                        new SQLiteParameter("@queryid2", System.Data.DbType.String), 
                                        new SQLiteParameter("@monitor", System.Data.DbType.Int32), 
                                        new SQLiteParameter("@unromonitor", System.Data.DbType.Int32), 
                                        new SQLiteParameter("@romonitor", System.Data.DbType.Int32), 
                                        new SQLiteParameter("@unromonitorac", System.Data.DbType.Int32), 
                                        new SQLiteParameter("@romonitorac", System.Data.DbType.Int32), 
                                        new SQLiteParameter("@unromonitoras", System.Data.DbType.Int32), 
                                        new SQLiteParameter("@mousemove", System.Data.DbType.Int32), 
                                        new SQLiteParameter("@mouseslide", System.Data.DbType.Int32), 
                                        new SQLiteParameter("@mouseslideac", System.Data.DbType.Int32), 
                                        new SQLiteParameter("@mouseslideas", System.Data.DbType.Int32), 
                                        new SQLiteParameter("@hotclick", System.Data.DbType.Int32), 
                                        new SQLiteParameter("@openapp", System.Data.DbType.Int32), 
                                        new SQLiteParameter("@turneffect", System.Data.DbType.String)
                                    };
                                    sqliteRealCache[0].Value = keywordAnalysisDay.runtime;
                                    sqliteRealCache[1].Value = keywordAnalysisDay.sessionid;
                                    sqliteRealCache[2].Value = keywordAnalysisDay.keyword1;
                                    sqliteRealCache[3].Value = keywordAnalysisDay.keyword2;
                                    sqliteRealCache[4].Value = keywordAnalysisDay.monitor;
                                    sqliteRealCache[5].Value = keywordAnalysisDay.unromonitor;
                                    sqliteRealCache[6].Value = keywordAnalysisDay.romonitor;
                                    sqliteRealCache[7].Value = keywordAnalysisDay.unromonitorac;
                                    sqliteRealCache[8].Value = keywordAnalysisDay.romonitorac;
                                    sqliteRealCache[9].Value = keywordAnalysisDay.unromonitoras;
                                    sqliteRealCache[10].Value = keywordAnalysisDay.mousemove;
                                    sqliteRealCache[11].Value = keywordAnalysisDay.mouseslide;
                                    sqliteRealCache[12].Value = keywordAnalysisDay.mouseslideac;
                                    sqliteRealCache[13].Value = keywordAnalysisDay.mouseslideas;
                                    sqliteRealCache[14].Value = keywordAnalysisDay.hotclick;
                                    sqliteRealCache[15].Value = keywordAnalysisDay.openapp;
                                    sqliteRealCache[16].Value = GetTurnEffectResult(keywordAnalysisDay.turneffect);
                                    using (SQLiteCommand cmdsqliteRealCache = new SQLiteCommand(conn))
                                    {
                                        cmdsqliteRealCache.Transaction = trans;
                                        cmdsqliteRealCache.CommandText = sbUpdateCache.ToString();
                                        cmdsqliteRealCache.CommandType = CommandType.Text;
                                        foreach (SQLiteParameter sqlRealToCache in sqliteRealCache) cmdsqliteRealCache.Parameters.Add(sqlRealToCache);
                                        int iResRealCache = cmdsqliteRealCache.ExecuteNonQuery();
                                        cmdsqliteRealCache.Parameters.Clear();
                                        // An UPDATE matching no row would mean the key vanished
                                        // since the select. It is treated as failure like the
                                        // inserts.
                                        if (iResRealCache == 0)
                                        {
                                            trans.Rollback();
                                            conn.Close();
                                            bSuccess = false;
                                            return bSuccess;
                                        }
                                    }
                                }
                            }
                        }
                        // The commit happens only after every entry is written, so readers of the
                        // cache see either the whole month or an empty table.
                        trans.Commit();
                        conn.Close();
                    }
                }
                catch (Exception ex)
                {
                    // Errors from the cache stage are shown to the user and return false. The
                    // outer finally still disposes the configuration, and the sync point is left
                    // unchanged.
                    System.Windows.Forms.MessageBox.Show("SQLite Err" + ex.ToString());
                    bSuccess = false;
                    return bSuccess;
                }
            }
            finally
            {
                // This runs on every path out of the cache stage, including the early returns
                // inside the loop.
                ConfigurationUtils.Dispose();
            }

            // The newest source runtime read at the start becomes the next resume point and the
            // value compared at the early-exit check. Rows added to the source after that first
            // query are not covered by it. When the month had no rows, this stores MinValue, which
            // the next call treats as never synced.
            SetReportLastSyncTime(dtMonth, "KeywordAnalysis", dtRecord);
            bSuccess = true;
            return bSuccess;
        }
    }
}
