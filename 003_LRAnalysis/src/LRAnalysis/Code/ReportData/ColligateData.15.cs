/*
 * Builds a JSON report of per-area daily statistics over a date range, and runs a per-day
 * synchronization loop over such a range. GetIntegratedAreaJSON reads grouped sums from the
 * RAVEINTEGRATEDDAYINFO table in the default SQLite database. It keeps each row both as a per-day
 * record and as a running total per WINDAREA, then ranks the areas by their summed RVDZB. For each
 * calendar day in the range it writes the RVDZB value of up to ten top-ranked areas.
 * StartSyncIntegratedAreaData expands its range into calendar days and calls
 * SyncIntegratedAreaData once per day, checking the BackgroundWorker for cancellation before each
 * call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Text;
using System.Data;
using Models;
using System.Data.SQLite;
using LRAnalysis.Code;
using ApplicationDataBase;
using dsLRAnalysis;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json;
using System.Windows.Forms;
using NPOI.XSSF.UserModel;
using NPOI.HSSF.UserModel;
using NPOI.HSSF.Util;
using NPOI.SS.UserModel;
using System.ComponentModel;
using C1.C1Zip;
namespace LRAnalysis.Code.ReportData
{
    public partial class ColligateData
    {


        /// <summary>
        /// 获取区域统计分析结果
        /// </summary>
        /// <param name="dtStart">开始时间</param>
        /// <param name="dtEnd">截至时间</param>
        /// <returns></returns>
        public System.String GetIntegratedAreaJSON(System.DateTime dtStart, System.DateTime dtEnd, System.ComponentModel.BackgroundWorker worker)
        {
            //定义返回结果
            System.String strJson = null;
            //按统计结果排序的水文分区列表
            List<IntegratedArea> listOrder = null;
            {
                #region 查询按每日更新的数据的统计结果
                //再查询每站的降雨量统计结果
                //先定义SQL语句
                StringBuilder sbSQLCommand1 = new StringBuilder();
                // The query sums six counters per pair of WINDAREA and TM, so each row read below
                // holds one area's totals for one TM value.
                sbSQLCommand1.Append("SELECT SUM(RVDZB) AS RVDZB,SUM(RVFZB) AS RVFZB,SUM(RV25ZB) AS RV25ZB,SUM(TM12ZB) AS TM12ZB,SUM(TM24ZB) AS TM24ZB,SUM(TM48ZB) AS TM48ZB,");
                sbSQLCommand1.Append("WINDAREA,TM \r\n");
                sbSQLCommand1.Append("FROM RAVEINTEGRATEDDAYINFO \r\n");
                // BETWEEN includes both bounds; the two parameters are typed as DbType.Date and
                // take dtStart and dtEnd unchanged.
                sbSQLCommand1.Append("WHERE 1=1 AND TM BETWEEN @TMSTART AND @TMEND \r\n");
                sbSQLCommand1.Append("GROUP BY WINDAREA,TM \r\n");

                //定义与RAVEINTEGRATEDDAYINFO 相关的查询参数
                SQLiteParameter[] parameters = new SQLiteParameter[] {new SQLiteParameter("@TMSTART", System.Data.DbType.Date), new SQLiteParameter("@TMEND", System.Data.DbType.Date) };
                //将查询参数添加到sql语句中
                parameters[0].Value = dtStart;
                parameters[1].Value = dtEnd;

                //按水文分区汇总的统计结果
                Dictionary<string, IntegratedArea> dictAreaList = new Dictionary<string, IntegratedArea>();
                //按日统计的数据结果集合
                List<IntegratedAreaDay> rivarealist = new List<IntegratedAreaDay>();

                // Any exception from opening, querying or reading is logged and swallowed, so the
                // method goes on with whatever rows were accumulated before the failure, possibly
                // none.
                try
                {
                    using (SQLiteConnection conn = new SQLiteConnection(DataBaseConfig.GetDefaultDBConnectionDataSource()))
                    {
                        conn.Open();

                        #region 查询数据

                        using (SQLiteCommand sqlComm = new SQLiteCommand(conn))
                        {
                            sqlComm.CommandText = sbSQLCommand1.ToString();
                            sqlComm.CommandType = CommandType.Text;
                            foreach (SQLiteParameter p in parameters)
                                sqlComm.Parameters.Add(p);

                            using (SQLiteDataReader dr = (SQLiteDataReader)sqlComm.ExecuteReader())
                            {

                                while (dr.Read())
                                {
                                    //获取水文分区
                                    string area = dr["WINDAREA"].ToString();
                                    // Rows with an empty or whitespace WINDAREA, including a NULL
                                    // one that ToString turns into an empty string, are grouped
                                    // under a fixed placeholder area name rather than skipped.
                                    if (area == null || area.Trim().Length == 0)
                                        area = "测试数据";
                                    //获取最大差和极大差的数据
                                    Int32 RVDZB = 0, RVFZB = 0, RV25ZB = 0, TM12ZB = 0, TM24ZB = 0, TM48ZB = 0;
                                    // TryParse leaves a counter at 0 when the cell text is empty
                                    // (a NULL sum) or not an integer, so a bad cell counts as zero
                                    // instead of throwing.
                                    Int32.TryParse(dr["RVDZB"].ToString(), out RVDZB);
                                    Int32.TryParse(dr["RVFZB"].ToString(), out RVFZB);
                                    Int32.TryParse(dr["RV25ZB"].ToString(), out RV25ZB);
                                    Int32.TryParse(dr["TM12ZB"].ToString(), out TM12ZB);
                                    Int32.TryParse(dr["TM24ZB"].ToString(), out TM24ZB);
                                    Int32.TryParse(dr["TM48ZB"].ToString(), out TM48ZB);
                                    //获取站数据转换率统计结果
                                    string turnEfecatValue = dr["TURNEFFECAT"].ToString();
                                    // The parsed key/count dictionary is stored on the day record
                                    // and, for an area's first row, on the area total as well.
                                    Dictionary<int, int> dictTurneffect = GetTurnEffecatValue(turnEfecatValue);
                                    //获取统计时间
                                    string tm = dr["TM"].ToString();
                                    // DateTime.MinValue marks an empty or unparsable TM; such rows
                                    // still feed the area totals but get no day record, so they
                                    // never show up in the per-day output.
                                    DateTime dtTM = DateTime.MinValue;
                                    if (tm.Length > 0)
                                        DateTime.TryParse(tm, out dtTM);

                                    if (dtTM != DateTime.MinValue)
                                    {
                                        IntegratedAreaDay rivareadays = new IntegratedAreaDay();
                                        rivareadays.tm = dtTM;
                                        rivareadays.wignarea = area;
                                        rivareadays.rvdzb = RVDZB;
                                        rivareadays.rvfzb = RVFZB;
                                        rivareadays.rv25zb = RV25ZB;
                                        rivareadays.tm12zb = TM12ZB;
                                        rivareadays.tm24zb = TM24ZB;
                                        rivareadays.tm48zb = TM48ZB;
                                        rivareadays.turneffect = dictTurneffect;
                                        rivarealist.Add(rivareadays);
                                    }

                                    // The first row for an area seeds its totals; every later row
                                    // for the same area adds to them.
                                    if (!dictAreaList.ContainsKey(area))
                                    {
                                        IntegratedArea rivaredata = new IntegratedArea();
                                        rivaredata.windArea = area;
                                        rivaredata.RVZORE = RVDZB;
                                        rivaredata.RVLORE = RVFZB;
                                        rivaredata.RV25ORE = RV25ZB;
                                        rivaredata.TM12ORE = TM12ZB;
                                        rivaredata.TM24ORE = TM24ZB;
                                        rivaredata.TM48ORE = TM48ZB;
                                        rivaredata.turneffect = dictTurneffect;
                                        dictAreaList.Add(area, rivaredata);
                                    }
                                    else
                                    {
                                        dictAreaList[area].RVZORE += RVDZB;
                                        dictAreaList[area].RVLORE += RVFZB;
                                        dictAreaList[area].RV25ORE += RV25ZB;
                                        dictAreaList[area].TM12ORE += TM12ZB;
                                        dictAreaList[area].TM24ORE += TM24ZB;
                                        dictAreaList[area].TM48ORE += TM48ZB;
                                        // Turn-effect counts are merged key by key: matching keys
                                        // have their counts summed, and new keys are added.
                                        if (dictTurneffect.Count > 0)
                                        {
                                            foreach (var item in dictTurneffect)
                                            {
                                                if (dictAreaList[area].turneffect.ContainsKey(item.Key))
                                                {
                                                    dictAreaList[area].turneffect[item.Key] += item.Value;
                                                }
                                                else
                                                {
                                                    dictAreaList[area].turneffect.Add(item.Key, item.Value);
                                                }
                                            }
                                        }
                                    }

                                }
                                dr.Close();
                            }
                        }

                        #endregion

                        conn.Close();
                    }
                }
                catch (System.Exception ex)
                {
                    ClStatic.App.WriteLog("GetIntegratedAreaJSON" + ex.ToString());
                }

                // Areas are ranked by RVZORE, the total RVDZB over all days, highest first; for
                // example, A with 7 and B with 12 gives B then A. LINQ's OrderByDescending is
                // stable, so ties keep the order in which areas were first read.
                listOrder = dictAreaList.Values.ToList().OrderByDescending(p => p.RVZORE).ToList();
                #endregion

                //为水文分区排序
                String strArea = String.Join(",", listOrder.Select(p => ("'" + p.windArea + "'")));

                //获取统计时间范围内的每一天
                System.Collections.Generic.List<System.DateTime> listDate = new System.Func<System.DateTime, System.DateTime, System.Collections.Generic.List<DateTime>>((DateTime dtOne, DateTime dtTwo) =>
                {
                    System.Collections.Generic.List<System.DateTime> olistResult = new System.Collections.Generic.List<System.DateTime>();
                    System.Int32 iDays = 0;
                    //起止日期不需要考虑时分秒，只需要年月日
                    System.DateTime dtFrom = System.Convert.ToDateTime(dtOne.ToString("yyyy-MM-dd"));
                    // Formatting to yyyy-MM-dd and parsing back drops the time of day, so every
                    // generated day sits at midnight. As a result, the lookup below only matches
                    // day records whose TM is exactly midnight.
                    System.DateTime dtTo = System.Convert.ToDateTime(dtTwo.ToString("yyyy-MM-dd"));
                    //判断哪个开始日期大
                    if (dtFrom > dtTo)
                    {
                        // A reversed range is swapped, so the day list is always ascending and
                        // holds at least one day.
                        System.DateTime dtTemp = dtFrom;
                        dtFrom = dtTo;
                        dtTo = dtTemp;
                    }
                    //循环对每一天进行判断
                    for (; dtTo >= dtFrom; dtFrom = dtFrom.AddDays(1))
                    {
                        // Example: a start at 23:00 on one day and an end at 01:00 two days later
                        // give three entries, each at midnight.
                        iDays++;
                        if (!olistResult.Contains(dtFrom))
                            olistResult.Add(dtFrom);
                    }
                    return olistResult;
                })(dtStart, dtEnd);

                System.Text.StringBuilder sbText = new System.Text.StringBuilder();

                //最多只取前10个水文分区
                Int32 areaCount = listOrder.Count >= 10 ? 10 : listOrder.Count;

                // Every day in the range produces one object, even a day with no data at all.
                foreach (System.DateTime item in listDate)
                {
                    sbText.Append("{\"tm\":\"" + item.ToString("yyyy-MM-dd") + "\",\"dataPoints\":[");
                    StringBuilder sbListAreaDay = new StringBuilder();
                    // Only the first areaCount ranked areas are written, at most ten: 15 areas
                    // give 10, and 4 give 4.
                    for (int i = 0; i < areaCount; i++)
                    {
                        int value = 0;
                        // Any and Find each scan the whole day list, and Find returns the first
                        // match, so the work grows with days times areas times records. An area
                        // with no record for that day reports 0.
                        if (rivarealist.Any(p => p.wignarea == listOrder[i].windArea && p.tm == item))
                            value = rivarealist.Find(p => p.wignarea == listOrder[i].windArea && p.tm == item).rvdzb;
                        sbListAreaDay.Append("{\"type\":\"" + listOrder[i].windArea + "\",\"data\":" + value.ToString() + "},");
                    }
                    // The loop leaves a trailing comma after each point; it is cut here, and with
                    // no areas dataPoints stays an empty array.
                    if (sbListAreaDay.Length > 0)
                        sbListAreaDay.Remove(sbListAreaDay.Length - 1, 1);
                    sbText.Append(sbListAreaDay.ToString());
                    sbText.Append("]},");
                }

                // The trailing comma after the last day object is removed the same way.
                if (sbText.Length > 0)
                    sbText.Remove(sbText.Length - 1, 1);

                // The result has the shape
                // {"area":['A','B'],"list":[{"tm":"yyyy-MM-dd","dataPoints":[{"type":"A","data":5}]}]}.
                // "area" lists every ranked area in single quotes, while each dataPoints array
                // covers only the top ten.
                strJson = "{\"area\":[" + strArea + "],\"list\":[" + sbText.ToString() + "]}";
            }

            return strJson;
        }

        /// <summary>
        /// 集成统计
        /// </summary>
        /// <param name="dtStart"></param>
        /// <param name="dtEnd"></param>
        /// <param name="worker"></param>
        public void StartSyncIntegratedAreaData(System.DateTime dtStart, System.DateTime dtEnd, System.ComponentModel.BackgroundWorker worker)
        {
            // This lambda has no swap: if dtStart's date falls after dtEnd's, the list is empty
            // and nothing is synced.
            System.Collections.Generic.List<System.DateTime> listDate = new System.Func<System.DateTime, System.DateTime, System.Collections.Generic.List<DateTime>>((DateTime dtOne, DateTime dtTwo) =>
            {
                System.Collections.Generic.List<System.DateTime> olistResult = new System.Collections.Generic.List<System.DateTime>();
                System.Int32 iDays = 0;
                //起止日期不需要考虑时分秒，只需要年月日
                System.DateTime dtFrom = System.Convert.ToDateTime(dtOne.ToString("yyyy-MM-dd"));
                System.DateTime dtTo = System.Convert.ToDateTime(dtTwo.ToString("yyyy-MM-dd"));
                //循环对每一天进行判断
                for (; dtTo >= dtFrom; dtFrom = dtFrom.AddDays(1))
                {
                    iDays++;
                    if (!olistResult.Contains(dtFrom))
                        olistResult.Add(dtFrom);
                }
                return olistResult;
            })(dtStart, dtEnd);

            foreach (System.DateTime item in listDate)
            {
                // Cancellation is checked only between days, so a day already in progress runs to
                // the end before the loop returns.
                if (worker.CancellationPending)
                    return;
                // Days are processed in ascending order, each passed at midnight together with the
                // same worker.
                SyncIntegratedAreaData(item, worker);
            }
        }
    }
}
