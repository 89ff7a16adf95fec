/*
 * Brings the IntegratedDepartmentD table of the history SQLite database up to date for the month
 * of dtMonth. It takes a start point from OverLatData and runs a month-bounded query, returning
 * true early when the stored last-update time equals that start. Otherwise it splits the rest of
 * the month into roughly ten-day segments, gives each one its own thread and ManualResetEvent, and
 * waits for every event. It then walks m_listIntegratedDepartmentDay inside one transaction. Rows
 * dated well past the last synced day are inserted directly; earlier rows are merged with any
 * stored row for the same date and shift. A zero-row write, an exception, or a true
 * worker.IsJYQXTZ() at a check point returns false; a committed run calls
 * GetIntegratedDepartmentDataDay and returns true.
 */
using LRAnalysis.Code.ReportModel;
using NPOI.HPSF;
using NPOI.HSSF.Record.Chart;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SQLite;
using System.Linq;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;

namespace LRAnalysis.Code.ReportData
{
    public partial class ColligateData
    {
        /// <summary>
        /// 同步<see cref='ReportType.IntegratedDepartment'/>数据
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool SyncIntegratedDepartmentData(DateTime dtMonth, BackgroundWorker worker)
        {
            bool boolResult;
            // dtStart is where the first thread segment begins. With no earlier sync point it is
            // dtMonth itself, time of day included, rather than the first day of the month.
            DateTime dtStart = dtMonth;
            DateTime dtLastData = DateTime.MinValue;
            // The result is cast straight to DateTime, so it must be a DateTime or null. Both null
            // and DateTime.MinValue leave dtLastData at MinValue, which later sends every row down
            // the plain INSERT path.
            object lastData = OverLatData(dtMonth, ReportType.IntegratedDepartment, TimeType.Date);
            if (lastData != null && (DateTime)lastData != DateTime.MinValue)
            {
                dtStart = (DateTime)lastData;
                dtLastData = (DateTime)lastData;
            }
            //设置起止时间
            DateTime startTime = new DateTime(dtMonth.Year, dtMonth.Month, 1, 0, 0, 0, 0);
            // The month window is startTime to endTime; for a March dtMonth it runs from March 1
            // 00:00 to April 1 00:00. endTime also caps the end of the last thread segment.
            DateTime endTime = startTime.AddMonths(1);
            // Stays MinValue unless the reader yields a non-empty lastupdatetime. It is compared
            // with dtStart below and passed to GetIntegratedDepartmentDataDay after the commit.
            DateTime dtLastUpdateTime = DateTime.MinValue;
            string sql = @"SELECT * 
                                        FROM deliverydelegatelog 
                                        where timecode between @timeStart AND @timeEnd";
            // These values fill a BETWEEN, which is inclusive at both ends, so a timecode exactly
            // equal to endTime (the first instant of next month) also matches.
            SQLiteParameter[] timeParameters ={
                                        new SQLiteParameter("@timeStart",DbType.Date),
                                        new SQLiteParameter("@timeEnd",DbType.Date) };
            timeParameters[0].Value = startTime;
            timeParameters[1].Value = endTime;
            // 获取最后更新时间
            try
            {
                // This connection serves only the early-exit check and is closed before any thread
                // starts; the writes later open a second connection.
                using (SQLiteConnection hConn = new SQLiteConnection(PublicClass.GetConnectionString(PublicClass.historyfile, PublicClass.historyfilepwd)))
                {
                    hConn.XZJiami();
                    // Checked before any command runs, so a true result returns false without
                    // reading anything.
                    if (worker.IsJYQXTZ())
                    {
                        hConn.Close();
                        boolResult = false;
                        return boolResult;
                    }
                    using (SQLiteCommand hTempCommand = new SQLiteCommand(hConn))
                    {
                        hTempCommand.CommandText = @"SELECT Max(date) as lastupdatetime FROM IntegratedDepartmentD";
                        hTempCommand.DTxExecuteNonQuery();
                        // The Max(date) text has already been executed; the reader below runs this
                        // month query with both bounds attached.
                        hTempCommand.CommandText = sql;
                        hTempCommand.CommandType = CommandType.Text;
                        foreach (var item in timeParameters)
                        {
                            hTempCommand.DTxCreateParameter(item);
                        }
                        using (SQLiteDataReader hreaderTxt = hTempCommand.DTxExecuteReader())
                        {
                            // Only the first row is examined; an empty result leaves
                            // dtLastUpdateTime at MinValue.
                            if (hreaderTxt.Read())
                            {
                                if (hreaderTxt.DTxGetValue("lastupdatetime") != null && hreaderTxt.DTxGetValue("lastupdatetime").ToString().Length > 0)
                                {
                                    dtLastUpdateTime = GetDateTime(hreaderTxt.DTxGetValue("lastupdatetime").ToString());
                                }
                            }
                            hreaderTxt.DTxClose();
                        }
                    }
                    // When the stored last-update time equals the start point, the month counts as
                    // already in sync. The method returns true without starting threads, writing
                    // rows or calling GetIntegratedDepartmentDataDay.
                    if (dtLastUpdateTime == dtStart)
                    {
                        hConn.Close();
                        boolResult = true;
                        return boolResult;
                    }
                    if (worker.IsJYQXTZ())
                    {
                        hConn.Close();
                        boolResult = false;
                        return boolResult;
                    }
                    hConn.Close();
                }
            }
            catch (Exception ex)
            {
                JSCommon.JSDiagnostics.LogError("SyncIntegratedDepartmentData error!" + ex.ToString());
                boolResult = false;
                return boolResult;
            }

            // Nominal segment length in days. Because each end is pushed to the last second of its
            // day, a segment spans eleven calendar days (see the trace below).
            int dayCount = 10;
            // The list is created empty before any thread starts. The write loop reads whatever it
            // holds once every event is signalled, so it must not be replaced or read earlier.
            m_listIntegratedDepartmentDay = new List<IntegratedDepartmentDay>();
            List<EventWaitHandle> listEvents = new List<EventWaitHandle>();
            //需要分段线程,每10天一段
            DateTime dt1 = dtStart;
            // Trace for a January month starting Jan 1 00:00: the segments are Jan 1 00:00 to Jan
            // 11 23:59:59, then Jan 12 00:00 to Jan 22 23:59:59, then Jan 23 00:00 to Feb 1 00:00
            // after the cap. Next, dt1 becomes Feb 1 00:00:01, and the loop stops. If dtStart is
            // not before endTime, no segment is created.
            while (dt1 < endTime)
            {
                //结束时间
                DateTime dtNext = dt1.AddDays(dayCount);
                // The time of day is dropped, then one day is added and one second removed, so the
                // segment ends at 23:59:59 of the tenth day after dt1. For a start of Jan 5 10:30,
                // dtNext is Jan 15 10:30 and dt2 is Jan 15 23:59:59.
                DateTime dtDay = new DateTime(dtNext.Year, dtNext.Month, dtNext.Day, 0, 0, 0);
                dtDay = dtDay.AddDays(1);
                DateTime dt2 = dtDay.AddSeconds(-1);
                // Clamps the final segment so no thread is asked for data beyond the first instant
                // of the next month.
                if (dt2 > endTime)
                {
                    dt2 = endTime;
                }
                // Each thread receives its own unsignalled event inside the tuple, together with
                // its bounds and the worker. The wait below returns only after every one of these
                // events has been set.
                ManualResetEvent hEvent = new ManualResetEvent(false);
                listEvents.Add(hEvent);
                //创建并启动线程
                new Thread(new ParameterizedThreadStart(ThreadGetIntegratedDepartmentDataDay)).Start(new Tuple<DateTime, DateTime, BackgroundWorker, EventWaitHandle>(dt1, dt2, worker, hEvent));
                // The next segment starts one second after this one ends, so neighbouring segments
                // neither overlap nor leave a gap at second resolution.
                dt1 = dt2.AddSeconds(1);
            }
            //等待所有线程执行完成
            if (listEvents.Count > 0)
            {
                // WaitAll rejects an empty array, hence the count guard. It also accepts at most
                // 64 handles, and each segment adds one.
                WaitHandle.WaitAll(listEvents.ToArray());
            }
            // Checked once more after all threads finish, before the database is touched for
            // writing.
            if (worker.IsJYQXTZ())
            {
                boolResult = false;
                return boolResult;
            }

            try
            {
                //获取数据
                string connectionString1 = PublicClass.GetConnectionString(PublicClass.historyfile, PublicClass.historyfilepwd);
                System.Text.StringBuilder updateSql = new StringBuilder();
                System.Text.StringBuilder insertSql = new StringBuilder();
                System.Text.StringBuilder selectSql = new StringBuilder();
                // Existing rows are identified by the pair date and shiftid; the SELECT, INSERT
                // and UPDATE below all key on that pair.
                selectSql.Append(@"
                             SELECT turneffect FROM IntegratedDepartmentD WHERE date=@date AND shiftid=@shiftid
                            ");
                insertSql.Append(@"
                             INSERT INTO IntegratedDepartmentD(date,shiftid,numberofentry,numberofdelivery,transupper,transunder,transself,transcross,turneffect)
                             VALUES(@date,@shiftid,@numberofentry,@numberofdelivery,@transupper,@transunder,@transself,@transcross,@turneffect)
                            ");
                updateSql.Append(@"
                             UPDATE IntegratedDepartmentD SET numberofentry=@numberofentry,numberofdelivery=@numberofdelivery,transupper=@transupper,transunder=@transunder,transself=@transself,transcross=@transcross,turneffect=@turneffect
                             WHERE date=@date AND shiftid=@shiftid
                            ");
                using (SQLiteConnection hConn = new SQLiteConnection(connectionString1))
                {
                    hConn.XZJiami();
                    using (SQLiteCommand sqlCmdd = new SQLiteCommand(hConn))
                    {
                        sqlCmdd.CommandText = @" delete from IntegratedDepartmentD where date=@date and shiftid=@shiftid ";
                        // This command runs on the connection before the transaction below is
                        // opened, so it is not covered by the rollbacks in the loop.
                        sqlCmdd.DTxExecuteNonQuery();
                    }
                    //删除该时间段
                    //更新或插入数据
                    SQLiteTransaction sqlTransaction = hConn.BeginTransaction();
                    // Every write in this loop is enlisted in sqlTransaction, and each early exit
                    // rolls it back first, so a partly written month is never committed.
                    foreach (var itemData in m_listIntegratedDepartmentDay)
                    {
                        // The check runs once per item, so a true result stops the work between
                        // rows and discards everything written so far.
                        if (worker.IsJYQXTZ())
                        {
                            sqlTransaction.Rollback();
                            hConn.Close();
                            boolResult = false;
                            return boolResult;
                        }
                        // The row is inserted without reading first when no earlier sync exists,
                        // or when its date is more than one day after dtLastData. With dtLastData
                        // of Jan 10 00:00, an item dated Jan 12 is inserted directly, while Jan 11
                        // 00:00 takes the merge path because Jan 11 is not earlier than Jan 11.
                        if (dtLastData == DateTime.MinValue || dtLastData.AddDays(1) < itemData.date)
                        {
                            SQLiteParameter[] parameters ={
                            new SQLiteParameter("@date",DbType.Date),
                            new SQLiteParameter("@shiftid",DbType.Int32),
                            new SQLiteParameter("@numberofentry",DbType.Int32),
                            new SQLiteParameter("@numberofdelivery",DbType.Int32),
                            new SQLiteParameter("@transupper",DbType.Int32),
                            new SQLiteParameter("@transunder",DbType.Int32),
                            new SQLiteParameter("@transself",DbType.Int32),
                            new SQLiteParameter("@transcross",DbType.Int32),
                        new SQLiteParameter("@turneffect",DbType.String)
                            };
                            parameters[0].Value = itemData.date;
                            parameters[1].Value = itemData.shiftid;
                            parameters[2].Value = itemData.numberofentry;
                            parameters[3].Value = itemData.numberofdelivery;
                            parameters[4].Value = itemData.transupper;
                            parameters[5].Value = itemData.transunder;
                            parameters[6].Value = itemData.transself;
                            parameters[7].Value = itemData.transcross;
                            // The turneffect dictionary is turned into the string stored in the
                            // turneffect column by GetTurnEffectResult, matching the DbType.String
                            // parameter.
                            parameters[8].Value = GetTurnEffectResult(itemData.turneffect);
                            //执行INSERT语句
                            using (SQLiteCommand hTempCommand = new SQLiteCommand(hConn))
                            {
                                hTempCommand.Transaction = sqlTransaction;
                                hTempCommand.CommandText = insertSql.ToString();
                                hTempCommand.CommandType = CommandType.Text;
                                foreach (var item in parameters)
                                {
                                    hTempCommand.DTxCreateParameter(item);
                                }
                                // The INSERT is expected to add exactly one row; a result of zero
                                // aborts the whole month with a rollback.
                                int count = hTempCommand.ExecuteNonQuery();
                                hTempCommand.Parameters.Clear();
                                if (count == 0)
                                {
                                    sqlTransaction.Rollback();
                                    hConn.Close();
                                    boolResult = false;
                                    return boolResult;
                                }
                            }


                        }
                        else
                        {
                            // flag stays true unless the SELECT finds a stored row for this date
                            // and shift; it then chooses between INSERT and UPDATE.
                            bool flag = true;
                            //第一步，执行SELECT语句
                            SQLiteParameter[] parameters =
                               {
                            new SQLiteParameter("@date",DbType.Date),
                            new SQLiteParameter("@shiftid",DbType.Int32)
                            };
                            parameters[0].Value = itemData.date;
                            parameters[1].Value = itemData.shiftid;
                            using (SQLiteCommand hTempCommand = new SQLiteCommand(hConn))
                            {
                                hTempCommand.Transaction = sqlTransaction;
                                hTempCommand.CommandText = selectSql.ToString();
                                hTempCommand.CommandType = CommandType.Text;
                                foreach (var item in parameters)
                                {
                                    hTempCommand.DTxCreateParameter(item);
                                }
                                using (SQLiteDataReader hreaderTxt = hTempCommand.DTxExecuteReader())
                                {
                                    if (hreaderTxt.Read())
                                    {
                                        flag = false;
                                        int numberofentry = 0;     //入口车数量_非回空
                                        int numberofdelivery = 0;  //出口车数量
                                        int transupper = 0;        //区转场_上接
                                        int transunder = 0;        //区转场_下接
                                        int transself = 0;         //区转场_自接
                                        int transcross = 0;
                                        // TryParse leaves the variable at 0 when parsing fails, so
                                        // a stored value that is not numeric adds nothing to the
                                        // totals.
                                        int.TryParse(hreaderTxt.DTxGetValue("numberofentry").ToString(), out numberofentry);
                                        int.TryParse(hreaderTxt.DTxGetValue("numberofdelivery").ToString(), out numberofdelivery);
                                        int.TryParse(hreaderTxt.DTxGetValue("transupper").ToString(), out transupper);
                                        int.TryParse(hreaderTxt.DTxGetValue("transunder").ToString(), out transunder);
                                        int.TryParse(hreaderTxt.DTxGetValue("transself").ToString(), out transself);
                                        int.TryParse(hreaderTxt.DTxGetValue("transcross").ToString(), out transcross);
                                        var turneffect_str = hreaderTxt.DTxGetValue("turneffect").ToString();
                                        // Stored turneffect entries are folded into the item's
                                        // dictionary. Shared keys are summed and new keys are
                                        // added, so stored {3:2} merged into {3:1, 5:4} gives
                                        // {3:3, 5:4}.
                                        Dictionary<int, int> turneffectlist = GetTurnEffecatValue(turneffect_str);
                                        if (turneffectlist.Count() > 0)
                                        {
                                            foreach (var item in turneffectlist)
                                            {
                                                int cod = item.Key;
                                                if (itemData.turneffect.ContainsKey(cod))
                                                {
                                                    itemData.turneffect[cod] = itemData.turneffect[cod] + item.Value;
                                                }
                                                else
                                                {
                                                    itemData.turneffect.Add(item.Key, item.Value);
                                                }
                                            }
                                        }
                                        // Stored counters are added to the item's own values, so
                                        // the row written below holds the combined total rather
                                        // than replacing it.
                                        itemData.numberofentry += numberofentry;
                                        itemData.numberofdelivery += numberofdelivery;
                                        itemData.transupper += transupper;
                                        itemData.transunder += transunder;
                                        itemData.transself += transself;
                                        itemData.transcross += transcross;
                                    }
                                    hreaderTxt.DTxClose();
                                }
                            }
                            // The parameters are rebuilt from the merged totals; the same set
                            // feeds either the INSERT or the UPDATE chosen by flag.
                            parameters = new SQLiteParameter[]
                            {
                            new SQLiteParameter("@date",DbType.Date),
                            new SQLiteParameter("@shiftid",DbType.Int32),
                            new SQLiteParameter("@numberofentry",DbType.Int32),
                            new SQLiteParameter("@numberofdelivery",DbType.Int32),
                            new SQLiteParameter("@transupper",DbType.Int32),
                            new SQLiteParameter("@transunder",DbType.Int32),
                            new SQLiteParameter("@transself",DbType.Int32),
                            new SQLiteParameter("@transcross",DbType.Int32),
                        new SQLiteParameter("@turneffect",DbType.String)};
                            parameters[0].Value = itemData.date;
                            parameters[1].Value = itemData.shiftid;
                            parameters[2].Value = itemData.numberofentry;
                            parameters[3].Value = itemData.numberofdelivery;
                            parameters[4].Value = itemData.transupper;
                            parameters[5].Value = itemData.transunder;
                            parameters[6].Value = itemData.transself;
                            parameters[7].Value = itemData.transcross;
                            parameters[8].Value = GetTurnEffectResult(itemData.turneffect);
                            // No stored row was found, so the merged values equal the item's own
                            // values and are inserted as a new row.
                            if (flag)
                            {
                                //第二步，不存在时执行INSERT语句
                                using (SQLiteCommand sqlCmd = new SQLiteCommand(hConn))
                                {
                                    sqlCmd.Transaction = sqlTransaction;
                                    sqlCmd.CommandText = insertSql.ToString();
                                    sqlCmd.CommandType = CommandType.Text;
                                    foreach (var item in parameters)
                                    {
                                        sqlCmd.DTxCreateParameter(item);
                                    }
                                    int count = sqlCmd.ExecuteNonQuery();
                                    sqlCmd.Parameters.Clear();
                                    if (count == 0)
                                    {
                                        sqlTransaction.Rollback();
                                        hConn.Close();
                                        boolResult = false;
                                        return boolResult;
                                    }
                                }
                            }
                            else
                            {
                                //第二步，已存在时执行UPDATE语句
                                using (SQLiteCommand sqlCmd2 = new SQLiteCommand(hConn))
                                {
                                    sqlCmd2.Transaction = sqlTransaction;
                                    sqlCmd2.CommandText = updateSql.ToString();
                                    sqlCmd2.CommandType = CommandType.Text;
                                    foreach (var item in parameters)
                                    {
                                        sqlCmd2.DTxCreateParameter(item);
                                    }
                                    // An UPDATE that touches zero rows is treated like a failed
                                    // insert and rolls back the month.
                                    int count = sqlCmd2.ExecuteNonQuery();
                                    sqlCmd2.Parameters.Clear();
                                    if (count == 0)
                                    {
                                        sqlTransaction.Rollback();
                                        hConn.Close();
                                        boolResult = false;
                                        return boolResult;
                                    }
                                }
                            }
                        }

                    }
                    // The commit happens only after every item has been written without a zero-row
                    // result or an early exit.
                    sqlTransaction.Commit();
                    hConn.Close();
                }
            }

            catch (Exception ex)
            {
                JSCommon.JSDiagnostics.LogError("SyncIntegratedDepartmentData error!" + ex.ToString());
                boolResult = false;
                return boolResult;
            }
            // This runs only after a successful commit. Its return value is ignored, and the
            // method reports true regardless.
            GetIntegratedDepartmentDataDay(dtMonth, "localhost", dtLastUpdateTime);
            return true;
        }
    }
}
