/*
 * Reads and writes the history-record SQLite databases through Dapper, running each statement on a
 * Task.Factory task so callers can await it. One method copies the history rows of a time range
 * into a single TranDatas row. The two count methods open a connection from sqH inside
 * LockHistoryClass's enter/exit pair and dispose it before the flag is released.
 */
using Dapper;
using HistoryRecord.Common;
using HistoryRecord.Common.Data;
using HistoryRecord.Services.ServicesInterfaces;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace HistoryRecord.Services
{
	public partial class Dal : IDal
	{
		public async Task<int> AddTranDatasAsync(DateTime startTime, DateTime endTime, string sid, string cname, string adminnote)
		{
			string db = this.GetDBConnStr(CommonEnum.SWTDBType.历史记录);
			// The await sits inside this using block, so the connection stays open until the
			// insert task finishes.
			using (IDbConnection conn = this.sqH.GetConn(db))
			{
				List<SQLiteParameter> paras = new List<SQLiteParameter>();
				// createDate is taken from the local clock when the method is called, not from
				// SQLite. Both bounds are inclusive. GROUP_CONCAT without GROUP BY yields one row
				// even when no history matches, with jsondata then NULL, so one TranDatas row is
				// inserted either way.
				string sql = string.Concat(new string[]
				{
					"INSERT INTO TranDatas(sid,cname,adminnote,createDate,jsondata)",
					" SELECT @sid,@cname,@adminnote, '",
					DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
					"', GROUP_CONCAT(jsondata,',')",
					" from HistoryRecord where createDate <=@etime and createDate >=@stime;"
				});
				SQLiteParameter sid2 = new SQLiteParameter("@sid", DbType.String);
				sid2.Value = sid;
				paras.Add(sid2);
				SQLiteParameter cname2 = new SQLiteParameter("@cname", DbType.String);
				cname2.Value = cname;
				paras.Add(cname2);
				SQLiteParameter adminnote2 = new SQLiteParameter("@adminnote", DbType.String);
				adminnote2.Value = adminnote;
				paras.Add(adminnote2);
				SQLiteParameter stime = new SQLiteParameter("@stime", DbType.DateTime);
				stime.Value = startTime;
				paras.Add(stime);
				SQLiteParameter etime = new SQLiteParameter("@etime", DbType.DateTime);
				etime.Value = endTime;
				paras.Add(etime);
				return await Task.Factory.StartNew<int>(delegate
				{
					// Copies the SQLiteParameters into Dapper's parameter set, keeping each DbType
					// so the dates bind as DateTime.
					DynamicParameters parameters = new DynamicParameters();
					foreach (SQLiteParameter para in paras)
					{
						parameters.Add(para.ParameterName, para.Value, para.DbType);
					}
					int result2 = SqlMapper.Execute(conn, sql, parameters, null, null, null);
					return result2;
				});
			}
		}

		public async Task<int> GetCountAsync(CommonEnum.SWTDBType dbType, string tableName, string searchcondition)
		{
			return await Task.Factory.StartNew<int>(delegate
			{
				LockHistoryClass.LockFlagEnter();
				try
				{
					int count = 0;
					// searchcondition is appended after "where 1=1", so it must start with a
					// connector, for example " and sid='x'".
					string sql = "SELECT  count(1) from  " + tableName + " where 1=1 " + searchcondition + " ";
					LockHistoryClass.LockFlagEnter();
					try
					{
						string db = this.GetDBConnStr(dbType);
						IDbConnection conn = this.sqH.GetConn(db);
						try
						{
							count = SqlMapper.QueryFirstOrDefault<int>(conn, sql, null, null, null, null);
						}
						finally
						{
							if (conn != null)
							{
								conn.Dispose();
							}
						}
					}
					catch (Exception eww)
					{
						// Errors are logged here and rethrown; the outer catch logs them again and
						// returns 0 instead.
						Logger.debug("查询错误:\r\n", eww);
						throw;
					}
					finally
					{
						LockHistoryClass.LockFlagExit();
					}
					return count;
				}
				catch (Exception ex)
				{
					Logger.debug("查询错误2:", ex);
					return 0;
				}
				finally
				{
					LockHistoryClass.LockFlagExit();
				}
			});
		}

		public async Task<int> GetCountAsync(string sqlText)
		{
			return await Task.Factory.StartNew<int>(delegate
			{
				int count = 0;
				// Wraps the caller's query as a subquery, so sqlText must be a complete SELECT
				// without a trailing semicolon.
				string sql = "SELECT COUNT(1) FROM (" + sqlText + ") AS t";
				LockHistoryClass.LockFlagEnter();
				try
				{
					string db = this.GetDBConnStr(CommonEnum.SWTDBType.历史记录);
					IDbConnection conn = this.sqH.GetConn(db);
					try
					{
						count = SqlMapper.Query(conn, sql, null, null, true, null, null).Count<object>();
					}
					finally
					{
						if (conn != null)
						{
							conn.Dispose();
						}
					}
				}
				catch (Exception eww)
				{
					// Failures are only logged, so the task returns 0.
					Logger.debug("查询错误:\r\n", eww);
				}
				finally
				{
					LockHistoryClass.LockFlagExit();
				}
				return count;
			});
		}
	}
}
