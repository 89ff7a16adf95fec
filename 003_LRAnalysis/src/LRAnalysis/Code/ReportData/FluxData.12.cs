/*
 * Reads rows of the AreaVisitors table whose date lies between two bounds from the SQLite database
 * at Sql.DBPath, and turns them into a JSON string for charts. Each row is folded into a per-area
 * running total kept in a dictionary and, if its date parses, also into a per-day list. Areas are
 * then sorted by total visitors. The result holds every area's total in that order, plus one entry
 * per calendar day in the range listing the top ten areas' visitors on that day. For example, with
 * two areas it yields
 * {"visitors":[30,12],"days":[{"date":"…","list":[{"area":"…","visitors":5},…]},…]}.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SQLite;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using System.Windows.Forms;

namespace LRAnalysis.Code.ReportData
{
    public partial class FluxData
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string GetAreaVisitorsJSON(DateTime dtStart, DateTime dtEnd, BackgroundWorker worker) {
            #region 业务逻辑

            StringBuilder strQuery = new StringBuilder();
            strQuery.Append("select 地区,日期,访客数,浏览量,IP数量,渠道商编码数量,来源渠道编码,来源IP地址 from AreaVisitors where 日期 between @dtStart and @dtEnd");

            // Both bounds are bound as DbType.Date parameters rather than pasted into the SQL
            // text, and the between test includes both ends.
            SQLiteParameter[] paraQuery = new SQLiteParameter[] {
                new SQLiteParameter("@dtStart",DbType.Date),
                new SQLiteParameter("@dtEnd",DbType.Date)
            };

            paraQuery[0].Value = dtStart;
            paraQuery[1].Value = dtEnd;

            Dictionary<string, AreaVisitors> listArea = new Dictionary<string, AreaVisitors>();
            List<AreaVisitorsDay> listAreaDay = new List<AreaVisitorsDay>();

            try {
                using (SQLiteConnection conn = new SQLiteConnection(Sql.DBPath)) {
                    conn.Open();
                    using (SQLiteCommand cmd = new SQLiteCommand(conn)) {
                        cmd.CommandText = strQuery.ToString();
                        cmd.CommandType = CommandType.Text;
                        foreach (SQLiteParameter para in paraQuery)
                            cmd.Parameters.Add(para);
                        using (SQLiteDataReader dr = cmd.ExecuteReader()) {
                            while (dr.Read()) {
                                // A NULL column reads back as an empty string through ToString, so
                                // rows with no area fall into the "未知" bucket instead of being
                                // dropped.
                                string dt = dr["地区"].ToString();
                                if (dt == null || dt.Trim().Length == 0) {
                                    dt = "未知";
                                }
                                int visitors = 0;
                                int pageViews = 0;
                                int ipCount = 0;
                                int cidCount = 0;
                                // A value that fails to parse leaves its counter at 0, so a bad
                                // cell adds nothing to the sums.
                                int.TryParse(dr["访客数"].ToString(), out visitors);
                                int.TryParse(dr["浏览量"].ToString(), out pageViews);
                                int.TryParse(dr["IP数量"].ToString(), out ipCount);
                                int.TryParse(dr["渠道商编码数量"].ToString(), out cidCount);
                                string listCid = dr["来源渠道编码"].ToString();
                                string listIP = dr["来源IP地址"].ToString();
                                string strDay = dr["日期"].ToString();
                                // DateTime.MinValue is the sentinel for "no usable date": an empty
                                // or unparsable 日期 keeps it. Such rows still count toward the area
                                // totals below but get no per-day record.
                                DateTime tryDt = DateTime.MinValue;
                                if (strDay.Length > 0) {
                                    DateTime.TryParse(strDay, out tryDt);
                                }
                                bool isDateTime = tryDt != DateTime.MinValue;
                                if (isDateTime) {//计算日期类型数据
                                    AreaVisitorsDay areaDay = new AreaVisitorsDay();
                                    areaDay.dt = tryDt;
                                    areaDay.area = dt;
                                    areaDay.listCid = new List<string>();
                                    areaDay.listIP = new List<string>();
                                    if (listCid != null && listCid.Trim().Length > 0) {
                                        areaDay.listCid.AddRange(listCid.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries));
                                    }
                                    if (listIP != null && listIP.Trim().Length > 0) {
                                        areaDay.listIP.AddRange(listIP.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries));
                                    }
                                    areaDay.visitors = visitors;
                                    areaDay.ipCount = ipCount;
                                    areaDay.cidCount = cidCount;
                                    areaDay.pageViews = pageViews;
                                    // Split can repeat codes within one row, so both lists are
                                    // deduplicated before the record is stored.
                                    areaDay.listCid = areaDay.listCid.Distinct().ToList();
                                    areaDay.listIP = areaDay.listIP.Distinct().ToList();
                                    listAreaDay.Add(areaDay);
                                }
                                // The first row for an area seeds its entry. Later rows add their
                                // counts and merge their code and IP lists, which are then
                                // deduplicated again. For example, rows with visitors 10 and 20
                                // for the same area give a total of 30.
                                if (!listArea.ContainsKey(dt)) {
                                    AreaVisitors area = new AreaVisitors();
                                    area.area = dt;
                                    area.listCid = new List<string>();
                                    area.listIP = new List<string>();
                                    if (listCid != null && listCid.Trim().Length > 0) {
                                        area.listCid.AddRange(listCid.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries));
                                    }
                                    if (listIP != null && listIP.Trim().Length > 0) {
                                        area.listIP.AddRange(listIP.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries));
                                    }
                                    area.visitors = visitors;
                                    area.ipCount = ipCount;
                                    area.cidCount = cidCount;
                                    area.pageViews = pageViews;
                                    area.listCid = area.listCid.Distinct().ToList();
                                    area.listIP = area.listIP.Distinct().ToList();
                                    listArea.Add(dt, area);
                                }
                                else {
                                    listArea[dt].visitors += visitors;
                                    listArea[dt].ipCount += ipCount;
                                    listArea[dt].cidCount += cidCount;
                                    listArea[dt].pageViews += pageViews;
                                    if (listCid != null && listCid.Trim().Length > 0) {
                                        listArea[dt].listCid.AddRange(listCid.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries));
                                    }
                                    if (listIP != null && listIP.Trim().Length > 0) {
                                        listArea[dt].listIP.AddRange(listIP.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries));
                                    }
                                    listArea[dt].listCid = listArea[dt].listCid.Distinct().ToList();
                                    listArea[dt].listIP = listArea[dt].listIP.Distinct().ToList();
                                }
                            }
                            dr.Close();
                        }
                    }
                    conn.Close();
                }
            }
            catch (Exception er) {
                // After an error the method does not return early. The JSON below is built from
                // whatever rows were read before the failure, possibly none.
                MessageBox.Show(string.Concat("尼玛，出错了！赶紧截屏反馈给程序员 错误书i是：", er.ToString()));
            }

            List<AreaVisitors> temp = listArea.Values.ToList();
            // The descending visitor order decides both the order of the "visitors" array and
            // which areas count as the top ten in the per-day lists.
            List<AreaVisitors> listOrder = temp.OrderByDescending(p => p.visitors).ToList();

            #endregion

            #region 分析

            // This array covers every area, not only the ten used in the daily lists.
            string strVisitors = string.Join(",", listOrder.Select(p => p.visitors.ToString()));

            //加载日趋势折线图
            Func<DateTime, DateTime, List<DateTime>> fun = (dtOne, dtTwo) => {
                List<DateTime> result = new List<DateTime>();
                // The round trip through a "yyyy-MM-dd" string drops the time of day, so each
                // entry is midnight and compares equal to the parsed row dates. Bounds given in
                // reverse order are swapped, so day D to day D+2 always yields three entries and
                // the list is never empty.
                DateTime dtM = Convert.ToDateTime(dtOne.ToString("yyyy-MM-dd"));
                DateTime dtN = Convert.ToDateTime(dtTwo.ToString("yyyy-MM-dd"));
                if (dtM > dtN) {
                    DateTime tempDt = dtM;
                    dtM = dtN;
                    dtN = tempDt;
                }
                while (dtN.CompareTo(dtM) >= 0) {
                    if (!result.Contains(dtM)) result.Add(dtM);
                    dtM = dtM.AddDays(1d);
                }
                return result;
            };

            var dayList = fun(dtStart, dtEnd);//选择器选中的首尾时间产生的日期列表

            StringBuilder strDate = new StringBuilder();

            //按访客数从多到少，取前10访客数
            var takeNum = listOrder.Count < 10 ? listOrder.Count : 10;

            // Every day in the range gets an entry even when no rows exist for it. The top areas
            // are then listed with 0 visitors for that day.
            foreach (DateTime visitorsDate in dayList) {
                strDate.Append("{\"date\":\"" + visitorsDate.ToString("yyyy-MM-dd") + "\",\"list\":[");
                StringBuilder oneVisitors = new StringBuilder();
                for (int i = 0; i < takeNum; i++) {
                    int visitors = 0;
                    // Find returns the first record matching the day and area. If the database
                    // holds no row for that pair, the default of 0 is written.
                    if (listAreaDay.Any(p => p.dt == visitorsDate && p.area == listOrder[i].area)) {
                        visitors = listAreaDay.Find(p => p.dt == visitorsDate && p.area == listOrder[i].area).visitors;
                    }
                    oneVisitors.Append(string.Concat(new string[] { "{\"area\":\"", listOrder[i].area, "\",\"visitors\":", visitors.ToString(), "}," }));
                }
                if (oneVisitors.Length > 0) {
                    // Each area object was appended with a trailing comma. The last one is cut so
                    // the array is valid JSON. When takeNum is 0 the buffer is empty and nothing
                    // is removed.
                    oneVisitors.Remove(oneVisitors.Length - 1, 1);
                }
                strDate.Append(oneVisitors.ToString());
                strDate.Append("]},");
            }
            if (strDate.Length > 0) {
                // Removes the comma left after the final day object in the same way.
                strDate.Remove(strDate.Length - 1, 1);
            }

            #endregion

            // Wraps the two pieces as the "visitors" and "days" arrays of a single JSON object.
            return string.Concat(new string[] { "{\"visitors\":[", strVisitors, "],\"days\":[", strDate.ToString(), "]}" });
        }
    }
}
