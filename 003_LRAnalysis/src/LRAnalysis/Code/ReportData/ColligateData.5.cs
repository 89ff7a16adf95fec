/*
 * Aggregates access-log rows from the SQLite history database into per-day, per-hash statistics on
 * a worker thread. The thread procedure unpacks a begin/end range, a BackgroundWorker whose
 * cancellation flag it polls, and a wait handle it signals when it stops, then walks the range one
 * calendar day at a time, re-running one prepared command with new date parameters. Each day's
 * rows are folded into a dictionary keyed by hash. Finished days go into the shared
 * m_listIntegratedSourceDay list after the loop ends or fails, while a cancelled run returns
 * without adding anything.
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
using System.Runtime;
namespace LRAnalysis.Code.ReportData
{
    public partial class ColligateData
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        static void ThreadGetIntegratedSourceDataDay(object obj)
        {
            // obj must be a tuple of begin, end, worker and wait handle in exactly this order, or
            // the cast throws.
            Tuple<DateTime, DateTime, BackgroundWorker, EventWaitHandle> objs = (Tuple<DateTime, DateTime, BackgroundWorker, EventWaitHandle>) obj;
            DateTime dtBegin = objs.Item1;
            DateTime dtEnd = objs.Item2;
            BackgroundWorker bgWorker = objs.Item3;
            StringBuilder sb = new StringBuilder();
            // Rows are read back by the name hash and by positions 1 to 4, so the order of the
            // selected columns decides which value feeds which counter.
            sb.Append("  ,a.status_pre_real,c.value from accesslog a left join appliance b on a.checksum = b.checksum left join aam_result c on a.checksum = c.checksum and a.id = c.accesslog_id and a.sid = c.sid"
                    + " where a.date >= @dtBegin and a.date <= @dtEnd"
                    + "   and ((c.type = 'Conclusive' and c.value = 'Pass') or (b.sandshow = 1 and (select is_Conclusive_Pass from threat where threat.hash = a.checksum) = 'Pass'))"
                    + "   and a.status not like '%_exception%' and a.status not like '%_active%' and a.status not like '%_timeout_report%'"
                    + " order by a.date DESC");
            // Kept outside the try block so that days already completed are still published when a
            // later day throws.
            List<IntegratedSourceDay> listTemp = new List<IntegratedSourceDay>();
            try
            {
                using (SQLiteConnection sqlite = new SQLiteConnection(string.Format(PublicClass.historyfile, PublicClass.historyfilepwd)))
                {
                    sqlite.Open();

                    //如果查询还没有结束取消数据的查询
                    if (bgWorker.CancellationPending == true)
                    {
                        sqlite.Close();
                        // Signalling before returning releases the thread waiting on this handle,
                        // and a cancelled run adds nothing to the shared list.
                        objs.Item4.Set();
                        return;
                    }
                    using (SQLiteCommand cmd = new SQLiteCommand(sqlite))
                    {
                        cmd.CommandText = sb.ToString();
                        // The command is prepared once, and only its parameters are rebound for
                        // each day.
                        cmd.Prepare();
                        cmd.CommandType = CommandType.Text;
                        cmd.CommandText = sb.ToString();
                        // When dtBegin is not earlier than dtEnd, no query runs and an empty list
                        // is appended.
                        while (dtBegin < dtEnd)
                        {
                            // A new dictionary for each day means the same hash seen on two days
                            // yields two separate entries.
                            Dictionary<string, IntegratedSourceDay> dcit = new Dictionary<string, IntegratedSourceDay>();
                            #region 组织cmd的快照信息
                            // Clears the previous day's parameters so the names are not added
                            // twice.
                            cmd.Parameters.Clear();

                            //本次查询的结束日期
                            DateTime dtTempNextBegin = dtBegin.AddDays(1);
                            // Gives the last second of dtBegin's day: for a begin of 10:30 on day
                            // D, this is midnight of D+1 minus one second, which is 23:59:59 on D.
                            DateTime dtTempNextEnd = new DateTime(dtTempNextBegin.Year, dtTempNextBegin.Month, dtTempNextBegin.Day, 0, 0, 0).AddSeconds(-1);
                            // The last slice is cut short so it never queries past the requested
                            // end.
                            if (dtTempNextEnd > dtEnd)
                                dtTempNextEnd = dtEnd;

                            SQLiteParameter[] parameter4 = new SQLiteParameter[]{   new SQLiteParameter("@dtBegin",DbType.Date),
                                                                                new SQLiteParameter("@dtEnd",DbType.Date)
                                                                           };
                            parameter4[0].Value = dtBegin;
                            parameter4[1].Value = dtTempNextEnd;
                            foreach (SQLiteParameter para in parameter4)
                                cmd.Parameters.Add(para);
                            #endregion

                            using (SQLiteDataReader dr = (SQLiteDataReader)cmd.ExecuteReader())
                            {
                                while (dr.Read())
                                {
                                    //如果查询还没有结束取消数据的查询
                                    if (bgWorker.CancellationPending == true)
                                    {
                                        dr.Close();
                                        sqlite.Close();
                                        objs.Item4.Set();
                                        return;
                                    }
                                    IntegratedSourceDay item_new = new IntegratedSourceDay();//当日结论性各类型统计

                                    // Begin and End both hold midnight of the day being queried.
                                    DateTime dateTemp = new DateTime(dtTempNextEnd.Year, dtTempNextEnd.Month, dtTempNextEnd.Day, 0, 0, 0);
                                    string strHash = dr["hash"].ToString();

                                    item_new.Begin = dateTemp;
                                    item_new.End = dateTemp;
                                    item_new.hash = strHash;

                                    #region  获得查询数据
                                    string strConlusive = dr[1].ToString();

                                    #region 获得沙箱和静态库的检测数量
                                    string status = dr[2].ToString();
                                    string sid = dr[3].ToString();
                                    string val = dr[4].ToString();
                                    int intConFail = 0;
                                    int intSandstatus = 0;
                                    int intActualSanStatus = 0;
                                    // TryParse leaves 0 for empty or non-numeric text, so those
                                    // rows add nothing to the status-based counters.
                                    int.TryParse(status, out intSandstatus);
                                    int.TryParse(val, out intConFail);
                                    int.TryParse(strConlusive, out intActualSanStatus);
                                    // The sid is turned into a list of kinds that are tallied in
                                    // turneffect.
                                    List<int> lsKind = GetSidKind(sid);
                                    #endregion

                                    #endregion

                                    // Every row of a hash on this day folds into one entry, and
                                    // count holds the number of rows.
                                    if (dcit.ContainsKey(strHash))
                                    {
                                        #region 如果hash已经存在,调整次数

                                        dcit[strHash].count = dcit[strHash].count + 1;
                                        // intSand counts rows whose status is anything other than
                                        // 1.
                                        dcit[strHash].intSand = dcit[strHash].intSand + (intSandstatus == 1 ? 0 : 1);
                                        dcit[strHash].intStaticFail = dcit[strHash].intStaticFail + intConFail;
                                        // Column 1 parsed as 1 counts toward intSandAV and as 2
                                        // toward intSandVT; other values count toward neither.
                                        dcit[strHash].intSandAV = dcit[strHash].intSandAV + (intActualSanStatus == 1 ? 1 : 0);
                                        dcit[strHash].intSandVT = dcit[strHash].intSandVT + (intActualSanStatus == 2 ? 1 : 0);
                                        dcit[strHash].intSandFail = dcit[strHash].intSandFail + ((intSandstatus >= 5 && intSandstatus <= 7 ) ? 1 : 0);//沙箱检测失败入库状态号为：5（internal） 6（internal_exception） 7（external）

                                        // For an existing entry, every kind in the list adds one,
                                        // including repeats within the same list.
                                        foreach (int item in lsKind)
                                        {
                                            bool ishas = dcit[strHash].turneffect.ContainsKey(item);
                                            if (!ishas)
                                            {
                                                dcit[strHash].turneffect.Add(item, 1);
                                                continue;
                                            }
                                            dcit[strHash].turneffect[item] = dcit[strHash].turneffect[item] + 1;
                                        }
                                        #endregion
                                    }
                                    else
                                    {
                                        #region 不存在,构建当前数据

                                        // The first row of a hash starts count at 1 and seeds each
                                        // counter from that row alone.
                                        item_new = new IntegratedSourceDay();
                                        item_new.Begin = dateTemp;
                                        item_new.End = dateTemp;
                                        item_new.hash = strHash;
                                        item_new.count = 1;
                                        item_new.intSand= (intSandstatus == 1 ? 0 : 1);
                                        item_new.intSandFail = ((intSandstatus >= 5 && intSandstatus <= 7) ? 1 : 0);//沙箱检测失败入库状态号为：5（internal） 6（internal_exception） 7（external）
                                        item_new.intStaticFail = intConFail;
                                        item_new.intSandAV = (intActualSanStatus == 1 ? 1 /*AV*/ : 0);
                                        item_new.intSandVT = (intActualSanStatus == 2 ? 1 /*VT*/ : 0);
                                        item_new.turneffect = new Dictionary<int, int>();
                                        // For the first row, each distinct kind starts at 1, so a
                                        // kind repeated within this list is counted once here.
                                        foreach (int item in lsKind)
                                        {
                                            bool bContains = false;
                                            if (item_new.turneffect.ContainsKey(item))
                                                bContains = true;
                                            if (!bContains)
                                                item_new.turneffect.Add(item, 1);
                                        }
                                        dcit.Add(strHash, item_new);
                                        #endregion
                                    }
                                }
                                dr.Close();
                            }

                            // Moves to midnight of the next day, since 23:59:59 plus one second is
                            // 00:00:00. If the slice was capped at dtEnd, dtBegin now exceeds
                            // dtEnd and the loop stops.
                            dtBegin = dtTempNextEnd.AddSeconds(1);

                            // Only days that were read to the end reach listTemp.
                            listTemp.AddRange(dcit.Values.ToList());
                        }
                    }
                    sqlite.Close();
                }
            }
            catch (Exception ex)
            {
                // The exception is logged and not rethrown, so execution goes on to publish the
                // finished days and signal the handle.
                new PublicClass().WriteLogFile("Query_failed", ex.ToString());
            }
            // The static list receives the results of every completed day.
            m_listIntegratedSourceDay.AddRange(listTemp);
            // Reached on both the normal and the exception path, so the waiting thread is released
            // in every case except an invalid argument.
            objs.Item4.Set();
        }
    }
}
