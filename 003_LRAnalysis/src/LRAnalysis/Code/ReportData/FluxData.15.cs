/*
 * Builds a JSON fragment of traffic per day for the range dtStart to dtEnd from the
 * engine_result_visitors table in the local SQLite database. GetFluxDayJSON first fills a
 * dictionary with one zero entry per day. It then reads grouped rows from the database and merges
 * each row into the entry for its calendar day. Finally it sorts the days by date and passes each
 * one to FluxDayItemJSON.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using System.ComponentModel;
using LRAnalysis.Code.ReportModel;
using PFC.Util;
using LRAnalysis.Code.Tools;
using LRAnalysis.Code.Model;

namespace LRAnalysis.Code.ReportData
{
    public partial class FluxData
    {
        ///<summary>
        /// 流量趋势按天JSON
        ///</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string GetFluxDayJSON(DateTime dtStart, DateTime dtEnd, BackgroundWorker worker)
        {
            StringBuilder sbSql = new StringBuilder();
            // Both bounds are bound as DbType.Date parameters, so the query compares AddTime
            // against them through parameters and not through text pasted into the SQL.
            SQLiteParameter[] pars = new SQLiteParameter[] { 
                new SQLiteParameter("@dtStart", DbType.Date),
                new SQLiteParameter("@dtEnd", DbType.Date)
            };
            pars[0].Value = dtStart;
            pars[1].Value = dtEnd;
            // Keyed by day, so several query rows that fall on the same day add into one
            // FluxDayTime, and days with no rows still show up with zeros.
            Dictionary<DateTime, FluxDayTime> dic_Day = new Dictionary<DateTime, FluxDayTime>();
            {
                int i = 0;
                // The do-while always adds dtStart, even when dtStart is not before dtEnd; after
                // that it adds days only while they stay before dtEnd. For example, 1 Mar to 4 Mar
                // gives keys for 1, 2 and 3 Mar.
                do
                {
                    FluxDayTime _fdzero = new FluxDayTime();
                    _fdzero.AddTimeDate = dtStart.AddDays(i);
                    _fdzero.PV = 0;
                    _fdzero.listCid = new List<string>();
                    _fdzero.listIP = new List<string>();
                    _fdzero.IP = 0;
                    _fdzero.Size = 0;
                    _fdzero.UV = 0;
                    dic_Day.Add(dtStart.AddDays(i), _fdzero);
                    i++;
                }
                while (dtStart.AddDays(i) < dtEnd);
            }
            {
                // Rows are grouped by the exact AddTime value, so one calendar day can come back
                // as several rows; the loop below merges them.
                sbSql.Append("select AddTime as AddTime,Sum(PV) as PV,group_concat(cid) as cid,group_concat(ip) as ip from engine_result_visitors");
                sbSql.Append(" where AddTime between @dtStart and @dtEnd group by AddTime");
            }
            List<FluxDayTime> listDay;
            try
            {
                // The connection string comes from PublicMain.U_SQLitePath, and the using blocks
                // dispose the connection, command and reader even when an exception leaves the
                // loop early.
                using (SQLiteConnection con = new SQLiteConnection(PublicClass.GetSQLiteConnectionString(PublicMain.U_SQLitePath)))
                {
                    con.Open();
                    using (SQLiteCommand cmd = new SQLiteCommand(con))
                    {
                        cmd.CommandText = sbSql.ToString();
                        cmd.CommandType = CommandType.Text;
                        foreach (var par in pars) cmd.Parameters.Add(par);
                        using (SQLiteDataReader sdr = cmd.ExecuteReader())
                        {
                            while (sdr.Read())
                            {
                                int intPV = 0;
                                int intUV = 0;
                                int intIP = 0;
                                int intSize = 0;
                                // When a value is not an integer, TryParse leaves its counter at
                                // 0, so a bad value adds nothing to the totals.
                                int.TryParse(sdr["PV"].ToString(), out intPV);
                                int.TryParse(sdr["UV"].ToString(), out intUV);
                                int.TryParse(sdr["IP"].ToString(), out intIP);
                                int.TryParse(sdr["Size"].ToString(), out intSize);
                                string strCids = sdr["cid"].ToString();
                                string strIps = sdr["ip"].ToString();
                                string strAddTime = sdr["AddTime"].ToString();
                                // If AddTime is empty or does not parse, dt stays at
                                // DateTime.MinValue and the row is skipped.
                                DateTime dt = DateTime.MinValue;
                                if (strAddTime.Length > 0)
                                {
                                    DateTime.TryParse(strAddTime, out dt);
                                }
                                if (dt == DateTime.MinValue)
                                {
                                    continue;
                                }
                                // Drops the time of day so that rows at, say, 08:15 and 17:40 on
                                // the same date fall under one key. This only matches a prefilled
                                // key when that key is also at midnight.
                                DateTime dtt = new DateTime(dt.Year, dt.Month, dt.Day, 0, 0, 0);
                                bool bKey = dic_Day.ContainsKey(dtt);
                                if (bKey)
                                {
                                    dic_Day[dtt].PV += intPV;
                                    dic_Day[dtt].IP += intIP;
                                    dic_Day[dtt].Size += intSize;
                                    dic_Day[dtt].UV += intUV;
                                    if ((strCids != null) && strCids.Trim().Length > 0)
                                    {
                                        // The concatenated ids are split on '|' and empty pieces
                                        // are dropped before they are added to the day's list.
                                        dic_Day[dtt].listCid.AddRange(strCids.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries));
                                    }
                                    if ((strIps != null) && strIps.Trim().Length > 0)
                                    {
                                        dic_Day[dtt].listIP.AddRange(strIps.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries));
                                    }
                                    // Removing duplicates after every merge keeps each day's lists
                                    // free of repeated ids and addresses across all the rows
                                    // merged into it.
                                    dic_Day[dtt].listCid = dic_Day[dtt].listCid.Distinct().ToList();
                                    dic_Day[dtt].listIP = dic_Day[dtt].listIP.Distinct().ToList();
                                }
                                else
                                {
                                    // Handles a row whose day was not prefilled. It builds a new
                                    // entry from this row alone, using the same splitting and
                                    // duplicate removal as the merge branch.
                                    FluxDayTime _fdzero = new FluxDayTime();
                                    _fdzero.AddTimeDate = dtt;
                                    _fdzero.listCid = new List<string>();
                                    _fdzero.listIP = new List<string>();
                                    if ((strCids != null) && strCids.Trim().Length > 0)
                                    {
                                        _fdzero.listCid.AddRange(strCids.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries));
                                    }
                                    if ((strIps != null) && strIps.Trim().Length > 0)
                                    {
                                        _fdzero.listIP.AddRange(strIps.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries));
                                    }
                                    _fdzero.PV = intPV;
                                    _fdzero.IP = intIP;
                                    _fdzero.Size = intSize;
                                    _fdzero.UV = intUV;
                                    _fdzero.listCid = _fdzero.listCid.Distinct().ToList();
                                    _fdzero.listIP = _fdzero.listIP.Distinct().ToList();
                                    dic_Day.Add(dtt, _fdzero);
                                }
                            }
                            sdr.Close();
                        }
                    }
                    con.Close();
                }
            }
            catch (Exception ex)
            {
                // Any failure is logged and swallowed, so the method still returns JSON built from
                // whatever days were filled before the error, including the zero entries.
                MyDeBug.debug("FluxData_GetFluxDayJSON失败" + ex.ToString());
            }
            // Sorting by AddTimeDate puts the days in calendar order, because the dictionary does
            // not promise any order for its values.
            listDay = dic_Day.Values.ToList().OrderBy(p => p.AddTimeDate).ToList();
            string strreturn = string.Join(",", listDay.Select(p => FluxDayItemJSON(p)));
            // The items are joined with commas and wrapped in braces, so what FluxDayItemJSON
            // returns for each day must be a valid member of one JSON object.
            return "{" + strreturn + "}";
        }
    }
}
