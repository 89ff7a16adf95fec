/*
 * Builds department chat statistics for a date range. It runs a SQLite query over daily per-staff
 * online chat statistics joined to staff departments and reads each row into a per-day record and
 * a running per-department total. It then renders the totals as a JSON string holding a legend
 * array and, for each date, HTML table fragments. A second method walks each day of a range and
 * calls SyncDepartmentChatData once per day, stopping when the BackgroundWorker asks for
 * cancellation. Both methods turn the range into a list of calendar days with the same inline
 * lambda.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SQLite;
using System.Linq;
using System.Text;
using LRAnalysis.Controller;
using LRAnalysis.Controller.Base;
using LRAnalysis.Model.BLL.SystemTool;
using LRAnalysis.Model.DAL;
using Newtonsoft.Json;
using System.Runtime.CompilerServices;
using System.Web;
using System.Data;

namespace LRAnalysis.Code.ReportData
{
    public partial class ChatData
    {
        /// <summary>
        /// 获取在线数据统计的json
        /// </summary>
        /// <param name="dtStart"></param>
        /// <param name="dtEnd"></param>
        /// <param name="worker"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string GetDepartmentChatJSON(DateTime dtStart, DateTime dtEnd, BackgroundWorker worker)
        {
		    StringBuilder sbSql = new StringBuilder();

		    // The CTE yields one field name per department that has statistics rows in the range;
		    // the outer select joins those names, sorted descending, into one comma-separated
		    // string in a single row.
		    sbSql.Append("with tb as (");
		    sbSql.Append("select sdt.DepartmentID + '??' fieldname  from statisticalpersonalonlinechatday sd");
		    sbSql.Append(" join staffdepartment sdt on sdt.StaffID =sd.StaffID ");
		    sbSql.Append("WHERE StatisticalDate BETWEEN @StartDate AND @EndDate ");
		    sbSql.Append("GROUP BY sdt.DepartmentID) ");
		
		    sbSql.Append(" SELECT group_concat(fieldname, ',') fieldname ");
		    sbSql.Append(" FROM(SELECT tb.fieldname FROM tb ");
		    sbSql.Append(" ORDER BY 1 DESC limit 0,9000000) as taba ");
		    // Both bounds are bound as DbType.Date parameters, and BETWEEN includes both ends of
		    // the range.
		    SQLiteParameter[] parameters = { 
			    new SQLiteParameter("@StartDate", DbType.Date), 
			    new SQLiteParameter("@EndDate", DbType.Date)};
		    parameters[0].Value = dtStart;
		    parameters[1].Value = dtEnd;
		
		    // Drops the time of day by formatting as yyyy-MM-dd and parsing back, swaps the bounds
		    // if start is after end, then steps one day at a time with both ends included; a start
		    // of day 3 at 18:00 and an end of day 1 gives days 1, 2 and 3.
		    List<DateTime> lstDate = new Func<DateTime, DateTime, List<DateTime>>((dtOne, dtTwo) =>
		    {
			    var listDate = new List<DateTime>();
			    var i = 0;
			    var dtStratTmp = Convert.ToDateTime(dtOne.ToString("yyyy-MM-dd"));//开始时间
			    var dtEndTmp = Convert.ToDateTime(dtTwo.ToString("yyyy-MM-dd")); // 结束时间
			    if (dtStratTmp > dtEndTmp)
			    {
				    var dttmp = dtStratTmp;
				    dtStratTmp = dtEndTmp;
				    dtEndTmp = dttmp;
			    }
			    while (dtEndTmp >= dtStratTmp)
			    {

				    i++;
				    if (!listDate.Contains(dtStratTmp))
				    {
					    listDate.Add(dtStratTmp);
				    }
				    dtStratTmp = dtStratTmp.AddDays(1);
			    }
			    return listDate;
		    })(dtStart, dtEnd);
		
		    // Holds one running total per parsed department id, summed over all rows read.
		    Dictionary<int, DepartmentChat> dicDepartmentChat = new Dictionary<int, DepartmentChat>();
		
		    // Holds one record per row whose FormatStr parses to a date; these feed the per-date
		    // cells below.
		    List<DepartmentChatDay> lstDay = new List<DepartmentChatDay>();
		
		    var strDepartmentChats = "";
		    try
		    {
			

			    // Any exception thrown while opening or reading is logged and swallowed, so the
			    // output below is built from whatever rows were collected before the failure,
			    // possibly none.
			    var strConnectionString = SQLiteHelper.GetFullConnectionString();

			    using (SQLiteConnection cnn = new SQLiteConnection(strConnectionString))
			    {

				    SQLiteHelper.OpenConnection(cnn);

				    using (SQLiteCommand cmd = new SQLiteCommand(cnn))
				    {

					    cmd.CommandText = sbSql.ToString();
					    cmd.CommandType = CommandType.Text;

					    foreach (SQLiteParameter sp in parameters)
						    cmd.Parameters.Add(sp);

					    using (SQLiteDataReader sqldr = (SQLiteDataReader)cmd.ExecuteReader())
					    {
						    while (sqldr.Read())
						    {
							    // Every value is read through ToString and int.TryParse, so a null
							    // or non-numeric column becomes 0 rather than stopping the loop.
							    var DepartmentID = (sqldr["fieldname"]).ToString();
							    int ii;
							    int.TryParse(DepartmentID, out ii);
							    int ChatCount;
							    int.TryParse((sqldr["ChatCount"]).ToString(), out ChatCount);
							    int StaffLoss;
							    int.TryParse((sqldr["StaffLoss"]).ToString(), out StaffLoss);
							    int VisitorSuccess;
							    int.TryParse((sqldr["VisitorSuccess"]).ToString(), out VisitorSuccess);
							    int VisitorCommon;
							    int.TryParse((sqldr["VisitorCommon"]).ToString(), out VisitorCommon);
							    int VisitorLoss;
							    int.TryParse((sqldr["VisitorLoss"]).ToString(), out VisitorLoss);
							    int VisitorRepeat;
							    int.TryParse((sqldr["VisitorRepeat"]).ToString(), out VisitorRepeat);
							    int ValidSession;
							    int.TryParse((sqldr["ValidSession"]).ToString(), out ValidSession);
							    int ValidAvgTimes;
							    int.TryParse((sqldr["ValidAvgTimes"]).ToString(), out ValidAvgTimes);
							    var EffecatValue = (sqldr["EffecatValue"]).ToString();
							    // Converts the stored text into a dictionary of int keys to int
							    // counts, merged into the department totals below.
							    Dictionary<int, int> dicEffect = GetTurnEffecatValue(EffecatValue);
							    var DateDay = (sqldr["FormatStr"]).ToString();
							    // MinValue marks a missing or unparsable date; such rows get no
							    // day record but are still added to the department totals.
							    DateTime StatisticalDate = DateTime.MinValue;
							    if (DateDay.Length > 0)
							    {
								    DateTime.TryParse(DateDay, out StatisticalDate);
							    }
							    if (StatisticalDate != DateTime.MinValue)
							    {
								    var departmentDay = new DepartmentChatDay()
								    {
									    StatisticalDate = StatisticalDate,
									    DepartmentID = ii,
									    ChatCount = ChatCount,
									    StaffLoss = StaffLoss,
									    VisitorSuccess = VisitorSuccess,
									    VisitorCommon = VisitorCommon,
									    VisitorLoss = VisitorLoss,
									    VisitorRepeat = VisitorRepeat,
									    ValidSession = ValidSession,
									    ValidAvgTimes = ValidAvgTimes,
									    turneffect = dicEffect
								    };
								    lstDay.Add(departmentDay);
							    }
							    // For a known department each counter is added to the total, and
							    // turneffect is merged key by key: new keys are copied and
							    // existing keys are summed, so totals {1:2} plus row {1:3, 4:1}
							    // give {1:5, 4:1}.
							    if (dicDepartmentChat.ContainsKey(ii))
							    {
								    dicDepartmentChat[ii].ChatCount = dicDepartmentChat[ii].ChatCount + ChatCount;
								    dicDepartmentChat[ii].StaffLoss = dicDepartmentChat[ii].StaffLoss + StaffLoss;
								    dicDepartmentChat[ii].VisitorSuccess = dicDepartmentChat[ii].VisitorSuccess + VisitorSuccess;
								    dicDepartmentChat[ii].VisitorCommon = dicDepartmentChat[ii].VisitorCommon + VisitorCommon;
								    dicDepartmentChat[ii].VisitorLoss = dicDepartmentChat[ii].VisitorLoss + VisitorLoss;
								    dicDepartmentChat[ii].VisitorRepeat = dicDepartmentChat[ii].VisitorRepeat + VisitorRepeat;
								    dicDepartmentChat[ii].ValidSession = dicDepartmentChat[ii].ValidSession + ValidSession;
								    dicDepartmentChat[ii].ValidAvgTimes = dicDepartmentChat[ii].ValidAvgTimes + ValidAvgTimes;
								    if (dicEffect.Count > 0)
								    {
									    //处理TurnEffect
									    foreach (var turnkey in dicEffect)
									    {
										    int key = 0;
										    //如果不包含则不需要累加
										    if (!dicDepartmentChat[ii].turneffect.ContainsKey(turnkey.Key))
										    {
											    dicDepartmentChat[ii].turneffect.Add(turnkey.Key, turnkey.Value);
											    continue;
										    }
										    else
										    {
											    key = turnkey.Key;
											    dicDepartmentChat[ii].turneffect[key] = dicDepartmentChat[ii].turneffect[key] + turnkey.Value;
										    }
									    }
								    }
							    }
							    else
							    {
								    // The first row for a department stores the row's own
								    // dictionary as turneffect, so later merges write into the
								    // same dictionary object that this row's day record also
								    // holds.
								    var data = new DepartmentChat() { DepartmentID = ii, ChatCount = ChatCount, StaffLoss = StaffLoss, VisitorSuccess = VisitorSuccess, VisitorCommon = VisitorCommon, VisitorLoss = VisitorLoss, VisitorRepeat = VisitorRepeat, ValidSession = ValidSession, ValidAvgTimes = ValidAvgTimes, turneffect = dicEffect };
								    dicDepartmentChat.Add(ii, data);
							    }
						    }
						    sqldr.Close();
					    }
				    }
				    SQLiteHelper.CloseConnection(cnn);
			    }
		    }
		    catch (Exception exp)
		    {
			    LogBLL.Log(string.Concat(Resources.Lang.ReportData, exp.ToString()));
		    }
            Func<int, string> GetDepartmentName = new Func<int, string>((DepartmentID) =>
            {
                return "";
            });
            // Departments are ranked by RevalidSession, highest first, and the legend quotes each
            // name in that order.
            var listOrder = (dicDepartmentChat.Values.ToList()).OrderByDescending(p => p.RevalidSession).ToList();
		    var strleagend = string.Join(",", listOrder.Select(p => "\"" + GetDepartmentName(p.DepartmentID) + "\""));
		
		    var listTable = new StringBuilder();
		
		    //超过10个则取前10条
            var x = listOrder.ToList().Count >= 10 ? 10 : listOrder.ToList().Count;
		
		    var enumDate = lstDate.GetEnumerator();
		
		    // For each date a header cell is appended, followed by one label and percentage block
		    // for each top department, then a comma.
		    while (enumDate.MoveNext())
		    {
			    var item = enumDate.Current;
			    listTable.Append("<th>" + item.ToString("MM月dd日") + "</th>");
			
			    var sb = new StringBuilder();

			    for (var i = 0; i < x; i++)
			    {
				    var Value = 0;
				    // The cell value is the EffecatValue of the day record that matches this date
				    // and department, or 0 when the department has no record that day; Any
				    // guarantees that Find returns a record.
				    var IsField = lstDay.Any(p => p.StatisticalDate.Date == item.Date && p.DepartmentID == listOrder[i].DepartmentID);
				    if (IsField)
				    {
					    var d = lstDay.Find(p => p.StatisticalDate.Date == item.Date && p.DepartmentID == listOrder[i].DepartmentID);
					    Value = d.EffecatValue;
				    }
				    sb.Append("<div class='input-list clear-fix' ><label>" + GetDepartmentName(listOrder[i].DepartmentID) + "</label><div class='percentage-tinyline'><span>" + Value + "%</span></div></div>");
			    }
			    // Trims the last character of the date's block before it is appended.
			    if (sb.Length > 0)
			    {
				    sb.Remove(sb.Length - 1, 1);
			    }
			    listTable.Append(sb.ToString());
			    listTable.Append(",");
		    }
		    // Removes the comma left after the last date.
		    if (listTable.Length > 0)
		    {
			    listTable.Remove(listTable.Length - 1, 1);
		    }
		    // The result has the shape {"filterRange":[legend],"table":[blocks]}, with the blocks
		    // inserted as raw text.
		    strDepartmentChats = string.Concat("{\"filterRange\":[", strleagend, "],\"table\":[", listTable.ToString(), "]}");
		    return strDepartmentChats;
        }

        /// <summary>
        /// 获取每日会话总量
        /// </summary>
        /// <param name="dtStart"></param>
        /// <param name="dtEnd"></param>
        /// <param name="worker"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void StartSyncDepartmentChatData(DateTime dtStart, DateTime dtEnd, BackgroundWorker worker)
        {
            // Same day expansion as above: time of day dropped, bounds swapped when reversed, both
            // ends included.
            var listDate = new Func<DateTime, DateTime, List<DateTime>>((dtOne, dtTwo) => {
                
                List<DateTime> lstDate = new List<DateTime> { };

                int i = 0;
                //用日期型来控制日期超过开始日期和结束日期的值，而不是用year month day
                DateTime dtStratTmp = Convert.ToDateTime(dtOne.ToString("yyyy-MM-dd"));//开始时间
                DateTime dtEndTmp = Convert.ToDateTime(dtTwo.ToString("yyyy-MM-dd")); // 结束时间
                if (dtStratTmp > dtEndTmp)
                {
                    DateTime dttmp = dtStratTmp;
                    dtStratTmp = dtEndTmp;
                    dtEndTmp = dttmp;
                }


                while (dtEndTmp >= dtStratTmp)
                {
                    
                    i++;
                    if (!lstDate.Contains(dtStratTmp))
                    {
                        lstDate.Add(dtStratTmp);
                    }
                    dtStratTmp = dtStratTmp.AddDays(1);
                }

                return lstDate;
            }).Invoke(dtStart, dtEnd);
      
            // Days are processed in ascending order. Cancellation is checked only before each day,
            // so a day already being synced runs to completion.
            foreach (var day in listDate)
            {
                //当获取到信息需要中断任务时
                if (worker.CancellationPending == true)
                {
                    break;
                }
                SyncDepartmentChatData(day, worker);
            }
        }
    }
}
