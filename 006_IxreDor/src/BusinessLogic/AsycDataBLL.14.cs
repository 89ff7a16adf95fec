/*
 * Runs SQLite commands and queries on background tasks against a database file whose path the
 * caller supplies. Each task calls LockHistoryClass.LockFlagEnter before its work and LockFlagExit
 * in a finally block, so the exit also runs after an exception. Exceptions are logged and turned
 * into a fallback result instead of being rethrown: a boolean for the command, an empty string for
 * the queries.
 */
using System;
using System.Threading.Tasks;
using IxreDor.Common;
using Net.HtmlUI.ChromiumCore;

namespace IxreDor.BusinessLogic
{
    partial class AsycDataBLL:JSObject
    {
        #region 数据库数据

        public async Task<bool> RunSQLiteQueryAsync(string tableName, string filepath, string para)
        {
            // Starts as true, so if the command throws, the task still returns true.
            bool bRet = true;
            return await Task.Factory.StartNew(() =>
            {
                try
                {
                    IxreDor.Common.LockHistoryClass.LockFlagEnter();
                    Common.SQLiteDataHelper SqliteHelper = Common.SQLiteDataHelper.GetSqlServer("Data Source=" + filepath);
                    // The helper's result is converted to a boolean with Convert.ToBoolean.
                    bRet = Convert.ToBoolean(SqliteHelper.ExecuteNonQuery(para));

                }
                catch (Exception ex)
                {
                    ErrorLog.AddDebug("", ex);

                }
                finally { IxreDor.Common.LockHistoryClass.LockFlagExit(); }
                return bRet;
            });
        }
        public async Task<string> GetCurMonthAllDataAsync(string tableName, string filepath)
        {
            return await Task.Factory.StartNew(() =>
            {
                IxreDor.Common.LockHistoryClass.LockFlagEnter();
                try
                {
                    Common.SQLiteDataHelper SqliteHelper = Common.SQLiteDataHelper.GetSqlServer("Data Source=" + filepath);
                    string where = "";
                    return SqliteHelper.GetQuery(tableName, "*", where, "").ToString();
                }
                catch (Exception ex)
                {
                    ErrorLog.AddDebug("", ex);
                    return "";
                }
                finally { IxreDor.Common.LockHistoryClass.LockFlagExit(); }
            });
        }
        public async Task<string> GetDataByMonth(string tableName, string filepath, DateTime time)
        {
            return await Task.Factory.StartNew(() =>
            {
                IxreDor.Common.LockHistoryClass.LockFlagEnter();
                try
                {
                    string where1 = "";
                    Common.SQLiteDataHelper SqliteHelper = Common.SQLiteDataHelper.GetSqlServer("Data Source=" + filepath);
                    // Gives the first day of the month of time; for any time in March it is the
                    // first of March.
                    DateTime dt = System.Convert.ToDateTime(time.ToString("yyyy-MM-") + "1");
                    // Only CostRecord gets a date filter; for any other table where1 stays empty.
                    if (tableName == "CostRecord")
                    {
                        // The lower bound is the month prefix followed by an unpadded 1, and the
                        // upper bound is the zero-padded last day, found by adding a month to dt
                        // and stepping back one day (31 for March).
                        where1 = "pay_or_income_date>='" + time.ToString("yyyy-MM-") + 1 + "' and pay_or_income_date<='" + dt.AddMonths(1).AddDays(-1).ToString("yyyy-MM-dd") + "'";
                    }

                    // The connection string goes as the fourth GetQuery argument, whereas
                    // GetCurMonthAllDataAsync passes an empty string there.
                    return SqliteHelper.GetQuery(tableName, "*", where1, "Data Source=" + filepath).ToString();
                }
                catch (Exception ex)
                {
                    ErrorLog.AddDebug("", ex);
                    return "";

                }
                finally { IxreDor.Common.LockHistoryClass.LockFlagExit(); }
            });
        }
        #endregion
    }
}
