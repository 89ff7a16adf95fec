/*
 * Builds an hourly traffic summary over a date range as a JSON array string. One SQLite query
 * groups the logconvert rows by calendar day plus hour. The read loop then folds every day's rows
 * into 24 hour-of-day buckets, so the same hour on different days adds up into one entry. The
 * buckets are ordered by hour and each is turned into text through GetTimes; those pieces are
 * joined with commas inside square brackets.
 */
using Cyribex.Code.Controller;
using LRAnalysis.Code;
using LRAnalysis.Code.DatabaseAccess;
using LRAnalysis.Code.DatabaseAccess.LogRhythmModel;
using LRAnalysis.Code.ReportData.ViewModel;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SQLite;
using System.Linq;
using System.Text;

namespace LRAnalysis.Code.ReportData
{
    /// <summary>
    /// 流量统计
    /// </summary>
    public partial class FluxData
    {
        #region 流量统计 时间段
        /// <summary>
        /// Returns one entry per hour 0–23, even when there is no data. A hour with no rows, or a
        /// query that fails, yields a zero entry.
        /// </summary>
        public string GetFluxTimeJSON(DateTime dtStart, DateTime dtEnd, BackgroundWorker worker)
        {
            StringBuilder sb = new StringBuilder();
            // Truncates each timestamp to its hour, so a row at 13:45 gets the key ending in
            // 13:00:00. The reader later parses this key to find the bucket.
            sb.Append("select strftime('%Y-%m-%d %H:00:00',LogDate) logdate,");
            sb.Append("count(*) lognum,");
            // Location ids and sender IPs are packed into one '|'-separated string per group. They
            // are split apart again when the rows are read.
            sb.Append("group_concat(senderhostlocationid,'|') locationids,");
            sb.Append("group_concat(senderip,'|') senderips,");
            // This distinct count covers only one day-hour group, because the grouping includes
            // the date.
            sb.Append("count(distinct senderip) serialip,");
            // Both bands test SentBytes+RecBytes, the bytes of a row in both directions. Each band
            // counts matching rows, not bytes.
            sb.Append("sum(case when SentBytes+RecBytes between 5000 and 99999999 then 1 else 0 end) smallflux,");
            sb.Append("sum(case when SentBytes+RecBytes between 0 and 5000 then 1 else 0 end) microflux");
            sb.Append(" from logconvert");
            // Filters by calendar day through date(), so both the start day and the end day are
            // included in full.
            sb.Append(" where date(LogDate)>=@logdate1 and date(LogDate)<=@logdate2");
            // Groups by date and hour, so a three-day range can return up to 72 rows for the 24
            // buckets.
            sb.Append(" group by strftime('%Y-%m-%d %H',LogDate)");
            SQLiteParameter[] sp = {
                new SQLiteParameter("@logdate1",DbType.Date),
                new SQLiteParameter("@logdate2",DbType.Date)
            };
            sp[0].Value = dtStart;
            sp[1].Value = dtEnd;
            // Seeds all 24 hour buckets with zero counts and empty lists. Hours with no rows still
            // show up in the output.
            Dictionary<int, FluxTime> di = new Dictionary<int, FluxTime>();
            for (int i = 0; i < 24; i++)
            {
                FluxTime ft = new FluxTime()
                {
                    Time = i,
                    logNum = 0,
                    listCid = new List<string>(),
                    listIP = new List<string>(),
                    serialIP = 0,
                    smallFlux = 0,
                    microFlux = 0
                };
                di.Add(i, ft);
            }
            try
            {
                using (SQLiteConnection conn = new SQLiteConnection(SqLiteHelper.ConnLogRhythm))
                {
                    conn.Open();
                    using (SQLiteCommand cmd = new SQLiteCommand(conn))
                    {
                        cmd.CommandText = sb.ToString();
                        cmd.CommandType = CommandType.Text;
                        foreach (SQLiteParameter parameter in sp)
                        {
                            cmd.Parameters.Add(parameter);
                        }
                        using (SQLiteDataReader sdr = cmd.ExecuteReader())
                        {
                            while (sdr.Read())
                            {
                                int ln = 0;
                                int mf = 0;
                                int si = 0;
                                int sf = 0;
                                // TryParse leaves the value at 0 when a column is null or not a
                                // number, so such a row adds nothing to that count.
                                int.TryParse(sdr["lognum"].ToString(), out ln);
                                int.TryParse(sdr["microflux"].ToString(), out mf);
                                int.TryParse(sdr["serialip"].ToString(), out si);
                                int.TryParse(sdr["smallflux"].ToString(), out sf);
                                string strLocationIds = sdr["locationids"].ToString();
                                string strIP = sdr["senderips"].ToString();
                                string d = sdr["logdate"].ToString();
                                // Rows whose hour key is empty or cannot be parsed stay at
                                // MinValue and are skipped.
                                DateTime tt = DateTime.MinValue;
                                if (d.Length > 0)
                                {
                                    DateTime.TryParse(d, out tt);
                                }
                                if (tt == DateTime.MinValue)
                                {
                                    continue;
                                }
                                // Only the hour is used, which merges the same hour across every
                                // day in the range.
                                int h = tt.Hour;
                                if (di.ContainsKey(h))
                                {
                                    di[h].logNum += ln;
                                    // The per-group distinct counts are summed. An IP seen at
                                    // 09:00 on two days adds 2 here, but it appears only once in
                                    // listIP.
                                    di[h].serialIP += si;
                                    di[h].smallFlux += sf;
                                    di[h].microFlux += mf;
                                    if (strLocationIds != null && strLocationIds.Trim().Length > 0)
                                    {
                                        // RemoveEmptyEntries drops the empty pieces that come from
                                        // consecutive or trailing separators.
                                        di[h].listCid.AddRange(strLocationIds.Split(new[] { '|' }, StringSplitOptions.RemoveEmptyEntries));
                                    }
                                    if (strIP != null && strIP.Trim().Length > 0)
                                    {
                                        di[h].listIP.AddRange(strIP.Split(new[] { '|' }, StringSplitOptions.RemoveEmptyEntries));
                                    }
                                    // Duplicates are removed after each merge. The lists then hold
                                    // unique ids and IPs per hour across all days.
                                    di[h].listCid = di[h].listCid.Distinct().ToList();
                                    di[h].listIP = di[h].listIP.Distinct().ToList();
                                }
                                else
                                {
                                    FluxTime ft = new FluxTime();
                                    ft.Time = h;
                                    ft.listCid = new List<string>();
                                    ft.listIP = new List<string>();
                                    if (strLocationIds != null && strLocationIds.Trim().Length > 0)
                                    {
                                        ft.listCid.AddRange(strLocationIds.Split(new[] { '|' }, StringSplitOptions.RemoveEmptyEntries));
                                    }
                                    if (strIP != null && strIP.Trim().Length > 0)
                                    {
                                        ft.listIP.AddRange(strIP.Split(new[] { '|' }, StringSplitOptions.RemoveEmptyEntries));
                                    }
                                    ft.logNum = ln;
                                    ft.serialIP = si;
                                    ft.smallFlux = sf;
                                    ft.microFlux = mf;
                                    ft.listCid = ft.listCid.Distinct().ToList();
                                    ft.listIP = ft.listIP.Distinct().ToList();
                                    di.Add(h, ft);
                                }
                            }
                            sdr.Close();
                        }
                    }
                    conn.Close();
                }
            }
            catch (Exception ex)
            {
                // The exception is logged and not rethrown. The method still returns the buckets
                // filled so far, or all zeros if the query failed early.
                LogHelper.WriteLog("gz458" + ex.ToString());
            }
            // Sorts by hour so the JSON array runs from 0 to 23.
            var lstFluxTime = di.Values.ToList().OrderBy(p => p.Time).ToList();
            // Each bucket is turned into text by sending it through GetTimes.
            GetTime get = new GetTime()
            {
                GetTimeName = (p => GetTimes(p))
            };
            string strTimes = string.Join(",", lstFluxTime.Select(get.Send));
            // Wraps the comma-joined entries in brackets to form a JSON array literal.
            return "[" + strTimes + "]";
        }
        #endregion
    }
}
