/*
 * Rebuilds one month of the per-day OperatorInNew report table in the report database from the
 * history database. It first finds where stored OperatorInNew data ends and queries the history
 * database, returning early when nothing is new. Otherwise it splits the remaining range, up to
 * the first of the next month, into chunks of up to eleven days, each fetched on its own thread
 * that signals a ManualResetEvent, and waits for all of them. The collected m_listOperatorInDay
 * rows are then written to OperatorInNew inside one transaction, inserted directly or merged by
 * AppTime and AppID, and the report update time is recorded. The BackgroundWorker's cancel flag is
 * checked between phases, and a cancel or any failure returns false.
 */
using System;
using System.Threading;
using System.Data.SQLite;
using System.Data;
using System.ComponentModel;
using System.Collections.Generic;
using System.Text;
using LRAnalysis.Code.ReportModel;

namespace LRAnalysis.Code.ReportData
{
    public partial class AllOperatorData
    {
        /// <summary>
        /// Returns true when the month is already current or the rewrite commits, and false on
        /// cancellation, a zero-row write or any exception, which is logged through mylog.
        /// NoInlining keeps the method as its own frame in stack traces such as the logged one.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool SyncOperatorInData(DateTime dtMonth, BackgroundWorker worker)
        {
            // The fetch starts at dtMonth itself, not at the month's first day, unless
            // OperatorInNew already holds data; in that case it starts at that stored maximum
            // date.
            DateTime queryTimeRangeMin = dtMonth;
            // Stays MinValue when OperatorInNew has no data for the month; the write phase then
            // inserts every row without looking for an existing one.
            DateTime MaxDateInNew = DateTime.MinValue;

            #region 获取最大日期
            {
                // GetTimeRange returns an object, and both null and DateTime.MinValue count as no
                // stored data; the cast is only reached after the null check.
                object maxdateinnewobj = LogsQuery.GetTimeRange(dtMonth, ReportType.OperatorInNew, TimeType.Date);
                if (null != maxdateinnewobj && DateTime.MinValue != (DateTime)maxdateinnewobj)
                {
                    //在OperatorInNew中存有数据
                    queryTimeRangeMin = (DateTime)maxdateinnewobj;
                    MaxDateInNew = (DateTime)maxdateinnewobj;
                }
            }
            #endregion

            // Midnight on the first day of dtMonth's month; with queryTimeRangeMax it bounds the
            // whole month, from the first of the month at 00:00 to the first of the next month at
            // 00:00.
            DateTime StartDate = new DateTime(dtMonth.Year, dtMonth.Month, 1, 0, 0, 0, 0);
            //查询结束时间为当前月份的下一个月的1日
            DateTime queryTimeRangeMax = StartDate.AddMonths(1);
            // Stays MinValue unless the reader below returns a non-empty maxdate; it is later
            // passed to UpDateReportTime as the recorded time.
            DateTime MaxDateInDb = DateTime.MinValue;
            string sDelesql = @"DELETE FROM OperatorInNew WHERE AppTime=@apptime AND AppID=@appid";

            // The month bounds, typed as dates and added to the command run on the history
            // connection.
            SQLiteParameter[] parameterScopenumanddate = new SQLiteParameter[]{
                new SQLiteParameter("@CIDTime1",DbType.Date),
                new SQLiteParameter("@CIDTime2",DbType.Date)
            };
            parameterScopenumanddate[0].Value = StartDate;
            parameterScopenumanddate[1].Value = queryTimeRangeMax;

            try
            {
                // Connection to the history database using the file path and password held in
                // PublicClass; the using block disposes it even on the early returns.
                using (SQLiteConnection conn = new SQLiteConnection(HistoryFile.GetConnectionString(PublicClass.historyfile, PublicClass.historyfilepwd)))
                {
                    conn.Open();
                    // Checked right after opening, so a cancel requested during the open stops
                    // before any query runs.
                    if (worker.CancellationPending)
                    {
                        SQLiteResources.CloseSQLiteConnection(conn);
                        return false;
                    }

                    using (SQLiteCommand cmdDelete = new SQLiteCommand(conn))
                    {
                        cmdDelete.CommandText = "PRAGMA foreign_keys= OFF;";
                        SQLiteResources.ExecuteNonQuery(cmdDelete);

                        cmdDelete.CommandText = sDelesql;
                        cmdDelete.CommandType = CommandType.Text;

                        foreach (SQLiteParameter parm in parameterScopenumanddate)
                            cmdDelete.Parameters.Add(parm);

                        // If the reader yields a row whose maxdate column is present and
                        // non-empty, that text is parsed into MaxDateInDb; with no row or an empty
                        // value it stays MinValue. DateTime.Parse throws on text it cannot parse,
                        // which reaches the catch below and returns false.
                        using (SQLiteDataReader reader = (SQLiteDataReader)cmdDelete.ExecuteReader())
                        {
                            if (reader.Read())
                            {
                                //运营商新增数据能够获取的时间最大值
                                if (reader["maxdate"] != null && reader["maxdate"].ToString().Length > 0)
                                {
                                    MaxDateInDb = DateTime.Parse(reader["maxdate"].ToString());
                                }
                            }
                            reader.Close();
                        }
                    }

                    // When the latest date from the history database equals the point where the
                    // fetch would start, there is nothing new, so the method returns true without
                    // touching the report file or the update time.
                    if (MaxDateInDb == queryTimeRangeMin)
                    {
                        SQLiteResources.CloseSQLiteConnection(conn);
                        return true;
                    }

                    if (worker.CancellationPending)
                    {
                        SQLiteResources.CloseSQLiteConnection(conn);
                        return false;
                    }

                    SQLiteResources.CloseSQLiteConnection(conn);
                }
            }
            catch (Exception ex)
            {
                // Nothing has been written to the report file yet, so a failure here leaves it
                // untouched.
                mylog.AddErrLog("AllOperatorData.SyncOperatorInData" + ex.ToString());
                return false;
            }

            //==========================================
            //生成 运营商新增数据 列表
            int timerange = 10;
            // Replaced with an empty list before any worker thread starts; after WaitAll, its
            // contents are what the write phase stores.
            m_listOperatorInDay = new List<OperatorInDay>();
            List<EventWaitHandle> lstWaitHandles = new List<EventWaitHandle>();

            //--------------------------
            //查询数据
            while (queryTimeRangeMin < queryTimeRangeMax)
            {
                // Each chunk runs from queryTimeRangeMin to the last second of the day ten days
                // later, so it spans up to eleven calendar days. For a 31-day month starting at
                // day 1 00:00, the chunks are day 1 to day 11 23:59:59, then day 12 to day 22
                // 23:59:59, then day 23 to the next month's day 1 00:00. The last chunk is clamped
                // from a computed end of day 2 23:59:59, and the loop stops after three threads.
                DateTime timeNextStart = queryTimeRangeMin.AddDays(timerange);
                DateTime dtSearchingMax = new DateTime(
                        timeNextStart.Year,
                        timeNextStart.Month,
                        timeNextStart.Day,
                        0, 0, 0);
                // Truncating to midnight, adding a day and then subtracting a second gives
                // 23:59:59, so a start time that has a time-of-day part still ends at the close of
                // a whole day.
                dtSearchingMax = dtSearchingMax.AddDays(1);

                //调整结束日期为这一天的23:59:59秒，这样查询的数据就会包含结束日期当天的数据
                DateTime dtSearchingEnd = dtSearchingMax.AddSeconds(-1);
                // Clamps the last chunk to the first of the next month, so no chunk runs past the
                // month.
                if (dtSearchingEnd > queryTimeRangeMax)
                {
                    dtSearchingEnd = queryTimeRangeMax;
                }

                //启动线程
                ManualResetEvent threadEvent = new ManualResetEvent(false);
                lstWaitHandles.Add(threadEvent);
                Thread thread = new Thread(new ParameterizedThreadStart(ThreadGetOperatorInDataDay));
                // The tuple carries the chunk's start and inclusive end, the BackgroundWorker for
                // cancellation and the event to signal. The thread is a foreground thread that is
                // never joined, so completion is known only through the event.
                thread.Start(new Tuple<DateTime, DateTime, BackgroundWorker, EventWaitHandle>(queryTimeRangeMin, dtSearchingEnd, worker, threadEvent));

                // The next chunk begins one second after this chunk ends, at the following
                // midnight, so chunks neither overlap nor leave gaps.
                queryTimeRangeMin = dtSearchingEnd.AddSeconds(1);
            }

            WaitHandle[] waitHandles = lstWaitHandles.ToArray();
            // Blocks the calling thread with no timeout until every chunk thread has signalled.
            WaitHandle.WaitAll(waitHandles);

            // Checked after all threads finish, so a cancel during fetching skips the write phase
            // and the report file is not opened.
            if (worker.CancellationPending)
            {
                return false;
            }

            //==========================================
            //更新数据
            try
            {
                try
                {
                    ReportDataFile.Check();
                    // The file name returned here feeds the report connection string below.
                    string sReportFile = ReportDataFile.GetFileName();

                    StringBuilder sbSelect = new StringBuilder();
                    StringBuilder sbInsert = new StringBuilder();
                    StringBuilder sbUpdate = new StringBuilder();
                    // Reads the eight counters of one AppTime and AppID pair; only the merge path
                    // uses it.
                    sbSelect.Append(@"SELECT AppData1,AppData2,AppData3,AppData4,AppData5,AppData6,
											AppData7,AppData8 FROM OperatorInNew nolock WHERE AppTime=@AppTime AND AppID=@AppID");
                    sbInsert.Append(@"INSERT INTO OperatorInNew (AppTime,AppID,AppData1,AppData2,AppData3,AppData4,
											AppData5,AppData6,AppData7,AppData8) VALUES (@AppTime,@AppID,@AppData1,@AppData2,@AppData3,
											@AppData4,@AppData5,@AppData6,@AppData7,@AppData8)");
                    // sbUpdate holds the same text as sDelesql, keyed on AppTime and AppID, and is
                    // the command run for matched rows in the merge path.
                    sbUpdate.Append(sDelesql);

                    using (SQLiteConnection conn = new SQLiteConnection(ReportDataFile.GetConnectionString(sReportFile)))
                    {
                        conn.Open();

                        using (SQLiteCommand cmdClear = new SQLiteCommand(conn))
                        {
                            // Runs before the transaction begins and removes every OperatorInNew
                            // row in the report file, so the table is refilled only from
                            // m_listOperatorInDay.
                            cmdClear.CommandText = "DELETE FROM OperatorInNew";
                            SQLiteResources.ExecuteNonQuery(cmdClear);
                        }

                        // All inserts and merges share this transaction. It commits once after the
                        // loop, and each failure or cancel path rolls it back before returning
                        // false.
                        SQLiteTransaction trans = conn.BeginTransaction();

                        foreach (OperatorInDay ods in m_listOperatorInDay)
                        {
                            bool isNewRow = true;
                            // Cancellation is checked for each row, so a cancel can stop partway
                            // through the list and roll back.
                            if (worker.CancellationPending)
                            {
                                trans.Rollback();
                                SQLiteResources.CloseSQLiteConnection(conn);
                                return false;
                            }

                            //增加运营商新增数据
                            if (MaxDateInNew == DateTime.MinValue || MaxDateInNew.AddDays(1) < ods.AppTime)
                            {
                                #region
                                // AppTime is typed as a date, AppID as text and the eight counters
                                // as 32-bit integers, in the column order of sbInsert.
                                SQLiteParameter[] parameterArray = new SQLiteParameter[]{
                                    new SQLiteParameter("@AppTime",DbType.Date),
                                    new SQLiteParameter("@AppID",DbType.String),
                                    new SQLiteParameter("@AppData1",DbType.Int32),
                                    new SQLiteParameter("@AppData2",DbType.Int32),
                                    new SQLiteParameter("@AppData3",DbType.Int32),
                                    new SQLiteParameter("@AppData4",DbType.Int32),
                                    new SQLiteParameter("@AppData5",DbType.Int32),
                                    new SQLiteParameter("@AppData6",DbType.Int32),
                                    new SQLiteParameter("@AppData7",DbType.Int32),
                                    new SQLiteParameter("@AppData8",DbType.Int32)
                                };

                                parameterArray[0].Value = ods.AppTime;
                                parameterArray[1].Value = ods.AppID;
                                parameterArray[2].Value = ods.AppData1;
                                parameterArray[3].Value = ods.AppData2;
                                parameterArray[4].Value = ods.AppData3;
                                parameterArray[5].Value = ods.AppData4;
                                parameterArray[6].Value = ods.AppData5;
                                parameterArray[7].Value = ods.AppData6;
                                parameterArray[8].Value = ods.AppData7;
                                parameterArray[9].Value = ods.AppData8;
                                using (SQLiteCommand cmdInsert = new SQLiteCommand(conn))
                                {
                                    cmdInsert.Transaction = trans;
                                    cmdInsert.CommandText = sbInsert.ToString();
                                    cmdInsert.CommandType = CommandType.Text;
                                    foreach (SQLiteParameter parm in parameterArray)
                                        cmdInsert.Parameters.Add(parm);

                                    int successrows = cmdInsert.ExecuteNonQuery();
                                    // The parameters are removed from the command before it is
                                    // disposed; a zero row count fails the whole sync.
                                    cmdInsert.Parameters.Clear();
                                    if (successrows == 0)
                                    {
                                        trans.Rollback();
                                        SQLiteResources.CloseSQLiteConnection(conn);
                                        return false;
                                    }
                                }
                                #endregion
                            }
                            else
                            {
                                #region
                                SQLiteParameter[] parameterKey = new SQLiteParameter[]{
                                    new SQLiteParameter("@AppTime",DbType.Date),
                                    new SQLiteParameter("@AppID",DbType.String)
                                };

                                parameterKey[0].Value = ods.AppTime;
                                parameterKey[1].Value = ods.AppID;
                                // Looks for a row with the same AppTime and AppID inside the same
                                // transaction; since the table was emptied above, a match can only
                                // be a row written earlier in this loop.
                                using (SQLiteCommand cmdSelect = new SQLiteCommand(conn))
                                {
                                    cmdSelect.Transaction = trans;
                                    cmdSelect.CommandText = sbSelect.ToString();
                                    cmdSelect.CommandType = CommandType.Text;
                                    foreach (SQLiteParameter parm in parameterKey)
                                        cmdSelect.Parameters.Add(parm);

                                    using (SQLiteDataReader reader = (SQLiteDataReader)cmdSelect.ExecuteReader())
                                    {
                                        if (reader.Read())
                                        {
                                            isNewRow = false;
                                            int iOpenNum = 0;
                                            // TryParse leaves 0 when a column is NULL or not
                                            // numeric, so such values add nothing to the sums.
                                            int.TryParse(reader["AppData1"].ToString(), out iOpenNum);
                                            int iOpenAccount = 0;
                                            int.TryParse(reader["AppData2"].ToString(), out iOpenAccount);
                                            int iDevOpenCount = 0;
                                            int.TryParse(reader["AppData3"].ToString(), out iDevOpenCount);
                                            int iAccLogin = 0;
                                            int.TryParse(reader["AppData4"].ToString(), out iAccLogin);
                                            int iDevLogin = 0;
                                            int.TryParse(reader["AppData5"].ToString(), out iDevLogin);
                                            int iAccLoginSucc = 0;
                                            int.TryParse(reader["AppData6"].ToString(), out iAccLoginSucc);
                                            int iBoatTime = 0;
                                            int.TryParse(reader["AppData7"].ToString(), out iBoatTime);
                                            int iNumIn24Hrs = 0;
                                            int.TryParse(reader["AppData8"].ToString(), out iNumIn24Hrs);

                                            // The stored counts are added into the list item
                                            // itself, so the item carries the summed totals; a
                                            // stored AppData1 of 3 plus a fetched 5 writes back 8.
                                            ods.AppData1 += iOpenNum;
                                            ods.AppData2 += iOpenAccount;
                                            ods.AppData3 += iDevOpenCount;
                                            ods.AppData4 += iAccLogin;
                                            ods.AppData5 += iDevLogin;
                                            ods.AppData6 += iAccLoginSucc;
                                            ods.AppData7 += iBoatTime;
                                            ods.AppData8 += iNumIn24Hrs;
                                        }
                                        reader.Close();
                                    }
                                }

                                SQLiteParameter[] parameterArray = new SQLiteParameter[]{
                                    new SQLiteParameter("@AppTime",DbType.Date),
                                    new SQLiteParameter("@AppID",DbType.String),
                                    new SQLiteParameter("@AppData1",DbType.Int32),
                                    new SQLiteParameter("@AppData2",DbType.Int32),
                                    new SQLiteParameter("@AppData3",DbType.Int32),
                                    new SQLiteParameter("@AppData4",DbType.Int32),
                                    new SQLiteParameter("@AppData5",DbType.Int32),
                                    new SQLiteParameter("@AppData6",DbType.Int32),
                                    new SQLiteParameter("@AppData7",DbType.Int32),
                                    new SQLiteParameter("@AppData8",DbType.Int32)
                                };

                                parameterArray[0].Value = ods.AppTime;
                                parameterArray[1].Value = ods.AppID;
                                parameterArray[2].Value = ods.AppData1;
                                parameterArray[3].Value = ods.AppData2;
                                parameterArray[4].Value = ods.AppData3;
                                parameterArray[5].Value = ods.AppData4;
                                parameterArray[6].Value = ods.AppData5;
                                parameterArray[7].Value = ods.AppData6;
                                parameterArray[8].Value = ods.AppData7;
                                parameterArray[9].Value = ods.AppData8;

                                // With no matching row, the merge path falls back to the same
                                // insert as the direct branch.
                                if (isNewRow)
                                {
                                    using (SQLiteCommand cmdInsert = new SQLiteCommand(conn))
                                    {
                                        cmdInsert.Transaction = trans;
                                        cmdInsert.CommandText = sbInsert.ToString();
                                        cmdInsert.CommandType = CommandType.Text;
                                        foreach (SQLiteParameter parm in parameterArray)
                                            cmdInsert.Parameters.Add(parm);

                                        int successrows = cmdInsert.ExecuteNonQuery();
                                        cmdInsert.Parameters.Clear();
                                        if (successrows == 0)
                                        {
                                            trans.Rollback();
                                            SQLiteResources.CloseSQLiteConnection(conn);
                                            return false;
                                        }
                                    }
                                }
                                else
                                {
                                    // For a matched row, runs sbUpdate with all ten parameters
                                    // attached; zero affected rows rolls back just as a failed
                                    // insert does.
                                    using (SQLiteCommand cmdUpdate = new SQLiteCommand(conn))
                                    {
                                        cmdUpdate.Transaction = trans;
                                        cmdUpdate.CommandText = sbUpdate.ToString();
                                        cmdUpdate.CommandType = CommandType.Text;
                                        foreach (SQLiteParameter parm in parameterArray)
                                            cmdUpdate.Parameters.Add(parm);

                                        int successrows = cmdUpdate.ExecuteNonQuery();
                                        cmdUpdate.Parameters.Clear();
                                        if (successrows == 0)
                                        {
                                            trans.Rollback();
                                            SQLiteResources.CloseSQLiteConnection(conn);
                                            return false;
                                        }
                                    }
                                }

                                #endregion
                            }
                        }
                        // Reached only when every row succeeded and no cancel arrived.
                        trans.Commit();
                        SQLiteResources.CloseSQLiteConnection(conn);
                    }
                }
                catch (Exception ex)
                {
                    mylog.AddErrLog("AllOperatorData.SyncOperatorInData" + ex.ToString());
                    return false;
                }
            }
            finally
            {
                // Runs on every exit from the write phase, including the early returns and the
                // catch, and empties all SQLite connection pools so pooled connections to both
                // database files are released.
                SQLiteConnection.ClearAllPools();
            }

            //记录运营商新增数据的更新时间
            UpDateReportTime(dtMonth, LocalString.LogUpDateLogOperatorInNew, MaxDateInDb);
            // Success comes after the commit and after UpDateReportTime above has stored
            // MaxDateInDb as the month's update time, which is still MinValue if the history query
            // produced no maxdate.
            return true;
        }
    }
}
