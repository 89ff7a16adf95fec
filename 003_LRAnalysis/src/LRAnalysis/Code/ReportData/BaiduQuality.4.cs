/*
 * Brings one month of Baidu quality day statistics up to date in the local SQLite history
 * database. SyncBaiduQualityDayData first reads a stored service time and the modify time of the
 * month's local rows, and returns early when the two match. Otherwise it splits the remaining span
 * into blocks of days and starts one thread per block; each thread gets the same BackgroundWorker
 * and its own ManualResetEvent. Once every event is signalled, the records in the shared
 * m_listBaiduQualityeDay are written in one transaction, either inserted or summed into an
 * existing row for the same date. CancellationPending is checked between stages, and cancellation,
 * a zero-row write or an exception yields false.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SQLite;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;
using LRAnalysis.DBCore;
using Newtonsoft.Json;

namespace LRAnalysis.Code.ReportData
{
    public partial class BaiduQuality
    {
        //==========================从百度API下载数据并存入数据库中========================
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool SyncBaiduQualityDayData(DateTime dtMonth,BackgroundWorker worker)
        {
            // dtMin1 starts at dtMonth and moves forward as blocks are handed to threads. dtUpdate
            // stays DateTime.MinValue unless a stored service time exists, and that sentinel later
            // sends every record straight to the insert path.
            DateTime dtMin1 = dtMonth;                                                 //更新账户的起始时间
            DateTime dtMax1;                                                           //更新账户的结束时间
            DateTime dtUpdate = DateTime.MinValue;                                     //账户的更新时间
            object datetest = OperatorDBCore.DbServiceTime(dtMonth, ReportModel.ReportType.BaiduQualityDay,
                ReportModel.TimeType.Date);
            // A stored time other than null or DateTime.MinValue replaces both the download start
            // and dtUpdate. Otherwise the download starts at dtMonth exactly as passed.
            if (datetest != null && (DateTime)datetest != DateTime.MinValue)
            {
                dtMin1 = (DateTime)datetest;
                dtUpdate = (DateTime)datetest;
            }
            // dtMin and dtMax bound the month as a half-open span. For any dtMonth, dtMin is day 1
            // at midnight and dtMax is the next month's day 1 at midnight, and the block loop
            // below never hands out an end past dtMax.
            DateTime dtMin = new DateTime(dtMonth.Year, dtMonth.Month, 1, 0, 0, 0, 0);  //该月第一天
            DateTime dtMax = dtMin.AddMonths(1);                                       //下一个月的第一天
            DateTime dtLast = DateTime.MinValue;                                       //本地已保存的时间
            string strSql = ConstData.SQLQUALITYDAY;

            // The first parameter carries the month's first day and the second the next month's
            // first day. Both are typed DbType.Date and are matched to SQLQUALITYDAY by the names
            // in FIELD_COUNTDATE and FIELD_DATEMOTIFY.
            SQLiteParameter[] parameter =
            {
                new SQLiteParameter(ConstData.FIELD_COUNTDATE, DbType.Date),
                new SQLiteParameter(ConstData.FIELD_DATEMOTIFY, DbType.Date)
            };
            parameter[0].Value = dtMin;
            parameter[1].Value = dtMax;

            //查询本地数据库报告列表
            #region
            try
            {
                // The connection string is PublicClass.historyfile formatted with
                // PublicClass.historyfilepwd, and the save stage builds it the same way. Each
                // early return inside the using block also disposes the connection.
                using (var conn = new SQLiteConnection(string.Format(PublicClass.historyfile, PublicClass.historyfilepwd)))
                {
                    conn.Open();
                    if (worker.CancellationPending)
                    {
                        conn.Close();
                        return false;
                    }

                    using (var cmd = new SQLiteCommand(conn))
                    {
                        // CREATEQUALITYDAY runs on every call, before the month query and before
                        // any parameters are attached. The same command object then has its text
                        // replaced by the query.
                        cmd.CommandText = ConstData.CREATEQUALITYDAY;
                        cmd.ExecuteNonQuery();
                        cmd.CommandText = strSql;
                        cmd.CommandType = CommandType.Text;
                        foreach (var parm in parameter)
                        {
                            cmd.Parameters.Add(parm);
                        }
                        using (SQLiteDataReader dr = cmd.ExecuteReader())
                        {
                            // Only the first returned row is examined. An empty result, or a null
                            // or empty FIELD_DATEMOTIFY value, leaves dtLast at DateTime.MinValue.
                            // Text that DateTime.Parse cannot read throws, and the catch below
                            // turns that into a logged false.
                            if (dr.Read())
                            {
                                if (dr[ConstData.FIELD_DATEMOTIFY] != null &&
                                    dr[ConstData.FIELD_DATEMOTIFY].ToString().Length > 0)
                                {
                                    dtLast = DateTime.Parse(dr[ConstData.FIELD_DATEMOTIFY].ToString());
                                }
                            }
                            dr.Close();
                        }
                    }
                    // When the local modify time equals the download start to the tick, nothing is
                    // downloaded and the call reports success. With no stored service time, dtMin1
                    // is dtMonth itself, so the stored value must equal the argument exactly.
                    if (dtLast == dtMin1)
                    {
                        conn.Close();
                        return true;
                    }
                    if (worker.CancellationPending)
                    {
                        conn.Close();
                        return false;
                    }
                    conn.Close();
                }
            }
            catch (Exception ex)
            {
                // Failures while opening, creating or querying are logged as the CONSTREPORTLOGADD
                // prefix followed by the exception text. They stop the sync before any thread
                // starts.
                OperatorLogService.AddDbLog(ConstCode.CONSTREPORTLOGADD + ex);
                return false;
            }
            #endregion;

            // nDays sets how far each block's end is pushed past its start. Because the end is
            // then moved to the last second of that day, a block starting at midnight covers nDays
            // + 1 calendar days.
            int nDays = 5;                      //每个线程更新的天数
            // The list is replaced by an empty one before any thread starts, and it is read again
            // only after all events are signalled. The save stage therefore writes whatever the
            // threads left in it during this call.
            m_listBaiduQualityeDay = new List<BaiduQualityDay>();
            List<EventWaitHandle> listManualResetEvent = new List<EventWaitHandle>();
            // Each pass hands the closed span from dtMin1 to dtMax1 to a new thread, then moves
            // dtMin1 one second past dtMax1, so blocks touch without overlapping. If dtMin1 is
            // already at or after dtMax, no thread starts.
            while (dtMin1 < dtMax)
            {
                //必须天的单位进行数据更新
                DateTime dtStep = dtMin1.AddDays(nDays);
                // Worked example: a dtMin1 of day 1 midnight gives dtStep at day 6 midnight,
                // dtNext at day 7 midnight and dtMax1 at day 6 23:59:59, so the block spans days 1
                // to 6. A start of day 3 10:00 gives dtNext at day 9 midnight and an end of day 8
                // 23:59:59.
                DateTime dtNext = new DateTime(dtStep.Year, dtStep.Month, dtStep.Day, 0, 0, 0);
                dtNext = dtNext.AddDays(1);
                dtMax1 = dtNext.AddSeconds(-1);
                // The last block is clipped to dtMax. In a 31-day month started at day 1, the
                // blocks are days 1–6, 7–12, 13–18, 19–24, 25–30 and 31. The last one would end on
                // day 5 of the next month and is cut to dtMax, after which dtMin1 passes dtMax and
                // the loop ends.
                if (dtMax1 > dtMax)
                {
                    dtMax1 = dtMax;
                }

                // Each block gets its own unsignalled ManualResetEvent. The event is packed into
                // the thread's Tuple argument along with the block start, the block end and the
                // worker, and it is also kept in the list used by the wait below.
                ManualResetEvent manualEvent = new ManualResetEvent(false);
                listManualResetEvent.Add(manualEvent);
                new Thread(ThreadGetBaiduQualityDay).Start(new Tuple<DateTime, DateTime, BackgroundWorker, EventWaitHandle>(dtMin1, dtMax1,
                    worker, manualEvent));

                //更新下载时间，下次更新从下次开始
                dtMin1 = dtMax1.AddSeconds(1);
            }

            WaitHandle[] waitHandles = listManualResetEvent.ToArray();
            // WaitAll blocks this call with no timeout until every event in the list is signalled.
            WaitHandle.WaitAll(waitHandles);
            // Cancellation is checked only after all threads have finished. A cancelled run
            // discards the downloaded list without writing anything.
            if (worker.CancellationPending)
            {
                return false;
            }

            try
            {
                StringBuilder sbSelect = new StringBuilder();
                StringBuilder sbInsert = new StringBuilder();
                StringBuilder sbUpdate = new StringBuilder();
                // The builders hold fixed ConstData texts: sbSelect looks up a stored row by count
                // date, sbInsert inserts and sbUpdate updates. Each is converted to a string for
                // every command below.
                sbSelect.Append(ConstData.SQLUPDATEQUALITYDAY);
                sbInsert.Append(ConstData.INSERTQUALITYDAY);
                sbUpdate.Append(ConstData.UPDATEQUALITYDAY);

                //增加数据库信息
                using (var conn = new SQLiteConnection(string.Format(PublicClass.historyfile, PublicClass.historyfilepwd)))
                {
                    conn.Open();
                    using (var cmd = new SQLiteCommand(conn))
                    {
                        // DELETEQUALITYDAY runs on its own, outside the transaction opened next.
                        // Whatever it removes stays removed even if a later record makes that
                        // transaction roll back.
                        cmd.CommandText = ConstData.DELETEQUALITYDAY;
                        cmd.ExecuteNonQuery();
                    }
                    // All inserts and updates share this transaction. A cancellation or zero-row
                    // write inside the loop rolls everything back and returns false.
                    SQLiteTransaction tr = conn.BeginTransaction();
                    foreach (BaiduQualityDay oQuality in m_listBaiduQualityeDay)
                    {
                        bool blAdd = true;
                        if (worker.CancellationPending)
                        {
                            tr.Rollback();

                            conn.Close();

                            return false;
                        }


                        // With no stored service time, every record is inserted directly.
                        // Otherwise only records dated more than a day after dtUpdate are inserted
                        // directly, and the rest are merged with any row of the same date.
                        // Example: a dtUpdate of day 10 12:00 sets the limit at day 11 12:00, so a
                        // record for day 11 midnight is merged and one for day 12 midnight is
                        // inserted.
                        if (dtUpdate == DateTime.MinValue || dtUpdate.AddDays(1) < oQuality.CountDate)
                        {
                            using (var cmd = new SQLiteCommand(conn))
                            {
                                //插入统计数据
                                cmd.Transaction = tr;
                                cmd.CommandText = sbInsert.ToString();
                                cmd.CommandType = CommandType.Text;
                                cmd.Parameters.AddWithValue(ConstData.FIELD_COUNTDATE, oQuality.CountDate);
                                cmd.Parameters.AddWithValue(ConstData.FIELD_CLICK, oQuality.Click);
                                cmd.Parameters.AddWithValue(ConstData.FIELD_COST, oQuality.Cost);
                                cmd.Parameters.AddWithValue(ConstData.FIELD_CPC, oQuality.Cpc);
                                cmd.Parameters.AddWithValue(ConstData.FIELD_STAY, oQuality.Stay);
                                cmd.Parameters.AddWithValue(ConstData.FIELD_IPFP, oQuality.Ipfp);
                                cmd.Parameters.AddWithValue(ConstData.FIELD_CONVERSION, oQuality.Conversion);
                                cmd.Parameters.AddWithValue(ConstData.FIELD_ROI, oQuality.Roi);
                                cmd.Parameters.AddWithValue(ConstData.FIELD_CPA, oQuality.Cpa);
                                cmd.Parameters.AddWithValue(ConstData.FIELD_GOALCOMPLETEALLVALUE, oQuality.Goalcomplete_allvalue);
                                cmd.Parameters.AddWithValue(ConstData.FIELD_CTR, oQuality.Cost_ctr);
                                cmd.Parameters.AddWithValue(ConstData.FIELD_CPM, oQuality.Cpm);
                                cmd.Parameters.AddWithValue(ConstData.FIELD_ACP, oQuality.Acp);
                                cmd.Parameters.AddWithValue(ConstData.FIELD_CPV, oQuality.Cpv);
                                cmd.Parameters.AddWithValue(ConstData.FIELD_SEARCHPV, oQuality.Search_pv);
                                int nCount = cmd.ExecuteNonQuery();
                                cmd.Parameters.Clear();
                                // An insert that affects no row aborts the whole save: the
                                // transaction is rolled back and false is returned.
                                if (nCount == 0)
                                {
                                    tr.Rollback();
                                    conn.Close();
                                    return false;
                                }
                            }
                        }
                        else
                        {
                            // The lookup parameter is built per record, so only the record's
                            // CountDate selects the stored row. If the lookup returns nothing,
                            // blAdd stays true.
                            SQLiteParameter[] upPara =
                            {
                                new SQLiteParameter(
                                    ConstData.FIELD_COUNTDATE, DbType.Date)
                            };
                            upPara[0].Value = oQuality.CountDate;
                            using (var cmdSelect = new SQLiteCommand(conn))
                            {
                                cmdSelect.Transaction = tr;
                                cmdSelect.CommandText = sbSelect.ToString();
                                cmdSelect.CommandType = CommandType.Text;
                                foreach (SQLiteParameter sqlPara in upPara)
                                {
                                    cmdSelect.Parameters.Add(sqlPara);
                                }
                                using (SQLiteDataReader dr = cmdSelect.ExecuteReader())
                                {
                                    // Only the first returned row is used. Its values are added
                                    // onto the downloaded record, which is then written back
                                    // through sbUpdate.
                                    if (dr.Read())
                                    {
                                        blAdd = false;
                                        decimal dClick, dCost, dCpc, dStay, dIpfp, dConversion, dRoi, dCpa,
                                            dGoalValue, dCtr, dCpm, dAcp, dCpv;
                                        int nSearchPv;
                                        // Each stored value is parsed from its text form. A null,
                                        // empty or unreadable value leaves 0, so that field adds
                                        // nothing. Search_pv is parsed as int, so a fractional or
                                        // out-of-range stored value also counts as 0.
                                        decimal.TryParse(dr[ConstData.FIELD_CLICK].ToString(), out dClick);
                                        decimal.TryParse(dr[ConstData.FIELD_COST].ToString(), out dCost);
                                        decimal.TryParse(dr[ConstData.FIELD_CPC].ToString(), out dCpc);
                                        decimal.TryParse(dr[ConstData.FIELD_STAY].ToString(), out dStay);
                                        decimal.TryParse(dr[ConstData.FIELD_IPFP].ToString(), out dIpfp);
                                        decimal.TryParse(dr[ConstData.FIELD_CONVERSION].ToString(), out dConversion);
                                        decimal.TryParse(dr[ConstData.FIELD_ROI].ToString(), out dRoi);
                                        decimal.TryParse(dr[ConstData.FIELD_CPA].ToString(), out dCpa);
                                        decimal.TryParse(dr[ConstData.FIELD_GOALCOMPLETEALLVALUE].ToString(), out dGoalValue);
                                        decimal.TryParse(dr[ConstData.FIELD_CTR].ToString(), out dCtr);
                                        decimal.TryParse(dr[ConstData.FIELD_CPM].ToString(), out dCpm);
                                        decimal.TryParse(dr[ConstData.FIELD_ACP].ToString(), out dAcp);
                                        decimal.TryParse(dr[ConstData.FIELD_CPV].ToString(), out dCpv);
                                        int.TryParse(dr[ConstData.FIELD_SEARCHPV].ToString(), out nSearchPv);
                                        // All fourteen fields are summed in the same way; for
                                        // example, a stored Click of 40 and a downloaded 60 writes
                                        // back 100. The sum is made on the list's own object, so
                                        // after the save m_listBaiduQualityeDay holds the merged
                                        // values.
                                        oQuality.Click += dClick;
                                        oQuality.Cost += dCost;
                                        oQuality.Cpc += dCpc;
                                        oQuality.Stay += dStay;
                                        oQuality.Ipfp += dIpfp;
                                        oQuality.Conversion += dConversion;
                                        oQuality.Roi += dRoi;
                                        oQuality.Cpa += dCpa;
                                        oQuality.Goalcomplete_allvalue += dGoalValue;
                                        oQuality.Cost_ctr += dCtr;
                                        oQuality.Cpm += dCpm;
                                        oQuality.Acp += dAcp;
                                        oQuality.Cpv += dCpv;
                                        oQuality.Search_pv += nSearchPv;
                                    }
                                    dr.Close();
                                }
                            }
                            // With no stored row for the date, the record is inserted with the
                            // same fifteen parameters as the direct path; otherwise sbUpdate runs
                            // with them. In both cases a write that affects no row rolls back the
                            // transaction and returns false.
                            if (blAdd)
                            {
                                using (var cmdSelect = new SQLiteCommand(conn))
                                {
                                    cmdSelect.Transaction = tr;
                                    cmdSelect.CommandText = sbInsert.ToString();
                                    cmdSelect.CommandType = CommandType.Text;
                                    cmdSelect.Parameters.AddWithValue(ConstData.FIELD_COUNTDATE, oQuality.CountDate);
                                    cmdSelect.Parameters.AddWithValue(ConstData.FIELD_CLICK, oQuality.Click);
                                    cmdSelect.Parameters.AddWithValue(ConstData.FIELD_COST, oQuality.Cost);
                                    cmdSelect.Parameters.AddWithValue(ConstData.FIELD_CPC, oQuality.Cpc);
                                    cmdSelect.Parameters.AddWithValue(ConstData.FIELD_STAY, oQuality.Stay);
                                    cmdSelect.Parameters.AddWithValue(ConstData.FIELD_IPFP, oQuality.Ipfp);
                                    cmdSelect.Parameters.AddWithValue(ConstData.FIELD_CONVERSION, oQuality.Conversion);
                                    cmdSelect.Parameters.AddWithValue(ConstData.FIELD_ROI, oQuality.Roi);
                                    cmdSelect.Parameters.AddWithValue(ConstData.FIELD_CPA, oQuality.Cpa);
                                    cmdSelect.Parameters.AddWithValue(ConstData.FIELD_GOALCOMPLETEALLVALUE, oQuality.Goalcomplete_allvalue);
                                    cmdSelect.Parameters.AddWithValue(ConstData.FIELD_CTR, oQuality.Cost_ctr);
                                    cmdSelect.Parameters.AddWithValue(ConstData.FIELD_CPM, oQuality.Cpm);
                                    cmdSelect.Parameters.AddWithValue(ConstData.FIELD_ACP, oQuality.Acp);
                                    cmdSelect.Parameters.AddWithValue(ConstData.FIELD_CPV, oQuality.Cpv);
                                    cmdSelect.Parameters.AddWithValue(ConstData.FIELD_SEARCHPV, oQuality.Search_pv);
                                    int nCount = cmdSelect.ExecuteNonQuery();
                                    cmdSelect.Parameters.Clear();
                                    if (nCount == 0)
                                    {
                                        tr.Rollback();
                                        conn.Close();
                                        return false;
                                    }
                                }
                            }
                            else
                            {
                                using (var cmdSelect = new SQLiteCommand(conn))
                                {
                                    cmdSelect.Transaction = tr;
                                    cmdSelect.CommandText = sbUpdate.ToString();
                                    cmdSelect.CommandType = CommandType.Text;
                                    cmdSelect.Parameters.AddWithValue(ConstData.FIELD_COUNTDATE, oQuality.CountDate);
                                    cmdSelect.Parameters.AddWithValue(ConstData.FIELD_CLICK, oQuality.Click);
                                    cmdSelect.Parameters.AddWithValue(ConstData.FIELD_COST, oQuality.Cost);
                                    cmdSelect.Parameters.AddWithValue(ConstData.FIELD_CPC, oQuality.Cpc);
                                    cmdSelect.Parameters.AddWithValue(ConstData.FIELD_STAY, oQuality.Stay);
                                    cmdSelect.Parameters.AddWithValue(ConstData.FIELD_IPFP, oQuality.Ipfp);
                                    cmdSelect.Parameters.AddWithValue(ConstData.FIELD_CONVERSION, oQuality.Conversion);
                                    cmdSelect.Parameters.AddWithValue(ConstData.FIELD_ROI, oQuality.Roi);
                                    cmdSelect.Parameters.AddWithValue(ConstData.FIELD_CPA, oQuality.Cpa);
                                    cmdSelect.Parameters.AddWithValue(ConstData.FIELD_GOALCOMPLETEALLVALUE, oQuality.Goalcomplete_allvalue);
                                    cmdSelect.Parameters.AddWithValue(ConstData.FIELD_CTR, oQuality.Cost_ctr);
                                    cmdSelect.Parameters.AddWithValue(ConstData.FIELD_CPM, oQuality.Cpm);
                                    cmdSelect.Parameters.AddWithValue(ConstData.FIELD_ACP, oQuality.Acp);
                                    cmdSelect.Parameters.AddWithValue(ConstData.FIELD_CPV, oQuality.Cpv);
                                    cmdSelect.Parameters.AddWithValue(ConstData.FIELD_SEARCHPV, oQuality.Search_pv);
                                    int nCount = cmdSelect.ExecuteNonQuery();
                                    cmdSelect.Parameters.Clear();
                                    if (nCount == 0)
                                    {
                                        tr.Rollback();
                                        conn.Close();
                                        return false;
                                    }
                                }
                            }
                        }
                    }

                    // The commit is reached only after every record in the list has been written
                    // without a cancellation or a zero-row result.
                    tr.Commit();

                    conn.Close();
                }
            }
            catch (Exception ex)
            {
                // Errors during the delete, lookups, writes or commit are logged with the SAVEDATA
                // prefix and return false, so the service time below is not written.
                OperatorLogService.AddDbLog(ConstData.SAVEDATA + ex);
                return false;
            }
            // The service time is recorded only after a successful commit. It is given dtLast, the
            // modify time read before the download rather than the end of the downloaded span,
            // which is DateTime.MinValue when the local query found no value.
            dtMonth.ServiceTime(ConstData.BAIDUQUALITYDAY, dtLast);
            return true;
        }
    }
}
