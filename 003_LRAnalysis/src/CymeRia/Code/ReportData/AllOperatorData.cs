/*
 * Rebuilds a month's per-item operator statistics in the local temporary SQLite database from the
 * encrypted history file, as cancellable background work. For each day from getMonthDay, it sums
 * the history rows per kind and splits each kind on '|' into items. Those totals are merged with
 * any row the temporary database already holds for that day and item, which is then updated, or a
 * new row is inserted. All temporary-database writes, including the final UtilData.deleteMonthData
 * call, share one transaction that is committed only when every step succeeds. Cancellation or a
 * write that affects no row rolls it back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data.SQLite;
using CymeRia.Code.ReportModel;
using System.Windows.Forms;
using System.Data;
using System.ComponentModel;
using Newtonsoft.Json;

namespace CymeRia.Code.ReportData
{
	/// <summary>
	/// 所有电信运营商静默验证
	/// </summary>
	public partial class AllOperatorData
	{
		#region 全运营商静默验证数据统计
		/// <summary>
		/// 统计所有运营商静默验证数据
		/// </summary>
		/// <param name="dtMonth"></param>
		private void SyncAllOperatorData(DateTime dtMonth, BackgroundWorker worker)
		{
			//统计的日期
			List<DateTime> listDay;
			//当月的第一天
			DateTime monthfirstday = new DateTime(dtMonth.Year, dtMonth.Month, 1, 0, 0, 0, 0);
			//下月的第一天
			DateTime nextmonthfirstday = monthfirstday.AddMonths(1);
			//查询的月
			object obj = UtilData.getNearMonth(dtMonth, ReportType.AllOperator, TimeType.Date);
			// queryMonth starts as the requested month and is replaced by the getNearMonth value
			// only when that value is neither null nor DateTime.MinValue; it then drives both the
			// list of days and the start of the first day's query window.
			DateTime queryMonth = dtMonth;
			//如果有历史月份以后的月份，那么直接从最近的月份开始查询
			if (obj != null && ((DateTime)obj) != DateTime.MinValue)
			{
				queryMonth=(DateTime)obj;
			}
			StringBuilder sb_qh = new StringBuilder();
			// Invoking the inline Func is the same as calling new
			// ReportData().getMonthDay(queryMonth) directly; the returned dates become the time
			// keys of every row written below.
			listDay = new Func<DateTime, List<DateTime>>(d => new ReportData().getMonthDay(d))(queryMonth);
			//查询临时数据的语句
			StringBuilder sb_month = new StringBuilder();
			//新增临时数据的语句
			StringBuilder sb_tmp_insert = new StringBuilder();
			//更新临时数据的语句
			StringBuilder sb_tmp_update = new StringBuilder();
			//月开始时间
			SQLiteParameter[] ps_month =new SQLiteParameter[]{
				new SQLiteParameter("@startTime", DbType.Date),
				new SQLiteParameter("@endTime", DbType.Date)
			};
			// These month bounds always come from dtMonth, never from queryMonth, so the
			// maximum-time query at the end spans the whole requested month even when the daily
			// loop starts later in it.
			ps_month[0].Value = monthfirstday;
			ps_month[1].Value = nextmonthfirstday;
			//历史文件的最大月份数据
			DateTime dt_max = DateTime.MinValue;
			#region 查询语句
			//查询每天的全网静默验证数据
			sb_qh.Append(" select sum(mobileCount) as mobileCount,");
			sb_qh.Append(" sum(unicomCount) as unicomCount,");
			sb_qh.Append(" sum(telecomCount) as telecomCount,");
			sb_qh.Append(" sum(mobileReceiveNum) as mobileReceiveNum,");
			sb_qh.Append(" sum(unicomReceiveNum) as unicomReceiveNum,");
			sb_qh.Append(" kind as item");
			sb_qh.Append(" from AllOperator");
			// between includes both bounds, so a history row stamped exactly at @endTime also
			// matches; a sum over a group whose column is all NULL comes back NULL and is read as
			// 0 below.
			sb_qh.Append(" where startTime between @startTime and @endTime");
			sb_qh.Append(" group by kind ");
			sb_qh.Append(" order by kind");

			//查询当月历史数据的最大时间
			string str_maxtime = " select max(startTime) as maxTime FROM AllOperator where startTime >=@startTime and startTime<@endTime";
			//查询该项目该天的临时数据
			sb_month.Append(" select mobileCount,unicomCount,telecomCount,mobileReceiveNum,unicomReceiveNum from AllOperator where time=@time and item=@item");
			//新增临时数据
			sb_tmp_insert.Append(" insert into AllOperator(time,item,mobileCount,unicomCount,telecomCount,mobileReceiveNum,unicomReceiveNum) values(@time,@item,@mobileCount,@unicomCount,@telecomCount,@mobileReceiveNum,@unicomReceiveNum)");
			//更新临时数据
			sb_tmp_update.Append(" update AllOperator set mobileCount=@mobileCount,unicomCount=@unicomCount,telecomCount=@telecomCount,mobileReceiveNum=@mobileReceiveNum,unicomReceiveNum=@unicomReceiveNum where time=@time and item=@item");

			#endregion
			string str_tmpfilepath = UtilData.getTmpFilePath();
			try
			{
				// Paired with releaseLocSqliteConnection in the finally block, which runs on every
				// early return as well as on exceptions.
				UtilData.setLocSqliteConnection();
				//创建或打开临时数据库
				using (SQLiteConnection sqlConnection_1 = new SQLiteConnection(PublicClass.EncryptConnectionString(str_tmpfilepath)))
				{
					sqlConnection_1.Open();
					//创建事务
					SQLiteTransaction sqlTransaction_1 = sqlConnection_1.BeginTransaction();
					// Checked before anything is read or written, so a cancellation requested this
					// early rolls back an empty transaction and leaves the temporary database
					// unchanged.
					if (worker.CancellationPending)
					{
						//回滚
						sqlTransaction_1.Rollback();
						//关闭数据库连接
						sqlConnection_1.Close();
						return;
					}
					//循环查询并统计每天的历史数据
					#region 统计每天的数据
					for (int i = 0; i < listDay.Count; i++)
					{
						// Holds the merged totals for one day only; it is recreated on each
						// iteration, so totals never carry over from one day to the next.
						List<AllOperator> li_dayaodata = new List<AllOperator>();
						// The first day starts at queryMonth itself, including any time of day it
						// carries, while later days start at their listed value; the end is always
						// the following midnight. Example: a queryMonth of the 10th at 14:00 gives
						// a first window from 14:00 on the 10th to 00:00 on the 11th.
						DateTime dt_beginTime = i == 0 ? queryMonth : listDay[i];
						DateTime dt_beginTimetmp = new DateTime(dt_beginTime.Year, dt_beginTime.Month, dt_beginTime.Day, 0, 0, 0, 0);
						DateTime dt_endTime = dt_beginTimetmp.AddDays(1);
						#region 历史文件数据统计
						// A new parameter pair is built for every day because each pair is
						// attached to that day's own command.
						SQLiteParameter[] ps = new SQLiteParameter[] {
								new SQLiteParameter ("@startTime",DbType.Date),
								new SQLiteParameter ("@endTime",DbType.Date)
							};
						ps[0].Value = dt_beginTime;
						ps[1].Value = dt_endTime;
						//连接的历史数据文件
						SQLiteConnection sqlConnection_history = new SQLiteConnection(
							PublicClass.EncryptConnectionString(PublicClass.historyfile, PublicClass.historyfilepwd));
						using (sqlConnection_history)
						{
							sqlConnection_history.Open();
							using (SQLiteCommand sqlcommand_history = new SQLiteCommand(sqlConnection_history))
							{
								sqlcommand_history.CommandText = sb_qh.ToString();
								sqlcommand_history.CommandType = CommandType.Text;
								foreach (SQLiteParameter p in ps)
								{
									sqlcommand_history.Parameters.Add(p);
								}
								SQLiteDataReader dr = sqlcommand_history.ExecuteReader();
								using (dr)
								{
									//循环查询出历史数据
									while (dr.Read())
									{
										// Cancellation in the middle of reading closes both
										// connections and rolls back everything already written
										// for earlier days of this run.
										if (worker.CancellationPending)
										{
											dr.Close();
											sqlConnection_history.Close();
											sqlTransaction_1.Rollback();
											sqlConnection_1.Close();
											return;
										}
										//获取项目名称列表
										string item_history = dr["item"].ToString();
										// Rows whose kind is blank or whitespace are skipped,
										// since they would produce no item.
										if (item_history.Trim().Length == 0)
											continue;
										int oldmobilenum = 0;
										int oldunicomnum = 0;
										int oldtelecomnum = 0;
										int oldmobilereceivenum = 0;
										int oldunicomreceivenum = 0;
										//获取历史查询数据
										int.TryParse(dr["mobileCount"].ToString(), out oldmobilenum);
										int.TryParse(dr["unicomCount"].ToString(), out oldunicomnum);
										int.TryParse(dr["telecomCount"].ToString(), out oldtelecomnum);
										int.TryParse(dr["mobileReceiveNum"].ToString(), out oldmobilereceivenum);
										int.TryParse(dr["unicomReceiveNum"].ToString(), out oldunicomreceivenum);
										// Each '|'-separated item in a kind receives the full sums
										// of that kind's row, and empty pieces are dropped.
										// Example: kind "A" with mobileCount 3 and kind "A|B" with
										// mobileCount 5 give A=8 and B=5 for that day.
										string[] itemList_history = item_history.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
										foreach (string item in itemList_history)
										{
											//项目是否存在
											bool flag_list = li_dayaodata.Any(p => p.time == listDay[i] && p.item == item);
											if (!flag_list)
											{
												//创建实体
												AllOperator do_tmplocaldate = new AllOperator();
												do_tmplocaldate.time = listDay[i];
												do_tmplocaldate.item = item;
												do_tmplocaldate.mobileCount = oldmobilenum;
												do_tmplocaldate.unicomCount = oldunicomnum;
												do_tmplocaldate.telecomCount = oldtelecomnum;
												do_tmplocaldate.mobileReceiveNum = oldmobilereceivenum;
												do_tmplocaldate.unicomReceiveNum = oldunicomreceivenum;
												li_dayaodata.Add(do_tmplocaldate);
											}
											else
											{
												AllOperator odata = li_dayaodata.Find(p => p.time == listDay[i] && p.item == item);
												odata.mobileCount = odata.mobileCount + oldmobilenum;
												odata.unicomCount = odata.unicomCount + oldunicomnum;
												odata.telecomCount = odata.telecomCount + oldtelecomnum;
												odata.mobileReceiveNum = odata.mobileReceiveNum + oldmobilereceivenum;
												odata.unicomReceiveNum = odata.unicomReceiveNum + oldunicomreceivenum;
											}
										}
									}
									dr.Close();
								}
							}
							sqlConnection_history.Close();
						}
						#endregion
						#region 临时数据统计
						if (worker.CancellationPending)
						{
							//回滚
							sqlTransaction_1.Rollback();
							//关闭数据库连接
							sqlConnection_1.Close();
							return;
						}
						// Each day's merged totals are written before the loop moves to the next
						// day, all inside the single shared transaction.
						foreach (AllOperator ao in li_dayaodata)
						{
							//临时数据库中是否没有该项目该天的数据
							bool flag_insert = true;
							if (worker.CancellationPending)
							{
								//回滚
								sqlTransaction_1.Rollback();
								//关闭数据库连接
								sqlConnection_1.Close();
								return;
							}
							#region 查询出临时数据库中该项目该天的数据
							SQLiteParameter[] ps_tmp = new SQLiteParameter[] {
									new SQLiteParameter("@time",DbType.Date),
									new SQLiteParameter ("@item",DbType.String),
								};
							ps_tmp[0].Value = ao.time;
							ps_tmp[1].Value = ao.item;
							// The lookup runs inside the transaction, so it also sees rows
							// inserted or updated earlier in this same run.
							using (SQLiteCommand sqlcommand_tmp = new SQLiteCommand(sqlConnection_1))
							{
								sqlcommand_tmp.Transaction = sqlTransaction_1;
								sqlcommand_tmp.CommandText = sb_month.ToString();
								sqlcommand_tmp.CommandType = CommandType.Text;
								foreach (SQLiteParameter p in ps_tmp)
									sqlcommand_tmp.Parameters.Add(p);
								using (SQLiteDataReader dr = sqlcommand_tmp.ExecuteReader())
								{
									//累加该天临时数据
									if (dr.Read())
									{
										flag_insert = false;
										int oldmobilenum = 0;
										int oldunicomnum = 0;
										int oldtelecomnum = 0;
										int oldmobilereceivenum = 0;
										int oldunicomreceivenum = 0;
										//获取临时数据
										int.TryParse(dr["mobileCount"].ToString(), out oldmobilenum);
										int.TryParse(dr["unicomCount"].ToString(), out oldunicomnum);
										int.TryParse(dr["telecomCount"].ToString(), out oldtelecomnum);
										int.TryParse(dr["mobileReceiveNum"].ToString(), out oldmobilereceivenum);
										int.TryParse(dr["unicomReceiveNum"].ToString(), out oldunicomreceivenum);
										// The stored values are added onto the history totals, so
										// the row written back holds the existing temporary values
										// plus this run's sums for that day and item.
										ao.mobileCount = ao.mobileCount + oldmobilenum;
										ao.unicomCount = ao.unicomCount + oldunicomnum;
										ao.telecomCount = ao.telecomCount + oldtelecomnum;
										ao.mobileReceiveNum = ao.mobileReceiveNum + oldmobilereceivenum;
										ao.unicomReceiveNum = ao.unicomReceiveNum + oldunicomreceivenum;
									}
									dr.Close();
								}
							}
							#endregion
							// flag_insert stays true only when no temporary row matched both the
							// time and the item.
							if (flag_insert)
							{
								SQLiteParameter[] para_tmp_insert_1 = new SQLiteParameter[] {
										new SQLiteParameter ("@time",DbType.Date),
										new SQLiteParameter ("@item",DbType.String),
										new SQLiteParameter ("@mobileCount",DbType.Int32),
										new SQLiteParameter ("@unicomCount",DbType.Int32),
										new SQLiteParameter ("@telecomCount",DbType.Int32),
										new SQLiteParameter ("@mobileReceiveNum",DbType.Int32),
										new SQLiteParameter ("@unicomReceiveNum",DbType.Int32)
									};
								para_tmp_insert_1[0].Value = ao.time;
								para_tmp_insert_1[1].Value = ao.item;
								para_tmp_insert_1[2].Value = ao.mobileCount;
								para_tmp_insert_1[3].Value = ao.unicomCount;
								para_tmp_insert_1[4].Value = ao.telecomCount;
								para_tmp_insert_1[5].Value = ao.mobileReceiveNum;
								para_tmp_insert_1[6].Value = ao.unicomReceiveNum;
								using (SQLiteCommand sql_tmp_sd = new SQLiteCommand(sqlConnection_1))
								{
									sql_tmp_sd.Transaction = sqlTransaction_1;
									sql_tmp_sd.CommandText = sb_tmp_insert.ToString();
									sql_tmp_sd.CommandType = CommandType.Text;
									foreach (SQLiteParameter param in para_tmp_insert_1)
										sql_tmp_sd.Parameters.Add(param);
									int count_insert = sql_tmp_sd.ExecuteNonQuery();
									sql_tmp_sd.Parameters.Clear();
									// A write that affects no row rolls back the whole run and
									// returns without any message, so no day of this month is
									// committed.
									if (count_insert == 0)
									{
										//回滚
										sqlTransaction_1.Rollback();
										//关闭数据库连接
										sqlConnection_1.Close();
										return;
									}
								}
							}
							else
							{
								SQLiteParameter[] para_tmp_update_1 = new SQLiteParameter[] {
										new SQLiteParameter ("@time",DbType.Date),
										new SQLiteParameter ("@item",DbType.String),
										new SQLiteParameter ("@mobileCount",DbType.Int32),
										new SQLiteParameter ("@unicomCount",DbType.Int32),
										new SQLiteParameter ("@telecomCount",DbType.Int32),
										new SQLiteParameter ("@mobileReceiveNum",DbType.Int32),
										new SQLiteParameter ("@unicomReceiveNum",DbType.Int32)
									};
								para_tmp_update_1[0].Value = ao.time;
								para_tmp_update_1[1].Value = ao.item;
								para_tmp_update_1[2].Value = ao.mobileCount;
								para_tmp_update_1[3].Value = ao.unicomCount;
								para_tmp_update_1[4].Value = ao.telecomCount;
								para_tmp_update_1[5].Value = ao.mobileReceiveNum;
								para_tmp_update_1[6].Value = ao.unicomReceiveNum;
								using (SQLiteCommand sql_tmp_sd = new SQLiteCommand(sqlConnection_1))
								{
									sql_tmp_sd.Transaction = sqlTransaction_1;
									sql_tmp_sd.CommandText = sb_tmp_update.ToString();
									sql_tmp_sd.CommandType = CommandType.Text;
									foreach (SQLiteParameter param in para_tmp_update_1)
										sql_tmp_sd.Parameters.Add(param);
									int count_update = sql_tmp_sd.ExecuteNonQuery();
									sql_tmp_sd.Parameters.Clear();
									// Same all-or-nothing rule as the insert branch: zero affected
									// rows discards every change made in this run.
									if (count_update == 0)
									{
										//回滚
										sqlTransaction_1.Rollback();
										//关闭数据库连接
										sqlConnection_1.Close();
										return;
									}
								}
							}
						}
						#endregion
					}
					#endregion
					#region 月数据统计
					//查询历史文件中当月的最大时间
					using (SQLiteConnection sqlConnection_max = new SQLiteConnection(
						PublicClass.EncryptConnectionString(PublicClass.historyfile, PublicClass.historyfilepwd)))
					{
						// The history file is opened again on a separate connection; it is only
						// read here and takes no part in the temporary-database transaction.
						sqlConnection_max.Open();
						using (SQLiteCommand sqlcommand_max = new SQLiteCommand(sqlConnection_max))
						{
							sqlcommand_max.CommandText = str_maxtime;
							sqlcommand_max.CommandType = CommandType.Text;
							foreach (SQLiteParameter p in ps_month)
								sqlcommand_max.Parameters.Add(p);
							using (SQLiteDataReader dr = sqlcommand_max.ExecuteReader())
							{
								if (dr.Read())
								{
									// A NULL max() converts to an empty string, so this check
									// leaves dt_max at DateTime.MinValue when the requested month
									// has no history rows at all.
									if (dr["maxTime"] != null && dr["maxTime"].ToString().Length > 0)
									{
										dt_max = Convert.ToDateTime(dr["maxTime"].ToString());
									}
								}
								dr.Close();
							}
						}
						sqlConnection_max.Close();
					}
					#endregion
					// Runs in the same transaction just before Commit, so its changes and the
					// daily inserts and updates are committed or rolled back together; it receives
					// the requested month and the history's latest time, which may be
					// DateTime.MinValue.
					UtilData.deleteMonthData(dtMonth, "AllOperator", dt_max, sqlConnection_1, sqlTransaction_1);
					sqlTransaction_1.Commit();
					sqlConnection_1.Close();
				}
			}
			catch (Exception ex)
			{
				// Errors are only shown in a dialog and the method then returns normally, so the
				// caller receives no exception; the transaction is never committed on this path.
				MessageBox.Show("统计数据出现错误:" + ex.ToString());
			}
			finally
			{
				UtilData.releaseLocSqliteConnection();
			}
		}
		#endregion
	}
}
