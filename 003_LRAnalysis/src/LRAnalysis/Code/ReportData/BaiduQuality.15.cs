/*
 * Pulls one month of all-operator quality figures into the local report database and merges them
 * with rows already stored there. SyncBaiduQualityAllOperatorData first reads the latest local
 * time point and the month's latest entry in a separate history database. From these it picks a
 * start point, or it returns early. It then splits the rest of the month into day-aligned chunks
 * and hands each chunk to ThreadGetBaiduQualityAllOperatorData on its own thread with a
 * ManualResetEvent. After every event is set, it writes the shared list
 * m_listBaiduQualityAllOperator in one transaction under the global database lock.
 * AddBaiduQualityParameters binds the same sixteen named values for both the insert and the update
 * statements.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Data.SQLite;
using System.Threading;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace LRAnalysis.Code.ReportData
{
    public partial class BaiduQuality
    {
        /// <summary>
        /// Returns false on cancellation, on any caught exception, or when an insert or update
        /// affects no rows. Returns true when the history shows nothing newer, or after the
        /// transaction commits.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool SyncBaiduQualityAllOperatorData(DateTime dtMonth, BackgroundWorker worker)
        {
            DateTime dtVar = dtMonth;
            DateTime maxDTFromLocal = DateTime.MinValue;

            // When a local maximum exists, it is both the point the fetch starts from and the
            // threshold used later to choose between a plain insert and a read-and-merge.
            object maxDTFromLocalObj = GetMaxDateTimeFromLocalByReportTypeAndTimeType(dtMonth, ReportModel.ReportType.BaiduQualityAllOperator, ReportModel.TimeType.Date);
            if (maxDTFromLocalObj != null && (DateTime)maxDTFromLocalObj != DateTime.MinValue)
            {
                dtVar = (DateTime)maxDTFromLocalObj;
                maxDTFromLocal = (DateTime)maxDTFromLocalObj;
            }

            // Month bounds as a half-open range. A dtMonth on the 17th at 09:00 gives date as the
            // 1st of that month at 00:00 and date2 as the 1st of the following month at 00:00.
            DateTime date = new DateTime(dtMonth.Year, dtMonth.Month, 1, 0, 0, 0, 0);
            DateTime date2 = date.AddMonths(1);
            DateTime lastUpdate = DateTime.MinValue;

            // Takes the newest history time point for report type 10 that falls in [date, date2);
            // both bounds are bound as the parameters below.
            string strSqlHistory = @"select max(TimePoint) as TimePoint from History where ReportType=10 and TimePoint>=@BeginTime and TimePoint<@EndTime";

            SQLiteParameter[] paramArray = new SQLiteParameter[]
            {
                new SQLiteParameter("@BeginTime", DbType.Date),
                new SQLiteParameter("@EndTime", DbType.Date)
            };
            paramArray[0].Value = date;
            paramArray[1].Value = date2;

            try
            {
                // The history database is a different file from the report database and uses its
                // own password. It is opened and closed before any fetch thread starts.
                using (SQLiteConnection connLrAnalysisRep = new SQLiteConnection(PublicClass.GetConnectionString(PublicClass.historyfile, PublicClass.historyfilepwd)))
                {
                    connLrAnalysisRep.Open();

                    // A cancellation requested before any query runs returns at once.
                    if (worker.CancellationPending)
                    {
                        connLrAnalysisRep.Close();
                        return false;
                    }

                    using (SQLiteCommand cmdRep = new SQLiteCommand(connLrAnalysisRep))
                    {
                        // Creating the table when it is missing keeps the select from failing on a
                        // fresh file. With no matching rows, max() returns one row holding NULL,
                        // whose string is empty, so lastUpdate stays MinValue.
                        cmdRep.CommandText = @"CREATE TABLE IF NOT EXISTS History(ReportType INTEGER, TimePoint DATETIME)";
                        cmdRep.ExecuteNonQuery();

                        cmdRep.CommandText = strSqlHistory;
                        cmdRep.CommandType = CommandType.Text;
                        foreach (SQLiteParameter param in paramArray)
                        {
                            cmdRep.Parameters.Add(param);
                        }

                        using (SQLiteDataReader reader = cmdRep.ExecuteReader())
                        {
                            if (reader.Read())
                            {
                                if (reader["TimePoint"] != null && reader["TimePoint"].ToString().Length > 0)
                                {
                                    lastUpdate = Convert.ToDateTime(reader["TimePoint"].ToString());
                                }
                            }
                            reader.Close();
                        }
                    }

                    // If the newest history point equals the start point, the method returns true
                    // without fetching or writing anything.
                    if (lastUpdate == dtVar)
                    {
                        connLrAnalysisRep.Close();
                        return true;
                    }

                    if (worker.CancellationPending)
                    {
                        connLrAnalysisRep.Close();
                        return false;
                    }

                    // The connection is closed here so the history database is not held open
                    // during the fetch, which may take some time.
                    connLrAnalysisRep.Close();
                }
            }
            catch (Exception exception)
            {
                PublicConstValue.LogException("SyncBaiduQualityAllOperatorData history: " + exception.ToString());
                return false;
            }

            // Chunk length in days; each chunk runs from dtVar to the end of the day timeInterval
            // days later.
            int timeInterval = 10;
            // A fresh list replaces any earlier one before the threads start. It is read only
            // after all events are set, so the write phase sees whatever the threads added during
            // the wait.
            m_listBaiduQualityAllOperator = new List<BaiduQualityAllOperator>();
            List<EventWaitHandle> listEventWaitHandle = new List<EventWaitHandle>();

            // Trace from the 1st at 00:00 with date2 on the next month's 1st: the chunks are
            // 1st–11th 23:59:59, 12th–22nd 23:59:59, then 23rd up to date2 (the clamp applies).
            // dtVar then becomes date2 plus one second and the loop ends after three threads.
            while (dtVar < date2)
            {
                DateTime dtEnd = dtVar.AddDays(timeInterval);
                // Truncating to midnight, adding a day and subtracting a second moves dtEnd to
                // 23:59:59 of that day. A start of the 5th at 14:30 therefore gives an end of the
                // 15th at 23:59:59, and the next chunk begins exactly at midnight with no overlap.
                dtEnd = new DateTime(dtEnd.Year, dtEnd.Month, dtEnd.Day, 0, 0, 0);
                dtEnd = dtEnd.AddDays(1);
                dtEnd = dtEnd.AddSeconds(-1);
                // The last chunk is cut at date2 so no thread is asked for data past the month.
                if (dtEnd > date2)
                {
                    dtEnd = date2;
                }

                // Each chunk gets its own unsignalled event. The thread receives it in the tuple
                // together with the chunk bounds and the worker, and this method blocks on it
                // below.
                ManualResetEvent manualResetEvent = new ManualResetEvent(false);
                listEventWaitHandle.Add(manualResetEvent);
                new Thread(new ParameterizedThreadStart(ThreadGetBaiduQualityAllOperatorData)).Start(
                    new Tuple<DateTime, DateTime, BackgroundWorker, EventWaitHandle>(dtVar, dtEnd, worker,
                        manualResetEvent));

                // The next chunk starts one second after this end, which is midnight of the
                // following day for every chunk except the clamped one.
                dtVar = dtEnd.AddSeconds(1);
            }

            // WaitAll is skipped when no chunk was created, for example when the local maximum is
            // already at or past date2. In that case the list stays empty and the transaction
            // below commits nothing.
            if (listEventWaitHandle.Count > 0)
            {
                WaitHandle.WaitAll(listEventWaitHandle.ToArray());
            }

            // Checked after all threads finish, so a cancellation during the fetch stops the run
            // before the lock is taken or anything is written.
            if (worker.CancellationPending)
            {
                return false;
            }

            try
            {
                try
                {
                    // The lock is taken inside the try whose finally calls ExitDbLock, so every
                    // return and exception below releases it.
                    PublicClass.EnterDbLock();
                    string dbFile = PublicClass.GetReportDbFile();

                    StringBuilder strSqlDetect = new StringBuilder();
                    StringBuilder strSql = new StringBuilder();
                    StringBuilder strSql2 = new StringBuilder();
                    // The lookup statement reads any stored row for the same TimePoint and KeyId.
                    // KeyId holds the operator string, so each (time point, operator) pair is
                    // treated as one row.
                    strSqlDetect.Append(@"select ReqCount,SuccessCount,NoResponseCount,FailureCount,ErrClientCount,ErrServerCount,ErrOtherCount,ClientTimeout,ServerTimeout,AcceptBitsMit,SendBitsMit,PacketLosts,ReqDelayAverage,Ck1 FROM BaiduQualityType2 WHERE TimePoint=@TimePoint AND KeyId=@KeyId LIMIT 1");
                    strSql.Append(@"INSERT INTO BaiduQualityType2 (TimePoint,ReqCount,SuccessCount,NoResponseCount,FailureCount,ErrClientCount,ErrServerCount,ErrOtherCount,ClientTimeout,ServerTimeout,AcceptBitsMit,SendBitsMit,PacketLosts,ReqDelayAverage,Ck1,KeyId) VALUES (@TimePoint,@ReqCount,@SuccessCount,@NoResponseCount,@FailureCount,@ErrClientCount,@ErrServerCount,@ErrOtherCount,@ClientTimeout,@ServerTimeout,@AcceptBitsMit,@SendBitsMit,@PacketLosts,@ReqDelayAverage,@Ck1,@KeyId)");
                    // The update writes back the summed values computed from the stored row and
                    // the fetched row, keyed the same way as the lookup.
                    strSql2.Append(@"UPDATE BaiduQualityType2 set ReqCount=@ReqCount,SuccessCount=@SuccessCount,NoResponseCount=@NoResponseCount,FailureCount=@FailureCount,ErrClientCount=@ErrClientCount,ErrServerCount=@ErrServerCount,ErrOtherCount=@ErrOtherCount,ClientTimeout=@ClientTimeout,ServerTimeout=@ServerTimeout,AcceptBitsMit=@AcceptBitsMit,SendBitsMit=@SendBitsMit,PacketLosts=@PacketLosts,ReqDelayAverage=@ReqDelayAverage,Ck1=@Ck1 WHERE TimePoint=@TimePoint AND KeyId=@KeyId");

                    using (SQLiteConnection conn = new SQLiteConnection(PublicClass.GetConnectionString(dbFile)))
                    {
                        conn.Open();

                        using (SQLiteCommand cmdCreate = new SQLiteCommand(conn))
                        {
                            // The table is created on first use so that a new report database can
                            // take inserts directly.
                            cmdCreate.CommandText = @"CREATE TABLE IF NOT EXISTS BaiduQualityType2(KeyId TEXT,TimePoint DATETIME,ReqCount NUMERIC,SuccessCount NUMERIC,NoResponseCount NUMERIC,FailureCount NUMERIC,ErrClientCount NUMERIC,ErrServerCount NUMERIC,ErrOtherCount NUMERIC,ClientTimeout NUMERIC,ServerTimeout NUMERIC,AcceptBitsMit NUMERIC,SendBitsMit NUMERIC,PacketLosts NUMERIC,ReqDelayAverage NUMERIC,Ck1 INTEGER)";
                            cmdCreate.ExecuteNonQuery();
                        }

                        // All rows share one transaction, so any rollback below discards every row
                        // written in this run, not just the failing one.
                        SQLiteTransaction transaction = conn.BeginTransaction();

                        foreach (BaiduQualityAllOperator baiduQuality in m_listBaiduQualityAllOperator)
                        {
                            bool isNotExist = true;

                            if (worker.CancellationPending)
                            {
                                transaction.Rollback();
                                conn.Close();
                                return false;
                            }

                            // Without local data, or for rows more than one day past the local
                            // maximum, the row is inserted without a lookup. With a local maximum
                            // of the 10th at 00:00, a row at the 11th 00:00 goes to the merge
                            // path, while a row at the 11th 00:01 is inserted directly.
                            if (maxDTFromLocal == DateTime.MinValue || maxDTFromLocal.AddDays(1) < baiduQuality.DtTimePoint)
                            {
                                using (SQLiteCommand cmd5 = new SQLiteCommand(conn))
                                {
                                    cmd5.Transaction = transaction;
                                    cmd5.CommandText = strSql.ToString();
                                    cmd5.CommandType = CommandType.Text;
                                    AddBaiduQualityParameters(cmd5, baiduQuality);
                                    int rows = cmd5.ExecuteNonQuery();
                                    cmd5.Parameters.Clear();
                                    if (rows == 0)
                                    {
                                        transaction.Rollback();
                                        conn.Close();
                                        return false;
                                    }
                                }
                            }
                            else
                            {
                                // This is the merge path for rows that may already be stored. It
                                // uses its own two parameters, separate from the sixteen bound for
                                // writing.
                                SQLiteParameter[] sqlLiteParams = new SQLiteParameter[]{
                                    new SQLiteParameter("@TimePoint", DbType.Date),
                                    new SQLiteParameter("@KeyId", DbType.String)
                                };
                                sqlLiteParams[0].Value = baiduQuality.DtTimePoint;
                                sqlLiteParams[1].Value = baiduQuality.StrOperator;

                                using (SQLiteCommand cmd4 = new SQLiteCommand(conn))
                                {
                                    cmd4.Transaction = transaction;
                                    cmd4.CommandText = strSqlDetect.ToString();
                                    cmd4.CommandType = CommandType.Text;
                                    foreach (SQLiteParameter item in sqlLiteParams)
                                    {
                                        cmd4.Parameters.Add(item);
                                    }
                                    using (SQLiteDataReader dr1 = cmd4.ExecuteReader())
                                    {
                                        if (dr1.Read())
                                        {
                                            // A stored row exists, so the write further down
                                            // becomes an update instead of an insert.
                                            isNotExist = false;

                                            decimal reqCnt;
                                            decimal ackCnt;
                                            decimal nonCnt;
                                            decimal failCnt;
                                            decimal errClientCnt;
                                            decimal errServerCnt;
                                            decimal errOtherCnt;
                                            decimal clientTimeOutCnt;
                                            decimal serverTimeOutCnt;
                                            decimal flowIn;
                                            decimal flowOut;
                                            decimal packageLostRate;
                                            decimal reqDelay;
                                            int ck1;
                                            // TryParse leaves the value at zero when parsing
                                            // fails, so a NULL column, whose string is empty, adds
                                            // nothing to the sums below.
                                            decimal.TryParse(dr1["ReqCount"].ToString(), out reqCnt);
                                            decimal.TryParse(dr1["SuccessCount"].ToString(), out ackCnt);
                                            decimal.TryParse(dr1["NoResponseCount"].ToString(), out nonCnt);
                                            decimal.TryParse(dr1["FailureCount"].ToString(), out failCnt);
                                            decimal.TryParse(dr1["ErrClientCount"].ToString(), out errClientCnt);
                                            decimal.TryParse(dr1["ErrServerCount"].ToString(), out errServerCnt);
                                            decimal.TryParse(dr1["ErrOtherCount"].ToString(), out errOtherCnt);
                                            decimal.TryParse(dr1["ClientTimeout"].ToString(), out clientTimeOutCnt);
                                            decimal.TryParse(dr1["ServerTimeout"].ToString(), out serverTimeOutCnt);
                                            decimal.TryParse(dr1["AcceptBitsMit"].ToString(), out flowIn);
                                            decimal.TryParse(dr1["SendBitsMit"].ToString(), out flowOut);
                                            decimal.TryParse(dr1["PacketLosts"].ToString(), out packageLostRate);
                                            decimal.TryParse(dr1["ReqDelayAverage"].ToString(), out reqDelay);
                                            int.TryParse(dr1["CK1"].ToString(), out ck1);

                                            // Stored values are added onto the fetched ones, and
                                            // the update then writes these totals. A fetched
                                            // ReqCnt of 40 with 60 stored becomes 100. Every
                                            // column is summed this way, including the delay and
                                            // packet-loss columns.
                                            baiduQuality.ReqCnt = baiduQuality.ReqCnt + reqCnt;
                                            baiduQuality.SucCnt = baiduQuality.SucCnt + ackCnt;
                                            baiduQuality.NonRspCnt = baiduQuality.NonRspCnt + nonCnt;
                                            baiduQuality.FailCnt = baiduQuality.FailCnt + failCnt;
                                            baiduQuality.ErrClientCnt = baiduQuality.ErrClientCnt + errClientCnt;
                                            baiduQuality.ErrServerCnt = baiduQuality.ErrServerCnt + errServerCnt;
                                            baiduQuality.ErrOtherCnt = baiduQuality.ErrOtherCnt + errOtherCnt;
                                            baiduQuality.ClientTimeOutCnt = baiduQuality.ClientTimeOutCnt + clientTimeOutCnt;
                                            baiduQuality.ServerTimeOutCnt = baiduQuality.ServerTimeOutCnt + serverTimeOutCnt;
                                            baiduQuality.FlowIn = baiduQuality.FlowIn + flowIn;
                                            baiduQuality.FlowOut = baiduQuality.FlowOut + flowOut;
                                            baiduQuality.PacketLost = baiduQuality.PacketLost + packageLostRate;
                                            baiduQuality.AveReqDelayTime = baiduQuality.AveReqDelayTime + reqDelay;
                                            baiduQuality.CK1 = baiduQuality.CK1 + ck1;
                                        }
                                        dr1.Close();
                                    }
                                }

                                // No stored row was found even though the row was within the
                                // threshold, so it is inserted the same way as the direct path.
                                if (isNotExist)
                                {
                                    using (SQLiteCommand cmd5 = new SQLiteCommand(conn))
                                    {
                                        cmd5.Transaction = transaction;
                                        cmd5.CommandText = strSql.ToString();
                                        cmd5.CommandType = CommandType.Text;
                                        AddBaiduQualityParameters(cmd5, baiduQuality);
                                        int rows = cmd5.ExecuteNonQuery();
                                        cmd5.Parameters.Clear();
                                        if (rows == 0)
                                        {
                                            transaction.Rollback();
                                            conn.Close();
                                            return false;
                                        }
                                    }
                                }
                                else
                                {
                                    using (SQLiteCommand cmd6 = new SQLiteCommand(conn))
                                    {
                                        cmd6.Transaction = transaction;
                                        cmd6.CommandText = strSql2.ToString();
                                        cmd6.CommandType = CommandType.Text;
                                        AddBaiduQualityParameters(cmd6, baiduQuality);
                                        int rows = cmd6.ExecuteNonQuery();
                                        cmd6.Parameters.Clear();
                                        // Zero affected rows aborts the whole run, the same as a
                                        // failed insert.
                                        if (rows == 0)
                                        {
                                            transaction.Rollback();
                                            conn.Close();
                                            return false;
                                        }
                                    }
                                }
                            }
                        }

                        // The commit happens only after every row in the list has been written
                        // without a failure.
                        transaction.Commit();
                        conn.Close();
                    }
                }
                catch (Exception exception)
                {
                    PublicConstValue.LogException("SyncBaiduQualityAllOperatorData: " + exception.ToString());
                    return false;
                }
            }
            finally
            {
                PublicClass.ExitDbLock();
            }

            // The value recorded is lastUpdate, the history maximum read before the fetch, or
            // MinValue if there was none. It is not a time taken from the newly written rows.
            WriterLastUpdate(dtMonth, "BaiduQualityAllOperator", lastUpdate);

            return true;
        }

        /// <summary>
        /// Binds all sixteen names used by both the insert and the update with AddWithValue, so
        /// each value's database type is inferred from the property's .NET type. Callers clear the
        /// collection after each execution.
        /// </summary>
        private static void AddBaiduQualityParameters(SQLiteCommand cmd, BaiduQualityAllOperator baiduQuality)
        {
            cmd.Parameters.AddWithValue("@TimePoint", baiduQuality.DtTimePoint);
            cmd.Parameters.AddWithValue("@ReqCount", baiduQuality.ReqCnt);
            cmd.Parameters.AddWithValue("@SuccessCount", baiduQuality.SucCnt);
            cmd.Parameters.AddWithValue("@NoResponseCount", baiduQuality.NonRspCnt);
            cmd.Parameters.AddWithValue("@FailureCount", baiduQuality.FailCnt);
            cmd.Parameters.AddWithValue("@ErrClientCount", baiduQuality.ErrClientCnt);
            cmd.Parameters.AddWithValue("@ErrServerCount", baiduQuality.ErrServerCnt);
            cmd.Parameters.AddWithValue("@ErrOtherCount", baiduQuality.ErrOtherCnt);
            cmd.Parameters.AddWithValue("@ClientTimeout", baiduQuality.ClientTimeOutCnt);
            cmd.Parameters.AddWithValue("@ServerTimeout", baiduQuality.ServerTimeOutCnt);
            cmd.Parameters.AddWithValue("@AcceptBitsMit", baiduQuality.FlowIn);
            cmd.Parameters.AddWithValue("@SendBitsMit", baiduQuality.FlowOut);
            cmd.Parameters.AddWithValue("@PacketLosts", baiduQuality.PacketLost);
            cmd.Parameters.AddWithValue("@ReqDelayAverage", baiduQuality.AveReqDelayTime);
            cmd.Parameters.AddWithValue("@Ck1", baiduQuality.CK1);
            cmd.Parameters.AddWithValue("@KeyId", baiduQuality.StrOperator);
        }
    }
}
