/*
 * Builds chart data for the integrated-domain query page and starts day-by-day syncing of that
 * data. GetIntegratedDomainJSON expands the date range into calendar days, reads per-region,
 * per-check-time sums from the SQLite cache table, and keeps two views: totals per region and the
 * raw per-day rows. It ranks regions by their combined six-value total and emits one JSON row per
 * day with a value for each of the top regions. StartSyncIntegratedDomainData walks the same day
 * list and calls SyncIntegratedDomainData once per day, stopping early when the background worker
 * asks to cancel.
 */
namespace LRAnalysis.Code.ReportData
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;
    using System.ComponentModel;
    using System.Data.SQLite;

    /// <summary>
    /// 立审仲裁 综合查询页面
    /// </summary>
    public partial class ColligateData
    {
        /// <summary>
        /// 立审仲裁 综合查询页面查询集成域事件
        /// 从缓存表中按辖区和日期汇总数据，返回JSON字符串
        /// </summary>
        /// <param name="dtStart">开始时间</param>
        /// <param name="dtEnd">结束时间</param>
        /// <param name="worker">后台进度对象</param>
        public string GetIntegratedDomainJSON(DateTime dtStart, DateTime dtEnd, BackgroundWorker worker)
        {
            //记录原始数据每天有几条 对日期进行分组
            List<DateTime> listDate = ((Func<DateTime, DateTime, List<DateTime>>)
                                      ((dt1, dt2) =>
                                      {
                                          // Both ends are cut to midnight by formatting as a date
                                          // and parsing back, then swapped if given in reverse
                                          // order, so the walk always runs from the earlier day to
                                          // the later one inclusive; for example, an end at 09:00
                                          // two days before a start at 15:00 gives three midnight
                                          // values.
                                          List<DateTime> list = new List<DateTime>();
                                          int i = 0;
                                          DateTime time1 = Convert.ToDateTime(dt1.ToString("yyyy-MM-dd"));
                                          DateTime time2 = Convert.ToDateTime(dt2.ToString("yyyy-MM-dd"));
                                          if (time1 > time2)
                                          {
                                              DateTime tx = time1;
                                              time1 = time2;
                                              time2 = tx;
                                          }
                                          while (time2 >= time1)
                                          {
                                              i++;
                                              if (!list.Contains(time1))
                                                  list.Add(time1);
                                              time1 = time1.AddDays(1);
                                          }
                                          return list;
                                      }))(dtStart, dtEnd);
            //首先从缓存表中读取数据
            Dictionary<string, IntegratedDomain> dicData = new Dictionary<string, IntegratedDomain>();
            //查询语句
            StringBuilder sb = new StringBuilder();
            // Grouping by name and checkTime gives one summed row per region and distinct stored
            // check time; region totals across the whole range are built in code from these rows.
            sb.Append(@" SELECT [checkTime],[turnEffect],name AS '辖区',SUM([Value_A1]) AS '电话受理',SUM([Value_A2]) AS '电话撤消', SUM([Value_A3]) AS '电话回访',
                        SUM([Value_A4]) AS '基层调解',SUM([Value_A5]) AS '基层反馈',SUM([Value_A6]) AS '基层撤消'
                            FROM [tempIntegratedDomainSimple] ");
            // The range filter compares SQLite datetime() of the stored text with the two bound
            // parameters, so stored values that datetime() cannot read drop out of the result.
            sb.AppendLine("  WHERE datetime([checkTime])>=@dtStart ");
            sb.AppendLine("  AND datetime([checkTime])<=@dtEnd ");
            sb.Append(@" GROUP BY [name],[checkTime]  ");
            SQLiteParameter[] parameters = {
					new SQLiteParameter("@dtStart", System.Data.DbType.Date),
					new SQLiteParameter("@dtEnd", System.Data.DbType.Date)
										 };
            // The original start and end are bound here, not the midnight-trimmed values used for
            // the day list.
            parameters[0].Value = dtStart;
            parameters[1].Value = dtEnd;
            List<IntegratedDomainDay> listDataDay = new List<IntegratedDomainDay>();
            try
            {
                string connStr = TaskManager.GetProjectSQLiteConnectString();
                using (SQLiteConnection conn = new SQLiteConnection(connStr))
                {
                    conn.Open();
                    using (SQLiteCommand command = new SQLiteCommand(conn))
                    {
                        command.CommandText = sb.ToString();
                        command.CommandType = System.Data.CommandType.Text;
                        foreach (SQLiteParameter parmObj in parameters)
                        {
                            command.Parameters.Add(parmObj);
                        }
                        using (SQLiteDataReader dataReader = (SQLiteDataReader)command.ExecuteReader())
                        {
                            while (dataReader.Read())
                            {
                                // A blank or whitespace region name is grouped under the fallback
                                // name, so such rows still count toward a single shared region.
                                string nameRegion = dataReader["辖区"].ToString();
                                if (nameRegion == null || nameRegion.Trim().Length == 0)
                                {
                                    nameRegion = "未知";
                                }
                                // Each sum is parsed from its text form; a NULL or non-integer
                                // value leaves the variable at 0 instead of throwing.
                                int iValue_A1 = 0, iValue_A2 = 0, iValue_A3 = 0, iValue_A4 = 0, iValue_A5 = 0, iValue_A6 = 0;
                                int.TryParse(dataReader["电话受理"].ToString(), out iValue_A1);
                                int.TryParse(dataReader["电话撤消"].ToString(), out iValue_A2);
                                int.TryParse(dataReader["电话回访"].ToString(), out iValue_A3);
                                int.TryParse(dataReader["基层调解"].ToString(), out iValue_A4);
                                int.TryParse(dataReader["基层反馈"].ToString(), out iValue_A5);
                                int.TryParse(dataReader["基层撤消"].ToString(), out iValue_A6);
                                string turneffect = dataReader["turnEffect"].ToString();
                                // The returned int-keyed counts are kept with the row and merged
                                // key by key into the region totals below.
                                Dictionary<int, int> dicTurneffect = this.GetTurnEffecatValue(turneffect);
                                string dtCheckTime = dataReader["checkTime"].ToString();
                                // DateTime.MinValue marks a missing or unparsable check time.
                                DateTime dtCheck = DateTime.MinValue;
                                if (dtCheckTime.Length > 0)
                                    DateTime.TryParse(dtCheckTime, out dtCheck);
                                // Only rows with a usable check time go into the per-day list, but
                                // every row, dated or not, still adds to the region totals below.
                                if (dtCheck != DateTime.MinValue)
                                {
                                    //把原始数据放入到Daylist中
                                    IntegratedDomainDay data = new IntegratedDomainDay();
                                    data.dtCheckTime = dtCheck;
                                    data.CheckDay = nameRegion;
                                    data.valuesA1 = iValue_A1;
                                    data.valuesA2 = iValue_A2;
                                    data.valuesA3 = iValue_A3;
                                    data.valuesA4 = iValue_A4;
                                    data.valuesA5 = iValue_A5;
                                    data.valuesA6 = iValue_A6;
                                    data.turneffect = dicTurneffect;
                                    listDataDay.Add(data);
                                }
                                // Existing region: each of the six values is summed into the
                                // stored totals.
                                if (dicData.ContainsKey(nameRegion))
                                {
                                    dicData[nameRegion].valuesA1 = dicData[nameRegion].valuesA1 + iValue_A1;
                                    dicData[nameRegion].valuesA2 = dicData[nameRegion].valuesA2 + iValue_A2;
                                    dicData[nameRegion].valuesA3 = dicData[nameRegion].valuesA3 + iValue_A3;
                                    dicData[nameRegion].valuesA4 = dicData[nameRegion].valuesA4 + iValue_A4;
                                    dicData[nameRegion].valuesA5 = dicData[nameRegion].valuesA5 + iValue_A5;
                                    dicData[nameRegion].valuesA6 = dicData[nameRegion].valuesA6 + iValue_A6;
                                    if (dicTurneffect.Count > 0)
                                    {

                                        // Keys not yet present are added with their value; keys
                                        // already present have the new value added, so the counts
                                        // sum across all rows of the region.
                                        foreach (KeyValuePair<int, int> kv in dicTurneffect)
                                        {
                                            if (!dicData[nameRegion].turneffect.ContainsKey(kv.Key))
                                            {
                                                dicData[nameRegion].turneffect.Add(kv.Key, kv.Value);
                                                continue;
                                            }
                                            Dictionary<int, int> dicDataRegionValues = dicData[nameRegion].turneffect;
                                            int rid = kv.Key;
                                            dicDataRegionValues[rid] = dicDataRegionValues[rid] + kv.Value;
                                        }
                                    }
                                }
                                else
                                {
                                    // First row for a region: the row's own dictionary becomes the
                                    // region's dictionary, so later merges for this region add
                                    // into that same instance.
                                    IntegratedDomain data = new IntegratedDomain();
                                    data.CheckDay = nameRegion;
                                    data.valuesA1 = iValue_A1;
                                    data.valuesA2 = iValue_A2;
                                    data.valuesA3 = iValue_A3;
                                    data.valuesA4 = iValue_A4;
                                    data.valuesA5 = iValue_A5;
                                    data.valuesA6 = iValue_A6;
                                    data.turneffect = dicTurneffect;
                                    dicData.Add(nameRegion, data);
                                }
                            }
                            dataReader.Close();
                        }
                    }
                    conn.Close();

                }
            }
            catch (Exception ex)
            {
                // On any failure the error is logged and the method goes on with whatever rows
                // were read, so the JSON may hold fewer regions or zero values instead of an
                // exception.
                LogService.WriteLog("从缓存表查询集成域数据出错" + ex.ToString());
            }

            // Regions are ranked by the sum of their six totals, largest first; for example, a
            // region totalling 12 comes before one totalling 7.
            List<IntegratedDomain> listOrder = dicData.Values.ToList().OrderByDescending(p => p.valuesA6 + p.valuesA5 + p.valuesA4 + p.valuesA3 + p.valuesA2 + p.valuesA1).ToList();
            // The column header lists every region separated by "|", not only the ten that get
            // values in the rows.
            string colTime = String.Join("|", listOrder.Select(p => p.CheckDay));
            StringBuilder daysText = new StringBuilder();
            int colMaxCount;
            // At most ten regions get a value in each day row; with fewer regions all of them are
            // used.
            if (listOrder.Count < 10)
            {
                colMaxCount = listOrder.Count;
            }
            else
            {
                colMaxCount = 10;//最多显示10个辖区
            }
            // Every day in the range produces a row, even a day with no cached data, in which case
            // all its values are 0.
            foreach (DateTime day in listDate)
            {
                daysText.Append("{\"day\":\"" + day.ToString("yyyy-MM-dd") + "\",\"data\":[");
                StringBuilder regionText = new StringBuilder();
                for (int i = 0; i < colMaxCount; i++)
                {
                    int value = 0;
                    // A match needs the row's check time to equal the midnight day value exactly
                    // and the region name to match; rows stored with a non-midnight time never
                    // match, and Find returns only the first matching row.
                    if (listDataDay.Any(p => p.dtCheckTime == day && p.CheckDay == listOrder[i].CheckDay))
                    {
                        IntegratedDomainDay objDay = listDataDay.Find(p => p.dtCheckTime == day && p.CheckDay == listOrder[i].CheckDay);
                        // The cell value is the sum of all six counts for that region on that day.
                        value = objDay.valuesA6 + objDay.valuesA5 + objDay.valuesA4 + objDay.valuesA3 + objDay.valuesA2 + objDay.valuesA1;
                    }
                    regionText.Append("{\"name\":\"" + listOrder[i].CheckDay + "\",\"value\":" + value.ToString() + "},");
                }
                if (regionText.Length > 0)
                {
                    // Drops the trailing comma left by the loop; skipped when no regions exist, so
                    // the data array stays empty.
                    regionText.Remove(regionText.Length - 1, 1);
                }
                daysText.Append(regionText.ToString());
                daysText.Append("]},");
            }
            if (daysText.Length > 0)
            {
                // Same trailing-comma removal for the list of day objects.
                daysText.Remove(daysText.Length - 1, 1);
            }
            // The result has the shape
            // {"cols":"A|B","rows":[{"day":"yyyy-MM-dd","data":[{"name":"A","value":n},...]},...]}.
            // Names are inserted without escaping, so a quote in a region name would end up in the
            // JSON text as is.
            string resultJSON = "{\"cols\":\"" + colTime + "\",\"rows\":[" + daysText.ToString() + "]}";
            return resultJSON;
        }


        /// <summary>
        /// 立审仲裁 综合查询页面开始同步集成域数据事件，按天逐日同步，可被取消
        /// </summary>
        /// <param name="dtStart">开始时间</param>
        /// <param name="dtEnd">结束时间</param>
        /// <param name="worker">后台进度对象</param>
        public void StartSyncIntegratedDomainData(DateTime dtStart, DateTime dtEnd, BackgroundWorker worker)
        {
            // Same day expansion as in GetIntegratedDomainJSON: midnight-trimmed, order-corrected,
            // inclusive of both ends.
            Func<DateTime, DateTime, List<DateTime>> listDate = ((dt1, dt2) =>
                                      {
                                          List<DateTime> list = new List<DateTime>();
                                          int i = 0;
                                          DateTime time1 = Convert.ToDateTime(dt1.ToString("yyyy-MM-dd"));
                                          DateTime time2 = Convert.ToDateTime(dt2.ToString("yyyy-MM-dd"));
                                          if (time1 > time2)
                                          {
                                              DateTime tx = time1;
                                              time1 = time2;
                                              time2 = tx;
                                          }
                                          while (time2 >= time1)
                                          {
                                              i++;
                                              if (!list.Contains(time1))
                                                  list.Add(time1);
                                              time1 = time1.AddDays(1);
                                          }
                                          return list;
                                      });
            List<DateTime> strL = listDate(dtStart,dtEnd);
            foreach (DateTime day in strL)
            {
                // Cancellation is checked only before each day starts, so a day already being
                // synced runs to the end before the loop returns.
                if (worker.CancellationPending)
                {
                    return;
                }
                // Days are synced one after another in ascending order, each call getting the same
                // worker.
                this.SyncIntegratedDomainData(day, worker);
            }
        }
    }
}
