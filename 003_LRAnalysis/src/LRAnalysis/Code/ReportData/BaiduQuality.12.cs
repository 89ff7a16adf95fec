/*
 * Builds the operator-level first-sheet rows of the Baidu signalling poor-quality cell report for
 * one month and saves them into the report database. The method first checks the history database
 * and may return early. Otherwise it splits the rest of the month into day ranges and starts one
 * thread per range. It then waits for every thread's event and, under a shared save lock and in
 * one transaction, writes each collected row. A row is inserted when it is new, or added onto the
 * existing row with the same date and operator and updated. Cancellation through the
 * BackgroundWorker, any exception, or a write that affects zero rows makes the method return
 * false.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SQLite;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using LRAnalysis.Code.ReportModel.ReportData;
using LRAnalysis.Code.ReportModel;
using LRAnalysis.Code.DataModel;
using LRAnalysis.Code.Forms;
using LRAnalysis.Code.ReportModel.BasicInfo;
using LRAnalysis.Code.DbModel;

namespace LRAnalysis.Code.ReportData
{
    public partial class BaiduQuality
    {
        /// <summary>
        /// 运营商质差小区指标报表一级指标
        /// </summary>
        public bool SyncBaiduQualityOperatorFirstData(DateTime dtMonth,BackgroundWorker worker)
        {
            // The result is true when the month was already current or every row was written and
            // committed, and false on cancellation, an exception, or an insert or update that
            // changed no row.
            bool bResult = true;
            // 开始日期
            DateTime dtBeginDate = dtMonth;
            // 数据中最大日期
            DateTime dtMaxDate = DateTime.MinValue;
            // MaxDate gives the latest date already saved for this report in the month. When there
            // is one, reading resumes from that date and dtMaxDate keeps it for the
            // insert-or-merge choice below; with none, reading starts at dtMonth and dtMaxDate
            // stays MinValue, so every row is inserted directly.
            object oEndDate = LraReportBll.MaxDate(dtMonth, ReportType.BaiduQualityOperatorFirst, TimeType.Date);
            if (oEndDate != null && (DateTime)oEndDate != DateTime.MinValue)
            {
                dtBeginDate = (DateTime)oEndDate;
                dtMaxDate = (DateTime)oEndDate;
            }
            // 取得日期 开始时间
            DateTime dtTempDate = new DateTime(dtMonth.Year, dtMonth.Month, 1, 0, 0, 0, 0);
            // 结束日期
            DateTime dtEndDate = dtTempDate.AddMonths(1);
            // 数据中已有日期
            DateTime dtBdate = DateTime.MinValue;
            // Both bounds are strict, so a row dated exactly on the month's first day is not
            // matched. With no ORDER BY, limit 1 returns whichever matching row SQLite yields
            // first, not necessarily the earliest.
            string cmdText = "select l.date from BaiduQualityOperatorFirst l where l.date>@bdate and l.date<@edate limit 1";
            SQLiteParameter[] parameters = new SQLiteParameter[]{
                new SQLiteParameter("@bdate", dbType: System.Data.DbType.Date),
                new SQLiteParameter("@edate", dbType: System.Data.DbType.Date)
            };
            parameters[0].Value = dtTempDate;
            parameters[1].Value = dtEndDate;
            try
            {
                // The history file is opened with its password; this connection is used only for
                // the existence check and is closed before any thread starts.
                using (SQLiteConnection cnnLite = new SQLiteConnection(PublicClass.GetConnectionString(PublicClass.historyfile, PublicClass.historyfilepwd)))
                {
                    LraReportBll.OpenSqLite(cnnLite);
                    // Cancellation is checked right after opening, so a cancelled run returns
                    // false before any query runs.
                    if (worker != null && worker.CancellationPending)
                    {
                        LraReportBll.CloseSqLite(cnnLite);
                        bResult = false;
                        return bResult;
                    }
                    using (SQLiteCommand cnnCommand = new SQLiteCommand(cnnLite))
                    {
                        cnnCommand.CommandText = "pragma cache_size = 800000";
                        LraReportBll.SetExecSqlCommand(cnnCommand);
                        cnnCommand.CommandText = cmdText;
                        cnnCommand.CommandType = System.Data.CommandType.Text;
                        foreach (System.Data.SQLite.SQLiteParameter parameter in parameters)
                        {
                            cnnCommand.Parameters.Add(parameter);
                        }
                        SQLiteDataReader dataReader = (SQLiteDataReader)cnnCommand.ExecuteReader();
                        using (dataReader)
                        {
                            if (dataReader.Read())
                            {
                                // The date is parsed only when StringHelper.ToInt turns its text
                                // into a positive number; otherwise dtBdate stays MinValue and the
                                // check below cannot match a real begin date.
                                if (dataReader["date"] != null && StringHelper.ToInt(dataReader["date"].ToString()) > 0)
                                {
                                    dtBdate = StringHelper.ToDate(dataReader["date"].ToString());
                                }
                            }
                            dataReader.Close();
                        }
                    }
                    // A found date equal to the begin date counts as already synced. The method
                    // returns true without starting threads, writing rows or calling BoolLog.
                    if (dtBdate == dtBeginDate)
                    {
                        LraReportBll.CloseSqLite(cnnLite);
                        bResult = true;
                        return bResult;
                    }
                    if (worker != null && worker.CancellationPending)
                    {
                        LraReportBll.CloseSqLite(cnnLite);
                        bResult = false;
                        return bResult;
                    }
                    LraReportBll.CloseSqLite(cnnLite);
                }
            }
            catch (Exception ex)
            {
                // A failure while opening or querying the history file is logged with the full
                // exception, and the month is reported as not synced.
                FormAnalysisParent.Instance.WriteLog("保存百度信令质差小区指标运营商第一个sheet时创建连接异常：" + ex.ToString());
                bResult = false;
                return bResult;
            }
            // 设定 每个线程取得的天数
            int lDayValue = 10;
            // The shared list is replaced before any thread starts and is read only after WaitAll
            // returns. The save loop below walks whatever rows the threads left in it.
            m_listBaiduQualityOperatorFirst = new List<BaiduQualityOperatorFirst>();
            List<EventWaitHandle> listEvent = new List<EventWaitHandle>();
            // Each pass makes one range, from dtBeginDate to the end of the day lDayValue days
            // later. Example for March: Mar 1 00:00 to Mar 11 23:59:59, then Mar 12 00:00 to Mar
            // 22 23:59:59, then Mar 23 00:00 to the cap of Apr 1 00:00, which gives three threads.
            while (dtBeginDate < dtEndDate)
            {
                DateTime tempDate = dtBeginDate.AddDays(lDayValue);
                // The time of day is dropped, then one day is added and one second taken away. The
                // range therefore ends at 23:59:59 on the target day, whatever time dtBeginDate
                // carried.
                DateTime tempEndDate = new DateTime(tempDate.Year, tempDate.Month, tempDate.Day, 0, 0, 0);
                tempEndDate = tempEndDate.AddDays(1);
                tempEndDate = tempEndDate.AddSeconds(-1);
                // The last range is clipped to the first instant of the next month, so no thread
                // reads past the month.
                if (tempEndDate > dtEndDate)
                {
                    tempEndDate = dtEndDate;
                }
                // Each range gets its own unsignalled event, passed to its thread in the tuple
                // together with the range bounds and the worker.
                System.Threading.ManualResetEvent sql_mrEvent = new ManualResetEvent(false);
                listEvent.Add(sql_mrEvent);
                Tuple <DateTime, DateTime,BackgroundWorker,EventWaitHandle> tpGetData = new Tuple<DateTime ,DateTime,BackgroundWorker,EventWaitHandle>(dtBeginDate, tempEndDate,worker,sql_mrEvent);
                Thread threadGetBaiduQualityOperatorFirst = new Thread(ThreadGetBaiduQualityOperatorFirstData);
                threadGetBaiduQualityOperatorFirst.Start(tpGetData);
                // The next range begins one second after this one ends, which is midnight of the
                // following day. After the capped range this is past dtEndDate, so the loop stops.
                dtBeginDate = tempEndDate.AddSeconds(1);
            }
            // This blocks until every range's event is set. WaitHandle.WaitAll accepts at most 64
            // handles and, with more than one handle, cannot be called on an STA thread, so this
            // method must run off the UI thread.
            WaitHandle.WaitAll(listEvent.ToArray());
            // A cancellation seen after the reads finish returns before the save lock is taken, so
            // nothing is written.
            if (worker != null && worker.CancellationPending)
            {
                bResult = false;
                return bResult;
            }
            // The save lock is entered before the report file is opened. The finally below
            // releases it on every exit path, including the early returns inside the loop and the
            // catch.
            LraReportBll.EnterSaveLock();
            try
            {
                try
                {
                    string strReportFile = PublicClass.GetReportFile();
                    StringBuilder cmdOldText = new StringBuilder();
                    StringBuilder cmdInsertText = new StringBuilder();
                    StringBuilder strUpdateText = new StringBuilder();
                    cmdOldText.Append(PublicClass.SelQualityCellOperatorFirstInfo);
                    cmdInsertText.Append(PublicClass.AddQualityCellOperatorFirstInfo);
                    strUpdateText.Append(PublicClass.UpdQualityCellOperatorFirstInfo);
                    // Rows go to the report file from PublicClass.GetReportFile, not to the
                    // history file that was read above.
                    using (SQLiteConnection cnnLite = new SQLiteConnection(PublicClass.GetConnectionString(strReportFile)))
                    {
                        LraReportBll.OpenSqLite(cnnLite);
                        using (SQLiteCommand cnnCommand = new SQLiteCommand(cnnLite))
                        {
                            cnnCommand.CommandText = "pragma cache_size = 800000";
                            LraReportBll.SetExecSqlCommand(cnnCommand);
                        }
                        // All rows share one transaction, so a cancellation or a zero-row write
                        // for any item rolls back every row written earlier in this call.
                        System.Data.SQLite.SQLiteTransaction trans = cnnLite.BeginTransaction();
                        foreach (BaiduQualityOperatorFirst bqof in m_listBaiduQualityOperatorFirst)
                        {
                            // bSuccess stays true unless an existing row for the same date and
                            // operator is found; false then selects the update branch instead of
                            // the insert.
                            bool bSuccess = true;
                            // Cancellation is checked before each row, so a cancelled save leaves
                            // the report file as it was before this call.
                            if (worker != null && worker.CancellationPending)
                            {
                                trans.Rollback();
                                LraReportBll.CloseSqLite(cnnLite);
                                bResult = false;
                                return bResult;
                            }
                            // 不存在任何数据时，插入数据
                            if (dtMaxDate == DateTime.MinValue || dtMaxDate.AddDays(1) < bqof.AddDate)
                            {
                                // This branch is taken when nothing was saved before, or when the
                                // row's date is more than one day after dtMaxDate. With dtMaxDate
                                // on Mar 10, a Mar 12 row is inserted directly, while a Mar 11 row
                                // fails the strict check and goes through the lookup.
                                using (SQLiteCommand commandInsert = new SQLiteCommand(cnnLite))
                                {
                                    LraReportBll.SetCommandTransaction(commandInsert, trans);
                                    commandInsert.CommandText = cmdInsertText.ToString();
                                    commandInsert.CommandType = System.Data.CommandType.Text;
                                    commandInsert.Parameters.Add(new SQLiteParameter("@FiledAddDate", bqof.AddDate));
                                    commandInsert.Parameters.Add(new SQLiteParameter("@FiledBridgeSum", bqof.BridgeSum));
                                    commandInsert.Parameters.Add(new SQLiteParameter("@FiledEventCount", bqof.EventCount));
                                    commandInsert.Parameters.Add(new SQLiteParameter("@FiledWGCDF", bqof.WGCDF));
                                    commandInsert.Parameters.Add(new SQLiteParameter("@FiledWGS_clock_SA", bqof.WGS_clock_SA));
                                    commandInsert.Parameters.Add(new SQLiteParameter("@FiledWGS_TA", bqof.WGS_TA));
                                    commandInsert.Parameters.Add(new SQLiteParameter("@FiledWGC_clock_SA", bqof.WGC_clock_SA));
                                    commandInsert.Parameters.Add(new SQLiteParameter("@FiledWGS_clock_WGC_clock", bqof.WGS_clock_WGC_clock));
                                    commandInsert.Parameters.Add(new SQLiteParameter("@FiledWGS_TA_SA", bqof.WGS_TA_SA));
                                    commandInsert.Parameters.Add(new SQLiteParameter("@FiledWGC_TA_SA", bqof.WGC_TA_SA));
                                    commandInsert.Parameters.Add(new SQLiteParameter("@FiledClock_SA", bqof.Clock_SA));
                                    commandInsert.Parameters.Add(new SQLiteParameter("@FiledTA_SA", bqof.TA_SA));
                                    commandInsert.Parameters.Add(new SQLiteParameter("@FiledClock_TA", bqof.Clock_TA));
                                    commandInsert.Parameters.Add(new SQLiteParameter("@FiledClock_WGC_clock", bqof.Clock_WGC_clock));
                                    commandInsert.Parameters.Add(new SQLiteParameter("@FiledInt01", bqof.FiledInt01));
                                    commandInsert.Parameters.Add(new SQLiteParameter("@FiledOperator", bqof.Operator));
                                    // An insert that affects no row is treated as failure, and the
                                    // whole transaction is rolled back.
                                    int iInsertCount = commandInsert.ExecuteNonQuery();
                                    commandInsert.Parameters.Clear();
                                    if (iInsertCount == 0)
                                    {
                                        trans.Rollback();
                                        LraReportBll.CloseSqLite(cnnLite);
                                        bResult = false;
                                        return bResult;
                                    }
                                }
                            }
                            // 已存在数据时 累加后更新数据
                            else
                            {
                                // The existing row is looked up by both date and operator, so rows
                                // for different operators on the same day are kept and summed
                                // separately.
                                SQLiteParameter[] oldParameters = new SQLiteParameter[]{
                                        new SQLiteParameter("@FiledAddDate", dbType: System.Data.DbType.Date),
                                        new SQLiteParameter("@FiledOperator", dbType: System.Data.DbType.String)
                                    };
                                oldParameters[0].Value = bqof.AddDate;
                                oldParameters[1].Value = bqof.Operator;
                                using (SQLiteCommand commandOld = new SQLiteCommand(cnnLite))
                                {
                                    LraReportBll.SetCommandTransaction(commandOld, trans);
                                    commandOld.CommandText = cmdOldText.ToString();
                                    commandOld.CommandType = System.Data.CommandType.Text;
                                    foreach (System.Data.SQLite.SQLiteParameter parameter in oldParameters)
                                    {
                                        commandOld.Parameters.Add(parameter);
                                    }
                                    SQLiteDataReader oldDataReader = (SQLiteDataReader)commandOld.ExecuteReader();
                                    using (oldDataReader)
                                    {
                                        if (oldDataReader.Read())
                                        {
                                            decimal mdBridgeSum;
                                            decimal mdEventCount;
                                            decimal mdWGCDF;
                                            decimal mdWGS_clock_SA;
                                            decimal mdWGS_TA;
                                            decimal mdWGC_clock_SA;
                                            decimal mdWGS_clock_WGC_clock;
                                            decimal mdWGS_TA_SA;
                                            decimal mdWGC_TA_SA;
                                            decimal mdClock_SA;
                                            decimal mdTA_SA;
                                            decimal mdClock_TA;
                                            decimal mdClock_WGC_clock;
                                            int miFiledInt01;
                                            // A matching row was found, so its values are merged
                                            // into this item and the item is later written with
                                            // the update.
                                            bSuccess = false;
                                            // TryParse leaves 0 when it fails, so a NULL column
                                            // (whose ToString is empty) or an unparseable value
                                            // adds nothing. Each sum is stored back into the list
                                            // item itself; e.g. a stored BridgeSum of 5 and a new
                                            // 3 write 8.
                                            decimal.TryParse(oldDataReader["BridgeSum"].ToString(), out mdBridgeSum);
                                            bqof.BridgeSum = bqof.BridgeSum + mdBridgeSum;
                                            decimal.TryParse(oldDataReader["EventCount"].ToString(), out mdEventCount);
                                            bqof.EventCount = bqof.EventCount + mdEventCount;
                                            decimal.TryParse(oldDataReader["WGCDF"].ToString(), out mdWGCDF);
                                            bqof.WGCDF = bqof.WGCDF + mdWGCDF;
                                            decimal.TryParse(oldDataReader["WGS_clock_SA"].ToString(), out mdWGS_clock_SA);
                                            bqof.WGS_clock_SA = bqof.WGS_clock_SA + mdWGS_clock_SA;
                                            decimal.TryParse(oldDataReader["WGS_TA"].ToString(), out mdWGS_TA);
                                            bqof.WGS_TA = bqof.WGS_TA + mdWGS_TA;
                                            decimal.TryParse(oldDataReader["WGC_clock_SA"].ToString(), out mdWGC_clock_SA);
                                            bqof.WGC_clock_SA = bqof.WGC_clock_SA + mdWGC_clock_SA;
                                            decimal.TryParse(oldDataReader["WGS_clock_WGC_clock"].ToString(), out mdWGS_clock_WGC_clock);
                                            bqof.WGS_clock_WGC_clock = bqof.WGS_clock_WGC_clock + mdWGS_clock_WGC_clock;
                                            decimal.TryParse(oldDataReader["WGS_TA_SA"].ToString(), out mdWGS_TA_SA);
                                            bqof.WGS_TA_SA = bqof.WGS_TA_SA + mdWGS_TA_SA;
                                            decimal.TryParse(oldDataReader["WGC_TA_SA"].ToString(), out mdWGC_TA_SA);
                                            bqof.WGC_TA_SA = bqof.WGC_TA_SA + mdWGC_TA_SA;
                                            decimal.TryParse(oldDataReader["clock_SA"].ToString(), out mdClock_SA);
                                            bqof.Clock_SA = bqof.Clock_SA + mdClock_SA;
                                            decimal.TryParse(oldDataReader["TA_SA"].ToString(), out mdTA_SA);
                                            bqof.TA_SA = bqof.TA_SA + mdTA_SA;
                                            decimal.TryParse(oldDataReader["clock_TA"].ToString(), out mdClock_TA);
                                            bqof.Clock_TA = bqof.Clock_TA + mdClock_TA;
                                            decimal.TryParse(oldDataReader["clock_WGC_clock"].ToString(), out mdClock_WGC_clock);
                                            bqof.Clock_WGC_clock = bqof.Clock_WGC_clock + mdClock_WGC_clock;
                                            // FiledInt01 is read as an int rather than a decimal,
                                            // with the same zero-on-failure rule.
                                            int.TryParse(oldDataReader["FiledInt01"].ToString(), out miFiledInt01);
                                            bqof.FiledInt01 = bqof.FiledInt01 + miFiledInt01;
                                        }
                                        oldDataReader.Close();
                                    }
                                }
                                // 不存在旧数据时 插入数据
                                if (bSuccess)
                                {
                                    // No row for this date and operator was found, so the item is
                                    // inserted with its own values, as in the direct-insert
                                    // branch.
                                    using (SQLiteCommand commandInsert = new SQLiteCommand(cnnLite))
                                    {
                                        LraReportBll.SetCommandTransaction(commandInsert, trans);
                                        commandInsert.CommandText = cmdInsertText.ToString();
                                        commandInsert.CommandType = System.Data.CommandType.Text;
                                        commandInsert.Parameters.Add(new SQLiteParameter("@FiledAddDate", bqof.AddDate));
                                        commandInsert.Parameters.Add(new SQLiteParameter("@FiledBridgeSum", bqof.BridgeSum));
                                        commandInsert.Parameters.Add(new SQLiteParameter("@FiledEventCount", bqof.EventCount));
                                        commandInsert.Parameters.Add(new SQLiteParameter("@FiledWGCDF", bqof.WGCDF));
                                        commandInsert.Parameters.Add(new SQLiteParameter("@FiledWGS_clock_SA", bqof.WGS_clock_SA));
                                        commandInsert.Parameters.Add(new SQLiteParameter("@FiledWGS_TA", bqof.WGS_TA));
                                        commandInsert.Parameters.Add(new SQLiteParameter("@FiledWGC_clock_SA", bqof.WGC_clock_SA));
                                        commandInsert.Parameters.Add(new SQLiteParameter("@FiledWGS_clock_WGC_clock", bqof.WGS_clock_WGC_clock));
                                        commandInsert.Parameters.Add(new SQLiteParameter("@FiledWGS_TA_SA", bqof.WGS_TA_SA));
                                        commandInsert.Parameters.Add(new SQLiteParameter("@FiledWGC_TA_SA", bqof.WGC_TA_SA));
                                        commandInsert.Parameters.Add(new SQLiteParameter("@FiledClock_SA", bqof.Clock_SA));
                                        commandInsert.Parameters.Add(new SQLiteParameter("@FiledTA_SA", bqof.TA_SA));
                                        commandInsert.Parameters.Add(new SQLiteParameter("@FiledClock_TA", bqof.Clock_TA));
                                        commandInsert.Parameters.Add(new SQLiteParameter("@FiledClock_WGC_clock", bqof.Clock_WGC_clock));
                                        commandInsert.Parameters.Add(new SQLiteParameter("@FiledInt01", bqof.FiledInt01));
                                        commandInsert.Parameters.Add(new SQLiteParameter("@FiledOperator", bqof.Operator));
                                        int iInsertCount = commandInsert.ExecuteNonQuery();
                                        commandInsert.Parameters.Clear();
                                        if (iInsertCount == 0)
                                        {
                                            trans.Rollback();
                                            LraReportBll.CloseSqLite(cnnLite);
                                            bResult = false;
                                            return bResult;
                                        }
                                    }
                                }
                                // 存在旧数据时 更新数据
                                else
                                {
                                    // The update receives the same sixteen parameters as the
                                    // insert, holding the merged totals in place of the item's
                                    // original values.
                                    using (SQLiteCommand commandUpdate = new SQLiteCommand(cnnLite))
                                    {
                                        LraReportBll.SetCommandTransaction(commandUpdate, trans);
                                        commandUpdate.CommandText = strUpdateText.ToString();
                                        commandUpdate.CommandType = System.Data.CommandType.Text;
                                        commandUpdate.Parameters.Add(new SQLiteParameter("@FiledAddDate", bqof.AddDate));
                                        commandUpdate.Parameters.Add(new SQLiteParameter("@FiledBridgeSum", bqof.BridgeSum));
                                        commandUpdate.Parameters.Add(new SQLiteParameter("@FiledEventCount", bqof.EventCount));
                                        commandUpdate.Parameters.Add(new SQLiteParameter("@FiledWGCDF", bqof.WGCDF));
                                        commandUpdate.Parameters.Add(new SQLiteParameter("@FiledWGS_clock_SA", bqof.WGS_clock_SA));
                                        commandUpdate.Parameters.Add(new SQLiteParameter("@FiledWGS_TA", bqof.WGS_TA));
                                        commandUpdate.Parameters.Add(new SQLiteParameter("@FiledWGC_clock_SA", bqof.WGC_clock_SA));
                                        commandUpdate.Parameters.Add(new SQLiteParameter("@FiledWGS_clock_WGC_clock", bqof.WGS_clock_WGC_clock));
                                        commandUpdate.Parameters.Add(new SQLiteParameter("@FiledWGS_TA_SA", bqof.WGS_TA_SA));
                                        commandUpdate.Parameters.Add(new SQLiteParameter("@FiledWGC_TA_SA", bqof.WGC_TA_SA));
                                        commandUpdate.Parameters.Add(new SQLiteParameter("@FiledClock_SA", bqof.Clock_SA));
                                        commandUpdate.Parameters.Add(new SQLiteParameter("@FiledTA_SA", bqof.TA_SA));
                                        commandUpdate.Parameters.Add(new SQLiteParameter("@FiledClock_TA", bqof.Clock_TA));
                                        commandUpdate.Parameters.Add(new SQLiteParameter("@FiledClock_WGC_clock", bqof.Clock_WGC_clock));
                                        commandUpdate.Parameters.Add(new SQLiteParameter("@FiledInt01", bqof.FiledInt01));
                                        commandUpdate.Parameters.Add(new SQLiteParameter("@FiledOperator", bqof.Operator));
                                        int iUpdateCount = commandUpdate.ExecuteNonQuery();
                                        commandUpdate.Parameters.Clear();
                                        // An update that matched no row is treated as failure, and
                                        // every earlier write in this call is rolled back.
                                        if (iUpdateCount == 0)
                                        {
                                            trans.Rollback();
                                            LraReportBll.CloseSqLite(cnnLite);
                                            bResult = false;
                                            return bResult;
                                        }
                                    }
                                }
                            }
                        }
                        // The commit happens only after every item has been inserted or updated
                        // without a failure or a cancellation.
                        trans.Commit();
                        LraReportBll.CloseSqLite(cnnLite);
                    }
                }
                catch (Exception ex)
                {
                    // A failure while opening the report file or writing rows is logged and
                    // returns false; the finally still releases the save lock.
                    FormAnalysisParent.Instance.WriteLog("百度信令质差小区指标运营商第一个sheet分割保存时创建连接异常：" + ex.ToString());
                    bResult = false;
                    return bResult;
                }
            }
            finally
            {
                LraReportBll.ExitSaveLock();
            }
            // BoolLog receives dtBdate, which is still MinValue unless the existence check found a
            // date.
            LraReportBll.BoolLog(dtMonth, "百度信令质差小区指标运营商第一个sheet分割成功", dtBdate);
            bResult = true;
            return bResult;
        }
    }
}
