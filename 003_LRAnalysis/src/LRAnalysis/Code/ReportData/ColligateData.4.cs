/*
 * Syncs one month of "integrated source" daily report rows from the server into the current local
 * database, using a separate history database to decide whether any work is needed. It first reads
 * the latest stored date for the month and compares it with the newest Update_Date in the history
 * database; if the two match, it stops there. Otherwise it splits the rest of the month into
 * chunks of about ten days and fetches each chunk on its own thread into the shared
 * m_listIntegratedSourceDay list, waiting for all of them. It then writes every fetched row inside
 * one transaction under the global DB lock and records dtHistoryMax through UpdateSyncDate. The
 * BackgroundWorker's cancellation flag is checked between the stages and for each row; a cancel or
 * an error makes the method return false.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using LRAnalysis.PublicHelper;
using LRAnalysis.Code.ReportModel;
using System.Data.SQLite;
using Newtonsoft.Json;
using System.Xml.XPath;
using System.ComponentModel;
using System.Threading;
using System.Data;
using LRAnalysis.Code.SubSheet;

namespace LRAnalysis.Code.ReportData
{
    /// <summary>
    /// 报表数据操作类
    /// </summary>
    public partial class ColligateData
    {
        /// <summary>
        /// 添加、更新“汇总来源、检验员、项目”信息
        /// </summary>
        /// <param name="dtMonth">指定的月份</param>
        /// <param name="worker">线程对象</param>
        /// <returns></returns>
        public bool SyncIntegratedSourceData(DateTime dtMonth,BackgroundWorker worker)
        {
            //定义时间区间起始值
            DateTime dtStart = dtMonth;
            // Stays DateTime.MinValue unless GetDtMax yields a real date; the write loop below
            // uses it to choose between a direct insert and a merge with the stored row.
            DateTime dtme = DateTime.MinValue;
            //获取内存中最新日期、指定月份最大日期值
            object objDt = GetDtMax(dtMonth, ReportType.IntegratedSource, TimeType.Date);
            //若不为null，则更新区间最小值为指定月份最近日期值
            if (objDt != null && (DateTime)objDt != DateTime.MinValue)
            {
                // Fetching resumes from the latest known date instead of the start of the month,
                // so only the rest of the month is requested from the server.
                dtStart = (DateTime)objDt;
                dtme = (DateTime)objDt;
            }
            //初始化区间起始值
            DateTime dtmb = new DateTime(dtMonth.Year, dtMonth.Month, 1, 0, 0, 0, 0);
            //区间最大为1个月的时间
            DateTime dtme_ = dtmb.AddMonths(1);
            // Holds the newest Update_Date found in the history database, or MinValue if that
            // query returns no usable value; it is later passed to UpdateSyncDate.
            DateTime dtHistoryMax = DateTime.MinValue;
            //定义数据库命令及参数
            string strSql = string.Format("select max(Update_Date) as Update_Date from LQC_REPORT_INTEGRATEDSOURCE_DAY where ReportType=@ReportType and Time_Date=@Time_Date");
            // Both parameters are typed as dates: the first day of the month is bound to
            // @ReportType and the first day of the next month to @Time_Date.
            SQLiteParameter[] dbParams= new SQLiteParameter[] { new SQLiteParameter("@ReportType", DbType.Date), new SQLiteParameter("@Time_Date", DbType.Date) };
            dbParams[0].Value = dtmb;
            dbParams[1].Value = dtme_;
            //对历史记录进行搜索
            try
            {
                // The history database is opened with its own file and password through
                // PublicClass, and it is separate from the database written below.
                using (SQLiteConnection dbCon = new SQLiteConnection(PublicHelper.PublicClass.GetHistoryDBConnectString(PublicClass.historyfile, PublicClass.historyfilepwd)))
                {
                    dbCon.Open();
                    // A cancel requested while the connection was opening ends the method here
                    // with false, before any query runs.
                    if (worker.CancellationPending == true)
                    {
                        dbCon.Close();
                        return false;
                    }
                    using (SQLiteCommand dbCmd = new SQLiteCommand(dbCon))
                    {
                        // Turning synchronous off lets SQLite skip waiting for disk flushes on
                        // this connection, which speeds up the work but makes it less durable if
                        // the machine crashes.
                        dbCmd.CommandText = "PRAGMA synchronous = OFF";
                        dbCmd.ExecuteNonQuery();
                        dbCmd.CommandText = strSql;
                        dbCmd.CommandType = CommandType.Text;
                        foreach (SQLiteParameter dt in dbParams)
                            dbCmd.Parameters.Add(dt);
                        using (SQLiteDataReader dr = (SQLiteDataReader)dbCmd.ExecuteReader())
                        {
                            // A missing row, a NULL max() or an empty string leaves dtHistoryMax
                            // at MinValue; a non-empty value goes through DateTime.Parse, and a
                            // parse failure falls into the catch below.
                            if (dr.Read() && dr["Update_Date"] != null && dr["Update_Date"].ToString().Length > 0)
                                dtHistoryMax = DateTime.Parse(dr["Update_Date"].ToString());
                            dr.Close();
                        }
                    }
                    //历史记录已是最新
                    if (dtHistoryMax == dtStart)
                    {
                        dbCon.Close();
                        return true;
                    }
                    if (worker.CancellationPending == true)
                    {
                        dbCon.Close();
                        return false;
                    }
                    dbCon.Close();
                }
            }
            catch (Exception ex)
            {
                // A failure while reading history is logged and ends the sync before any thread is
                // started, so nothing local is changed.
                PublicClass.WriteLog("读取历史记录出错：" + ex.ToString());
                return false;
            }
            // Chunk length in days; each thread covers from dtStart to the end of the day ten days
            // later.
            int nStep = 10;
            // The list is replaced before the threads start and is read by the write loop only
            // after every thread has signalled its event.
            m_listIntegratedSourceDay = new List<IntegratedSourceDay>();
            List<EventWaitHandle> listEvents = new List<EventWaitHandle>();
            //按步长分段启动线程获取服务器端数据
            while (dtStart < dtme_)
            {
                // Example for a March sync with no prior date: the first chunk runs from Mar 1
                // 00:00 to Mar 11 23:59:59 and the second from Mar 12 00:00 to Mar 22 23:59:59.
                // The third would end on Apr 2 and is capped to Apr 1 00:00, after which dtStart
                // becomes Apr 1 00:00:01 and the loop stops.
                DateTime dtStep = dtStart.AddDays(nStep);
                DateTime dtDay = new DateTime(dtStep.Year, dtStep.Month, dtStep.Day, 0, 0, 0);
                dtDay = dtDay.AddDays(1);
                // Stepping to the next midnight and subtracting one second makes each chunk end at
                // 23:59:59 on the tenth day, so the following chunk starts exactly at midnight.
                DateTime dtend = dtDay.AddSeconds(-1);
                if (dtend > dtme_)
                    dtend = dtme_;
                // Each chunk gets its own unsignalled event, which is passed to its thread so that
                // the wait below can tell when that chunk is done.
                ManualResetEvent eventx = new ManualResetEvent(false);
                listEvents.Add(eventx);
                // The tuple carries the chunk start, the chunk end, the worker used for
                // cancellation and the event to set.
                new Thread(new ParameterizedThreadStart(ThreadGetIntegratedSourceDataDay)).Start(new Tuple<DateTime, DateTime, BackgroundWorker, EventWaitHandle>(dtStart, dtend, worker, eventx));
                // The next chunk begins one second after this one ends, so the chunks do not
                // overlap and leave no gap.
                dtStart = dtend.AddSeconds(1);
            }
            WaitHandle[] waitHandles = listEvents.ToArray();
            // This blocks the calling thread until every chunk thread has set its event. Because
            // the first chunk covers at least ten days and each later one covers eleven, a month
            // yields at most three handles.
            WaitHandle.WaitAll(waitHandles);
            // A cancel is checked only after all threads have finished, so partial fetch results
            // are discarded and never written.
            if (worker.CancellationPending == true)
                return false;
            //将服务器端数据写入历史数据库
            try
            {
                // The lock is taken before any write and is released in the finally block, so it
                // is also freed by the early returns inside this try.
                PublicClass.EnterDBLock();
                string strDBFile = PublicClass.GetCurrentDBFile();
                StringBuilder sbSelect = new StringBuilder();
                StringBuilder sbInsert = new StringBuilder();
                StringBuilder sbUpdate = new StringBuilder();
                // An existing row is identified by its day (Time_Date) together with the person
                // barcode (Add_Man).
                sbSelect.Append("select Need_Qty,Reject_Qty,Rqc_Num,Iqc_Num,Gsqc_Num,Cs_Num,TurnEffectCode from LQC_REPORT_INTEGRATEDSOURCE_DAY where Time_Date=@Time_Date and Add_Man=@Add_Man");
                sbInsert.Append("insert into LQC_REPORT_INTEGRATEDSOURCE_DAY(Time_Date,ReportType,Update_Date,Add_Man,Need_Qty,Reject_Qty,Cs_Num,Rqc_Num,Iqc_Num,Gsqc_Num,TurnEffectCode) select @Time_Date,@ReportType,@Update_Date,@Add_Man,@Need_Qty,@Reject_Qty,@Cs_Num,@Rqc_Num,@Iqc_Num,@Gsqc_Num,@TurnEffectCode");
                sbUpdate.Append("update LQC_REPORT_INTEGRATEDSOURCE_DAY set Need_Qty=@Need_Qty,Reject_Qty=@Reject_Qty,Rqc_Num=@Rqc_Num,Iqc_Num=@Iqc_Num,Gsqc_Num=@Gsqc_Num,Cs_Num=@Cs_Num,TurnEffectCode=@TurnEffectCode where Time_Date=@Time_Date and Add_Man=@Add_Man");
                //生成数据库对象
                using (SQLiteConnection dbCon = new SQLiteConnection(PublicClass.GetDBConnectString(strDBFile)))
                {
                    dbCon.Open();
                    using (SQLiteCommand dbCmd = new SQLiteCommand(dbCon))
                    {
                        dbCmd.CommandText = "PRAGMA synchronous = OFF";
                        dbCmd.ExecuteNonQuery();
                    }
                    //开始事务
                    SQLiteTransaction dbTrans = (SQLiteTransaction)dbCon.BeginTransaction();
                    //判断是否存在记录，存在则更新、不存在则添加
                    foreach (var item in m_listIntegratedSourceDay)
                    {
                        bool bInsert = true;
                        // Cancellation is checked before each row, and a cancel rolls back the
                        // transaction so the month is left as it was before the sync.
                        if(worker.CancellationPending == true)
                        {
                            dbTrans.Rollback();
                            dbCon.Close();
                            return false;
                        }
                        //判断记录更新时间是否最大，若是最大的时间，则直接插入，否则合并后更新
                        if (dtme == DateTime.MinValue || dtme.AddDays(1) < item.update_date)
                        {
                            SQLiteParameter[] dbParamInt = new SQLiteParameter[] { new SQLiteParameter("@Time_Date",DbType.Date), new SQLiteParameter("@Add_Man",DbType.String), new SQLiteParameter("@Need_Qty",DbType.Int32),
                                                                                    new SQLiteParameter("@Reject_Qty",DbType.Int32), new SQLiteParameter("@Rqc_Num", DbType.Int32), new SQLiteParameter("@Iqc_Num",DbType.Int32),
                                                                                     new SQLiteParameter("@Gsqc_Num", DbType.Int32), new SQLiteParameter("@Cs_Num", DbType.Int32), new SQLiteParameter("@TurnEffectCode",DbType.String)
                                                                                  };
                            dbParamInt[0].Value = item.update_date;
                            dbParamInt[1].Value = item.userbarcode;
                            dbParamInt[2].Value = item.neednum;
                            dbParamInt[3].Value = item.rejectnum;
                            dbParamInt[4].Value = item.rqcnum;
                            dbParamInt[5].Value = item.iqcnum;
                            dbParamInt[6].Value = item.gsqcnum;
                            dbParamInt[7].Value = item.csnum;
                            // TurnEffectCode is stored as the text that GetTurnEffectResult builds
                            // from the item's code-to-count dictionary.
                            dbParamInt[8].Value = GetTurnEffectResult(item.turneffect);
                            using (SQLiteCommand dbCmd = new SQLiteCommand(dbCon))
                            {
                                dbCmd.Transaction = dbTrans;
                                dbCmd.CommandText = sbInsert.ToString();
                                dbCmd.CommandType = CommandType.Text;
                                foreach (SQLiteParameter item1 in dbParamInt)
                                    dbCmd.Parameters.Add(item1);
                                int nCount = dbCmd.ExecuteNonQuery();
                                dbCmd.Parameters.Clear();
                                //执行SQL语句出现错误
                                if (nCount == 0)
                                {
                                    //回滚事务
                                    dbTrans.Rollback();
                                    dbCon.Close();
                                    return false;
                                }
                            }
                        }
                        else
                        {
                            // The lookup uses the same day and barcode key as the update
                            // statement, so the row that is read is the row that is overwritten.
                            SQLiteParameter[] dbParamInt1 = new SQLiteParameter[] { new SQLiteParameter("@Time_Date",DbType.Date), new SQLiteParameter("@Add_Man",DbType.String) };
                            dbParamInt1[0].Value = item.update_date;
                            dbParamInt1[1].Value = item.userbarcode;
                            using (SQLiteCommand dbCmd = new SQLiteCommand(dbCon))
                            {
                                dbCmd.Transaction = dbTrans;
                                dbCmd.CommandText = sbSelect.ToString();
                                dbCmd.CommandType = CommandType.Text;
                                foreach (SQLiteParameter dt in dbParamInt1)
                                    dbCmd.Parameters.Add(dt);
                                using (SQLiteDataReader dr = (SQLiteDataReader)dbCmd.ExecuteReader())
                                {
                                    // Finding a row switches this item from insert to update, and
                                    // the stored totals are added to the fetched ones.
                                    if (dr.Read())
                                    {
                                        bInsert = false;
                                        int nRequestNum = 0, nRejectNum = 0, nRqcNum = 0, nIqcNum = 0, nGsqcNum = 0, nCsNum = 0;
                                        // TryParse leaves the counter at 0 for NULL or non-numeric
                                        // text, so a damaged column adds nothing to the total.
                                        int.TryParse(dr["Need_Qty"].ToString(), out nRequestNum);
                                        int.TryParse(dr["Reject_Qty"].ToString(), out nRejectNum);
                                        int.TryParse(dr["Rqc_Num"].ToString(), out nRqcNum);
                                        int.TryParse(dr["Iqc_Num"].ToString(), out nIqcNum);
                                        int.TryParse(dr["Gsqc_Num"].ToString(), out nGsqcNum);
                                        int.TryParse(dr["Cs_Num"].ToString(), out nCsNum);
                                        string sTurnEffect = dr["TurnEffectCode"].ToString();
                                        //对退返原因进行分析统计
                                        Dictionary<int, int> dicEffect = GetTurnEffecatValue(sTurnEffect);
                                        if (dicEffect.Count() > 0)
                                        {
                                            foreach (var kvp in dicEffect)
                                            {
                                                if (item.turneffect.ContainsKey(kvp.Key))
                                                    item.turneffect[kvp.Key] += kvp.Value;
                                                else
                                                    item.turneffect.Add(kvp.Key, kvp.Value);
                                            }
                                        }
                                        //total
                                        item.neednum += nRequestNum;
                                        // These additions change the item in place, so
                                        // m_listIntegratedSourceDay holds the merged totals once
                                        // this loop ends.
                                        item.rejectnum += nRejectNum;
                                        item.rqcnum += nRqcNum;
                                        item.iqcnum += nIqcNum;
                                        item.gsqcnum += nGsqcNum;
                                        item.csnum += nCsNum;
                                    }
                                    dr.Close();
                                }
                            }
                            // No stored row matched the day and barcode, so the item is written as
                            // a new row even though it is on the merge path.
                            if (bInsert)
                            {
                                //执行数据添加
                                SQLiteParameter[] dbParamInt = new SQLiteParameter[] { new SQLiteParameter("@Time_Date",DbType.Date), new SQLiteParameter("@Add_Man",DbType.String), new SQLiteParameter("@Need_Qty",DbType.Int32),
                                                                                new SQLiteParameter("@Reject_Qty",DbType.Int32), new SQLiteParameter("@Rqc_Num", DbType.Int32), new SQLiteParameter("@Iqc_Num",DbType.Int32),
                                                                                 new SQLiteParameter("@Gsqc_Num", DbType.Int32), new SQLiteParameter("@Cs_Num", DbType.Int32), new SQLiteParameter("@TurnEffectCode",DbType.String)
                                                                              };
                                dbParamInt[0].Value = item.update_date;
                                dbParamInt[1].Value = item.userbarcode;
                                dbParamInt[2].Value = item.neednum;
                                dbParamInt[3].Value = item.rejectnum;
                                dbParamInt[4].Value = item.rqcnum;
                                dbParamInt[5].Value = item.iqcnum;
                                dbParamInt[6].Value = item.gsqcnum;
                                dbParamInt[7].Value = item.csnum;
                                dbParamInt[8].Value = GetTurnEffectResult(item.turneffect);
                                using (SQLiteCommand dbCmd = new SQLiteCommand(dbCon))
                                {
                                    dbCmd.Transaction = dbTrans;
                                    dbCmd.CommandText = sbInsert.ToString();
                                    dbCmd.CommandType = CommandType.Text;
                                    for (int nDbParamIndex = 0; nDbParamIndex < dbParamInt.Length; nDbParamIndex++)
                                        dbCmd.Parameters.Add(dbParamInt[nDbParamIndex]);
                                    int nCount = dbCmd.ExecuteNonQuery();
                                    dbCmd.Parameters.Clear();
                                    if (nCount == 0)
                                    {
                                        //回滚事务
                                        dbTrans.Rollback();
                                        dbCon.Close();
                                        return false;
                                    }
                                }
                            }
                            else
                            {
                                //执行数据更新
                                SQLiteParameter[] dbParamInt = new SQLiteParameter[] { new SQLiteParameter("@Time_Date",DbType.Date), new SQLiteParameter("@Add_Man",DbType.String), new SQLiteParameter("@Need_Qty",DbType.Int32),
                                                                                new SQLiteParameter("@Reject_Qty",DbType.Int32), new SQLiteParameter("@Rqc_Num", DbType.Int32), new SQLiteParameter("@Iqc_Num",DbType.Int32),
                                                                                 new SQLiteParameter("@Gsqc_Num", DbType.Int32), new SQLiteParameter("@Cs_Num", DbType.Int32), new SQLiteParameter("@TurnEffectCode",DbType.String)
                                                                              };
                                dbParamInt[0].Value = item.update_date;
                                dbParamInt[1].Value = item.userbarcode;
                                dbParamInt[2].Value = item.neednum;
                                dbParamInt[3].Value = item.rejectnum;
                                dbParamInt[4].Value = item.rqcnum;
                                dbParamInt[5].Value = item.iqcnum;
                                dbParamInt[6].Value = item.gsqcnum;
                                dbParamInt[7].Value = item.csnum;
                                dbParamInt[8].Value = GetTurnEffectResult(item.turneffect);
                                using (SQLiteCommand dbCmd = new SQLiteCommand(dbCon))
                                {
                                    dbCmd.Transaction = dbTrans;
                                    // The update overwrites the stored columns with the merged
                                    // totals built above; it does not add them in SQL.
                                    dbCmd.CommandText = sbUpdate.ToString();
                                    dbCmd.CommandType = CommandType.Text;
                                    for (int nDbParamIndex = 0; nDbParamIndex < dbParamInt.Length; nDbParamIndex++)
                                        dbCmd.Parameters.Add(dbParamInt[nDbParamIndex]);
                                    int nCount = dbCmd.ExecuteNonQuery();
                                    dbCmd.Parameters.Clear();
                                    if (nCount == 0)
                                    {
                                        //回滚事务
                                        dbTrans.Rollback();
                                        dbCon.Close();
                                        return false;
                                    }
                                }
                            }
                        }
                    }
                    // The commit is reached only after every row has been written with a non-zero
                    // row count.
                    dbTrans.Commit();
                    dbCon.Close();
                }
            }
            catch (Exception ex)
            {
                // An exception during the write is logged and the method returns false; the
                // finally block still releases the DB lock.
                PublicClass.WriteLog("写入汇总来源数据出错：" + ex.ToString());
                return false;
            }
            finally
            {
                // This runs on every exit from the try, including the rollback returns and the
                // normal path, which keeps the lock from staying held.
                PublicClass.ExitDBLock();
            }
            // The sync date is recorded only after a successful commit, and it uses the history
            // maximum read at the start of the method.
            UpdateSyncDate(dtMonth, ReportType.IntegratedSource.ToString(), dtHistoryMax);
            return true;
        }
    }
}
