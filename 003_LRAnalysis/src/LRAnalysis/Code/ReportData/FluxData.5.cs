/*
 * Reads visit rows for a date window from a SQLite database and turns them into a JSON string for
 * a per-day chart of visitor sources. Each row is folded twice: into a list of per-day entries
 * tagged with source and creation time, and into a dictionary of running totals per source. The
 * totals are sorted by iPV so that at most ten sources become columns. Then every calendar day in
 * the window becomes one record holding each chosen source's iPV for that day, or 0 when no entry
 * matches.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using System.Data;
using LRAnalysis.WebsiteAnalysis;
using System.Data.SQLite;

namespace LRAnalysis.Code.ReportData
{
    /// <summary>
    /// 访客来源和行业信息分析类
    /// </summary>
    public partial class FluxData
    {
        /// <summary>
        /// The returned text has the form
        /// {"cols":[...],"record":[{"key":"yyyy-MM-dd","source":"n",...},...]}, with one record per
        /// day from dtStart to dtEnd inclusive; the worker argument is not used in this body.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string GetSourveVisitorsJSON(DateTime dtStart, DateTime dtEnd, BackgroundWorker worker)
        {
            //按来源排序后的列
            List<SourceVisitors> listOrder = null;

            StringBuilder sbSql = new StringBuilder();
            sbSql.Append(" AND o.ctime BETWEEN @DTSTART AND @DTEND");

            //参数
            SQLiteParameter[] sp = new SQLiteParameter[] {
                new SQLiteParameter(":DTSTART", DbType.Date),
                new SQLiteParameter(":DTEND", DbType.Date)
            };
            // Both bounds are bound as DbType.Date parameters, so the filter compares against the
            // window the caller passes.
            sp[0].Value = dtStart;
            sp[1].Value = dtEnd;

            // dictSVData holds one running total per source key across all rows, while listSVDay
            // keeps one entry per row that has a parseable CTIME; the first picks and orders the
            // columns and the second fills the daily cells.
            Dictionary<string, SourceVisitors> dictSVData = new Dictionary<string, SourceVisitors>();
            List<SourceVisitorsDay> listSVDay = new List<SourceVisitorsDay>();

            try
            {
                using (SQLiteConnection conn = new SQLiteConnection(ConstOfFilePath.OracleSourceVisitorSource))
                {
                    conn.Open();
                    using (SQLiteCommand cmd = new SQLiteCommand(conn))
                    {
                        cmd.CommandText = sbSql.ToString();
                        cmd.CommandType = CommandType.Text;
                        foreach (SQLiteParameter p in sp)
                            cmd.Parameters.Add(p);

                        using (SQLiteDataReader dgr = (SQLiteDataReader)cmd.ExecuteReader())
                        {
                            while (dgr.Read())
                            {
                                string strSource = dgr["SOURCE"].ToString();//来源
                                // Blank or whitespace-only sources share the single "(unknown)"
                                // bucket, so they add up into one column instead of several empty
                                // keys.
                                if (strSource == null || strSource.Trim().Length == 0)
                                    strSource = "(unknown)";

                                int iCount = 0;
                                int iCidVisitorCount = 0;
                                int iIPVisitorCount = 0;
                                int iIVCount = 0;
                                // A count that fails to parse, including an empty string from a
                                // null field, leaves its variable at 0, so a bad value adds
                                // nothing rather than stopping the read.
                                int.TryParse(dgr["COUNT"].ToString(), out iCount);
                                int.TryParse(dgr["CID_COUNT"].ToString(), out iCidVisitorCount);
                                int.TryParse(dgr["IP_COUNT"].ToString(), out iIPVisitorCount);
                                int.TryParse(dgr["IV_COUNT"].ToString(), out iIVCount);
                                string strCid = dgr["COLUMN_IDENTIFY"].ToString();
                                string strIP = dgr["IP"].ToString();
                                string strCreateTime = dgr["CTIME"].ToString();
                                DateTime dtCreateTime = DateTime.MinValue;
                                if (strCreateTime.Length > 0)
                                    DateTime.TryParse(strCreateTime, out dtCreateTime);

                                // Rows whose CTIME is empty or unparseable keep DateTime.MinValue
                                // and are left out of the daily list, but the block below still
                                // adds them to the source totals.
                                if (dtCreateTime != DateTime.MinValue)
                                {
                                    SourceVisitorsDay svDay = new SourceVisitorsDay();
                                    svDay.dtCreateTime = dtCreateTime;
                                    svDay.key = strSource;
                                    svDay.listCid = new List<string>();
                                    svDay.listIP = new List<string>();

                                    // CID and IP fields are '|'-separated lists with empty pieces
                                    // dropped; for example "a||b|a" yields a, b, a, and the
                                    // Distinct below reduces that to a, b.
                                    if (strCid != null && strCid.Trim().Length > 0)//CID不为空
                                        svDay.listCid.AddRange(strCid.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries));

                                    if (strIP != null && strIP.Trim().Length > 0)
                                        svDay.listIP.AddRange(strIP.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries));

                                    svDay.iPV = iCount;
                                    // iUV is filled from IP_COUNT and iCidPV from CID_COUNT, and
                                    // the totals below follow the same mapping.
                                    svDay.iUV = iIPVisitorCount;
                                    svDay.iIV = iIVCount;
                                    svDay.iCidPV = iCidVisitorCount;

                                    //去重
                                    svDay.listCid = svDay.listCid.Distinct().ToList();
                                    svDay.listIP = svDay.listIP.Distinct().ToList();

                                    // Each qualifying row adds its own entry, so two rows for the
                                    // same source and day give two entries, and the daily lookup
                                    // below reads only the first of them.
                                    listSVDay.Add(svDay);
                                }

                                // For a known source, counts are summed and the id lists are
                                // merged, then made distinct again, so each list stays unique
                                // across all of that source's rows.
                                if (dictSVData.ContainsKey(strSource))
                                {
                                    dictSVData[strSource].iPV += iCount;
                                    dictSVData[strSource].iUV += iIPVisitorCount;
                                    dictSVData[strSource].iIV += iIVCount;
                                    dictSVData[strSource].iCidPV += iCidVisitorCount;

                                    if (strCid != null && strCid.Trim().Length > 0)//CID不为空
                                        dictSVData[strSource].listCid.AddRange(strCid.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries));

                                    if (strIP != null && strIP.Trim().Length > 0)
                                        dictSVData[strSource].listIP.AddRange(strIP.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries));

                                    //计算/去重
                                    dictSVData[strSource].listCid = dictSVData[strSource].listCid.Distinct().ToList();
                                    dictSVData[strSource].listIP = dictSVData[strSource].listIP.Distinct().ToList();
                                }
                                else
                                {
                                    // The first row seen for a source creates its total from that
                                    // row's values alone.
                                    SourceVisitors svInfo = new SourceVisitors();
                                    svInfo.key = strSource;
                                    svInfo.listCid = new List<string>();
                                    svInfo.listIP = new List<string>();

                                    if (strCid != null && strCid.Trim().Length > 0)//CID不为空
                                        svInfo.listCid.AddRange(strCid.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries));

                                    if (strIP != null && strIP.Trim().Length > 0)
                                        svInfo.listIP.AddRange(strIP.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries));

                                    svInfo.iPV = iCount;
                                    svInfo.iUV = iIPVisitorCount;
                                    svInfo.iIV = iIVCount;
                                    svInfo.iCidPV = iCidVisitorCount;

                                    //计算/去重
                                    svInfo.listCid = svInfo.listCid.Distinct().ToList();
                                    svInfo.listIP = svInfo.listIP.Distinct().ToList();

                                    dictSVData.Add(strSource, svInfo);
                                }
                            }
                            dgr.Close();
                        }
                    }
                    conn.Close();
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and not rethrown, so output is still built from whatever rows
                // were folded before the failure; if none were folded, the records carry no source
                // values.
                LogHelper.WriteLog("GetSourveVisitorsJSON:" + ex.ToString());
            }

            // Sources are ranked by total iPV, highest first, and this order decides which ten
            // sources get daily values.
            listOrder = dictSVData.Values.ToList().OrderByDescending(p => p.iPV).ToList();

            // cols lists every source in ranked order, not only the ten that get daily values, and
            // the names are joined exactly as they stand.
            string cols = string.Join(",", listOrder.Select(p => p.key));

            // Builds the inclusive list of midnight dates between the two bounds, swapping them if
            // they are reversed; for example, 3 Jan 15:00 to 5 Jan 09:00 becomes 3 Jan, 4 Jan and
            // 5 Jan.
            System.Func<DateTime, DateTime, List<DateTime>> recursiveLoadDay
                = (DateTime dtOne, DateTime dtTwo) =>
                {
                    List<DateTime> alist = new List<DateTime>();
                    int iStatic = 0;
                    // The format-and-parse round trip drops the time of day, so the loop steps
                    // from midnight to midnight.
                    DateTime dtMinDate = Convert.ToDateTime(dtOne.ToString("yyyy-MM-dd 00:00:00"));
                    DateTime dtMaxDate = Convert.ToDateTime(dtTwo.ToString("yyyy-MM-dd 00:00:00"));
                    if (dtMinDate > dtMaxDate)
                    {
                        DateTime dtTemp = dtMinDate;
                        dtMinDate = dtMaxDate;
                        dtMaxDate = dtTemp;
                    }
                    while (dtMaxDate >= dtMinDate)
                    {
                        iStatic++;
                        if (!alist.Contains(dtMinDate))
                            alist.Add(dtMinDate);
                        dtMinDate = dtMinDate.AddDays(1);
                    }
                    return alist;
                };

            List<DateTime> listDays = recursiveLoadDay(dtStart, dtEnd);

            //返回JSON字符串
            StringBuilder sbData = new StringBuilder();

            //最多取前10个来源
            int iColCount = listOrder.Count >= 10 ? 10 : listOrder.Count;

            // Every day in the window gets a record, even when no row fell on that day.
            foreach (DateTime dtTemp0 in listDays)
            {
                sbData.Append("{" + "\"key\":\"" + dtTemp0.ToString("yyyy-MM-dd") + "\",");

                StringBuilder sbRow = new StringBuilder();
                for (int i = 0; i < iColCount; i++)
                {
                    int colSum = 0;
                    // Matching uses the date part and the source key, and Any followed by Find
                    // scans listSVDay twice for each cell.
                    if (listSVDay.Any(p => p.dtCreateTime.Date == dtTemp0.Date && p.key == listOrder[i].key))
                        colSum = listSVDay.Find(p => p.dtCreateTime.Date == dtTemp0.Date && p.key == listOrder[i].key).iPV;

                    // The value is written as a quoted string, so a cell with no match appears as
                    // "0".
                    sbRow.Append("\"" + listOrder[i].key + "\":" + "\"" + colSum.ToString() + "\",");
                }
                // This removes the trailing comma after the last source pair; the check only
                // guards the case with no columns.
                if (sbRow.Length > 0)
                    sbRow.Remove(sbRow.Length - 1, 1);

                sbData.Append(sbRow.ToString());
                sbData.Append("},");
            }
            // This strips the comma after the last day record before the records are wrapped in
            // the outer object.
            if (sbData.Length > 0)
                sbData.Remove(sbData.Length - 1, 1);

            //返回JSON数据
            return 
                @"{""cols"":["+cols+@"],""record"":["+
                sbData.ToString()+"]}";
        }

    }
}
