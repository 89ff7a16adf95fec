/*
 * Runs SQL through Dapper against a database chosen by dbType, on a task started by
 * Task.Factory.StartNew. Each call gets its connection string from GetDBConnStr and opens a
 * connection with sqH.GetConn inside a using block. The database work sits between
 * LockHistoryClass.LockFlagEnter and LockFlagExit, and the exit is in a finally block so the flag
 * is released on failure too. The paging methods send two statements in one QueryMultiple call:
 * the first result is read as an int total and the second as the rows. When a paging query fails
 * with certain messages on the 历史记录 database, the file at historySqlitePath is deleted.
 */
using Dapper;
using HistoryRecord.Common;
using HistoryRecord.Services.ServicesInterfaces;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Threading.Tasks;

namespace HistoryRecord.Services
{
    public partial class Dal : IDal
    {
        /// <summary>
        /// Returns Dapper's Execute result, the number of affected rows.
        /// </summary>
        public async Task<int> ExecuteSqlAsync(HistoryRecord.Common.CommonEnum.SWTDBType dbType, string sqlText, DynamicParameters param)
        {
            return await System.Threading.Tasks.Task.Factory.StartNew(() =>
            {
                LockHistoryClass.LockFlagEnter();
                try
                {
                    string conn = GetDBConnStr(dbType);
                    using (IDbConnection dbConn = sqH.GetConn(conn))
                    {
                        return dbConn.Execute(sqlText, param);
                    }
                }
                catch (Exception ex)
                {
                    // After logging, the exception is rethrown, so it surfaces from the awaited
                    // task to the caller.
                    Logger.debug(gddxzAdjRXR.EWSydCxRC(74328), ex);
                    throw;
                }
                finally
                {
                    LockHistoryClass.LockFlagExit();
                }
            });//防止阻塞执行线程
        }

        /// <summary>
        /// Maps each row to T; ToList reads all rows while the connection is still open, before the
        /// using block disposes it.
        /// </summary>
        public async Task<List<T>> ExecuteSqlAsync<T>(HistoryRecord.Common.CommonEnum.SWTDBType dbType, string sqlText, DynamicParameters param) where T : class
        {
            return await System.Threading.Tasks.Task.Factory.StartNew(() =>
            {
                LockHistoryClass.LockFlagEnter();
                try
                {
                    string conn = GetDBConnStr(dbType);
                    using (IDbConnection dbConn = sqH.GetConn(conn))
                    {
                        IEnumerable<T> dbresult = dbConn.Query<T>(sqlText, param);
                        return dbresult.ToList();
                    }
                }
                catch (Exception ex)
                {
                    Logger.debug(gddxzAdjRXR.EWSydCxRC(74328), ex);
                    throw;
                }
                finally
                {
                    LockHistoryClass.LockFlagExit();
                }
            });//防止阻塞执行线程
        }

        /// <summary>
        /// Returns the requested page of rows together with the total count from a separate count
        /// statement.
        /// </summary>
        public async Task<Tuple<List<T>, int>> ExecutePageSqlAsync<T>(HistoryRecord.Common.CommonEnum.SWTDBType dbType, string tableName, string sqlText, int pageIndex, int pageSize) where T : class
        {
            return await System.Threading.Tasks.Task.Factory.StartNew(() =>
            {
                string errorMessage = string.Empty;
                int total = 0;

                List<T> result = new List<T>();

                string limit = string.Empty;
                // For pageIndex 3 and pageSize 20 the offset is (3 - 1) * 20 = 40, so the page
                // suffix carries 40 and 20. If either argument is zero or negative, limit stays
                // empty and every matching row is returned.
                if (pageIndex > 0 && pageSize > 0)
                {
                    limit = gddxzAdjRXR.EWSydCxRC(74346) + ((pageIndex - 1) * pageSize).ToString() + gddxzAdjRXR.EWSydCxRC(74366) + pageSize.ToString();
                }

                // tableName and sqlText are put into the text as given. Only sqlText2 gets the
                // page suffix, so the total counts every match and not only the current page.
                string sqlText2 = gddxzAdjRXR.EWSydCxRC(74376) + tableName + gddxzAdjRXR.EWSydCxRC(74408) + sqlText + gddxzAdjRXR.EWSydCxRC(74434) + limit;

                string sqlText1 = gddxzAdjRXR.EWSydCxRC(74480) + tableName + gddxzAdjRXR.EWSydCxRC(74408) + sqlText + gddxzAdjRXR.EWSydCxRC(74434);

                LockHistoryClass.LockFlagEnter();
                try
                {
                    string conn = GetDBConnStr(dbType);
                    using (IDbConnection dbConn = sqH.GetConn(conn))
                    {
                        // sqlText1 comes first, so the first Read must be the int total and the
                        // second the T rows. Swapping the Read calls would mismatch the result
                        // sets.
                        SqlMapper.GridReader dbresult = dbConn.QueryMultiple(sqlText1 + gddxzAdjRXR.EWSydCxRC(17388) + sqlText2);
                        // FirstOrDefault gives 0 if the count result set is empty.
                        total = dbresult.Read<int>(true).ToList().FirstOrDefault();
                        result = dbresult.Read<T>(true).ToList();
                    }

                    return new Tuple<List<T>, int>(result, total);
                }
                catch (Exception ex)
                {
                    // Stored so the finally block can inspect the message. On success it stays
                    // empty.
                    errorMessage = ex.Message;
                    Logger.debug(gddxzAdjRXR.EWSydCxRC(74526), ex);
                    throw;
                }
                finally
                {
                    LockHistoryClass.LockFlagExit();
                    try
                    {
                        // The file is deleted only when the message contains either looked-up text
                        // and dbType is 历史记录. A failed delete is only logged, so the original
                        // exception still propagates from the rethrow.
                        if (errorMessage.Contains(gddxzAdjRXR.EWSydCxRC(4944)) ||
                        errorMessage.Contains(gddxzAdjRXR.EWSydCxRC(4976))
                        )
                        {
                            if (dbType == HistoryRecord.Common.CommonEnum.SWTDBType.历史记录)
                            {
                                File.Delete(historySqlitePath);
                            }
                        }

                    }
                    catch (Exception ex)
                    {
                        Logger.debug(gddxzAdjRXR.EWSydCxRC(74526), ex);
                    }
                }
            });//防止阻塞执行线程
        }

