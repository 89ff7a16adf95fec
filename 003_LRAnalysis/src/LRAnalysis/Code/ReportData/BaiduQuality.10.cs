/*
 * Reads the rows of BaiduQualityKPI whose LocationDate falls between two days, both days included,
 * and turns them into a JSON fragment for an area report. Each row is kept twice: as a dated
 * BaiduQualityArea in listArea and as part of a running total per area in dictAreaAll. Once the
 * reader is done, the totals give the list of area names, sorted by name in descending order. A
 * list of every calendar day in the range is then built. For each day, the Clicks of up to ten of
 * those areas are written out, and the result is the names plus the per-day lists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SQLite;
using System.Runtime.CompilerServices;

namespace LRAnalysis.Code.ReportData
{
    /// <summary>
    /// 百度质检报表
    /// </summary>
    public partial class BaiduQuality
    {
        /// <summary>
        /// 根据时间筛选数据 获取地区统计表
        /// </summary>
        /// <param name="dtStart"></param>
        /// <param name="dtEnd"></param>
        /// <param name="worker"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string GetBaiduQualityAreaJSON(DateTime dtStart, DateTime dtEnd, System.ComponentModel.BackgroundWorker worker)
        {
            // Filled only after the query, from the per-area totals; its order decides both the
            // name list and which areas appear in each day's list.
            List<BaiduQualityAreaAll> listOrder;

            StringBuilder strSql = new StringBuilder();

            strSql.Append("SELECT ");
            strSql.Append("kpi.LocationDate,");
            strSql.Append("kpi.AreaName,");
            strSql.Append("kpi.Attention,");
            strSql.Append("kpi.Pre2DayWorkCTR,");
            strSql.Append("kpi.AvgPosition,");
            strSql.Append("kpi.AvgPrice,");
            strSql.Append("kpi.PreCost,");
            strSql.Append("kpi.CurrentOffer,");
            strSql.Append("kpi.IpCount,");
            strSql.Append("kpi.IpAccuracy,");
            strSql.Append("kpi.SoftOffer,");
            strSql.Append("kpi.LiveDegree,");
            strSql.Append("kpi.Comsumption,");
            strSql.Append("kpi.ConvertCostAmount,");
            strSql.Append("kpi.ClickRate,");
            strSql.Append("kpi.Clicks ");
            strSql.Append("FROM ");
            strSql.Append("BaiduQualityKPI AS kpi ");
            // "1=1" lets every condition after it start with AND; SQLite's Date() drops any time
            // part, so rows from any hour of the end day still match.
            strSql.Append("WHERE 1=1 ");
            strSql.Append("AND Date(kpi.LocationDate) >= @StartTime ");
            strSql.Append("AND Date(kpi.LocationDate) <= @EndTime ");

            SQLiteParameter[] _params = {
                                        new SQLiteParameter("@StartTime", DbType.Date),
                                        new SQLiteParameter("@EndTime", DbType.Date)
                                      };
            _params[0].Value = dtStart;
            _params[1].Value = dtEnd;

            // One entry per distinct area name, summed over every row read, whatever its day.
            Dictionary<string, BaiduQualityAreaAll> dictAreaAll = new Dictionary<string, BaiduQualityAreaAll>();

            // One entry per row whose LocationDate parses; used later to look up one area's clicks
            // on one day.
            List<BaiduQualityArea> listArea = new List<BaiduQualityArea>();

            // Any failure while opening, querying or reading is logged and swallowed, so the
            // method still returns JSON built from whatever rows were read before the failure,
            // possibly none.
            try
            {
                string connStr = Tools.MyDBPwd.ConnectionString();

                using (SQLiteConnection conn = new SQLiteConnection(connStr))
                {
                    Tools.MyDBPwd.SQLiteConn(conn);

                    using (var cmd = new SQLiteCommand(conn))
                    {
                        cmd.CommandText = strSql.ToString();

                        cmd.CommandType = CommandType.Text;

                        foreach (var p in _params)
                        {
                            cmd.Parameters.Add(p);
                        }

                        using (var reader = (SQLiteDataReader)cmd.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                // A NULL column turns into an empty string here, so blank and
                                // whitespace-only names all fall into the single "其他" bucket.
                                string AreaName = reader["AreaName"].ToString();

                                if (AreaName == null || AreaName.Trim().Length == 0)
                                {
                                    AreaName = "其他";
                                }

                                // Each metric stays 0 when TryParse fails; for example, a NULL or
                                // non-numeric Attention adds 0 to the area's total.
                                decimal Attention = 0, Pre2DayWorkCTR = 0, AvgPosition = 0, AvgPrice = 0, PreCost = 0, CurrentOffer = 0, IpCount = 0;
                                decimal IpAccuracy = 0, SoftOffer = 0, LiveDegree = 0, Comsumption = 0, ConvertCostAmount = 0, ClickRate = 0;

                                decimal.TryParse(reader["Attention"].ToString(), out Attention);
                                decimal.TryParse(reader["Pre2DayWorkCTR"].ToString(), out Pre2DayWorkCTR);
                                decimal.TryParse(reader["AvgPosition"].ToString(), out AvgPosition);
                                decimal.TryParse(reader["AvgPrice"].ToString(), out AvgPrice);
                                decimal.TryParse(reader["PreCost"].ToString(), out PreCost);
                                decimal.TryParse(reader["CurrentOffer"].ToString(), out CurrentOffer);
                                decimal.TryParse(reader["IpCount"].ToString(), out IpCount);
                                decimal.TryParse(reader["IpAccuracy"].ToString(), out IpAccuracy);
                                decimal.TryParse(reader["SoftOffer"].ToString(), out SoftOffer);
                                decimal.TryParse(reader["LiveDegree"].ToString(), out LiveDegree);
                                decimal.TryParse(reader["Comsumption"].ToString(), out Comsumption);
                                decimal.TryParse(reader["ConvertCostAmount"].ToString(), out ConvertCostAmount);
                                decimal.TryParse(reader["ClickRate"].ToString(), out ClickRate);

                                int clicks = 0;

                                // Text that is not a whole number, such as "12.5", fails int
                                // parsing and counts as 0 clicks.
                                int.TryParse(reader["Clicks"].ToString(), out clicks);

                                string strLocationDate = reader["LocationDate"].ToString();

                                DateTime locationDateTime = DateTime.MinValue;

                                // An empty date leaves MinValue, the same value a failed parse
                                // leaves.
                                if (strLocationDate.Length > 0)
                                {
                                    DateTime.TryParse(strLocationDate, out locationDateTime);
                                }

                                // Rows without a usable date are left out of listArea but are
                                // still added to the area totals below, so their area is still
                                // named and shows 0 on days that have no dated row.
                                if (locationDateTime != DateTime.MinValue)
                                {
                                    BaiduQualityArea BaiduQualityAreaBuild = new BaiduQualityArea();

                                    BaiduQualityAreaBuild.LocationDate = locationDateTime;
                                    BaiduQualityAreaBuild.AreaName = AreaName;
                                    BaiduQualityAreaBuild.Attention = Attention;
                                    BaiduQualityAreaBuild.Pre2DayWorkCTR = Pre2DayWorkCTR;
                                    BaiduQualityAreaBuild.AvgPosition = AvgPosition;
                                    BaiduQualityAreaBuild.AvgPrice = AvgPrice;
                                    BaiduQualityAreaBuild.PreCost = PreCost;
                                    BaiduQualityAreaBuild.CurrentOffer = CurrentOffer;
                                    BaiduQualityAreaBuild.IpCount = IpCount;
                                    BaiduQualityAreaBuild.IpAccuracy = IpAccuracy;
                                    BaiduQualityAreaBuild.SoftOffer = SoftOffer;
                                    BaiduQualityAreaBuild.LiveDegree = LiveDegree;
                                    BaiduQualityAreaBuild.Comsumption = Comsumption;
                                    BaiduQualityAreaBuild.ConvertCostAmount = ConvertCostAmount;
                                    BaiduQualityAreaBuild.ClickRate = ClickRate;
                                    BaiduQualityAreaBuild.Clicks = clicks;

                                    listArea.Add(BaiduQualityAreaBuild);
                                }

                                // Every metric, averages and rates included, is added straight
                                // onto the area's running total.
                                if (dictAreaAll.ContainsKey(AreaName))
                                {
                                    BaiduQualityAreaAll addDictAreaAll = dictAreaAll[AreaName];

                                    addDictAreaAll.Attention = addDictAreaAll.Attention + Attention;
                                    addDictAreaAll.Pre2DayWorkCTR = addDictAreaAll.Pre2DayWorkCTR + Pre2DayWorkCTR;
                                    addDictAreaAll.AvgPosition = addDictAreaAll.AvgPosition + AvgPosition;
                                    addDictAreaAll.AvgPrice = addDictAreaAll.AvgPrice + AvgPrice;
                                    addDictAreaAll.PreCost = addDictAreaAll.PreCost + PreCost;
                                    addDictAreaAll.CurrentOffer = addDictAreaAll.CurrentOffer + CurrentOffer;
                                    addDictAreaAll.IpCount = addDictAreaAll.IpCount + IpCount;
                                    addDictAreaAll.IpAccuracy = addDictAreaAll.IpAccuracy + IpAccuracy;
                                    addDictAreaAll.SoftOffer = addDictAreaAll.SoftOffer + SoftOffer;
                                    addDictAreaAll.LiveDegree = addDictAreaAll.LiveDegree + LiveDegree;
                                    addDictAreaAll.Comsumption = addDictAreaAll.Comsumption + Comsumption;
                                    addDictAreaAll.ConvertCostAmount = addDictAreaAll.ConvertCostAmount + ConvertCostAmount;
                                    addDictAreaAll.ClickRate = addDictAreaAll.ClickRate + ClickRate;
                                    addDictAreaAll.Clicks = addDictAreaAll.Clicks + clicks;
                                }
                                else
                                {
                                    BaiduQualityAreaAll AreaAll = new BaiduQualityAreaAll();

                                    AreaAll.AreaName = AreaName;

                                    AreaAll.Attention = Attention;

                                    AreaAll.Pre2DayWorkCTR = Pre2DayWorkCTR;

                                    AreaAll.AvgPosition = AvgPosition;

                                    AreaAll.AvgPrice = AvgPrice;

                                    AreaAll.PreCost = PreCost;

                                    AreaAll.CurrentOffer = CurrentOffer;

                                    AreaAll.IpCount = IpCount;

                                    AreaAll.IpAccuracy = IpAccuracy;

                                    AreaAll.SoftOffer = SoftOffer;

                                    AreaAll.LiveDegree = LiveDegree;

                                    AreaAll.Comsumption = Comsumption;

                                    AreaAll.ConvertCostAmount = ConvertCostAmount;

                                    AreaAll.ClickRate = ClickRate;

                                    AreaAll.Clicks = clicks;

                                    dictAreaAll.Add(AreaName, AreaAll);
                                }
                            }

                            reader.Close();
                        }
                    }
                    conn.Close();
                }
            }
            catch (Exception ex)
            {
                LogHelper.WriteLog("exception in the runWorks 获取数据" + ex.ToString());
            }

            // Sorted by area name using the default string comparer, not by any metric.
            listOrder = dictAreaAll.Values.ToList().OrderByDescending(aa => aa.AreaName).ToList();

            // Lists every area, quoted and comma-separated, even those past the ten used per day;
            // for example, areas A and B give "B", "A".
            string strListOrder = string.Join(", ", listOrder.Select(aa => "\"" + aa.AreaName + "\""));

            Func<DateTime, DateTime, List<DateTime>> func;

            // Returns each calendar day from the earlier date to the later one, both included. The
            // date arguments are passed through a "yyyy-MM-dd" string to drop their time parts. If
            // the start is later than the end, the two are swapped, so a start two days after the
            // end still yields three days. The list is never empty, because the earlier day always
            // satisfies the loop condition once.
            func = delegate(DateTime dtOne, DateTime dtTwo)
            {
                List<DateTime> Datelist = new List<DateTime>();

                int no_time_span = 0;

                DateTime dateTimeOneParser = Convert.ToDateTime(dtOne.ToString("yyyy-MM-dd"));

                DateTime dateTimeTwoParser = Convert.ToDateTime(dtTwo.ToString("yyyy-MM-dd"));

                if (dateTimeOneParser > dateTimeTwoParser)
                {
                    DateTime dateTimeThreeParser = dateTimeOneParser;

                    dateTimeOneParser = dateTimeTwoParser;

                    dateTimeTwoParser = dateTimeThreeParser;
                }

                while (dateTimeTwoParser >= dateTimeOneParser)
                {

                    no_time_span++;

                    if (!Datelist.Contains(dateTimeOneParser))
                    {
                        Datelist.Add(dateTimeOneParser);
                    }

                    dateTimeOneParser = dateTimeOneParser.AddDays(1);
                }
                return Datelist;
            };

            List<DateTime> datelist = func(dtStart, dtEnd);

            StringBuilder strDateStamp = new StringBuilder();

            // The per-day lists are capped at ten areas; with 14 areas only the first 10 of
            // listOrder are used, with 3 all three are.
            int intMax = listOrder.Count;

            if (intMax >= 10)
            {
                intMax = 10;
            }

            // Each day becomes {"date":"yyyy-MM-dd","list":[...]} and is followed by a comma,
            // which is trimmed after the loop.
            foreach (DateTime dateTimeSon in datelist)
            {
                strDateStamp.Append("{\"date\":\"" + dateTimeSon.ToString("yyyy-MM-dd") + "\",\"list\":[");

                StringBuilder strAreaList = new StringBuilder();

                for (int i = 0; i < intMax; i++)
                {
                    int leftSum = 0;

                    // The value is the Clicks of the first listArea row with this area and a
                    // LocationDate exactly equal to this day's midnight. Days with no such row
                    // give 0, so every day lists the same areas in the same order.
                    if (listArea.Any(c => c.AreaName == listOrder[i].AreaName && c.LocationDate == dateTimeSon))
                    {
                        leftSum = listArea.Find(c => c.AreaName == listOrder[i].AreaName && c.LocationDate == dateTimeSon).Clicks;
                    }

                    strAreaList.Append("{\"name\":\"" + listOrder[i].AreaName + "\",\"value\":" + leftSum.ToString() + "},");
                }

                // Drops the trailing comma; with no areas nothing was appended, and the day gets
                // "list":[].
                if (strAreaList.Length > 0)
                {
                    strAreaList.Remove(strAreaList.Length - 1, 1);
                }

                strDateStamp.Append(strAreaList.ToString());

                strDateStamp.Append("]},");
            }

            // Drops the comma after the last day object; datelist always holds at least one day,
            // so this always applies.
            if (strDateStamp.Length > 0)
            {
                strDateStamp.Remove(strDateStamp.Length - 1, 1);
            }

            // The result is two JSON members with no surrounding braces, such as "listOrder":
            // ["B", "A"],"dateStampList":
            // [{"date":"…","list":[{"name":"B","value":5},{"name":"A","value":0}]}]. It becomes a
            // complete JSON object only once wrapped in braces. Area names are inserted as they
            // are, without escaping.
            return @"""listOrder"": [" + strListOrder + @"],""dateStampList"": [" + strDateStamp.ToString() + "]";
        }
    }
}
