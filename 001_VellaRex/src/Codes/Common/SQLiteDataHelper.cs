/*
 * Static helpers over System.Data.SQLite that open connections, read a scalar or a DataSet, and
 * run non-query statements either singly or as a batch in one transaction. GetDataSet opens its
 * connection through GetConnection, builds its command through GetCommand, and closes the
 * connection in finally. The other methods each build a connection from the given connection
 * string and close it before returning. GetConnection and GetDataSet wrap failures in a new
 * Exception, while the rest catch SQLiteException, log it through ErrorLog.AddErrorLog and return
 * null, a DataSet, false or 0. ExecuteSql calls are serialized through one shared static lock.
 */
#pragma warning disable 1591
namespace VellaRex.Codes.Common
{
    #region 引用命名空间  
    using System;
    using System.Data;
    using System.Data.SQLite;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Threading;
    #endregion

    /// <summary>
    /// SQLite数据访问抽象基础类
    /// </summary>
    internal class SQLiteDataHelper
    {
        #region 建立与数据库的连接 static SQLiteConnection GetConnection(object path)  
        /// <summary>
        /// 建立SQLite数据库连接
        /// </summary>
        /// <param name="path"> SQLite数据库文件的路径名</param>
        /// <returns> SQLiteConnection 对象</returns>
        public static SQLiteConnection GetConnection(object path)
        {
            SQLiteConnection conn = null;
            try
            {
                // The path's ToString is appended after the key, so a path of "a.db" gives "Data
                // Source =a.db".
                string connectionString = "Data Source =" + path;
                conn = new SQLiteConnection(connectionString);
                if (conn.State != ConnectionState.Open)
                    conn.Open();
            }
            catch (Exception e)
            {
                // The new exception carries only the original message text, not the original
                // exception object.
                throw new Exception(e.Message.ToString());
            }
            // The connection comes back already open, and the caller owns it and must close it.
            return conn;
        }
        #endregion

        #region 执行查询并返回第一行第一列 static object ExecuteScalar(object connectionString, object cmdText)
        /// <summary>
        /// 执行查询并返回结果集中第一行的第一列
        /// </summary>
        /// <param name="connectionString"> 数据库连接字符串</param>
        /// <param name="cmdText"> SQL语句字符串</param>
        /// <returns> 查询结果，出错时为 null</returns>
        public static object ExecuteScalar(object connectionString, object cmdText)
        {
            Object obj = null;

            // This takes a full connection string, not a file path as GetConnection does. Open
            // runs outside the try, so a failure to open reaches the caller and is not logged.
            using (SQLiteConnection connection = new SQLiteConnection(connectionString.ToString()))
            {
                if (connection.State != ConnectionState.Open) connection.Open();
                try
                {
                    SQLiteCommand cmd = new SQLiteCommand(cmdText.ToString(), connection);
                    // ExecuteScalar yields the first column of the first row, or null when the
                    // query returns no rows.
                    obj = cmd.ExecuteScalar();
                }
                catch (SQLiteException e)
                {
                    // Only SQLiteException is caught here, and obj stays null, so the caller gets
                    // null for an SQL error. The log tag reads "Query".
                    ErrorLog.AddErrorLog(e, "SQLiteDataHelper.Query" + connectionString);
                }
                finally
                {
                    connection.Close();
                }
                return obj;
            }
        }
        #endregion

        #region  返回指定的数据库表对应的数据集 static DataSet GetDataSet(object path, object cmdText, CommandType cmdType, object cmdParms)
        /// <summary>
        /// 返回指定的数据库表对应的数据集
        /// </summary>
        /// <param name="path"> 数据库文件的路径名</param>
        /// <param name="cmdText">  查询语句</param>
        /// <param name="cmdType">  命令类型 动态Sql语句 or 存储过程</param>
        /// <param name="cmdParms">  查询时传输的参数值</param>
        /// <returns> DataSet </returns>
        public static DataSet GetDataSet(object path, object cmdText, CommandType cmdType, object cmdParms)
        {
            SQLiteConnection conn = null;
            DataSet ds = new DataSet();
            try
            {
                try
                {
                    // Because this goes through GetConnection, path must be a database file path
                    // rather than a connection string.
                    conn = (SQLiteConnection)GetConnection(path);
                    SQLiteCommand cmd = GetCommand(conn, cmdText, cmdType, cmdParms);
                    SQLiteDataAdapter la = new SQLiteDataAdapter(cmd);
                    // Fill adds one table to ds for each result set the command returns.
                    la.Fill(ds);
                }
                catch (Exception e)
                {
                    throw new Exception(e.Message.ToString());
                }
            }
            finally
            {
                // conn is still null when GetConnection itself threw, hence the check before
                // closing.
                if (conn != null)
                    conn.Close();
            }
            return ds;
        }
        #endregion

