/*
 * Two async methods write log rows through Dapper. Each picks a connection string by database
 * type, opens a connection with sqH, and runs the write on a Task.Factory.StartNew task between
 * LockHistoryClass.LockFlagEnter and LockFlagExit. On an exception the task logs it and returns 0;
 * otherwise it returns what Execute reports. The connection's using block encloses the await, so
 * the connection is disposed only after the task finishes.
 */
using System;
using System.Collections.Generic;
using HistoryRecord.Common.Data;
using Dapper;
using HistoryRecord.Common;
using System.Data;
using System.Threading.Tasks;
using System.Data.SQLite;
using HistoryRecord.Services.ServicesInterfaces;
namespace HistoryRecord.Services
{
    /// <summary>
    /// 数据操作
    /// </summary>
    public partial class Dal : IDal
    {
        #region 系统日志
        /// <summary>
        /// 添加系统日志
        /// </summary>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <param name="sid"></param>
        /// <param name="score"></param>
        /// <param name="remarks"></param>
        /// <returns></returns>
        public async Task<int> AddManageLogInfo(DateTime startTime, DateTime endTime, string sid, string score, string remarks)
        {
            // Connection string for the 恶意点击 database type, resolved by GetDBConnStr in another
            // part of this class.
            string causeDbConnStr = GetDBConnStr(CommonEnum.SWTDBType.恶意点击);
            using (IDbConnection conn = (IDbConnection)sqH.GetConn(causeDbConnStr))
            {
                var paramsql = new List<SQLiteParameter>();
                var sql =
                   @"INSERT INTO [sw_log].[dbo].[t_user_falses]
                    ([remark5]
                    ,[score]
                    ,[remark3]
                    ,[htmlremark]
                    ,[ctime]
                    ,[ptime]
               VALUES (@sid, @score, @remarks, '', @startTime, @endTime) ";

                SQLiteParameter param1 = new SQLiteParameter("@sid", DbType.String);
                param1.Value = sid;
                paramsql.Add(param1);
                // The score arrives as text but is bound as Int32.
                var paramscscore = new SQLiteParameter("@score", DbType.Int32);
                // Conversion happens before the task starts and outside its try, so "85" binds 85
                // and null binds 0, but "abc" throws FormatException out of this method instead of
                // returning 0.
                paramscscore.Value = Convert.ToInt32(score);
                paramsql.Add(paramscscore);
                SQLiteParameter param2 = new SQLiteParameter("@remarks", DbType.String);
                param2.Value = remarks;
                paramsql.Add(param2);
                // The start and end times go to ctime and ptime, in the order of the VALUES list.
                SQLiteParameter param3 = new SQLiteParameter("@startTime", DbType.DateTime);
                param3.Value = startTime;
                paramsql.Add(param3);
                SQLiteParameter param4 = new SQLiteParameter("@endTime", DbType.DateTime);
                param4.Value = endTime;
                paramsql.Add(param4);
                var res = await Task.Factory.StartNew(() =>
                {
                    // Exit sits in finally, so the lock is released whether Execute returns or
                    // throws.
                    LockHistoryClass.LockFlagEnter();
                    try
                    {
                        return conn.Execute(sql, paramsql.ToArray());
                    }
                    catch (Exception ex)
                    {
                        Logger.debug("AddManageLogInfo error", ex);
                        // A failure returns 0, the same as a statement that affected no rows, so
                        // callers cannot tell the two apart.
                        return 0;
                    }
                    finally
                    {
                        LockHistoryClass.LockFlagExit();
                    }
                });
                return res;
            }
        }
        /// <summary>
        /// 添加历史记录
        /// </summary>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <param name="sid"></param>
        /// <returns></returns>
        public async Task<int> AddManageLog(DateTime startTime, DateTime endTime, string sid)
        {
            // This method uses the 历史记录 database, separate from the one above.
            string causeDbConnStr = GetDBConnStr(CommonEnum.SWTDBType.历史记录);
            {
                using (IDbConnection conn = (IDbConnection)sqH.GetConn(causeDbConnStr))
                {
                    // Insert-select adds one sw_user_log row for each t_user row whose cid is
                    // empty. It copies ip, takes username from value5, and fixes action as 'login
                    // success' and filter as 'user'. For example, three matching users give three
                    // rows and a result of 3.
                    var sql = @"insert into [sw_user_log](ip,username,adate,etime,action,filter,result,memo)
                               select ip,value5,@startTime, @endTime, 'login success','user','','' from [t_user]
                               where cid=''";
                    var paramsql = new DynamicParameters();
                    // The trailing nulls leave dbType, direction, size, precision and scale to
                    // Dapper's defaults.
                    paramsql.Add("@sid", sid, null, null, null, null, null);
                    paramsql.Add("@startTime", startTime, null, null, null, null, null);
                    paramsql.Add("@endTime", endTime, null, null, null, null, null);
                    var res = await Task.Factory.StartNew(() =>
                    {
                        LockHistoryClass.LockFlagEnter();
                        try
                        {
                            // DynamicParameters is passed whole, so Dapper binds each named value
                            // to the statement once.
                            return conn.Execute(sql, paramsql);
                        }
                        catch (Exception ex)
                        {
                            Logger.debug("AddManageLog error", ex);
                            return 0;
                        }
                        finally
                        {
                            LockHistoryClass.LockFlagExit();
                        }
                    });
                    // Returns the affected-row count from Execute, or 0 after a logged failure.
                    return res;
                }
            }
        }
        #endregion
    }
}
