/*
 * Builds per-day, per-region traffic figures from the SQLite history database on a worker thread.
 * The argument is a tuple of start time, end time, BackgroundWorker and wait handle. The range is
 * cut into calendar-day slices, and the command runs once per slice with @sdate and @edate bound.
 * Rows are folded into one IntegratedAreaDay per region string, gathered in a local list, and
 * appended to the shared m_listIntegratedAreaDay under the flag lock. The wait handle is then
 * signalled, including when the work is cancelled or fails.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SQLite;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Threading;
using LRAnalysis.Code;

namespace LRAnalysis.Code.ReportData
{
    /// <summary>
    /// 综合数据统计
    /// </summary>
    public partial class ColligateData
    {
        /// <summary>
        /// 根据时间,每天每个网站的数据
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void ThreadGetIntegratedAreaDataDay(object obj)
        {
            // The cast throws if the caller passes any other argument type; this happens before
            // the try block, so the message box and event signalling do not cover it.
            Tuple<DateTime, DateTime, BackgroundWorker, EventWaitHandle> args =
                 (Tuple<DateTime, DateTime, BackgroundWorker, EventWaitHandle>)obj;
            DateTime startTime = args.Item1;
            DateTime endTime = args.Item2;
            BackgroundWorker bgworkerArg = args.Item3;

            StringBuilder sb_sql = new StringBuilder();
            sb_sql.Append("");
            sb_sql.Append("");

            List<IntegratedAreaDay> list_ret_int = new List<IntegratedAreaDay>();

            try
            {
                // Because FailIfMissing=false, a missing history file is created empty instead of
                // raising an error.
                using (SQLiteConnection myconn = new SQLiteConnection("Data Source=" + PublicClass.historyfile + ";Pooling=true;FailIfMissing=false;Password=" + PublicClass.historyfilepwd + ""))
                {
                    CommonFun.OpenConnection(myconn);
                    // A cancellation seen here returns before any query runs, so nothing is merged
                    // into the shared list.
                    if (bgworkerArg.CancellationPending)
                    {
                        CommonFun.CloseDb(myconn);
                        PublicClass.SetEvent(args.Item4);

                        return;
                    }
                    using (SQLiteCommand myCmd = new SQLiteCommand(myconn))
                    {
                        myCmd.CommandText = "pragma auto_vacuum=1";//开启数据库增量清理
                        myCmd.ExecuteNonQuery();
                        myCmd.CommandType = CommandType.Text;
                        myCmd.CommandText = sb_sql.ToString();

                        while (startTime <= endTime)
                        {
                            Dictionary<string, IntegratedAreaDay> dic_in = new Dictionary<string, IntegratedAreaDay>();

                            // The same command object is reused for every day, so the previous
                            // day's parameters must be removed before the two new ones are added.
                            myCmd.Parameters.Clear();

                            DateTime dtd = startTime.AddDays(1);
                            DateTime edateDay = new DateTime(dtd.Year, dtd.Month, dtd.Day, 0, 0, 0).AddSeconds(-1);
                            // This clamp trims the last slice to endTime. If endTime is 15:00 on
                            // D+1, that slice runs from 00:00:00 to 15:00.
                            if (edateDay > endTime) edateDay = endTime;

                            SQLiteParameter[] sps =
                            {
                                new SQLiteParameter("@sdate", DbType.Date), new SQLiteParameter("@edate", DbType.Date)
                            };
                            sps[0].Value = startTime;
                            sps[1].Value = edateDay;

                            foreach (var sp in sps)
                            {
                                myCmd.Parameters.Add(sp);
                            }

                            using (SQLiteDataReader dr = (SQLiteDataReader)myCmd.ExecuteReader())
                            {
                                while (dr.Read())
                                {
                                    // Cancelling mid-read discards every day collected so far,
                                    // because the return skips the merge into the shared list.
                                    if (bgworkerArg.CancellationPending)
                                    {
                                        dr.Close();
                                        CommonFun.CloseDb(myconn);
                                        PublicClass.SetEvent(args.Item4);
                                        return;
                                    }
                                    IntegratedAreaDay ia = new IntegratedAreaDay();
                                    // Each row is stamped with midnight of its slice's day, so all
                                    // rows in one slice share a date.
                                    DateTime dataTime = new DateTime(edateDay.Year, edateDay.Month, edateDay.Day, 0, 0, 0);
                                    // Rows are grouped by the region string mapped from the IP,
                                    // not by the raw IP, so different addresses in one region
                                    // share one entry.
                                    string ip = dr["ip"].ToString().Ip2Region();
                                    ia.datetime = dataTime;
                                    ia.ip = ip;

                                    string sid = dr["sid"].ToString();
                                    string protocol = dr["appProtocol"].ToString();
                                    string direction = dr["direction"].ToString();
                                    string recvByte = dr["recvByte"].ToString();
                                    int ipProtocol = 0;
                                    int sidInt = 0;
                                    int directionInt = 0;
                                    // TryParse leaves 0 when the text is not a number. A bad sid
                                    // therefore counts toward userpopu, and a bad direction or
                                    // recvByte adds nothing to tcp, udp or weburl.
                                    int.TryParse(sid, out sidInt);
                                    int.TryParse(direction, out ipProtocol);
                                    int.TryParse(recvByte, out directionInt);
                                    List<int> sidkind = GetSidKind(protocol);
                                    if (dic_in.ContainsKey(ip))
                                    {
                                        dic_in[ip].effecttime++;
                                        // userpopu counts every row whose sid is not 1, and popu
                                        // counts only sids from 5 to 7.
                                        dic_in[ip].userpopu += sidInt == 1 ? 0 : 1;
                                        dic_in[ip].weburl += directionInt;
                                        dic_in[ip].tcp += ipProtocol == 1 ? 1 : 0;
                                        dic_in[ip].udp += ipProtocol == 2 ? 1 : 0;
                                        dic_in[ip].popu += (sidInt >= 5 && sidInt <= 7) ? 1 : 0;
                                        // Each kind returned for the protocol adds one to its
                                        // count in turneffect, and a kind not yet present starts
                                        // at 1.
                                        foreach (int side in sidkind)
                                        {  //添加会话信息
                                            if (!dic_in[ip].turneffect.ContainsKey(side))
                                                dic_in[ip].turneffect.Add(side, 1);
                                            else
                                                dic_in[ip].turneffect[side] = dic_in[ip].turneffect[side] + 1;
                                        }
                                    }
                                    else
                                    {
                                        IntegratedAreaDay iad = new IntegratedAreaDay();
                                        iad.datetime = dataTime;
                                        iad.ip = ip;
                                        iad.effecttime = 1; //上网时段
                                        iad.userpopu = (sidInt == 1 ? 0 : 1); //上网人口
                                        iad.weburl = directionInt; //网址流量
                                        iad.tcp = (ipProtocol == 1 ? 1 : 0);
                                        iad.udp = (ipProtocol == 2 ? 1 : 0); //udp流量
                                        iad.popu = (sidInt >= 5 && sidInt <= 7) ? 1 : 0; //人口次数
                                        iad.turneffect = new Dictionary<int, int>();
                                        foreach (int ss in sidkind)
                                        {
                                            // In a new entry, a kind that appears more than once
                                            // in sidkind is recorded once with a count of 1.
                                            if ((!iad.turneffect.ContainsKey(ss)))
                                                iad.turneffect.Add(ss, 1);
                                        }
                                        dic_in.Add(ip, iad);
                                    }
                                }
                                dr.Close();
                            }
                            startTime = edateDay.AddSeconds(1);
                            // A day's entries reach the result list only after all its rows are
                            // read. An exception therefore loses that day but keeps the earlier
                            // days.
                            list_ret_int.AddRange(dic_in.Values.ToList());
                            // Memory is collected after each day's aggregation is done.
                            PublicClass.GCCollect();
                        }
                    }
                    CommonFun.CloseDb(myconn);
                }
            }
            catch (Exception ex_rs)
            {
                // After this message the method still goes on to merge whatever whole days were
                // collected and to signal the event.
                CommonFun.ShowMsgBox("综合数据报表分析失败!" + ex_rs.ToString());
            }
            try
            {
                // The shared list is changed only while the flag lock is held. Releasing it in
                // finally means a failing AddRange cannot leave the lock taken.
                AcquireFlagLock();
                m_listIntegratedAreaDay.AddRange(list_ret_int);
            }
            finally
            {
                ReleaseFlagLock();
            }

            // This signal covers the normal and failure paths, while the cancellation returns
            // signal at their own exits.
            PublicClass.SetEvent(args.Item4); 
        }
    }
}