        #region 获取SQLCommand对象 public static SQLiteCommand GetCommand(object con, object cmdText, CommandType cmdType, object cmdParms)
        /// <summary>
        /// The arguments are cast to SQLiteConnection, string and SQLiteParameter[], so a value of
        /// any other runtime type throws InvalidCastException. A null cmdParms leaves the command
        /// without parameters.
        /// </summary>
        public static SQLiteCommand GetCommand(object con, object cmdText, CommandType cmdType, object cmdParms)
        {
            SQLiteCommand cmd = new SQLiteCommand();
            cmd.Connection = (SQLiteConnection)con;
            cmd.CommandText = (string)cmdText;
            cmd.CommandType = cmdType;
            if (cmdParms != null)
            {
                cmd.Parameters.AddRange((SQLiteParameter[])cmdParms);
            }
            return cmd;
        }
        #endregion

        #region 执行Select方法获取数据
        /// <summary>
        /// 从给定的SQL数据库连接字符串对象返回一个DataSet对象，该DataSet只有一个数据表
        /// SQLiteConnection 对象表示到 SQLite 
        /// </summary>
        /// <param name="connectionString">数据库连接字符串</param>
        /// <param name="SQLString">SQL语句字符串</param>
        /// <returns>DataSet 对象</returns>
        public static DataSet Query(object connectionString, object SQLString)
        {
            DataSet ds = null;
            SQLiteConnection connection = null;

            // This is an exact, case-sensitive match against the bare key. When it matches, the
            // method returns null without opening anything. The cast throws if connectionString is
            // not a string.
            if ((string)connectionString == "Data Source")
            {
                return ds;
            }
            else
            {
                using (connection = new SQLiteConnection((string)connectionString))
                {
                    // Open sits outside the try, so open failures propagate instead of being
                    // logged.
                    if (connection.State != ConnectionState.Open) connection.Open();
                    DataSet ds2 = new DataSet();

                    try
                    {
                        SQLiteDataAdapter command = new SQLiteDataAdapter(SQLString.ToString(), connection);
                        // The result table is named "ds", so callers can read it as Tables["ds"]
                        // or Tables[0].
                        command.Fill(ds2, "ds");
                    }
                    catch (SQLiteException ex)
                    {
                        ErrorLog.AddErrorLog(ex, "SQLiteDataHelper.Query" + connectionString);
                    }
                    finally
                    {
                        connection.Close();

                    }

                    // After a logged SQLiteException, ds2 is still returned and may hold no table.
                    // Callers must check the table count rather than expect null.
                    ds = ds2;
                    return ds;
                }
            }
        }
        #endregion

        #region 执行带事务的SQL命令 public static bool ExecuteSqlTran(object connectionString, List<string> SQLStringList, List<SQLiteParameter[]> paraslist)
        /// <summary>
        /// 执行带事务的SQL命令  
        /// </summary>
        /// <param name="connectionString">数据库连接字符串</param>
        /// <param name="SQLStringList">SQL命令字符串列表</param>
        /// <param name="paraslist">每条SQL命令对应的参数</param>
        /// <returns>是否执行成功</returns>
        public static bool ExecuteSqlTran(object connectionString, List<string> SQLStringList, List<SQLiteParameter[]> paraslist)
        {
            // This is the same exact bare-key check as in Query, and here it yields false.
            if ((string)connectionString == "Data Source") return false;
            using (SQLiteConnection conn = new SQLiteConnection(connectionString.ToString()))
            {
                if (conn.State != ConnectionState.Open)
                    conn.Open();
                // Every statement in the list runs on this one transaction, so they commit
                // together or roll back together on a SQLiteException.
                SQLiteTransaction tx = conn.BeginTransaction();
                SQLiteCommand cmd = new SQLiteCommand();
                cmd.Connection = conn;
                cmd.Transaction = tx;
                try
                {
                    // paraslist is read at the same index i, so it needs at least as many entries
                    // as SQLStringList, aligned by position.
                    for (int i = 0; i < SQLStringList.Count; i++)
                    {
                        string strsql = SQLStringList[i].ToString();
                        // Statements whose trimmed length is 0 or 1 are skipped, but their
                        // parameter slot is still consumed, because the index advances.
                        if (strsql.Trim().Length > 1)
                        {
                            cmd.CommandText = strsql;
                            // The command's parameter collection is not cleared between
                            // iterations. Each statement therefore also carries the parameters
                            // added for earlier ones.
                            cmd.Parameters.AddRange(paraslist[i]);
                            cmd.ExecuteNonQuery();
                        }
                    }
                    tx.Commit();
                    return true;
                }
                catch (SQLiteException E)
                {
                    // Only SQLiteException leads to this rollback and log entry. Exceptions of
                    // other types propagate directly.
                    tx.Rollback();
                    ErrorLog.AddErrorLog(E, "SQLiteDataHelper.ExecuteSqlTran" +
                        connectionString + E.Message + E.Source + E.StackTrace);
                    return false;
                }
                finally
                {
                    conn.Close();
                }
            }

        }
        #endregion

