/*
 * Builds a JSON chart table of daily visit counts per domain between two dates from the SQLite
 * access statistics. One query yields a row per domain and day. Each row feeds a list of per-day
 * records and a dictionary of per-domain running totals. Domains are ranked by total visits, and
 * for every calendar day in the range a row is emitted with the visit count of each of the top ten
 * domains. Any database error is logged, not thrown, so the caller can still receive a valid but
 * empty or partial table.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data.SQLite;
using System.Data;
using System.ComponentModel;
using System.Web;
using LRAnalysis.Code.Tools;

namespace LRAnalysis.Code.ReportData
{
    public partial class FluxData
    {
        /// <summary>
        /// Get domain visitor list for html
        /// </summary>
        /// <param name="dtStart">Start Date</param>
        /// <param name="dtEnd">End Date</param>
        /// <param name="worker">Load backgroud work state</param>
        /// <returns>Domain visitor list for html</returns>
        public String GetDomainVisitorsJSON(DateTime dtStart, DateTime dtEnd, BackgroundWorker worker)
        {
            // Per-domain totals sorted by total visits; filled after the query and used to choose
            // and order the chart columns.
            List<DomainVisitors> lstOrder = null;
            StringBuilder sbQuery = new StringBuilder();
            // Subquery a groups by domain and day: distinct source IPs, summed access counts and
            // distinct anonymous ids. Subquery c lists every day with data and is cross joined by
            // the always-true condition. Subquery d concatenates the distinct
            // day-counter/anonymous-id pairs. Rows are ordered by date, then by distinct IP count.
            sbQuery.Append("select c.DateUTC, a.v_ip, a.e_pv, a.e_uv, a.v_ip_day, b.domain_id, d.cids ")
                .Append("from ( ")
                .Append("         select count(distinct ip_org_string) as v_ip ")
                .Append("              , sum(access_count) as e_pv, count(distinct anon_id) as e_uv ")
                .Append("              , dateUTC, domain_id, ip_cnt_day as v_ip_day ")
                .Append("           from stat_access ")
                .Append("          where dateUTC between @Start_Date and @End_Date group by domain_id, dateUTC ")
                .Append("       ) as a, domain as b ")
                .Append("join (select DateUTC from stat_access where dateUTC between @Start_Date and @End_Date group by dateUTC) as c ")
                .Append("  on 1 = 1 ")
                .Append("join ( ")
                .Append("         select domain_id, dateUTC, group_concat(distinct (ip_cnt_cid_day || '_' || anon_id)) as cids ")
                .Append("           from stat_access ")
                .Append("          where dateUTC between @Start_Date and @End_Date group by domain_id, dateUTC ")
                .Append("       ) as d ")
                .Append("  on a.dateUTC = c.DateUTC and a.domain_id = d.domain_id and a.dateUTC = d.dateUTC and a.domain_id = b.domain_id order by 1, 2");

            // Both bounds are bound as dates, so the between filter includes the start and end
            // days.
            SQLiteParameter[] spParams = new SQLiteParameter[2];
            spParams[0] = new SQLiteParameter("@Start_Date", DbType.Date);
            spParams[1] = new SQLiteParameter("@End_Date", DbType.Date);

            spParams[0].Value = dtStart;
            spParams[1].Value = dtEnd;

            // The dictionary holds one running total per domain key. The list holds one entry per
            // domain and day, and later supplies the per-cell values.
            Dictionary<String, DomainVisitors> ddvsOut = new Dictionary<String, DomainVisitors>();
            List<DomainVisitorsDay> ldvdVisitors = new List<DomainVisitorsDay>();
            // On failure the exception is only logged. JSON is still built from whatever rows were
            // read before the error, possibly none.
            try
            {
                String strConnection = CommonUtility.GetDBConnectionStr();
                using (SQLiteConnection cnLite = new SQLiteConnection(strConnection))
                {
                    cnLite.Open();
                    using (SQLiteCommand cmLite = new SQLiteCommand(cnLite))
                    {
                        cmLite.CommandText = sbQuery.ToString();
                        cmLite.CommandType = CommandType.Text;
                        foreach (SQLiteParameter spParam in spParams)
                            cmLite.Parameters.Add(spParam);

                        using (SQLiteDataReader sdrSelect = (SQLiteDataReader)cmLite.ExecuteReader())
                        {
                            while (sdrSelect.Read())
                            {
                                // A blank or whitespace domain is grouped under the key "default",
                                // so such rows are merged into one domain.
                                String strDomain = sdrSelect["domain"].ToString(), strIPs = null, strCid = null, strDate = null;
                                Int32 iVisit = 0, iPV = 0, iUV = 0, iIPDay = 0;
                                DateTime dtLimit = DateTime.MinValue;

                                if (strDomain == null || strDomain.Trim().Length == 0)
                                    strDomain = "default";

                                // When a value does not parse, TryParse leaves the counter at
                                // zero, so a bad cell adds nothing to the totals.
                                Int32.TryParse(sdrSelect["v_ip"].ToString(), out iVisit);
                                Int32.TryParse(sdrSelect["e_pv"].ToString(), out iPV);
                                Int32.TryParse(sdrSelect["e_uv"].ToString(), out iUV);
                                Int32.TryParse(sdrSelect["v_ip_day"].ToString(), out iIPDay);
                                strCid = sdrSelect["cids"].ToString();
                                strIPs = sdrSelect["ips"].ToString();
                                strDate = sdrSelect["DateUTC"].ToString();

                                // dtLimit stays at DateTime.MinValue if the date is empty or
                                // unparseable. That value is the marker for skipping the per-day
                                // record.
                                if (strDate.Length > 0)
                                    DateTime.TryParse(strDate, out dtLimit);

                                // Rows without a usable date are left out of the daily list, but
                                // the code below still adds them to the domain totals.
                                if (dtLimit != DateTime.MinValue)
                                {
                                    DomainVisitorsDay dvdVisitor = new DomainVisitorsDay();
                                    dvdVisitor.dayDate = dtLimit;
                                    dvdVisitor.domain = strDomain;
                                    dvdVisitor.listCid = new List<String>();
                                    dvdVisitor.listIP = new List<String>();
                                    // Both lists are split on '|' with empty entries removed, so
                                    // an empty string gives an empty list and never a single blank
                                    // item.
                                    if (strCid != null && strCid.Trim().Length > 0)
                                        dvdVisitor.listCid.AddRange(strCid.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries));
                                    if (strIPs != null && strIPs.Trim().Length > 0)
                                        dvdVisitor.listIP.AddRange(strIPs.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries));
                                    dvdVisitor.visitId = iVisit;
                                    dvdVisitor.uniqueVisitor = iUV;
                                    dvdVisitor.ipDayCount = iIPDay;
                                    dvdVisitor.pageView = iPV;
                                    // Duplicates within the row are dropped after the lists are
                                    // filled.
                                    dvdVisitor.listCid = dvdVisitor.listCid.Distinct().ToList();
                                    dvdVisitor.listIP = dvdVisitor.listIP.Distinct().ToList();

                                    ldvdVisitors.Add(dvdVisitor);
                                }

                                // A repeated domain accumulates its four counters across days. Its
                                // id and IP lists are merged and de-duplicated again, so they stay
                                // unique over the whole range.
                                if (ddvsOut.ContainsKey(strDomain))
                                {
                                    DomainVisitors dmv = ddvsOut[strDomain];
                                    dmv.totalVisitId += iVisit;
                                    dmv.totalUniqueVisitor += iUV;
                                    dmv.totalIPDay += iIPDay;
                                    dmv.totalPageView += iPV;
                                    if (strCid != null && strCid.Trim().Length > 0)
                                        ddvsOut[strDomain].listCid.AddRange(strCid.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries));
                                    if (strIPs != null && strIPs.Trim().Length > 0)
                                        ddvsOut[strDomain].listIP.AddRange(strIPs.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries));
                                    ddvsOut[strDomain].listCid = ddvsOut[strDomain].listCid.Distinct().ToList();
                                    ddvsOut[strDomain].listIP = ddvsOut[strDomain].listIP.Distinct().ToList();
                                }
                                else
                                {
                                    DomainVisitors dmv = new DomainVisitors();
                                    dmv.domain = strDomain;
                                    dmv.listCid = new List<String>();
                                    dmv.listIP = new List<String>();
                                    if (strCid != null && strCid.Trim().Length > 0)
                                        dmv.listCid.AddRange(strCid.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries));
                                    if (strIPs != null && strIPs.Trim().Length > 0)
                                        dmv.listIP.AddRange(strIPs.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries));
                                    dmv.totalVisitId = iVisit;
                                    dmv.totalUniqueVisitor = iUV;
                                    dmv.totalIPDay = iIPDay;
                                    dmv.totalPageView = iPV;
                                    dmv.listCid = dmv.listCid.Distinct().ToList();
                                    dmv.listIP = dmv.listIP.Distinct().ToList();
                                    ddvsOut.Add(strDomain, dmv);
                                }
                            }
                            sdrSelect.Close();
                        }
                    }
                    cnLite.Close();
                }
            }
            catch (Exception e)
            {
                LogManager.WriteLog("Exception Log in GetDomainVisitorsJSON\r\n" + e.ToString());
            }
            // Ties in total visits keep no defined order beyond what OrderByDescending does with
            // equal keys.
            lstOrder = ddvsOut.Values.ToList().OrderByDescending(p => p.totalVisitId).ToList();

            //Set title
            String strCols = String.Join(",", lstOrder.Select(p => @"{""label"":""" + HttpUtility.JavaScriptStringEncode(p.domain) + @""",""type"":""number""}"));

            // Builds the inclusive list of days between two instants. Each bound is cut to
            // midnight by formatting it as yyyy-MM-dd and parsing it back. Reversed bounds are
            // swapped. A start three days before the end gives four dates.
            Func<DateTime, DateTime, List<DateTime>> DateRange = (dtOne, dtTwo) =>
            {
                List<DateTime> list = new List<DateTime>();
                int iCount = 0;
                DateTime dtFrom = Convert.ToDateTime(dtOne.ToString("yyyy-MM-dd"));
                DateTime dtTo = Convert.ToDateTime(dtTwo.ToString("yyyy-MM-dd"));

                if (dtFrom > dtTo)
                {
                    DateTime tmp = dtFrom;
                    dtFrom = dtTo;
                    dtTo = tmp;
                }

                // The loop steps one day at a time while the end is not passed. Equal bounds
                // produce exactly one date.
                while (dtTo >= dtFrom)
                {
                    iCount++;
                    if (!list.Contains(dtFrom))
                        list.Add(dtFrom);
                    dtFrom = dtFrom.AddDays(1.0);
                }

                return list;
            };
            // Rows are made for every calendar day in the requested range, including days with no
            // data, not just the days the query returned.
            List<DateTime> ldtDate = DateRange(dtStart, dtEnd);
            StringBuilder sbRows = new StringBuilder();
            // At most ten domains get a value cell in each row, taken from the front of the
            // visit-sorted list.
            int iDomainCount = lstOrder.Count >= 10 ? 10 : lstOrder.Count;

            //Make values
            foreach (DateTime dtItem in ldtDate)
            {
                // Each row opens with a string cell holding the day formatted as yyyy-MM-dd.
                sbRows.Append(String.Concat(@"{""c"":[{""v"":""", dtItem.ToString("yyyy-MM-dd"), @"""},"));
                StringBuilder sb = new StringBuilder();
                for (int iDmvCount = 0; iDmvCount < iDomainCount; ++iDmvCount)
                {
                    DomainVisitors dmv = lstOrder[iDmvCount];
                    Int32 vc = 0;
                    // The first matching per-day record supplies the visit count. A domain with no
                    // record for that day gets zero.
                    if (ldvdVisitors.Any(q => q.domain == dmv.domain && q.dayDate.Date == dtItem.Date))
                        vc = ldvdVisitors.Find(q => q.domain == dmv.domain && q.dayDate.Date == dtItem.Date).visitId;

                    // The domain name travels in each cell's p property, JavaScript-escaped like
                    // the column label.
                    sb.Append(String.Concat(new String[] { @"{""p"":{""domain"":""", HttpUtility.JavaScriptStringEncode(dmv.domain), @"""},""v"":", vc.ToString(), "}," }));
                }
                // Drops the trailing comma after the last cell. If no domain exists, the row
                // contains only the date cell.
                if (sb.Length > 0)
                    sb.Remove(sb.Length - 1, 1);

                sbRows.Append(sb.ToString());
                sbRows.Append(@"]},");
            }
            // Drops the trailing comma after the last row.
            if (sbRows.Length > 0)
                sbRows.Remove(sbRows.Length - 1, 1);

            // Joins the fixed time column, the domain columns and the rows into a single cols/rows
            // object.
            String strJSON = String.Concat(new String[] { @"{""cols"":[{""id"":""TM"",""label"":""Time Duration"",""type"":""string""},", strCols, @"],""rows"":[", sbRows.ToString(), @"]}" });

            return strJSON;
        }
    }
}
