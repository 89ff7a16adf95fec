/*
 * Brings one month of chat statistics by day and time slot up to date in the report database.
 * SyncChatDayTimeData first reads the last sync mark and the latest date already in the history
 * database, and returns early when they match. Otherwise it splits the rest of the month into day
 * windows and starts one ThreadGetChatDayTime thread per window. It waits for every window's
 * event, then writes the rows collected in m_listChatDayTimeDay into chatdaytimedaytimelist in a
 * single transaction, holding LockReportDB while it does so. The BackgroundWorker is polled
 * between phases and once per written row, and a cancel request ends the run with false.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;
using System.ComponentModel;
using LRAnalysis.Code.BLL;
using LRAnalysis.Code.ReportModel;

namespace LRAnalysis.Code.ReportData
{
    /// <summary>
    /// 通播分析数据，计算按天，日；按时段，日；及周，月统计的数据
    /// </summary>
    public partial class ChatData
    {
        /// <summary>
        /// 获取历史数据，并计算数据，统计到报表，并保存到对应的统计表中（按天，及时段）
        /// </summary>
        /// <param name="dtMonth">统计月</param>
        /// <param name="worker">后台执行对象，用于判断用户是否中断执行</param>
        /// <returns>成功执行，返回true，否则返回false，如果用户中断执行，也返回false</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool SyncChatDayTimeData(DateTime dtMonth, BackgroundWorker worker)
        {
            // Only becomes true after the transaction commits; every failure or cancel path
            // returns false directly instead of falling through.
            bool r_blnRes = false;
            DateTime dtLastSyncDate = DateTime.MinValue;
            DateTime dtStart = DateTime.MinValue, dtEnd = DateTime.MinValue;
            object objStart;

            // Without a sync mark the range starts at dtMonth exactly as passed in; it is not
            // moved back to the first of the month.
            dtStart = dtMonth;
            dtLastSyncDate = DateTime.MinValue;
            // A null result or DateTime.MinValue both mean this month has no sync mark yet.
            objStart = GetLastSyncDate(dtMonth, ReportType.ChatDay, TimeType.Date);
            if (objStart != null && (DateTime)objStart != DateTime.MinValue)
            {
                //已同步过，从上次同步的时间开始
                dtStart = (DateTime)objStart;
                // dtLastSyncDate stays MinValue when there is no mark, which later sends every row
                // down the plain insert path.
                dtLastSyncDate = (DateTime)objStart;
            }
            // dtEnd is midnight on the 1st of the following month and is an exclusive bound, so
            // the month is the half-open range [1st of month, 1st of next month).
            DateTime dtDateMonth = new DateTime(dtMonth.Year, dtMonth.Month, 1, 0, 0, 0, 0);
            dtEnd = dtDateMonth.AddMonths(1);
            DateTime dtM = DateTime.MinValue;
            // The latest chat date stored in this month is read from the history file, not from
            // the report database written later.
            string strSql = "select max(chatdate) as chatdate from chatdaytimedaytimelist where chatdate>=@startdate and chatdate<@enddate";
            SQLiteParameter[] prms = new SQLiteParameter[]{
                new SQLiteParameter("@startdate", DbType.Date),
                new SQLiteParameter("@enddate", DbType.Date)};
            // The query bounds use the normalised month start rather than dtStart, so the maximum
            // covers the whole month whatever the sync mark is.
            prms[0].Value = dtDateMonth;
            prms[1].Value = dtEnd;
            try
            {
                // The history database is password protected, so SetPassword has to run before
                // Open.
                using (SQLiteConnection conn = new SQLiteConnection(PublicClass.historyfile))
                {
                    conn.SetPassword(PublicClass.historyfilepwd);
                    conn.Open();

                    // Cancelling before any query leaves both databases untouched.
                    if (worker.CancellationPending == true)
                    {
                        conn.Close();
                        return false;
                    }

                    using (SQLiteCommand cmd = new SQLiteCommand(conn))
                    {
                        // With synchronous OFF, SQLite does not wait for disk flushes on this
                        // connection, which trades crash durability for speed.
                        cmd.CommandText = "PRAGMA synchronous = OFF;";
                        cmd.ExecuteNonQuery();
                        //查询已有数据的时间
                        cmd.CommandText = strSql;
                        cmd.CommandType = System.Data.CommandType.Text;
                        foreach (SQLiteParameter prm in prms) { cmd.Parameters.Add(prm); }
                        using (SQLiteDataReader sdr = (SQLiteDataReader)cmd.ExecuteReader())
                        {
                            if (sdr.Read() == true)
                            {
                                //有数据，则读取时间
                                if (sdr["chatdate"] != null && sdr["chatdate"].ToString().ToInt() > 0)
                                {
                                    dtM = sdr["chatdate"].ToString().GetDateFromDBString();
                                }
                            }
                            sdr.Close();
                        }
                    }
                    // When the newest stored date equals the start point there is nothing new to
                    // read, and the method reports success without touching the report database or
                    // the sync mark.
                    if (dtM == dtStart)
                    {
                        //已经同步过，直接返回
                        conn.Close();
                        return true;
                    }
                    //2.取原始通播数据，根据数据按小时计算出每小时数据，计算当天所有数据时段统计
                    if (worker.CancellationPending == true)
                    {
                        conn.Close();
                        return false;
                    }
                    conn.Close();
                }
            }
            catch (Exception e1)
            {
                // A failure in this read phase is logged with the localised "sqlite" label and
                // returns false before anything is written.
                LogManager.GetLog("LRAnalysis.DataSource").WriteLog(LogLevel.Error, "sqlite".GetLanguage() + "：" + e1.ToString());
                return false;
            }

            //每个线程读取的天数
            int m_intDays = 5;
            //准备好所有查询结果列表
            m_listChatDayTimeDay = new List<ChatDayTime>();
            // There is one wait handle per window. Each handle goes into that window's thread
            // argument, and WaitAll below blocks until every one of them is set.
            List<EventWaitHandle> lstEvents = new List<EventWaitHandle>();
            // Example: with dtStart at 00:00 on the 1st, dtM2 is the 6th and dtDay is 00:00 on the
            // 7th, so dtEnd2 is 23:59:59 on the 6th. Each window therefore covers six calendar
            // days, the 1st to the 6th, then the 7th to the 12th, and so on.
            while (dtStart < dtEnd)
            {
                DateTime dtM2 = dtStart.AddDays(m_intDays);
                DateTime dtDay = new DateTime(dtM2.Year, dtM2.Month, dtM2.Day, 0, 0, 0);
                dtDay = dtDay.AddDays(1);
                DateTime dtEnd2 = dtDay.AddSeconds(-1);//用结束减1秒，让时间标识为23:59:59
                // The window that runs past the month is cut back to dtEnd. For example, a window
                // starting on the 31st ends at 00:00 on the 1st of the next month.
                if (dtEnd2 > dtEnd) { dtEnd2 = dtEnd; }//全读完

                //使用线程,需要知道线程是否已经完成
                ManualResetEvent eventX = new ManualResetEvent(false);
                lstEvents.Add(eventX);

                //启动线程取数据
                Thread thread = new Thread(new ParameterizedThreadStart(ThreadGetChatDayTime));
                // The tuple carries the window start, the window end, the worker (so the thread
                // can see a cancel) and the event that marks the window as finished.
                thread.Start(new Tuple<DateTime, DateTime, BackgroundWorker, EventWaitHandle>(dtStart, dtEnd2, worker, eventX));

                // The next window starts one second after this one ends, which is the following
                // midnight, so windows neither overlap nor leave gaps. After the clamped last
                // window, dtStart passes dtEnd and the loop stops.
                dtStart = dtEnd2.AddSeconds(1);
            }
            //等待所有线程完成工作
            WaitHandle[] waits = lstEvents.ToArray();
            // The save phase below reads m_listChatDayTimeDay only after every window thread has
            // signalled.
            WaitHandle.WaitAll(waits);//等待所有线程完成
            // A cancel noticed after the threads finish drops the collected rows before the report
            // database is locked or opened.
            if (worker.CancellationPending == true) { return false; }

            try
            {
                try
                {
                    // Locking happens before the report file name is resolved. The outer finally
                    // releases the lock on every exit from here on, including the early returns
                    // inside.
                    LockReportDB();
                    string strDestDBFileName = GetReportDBFileName();
                    //3.将统计好的数据保存到数据库
                    StringBuilder sbSelect = new StringBuilder();
                    StringBuilder sbInsert = new StringBuilder();
                    StringBuilder sbUpdate = new StringBuilder();
                    // All three statements are keyed on chatdate and carry the eight slot counters
                    // cnt0 to cnt7.
                    sbSelect.Append("select cnt0,cnt1,cnt2,cnt3,cnt4,cnt5,cnt6,cnt7 from chatdaytimedaytimelist where chatdate=@chatdate");
                    sbInsert.Append("insert into chatdaytimedaytimelist(chatdate,cnt0,cnt1,cnt2,cnt3,cnt4,cnt5,cnt6,cnt7) values(@chatdate,@cnt0,@cnt1,@cnt2,@cnt3,@cnt4,@cnt5,@cnt6,@cnt7)");
                    sbUpdate.Append("update chatdaytimedaytimelist set cnt0=@cnt0,cnt1=@cnt1,cnt2=@cnt2,cnt3=@cnt3,cnt4=@cnt4,cnt5=@cnt5,cnt6=@cnt6,cnt7=@cnt7 where chatdate=@chatdate");

                    using (SQLiteConnection conn = new SQLiteConnection(GetConnectionString(strDestDBFileName)))
                    {
                        conn.Open();
                        SQLiteTransaction tran;
                        using (SQLiteCommand cmd = new SQLiteCommand(conn))
                        {
                            cmd.CommandText = "PRAGMA synchronous = OFF;";
                            cmd.ExecuteNonQuery();
                        }
                        // All rows share one transaction, so a rollback on cancel or on a failed
                        // statement leaves none of this run's rows behind.
                        tran = (SQLiteTransaction)conn.BeginTransaction();
                        foreach (ChatDayTime chat in m_listChatDayTimeDay)
                        {
                            //开始数据写库
                            bool blnRead = true;
                            //先看数据是否存在，如果存在，更新，如果不存在，插入
                            if (worker.CancellationPending == true)
                            {
                                tran.Rollback();
                                conn.Close();
                                return false;
                            }
                            // Rows more than one day after the sync mark are inserted straight
                            // away; rows up to one day after it may already have a row, so they go
                            // through the merge path. Example: with the mark at 00:00 on the 10th,
                            // a row for the 11th is merged, because the 11th is not earlier than
                            // the 11th, while a row for the 12th is inserted.
                            if (dtLastSyncDate == DateTime.MinValue || dtLastSyncDate.AddDays(1) < chat.ChatDate)
                            {
                                //全部插入

                                SQLiteParameter[] prms2 = new SQLiteParameter[]{
                                new SQLiteParameter("@chatdate", DbType.Date),
                                new SQLiteParameter("@cnt0", DbType.Int32),new SQLiteParameter("@cnt1", DbType.Int32),new SQLiteParameter("@cnt2", DbType.Int32),
                                new SQLiteParameter("@cnt3", DbType.Int32),new SQLiteParameter("@cnt4", DbType.Int32),new SQLiteParameter("@cnt5", DbType.Int32),
                                new SQLiteParameter("@cnt6", DbType.Int32),new SQLiteParameter("@cnt7", DbType.Int32)};
                                prms2[0].Value = chat.ChatDate;
                                prms2[1].Value = chat.cnt0;
                                prms2[2].Value = chat.cnt1; prms2[3].Value = chat.cnt2;
                                prms2[4].Value = chat.cnt3; prms2[5].Value = chat.cnt4;
                                prms2[6].Value = chat.cnt5; prms2[7].Value = chat.cnt6;
                                prms2[8].Value = chat.cnt7;
                                using (SQLiteCommand cmdIns = new SQLiteCommand(conn))
                                {
                                    cmdIns.Transaction = tran;
                                    cmdIns.CommandText = sbInsert.ToString();
                                    cmdIns.CommandType = System.Data.CommandType.Text;
                                    foreach (SQLiteParameter prm in prms2) { cmdIns.Parameters.Add(prm); }
                                    // The insert has to affect at least one row; otherwise the
                                    // whole batch is rolled back.
                                    int intExec = cmdIns.ExecuteNonQuery();
                                    cmdIns.Parameters.Clear();
                                    if (intExec <= 0)
                                    {
                                        tran.Rollback();
                                        conn.Close();
                                        return false;
                                    }
                                }
                            }
                            else
                            {
                                //按是否读到的数据判断，先更新，读不到，插入
                                SQLiteParameter[] prms3 = new SQLiteParameter[]{
                                new SQLiteParameter("@chatdate", DbType.Date)};
                                prms3[0].Value = chat.ChatDate;
                                using (SQLiteCommand cmd = new SQLiteCommand(conn))
                                {
                                    cmd.Transaction = tran;
                                    cmd.CommandText = sbSelect.ToString();
                                    cmd.CommandType = System.Data.CommandType.Text;
                                    foreach (SQLiteParameter prm in prms3) { cmd.Parameters.Add(prm); }
                                    using (SQLiteDataReader sdr = (SQLiteDataReader)cmd.ExecuteReader())
                                    {
                                        // A row read here means the date already exists, so the
                                        // code updates it; with no row it inserts instead.
                                        blnRead = sdr.Read();
                                        if (blnRead == true)
                                        {
                                            int intCnt0, intCnt1, intCnt2, intCnt3, intCnt4, intCnt5, intCnt6, intCnt7;
                                            // If TryParse fails, for example on a NULL column, it
                                            // yields 0, so such a column adds nothing to the
                                            // total.
                                            int.TryParse(sdr["cnt0"].ToString(), out intCnt0);
                                            int.TryParse(sdr["cnt1"].ToString(), out intCnt1);
                                            int.TryParse(sdr["cnt2"].ToString(), out intCnt2);
                                            int.TryParse(sdr["cnt3"].ToString(), out intCnt3);
                                            int.TryParse(sdr["cnt4"].ToString(), out intCnt4);
                                            int.TryParse(sdr["cnt5"].ToString(), out intCnt5);
                                            int.TryParse(sdr["cnt6"].ToString(), out intCnt6);
                                            int.TryParse(sdr["cnt7"].ToString(), out intCnt7);
                                            // The stored counts are added onto the new ones in the
                                            // list object itself. For example, a stored cnt3 of 4
                                            // and a new cnt3 of 2 are written back as 6.
                                            chat.cnt0 += intCnt0;
                                            chat.cnt1 += intCnt1;
                                            chat.cnt2 += intCnt2;
                                            chat.cnt3 += intCnt3;
                                            chat.cnt4 += intCnt4;
                                            chat.cnt5 += intCnt5;
                                            chat.cnt6 += intCnt6;
                                            chat.cnt7 += intCnt7;
                                        }
                                        sdr.Close();
                                    }
                                }
                                if (blnRead == true)
                                {
                                    //更新
                                    SQLiteParameter[] prms1 = new SQLiteParameter[]{
                                    new SQLiteParameter("@chatdate", DbType.Date),
                                    new SQLiteParameter("@cnt0", DbType.Int32),new SQLiteParameter("@cnt1", DbType.Int32),new SQLiteParameter("@cnt2", DbType.Int32),
                                    new SQLiteParameter("@cnt3", DbType.Int32),new SQLiteParameter("@cnt4", DbType.Int32),new SQLiteParameter("@cnt5", DbType.Int32),
                                    new SQLiteParameter("@cnt6", DbType.Int32),new SQLiteParameter("@cnt7", DbType.Int32)};
                                    prms1[0].Value = chat.ChatDate;
                                    prms1[1].Value = chat.cnt0;
                                    prms1[2].Value = chat.cnt1; prms1[3].Value = chat.cnt2;
                                    prms1[4].Value = chat.cnt3; prms1[5].Value = chat.cnt4;
                                    prms1[6].Value = chat.cnt5; prms1[7].Value = chat.cnt6;
                                    prms1[8].Value = chat.cnt7;
                                    using (SQLiteCommand cmdUpd = new SQLiteCommand(conn))
                                    {
                                        cmdUpd.Transaction = tran;
                                        cmdUpd.CommandText = sbUpdate.ToString();
                                        cmdUpd.CommandType = System.Data.CommandType.Text;
                                        foreach (SQLiteParameter prm in prms1) { cmdUpd.Parameters.Add(prm); }
                                        int intExec = cmdUpd.ExecuteNonQuery();
                                        cmdUpd.Parameters.Clear();
                                        // An update that changes no rows is treated as a failure
                                        // and rolls back the batch.
                                        if (intExec <= 0)
                                        {
                                            tran.Rollback();
                                            conn.Close();
                                            return false;
                                        }
                                    }
                                }
                                else
                                {
                                    //插入
                                    SQLiteParameter[] prms4 = new SQLiteParameter[]{
                                    new SQLiteParameter("@chatdate", DbType.Date),
                                    new SQLiteParameter("@cnt0", DbType.Int32),new SQLiteParameter("@cnt1", DbType.Int32),new SQLiteParameter("@cnt2", DbType.Int32),
                                    new SQLiteParameter("@cnt3", DbType.Int32),new SQLiteParameter("@cnt4", DbType.Int32),new SQLiteParameter("@cnt5", DbType.Int32),
                                    new SQLiteParameter("@cnt6", DbType.Int32),new SQLiteParameter("@cnt7", DbType.Int32)};
                                    // When no row exists for the date, the merge path falls back
                                    // to a plain insert using the counts as collected.
                                    prms4[0].Value = chat.ChatDate;
                                    prms4[1].Value = chat.cnt0;
                                    prms4[2].Value = chat.cnt1; prms4[3].Value = chat.cnt2;
                                    prms4[4].Value = chat.cnt3; prms4[5].Value = chat.cnt4;
                                    prms4[6].Value = chat.cnt5; prms4[7].Value = chat.cnt6;
                                    prms4[8].Value = chat.cnt7;
                                    using (SQLiteCommand cmdIns = new SQLiteCommand(conn))
                                    {
                                        cmdIns.Transaction = tran;
                                        cmdIns.CommandText = sbInsert.ToString();
                                        cmdIns.CommandType = System.Data.CommandType.Text;
                                        foreach (SQLiteParameter prm in prms4) { cmdIns.Parameters.Add(prm); }
                                        int intExec = cmdIns.ExecuteNonQuery();
                                        cmdIns.Parameters.Clear();
                                        if (intExec <= 0)
                                        {
                                            tran.Rollback();
                                            conn.Close();
                                            return false;
                                        }
                                    }
                                }
                            }
                        }//处理一批选择数据
                        // The commit happens only after every row has been written successfully.
                        tran.Commit();
                        conn.Close();
                    }
                    r_blnRes = true;
                }
                catch (Exception e1)
                {
                    // Any exception while saving is logged and returns false; the outer finally
                    // still unlocks the report database.
                    LogManager.GetLog("LRAnalysis.DataSource").WriteLog(LogLevel.Error, "sqlite".GetLanguage() + "：" + e1.ToString());
                    return false;
                }
            }
            finally
            {
                // This runs after every exit from the save phase, whether it commits, rolls back,
                // cancels or throws.
                UnlockReportDB();
            }
            // The sync mark is set to dtM, the latest date found by the history query at the
            // start, or MinValue if none was found, rather than to the end of the range just
            // written. It is reached only after a successful commit.
            RefreshLastSyncDate(dtMonth, dataID, dtM);
            // Every failing path has already returned, so the value here is always true.
            return r_blnRes;
        }
    }
}
