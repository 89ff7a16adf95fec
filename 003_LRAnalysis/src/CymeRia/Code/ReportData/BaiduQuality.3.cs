/*
 * Builds the text of a stored-procedure call that lists account names and, for every calendar day
 * in a range, a count per account. GetBaiduQualityAccountJSON first runs a grouped query over
 * dt_Baidu_Statreport through a SQLite connection. Each result row becomes a per-day detail record
 * and is also folded into a running total keyed by account name. The sorted names become the first
 * argument. The second argument is built by walking each day of the range and writing the
 * TopAccountCount found for each of up to ten accounts, with names normalised by CheckAreaName.
 * The statement is returned as a string, not executed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Data.SQLite;
using System.Data;

namespace CymeRia.Code.ReportData
{
    public partial class BaiduQuality
    {
        /// <summary>
        /// Returns the exec statement text. If the database step fails, the error is logged and the
        /// statement is still built from the rows read before the failure; with no rows, the names
        /// argument is empty and each day segment has no entries.
        /// </summary>
        public string GetBaiduQualityAccountJSON(DateTime dtStart, DateTime dtEnd, BackgroundWorker worker) {

            // Grouping is per account id and per day, so each result row is one account on one
            // day; the day is rendered as a yyyy-mm-dd string so it can be parsed back from
            // statdate below.
            StringBuilder sbSQL = new StringBuilder();
            sbSQL.Append("SELECT ");
            sbSQL.Append("convert(varchar, CONVERT(date, daterange),23) as statdate, ");
            sbSQL.Append("userid as userid, ");
            sbSQL.Append("MAX(name) as username, ");
            sbSQL.Append("SUM(max_consume) AS ConvertCost, ");
            sbSQL.Append( "SUM(settle_pv) AS SettlePV, ");
            sbSQL.Append( "SUM(settle_visit) AS click, ");
            // NULLIF turns a zero divisor into NULL, so a group with no visits yields NULL instead
            // of a division error; that NULL reads back as an empty string and parses to 0 below.
            sbSQL.Append( "SUM(max_consume) / NULLIF(SUM(settle_visit), 0) AS Click_CPC, ");
            sbSQL.Append( "SUM(settle_pv) / NULLIF(SUM(settle_visit), 0) AS AvgPagCount, ");
            sbSQL.Append( "SUM(settle_visit) / NULLIF(SUM(settle_pv), 0) AS AvgPagRate, ");
            sbSQL.Append( "SUM(settle_valid_pv) AS ValidPV, ");
            sbSQL.Append( "SUM(max_consume) AS cost, ");
            sbSQL.Append( "SUM(settle_consume) AS settle_consume    ");
            sbSQL.Append( "FROM dt_Baidu_Statreport ");
            // The first placeholder is an exclusive lower bound and the second an inclusive upper
            // bound on daterange.
            sbSQL.Append( "WHERE daterange > ? AND daterange <= ? ");
            sbSQL.Append("AND userid in (SELECT accountid FROM v_current_active_baidu_account) ");
            sbSQL.Append("GROUP BY userid,convert(varchar, CONVERT(date, daterange),23) ");
            sbSQL.Append("ORDER BY userid,convert(varchar, CONVERT(date, daterange),23) ");

            // The SQL uses positional ? placeholders, so array order, not the parameter names,
            // pairs dtStart with the first bound and dtEnd with the second.
            SQLiteParameter[] commandParameters = new SQLiteParameter[] { 
                    new SQLiteParameter("@dtstart",DbType.Date),
                new SQLiteParameter("@dtend", DbType.Date) 
            };
            commandParameters[0].Value = dtStart;
            commandParameters[1].Value = dtEnd;

            // accountInfo holds one running total per account name; lstDetail holds one record per
            // dated row and is searched by name and day when the per-day entries are written.
            Dictionary<string, BaiduQualityAccountAll> accountInfo = new Dictionary<string, BaiduQualityAccountAll>();
            List<BaiduQualityAccount> lstDetail = new List<BaiduQualityAccount>();

            // Opening, execution and reading share one try block, so a failure at any point stops
            // reading but keeps what was already collected in both containers.
            try
            {
                string database = GetConfigData.Config.ConnectionString;
                using (SQLiteConnection conn = new System.Data.SQLite.SQLiteConnection(database))
                {
                    conn.Open();
                    using (SQLiteCommand cmd = new SQLiteCommand(conn))
                    {
                        cmd.CommandText = sbSQL.ToString();
                        cmd.CommandType = CommandType.Text;
                        foreach (var item in commandParameters)
                        {
                            cmd.Parameters.Add(item);
                        }
                        using (SQLiteDataReader reader = cmd.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                // Blank or whitespace-only names are grouped under Unknown, so all
                                // unnamed rows share one total and one entry per day.
                                string strAccountName = reader["accountname"].ToString();
                                if (strAccountName == null || strAccountName.Trim().Length == 0)
                                {
                                    strAccountName = "Unknown";
                                }

                                decimal Cost;
                                // Each numeric column goes through ToString and TryParse; a NULL
                                // or unparsable value leaves the out variable at 0, so a missing
                                // metric counts as zero instead of failing the row.
                                decimal.TryParse(reader["Cost"].ToString(), out Cost);

                                decimal Click;
                                decimal.TryParse(reader["Click"].ToString(), out Click);

                                decimal Click_CPC;
                                decimal.TryParse(reader["Click_CPC"].ToString(), out Click_CPC);

                                decimal ConvertCost;
                                decimal.TryParse(reader["ConvertCost"].ToString(), out ConvertCost);

                                decimal SettlePV;
                                decimal.TryParse(reader["SettlePV"].ToString(), out SettlePV);

                                decimal SettleConsume;
                                decimal.TryParse(reader["settle_consume"].ToString(), out SettleConsume);

                                decimal AvgPagCount;
                                decimal.TryParse(reader["AvgPagCount"].ToString(), out AvgPagCount);

                                decimal AvgPagRate;
                                decimal.TryParse(reader["AvgPagRate"].ToString(), out AvgPagRate);

                                decimal ValidPV;
                                decimal.TryParse(reader["ValidPV"].ToString(), out ValidPV);

                                decimal LastDayConsume;
                                decimal.TryParse(reader["LastDayConsume"].ToString(), out LastDayConsume);

                                decimal FirstDayCost;
                                decimal.TryParse(reader["FirstDayConsume"].ToString(), out FirstDayCost);

                                decimal LastDayClick;
                                decimal.TryParse(reader["LastDayClick"].ToString(), out LastDayClick);

                                decimal FirstDayClick;
                                decimal.TryParse(reader["FirstDayClick"].ToString(), out FirstDayClick);

                                int TopAccountCount;
                                // int.TryParse rejects a value with a fractional part, such as
                                // 3.0, so such a count becomes 0.
                                int.TryParse(reader["TopAccountCount"].ToString(), out TopAccountCount);

                                string statdate = reader["statdate"].ToString();
                                // MinValue marks a missing or unparsable date; such rows are left
                                // out of lstDetail but still added to the account totals below.
                                DateTime dtstatdate = DateTime.MinValue;
                                if (statdate.Length > 0)
                                {
                                    DateTime.TryParse(statdate, out dtstatdate);
                                }

                                if (!dtstatdate.Equals(DateTime.MinValue))
                                {
                                    BaiduQualityAccount detail = new BaiduQualityAccount();
                                    detail.Date = dtstatdate;
                                    detail.AccountName = strAccountName;
                                    detail.Cost = Cost;
                                    detail.Click = Click;
                                    detail.Click_CPC = Click_CPC;
                                    detail.ConvertCost = ConvertCost;
                                    detail.SettlePV = SettlePV;
                                    detail.Settle_consume = SettleConsume;
                                    detail.AvgPagCount = AvgPagCount;
                                    detail.AvgPagRate = AvgPagRate;
                                    detail.ValidPv = ValidPV;
                                    detail.LastDayCost = LastDayConsume;
                                    detail.FirstDayCost = FirstDayCost;
                                    detail.LastDayClick = LastDayClick;
                                    detail.FirstDayClick = FirstDayClick;
                                    detail.TopAccountCount = TopAccountCount;
                                    lstDetail.Add(detail);
                                }

                                // The first row for a name seeds the total and later rows add
                                // every field, ratio fields included, so an account with two days
                                // at Click_CPC 1.5 and 2.5 ends with Click_CPC 4.0, a sum of daily
                                // ratios rather than an overall ratio.
                                if (!accountInfo.ContainsKey(strAccountName))
                                {
                                    BaiduQualityAccountAll accountinfo = new BaiduQualityAccountAll();
                                    accountinfo.AccountName = strAccountName;
                                    accountinfo.Cost = Cost;
                                    accountinfo.Click = Click;
                                    accountinfo.Click_CPC = Click_CPC;
                                    accountinfo.ConvertCost = ConvertCost;
                                    accountinfo.SettlePV = SettlePV;
                                    accountinfo.Settle_consume = SettleConsume;
                                    accountinfo.AvgPagCount = AvgPagCount;
                                    accountinfo.AvgPagRate = AvgPagRate;
                                    accountinfo.ValidPv = ValidPV;
                                    accountinfo.LastDayCost = LastDayConsume;
                                    accountinfo.FirstDayCost = FirstDayCost;
                                    accountinfo.LastDayClick = LastDayClick;
                                    accountinfo.FirstDayClick = FirstDayClick;
                                    accountinfo.TopAccountCount = TopAccountCount;
                                    accountInfo.Add(strAccountName, accountinfo);
                                }
                                else
                                {
                                    BaiduQualityAccountAll fristaccountinfo = accountInfo[strAccountName];
                                    fristaccountinfo.Cost = fristaccountinfo.Cost + Cost;
                                    fristaccountinfo.Click = fristaccountinfo.Click + Click;
                                    fristaccountinfo.Click_CPC = fristaccountinfo.Click_CPC + Click_CPC;
                                    fristaccountinfo.ConvertCost = fristaccountinfo.ConvertCost + ConvertCost;
                                    fristaccountinfo.SettlePV = fristaccountinfo.SettlePV + SettlePV;
                                    fristaccountinfo.Settle_consume = fristaccountinfo.Settle_consume + SettleConsume;
                                    fristaccountinfo.AvgPagCount = fristaccountinfo.AvgPagCount + AvgPagCount;
                                    fristaccountinfo.AvgPagRate = fristaccountinfo.AvgPagRate + AvgPagRate;
                                    fristaccountinfo.ValidPv = fristaccountinfo.ValidPv + ValidPV;
                                    fristaccountinfo.LastDayCost = fristaccountinfo.LastDayCost + LastDayConsume;
                                    fristaccountinfo.FirstDayCost = fristaccountinfo.FirstDayCost + FirstDayCost;
                                    fristaccountinfo.LastDayClick = fristaccountinfo.LastDayClick + LastDayClick;
                                    fristaccountinfo.FirstDayClick = fristaccountinfo.FirstDayClick + FirstDayClick;
                                    fristaccountinfo.TopAccountCount = fristaccountinfo.TopAccountCount + TopAccountCount;
                                }
                            }
                            reader.Close();
                        }
                    }
                    conn.Close();
                }
            }
            catch (Exception err)
            {
                // The error is only logged; control falls through and the statement is built from
                // partial or empty data.
                BaiduQualityLog(string.Format("BaiduQualityAccountStat\r\ndt_Baidu_Statreport:{0}", err.ToString()));
            }

            // Descending name order fixes both the order of names in the first argument and which
            // ten accounts get per-day entries; names A, B and C come out as C, B, A.
            List<BaiduQualityAccountAll> listOrder = accountInfo.Values.ToList().OrderByDescending(o => o.AccountName).ToList();
            // Names are joined with ',' and inner single quotes are doubled, so the result fits
            // between the outer quotes added in the exec statement; names X'Y and Z give Z','X''Y.
            string strArea = string.Join("','", listOrder.Select(o => o.AccountName.Replace("'", "''")).ToArray());

            //查询日期列表
            Func<DateTime, DateTime, List<DateTime>> getDateList = (dtOne, dtTwo) =>
            {
                List<DateTime> re = new List<DateTime>();
                int count = 0;
                // Round-tripping through yyyy-MM-dd drops the time of day, so the loop steps over
                // whole dates that can equal a detail record's Date, which was parsed from a
                // date-only string.
                DateTime dtBegin = Convert.ToDateTime(dtOne.ToString("yyyy-MM-dd"));
                DateTime dtFinish = Convert.ToDateTime(dtTwo.ToString("yyyy-MM-dd"));
                // Reversed bounds are swapped, so the list is always ascending and holds at least
                // one day.
                if (dtBegin > dtFinish) {
                    DateTime dtTemp = dtBegin;
                    dtBegin = dtFinish;
                    dtFinish = dtTemp;
                }
                // Both ends are included: a start late on one day and an end two days later give
                // three midnight values.
                while (dtFinish >= dtBegin)
                {
                    count++;
                    if (!re.Contains(dtBegin))                    {                        
                        re.Add(dtBegin);                    
                    }
                    dtBegin = dtBegin.AddDays(1);
                }
                return re;
            };

            var lstDates = getDateList(dtStart, dtEnd);

            StringBuilder sbDate = new StringBuilder();
            // Only the first ten accounts of listOrder get entries in each day segment, while the
            // names argument still lists every account.
            int iTop = listOrder.Count() < 10 ? listOrder.Count() : 10;
            foreach (var item in lstDates)
            {
                // Each day becomes a segment of the form {yyMMdd:[name]=count;...}, with segments
                // joined by commas, for example {yyMMdd:[Z]=2;[X]=0},{yyMMdd:[Z]=0;[X]=5}.
                sbDate.Append("{" + item.ToString("yyMMdd") + ":");
                StringBuilder sbWhere = new StringBuilder();
                for (int i = 0; i < iTop; i++)
                {
                    int iOrderID = 0;
                    // An account with no detail record for that day gets 0; when several records
                    // match the same name and day, Find returns the first, so later matches are
                    // ignored.
                    if (lstDetail.Any(o => o.AccountName == listOrder[i].AccountName && o.Date == item)) {
                        iOrderID = lstDetail.Find(o => o.AccountName == listOrder[i].AccountName && o.Date == item).TopAccountCount;
                    }
                    // The bracketed name goes through CheckAreaName before quote doubling, so it
                    // can differ from the raw name written in the first argument.
                    sbWhere.Append(string.Concat(new string[] { "[", CheckAreaName(listOrder[i].AccountName).Replace("'", "''"), "]=", iOrderID.ToString(), ";" }));
                }
                // Removes the trailing semicolon; with no accounts, the day segment stays as
                // {yyMMdd:}.
                if (sbWhere.Length > 0)
                {
                    sbWhere.Remove(sbWhere.Length - 1, 1);
                }
                sbDate.Append(sbWhere.ToString());
                sbDate.Append("},");
            }
            // The date list is never empty, so this always removes the final comma after the last
            // segment.
            if( sbDate.Length > 0 ){
                sbDate.Remove(sbDate.Length - 1, 1);
            }

            // Both arguments are wrapped in single quotes; quotes inside names were already
            // doubled when each piece was written, and the day segments add no quotes of their
            // own.
            string query = string.Concat(new string[] { "exec [dbo].[sp_baidu_online_days_stat] '", strArea, "','", sbDate.ToString(), "'" });

            return query;
        }

        /// <summary>
        /// Maps the placeholder -- to 未知 and three full region names to their short forms by exact
        /// comparison. Any other value is returned cast to string, which throws for a non-string
        /// argument and yields null for null.
        /// </summary>
        private static string CheckAreaName(object strArea)
        {
            bool flag = string.Equals(strArea, "--");
            string areanameformat;
            if (flag)
            {
                areanameformat = "未知";
            }
            else
            {
                bool flag2 = string.Equals(strArea, "北京市");
                if (flag2)
                {
                    areanameformat = "北京";
                }
                else
                {
                    bool flag3 = string.Equals(strArea, "重庆市");
                    if (flag3)
                    {
                        areanameformat = "重庆";
                    }
                    else
                    {
                        bool flag4 = string.Equals(strArea, "内蒙古自治区");
                        if (flag4)
                        {
                            areanameformat = "内蒙古";
                        }
                        else
                        {
                            areanameformat = (string)strArea;
                        }
                    }
                }
            }
            return areanameformat;
        }
    }
}
