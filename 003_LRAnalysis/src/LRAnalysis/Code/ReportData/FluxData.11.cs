/*
 * Runs on a worker thread and gathers per-area visitor totals for each day of a time range from
 * the SQLite history database. The caller packs the range, a BackgroundWorker and a wait handle
 * into one tuple. The method opens one connection and reuses one command for a fixed join query,
 * rebinding its time window for each day. For each day it groups rows by splash title into
 * AreaVisitorsDay records and then calls _UpdateToService. The collected records are appended to
 * the shared static m_listAreaVisitorsDay under EventQueueManager's lock, and the wait handle is
 * set on cancellation and on completion.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data.SQLite;
using System.ComponentModel;
using System.Threading;
using Newtonsoft.Json;

namespace LRAnalysis.Code.ReportData
{
    public partial class FluxData
    {
        /// <summary>
        /// 线程调用，从数据库查询时段内，每个区域每天的数据
        /// </summary>
        /// <param name="obj"></param>
        private static void ThreadGetAreaDataDay(object obj)
        {
            // obj must be exactly this tuple, in this order: window start, window end, the worker
            // polled for cancellation, and the handle signalled when finished.
            Tuple<DateTime, DateTime, BackgroundWorker, EventWaitHandle> item = (Tuple<DateTime, DateTime, BackgroundWorker, EventWaitHandle>)obj;

            DateTime dt = item.Item1;
            DateTime dtEnd = item.Item2;
            BackgroundWorker bgw = item.Item3;
            EventWaitHandle EventWait = item.Item4;

            // The join reaches the area title through device info and wifi settings. It keeps only
            // rows with non-null cid and cmac whose did belongs to the wifi ids from
            // SQLHelper.GetUserWifiId(); that list is spliced into the text, not bound as a
            // parameter.
            StringBuilder sb = new StringBuilder();
            sb.Append("select a.cid,a.sip,a.did,c.splash_title_cn,c.wifi_name_cn,a.timestamp,a.reserver1 ");
            sb.Append("from WIFI_DEVLOG a inner join WIFI_DEVINFO as b on a.did=b.did and a.wifi=b.wifi and a.reserver2=b.zb ");
            sb.Append("inner join WIFI_WIFISETTING as c on b.wifi=c.wifi_id ");
            sb.Append("where a.timestamp>=@startTime and a.timestamp<=@endTime ");
            sb.Append("and a.sip=b.dip and a.cid is not null and a.cmac is not null and a.did in (");
            sb.Append("select did from WIFI_DEVINFO where wifi in (").Append(SQLHelper.GetUserWifiId()).Append("))");
            sb.Append("order by cid desc");
            // Holds the records of every finished day and is only merged into the shared list
            // after the connection work ends, so a failure partway still publishes the days
            // completed before it.
            List<AreaVisitorsDay> listAreaVisitorsDay = new List<AreaVisitorsDay>();
            try
            {
                using (SQLiteConnection con = new SQLiteConnection(PublicClass.historyfile.AESEncrypt(PublicClass.historyfilepwd)))
                {
                    con.Open();
                    // Cancellation is checked here and again for each row; on cancel nothing
                    // collected so far reaches m_listAreaVisitorsDay.
                    if (bgw.CancellationPending)
                    {
                        con.Close();
                        EventWait.Set();
                        return;
                    }
                    using (SQLiteCommand cmd = new SQLiteCommand(con))
                    {
                        cmd.CommandText = "";
                        cmd.Parameters.Clear();
                        cmd.CommandType = System.Data.CommandType.Text;
                        cmd.CommandText = sb.ToString();
                        while (dt <= dtEnd)
                        {
                            // A fresh map for each day, keyed by splash_title_cn, gives each area
                            // at most one record per day.
                            Dictionary<string, AreaVisitorsDay> dicAreaVisitorsDay = new Dictionary<string, AreaVisitorsDay>();
                            cmd.Parameters.Clear();
                            DateTime dtTime = dt.AddDays(1);
                            // Despite its name, startTime is the window end: the last second of
                            // dt's day. For dt at 08:30, dtTime is 08:30 the next day and
                            // startTime becomes 23:59:59 of dt's day.
                            DateTime startTime = new DateTime(dtTime.Year, dtTime.Month, dtTime.Day, 0, 0, 0).AddSeconds(-1);
                            // Clamping keeps the last window inside the range; afterwards dt
                            // becomes dtEnd plus one second and the loop stops.
                            if (startTime > dtEnd)
                            {
                                startTime = dtEnd;
                            }
                            SQLiteParameter[] parameters = new SQLiteParameter[]{
                                new SQLiteParameter("@startTime", System.Data.DbType.Date),
                                new SQLiteParameter("@endTime", System.Data.DbType.Date)};
                            parameters[0].Value = dt;
                            parameters[1].Value = startTime;
                            foreach (SQLiteParameter parameter in parameters)
                            {
                                cmd.Parameters.Add(parameter);
                            }
                            using (SQLiteDataReader sdr = (SQLiteDataReader)cmd.ExecuteReader())
                            {
                                while (sdr.Read())
                                {
                                    if (bgw.CancellationPending)
                                    {
                                        sdr.Close();
                                        con.Close();
                                        EventWait.Set();
                                        return;
                                    }

                                    // The report date is midnight of the window's end day, which
                                    // is the day being processed.
                                    DateTime dtDay = new DateTime(startTime.Year, startTime.Month, startTime.Day, 0, 0, 0);
                                    string last = sdr["splash_title_cn"].ToString();
                                    string ip = sdr["sip"].ToString();
                                    string did = sdr["did"].ToString();
                                    string cid = sdr["cid"].ToString();
                                    string authCount = sdr["reserver1"].ToString();

                                    // ToString turns a DBNull into empty text, so blank or
                                    // whitespace-only values are normalised to "".
                                    if (cid == null || cid.Trim().Length == 0)
                                    {
                                        cid = "";
                                    }
                                    if (ip == null || ip.Trim().Length == 0)
                                    {
                                        ip = "";
                                    }

                                    // A failed parse leaves 0, so a non-numeric did adds nothing
                                    // to DeviceNum and is not counted as a member. For example,
                                    // did "1" with reserver1 "3" adds 1 to DeviceNum, 1 to
                                    // MemberNum and 3 to PeopleNum.
                                    int member = 0;
                                    int auch = 0;
                                    int.TryParse(did, out member);
                                    int.TryParse(authCount, out auch);
                                    // LoginNum counts rows per area, and the cid and IP lists keep
                                    // duplicates.
                                    if (dicAreaVisitorsDay.ContainsKey(last))
                                    {
                                        dicAreaVisitorsDay[last].LoginNum += 1;
                                        dicAreaVisitorsDay[last].listCid.Add(cid);
                                        dicAreaVisitorsDay[last].listIP.Add(ip);
                                        dicAreaVisitorsDay[last].DeviceNum += member;
                                        dicAreaVisitorsDay[last].MemberNum += member == 1 ? 1 : 0;
                                        dicAreaVisitorsDay[last].PeopleNum += auch;
                                    }
                                    else
                                    {
                                        AreaVisitorsDay avd = new AreaVisitorsDay();
                                        avd.Logindate = dtDay;
                                        avd.Place = last;
                                        avd.LoginNum = 1;
                                        avd.listCid = new List<string>();
                                        avd.listCid.Add(cid);
                                        avd.listIP = new List<string>();
                                        avd.listIP.Add(ip);
                                        avd.DeviceNum = member;
                                        avd.MemberNum = member == 1 ? 1 : 0;
                                        avd.PeopleNum = auch;
                                        dicAreaVisitorsDay.Add(last, avd);
                                    }
                                }
                                sdr.Close();
                            }

                            // The next window starts one second after this one ends, at midnight
                            // of the following day.
                            dt = startTime.AddSeconds(1);
                            listAreaVisitorsDay.AddRange(dicAreaVisitorsDay.Values.ToList());
                            //更新上报
                            _UpdateToService();
                        }
                    }
                    con.Close();
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and swallowed, so the days already finished are still
                // published and the handle is still set.
                Log.HandleOnlyLoginfo(string.Format("ThreadGetAreaDataDay：{0}", ex.ToString()));
            }

            try
            {
                // The static list is shared with other threads. WaitOne and Release bracket the
                // append, and the finally block releases the lock even if AddRange throws.
                EventQueueManager.GetInstance().WaitOne();
                m_listAreaVisitorsDay.AddRange(listAreaVisitorsDay);
            }
            finally
            {
                EventQueueManager.GetInstance().Release();
            }

            // Tells the waiting caller that this worker is done.
            EventWait.Set();
        }
    }
}
