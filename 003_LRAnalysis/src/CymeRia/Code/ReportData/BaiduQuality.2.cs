/*
 * Loads one month of Baidu quality-score account rows into the local history database in three
 * phases. First it reads a maxTime value from the history file. If that value equals the resume
 * point taken from the report history, it stops early. Next it splits the span from the resume
 * point to the month's end into six-day windows, starts one thread per window with its own wait
 * handle, and blocks until every handle is set. Finally, under the global history lock and in one
 * transaction, it inserts or merges each row held in m_listBaiduQualityeAccount and records dtMin
 * in the report history. CancellationPending is polled between phases and for each row, and a
 * cancellation, exception or zero-row write makes the method return false.
 */
using Code;
using CymeRia.Code.ReportModel;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SQLite;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Data.OleDb;
using MyInvoke;
using System.Threading;
using Newtonsoft.Json;

namespace CymeRia.Code.ReportData
{
    public partial class BaiduQuality
    {
        #region 同步百度质量分账户数据
        /// <summary>
        /// 同步百度质量分账户数据
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool SyncBaiduQualityAccountData(DateTime dtMonth, BackgroundWorker worker)
        {
            bool result = true;
            var dtBegin = dtMonth;
            var dtdailyTime = DateTime.MinValue;
            // Sets the resume point. With no recorded time (null or MinValue), fetching starts at
            // dtMonth and dtdailyTime stays MinValue, which later marks every row as new.
            // Otherwise both take the recorded time.
            var hisUpdateTime = GlobalMethods.Misc.queryReportHisUpdateTime(dtMonth, ReportType.BaiduQualityAccount, TimeType.Date);
            if (hisUpdateTime != null && (DateTime)hisUpdateTime != DateTime.MinValue)
            {
                dtBegin = (DateTime)hisUpdateTime;
                dtdailyTime = (DateTime)hisUpdateTime;
            }

            // startDate is the 1st of dtMonth's month at midnight, and endDate is the 1st of the
            // following month at midnight; together they bound both the check query and the window
            // loop.
            var startDate = new DateTime(dtMonth.Year, dtMonth.Month, 01, 0, 0, 0, 0);

            var endDate = startDate.AddMonths(1);

            // dtMin stays MinValue unless the query returns a non-empty maxTime. It is both the
            // early-exit test value and the value finally written to the report history.
            var dtMin = DateTime.MinValue;//最小时间

            // The appended filter matches ustats_day1 against either the month's first day or the
            // next month's first day. The configured SELECT in front of it must supply a maxTime
            // column.
            string strSql = BaiduQualityAccountConfig.SQLStr + @" 
                             WHERE
                             (       
                             Convert(varchar(10),A.ustats_day1,120) = @StartDate
                             OR
                              Convert(varchar(10),A.ustats_day1,120) = @EndDate)";

            SQLiteParameter[] Param = {
                new SQLiteParameter("@StartDate", DbType.Date),
                new SQLiteParameter("@EndDate", DbType.Date)
                };
            Param[0].Value = startDate;
            Param[1].Value = endDate;

            try
            {
                // This read opens the password-protected history file, whereas the write phase
                // opens Global.GetHistoryFile() without a password.
                using (SQLiteConnection conn = new SQLiteConnection(Global.ConnectionString(PublicClass.historyfile, PublicClass.historyfilepwd)))
                {
                    conn.Open();

                    // Checked once the connection is open, so a cancellation requested before any
                    // query returns false without reading.
                    if (worker.CancellationPending)
                    {
                        conn.Close();
                        result = false;
                        return result;
                    }

                    using (SQLiteCommand command = new SQLiteCommand(conn))
                    {
                        // The configured data-source command runs on this same connection ahead of
                        // the query, and its result is discarded.
                        command.CommandText = DefaultLanguageConfig.Default.DataSourceCommand;
                        command.ExecuteNonQuery();
                        command.CommandText = strSql;
                        command.CommandType = CommandType.Text;
                        foreach (var item in Param)
                        {
                            command.Parameters.Add(item);
                        }
                        using (SQLiteDataReader dataReader = (SQLiteDataReader)command.ExecuteReader())
                        {
                            // Only the first row is read. A missing row or an empty maxTime leaves
                            // dtMin at MinValue.
                            if (dataReader.Read())
                            {
                                if (dataReader["maxTime"] != null && dataReader["maxTime"].ToString().Length > 0)
                                {
                                    dtMin = DataTypeHelper.GetDateTimeFromObject(dataReader["maxTime"].ToString());
                                }
                            }
                            dataReader.Close();
                        }
                    }
                    // When the stored maxTime equals the resume point, nothing is fetched and
                    // success is returned without touching the report history. For example, a
                    // recorded time and a maxTime both at the 15th 00:00 end here.
                    if (dtMin == dtBegin)
                    {
                        conn.Close();
                        result = true;
                        return result;
                    }
                    if (worker.CancellationPending)
                    {
                        conn.Close();
                        result = false;
                        return result;
                    }
                    conn.Close();
                }
            }
            catch (Exception EX)
            {
                // Any failure in this check phase is shown in a message box and ends the sync with
                // false before any thread starts.
                MessageForm.ShowMsgInformation("查询最后一天数据说明：" + EX.ToString());
                result = false;
                return result;
            }

            // Each window covers its start day plus dayStep more days and ends at 23:59:59 of the
            // last one.
            var dayStep = 5;

            // The shared list is replaced before the threads start, and this method iterates it
            // only after WaitAll returns.
            m_listBaiduQualityeAccount = new List<BaiduQualityAccount>();

            List<EventWaitHandle> eventCount = new List<EventWaitHandle>();

            var receiveBeginDate = dtBegin;

            // In a 31-day month resuming at the 1st 00:00, the windows are the 1st–6th, 7th–12th,
            // 13th–18th, 19th–24th and 25th–30th. The sixth starts on the 31st and its end is
            // clamped to endDate; the next start is then endDate plus one second, which ends the
            // loop.
            while (receiveBeginDate < endDate)
            {
                //每隔5天启动一个线程同步数据
                var stepDate = receiveBeginDate.AddDays(dayStep);

                // Truncating stepDate to midnight, adding a day and subtracting a second gives the
                // last second of stepDate's day. A resume point with a time of day therefore still
                // ends its window on a whole-day boundary.
                var receiveEndDate = new DateTime(stepDate.Year, stepDate.Month, stepDate.Day, 0, 0, 0).AddDays(1).AddSeconds(-1);

                // Clamping stops the final window at the next month's first instant.
                if (receiveEndDate > endDate)
                {
                    receiveEndDate = endDate;
                }

                // Each window gets its own unsignalled ManualResetEvent, and the collected handles
                // are what WaitAll blocks on.
                var receiveHandle = new ManualResetEvent(false);

                eventCount.Add(receiveHandle);

                var task = new Thread(new ParameterizedThreadStart(ThreadGetBaiduQualityAccount));
                // The bounds, the worker and the handle travel as one Tuple because
                // ParameterizedThreadStart passes a single object.
                task.Start(new Tuple<DateTime, DateTime, BackgroundWorker, EventWaitHandle>(receiveBeginDate, receiveEndDate, worker, receiveHandle));

                // Starting one second after the previous end makes windows meet without overlap.
                // For example, an end of the 6th 23:59:59 gives a next start of the 7th 00:00:00.
                receiveBeginDate = receiveEndDate.AddSeconds(1);//每次开始时间往后增加1s
            }

            var allDone = eventCount.ToArray();

            // Blocks the calling thread until every window's handle is set.
            WaitHandle.WaitAll(allDone);

            // Cancellation is checked only after all threads finish. A cancel during fetching
            // still waits for them, then returns false before anything is written.
            if (worker.CancellationPending)
            {
                result = false;
                return result;
            }

            // Reads the stored totals for one day and user_Json, the same pair the update
            // statement keys on.
            string sqlExist = @" SELECT
	uv,
	pv,
	ip,
	newuv,
	olduv,
	irate,
	trust,
	avgpv,
	anewuv,
	aolduv,
	aavgtime,
	aiip,
	allpv,
	alluv
from BaiduQualityAccountInfo a
where a.ustats_day1=@ustats_day1
and a.user_Json=@user_Json
";

            string sqlNewAdd = @"INSERT INTO BaiduQualityAccountInfo (
ustats_day1,
uv,
pv,
ip,
newuv,
olduv,
irate,
trust,
avgpv,
anewuv,
aolduv,
aavgtime,
aiip,
allpv,
alluv,
user_Json
)
VALUES
	(
	@ustats_day1,
	@uv,
	@pv,
	@ip,
	@newuv,
	@olduv,
	@irate,
	@trust,
	@avgpv,
	@anewuv,
	@aolduv,
	@aavgtime,
	@aiip,
	@allpv,
	@alluv,
	@user_Json
	)";


