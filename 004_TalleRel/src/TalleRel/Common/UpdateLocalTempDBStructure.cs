/*
 * Checks the columns of existing SQLite tables and gathers ALTER and UPDATE statements that bring
 * them up to date, then runs them all in one ExecuteSql call. Each public method reads its tables'
 * structure through SQLiteDataHelper.GetDBStructure, using a resource string joined with the path
 * as the connection string. It returns false when fewer tables come back than were asked for or
 * when anything throws, and true when no statement was built. Otherwise it returns true only when
 * ExecuteSql reports a count above zero.
 */
using System.Data;
using System.Text;
using App.Hashing;

namespace TalleRel.Common
{
    //更新LR数据库表结构和内容
    public class UpdateLocalTempDBStructure
    {
        /// <summary>
        /// 更新快应用数据库
        /// </summary>
        public static bool UpdateFastAppDB(string dbpath)
        {
            try
            {
                StringBuilder updateSql = new StringBuilder();
                string[] tableNames = new string[]
                {
                    "pay_orders","download"
                };
                DataSet dsOldTablesInfo = SQLiteDataHelper.GetDBStructure(GetResourceString(612) + dbpath, tableNames);
                // A null result or too few tables means the structure could not be read, so no
                // change is attempted.
                if (dsOldTablesInfo != null && dsOldTablesInfo.Tables.Count >= tableNames.Length)
                {
                    for (int i = 0; i < tableNames.Length; i++)
                    {
                        DataColumnCollection dataColumns = dsOldTablesInfo.Tables[i].Columns;
                    }
                }
                else
                {
                    MyDebug.debug(GetResourceString(21726) + dbpath);
                    return false;
                }

                if (updateSql.Length > 0)
                {
                    int exesql = SQLiteDataHelper.ExecuteSql(GetResourceString(612) + dbpath, updateSql.ToString());
                    // A count of zero or less is treated as failure.
                    return exesql > 0 ? true : false;
                }
                else
                {
                    return true;
                }
            }
            catch (System.Exception ex)
            {
                MyDebug.debug("快应用数据库更新发生异常！", ex);
                return false;
            }
        }
        /// <summary>
        /// 更新应用客户端数据库
        /// </summary>
        public static bool UpdateClientDB(string dbpath)
        {
            try
            {
                StringBuilder updateSql = new StringBuilder();
                string[] tableNames = new string[]
                {
                    "message"
                };
                DataSet dsOldTablesInfo = SQLiteDataHelper.GetDBStructure(GetResourceString(612) + dbpath, tableNames);
                if (dsOldTablesInfo != null && dsOldTablesInfo.Tables.Count >= tableNames.Length)
                {
                    // Only the first returned table is read, so the name check below guards
                    // against a different table in that slot.
                    DataColumnCollection dataColumns = dsOldTablesInfo.Tables[0].Columns;

                    if(string.Equals(dsOldTablesInfo.Tables[0].TableName, "message"))
                    {

                        // The column is added only when missing, so running this again on an
                        // updated database builds no SQL.
                        if(!dataColumns.Contains("sequence"))
                        {
                            updateSql.Append("ALTER TABLE " + dsOldTablesInfo.Tables[0].TableName + " add column" + " sequence VARCHAR DEFAULT 0;");
							// Existing rows get a large offset added to their rowid, for example
							// rowid 5 gives 9000000000000000005, which still fits a 64-bit
							// integer.
							updateSql.Append("update message set sequence = (rowid+9000000000000000000);");
                        }
                    }
                }
                else
                {
                    MyDebug.debug(GetResourceString(21852) + dbpath);
                    return false;
                }

                if (updateSql.Length > 0)
                {
                    int exesql = SQLiteDataHelper.ExecuteSql(GetResourceString(612) + dbpath, updateSql.ToString());
                    return exesql > 0 ? true : false;
                }
                else
                {
                    return true;
                }
            }
            catch (System.Exception ex)
            {
                MyDebug.debug("应用客户端数据库更新发生异常", ex);
                return false;
            }

        }

        /// <summary>
        /// Gets the text for an id from CryptoHelper.DecryptString and casts it to string.
        /// </summary>
        private static string GetResourceString(int id)
        {
            return (string)CryptoHelper.DecryptString(id);
        }

    }
}
