/*
 * Creates per-site SQLite database files on first use and maps DataTable rows onto typed objects
 * by matching column names to property names. CheckDbFile resolves the path through
 * GetTordeLioDataPath, creates the file with CreateDbFile under the shared LockHistoryClass
 * monitor, and then runs the caller's SQL through NewTable to build the schema. Failures are
 * handled at each level: CreateDbFile wraps the error, NewTable logs it and rethrows, and
 * CheckDbFile turns any exception into false.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Reflection;

namespace ObviNo.Codes.Common
{
    public class PublicClass
    {
        /// <summary>
        /// 当前登录站点ID
        /// </summary>
        public static string currentSiteId;
        public static string title;
        /// <summary>
        /// 数据信息文件
        /// </summary>
        public static string ChatAndMsgDbFileName = "chatdb.config";
        /// <summary>
        /// 是否可以发送微信公众号消息，true可以发送,false不可以发送
        /// </summary>
        public static bool isSync = false;

        #region 获取DB文件目录
        /// <summary>
        /// 获取DB文件目录
        /// </summary>
        /// <param name="webSiteId">站点ID</param>
        /// <param name="dbFileFullName">文件名称</param>
        /// <returns></returns>
        public static string GetTordeLioDataPath(string webSiteId, string dbFileFullName)
        {
            // Builds the per-site database path under the user's Documents folder. For example,
            // site "S1" and name "chat" give Documents\Garmedor\SAAS\S1\WxSecret\chat.db.
            return Environment.GetFolderPath(Environment.SpecialFolder.Personal) + string.Format(@"\Senseyun\SAAS\{0}\WxSecret\{1}.db", webSiteId, dbFileFullName);
        }
        #endregion
        #region 数据库总转化
        /// <summary>
        /// A null table gives null, and an empty table gives an empty list; otherwise the rows are
        /// copied into a list and each one is converted in order.
        /// </summary>
        public static IList<T> ConvertTo<T>(DataTable table)
        {
            if (table == null)
            {
                return null;
            }

            List<DataRow> rows = new List<DataRow>();

            foreach (DataRow row in table.Rows)
            {
                rows.Add(row);
            }

            return ConvertTo<T>(rows);
        }
        /// <summary>
        /// A null row list yields null rather than an empty list.
        /// </summary>
        private static IList<T> ConvertTo<T>(IList<DataRow> rows)
        {
            IList<T> list = null;

            if (rows != null)
            {
                list = new List<T>();

                foreach (DataRow row in rows)
                {
                    T item = ConvertTo<T>(row);
                    list.Add(item);
                }
            }

            return list;
        }
        /// <summary>
        /// The argument is cast to DataRow outside the try, so any other non-null type throws
        /// InvalidCastException. T needs a public parameterless constructor for
        /// Activator.CreateInstance.
        /// </summary>
        private static T ConvertTo<T>(object row)
        {
            T item = default(T);

            if (row != null)
            {
                item = Activator.CreateInstance<T>();

                foreach (DataColumn column in ((DataRow)row).Table.Columns)
                {
                    // The lookup is by exact, case-sensitive property name. A column with no
                    // matching property, or one whose value can't be assigned (DBNull into an int,
                    // for example), makes SetValue throw, and the empty catch skips it, leaving
                    // that property at its default.
                    PropertyInfo prop = item.GetType().GetProperty(column.ColumnName);

                    try
                    {
                        object value = ((DataRow)row)[column.ColumnName];

                        prop.SetValue(item, value, null);
                    }
                    catch
                    {
                    }
                }
            }
            return item;
        }
#endregion
        #region 构建数据库
        /// <summary>
        /// Returns true whether the file already existed or was just created. The schema SQL only
        /// runs when the file is missing, so changing sql has no effect on existing files.
        /// </summary>
        public static bool CheckDbFile(string websiteid, string fileName, string sql)
        {
            try
            {
                string path = GetTordeLioDataPath(websiteid, fileName);
                if (!File.Exists(path))
                {
                    string dirPath = GetTordeLioDataPath(websiteid, "");
                    if (!Directory.Exists(dirPath))
                    {
                        Directory.CreateDirectory(dirPath);
                    }
                    CreateDbFile(path);
                    NewTable(path, sql);
                }
                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
        }
        #endregion
        #region 新建dbfile表
        /// <summary>
        /// 新建DB文件表
        /// </summary>
        /// <param name="dbPath"></param>
        /// <param name="sql"></param>
        public static void NewTable(string dbPath, string sql)
        {
            try
            {
                SQLiteConnection conn = new SQLiteConnection("data source=" + dbPath); //此方法需要用using System.Data.SQLite

                // A freshly constructed connection is closed, so in practice this branch runs on
                // each call.
                if (conn.State != ConnectionState.Open)
                {
                    conn.Open();
                    SQLiteCommand cmd = new SQLiteCommand
                    {
                        Connection = conn,
                        CommandText = sql
                    };
                    cmd.ExecuteNonQuery();
                }
                conn.Close();
            }
            catch (Exception ex)
            {
                // Logged under the "NewTable" tag and rethrown with its stack intact, so
                // CheckDbFile sees the failure and returns false.
                ErrorLog.AddErrorLog(ex, "NewTable");
                throw;
            }
            finally
            {
            }
        }
        #endregion
        #region 创建DB文件
        /// <summary>
        /// 创建DB文件
        /// </summary>
        /// <param name="dbPath"></param>
        /// <returns></returns>
        public static bool CreateDbFile(string dbPath)
        {
            try
            {
                // Serialises file creation with every other user of the shared monitor. The
                // finally block releases it even when CreateFile throws.
                LockHistoryClass.LockFlagEnter();
                SQLiteConnection.CreateFile(dbPath);
                return true;
            }
            catch(Exception ex)
            {
                // The new exception keeps only the path and the original message.
                throw new Exception("创建sqlit库文件【" + dbPath + "】错误，" + ex.Message);
            }
            finally
            {
                LockHistoryClass.LockFlagExit();
            }
        }
        #endregion


    }
}