        #region 执行带事物ExecuteSql方法(数据库的增删改操作) static int ExecuteSql(object connectionString, object SQLString, SQLiteParameter[] para)
        /// <summary>
        /// 执行带事物ExecuteSql方法(数据库的增删改操作)
        /// </summary>
        /// <param name="connectionString">连接数据库字符串</param>
        /// <param name="SQLString">SQL命令字符串</param>
        /// <param name="para">SQL命令参数</param>
        /// <returns>执行命令后 行受影响数</returns>
        public static int ExecuteSql(object connectionString, object SQLString, params SQLiteParameter[] para)
        {
            // This check is an exact match on the lowercase key, unlike the "Data Source" checks
            // in Query and ExecuteSqlTran, and a match returns -1.
            if ((string)connectionString == "data source") return -1;
            bool LockTaken = false;
            // Every caller gets the same static object, so ExecuteSql calls in this process run
            // one at a time. The other methods of this class do not take this lock.
            object theLock = GetLockObject_Material();
            try
            {
                // With the ref overload, LockTaken becomes true only once the lock is held, so
                // finally releases only a lock that was actually acquired.
                Monitor.Enter(theLock, ref LockTaken);
                {
                    int val = -1;
                    using (SQLiteConnection connection = new SQLiteConnection(connectionString.ToString()))
                    {
                        connection.Open();
                        // Each single statement runs in its own transaction, so it is committed or
                        // rolled back on its own.
                        SQLiteTransaction tx = (SQLiteTransaction)connection.BeginTransaction();
                        using (SQLiteCommand cmd = new SQLiteCommand())
                        {
                            cmd.Connection = connection;
                            cmd.Transaction = tx;
                            try
                            {
                                if (para != null && para.Length > 0)
                                    cmd.Parameters.AddRange(para);
                                cmd.CommandText = SQLString.ToString();
                                int rows = cmd.ExecuteNonQuery();
                                tx.Commit();
                                // On success the result is at least 1. An UPDATE changing 3 rows
                                // returns 3, and one changing none returns 1, so 0 signals an SQL
                                // error and -1 the lowercase key match.
                                if (rows > 0)
                                    val = rows;
                                else
                                    val = 1;
                            }

                            catch (SQLiteException E)
                            {
                                //异常回滚
                                tx.Rollback();
                                // The method returns 0 after logging. The outer finally still
                                // releases the lock on this path.
                                connection.Close();
                                ErrorLog.AddErrorLog(E, "SQL:" + SQLString + " \r\n" + connectionString + E.Message + E.Source + E.StackTrace);
                                return 0;
                            }
                        }
                    }
                    return val;
                }
            }
            finally
            {
                if (LockTaken)
                {
                    Monitor.Exit(theLock);
                }
            }
        }
        #endregion

        /// <summary>
        /// This is the shared monitor object behind ExecuteSql's serialization.
        /// </summary>
        private static readonly object _Lock_Material = new object();

        /// <summary>
        /// It returns the same instance on every call, so outside code that locks on it excludes
        /// concurrent ExecuteSql calls.
        /// </summary>
        public static object GetLockObject_Material()
        {
            return _Lock_Material;
        }
    }
}
