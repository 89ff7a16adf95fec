/*
 * Aggregates rule-match rows from the history SQLite database into per-day, per-domain counters,
 * running as a thread body that receives a date range, a BackgroundWorker and a wait handle packed
 * in a tuple. The range is cut into day-sized windows, and each window is queried on its own. Its
 * rows are grouped by the domain derived from answerip, and the finished groups are appended to a
 * local list. After the loop, that list is merged into the shared m_listIntegratedDomainDay inside
 * MonitorHelper Enter/Exit, and the wait handle is signalled so a waiting caller can continue.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SQLite;
using System.Linq;
using System.Text;
using System.Threading;

namespace LRAnalysis.Code.ReportData
{
    /// <summary>
    /// 综合比较
    /// </summary>
    public partial class ColligateData
    {
        #region 综合数据 天
        /// <summary>
        /// Thread entry point. obj must be a Tuple of start date, end date, BackgroundWorker and
        /// EventWaitHandle. The cast runs before the try block, so any other argument throws before
        /// the handle can be set. On cancellation the method signals the handle and returns without
        /// touching the shared list.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void ThreadGetIntegratedDomainDataDay(object obj)
        {
            var tuple = (Tuple<DateTime, DateTime, BackgroundWorker, EventWaitHandle>)obj;
            var startDate = tuple.Item1;
            var endDate = tuple.Item2;
            var bg = tuple.Item3;
            var ewh = tuple.Item4;

            var sbSql = new StringBuilder();
            // The query text is built once; only its two parameters change for each day window.
            sbSql.AppendFormat(@"SELECT srcip,s_sid,answerip,s_malwaretype,cdn_warn,time_stamp FROM RuleResult");
            sbSql.Append(" WHERE (time_stamp BETWEEN @startDate AND @endDate)");

            var listIntegratedDomainDay = new List<IntegratedDomainDay>();
            try
            {
                using (var conn = new SQLiteConnection(PublicClass.GetSQLiteConnectionString(PublicClass.historyfile, PublicClass.historyfilepwd)))
                {
                    conn.Open();
                    // Cancellation is checked once after opening and then for every row read.
                    // Either check signals the handle and discards everything gathered so far.
                    if (bg.CancellationPending)
                    {
                        conn.Close();
                        ewh.Set();
                        return;
                    }
                    using (var cmd = new SQLiteCommand(conn))
                    {
                        cmd.Parameters.Add(new SQLiteParameter("@startDate", DbType.Date));
                        cmd.Parameters.Add(new SQLiteParameter("@endDate", DbType.Date));
                        cmd.CommandType = CommandType.Text;
                        cmd.CommandText = sbSql.ToString();

                        // startDate moves to the next midnight on each pass, so the loop ends once
                        // it passes endDate.
                        while (startDate <= endDate)
                        {
                            // Grouping is per day: a fresh dictionary means the same domain seen
                            // on two days gives two separate entries.
                            var dicTemp = new Dictionary<string, IntegratedDomainDay>();
                            // Drops the previous window's parameters before the new pair is added.
                            cmd.Parameters.Clear();
                            var range = startDate.AddDays(1);
                            // The window ends one second before the next midnight. Example:
                            // startDate 10:30 on day N gives range 10:30 on day N+1, then midnight
                            // of day N+1 minus one second, which is 23:59:59 on day N.
                            var nextDate = new DateTime(range.Year, range.Month, range.Day, 0, 0, 0).AddSeconds(-1);
                            // Clips the last window so it never goes past the requested end.
                            if (nextDate > endDate) nextDate = endDate;
                            var parameters = new[]{
                                new SQLiteParameter("@startDate", DbType.Date),
                                new SQLiteParameter("@endDate", DbType.Date)
                            };
                            parameters[0].Value = startDate;
                            parameters[1].Value = nextDate;
                            foreach (var p in parameters) cmd.Parameters.Add(p);
                            using (var rdr = (SQLiteDataReader)cmd.ExecuteReader())
                            {
                                while (rdr.Read())
                                {
                                    if (bg.CancellationPending)
                                    {
                                        rdr.Close();
                                        conn.Close();
                                        ewh.Set();
                                        return;
                                    }
                                    var d = new IntegratedDomainDay();
                                    // Each entry is stamped with the window's calendar day at
                                    // midnight, taken from nextDate, which falls on the same day
                                    // as the window start.
                                    var dateTemp = new DateTime(nextDate.Year, nextDate.Month, nextDate.Day, 0, 0, 0);
                                    // Rows whose answerip maps to the same domain string share one
                                    // accumulator for the day.
                                    var keyTemp = StringHelper.GetDomainFromIpAddres(rdr["answerip"].ToString());
                                    d.Day = dateTemp;
                                    d.IP = keyTemp;
                                    var swarn = rdr["cdn_warn"].ToString();
                                    var sSid = rdr["s_sid"].ToString();
                                    var smalltype = rdr["s_malwaretype"].ToString();
                                    var siptype = rdr["srcip"].ToString();
                                    // int.TryParse leaves 0 for empty or unparsable text, so such
                                    // fields add nothing below. isSid holds the parsed cdn_warn
                                    // value, iwarn the parsed srcip value, and itype the parsed
                                    // s_malwaretype value.
                                    int itype = 0;
                                    int iwarn = 0;
                                    int isSid = 0;
                                    int.TryParse(swarn, out isSid);
                                    int.TryParse(smalltype, out itype);
                                    int.TryParse(siptype, out iwarn);
                                    // GetSidKind turns the raw s_sid text into the integer kind
                                    // codes that are tallied in turneffect.
                                    var turntype = GetSidKind(sSid);
                                    if (dicTemp.ContainsKey(keyTemp))
                                    {
                                        // The domain already has an entry for this day, so each
                                        // counter grows by this row's contribution.
                                        dicTemp[keyTemp].NumOfSIPRequest++; //请求次数  IP与操作域名一致
                                        // A row counts as a requesting agent unless the parsed
                                        // cdn_warn value is 1. Values 5 to 7 of that same field
                                        // mark a botnet hit.
                                        dicTemp[keyTemp].NumOfSIPReqAgent += isSid == 1 ? 0 : 1; //请求用户数
                                        dicTemp[keyTemp].NumOfSureAttack += iwarn; //确认为攻击的数量
                                        dicTemp[keyTemp].NumOfSureTrojan += itype == 1 ? 1 : 0; //木马
                                        dicTemp[keyTemp].NumOfSureWormVirus += itype == 2 ? 1 : 0; //蠕虫病毒
                                        dicTemp[keyTemp].NumOfSureBotnet += (isSid >= 5 && isSid <= 7) ? 1 : 0;//僵尸网络
                                        // turneffect maps each kind code to how many rows of this
                                        // domain and day carried it.
                                        foreach (var t in turntype)
                                        {
                                            var flag = dicTemp[keyTemp].turneffect.ContainsKey(t);
                                            if (!flag)
                                            {
                                                dicTemp[keyTemp].turneffect.Add(t, 1);
                                                continue;
                                            }
                                            var tmpdic = dicTemp[keyTemp].turneffect;
                                            tmpdic[t] = tmpdic[t] + 1;

                                        }
                                    }
                                    else
                                    {
                                        // First row for the domain on this day: d, built above,
                                        // becomes the accumulator, and its counters start from
                                        // this row alone.
                                        d.turneffect = new Dictionary<int, int>();
                                        d.Day = dateTemp;
                                        d.IP = keyTemp;
                                        d.NumOfSIPRequest = 1;
                                        d.NumOfSIPReqAgent = isSid == 1 ? 0 : 1;
                                        d.NumOfSureAttack = iwarn;
                                        d.NumOfSureTrojan = itype == 1 ? 1 : 0;
                                        d.NumOfSureWormVirus = itype == 2 ? 1 : 0;
                                        d.NumOfSureBotnet = (isSid >= 5 && isSid <= 7) ? 1 : 0;

                                        foreach (var t in turntype)
                                        {
                                            var flag = d.turneffect.ContainsKey(t);
                                            if (!flag)
                                            {
                                                d.turneffect.Add(t, 1);
                                                continue;
                                            }
                                        }
                                        dicTemp.Add(keyTemp, d);
                                    }
                                }
                                rdr.Close();
                            }
                            // The next window starts at the following midnight, one second after
                            // the current window's end.
                            startDate = nextDate.AddSeconds(1);
                            // Only completed days reach the local list, so an exception partway
                            // through a day loses just that day's partial groups.
                            listIntegratedDomainDay.AddRange(dicTemp.Values.ToList());
                            // Forces a collection after each day, once that day's dictionary is no
                            // longer referenced.
                            GC.Collect();
                        }
                        conn.Close();
                    }
                }
            }
            catch (Exception e)
            {
                // Errors are reported rather than rethrown, and execution falls through to the
                // merge. Days finished before the failure are still published, and the handle is
                // still set.
                PublicClass.ShowMessage(string.Format("遍历数据出错, {0}", e.ToString()));
            }
            try
            {
                // MonitorHelper.Enter on the list itself brackets the append, and the finally
                // makes sure Exit runs even if AddRange throws.
                MonitorHelper.Enter(m_listIntegratedDomainDay);
                m_listIntegratedDomainDay.AddRange(listIntegratedDomainDay);
            }
            finally
            {
                MonitorHelper.Exit(m_listIntegratedDomainDay);
            }

            // Signals completion to whoever waits on the handle, after this batch has been added
            // to the shared list.
            ewh.Set();
        }
        #endregion
    }
}
