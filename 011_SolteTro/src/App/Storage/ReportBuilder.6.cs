/*
 * Builds a text history report from the 操作记录 table of a local SQLite database. A first query
 * collects 操作 rows into a HistoryDS table. A second query then runs once per collected row, with
 * that row's 过滤项目 bound as @操作员, and each group's formatted lines are appended to the result. Both
 * queries share one connection and one transaction. On any exception the error is logged and the
 * text built so far is returned.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;
using System.Data.SQLite;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;

namespace App.Storage
{
	partial class ReportBuilder
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static string BuildHistoryReport(Object queryValue,DateTime startTime,DateTime endTime)
		{
			StringBuilder sb = new StringBuilder();
			CultureInfo ci = new CultureInfo(LiveReception.MyDal.ssystemlang());
			// The thread culture stays changed after this method returns, so later date and number
			// formatting on this thread also uses it.
			Thread.CurrentThread.CurrentCulture = ci;

			// Used as the string.Format pattern for each group: argument 0 is the filter item
			// label, argument 1 is the group's lines.
			string ss = "select distinct 操作 from 操作记录 where 操作时间<=@etime and 操作时间>=@stime and @操作员=dept  " + HistoryTitle() + "\n";
			SolteTro.LR.DS.HistoryDS dsa = new SolteTro.LR.DS.HistoryDS();
			string sCon = GetDatabasePath(true);

			try
			{
				EnsureDatabase();
				using (SQLiteConnection conn = new SQLiteConnection(BuildConnectionString(sCon)))
				{
					conn.Open();
					using (SQLiteTransaction st = conn.BeginTransaction())
					{
						using (SQLiteCommand cm = new SQLiteCommand(conn))
						{
							string SQLCom = "select distinct 操作 from 操作记录 where 操作时间<=@etime and 操作时间>=@stime and 操作员=@操作员 ";
							// The clause is added only for users who are neither super admin nor
							// holders of the k33 flag in quanxianint.
							if (!IsSuperAdmin(GetPublicData()) && ((SolteTro.LR.Dialog.SetOperatorFrm.operatorkind)((SolteTro.LR.PublicData)GetPublicData()).quanxianint & SolteTro.LR.Dialog.SetOperatorFrm.operatorkind.k33) == 0)
							{
								SQLCom += " --and isnull(记录来源,1)=1 ";
							}
							SQLCom += " ORDER BY 操作时间 DESC";

							SQLiteParameter stime = new SQLiteParameter("@stime", DbType.String);
							cm.Parameters.Add(stime);
							stime.Value = queryValue;
							cm.CommandText = SQLCom;
							cm.Connection = conn;

							using (SQLiteDataReader dr = cm.ExecuteReader())
							{
								while (dr.Read())
								{
									DataRow drrow = dsa.Tables[0].NewRow();
									drrow["过滤项目"] = dr["过滤项目"];
									drrow["操作"] = dr["操作"];
									dsa.Tables[0].Rows.Add(drrow);
								}
							}
							// Marks the loaded rows as unchanged, so the dataset holds no pending
							// inserts for them.
							dsa.Tables[0].AcceptChanges();
						}

						using (SQLiteCommand cm = new SQLiteCommand(conn))
						{
							string SQLCom = "select 操作时间,操作 from 操作记录 where 操作时间<=@etime and 操作时间>=@stime and @操作员=dept and 操作 "
								+ " in ('登记流水','登记取消','检验流水','检验取消')";
							if (!IsSuperAdmin(GetPublicData()) && ((SolteTro.LR.Dialog.SetOperatorFrm.operatorkind)((SolteTro.LR.PublicData)GetPublicData()).quanxianint & SolteTro.LR.Dialog.SetOperatorFrm.operatorkind.k33) == 0)
							{
								SQLCom += " --and isnull(记录来源,1)=1 ";
							}
							SQLCom += " ORDER BY 操作时间 DESC";

							SQLiteParameter p3 = new SQLiteParameter("@操作员", DbType.Int32);
							cm.Parameters.Add(p3);
							cm.CommandText = SQLCom;
							cm.Connection = conn;

							foreach (DataRow dr1 in dsa.Tables[0].Rows)
							{
								// One command and parameter are reused; only the bound value
								// changes, so each dsa row causes exactly one execution.
								p3.Value = dr1["过滤项目"].ToString();
								using (SQLiteDataReader dr = cm.ExecuteReader())
								{
									int i1 = 0;
									string aaa = "";
									StringBuilder b1 = new StringBuilder();
									while (dr.Read())
									{
										i1++;
										// Rows equal to that exact text are appended as they are;
										// all others are cleaned, have newlines replaced by three
										// spaces, and are formatted.
										if (!string.Equals(dr["操作"].ToString(), "，0,0,", StringComparison.OrdinalIgnoreCase))
										{
											string operatorName = dr["操作员"].ToString();
											DateTime operationTime = (System.DateTime)dr["操作时间"];
											string dept = CleanText(dr["dept"].ToString());
											string content = dr["操作"].ToString();
											content = CleanText(content);
											content = content.Replace("\n", "   ");
											b1.Append(FormatHistoryLine(OperationLabel(operatorName), operationTime, content, dept, dr["记录来源"]));
										}
										else
										{
											b1.Append(dr["操作"].ToString());
										}
									}

									// A group with zero rows gets NoRecordText() instead; the
									// group is appended only if the resulting text is non-empty.
									if (i1 != 0)
									{
										aaa = b1.ToString();
									}
									else
									{
										aaa = NoRecordText();
									}

									if (!string.IsNullOrEmpty(aaa))
									{
										sb.Append(string.Format(ss, FilterItemText(dr1["操作"]) + "   ", aaa));
									}
								}
							}
						}

						// Reached only when both queries finish; an exception skips it, and
						// disposing the transaction without a commit rolls it back.
						st.Commit();
					}
				}
			}
			catch (Exception e)
			{
				LiveReception.comm.WriteTo记录异常(e.ToString());
				return sb.ToString();
			}
			finally
			{
				// Runs on both the normal and the error path, after the catch block's logging.
				LiveReception.comm.Before_WriteTo记录异常();
			}
			return sb.ToString();
		}
	}
}