            string sqlUpdate = @"UPDATE BaiduQualityAccountInfo
SET uv = @uv,
 pv = @pv,
 ip = @ip,
 newuv = @newuv,
 olduv = @olduv,
 irate = @irate,
 trust = @trust,
 avgpv = @avgpv,
 anewuv = @anewuv,
 aolduv = @aolduv,
 aavgtime = @aavgtime,
 aiip = @aiip,
 allpv = @allpv,
 alluv = @alluv
 where ustats_day1=@ustats_day1
 and user_Json=@user_Json
";

            try
            {
                try
                {
                    // The lock covers the whole write phase. It is released in the outer finally,
                    // which also runs on every early return inside, including cancellation and
                    // zero-row failures.
                    Global.EnterHistoryLock();

                    string historyFile = Global.GetHistoryFile();

                    using (SQLiteConnection conn = new SQLiteConnection(Global.ConnectionString(historyFile)))
                    {
                        conn.Open();

                        SQLiteTransaction transaction;

                        using (SQLiteCommand cmd = new SQLiteCommand(conn))
                        {
                            // WAL mode is set before BeginTransaction because SQLite does not
                            // switch journal mode inside an open transaction.
                            cmd.CommandText = @"PRAGMA journal_mode=WAL;";

                            cmd.ExecuteNonQuery();
                        }
                        // One transaction covers every row, so a cancellation or a failed write
                        // rolls back all rows written so far.
                        transaction = conn.BeginTransaction();

                        foreach (var aitem in m_listBaiduQualityeAccount)
                        {
                            // Stays true, meaning insert, unless a stored row is found for the
                            // same day and user_Json.
                            var isBaiduQualityAccount = true;
                            if (worker.CancellationPending)
                            {
                                transaction.Rollback();
                                conn.Close();
                                result = false;
                                return result;
                            }

                            // A row is new when there is no recorded time or its day is more than
                            // one day past that time. With a recorded time of the 10th 00:00, a
                            // row for the 11th is looked up, while one for the 12th is inserted
                            // directly.
                            var isNewDay = (DateTime.MinValue == dtdailyTime) || (dtdailyTime.AddDays(1) < aitem.Ustats_Day1);

                            if (!isNewDay)
                            {
                                SQLiteParameter[] ExistParam = {
                                    new SQLiteParameter("@ustats_day1",DbType.Date),
                                    new SQLiteParameter("@user_Json",DbType.String)
                                    };

                                ExistParam[0].Value = aitem.Ustats_Day1;
                                ExistParam[1].Value = aitem.User_Json;

                                using (SQLiteCommand command = new SQLiteCommand(conn))
                                {
                                    command.Transaction = transaction;

                                    command.CommandText = sqlExist;

                                    command.CommandType = CommandType.Text;

                                    foreach (var item in ExistParam)
                                    {
                                        command.Parameters.Add(item);
                                    }

                                    using (SQLiteDataReader dataReader = (SQLiteDataReader)(command.ExecuteReader()))
                                    {
                                        // A stored row means this day was saved before. Its totals
                                        // are added to the fetched values, and the sum is written
                                        // back with the update statement.
                                        if (dataReader.Read())
                                        {
                                            isBaiduQualityAccount = false;

                                            // A NULL or unparsable column contributes 0, because
                                            // TryParse sets its out value to 0 on failure. Only
                                            // alluv is parsed as an int.
                                            var uv = 0m;
                                            decimal.TryParse(dataReader["uv"].ToString(), out uv);
                                            var pv = 0m;
                                            decimal.TryParse(dataReader["pv"].ToString(), out pv);
                                            var ip = 0m;
                                            decimal.TryParse(dataReader["ip"].ToString(), out ip);
                                            var newuv = 0m;
                                            decimal.TryParse(dataReader["newuv"].ToString(), out newuv);
                                            var olduv = 0m;
                                            decimal.TryParse(dataReader["olduv"].ToString(), out olduv);
                                            var irate = 0m;
                                            decimal.TryParse(dataReader["irate"].ToString(), out irate);
                                            var trust = 0m;
                                            decimal.TryParse(dataReader["trust"].ToString(), out trust);
                                            var avgpv = 0m;
                                            decimal.TryParse(dataReader["avgpv"].ToString(), out avgpv);
                                            var anewuv = 0m;
                                            decimal.TryParse(dataReader["anewuv"].ToString(), out anewuv);
                                            var aolduv = 0m;
                                            decimal.TryParse(dataReader["aolduv"].ToString(), out aolduv);
                                            var aavgtime = 0m;
                                            decimal.TryParse(dataReader["aavgtime"].ToString(), out aavgtime);
                                            var aiip = 0m;
                                            decimal.TryParse(dataReader["aiip"].ToString(), out aiip);
                                            var allpv = 0m;
                                            decimal.TryParse(dataReader["allpv"].ToString(), out allpv);
                                            var alluv = 0;
                                            int.TryParse(dataReader["alluv"].ToString(), out alluv);

                                            // The merge is plain addition for every column, ratios
                                            // and averages such as irate and aavgtime included.
                                            aitem.Uv = aitem.Uv + uv;
                                            aitem.Pv = aitem.Pv + pv;
                                            aitem.Ip = aitem.Ip + ip;
                                            aitem.Newuv = aitem.Newuv + newuv;
                                            aitem.Olduv = aitem.Olduv + olduv;
                                            aitem.Irate = aitem.Irate + irate;
                                            aitem.Trust = aitem.Trust + trust;
                                            aitem.Avgpv = aitem.Avgpv + avgpv;
                                            aitem.Anewuv = aitem.Anewuv + anewuv;
                                            aitem.Aolduv = aitem.Aolduv + aolduv;
                                            aitem.Aavgtime = aitem.Aavgtime + aavgtime;
                                            aitem.Aiip = aitem.Aiip + aiip;
                                            aitem.Allpv = aitem.Allpv + allpv;
                                            aitem.Alluv = aitem.Alluv + alluv;
                                        }
                                        dataReader.Close();
                                    }
                                }
                            }

                            // Built from the possibly merged item, so insert and update receive
                            // the same values.
                            SQLiteParameter[] HistoryParam = {
                                new SQLiteParameter("@ustats_day1", aitem.Ustats_Day1),
                                new SQLiteParameter("@uv", aitem.Uv),
                                new SQLiteParameter("@pv", aitem.Pv),
                                new SQLiteParameter("@ip", aitem.Ip),
                                new SQLiteParameter("@newuv", aitem.Newuv),
                                new SQLiteParameter("@olduv", aitem.Olduv),
                                new SQLiteParameter("@irate", aitem.Irate),
                                new SQLiteParameter("@trust", aitem.Trust),
                                new SQLiteParameter("@avgpv", aitem.Avgpv),
                                new SQLiteParameter("@anewuv", aitem.Anewuv),
                                new SQLiteParameter("@aolduv", aitem.Aolduv),
                                new SQLiteParameter("@aavgtime", aitem.Aavgtime),
                                new SQLiteParameter("@aiip", aitem.Aiip),
                                new SQLiteParameter("@allpv", aitem.Allpv),
                                new SQLiteParameter("@alluv", aitem.Alluv),
                                new SQLiteParameter("@user_Json", aitem.User_Json)
                                };

                            using (SQLiteCommand command = new SQLiteCommand(conn))
                            {
                                command.Transaction = transaction;

                                //无记录则插入新纪录，有记录则更新累加后的数据
                                command.CommandText = isBaiduQualityAccount ? sqlNewAdd : sqlUpdate;

                                command.CommandType = CommandType.Text;

                                foreach (var item in HistoryParam)
                                {
                                    command.Parameters.Add(item);
                                }

                                var iResult = command.ExecuteNonQuery();

                                command.Parameters.Clear();

                                // An insert or update that affects no row rolls back the whole
                                // batch and returns false.
                                if (iResult == 0)
                                {
                                    transaction.Rollback();
                                    conn.Close();
                                    result = false;
                                    return result;
                                }
                            }
                        }

                        // Commit is reached only after every row has been written.
                        transaction.Commit();
                        conn.Close();
                    }
                }
                catch (Exception EX)
                {
                    // A write failure is shown in a message box and returns false. The report
                    // history is left unchanged because updateReportHis is not reached.
                    MessageForm.ShowMsgInformation("数据读写说明：" + EX.ToString());
                    result = false;
                    return result;
                }
            }
            finally
            {
                Global.ExitHistoryLock();
            }

            // Records dtMin, the maxTime read before fetching, not the latest day just saved. With
            // no maxTime, this is MinValue.
            GlobalMethods.Misc.updateReportHis(dtMonth, "百度质量分账户表", dtMin);

            result = true;
            return result;
        }
        #endregion
    }
}