        /// <summary>
        /// Adds optional sorting. Unlike the overload above, a query failure is logged and
        /// swallowed: the caller gets an empty list and a total of 0, not an exception.
        /// </summary>
        public async Task<Tuple<List<T>, int>> ExecutePageSqlAsync<T>(HistoryRecord.Common.CommonEnum.SWTDBType dbType, string tableName, string sqlText, int pageIndex, int pageSize, string sortProperty = "", string sortDirection = "") where T : class
        {
            return await System.Threading.Tasks.Task.Factory.StartNew(() =>
            {
                string errorMessage = string.Empty;
                int total = 0;

                List<T> result = new List<T>();

                string limit = string.Empty;
                string orderby = string.Empty;
                if (pageIndex > 0 && pageSize > 0)
                {
                    limit = gddxzAdjRXR.EWSydCxRC(74346) + ((pageIndex - 1) * pageSize).ToString() + gddxzAdjRXR.EWSydCxRC(74366) + pageSize.ToString();
                }

                //排序
                if (!string.IsNullOrEmpty(sortProperty) && sortProperty != gddxzAdjRXR.EWSydCxRC(68532) && !string.IsNullOrEmpty(sortDirection) && sortDirection != gddxzAdjRXR.EWSydCxRC(68532))
                {
                    // This branch runs only when both sort arguments are non-empty and differ from
                    // the looked-up value. A direction other than the two accepted values is
                    // replaced by the second one. For example, a direction outside those two
                    // becomes that default.
                    if (sortDirection != gddxzAdjRXR.EWSydCxRC(74560) && sortDirection != gddxzAdjRXR.EWSydCxRC(74570))
                    {
                        sortDirection = gddxzAdjRXR.EWSydCxRC(74570);
                    }
                    orderby = string.Format(gddxzAdjRXR.EWSydCxRC(74582), sortProperty, sortDirection);
                }
                else
                {
                    // The fallback format still receives sortProperty and sortDirection, and they
                    // may be empty here.
                    orderby = string.Format(gddxzAdjRXR.EWSydCxRC(74622), sortProperty, sortDirection);
                }

                string sqlText2 = gddxzAdjRXR.EWSydCxRC(74376) + tableName + gddxzAdjRXR.EWSydCxRC(74408) + sqlText + orderby + limit;

                // The order clause goes into both statements, but the page suffix goes only into
                // the row statement.
                string sqlText1 = gddxzAdjRXR.EWSydCxRC(74480) + tableName + gddxzAdjRXR.EWSydCxRC(74408) + sqlText + orderby;

                LockHistoryClass.LockFlagEnter();
                try
                {
                    // The inner catch records errorMessage before the outer finally runs. This
                    // lets the file-deletion check see the failure even though nothing is
                    // rethrown.
                    try
                    {
                        string conn = GetDBConnStr(dbType);
                        using (IDbConnection dbConn = sqH.GetConn(conn))
                        {
                            SqlMapper.GridReader dbresult = dbConn.QueryMultiple(sqlText1 + gddxzAdjRXR.EWSydCxRC(17388) + sqlText2);
                            total = dbresult.Read<int>(true).ToList().FirstOrDefault();
                            result = dbresult.Read<T>(true).ToList();
                        }
                    }
                    catch (Exception ex)
                    {
                        errorMessage = ex.Message;
                        Logger.debug(gddxzAdjRXR.EWSydCxRC(74526), ex);
                    }
                }
                finally
                {
                    LockHistoryClass.LockFlagExit();
                    try
                    {
                        if (errorMessage.Contains(gddxzAdjRXR.EWSydCxRC(4944)) ||
                        errorMessage.Contains(gddxzAdjRXR.EWSydCxRC(4976))
                        )
                        {
                            if (dbType == HistoryRecord.Common.CommonEnum.SWTDBType.历史记录)
                            {
                                File.Delete(historySqlitePath);
                            }
                        }

                    }
                    catch (Exception ex)
                    {
                        Logger.debug(gddxzAdjRXR.EWSydCxRC(74526), ex);
                    }
                }

                // Reached both after success and after a swallowed failure, so a failure returns
                // the initial empty list and a total of 0.
                return new Tuple<List<T>, int>(result, total);
            });//防止阻塞执行线程
        }
    }
}
