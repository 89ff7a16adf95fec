/*
 * Builds a chart payload from the SQLite table OutwardStatisticsDesc_19 showing how each ward's
 * received count changes from day to day, and can also run a per-day sync over a date range.
 * GetIntegratedDepartmentJSON reads every row in the range once. It keeps one record per row for
 * daily lookups and running totals per ward for ranking. It then writes a single-quoted JSON-like
 * string with one entry per calendar day for the ten highest-ranked wards.
 * StartSyncIntegratedDepartmentData expands the same range into days and hands each day to
 * SyncIntegratedDepartmentData, checking for cancellation between days. CheckAreaName turns ward
 * codes into the display labels used in the output.
 */
using LRAnalysis.DAL;
using LRAnalysis.Helper;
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
    /// 复合数据分析
    /// </summary>
    public partial class ColligateData
    {
        #region 某时间段单元情况
        /// <summary>
        /// 获取当前区域病区数据
        /// </summary>
        /// <returns></returns>
        public string GetIntegratedDepartmentJSON(DateTime dtStart, DateTime dtEnd, BackgroundWorker worker)
        {
            //获取查询的天数

            Func<DateTime, DateTime, List<DateTime>> fGetDateList = (dtOne, dtTwo) =>
            {
                // Lists every calendar day from the earlier date to the later one, both ends
                // included, so the caller may pass the two dates in either order.
                var listTmp = new List<DateTime>();
                int i = 0;
                // Formatting as yyyy-MM-dd and parsing back drops the time of day, so the loop
                // below advances in whole days from midnight; a start at 13:00 and an end two days
                // later at 08:00 yields three midnight entries.
                DateTime dt_1 = Convert.ToDateTime(dtOne.ToString("yyyy-MM-dd"));
                DateTime dt_2 = Convert.ToDateTime(dtTwo.ToString("yyyy-MM-dd"));
                if (dt_1 > dt_2)
                {
                    DateTime dtTmp = dt_1;
                    dt_1 = dt_2;
                    dt_2 = dtTmp;
                }
                // Inclusive test: equal start and end dates still produce a list with one day.
                while (dt_2 >= dt_1)
                {
                    i++;
                    if (!listTmp.Contains(dt_1))
                        listTmp.Add(dt_1);
                    dt_1 = dt_1.AddDays(1);
                }
                return listTmp;
            };

            // These midnight dates drive the outer loop of the output, so a day with no rows still
            // gets an entry filled with zeros.
            var dtLength = fGetDateList(dtStart, dtEnd);

            var sbSql = new StringBuilder();

            // Filters on the raw dtStart and dtEnd, times included, not on the truncated day list.
            sbSql.Append(@"select ld_ward_code, LD_VISIT_DATE_TIME, RECEIVE_AMOUNT, OUT_TIME_LENGTH, NURSES_NO_EXECUTION, TROOP_MUTI_PROBLEM, DRUG_INTERRUPTED, NO_ORDER_DRUG, turneffectstr
from OutwardStatisticsDesc_19
where LD_VISIT_DATE_TIME between @DATETIME1 and @DATETIME2");

            SQLiteParameter[] pars = new SQLiteParameter[]{
                new SQLiteParameter("DATETIME1", DbType.Date),
                new SQLiteParameter("DATETIME2", DbType.Date)
            };
            // Parameters are bound by name to @DATETIME1 and @DATETIME2 in the SQL above.
            pars[0].Value = dtStart;
            pars[1].Value = dtEnd;

            // dict holds one running total per ward code for ranking; listDay keeps each dated row
            // so a single day's value can be looked up later.
            var dict = new Dictionary<int, IntegratedDepartment>();
            var listDay = new List<IntegratedDepartmentDay>();

            try
            {
                // DBFOperate supplies the connection string for the SQLite database that holds the
                // statistics table.
                string resultSqlSrvName = (new DBFOperate()).GetSQLITEConnection();

                using (SQLiteConnection conn = new SQLiteConnection(resultSqlSrvName))
                {
                    conn.Open();
                    using (SQLiteCommand cmd = new SQLiteCommand(conn))
                    {
                        cmd.CommandText = sbSql.ToString();
                        cmd.CommandType = CommandType.Text;
                        foreach (SQLiteParameter sp in pars) cmd.Parameters.Add(sp);
                        using (SQLiteDataReader sdr = cmd.ExecuteReader())
                        {
                            while (sdr.Read())
                            {
                                string strWardCode = sdr["ld_ward_code"].ToString();
                                int iWardCode = 0;
                                // A ward code that is not numeric is counted under code 0, so such
                                // rows are merged into one bucket.
                                int.TryParse(strWardCode, out iWardCode);

                                //批量执行数
                                int RECEIVE_AMOUNT = 0;
                                
                                int OUT_TIME_LENGTH = 0;
                                int NURSES_NO_EXECUTION = 0;
                                int TROOP_MUTI_PROBLEM = 0;
                                int DRUG_INTERRUPTED = 0;
                                int NO_ORDER_DRUG = 0;
                                

                                // Each counter becomes 0 when the column is empty or not an
                                // integer, so a bad value adds nothing to the totals.
                                int.TryParse(sdr["RECEIVE_AMOUNT"].ToString(), out RECEIVE_AMOUNT);

                                int.TryParse(sdr["OUT_TIME_LENGTH"].ToString(), out OUT_TIME_LENGTH);
                                int.TryParse(sdr["NURSES_NO_EXECUTION"].ToString(), out NURSES_NO_EXECUTION);
                                int.TryParse(sdr["TROOP_MUTI_PROBLEM"].ToString(), out TROOP_MUTI_PROBLEM);
                                int.TryParse(sdr["DRUG_INTERRUPTED"].ToString(), out DRUG_INTERRUPTED);
                                int.TryParse(sdr["NO_ORDER_DRUG"].ToString(), out NO_ORDER_DRUG);

                                string turnstr = sdr["turneffectstr"].ToString();

                                // Turns the row's turneffect text into per-id counts, which are
                                // merged into the ward totals below.
                                var turneffect = GetTurnEffecatValue(turnstr);

                                string strVisitDate = sdr["LD_VISIT_DATE_TIME"].ToString(); //进入病区时间
                                DateTime dtVisitDate = DateTime.MinValue;
                                // Rows with an empty or unparseable visit time keep
                                // DateTime.MinValue and are skipped for the daily breakdown, but
                                // they still add to the ward totals.
                                if (strVisitDate.Length > 0) DateTime.TryParse(strVisitDate, out dtVisitDate);

                                if (dtVisitDate != DateTime.MinValue)
                                {
                                    // Of the fields copied into this per-row record, only
                                    // ReceiveCount is read when the output is built.
                                    IntegratedDepartmentDay day = new IntegratedDepartmentDay();
                                    day.Day = dtVisitDate;
                                    day.wardCode = iWardCode;
                                    day.ReceiveCount = RECEIVE_AMOUNT;
                                    day.FaDrug = OUT_TIME_LENGTH;
                                    day.NullOrder = NURSES_NO_EXECUTION;
                                    day.OutWard = TROOP_MUTI_PROBLEM;
                                    day.OutTime = DRUG_INTERRUPTED;
                                    day.Nurses = NO_ORDER_DRUG;
                                    day.turneffect = turneffect;

                                    listDay.Add(day);
                                }

                                //执行累积
                                if (dict.ContainsKey(iWardCode))
                                {
                                    // Later rows for a ward already in dict add their six parsed
                                    // counters to its running totals.
                                    dict[iWardCode].ReceiveCountTotal += RECEIVE_AMOUNT;
                                    dict[iWardCode].OutTimeTotal += OUT_TIME_LENGTH;
                                    dict[iWardCode].NullOrderTotal += NURSES_NO_EXECUTION;
                                    dict[iWardCode].OutWardTotal += TROOP_MUTI_PROBLEM;
                                    dict[iWardCode].FaDrugTotal += DRUG_INTERRUPTED;
                                    dict[iWardCode].NurseTotal += NO_ORDER_DRUG;

                                    // turneffect 增加次数统计
                                    if (turneffect.Count > 0)
                                    {
                                        // Merges the row's per-id counts into the ward's: an id
                                        // already present is summed, a new id is added, so {3:2}
                                        // plus {3:1, 5:4} becomes {3:3, 5:4}.
                                        foreach (KeyValuePair<int, int> kv in turneffect)
                                        {
                                            //判断 ID 是否存在，存在就追加
                                            bool isFind = dict[iWardCode].turneffect.ContainsKey(kv.Key);
                                            if (isFind)
                                            {
                                                int nid = kv.Key;
                                                dict[iWardCode].turneffect[nid] = dict[iWardCode].turneffect[nid] + kv.Value;
                                            }
                                            else
                                                dict[iWardCode].turneffect.Add(kv.Key, kv.Value);
                                        }
                                    }

                                }
                                else
                                {
                                    // The first row seen for a ward seeds its entry; the
                                    // turneffect object from that row is the one later rows merge
                                    // into.
                                    IntegratedDepartment iDepartment = new IntegratedDepartment();
                                    iDepartment.wardCode = iWardCode; //病区代码
                                    iDepartment.ReceiveCountTotal = RECEIVE_AMOUNT;
                                    iDepartment.OutTimeTotal = OUT_TIME_LENGTH;
                                    iDepartment.NullOrderTotal = NURSES_NO_EXECUTION;
                                    iDepartment.OutWardTotal = TROOP_MUTI_PROBLEM;
                                    iDepartment.FaDrugTotal = DRUG_INTERRUPTED;
                                    iDepartment.NurseTotal = NO_ORDER_DRUG;

                                    //增加影响统计点
                                    iDepartment.turneffect = turneffect;
                                    dict.Add(iWardCode, iDepartment);
                                }
                            }
                            sdr.Close();
                        }
                    }
                    conn.Close();
                }
            }
            catch (Exception e)
            {
                // The error is only logged, so the method still builds output from whatever rows
                // were read before the failure, or returns an empty shape if none were.
                LogFile.Error("Error In Line 291, " + e.ToString());
            }

            // Ward codes are ints turned into strings here, and CheckAreaName returns a code
            // unchanged unless it contains one of the four keywords it tests.
            Func<int, string> fGetDepartmentName = (p) =>
            {
                return CheckAreaName(p.ToString());
            };

            //ListOrder为排序后的数据（降序）
            var ListOrder = dict.Values.ToList().OrderByDescending(p => p.ReceiveCountTotal + p.OutTimeTotal + p.NullOrderTotal + p.OutWardTotal + p.FaDrugTotal + p.NurseTotal).ToList();

            // Category lists every ward, ranked by the sum of its six totals in descending order
            // (totals summing to 8 come before totals summing to 3). The day data below covers
            // only the first ten of these.
            string strDepNames = String.Join(",", ListOrder.Select(p => "'" + fGetDepartmentName(p.wardCode) + "'"));

            var sbData = new StringBuilder();
            //最多取前10个病区
            int iCount = ListOrder.Count < 10 ? ListOrder.Count : 10;

            // Each day becomes {'yyyy-MM-dd':[['name',value],...]}, with one pair per top ward in
            // ranking order; the trailing commas are removed afterwards.
            foreach (var item in dtLength)
            {
                sbData.Append("{'" + item.ToString("yyyy-MM-dd") + "':[");
                var sbDay = new StringBuilder();
                for (int i = 0; i < iCount; i++)
                {
                    int iValue = 0;
                    // Matches by ward and by the date part of the visit time. If a ward has
                    // several rows on one day, Find returns the first, so only that row's
                    // ReceiveCount is shown; wards with no row that day show 0.
                    if (listDay.Any(q => q.wardCode == ListOrder[i].wardCode && q.Day.Date == item))
                        iValue = listDay.Find(q => q.wardCode == ListOrder[i].wardCode && q.Day.Date == item).ReceiveCount;
                    sbDay.Append("['" + fGetDepartmentName(ListOrder[i].wardCode) + "'," + iValue.ToString() + "],");
                }
                //去掉最后一个逗号
                if (sbDay.Length > 0)
                    sbDay.Remove(sbDay.Length - 1, 1);
                // The inner list is empty when no ward was read, which gives entries like
                // {'day':[]}.
                sbData.Append(sbDay.ToString());
                sbData.Append("]},");
            }

            //去掉最后一个逗号
            if (sbData.Length > 0)
                sbData.Remove(sbData.Length - 1, 1);

            // Assembled by concatenation with single quotes, so the result is not strict JSON, and
            // names containing a quote are not escaped.
            string strALL = @"{
    'category' : [" + strDepNames + @"],
    'data': {
        'InWard' : [" + sbData.ToString() + @"]
    }
}";
            return strALL;
        }
        #endregion

        /// <summary>
        /// 异步执行该区域的内容变化
        /// </summary>
        /// <param name="dtStart"></param>
        /// <param name="dtEnd"></param>
        /// <param name="worker"></param>
        /// <returns></returns>
        public void StartSyncIntegratedDepartmentData(DateTime dtStart, DateTime dtEnd, BackgroundWorker worker)
        {
            // Same day expansion as in GetIntegratedDepartmentJSON: the time of day is dropped,
            // the dates are swapped if they are reversed, and both ends are included.
            Func<DateTime, DateTime, List<DateTime>> fGetDateList = (dtOne, dtTwo) =>
            {
                var listTmp = new List<DateTime>();
                int i = 0;
                DateTime dt_1 = Convert.ToDateTime(dtOne.ToString("yyyy-MM-dd"));
                DateTime dt_2 = Convert.ToDateTime(dtTwo.ToString("yyyy-MM-dd"));
                if (dt_1 > dt_2)
                {
                    DateTime dtTmp = dt_1;
                    dt_1 = dt_2;
                    dt_2 = dtTmp;
                }
                while (dt_2 >= dt_1)
                {
                    i++;
                    if (!listTmp.Contains(dt_1))
                        listTmp.Add(dt_1);
                    dt_1 = dt_1.AddDays(1);
                }
                return listTmp;
            };

            var listDate = fGetDateList(dtStart, dtEnd);

            foreach (var time in listDate)//遍历所有时间
            {
                // Cancellation is checked only before each day, so a day already being synced runs
                // to completion before the loop stops.
                if (worker.CancellationPending) break;
                // Each day is processed in turn, oldest first, on the calling thread, reporting
                // through the same worker.
                SyncIntegratedDepartmentData(time, worker);
            }
        }


        /// <summary>
        /// 检测病区名称 并 替换
        /// </summary>
        /// <param name="strArea"></param>
        /// <returns></returns>
        private static string CheckAreaName(Object strArea)
        {
            string strAreaName = "";
            // The checks run in a fixed order, so a value containing more than one keyword gets
            // the label of the first match.
            if (strArea.ToString().Contains("入院"))
            {
                strAreaName = "予到病区";
            }
            else if (strArea.ToString().Contains("出院"))
            {
                strAreaName = "自出病区";
            }
            else if (strArea.ToString().Contains("转入"))
            {
                strAreaName = "D入病区";
            }
            else if (strArea.ToString().Contains("转出"))
            {
                strAreaName = "e出病区";
            }
            else
                strAreaName = (string)strArea;


            // Otherwise the input is returned as it is; the cast needs the argument to be a
            // string, which holds for the only caller shown, since it passes p.ToString().
            return strAreaName;
        }

    }
}
