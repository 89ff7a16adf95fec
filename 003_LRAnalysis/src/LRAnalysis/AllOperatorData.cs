/*
 * Builds a JSON-style text report of new-user counts per operator over a date range. It runs one
 * SQLite query bound to the two dates and keeps each row twice: once as a per-day record, and once
 * added into a per-operator running total. It then ranks operators by total new-user count and
 * lists every calendar day in the range. For each day it emits the count for each of the top ten
 * operators. Database errors are logged rather than thrown, so the string is still built from
 * whatever rows were read before the failure.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Linq;
using System.Text;
using System.ComponentModel;


namespace LRAnalysis
{
    namespace Code.ReportData
    {
        public partial class AllOperatorData
        {
            /*  获取运行商归因日表数据 */
            public string GetOperatorFirstJSON(DateTime dtStart, DateTime dtEnd, BackgroundWorker worker)
            {
                // Only listOrder is used, filled after the query with the ranked operator totals.
                AllOperatorData.GroupFirst cloData = new AllOperatorData.GroupFirst();//列表显示数据
                StringBuilder sb = new StringBuilder();
                // The whole command text comes from this single helper call, and the query takes
                // no other input than the two date parameters.
                sb.Append(QjXJ8uUc56NlrISAYXk(26572));

                // Both parameters are typed as Date and take dtStart and dtEnd in that order, so
                // the query's placeholders must match these two names.
                SQLiteParameter[] parameters = new SQLiteParameter[2]
                {
                    new SQLiteParameter(QjXJ8uUc56NlrISAYXk(18468), DbType.Date) ,
                    new SQLiteParameter(QjXJ8uUc56NlrISAYXk(16584), DbType.Date)
                };
                parameters[0].Value = dtStart;
                parameters[1].Value = dtEnd;

                // DiData holds one total per operator name and stays in first-seen order until the
                // sort. liOperatorFirstDay holds one entry per row that has a usable date, for the
                // per-day lookups later.
                Dictionary<string, AllOperatorData.OperatorFirst> DiData = new Dictionary<string, AllOperatorData.OperatorFirst>();
                List<AllOperatorData.OperatorFirstDay> liOperatorFirstDay = new List<AllOperatorData.OperatorFirstDay>();

                try
                {
                    string dbPath = GetDbPath();
                    // The connection is opened for this call only and is disposed by the using
                    // block even when reading throws.
                    using (SQLiteConnection conn = new SQLiteConnection(GetConnectionString(dbPath)))
                    {
                        conn.Open();

                        using (SQLiteCommand cmd = new SQLiteCommand(conn))
                        {
                            cmd.CommandText = sb.ToString();
                            cmd.CommandType = CommandType.Text;
                            foreach (SQLiteParameter sp in parameters)
                            {
                                cmd.Parameters.Add(sp);
                            }
                            using (SQLiteDataReader sr = (SQLiteDataReader)cmd.ExecuteReader())
                            {
                                while (sr.Read())
                                {
                                    string operatorName = sr[QjXJ8uUc56NlrISAYXk(23414)].ToString();
                                    // Indexing a DBNull column and calling ToString gives an empty
                                    // string, so blank or whitespace-only operator names are
                                    // dropped here. They never reach the daily list or the totals.
                                    if (operatorName == null || operatorName.Trim().Length == 0)
                                    {
                                        continue;
                                    }

                                    // TryParse leaves zero on failure, so a missing or non-integer
                                    // value such as "" or "12.5" counts as 0 instead of stopping
                                    // the read.
                                    int newUserCount = 0;
                                    int activeCount = 0;
                                    int appNewUserCount = 0;
                                    int activeSumUser = 0;
                                    int newUserSum = 0;
                                    int firstBootCount = 0;
                                    int activeUserSum = 0;
                                    int appNewUserSum = 0;
                                    int.TryParse(sr[QjXJ8uUc56NlrISAYXk(17638)].ToString(), out newUserCount);
                                    int.TryParse(sr[QjXJ8uUc56NlrISAYXk(17660)].ToString(), out activeCount);
                                    int.TryParse(sr[QjXJ8uUc56NlrISAYXk(17676)].ToString(), out appNewUserCount);
                                    int.TryParse(sr[QjXJ8uUc56NlrISAYXk(17692)].ToString(), out activeSumUser);
                                    int.TryParse(sr[QjXJ8uUc56NlrISAYXk(26084)].ToString(), out newUserSum);
                                    int.TryParse(sr[QjXJ8uUc56NlrISAYXk(26110)].ToString(), out firstBootCount);
                                    int.TryParse(sr[QjXJ8uUc56NlrISAYXk(26136)].ToString(), out activeUserSum);
                                    int.TryParse(sr[QjXJ8uUc56NlrISAYXk(26162)].ToString(), out appNewUserSum);

                                    string strd = sr[QjXJ8uUc56NlrISAYXk(23428)].ToString();
                                    // A blank or unparseable date leaves MinValue. That row is
                                    // then left out of the daily list but still added to the
                                    // operator totals below.
                                    DateTime dt = DateTime.MinValue;
                                    if (strd.Length > 0)
                                    {
                                        DateTime.TryParse(strd, out dt);
                                    }
                                    if (dt != DateTime.MinValue)
                                    {
                                        OperatorFirstDay opdItem = new OperatorFirstDay();
                                        opdItem.Date = dt;
                                        opdItem.Operator = operatorName;
                                        opdItem.NewUserCount = newUserCount;
                                        opdItem.ActiveCount = activeCount;
                                        opdItem.AppNewUserCount = appNewUserCount;
                                        opdItem.ActiveSumUser = activeSumUser;
                                        opdItem.NewUserSum = newUserSum;
                                        opdItem.FirstBootCount = firstBootCount;
                                        opdItem.ActiveUserSum = activeUserSum;
                                        opdItem.AppNewUserSum = appNewUserSum;
                                        liOperatorFirstDay.Add(opdItem);
                                    }
                                    // The first row for an operator creates its total and later
                                    // rows add to it. For example, rows with NewUserCount 3 and 5
                                    // for the same operator give a total of 8.
                                    if (!DiData.ContainsKey(operatorName))
                                    {
                                        OperatorFirst earOp = new OperatorFirst();
                                        earOp.Operator = operatorName;
                                        earOp.NewUserCount = newUserCount;
                                        earOp.ActiveCount = activeCount;
                                        earOp.AppNewUserCount = appNewUserCount;
                                        earOp.ActiveSumUser = activeSumUser;
                                        earOp.NewUserSum = newUserSum;
                                        earOp.FirstBootCount = firstBootCount;
                                        earOp.ActiveUserSum = activeUserSum;
                                        earOp.AppNewUserSum = appNewUserSum;
                                        DiData.Add(operatorName, earOp);
                                    }
                                    else
                                    {
                                        DiData[operatorName].NewUserCount += newUserCount;
                                        DiData[operatorName].ActiveCount += activeCount;
                                        DiData[operatorName].AppNewUserCount += appNewUserCount;
                                        DiData[operatorName].ActiveSumUser += activeSumUser;
                                        DiData[operatorName].NewUserSum += newUserSum;
                                        DiData[operatorName].FirstBootCount += firstBootCount;
                                        DiData[operatorName].ActiveUserSum += activeUserSum;
                                        DiData[operatorName].AppNewUserSum += appNewUserSum;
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
                    // After a failure the method carries on with the rows gathered so far. With no
                    // rows, the operator list and every day's entry come out empty.
                    WriteLog(QjXJ8uUc56NlrISAYXk(23442) + ex.ToString());
                }

                // Sorting by descending total new-user count decides both the order of the
                // operator list and which operators are included per day.
                cloData.listOrder = DiData.Values.ToList().OrderByDescending(p => p.NewUserCount).ToList();
                string strOperatorList = string.Join(QjXJ8uUc56NlrISAYXk(3692), cloData.listOrder.Select(order => order.Operator));

                //根据时间域返回相应的日期范围
                Func<DateTime, DateTime, List<DateTime>> GetInRangeDates = (dtOne, dtTwo) =>
                {
                    List<DateTime> lidtList = new List<DateTime>();

                    // Both bounds are formatted with the same pattern and parsed back, so they are
                    // normalized the same way before the comparison and the day loop.
                    DateTime dtStartT = Convert.ToDateTime(dtOne.ToString(QjXJ8uUc56NlrISAYXk(7156)));
                    DateTime dtEndT = Convert.ToDateTime(dtTwo.ToString(QjXJ8uUc56NlrISAYXk(7156)));

                    // Swapping makes the argument order irrelevant: (3rd, 1st) gives the same list
                    // as (1st, 3rd).
                    if (dtStartT > dtEndT)
                    {
                        DateTime date = dtStartT;
                        dtStartT = dtEndT;
                        dtEndT = date;
                    }
                    // Both ends are included. A range from the 1st to the 3rd yields three dates,
                    // so the list always has at least one entry.
                    while (dtEndT >= dtStartT)
                    {
                        if (!lidtList.Contains(dtStartT))
                        {
                            lidtList.Add(dtStartT);
                        }
                        dtStartT = dtStartT.AddDays(1);
                    }
                    return lidtList;
                };

                List<DateTime> lidtDateList = GetInRangeDates(dtStart, dtEnd);

                StringBuilder sbJson = new StringBuilder();
                int intOrderCount = cloData.listOrder.Count;
                // Only the first ten ranked operators get per-day values, while strOperatorList
                // still names every operator.
                if (intOrderCount >= 10)
                {
                    intOrderCount = 10;
                }

                // Every day in the range gets an entry, even days with no rows, where each listed
                // operator shows 0.
                foreach (DateTime dtItem in lidtDateList)
                {
                    sbJson.Append(QjXJ8uUc56NlrISAYXk(24444) + dtItem.ToString(QjXJ8uUc56NlrISAYXk(24466)) + QjXJ8uUc56NlrISAYXk(24480));
                    StringBuilder sbOperatorString = new StringBuilder();

                    for (int intOrder = 0; intOrder < intOrderCount; intOrder++)
                    {
                        OperatorFirst opItem = cloData.listOrder[intOrder];
                        int activeCount = 0;
                        // A match needs exact DateTime equality between the row's parsed date and
                        // the range date. Find returns the first matching row, so if several rows
                        // share a day and operator, only the first one's NewUserCount is shown.
                        // Despite its name, activeCount carries that NewUserCount.
                        if (liOperatorFirstDay.Any(p => p.Date == dtItem && p.Operator == opItem.Operator))
                        {
                            activeCount = liOperatorFirstDay.Find(p => p.Date == dtItem && p.Operator == opItem.Operator).NewUserCount;
                        }
                        // Operator names pass through EscapeJsonValue because they come straight
                        // from the database. Each piece ends with the fragment from
                        // QjXJ8uUc56NlrISAYXk(6198).
                        sbOperatorString.Append(QjXJ8uUc56NlrISAYXk(24506) + EscapeJsonValue(opItem.Operator) + QjXJ8uUc56NlrISAYXk(6172) + activeCount.ToString() + QjXJ8uUc56NlrISAYXk(6198));
                    }
                    if (sbOperatorString.Length > 0)
                    {
                        // This removes the last character left by the final operator piece. The
                        // length check avoids calling Remove with a negative index when there are
                        // no operators.
                        sbOperatorString.Remove(sbOperatorString.Length - 1, 1);
                    }
                    sbJson.Append(sbOperatorString.ToString());
                    sbJson.Append(QjXJ8uUc56NlrISAYXk(24528));
                }
                // This does the same trim for the last day entry. The guard keeps Remove from
                // being called on an empty builder.
                if (sbJson.Length > 0)
                {
                    sbJson.Remove(sbJson.Length - 1, 1);
                }

                // The result joins the full operator list and the per-day entries between fixed
                // fragments, so both parts appear even when empty.
                string result = QjXJ8uUc56NlrISAYXk(6208) + strOperatorList
                    + QjXJ8uUc56NlrISAYXk(24644) + sbJson.ToString() + QjXJ8uUc56NlrISAYXk(2604);
                return result;
            }

        }
    }
}
