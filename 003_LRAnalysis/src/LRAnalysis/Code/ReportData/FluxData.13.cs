/*
 * Brings one month of daily flux statistics from the history database into the report database,
 * resuming from the time last stored for the FluxDay report. It first reads the newest FluxDay
 * time in the history data for the month and stops early if that equals the stored time. Otherwise
 * it splits the remaining range into chunks of a few days, runs ThreadGetFluxDayTime on one thread
 * per chunk, and waits for all of them. It then writes the records in m_listFluxDayTime to the
 * report file in one transaction under the report lock, merging each record with any row already
 * saved for its date. Finally it stores the newest source time as the new resume point.
 */
using LRAnalysis.Code.ReportModel;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SQLite;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace LRAnalysis.Code.ReportData
{
    /// <summary>
    /// 流量数据处理
    /// </summary>
    public partial class FluxData
    {
        /// <summary>
        /// Returns true when the month is already up to date or the sync completes; returns false
        /// on cancellation or on any database error, after logging the error.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool SyncFluxDayTimeData(DateTime dtMonth, BackgroundWorker worker)
        {
            bool bResult = false;
            DateTime beginTime = dtMonth;
            DateTime lastTime = DateTime.MinValue;
            // The stored time for this month's FluxDay report is the resume point; if there is
            // none, the sync starts at dtMonth.
            object objMaxTime = LRAnalysis.Code.Private.PublicClass.instance.GetReportMaxMinTime(dtMonth, ReportType.FluxDay, TimeType.Date);
            if (objMaxTime != null && (DateTime)objMaxTime != DateTime.MinValue)
            {
                //如果数据库 存在数据 将开始时间更改为最大时间
                beginTime = (DateTime)objMaxTime;
                // lastTime stays DateTime.MinValue when nothing was stored, which later makes
                // every record a plain insert.
                lastTime = (DateTime)objMaxTime;
            }
            DateTime monthBegin = new DateTime(dtMonth.Year, dtMonth.Month, 1, 0, 0, 0, 0);
            // endTime is the first instant of the next month, so the range checked below includes
            // that instant.
            DateTime endTime = monthBegin.AddMonths(1);
            DateTime dtMax = DateTime.MinValue;
            // Only the newest DataTime is needed, so the rows are sorted in descending order and
            // limited to one.
            string sqlMax = "Select DataTime from FluxDay where DataTime>=@BeginTime and DataTime<=@EndTime order by DataTime desc limit 1";
            SQLiteParameter[] parasMax = new SQLiteParameter[] { new SQLiteParameter("@BeginTime", DbType.Date), new SQLiteParameter("@EndTime", DbType.Date) };
            parasMax[0].Value = monthBegin;
            parasMax[1].Value = endTime;
            try
            {
                using (SQLiteConnection connection = new SQLiteConnection(string.Concat(PublicClass.historyfile, PublicClass.historyfilepwd)))
                {
                    connection.Open();
                    if (worker.CancellationPending)
                    {
                        connection.Close();
                        return false;
                    }
                    using (SQLiteCommand command = new SQLiteCommand(connection))
                    {
                        // The cleanup statement runs on the same connection before the time query.
                        command.CommandText = Wlan.OneMonthQueryUnit.cleanuptemptable;
                        command.ExecuteNonQuery();
                        command.CommandText = sqlMax;
                        command.CommandType = CommandType.Text;
                        foreach (SQLiteParameter tempPara in parasMax)
                        {
                            command.Parameters.Add(tempPara);
                        }
                        using (SQLiteDataReader reader = (SQLiteDataReader)command.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                // The first non-empty DataTime is taken and the loop stops; if no
                                // row matches, dtMax stays DateTime.MinValue.
                                if (reader["DataTime"] != null && Convert.ToString(reader["DataTime"]).Length > 0) { dtMax = Convert.ToDateTime(reader["DataTime"].ToString()); break; }
                            }
                        }
                    }
                    // The history data holds nothing newer than the stored resume point, so the
                    // method reports success without reading or writing anything.
                    if (dtMax == beginTime)
                    {
                        connection.Close();
                        return true;
                    }
                    if (worker.CancellationPending)
                    {
                        connection.Close();
                        return false;
                    }
                    connection.Close();
                }
            }
            catch (Exception ex)
            {
                // The message logged means "failed to read the time database".
                LRAnalysis.Code.Private.PublicClass.instance.WriteFile(string.Format("读取时间数据库失败：{0}", ex.ToString()));
                return false;
            }
            List<FluxData.SourceVisitors> list = new List<SourceVisitors>();
            // Each chunk runs from beginTime to the end of the day five days later, so a chunk
            // starting at midnight covers six calendar days.
            int waitDaySpan = 5;
            // The list is replaced before the threads start, and the write loop below reads it
            // only after every chunk's handle has been signalled.
            m_listFluxDayTime = new List<LRAnalysis.Code.ReportData.FluxData.FluxDayTime>();
            var ewhs = new List<EventWaitHandle>();
            while (beginTime < endTime)
            {
                DateTime spanTime = beginTime.AddDays(waitDaySpan);
                // Truncating to midnight and then adding one day minus one second gives 23:59:59
                // of the span day. For example, a begin of day 1 00:00 gives an end of day 6
                // 23:59:59, and a begin of day 10 14:00 gives an end of day 15 23:59:59.
                DateTime endTmp = new DateTime(spanTime.Year, spanTime.Month, spanTime.Day, 0, 0, 0).AddDays(1).AddSeconds(-1);
                if (endTmp > endTime)
                {
                    // The last chunk is cut off at endTime, which is the next month's first
                    // instant, so a whole month yields at most six chunks.
                    endTmp = endTime;
                }
                var ewh = new ManualResetEvent(false);
                ewhs.Add(ewh);
                // Each thread gets its own range, the worker for cancellation checks, and the
                // handle it is expected to signal when it finishes.
                new Thread(ThreadGetFluxDayTime).Start(new Tuple<DateTime, DateTime, BackgroundWorker, EventWaitHandle>(beginTime, endTmp, worker, ewh));
                // The next chunk starts one second after this one's end, so chunks neither overlap
                // nor leave gaps; once endTmp reaches endTime, the loop ends.
                beginTime = endTmp.AddSeconds(1);
            }
            var waitHangles = ewhs.ToArray();
            // This blocks until every chunk thread has signalled. If a thread never signals its
            // handle, the sync never continues.
            EventWaitHandle.WaitAll(waitHangles);
            if (worker.CancellationPending)
            {
                return false;
            }

            // This builds a new parameter set for each record. The CID and IP lists have
            // duplicates removed and are joined with '|', the same separator the merge step splits
            // on.
            Func<FluxDayTime, SQLiteParameter[]> createParas = currenthour =>
            {
                SQLiteParameter[] paras = new SQLiteParameter[] { new SQLiteParameter("@DataTime", DbType.Date), new SQLiteParameter("@VisitorsCount", DbType.Int32), new SQLiteParameter("@NewVisitorsCount", DbType.Int32),
                    new SQLiteParameter("@listCid", DbType.String), new SQLiteParameter("@listIP", DbType.String), new SQLiteParameter("FluxCount", DbType.Int32), new SQLiteParameter("OriFluxCount", DbType.Int32) };
                paras[0].Value = currenthour.Date;
                paras[1].Value = currenthour.VisitorsCount;
                paras[2].Value = currenthour.NewVisitorsCount;
                paras[3].Value = string.Join("|", currenthour.listCid.Distinct().ToList());
                paras[4].Value = string.Join("|", currenthour.listIP.Distinct().ToList());
                paras[5].Value = currenthour.FluxCount;
                paras[6].Value = currenthour.OriFluxCount;
                return paras;
            };

            try
            {
                // The lock is released in the finally block, so it is freed on every return and
                // exception in this block.
                PublicClass.EnterReportLock();
                string reportFile = PublicClass.GetReportFile();
                StringBuilder sqlSelect = new StringBuilder();
                StringBuilder sqlInsert = new StringBuilder();
                StringBuilder sqlReplace = new StringBuilder();
                sqlSelect.Append("select  cid,visitorscount,newvisitorscount,ip,fluxcount,OriFluxCount  from FluxDay where DataTime=@DataTime");
                sqlInsert.Append("INSERT INTO FluxDay(DataTime,VisitorsCount,NewVisitorsCount,listCid,listIP,FluxCount,OriFluxCount) values(@DataTime,@VisitorsCount,@NewVisitorsCount,@listCid,@listIP,@FluxCount,@OriFluxCount)");
                sqlReplace.Append("replace INTO FluxDay(DataTime,VisitorsCount,NewVisitorsCount,listCid,listIP,FluxCount,OriFluxCount) values(@DataTime,@VisitorsCount,@NewVisitorsCount,@listCid,@listIP,@FluxCount,@OriFluxCount)");
                using (SQLiteConnection connection = new SQLiteConnection(PublicClass.GetReportConnectionString(reportFile)))
                {
                    connection.Open();
                    using (SQLiteCommand command = new SQLiteCommand(connection))
                    {
                        // Turning off synchronous mode lets SQLite skip waiting for disk flushes,
                        // which speeds up the many writes inside the transaction.
                        command.CommandText = "PRAGMA synchronous = OFF";
                        command.ExecuteNonQuery();
                    }
                    SQLiteTransaction transaction = connection.BeginTransaction();
                    // Every write goes through the shared transaction. A return value of zero rows
                    // is treated as a failure by the callers below.
                    Func<string, SQLiteParameter[], int> executeSql = (sql, paras) =>
                    {
                        using (SQLiteCommand command = new SQLiteCommand(connection))
                        {
                            command.Transaction = transaction;
                            command.CommandText = sql;
                            command.CommandType = CommandType.Text;
                            foreach (SQLiteParameter paratmp in paras)
                            {
                                command.Parameters.Add(paratmp);
                            }
                            int rowCount = command.ExecuteNonQuery();
                            command.Parameters.Clear();
                            return rowCount;
                        }
                    };
                    foreach (FluxDayTime currenthour in m_listFluxDayTime)
                    {
                        // isNewDay stays true unless a stored row for this date is found, which
                        // decides between INSERT and REPLACE.
                        bool isNewDay = true;
                        if (worker.CancellationPending)
                        {
                            // Cancelling partway rolls back every record written so far, so the
                            // report is left as it was.
                            transaction.Rollback();
                            connection.Close();
                            return false;
                        }
                        // When nothing was stored before, or the record's date is more than one
                        // day past the resume point, no existing row is expected and it is
                        // inserted without a lookup. For example, with lastTime at day 10 00:00, a
                        // day 11 record takes the merge path (11 is not less than 11), but a day
                        // 12 record is inserted directly.
                        if (lastTime == DateTime.MinValue || lastTime.AddDays(1) < currenthour.Date)
                        {
                            if (executeSql(sqlInsert.ToString(), createParas(currenthour)) == 0)
                            {
                                transaction.Rollback();
                                connection.Close();
                                return false;
                            }
                            continue;
                        }

                        SQLiteParameter[] paras1 = new SQLiteParameter[] { new SQLiteParameter("@DataTime", DbType.Date) };
                        paras1[0].Value = currenthour.Date;
                        using (SQLiteCommand command = new SQLiteCommand(connection))
                        {
                            command.Transaction = transaction;
                            command.CommandText = sqlSelect.ToString();
                            command.CommandType = CommandType.Text;
                            foreach (SQLiteParameter paratmp in paras1)
                            {
                                command.Parameters.Add(paratmp);
                            }
                            using (SQLiteDataReader reader = (SQLiteDataReader)command.ExecuteReader())
                            {
                                // A stored row for this date is merged into the record, so the
                                // REPLACE below keeps the earlier totals as well as the new ones.
                                if (reader.Read())
                                {
                                    isNewDay = false;
                                    int visitorsCount = 0;
                                    int newVisitorsCount = 0;
                                    int fluxcount = 0;
                                    int oriFluxCount = 0;
                                    // If TryParse fails, it sets the value to 0, so a missing or
                                    // non-numeric stored count adds nothing.
                                    int.TryParse(reader["visitorscount"].ToString(), out visitorsCount);
                                    int.TryParse(reader["NewVisitorsCount"].ToString(), out newVisitorsCount);
                                    int.TryParse(reader["fluxcount"].ToString(), out fluxcount);
                                    int.TryParse(reader["OriFluxCount"].ToString(), out oriFluxCount);
                                    string cids = reader["cid"].ToString();
                                    string ips = reader["ip"].ToString();
                                    if (cids != null && cids.Trim().Length > 0)
                                    {
                                        // Stored IDs are added to the record's list, and
                                        // createParas removes the duplicates when the record is
                                        // saved.
                                        currenthour.listCid.AddRange(cids.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries));
                                    }
                                    if (ips != null && ips.Trim().Length > 0)
                                    {
                                        currenthour.listIP.AddRange(ips.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries));
                                    }
                                    currenthour.VisitorsCount += visitorsCount;
                                    currenthour.FluxCount += fluxcount;
                                    currenthour.OriFluxCount += oriFluxCount;
                                    currenthour.NewVisitorsCount += newVisitorsCount;
                                }
                                reader.Close();
                            }
                        }
                        // INSERT is used when no stored row was found; REPLACE is used when one
                        // was merged in.
                        string sqlSave = isNewDay ? sqlInsert.ToString() : sqlReplace.ToString();
                        if (executeSql(sqlSave, createParas(currenthour)) == 0)
                        {
                            transaction.Rollback();
                            connection.Close();
                            return false;
                        }
                    }
                    // The commit happens only after every record has been written, so the report
                    // gets all of the month's records or none of them.
                    transaction.Commit();
                    connection.Close();
                }
            }
            catch (Exception ex)
            {
                // The message logged means "failed to write flux data".
                LRAnalysis.Code.Private.PublicClass.instance.WriteFile(string.Format("写入流量数据失败：{0}", ex.ToString()));
                return false;
            }
            finally
            {
                PublicClass.ExitReportLock();
            }

            // The newest source time found earlier becomes the next resume point. It is saved only
            // after a successful commit, so a failed run is retried from the old point.
            LRAnalysis.Code.Private.PublicClass.instance.SetReportMaxMinTime(dtMonth, "FluxDay", dtMax);
            bResult = true;
            return bResult;
        }
    }
}
