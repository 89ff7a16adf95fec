/*
 * Runs synchronous Dapper calls against SQLite databases on separate tasks so that callers can
 * await them. Each query body runs between Dal.LockHistoryClass.LockFlagEnter and LockFlagExit,
 * with the exit in a finally block so it runs even when the query throws. Query failures are
 * logged through Logger.debug and returned as default values (null or 0) instead of being
 * rethrown. The connection string is chosen by database type through GetDBConnStr and the
 * connection is opened through sqH.GetConn.
 */
using Dapper;
using HistoryRecord.Common;
using static HistoryRecord.Common.CommonEnum;
using HistoryRecord.Common.Data;
using HistoryRecord.Services.ServicesInterfaces;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;

namespace HistoryRecord.Services
{
    public partial class Dal : IDal
    {
        /// <summary>
        /// ????totalPages??????????
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="dbType"></param>
        /// <param name="tableName"></param>
        /// <param name="sqlText"></param>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <param name="sortProperty"></param>
        /// <param name="sortDirection"></param>
        /// <returns></returns>
        public async System.Threading.Tasks.Task<Tuple<List<T>, int>> GetByPageSQLiteAsync<T>(CommonEnum.SWTDBType dbType, string tableName, string sqlText,
                                            int pageIndex, int pageSize, string sortProperty, string sortDirection) where T : class
        {
            // Moves the synchronous GetByPageSQLite call onto a new task and passes its result
            // through unchanged; any exception it throws comes out of the await.
            return await System.Threading.Tasks.Task.Factory.StartNew(() => GetByPageSQLite<T>(dbType, tableName, sqlText, pageIndex, pageSize, sortProperty,
                                                                                    sortDirection));
        }

        /// <summary>
        /// ????
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="dbType"></param>
        /// <param name="sqlText"></param>
        /// <param name="param"></param>
        /// <returns></returns>
        public async System.Threading.Tasks.Task<T> QueryFirstOrDefaultAsync<T>(CommonEnum.SWTDBType dbType, string sqlText, Dapper.DynamicParameters param) where T : class
        {
            return await System.Threading.Tasks.Task.Factory.StartNew(() =>
            {
                // The lock is entered before the connection string is resolved and the connection
                // is opened, so all of this work is covered by the finally below.
                Dal.LockHistoryClass.LockFlagEnter();
                try
                {
                    string dbConStr = GetDBConnStr(dbType);
                    using (var conn = sqH.GetConn(dbConStr))
                    {
                        // T is constrained to class, so a query that returns no rows yields null.
                        return conn.QueryFirstOrDefault<T>(sqlText, param);
                    }
                }
                catch (Exception e)
                {
                    Logger.debug("QueryFirstOrDefault failed", e);
                    // A failed query also returns null, so callers cannot tell a failure apart
                    // from an empty result.
                    return default(T);
                }
                finally
                {
                    Dal.LockHistoryClass.LockFlagExit();
                }
            });
        }
        /// <summary>
        /// ?????????
        /// </summary>
        /// <param name="sid"></param>
        /// <param name="cname"></param>
        /// <param name="adminnote"></param>
        /// <returns></returns>
        public async System.Threading.Tasks.Task<int> UpdateSiteInfoCnameAndAdminNoteByIDAsync(string sid, string cname, string adminnote)
        {
            // Unlike QueryFirstOrDefaultAsync, the connection is opened on the calling thread
            // outside the lock, and only the Execute call below runs under the lock.
            string dbConStr = GetDBConnStr(CommonEnum.SWTDBType.历史记录);
            using (var conn = sqH.GetConn(dbConStr))
            {
                string sql = @"update hr_history_record set cname=@cname,adminnote=@adminnote where sid=@sid";
                List<SQLiteParameter> paras = new List<SQLiteParameter>();
                // The names produced by MappingString must match the @cname, @adminnote and @sid
                // placeholders in the SQL for the values to bind.
                SQLiteParameter para = new SQLiteParameter(CommonEnum.MappingString(CommonEnum.SiteTablePropertyName.cname), DbType.String);
                para.Value = cname;
                SQLiteParameter para1 = new SQLiteParameter(CommonEnum.MappingString(CommonEnum.SiteTablePropertyName.adminnote), DbType.String);
                para1.Value = adminnote;
                SQLiteParameter para2 = new SQLiteParameter(CommonEnum.MappingString(CommonEnum.SiteTablePropertyName.sid), DbType.String);
                para2.Value = sid;
                paras.Add(para2);
                paras.Add(para);
                paras.Add(para1);
                // The await sits inside the using block, so the connection is disposed only after
                // the background Execute has finished.
                int i = await System.Threading.Tasks.Task.Factory.StartNew(() =>
                {
                    Dal.LockHistoryClass.LockFlagEnter();
                    try
                    {
                        // Returns the number of rows updated, which is 0 when no row has the given
                        // sid.
                        return conn.Execute(sql, paras.ToArray());
                    }
                    catch (Exception e)
                    {
                        Logger.debug("??????????", e);
                        // An exception also gives 0, the same result as a sid that matches no row.
                        return 0;
                    }
                    finally
                    {
                        Dal.LockHistoryClass.LockFlagExit();
                    }
                });
                return i;
            }
        }
    }
}
