/*
 * Builds a plain-text ranking report of operator evaluation scores over a date range.
 * GetOperatorEvaluateJSON reads rows from the SQLite database with the range bound as parameters
 * and parses each row's evaluation text into per-dimension scores through GetEvaluationValue. It
 * gathers three things from those rows: overall totals per dimension, totals per person, and one
 * entry for each row that has a usable confirm date. The dimension with the highest overall total
 * decides the ranking of persons, and up to ten of the top persons get a score for every day of
 * the range. When no dimension was collected, a fixed no-data message is returned instead.
 */
using LRAnalysis.Code.Utility;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data.SQLite;
using System.ComponentModel;

namespace LRAnalysis.Code.ReportData
{
    public partial class AllOperatorData
    {
        public string GetOperatorEvaluateJSON(DateTime dtStart, DateTime dtEnd, BackgroundWorker worker)
        {
            string strResult = "";
            // Strips the time from both ends by round-tripping through a date-only string, swaps
            // them if given in reverse, and lists every midnight from the earlier to the later
            // inclusive, so a start and end three days apart give four entries.
            Func<DateTime, DateTime, List<DateTime>> funGetDays = delegate(DateTime dtOne, DateTime dtTwo)
            {
                List<DateTime> listResult = new List<DateTime>();
                int i = 0;
                DateTime dtBegin = Convert.ToDateTime(dtOne.ToString("yyyy-MM-dd"));
                DateTime dtEndT = Convert.ToDateTime(dtTwo.ToString("yyyy-MM-dd"));
                if (dtBegin > dtEndT)
                {
                    DateTime dtTemp = dtBegin;
                    dtBegin = dtEndT;
                    dtEndT = dtTemp;
                }
                for (; dtEndT >= dtBegin; dtBegin = dtBegin.AddDays(1))
                {
                    i++;
                    if (!listResult.Contains(dtBegin))
                    {
                        listResult.Add(dtBegin);
                    }
                }
                return listResult;
            };
            List<DateTime> listDays = funGetDays(dtStart, dtEnd);

            // Sums each dimension's score across all rows; its largest entry later picks the
            // ranking dimension.
            Dictionary<string, int> dicOrder = new Dictionary<string, int>();
            List<OperatorEvaliate> listOrder = new List<OperatorEvaliate>();
            string strOrderKey = "";
            // Keyed by person name, so repeated rows for one person merge into a single running
            // total.
            Dictionary<string, OperatorEvaliate> dicAllPerson = new Dictionary<string, OperatorEvaliate>();
            List<OperatorEvaliateDay> listAllPersonDay = new List<OperatorEvaliateDay>();
            StringBuilder QLSQL = new StringBuilder();
            QLSQL.Append("重复检查：\r\n");
            SQLiteParameter[] sqlParams = new System.Data.SQLite.SQLiteParameter[]
            {
                    new SQLiteParameter("@date_start", System.Data.DbType.Date),
                    new SQLiteParameter("@date_end", System.Data.DbType.Date)
            };
            // The bound values are the caller's original DateTimes, not the date-only values used
            // for the day list.
            sqlParams[0].Value = dtStart;
            sqlParams[1].Value = dtEnd;
            try
            {
                string dbpath = DBDataSource.GetDataBasePath();
                using (SQLiteConnection conn = new SQLiteConnection(DBDataSource.GetConnectString(dbpath)))
                {
                    DBDataSource.OpenSQLiteConn(conn);
                    using (var cmd = new SQLiteCommand(conn))
                    {
                        cmd.CommandText = QLSQL.ToString();
                        cmd.CommandType = System.Data.CommandType.Text;
                        foreach (var item in sqlParams)
                        {
                            cmd.Parameters.Add(item);
                        }
                        using (SQLiteDataReader sr = cmd.ExecuteReader())
                        {
                            while (sr.Read())
                            {
                                //取得姓名
                                string personName = sr["contentvalue"].ToString();
                                // Rows without a usable name are skipped entirely and add nothing
                                // to the dimension totals.
                                if (personName == null || personName.Trim().Length == 0)
                                {
                                    continue;
                                }
                                string strContnetvalue = sr["evaluation"].ToString();
                                //解析新的数据
                                Dictionary<string, int> dicParsePerson = GetEvaluationValue(strContnetvalue);
                                foreach (var item in dicParsePerson)
                                {
                                    if (!dicOrder.ContainsKey(item.Key))
                                    {
                                        dicOrder.Add(item.Key, item.Value);
                                    }
                                    else
                                    {
                                        dicOrder[item.Key] = dicOrder[item.Key] + item.Value;
                                    }
                                }
                                string resultDate = sr["confirm_date"].ToString();
                                // An empty or unparsable confirm date leaves MinValue, so that row
                                // still counts toward the totals but gets no daily entry.
                                DateTime dtFrom = DateTime.MinValue;
                                if (resultDate.Length > 0)
                                {
                                    DateTime.TryParse(resultDate, out dtFrom);
                                }
                                if (dicAllPerson.ContainsKey(personName))
                                {
                                    if (dicParsePerson.Count > 0)
                                    {
                                        foreach (var item in dicParsePerson)
                                        {
                                            if (!dicAllPerson[personName].evaluation.ContainsKey(item.Key))
                                            {
                                                dicAllPerson[personName].evaluation.Add(item.Key, item.Value);
                                            }
                                            else
                                            {
                                                dicAllPerson[personName].evaluation[item.Key] = dicAllPerson[personName].evaluation[item.Key] + item.Value;
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    // The first row for a person gets a copy of the parsed scores,
                                    // so later additions to that person's total never change a
                                    // daily entry that shares the row's dictionary.
                                    OperatorEvaliate curr = new OperatorEvaliate()
                                    {
                                        personName = personName,
                                        evaluation = new Dictionary<string, int>(dicParsePerson)
                                    };
                                    dicAllPerson.Add(personName, curr);
                                }
                                //进入每天的数据中
                                if (dtFrom != DateTime.MinValue)
                                {
                                    // The parsed dictionary is stored as it is here, so each daily
                                    // entry holds exactly that row's scores.
                                    OperatorEvaliateDay curr = new OperatorEvaliateDay()
                                    {
                                        dateTime = dtFrom,
                                        personName = personName,
                                        evaluation = dicParsePerson
                                    };
                                    listAllPersonDay.Add(curr);
                                }
                            }
                            sr.Close();
                        }
                    }
                    conn.Close();
                }

            }
            catch (Exception ex)
            {
                // On failure the message is shown and the method goes on with whatever was
                // gathered before the exception, which may give a partial report or the no-data
                // text.
                GlobalMethod.Instance.ShowInfo("数据解析异常" + ex.ToString());
            }
            bool isOrderNull = dicOrder.Count == 0;
            if (!isOrderNull)
            {
                // Picks the dimension with the largest overall total; for example, rows scoring
                // {A:3,B:1} and {A:2,B:5} give totals A=5 and B=6, so B ranks everyone.
                strOrderKey = dicOrder.OrderByDescending(p => p.Value).First().Key;
                // Fills every missing dimension with zero for each person, so the indexer in the
                // sort below finds the ranking key for everyone.
                foreach (var item in dicAllPerson)
                {
                    foreach (var itemOrder in dicOrder)
                    {
                        if (!item.Value.evaluation.ContainsKey(itemOrder.Key))
                        {
                            item.Value.evaluation.Add(itemOrder.Key, 0);
                        }
                    }
                }
                // Daily entries only need the ranking key, since that is the only value read when
                // printing day scores.
                foreach (var item in listAllPersonDay)
                {
                    if (!item.evaluation.ContainsKey(strOrderKey))
                    {
                        item.evaluation.Add(strOrderKey, 0);
                    }
                }
                //维度排序
                List<OperatorEvaliate> listResult = dicAllPerson.Values.ToList();
                // Persons are ordered by their total in the ranking dimension, highest first.
                listOrder = listResult.OrderByDescending(t => t.evaluation[strOrderKey]).ToList();
                string orderBy = string.Join(",", listOrder.Select(t => t.personName));

                // At most ten persons are printed per day, or fewer when fewer persons exist.
                int maxdate = 10;
                if (listOrder.Count < maxdate)
                {
                    maxdate = listOrder.Count;
                }
                StringBuilder logs = new StringBuilder();
                foreach (var day in listDays)
                {
                    logs.Append(day.ToString("yyyy年MM月dd日") + "：");
                    StringBuilder logsDay = new StringBuilder();
                    for (int i = 0; i < maxdate; i++)
                    {
                        int score = 0;
                        // A score counts only when an entry's confirm date equals the midnight day
                        // value exactly and the name matches. If a person has several such entries
                        // that day, Find takes the first one, and any other day prints zero.
                        if (listAllPersonDay.Any(t => t.dateTime == day && t.personName == listOrder[i].personName))
                        {
                            OperatorEvaliateDay todayLRData = listAllPersonDay.Find(t => t.dateTime == day && t.personName == listOrder[i].personName);
                            score = todayLRData.evaluation[strOrderKey];
                        }
                        logsDay.Append($"【{listOrder[i].personName}】{score}分；");
                    }
                    if (logsDay.Length > 0)
                    {
                        // Drops the trailing separator after the last person of the day.
                        logsDay.Remove(logsDay.Length - 1, 1);
                    }
                    logs.Append(logsDay.ToString());
                    logs.Append("\r\n\r\n");
                }
                if (logs.Length > 0)
                {
                    // Removes only the final character of the last day's blank-line pair.
                    logs.Remove(logs.Length - 1, 1);
                }

                // The report holds the comma-joined ranking order, then the per-day score lines.
                strResult = $"维度分析：{orderBy}\r\n\r\n得分概况：{logs.ToString()}";
            }
            else
            {
                strResult = "暂无数据";
            }
            return strResult;
        }
    }
}
