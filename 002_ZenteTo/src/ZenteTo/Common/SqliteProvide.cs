/*
 * Runs SQL against a SQLite database named by a connection string and hands back scalars, open
 * readers, DataSets, affected-row counts or success flags. Every method that takes a connection
 * string first treats a null, empty or "0" value as no database and returns a fixed result (-1,
 * null or false) without touching any file. Otherwise it locks on the object
 * LockUtils.GetLockObject returns for that string, opens a new connection, sets a 60-second
 * busy_timeout and runs its statements; most methods close the connection by leaving a using
 * block. Parameterised methods bind values through PrepareCommand, and the multi-statement methods
 * run all their statements in one transaction that commits only after the whole loop finishes.
 * Most SQLite errors are caught and written to Loger.ErrLog using message templates from
 * appSettings, and the caller gets 0, null or false instead of an exception.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.SQLite;
using System.Text;

namespace ZenteTo.Common
{
    /// <summary>
    /// Sqlite数据库通用访问类
    /// </summary>
    public class SqliteProvide
    {
        #region 根据特殊条件 查询数据库
        /// <summary>
        /// 得到最大ID
        /// </summary>
        /// <param name="FieldName">字段名</param>
        /// <param name="TableName">表名</param>
        public static int GetMaxID(string connectionString, string FieldName, string TableName)
        {
            // A null, empty or "0" connection string runs no query and returns -1, which the
            // caller can tell apart from the 1 returned for an empty table.
            if (!string.IsNullOrEmpty(connectionString) && connectionString != "0")
            {
                // The field and table names go straight into the SQL text, so they must be valid
                // identifiers in the target database. MAX over a table with no rows yields SQL
                // NULL, and GetSingle turns that into C# null.
                string strsql = @"SELECT Max(" + FieldName + ") FROM " + TableName;
                object obj = GetSingle(connectionString, strsql);
                // Null covers both an empty table and a failed query, because GetSingle logs the
                // error and returns null, so both cases return 1. Example: ids 3 and 7 give 7, and
                // no rows gives 1. The result is the current maximum itself, not the next free id.
                if (obj == null)
                {
                    return 1;
                }
                else
                {
                    // int.Parse works on the text form of the scalar. A stored integer 7 gives 7,
                    // while a REAL such as 7.5 or a value outside Int32 range throws, and this
                    // method does not catch it.
                    return int.Parse(obj.ToString());
                }
            }
            else
            {
                return -1;
            }
        }

        /// <summary>
        /// 是否存在
        /// </summary>
        public static bool Exists(string connectionString, string strSql)
        {
            // Same connection-string guard as GetMaxID, but the result is false without any query
            // being run.
            if (!string.IsNullOrEmpty(connectionString) && connectionString != "0")
            {
                // GetSingle already turns NULL, no rows and logged SQLite errors into null.
                object obj = GetSingle(connectionString, strSql);

                // Any non-null scalar counts as a hit, including 0, so a SELECT COUNT(*) that
                // matches nothing returns true here. This overload fits queries that return a row
                // only when a match exists. The parameterised overload below parses the value and
                // treats 0 as false.
                if ((obj == null) || (obj == DBNull.Value))
                    return false;
                else
                    return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 判断是否存在记录
        /// </summary>
        /// <param name="strSql">SQL语句</param>
        /// <param name="cmdParms">参数</param>
        /// <returns></returns>
        public static bool Exists(string connectionString, string strSql, params SQLiteParameter[] cmdParms)
        {
            if (!string.IsNullOrEmpty(connectionString) && connectionString != "0")
            {
                // The parameterised GetSingle binds cmdParms and returns null for NULL, for no
                // row, or after logging a SQLiteException.
                object obj = GetSingle(connectionString, strSql, cmdParms);
                int cmdresult;
                // Null and DBNull both count as a zero result.
                if ((Object.Equals(obj, null)) || (Object.Equals(obj, DBNull.Value)))
                {
                    cmdresult = 0;
                }
                else
                {
                    // The scalar is parsed as an integer, so this overload expects a count-style
                    // result. 0 gives false and any other integer, such as 3, gives true. Text
                    // that is not an integer throws FormatException, which is not caught here.
                    cmdresult = int.Parse(obj.ToString());
                }
                if (cmdresult == 0)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            else
            {
                return false;
            }
        }
        #endregion

        #region 增删改 插入数据 --去掉事务处理

        /// <summary>
        /// 执行Sql语句
        /// </summary>
        /// <param name="SQLString"></param>
        /// <returns></returns>
        public static int ExecuteSql(string connectionString, string SQLString)
        {
            // The results stay distinct: -1 for a missing connection string, 0 for a SQLite
            // failure, and otherwise a count of at least 1.
            if (string.IsNullOrEmpty(connectionString) || connectionString == "0")
            {
                return -1;
            }
            int rows = 0;
            // The lock object is held from opening the connection until it is disposed, so calls
            // through this class that get the same lock object run one at a time within this
            // process.
            object lockobj = LockUtils.GetLockObject(connectionString, -1);
            lock (lockobj)
            {
                using (SQLiteConnection connection = new SQLiteConnection(connectionString))
                {
                    // Open is outside the try block, so a failure to open the database throws to
                    // the caller instead of returning 0.
                    connection.Open();
                    using (SQLiteCommand conncom = new SQLiteCommand(connection))
                    {
                        conncom.CommandText = "PRAGMA busy_timeout =60000";
                        conncom.ExecuteScalar();
                    }
                    // The statement runs inside an explicit transaction, so if it fails the
                    // rollback in the catch undoes any partial change before the connection
                    // closes.
                    SQLiteTransaction trans = connection.BeginTransaction();
                    SQLiteCommand cmd = new SQLiteCommand();
                    cmd.Connection = connection;
                    cmd.Transaction = trans;
                    try
                    {
                        cmd.CommandText = SQLString;
                        int n = cmd.ExecuteNonQuery();
                        // Commit runs before the count is checked, so a statement that changes
                        // nothing is still committed.
                        trans.Commit();
                        // A count of zero or less is reported as 1. For example, an UPDATE that
                        // matches no rows gets 0 from ExecuteNonQuery but 1 from this method. A
                        // caller cannot use the result to detect "no rows affected": 0 means only
                        // that a SQLiteException was caught.
                        if (n > 0)
                        {
                            rows = n;
                        }
                        else
                        {
                            rows = 1;
                        }

                        return rows;
                    }
                    catch (SQLiteException e)
                    {
                        // Rollback must run while the connection is still open, so it comes before
                        // Close. The using block would close the connection afterwards in any
                        // case.
                        trans.Rollback();
                        connection.Close();
                        // The DBLog template gets the connection string with every occurrence of
                        // ConnectionSecrets.PasswordKeys.DataPwd removed. The sqlLog template gets
                        // the failed SQL. Both templates are read from appSettings at the moment
                        // of failure.
                        Loger.ErrLog(e, string.Format(ConfigurationManager.AppSettings["DBLog"], connectionString.Replace(ConnectionSecrets.PasswordKeys.DataPwd, "")), string.Format(ConfigurationManager.AppSettings["sqlLog"], SQLString));
                        return 0;
                    }
                }
            }
        }


        /// <summary>
        /// 执行Sql语句
        /// </summary>
        /// <param name="SQLString"></param>
        /// <returns></returns>
        public static int ExecuteSqlByTime(string connectionString, string SQLString, int Times)
        {
            // Unlike ExecuteSql, this variant uses no transaction and returns the raw affected-row
            // count. So 0 can mean either that no rows changed or that a SQLiteException was
            // logged, while -1 still means no connection string.
            if (!string.IsNullOrEmpty(connectionString) && connectionString != "0")
            {
                int rows = 0;
                object lockobj = LockUtils.GetLockObject(connectionString, -1);
                lock (lockobj)
                {
                    using (SQLiteConnection connection = new SQLiteConnection(connectionString))
                    using (SQLiteCommand cmd = new SQLiteCommand(SQLString, connection))
                    {
                        try
                        {
                            // Open is inside the try here, so an open failure raised as a
                            // SQLiteException is logged and reported as 0 rather than thrown.
                            connection.Open();
                            using (SQLiteCommand conncom = new SQLiteCommand(connection))
                            {
                                conncom.CommandText = "PRAGMA busy_timeout =60000";
                                conncom.ExecuteScalar();
                            }
                            // CommandTimeout is in seconds, so Times = 120 lets the statement run
                            // for up to two minutes. It is separate from the 60-second
                            // busy_timeout, which only limits waiting on database locks.
                            cmd.CommandTimeout = Times;
                            rows = cmd.ExecuteNonQuery();
                        }
                        catch (SQLiteException e)
                        {
                            connection.Close();
                            Loger.ErrLog(e, string.Format(ConfigurationManager.AppSettings["DBLog"], connectionString.Replace(ConnectionSecrets.PasswordKeys.DataPwd, "")), string.Format(ConfigurationManager.AppSettings["sqlLog"], SQLString));
                            rows = 0;
                        }
                    }
                }
                // rows keeps 0 from its initial value or from the catch, or holds the count that
                // ExecuteNonQuery returned.
                return rows;
            }
            else
            {
                return -1;
            }
        }



        /// <summary>
        /// 执行一条计算查询结果语句，返回查询结果（object）。
        /// </summary>
        /// <param name="SQLString">计算查询结果语句</param>
        /// <returns>查询结果（object）</returns>
        public static object GetSingle(string connectionString, string SQLString)
        {
            // Returns the first column of the first row. It returns null for a missing connection
            // string, no rows, a SQL NULL value or a logged SQLiteException, and callers cannot
            // tell these cases apart.
            if (!string.IsNullOrEmpty(connectionString) && connectionString != "0")
            {
                object obj = null;
                object lockobj = LockUtils.GetLockObject(connectionString, -1);
                lock (lockobj)
                {
                    using (SQLiteConnection connection = new SQLiteConnection(connectionString))
                    using (SQLiteCommand cmd = new SQLiteCommand(SQLString, connection))
                    {
                        try
                        {
                            connection.Open();
                            using (SQLiteCommand conncom = new SQLiteCommand(connection))
                            {
                                conncom.CommandText = "PRAGMA busy_timeout =60000";
                                conncom.ExecuteScalar();
                            }
                            // ExecuteScalar gives null when there is no row and DBNull.Value when
                            // the value is NULL. Both become null below, which GetMaxID and the
                            // first Exists overload depend on.
                            obj = cmd.ExecuteScalar();
                            if ((Object.Equals(obj, null)) || (Object.Equals(obj, DBNull.Value)))
                            {
                                // Returning from inside the using blocks still disposes the
                                // command and connection and releases the lock before the caller
                                // sees the value.
                                return null;
                            }
                            else
                            {
                                return obj;
                            }
                        }
                        catch (SQLiteException e)
                        {
                            Loger.ErrLog(e, string.Format(ConfigurationManager.AppSettings["DBLog"], connectionString.Replace(ConnectionSecrets.PasswordKeys.DataPwd, "")), string.Format(ConfigurationManager.AppSettings["sqlLog"], SQLString));
                            return null;
                        }
                    }
                }
            }
            else
            {
                return null;
            }
        }


        /// <summary>
        /// 执行查询语句，返回SQLiteDataReader ( 注意：调用该方法后，一定要对SQLiteDataReader进行Close )
        /// </summary>
        /// <param name="strSQL">查询语句</param>
        /// <returns>SQLiteDataReader</returns>
        public static SQLiteDataReader ExecuteReader(string connectionString, string strSQL)
        {
            // Returns an open reader over the query, or null for a missing connection string or
            // after a logged SQLiteException.
            if (!string.IsNullOrEmpty(connectionString) && connectionString != "0")
            {
                SQLiteDataReader returnReader = null;
                object lockobj = LockUtils.GetLockObject(connectionString, -1);
                lock (lockobj)
                {
                    // The connection and command are not in using blocks because the returned
                    // reader keeps reading through this connection after the method returns.
                    // Disposing them here would leave the reader unusable.
                    SQLiteConnection connection = new SQLiteConnection(connectionString);
                    SQLiteCommand cmd = new SQLiteCommand();
                    cmd.CommandText = strSQL;
                    cmd.Connection = connection;
                    cmd.CommandType = CommandType.Text;
                    try
                    {
                        connection.Open();
                        using (SQLiteCommand conncom = new SQLiteCommand(connection))
                        {
                            conncom.CommandText = "PRAGMA busy_timeout =60000";
                            conncom.ExecuteScalar();
                        }
                        // The busy_timeout set just before applies to this reader's connection
                        // too, since both commands share it.
                        returnReader = (SQLiteDataReader)cmd.ExecuteReader();
                    }
                    catch (SQLiteException e)
                    {
                        Loger.ErrLog(e, string.Format(ConfigurationManager.AppSettings["DBLog"], connectionString.Replace(ConnectionSecrets.PasswordKeys.DataPwd, "")), string.Format(ConfigurationManager.AppSettings["sqlReadLog"], strSQL));
                        returnReader = null;
                    }
                }
                // The reader is returned after the lock block ends, so the caller reads rows
                // without holding the lock object.
                return returnReader;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// 获取数据库的表结构
        /// </summary>
        /// <param name="sTBName">查询的表名</param>
        /// <returns>表结构数据集</returns>
        public static DataSet GetDBStructure(string connectionString, string[] sTBName)
        {
            // Returns null for a missing connection string or a null or empty name array. Past
            // these checks it always returns a DataSet, which may hold fewer tables than
            // requested.
            if (string.IsNullOrEmpty(connectionString) || connectionString == "0")
            {
                return null;
            }
            if (sTBName == null)
            {
                return null;
            }
            if (sTBName.Length < 1)
            {
                return null;
            }
            DataSet ds;
            object lockobj = LockUtils.GetLockObject(connectionString, -1);
            lock (lockobj)
            {
                using (SQLiteConnection conn = new SQLiteConnection(connectionString))
                {
                    ds = new DataSet();
                    // sb collects each generated query so the error log can show what had been
                    // attempted before the failure.
                    StringBuilder sb = new StringBuilder();

                    try
                    {
                        conn.Open();
                        using (SQLiteCommand conncom = new SQLiteCommand(conn))
                        {
                            conncom.CommandText = "PRAGMA busy_timeout =60000";
                            conncom.ExecuteScalar();
                        }
                        foreach (string Tb in sTBName)
                        {
                            // Null or empty entries are skipped and add neither a table nor a
                            // query.
                            if (string.IsNullOrEmpty(Tb))
                            {
                                continue;
                            }
                            // Each table has its own try with an empty catch, so a missing or
                            // unreadable table is left out of the DataSet without any log entry
                            // and the loop moves on. Only failures outside this inner block reach
                            // the outer logger.
                            try
                            {
                                // LIMIT 0 returns no rows, but the adapter still builds the
                                // DataTable's columns from the result, so each table comes back
                                // with its columns and zero rows. Example: names {"A", "B"}
                                // produce tables A and B, both empty.
                                string sQuery = string.Format("SELECT * FROM {0} LIMIT 0 ", Tb);
                                sb.AppendLine(sQuery);

                                SQLiteDataAdapter ada = new SQLiteDataAdapter(sQuery, conn);

                                // Fill names the DataTable after the requested table, so
                                // ds.Tables["A"] holds the columns of table A.
                                ada.Fill(ds, Tb);
                            }
                            catch
                            {
                            }
                        }
                    }
                    catch (SQLiteException ex)
                    {
                        // The error is logged with the sqlPwdLog template and the queries
                        // collected in sb so far.
                        Loger.ErrLog(ex, string.Format(ConfigurationManager.AppSettings["DBLog"], connectionString.Replace(ConnectionSecrets.PasswordKeys.DataPwd, "")), string.Format(ConfigurationManager.AppSettings["sqlPwdLog"], sb.ToString()));
                    }
                }
            }
            return ds;
        }

        /// <summary>
        /// 根据数据库中的表名，获取当前存储的数据集
        /// 如果是多个表，则传入多个表名。
        /// </summary>
        /// <param name="tableNames">表名</param>
        /// <returns>查询功能得到的数据集</returns>
        public static DataSet GetDS_ByTableName(string connectionString, string[] tableNames)
        {
            // Same input rules as GetDBStructure: null for a missing connection string or a null
            // or empty name list. Otherwise a DataSet is returned, and it is empty if the database
            // could not be opened.
            if (string.IsNullOrEmpty(connectionString) || connectionString == "0")
            {
                return null;
            }

            if (tableNames == null)
            {
                return null;
            }

            if (tableNames.Length < 1)
            {
                return null;
            }
            DataSet ds;

            object lockobj = LockUtils.GetLockObject(connectionString, -1);
            lock (lockobj)
            {
                using (SQLiteConnection conn = new SQLiteConnection(connectionString))
                {
                    ds = new DataSet();
                    StringBuilder sb = new StringBuilder();

                    try
                    {
                        // The connection is opened once and shared by all the table queries in the
                        // loop, all under the same lock.
                        conn.Open();
                        using (SQLiteCommand conncom = new SQLiteCommand(conn))
                        {
                            conncom.CommandText = "PRAGMA busy_timeout =60000";
                            conncom.ExecuteScalar();
                        }
                        foreach (string Tb in tableNames)
                        {
                            if (string.IsNullOrEmpty(Tb))
                            {
                                continue;
                            }
                            try
                            {

                                // Unlike GetDBStructure, the name is wrapped in square brackets,
                                // which SQLite accepts as identifier quoting, so names with spaces
                                // or names that are keywords still work. Every row of each table
                                // is loaded. Example: {"Order Items", "", "Users"} yields two
                                // DataTables, "Order Items" and "Users".
                                string sQuery = string.Format("SELECT * FROM [{0}] ", Tb);
                                sb.AppendLine(sQuery);
                                SQLiteDataAdapter ada = new SQLiteDataAdapter(sQuery, conn);

                                // As in GetDBStructure, a table whose query fails is left out by
                                // the empty catch, and no log entry is written for it.
                                ada.Fill(ds, Tb);
                            }
                            catch
                            {
                            }
                        }
                    }
                    catch (SQLiteException ex)
                    {
                        Loger.ErrLog(ex, string.Format(ConfigurationManager.AppSettings["DBLog"], connectionString.Replace(ConnectionSecrets.PasswordKeys.DataPwd, "")), string.Format(ConfigurationManager.AppSettings["sqlPwdLog"], sb.ToString()));
                    }
                }
            }
            return ds;
        }

        /// <summary>
        ///  执行查询语句，返回DataSet    ///<param name="SQLString">查询语句</param>  ///<returns>DataSet</returns>  /// </summary>
        public static DataSet Query(string connectionString, string SQLString)
        {
            // Returns null only for a missing connection string. A SQLiteException during open or
            // fill is logged and the DataSet is still returned, empty or partly filled, so callers
            // should check Tables or Rows rather than testing for null.
            if (!string.IsNullOrEmpty(connectionString) && connectionString != "0")
            {
                DataSet ds = null;

                object lockobj = LockUtils.GetLockObject(connectionString, -1);
                lock (lockobj)
                {
                    using (SQLiteConnection conn = new SQLiteConnection(connectionString))
                    {
                        ds = new DataSet();

                        try
                        {
                            conn.Open();
                            using (SQLiteCommand conncom = new SQLiteCommand(conn))
                            {
                                conncom.CommandText = "PRAGMA busy_timeout =60000";
                                conncom.ExecuteScalar();
                            }
                            SQLiteDataAdapter command = new SQLiteDataAdapter(SQLString, conn);
                            // The result table is always named "ds", so callers read
                            // ds.Tables["ds"] or ds.Tables[0].
                            command.Fill(ds, "ds");
                        }
                        catch (SQLiteException ex)
                        {
                            Loger.ErrLog(ex, string.Format(ConfigurationManager.AppSettings["DBLog"], connectionString.Replace(ConnectionSecrets.PasswordKeys.DataPwd, "")), string.Format(ConfigurationManager.AppSettings["sqlLog"], SQLString));
                        }


                        // This return is reached on both the success path and the logged-failure
                        // path.
                        return ds;
                    }
                }
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Same as Query(connectionString, SQLString), but the DataTable gets the caller's name, so
        /// results from several calls can be told apart by table name. Errors again leave an empty
        /// DataSet rather than null.
        /// </summary>
        public static DataSet Query(string connectionString, string SQLString, string TableName)
        {
            if (!string.IsNullOrEmpty(connectionString) && connectionString != "0")
            {
                DataSet ds = null;

                object lockobj = LockUtils.GetLockObject(connectionString, -1);
                lock (lockobj)
                {
                    using (SQLiteConnection conn = new SQLiteConnection(connectionString))
                    {
                        ds = new DataSet();

                        try
                        {
                            conn.Open();
                            using (SQLiteCommand conncom = new SQLiteCommand(conn))
                            {
                                conncom.CommandText = "PRAGMA busy_timeout =60000";
                                conncom.ExecuteScalar();
                            }

                            SQLiteDataAdapter command = new SQLiteDataAdapter(SQLString, conn);
                            command.Fill(ds, TableName);
                        }
                        catch (SQLiteException ex)
                        {
                            Loger.ErrLog(ex, string.Format(ConfigurationManager.AppSettings["DBLog"], connectionString.Replace(ConnectionSecrets.PasswordKeys.DataPwd, "")), string.Format(ConfigurationManager.AppSettings["sqlLog"], SQLString));
                        }
                        return ds;
                    }
                }
            }
            else
            {
                return null;
            }
        }


        /// <summary>
        /// Same as the two-argument Query, with Times used as the select command's timeout in
        /// seconds. The result table is again named "ds".
        /// </summary>
        public static DataSet Query(string connectionString, string SQLString, int Times)
        {
            if (!string.IsNullOrEmpty(connectionString) && connectionString != "0")
            {
                DataSet ds = null;

                object lockobj = LockUtils.GetLockObject(connectionString, -1);
                lock (lockobj)
                {
                    using (SQLiteConnection conn = new SQLiteConnection(connectionString))
                    {
                        ds = new DataSet();

                        try
                        {
                            conn.Open();
                            using (SQLiteCommand conncom = new SQLiteCommand(conn))
                            {
                                conncom.CommandText = "PRAGMA busy_timeout =60000";
                                conncom.ExecuteScalar();
                            }
                            SQLiteDataAdapter command = new SQLiteDataAdapter(SQLString, conn);
                            // SelectCommand is the command the adapter built from SQLString, so
                            // the timeout has to be set on it before Fill runs.
                            command.SelectCommand.CommandTimeout = Times;
                            command.Fill(ds, "ds");
                        }
                        catch (SQLiteException ex)
                        {
                            Loger.ErrLog(ex, string.Format(ConfigurationManager.AppSettings["DBLog"], connectionString.Replace(ConnectionSecrets.PasswordKeys.DataPwd, "")), string.Format(ConfigurationManager.AppSettings["sqlLog"], SQLString));
                        }
                        return ds;
                    }
                }
            }
            else
            {
                return null;
            }
        }
        #endregion


        #region 使用参数查询和增删改
        #region 增删改 插入数据 --去掉事务

        /// <summary>
        /// 执行Sql语句
        /// </summary>
        /// <param name="SQLString"></param>
        /// <returns></returns>
        public static int ExecuteSql(string connectionString, string SQLString, params SQLiteParameter[] cmdParms)
        {
            // Returns -1 for a missing connection string and 0 after any logged exception.
            // Otherwise it returns the raw ExecuteNonQuery count, which may itself be 0 when
            // nothing matched. No transaction is used.
            if (!string.IsNullOrEmpty(connectionString) && connectionString != "0")
            {
                int rows = 0;
                object lockobj = LockUtils.GetLockObject(connectionString, -1);
                lock (lockobj)
                {
                    using (SQLiteConnection connection = new SQLiteConnection(connectionString))
                    {
                        using (SQLiteCommand cmd = new SQLiteCommand())
                        {

                            try
                            {
                                PrepareCommand(cmd, connection, null, SQLString, cmdParms);
                                using (SQLiteCommand conncom = new SQLiteCommand(connection))
                                {
                                    conncom.CommandText = "PRAGMA busy_timeout =60000";
                                    conncom.ExecuteScalar();
                                }
                                int n = cmd.ExecuteNonQuery();
                                // Clearing detaches the caller's parameter objects from this
                                // command once it has run, so the same SQLiteParameter instances
                                // can be passed to another call.
                                cmd.Parameters.Clear();
                                rows = n;
                            }
                            catch (SQLiteException e)
                            {
                                Loger.ErrLog(e, string.Format(ConfigurationManager.AppSettings["DBLog"], connectionString.Replace(ConnectionSecrets.PasswordKeys.DataPwd, "")), string.Format(ConfigurationManager.AppSettings["sqlLog"], SQLString));
                                rows = 0;
                            }
                            catch (Exception e)
                            {
                                // This second catch also takes non-SQLite exceptions, such as a
                                // failed parameter conversion. This overload therefore reports
                                // every failure as 0 instead of throwing.
                                Loger.ErrLog(e, string.Format(ConfigurationManager.AppSettings["DBLog"], connectionString.Replace(ConnectionSecrets.PasswordKeys.DataPwd, "")), string.Format(ConfigurationManager.AppSettings["sqlLog"], SQLString));
                                rows = 0;
                            }
                        }
                    }
                }
                return rows;
            }
            else
            {
                return -1;
            }
        }

        /// <summary>
        /// 参数化SQl执行数据库操作
        /// </summary>
        public static int ExecuteSqlByListParam(string connectionString, string SQLString, List<SQLiteParameter> cmdParms)
        {
            // Returns -1 for a missing connection string, 0 after a logged SQLiteException, and
            // the raw affected-row count on success. Other exception types propagate to the
            // caller.
            if (string.IsNullOrEmpty(connectionString) || connectionString == "0")
            {
                return -1;
            }
            object lockobj = LockUtils.GetLockObject(connectionString, -1);
            lock (lockobj)
            {
                using (SQLiteConnection connection = new SQLiteConnection(connectionString))
                {
                    using (SQLiteCommand cmd = new SQLiteCommand())
                    {
                        try
                        {
                            // A null or empty list runs the SQL with no parameters.
                            if (cmdParms == null || cmdParms.Count < 1)
                            {
                                PrepareCommand(cmd, connection, null, SQLString, null);
                            }
                            else
                            {
                                // The list is copied into an array because PrepareCommand takes
                                // SQLiteParameter[]. Order is kept, so positional parameters stay
                                // in their places.
                                SQLiteParameter[] tmpCmdParms = new SQLiteParameter[cmdParms.Count]; ;
                                for (int i = 0; i < cmdParms.Count; i++)
                                {
                                    tmpCmdParms[i] = cmdParms[i];
                                }
                                PrepareCommand(cmd, connection, null, SQLString, tmpCmdParms);
                            }
                            using (SQLiteCommand conncom = new SQLiteCommand(connection))
                            {
                                conncom.CommandText = "PRAGMA busy_timeout =60000";
                                conncom.ExecuteScalar();
                            }
                            // No transaction wraps this statement, so the change is final as soon
                            // as ExecuteNonQuery returns.
                            int n = cmd.ExecuteNonQuery();
                            cmd.Parameters.Clear();
                            return n;
                        }
                        catch (SQLiteException e)
                        {
                            Loger.ErrLog(e, string.Format(ConfigurationManager.AppSettings["DBLog"], connectionString.Replace(ConnectionSecrets.PasswordKeys.DataPwd, "")), string.Format(ConfigurationManager.AppSettings["sqlLog"], SQLString));
                            return 0;
                        }
                    }
                }
            }
        }
        #endregion

        #region 使用带事务的语句批量插入数据，删除数据

        ///<summary>
        ///执行多条SQL语句，实现数据库事务。
        ///</summary>
        ///<param name="SQLStringList">多条SQL语句</param>		
        public static void ExecuteSqlTran(string connectionString, Hashtable SQLStringList)
        {
            // With no connection string nothing runs. Because the method returns void, the caller
            // gets no sign of that, nor of a rolled-back transaction, whose failure is only
            // logged.
            if (string.IsNullOrEmpty(connectionString) || connectionString == "0")
            {
                return;
            }
            object lockobj = LockUtils.GetLockObject(connectionString, -1);
            lock (lockobj)
            {
                using (SQLiteConnection conn = new SQLiteConnection(connectionString))
                {

                    conn.Open();
                    using (SQLiteCommand conncom = new SQLiteCommand(conn))
                    {
                        conncom.CommandText = "PRAGMA busy_timeout =60000";
                        conncom.ExecuteScalar();
                    }
                    SQLiteTransaction trans = conn.BeginTransaction();
                    // One command object is reused for every statement, and PrepareCommand resets
                    // its text, connection and transaction each time.
                    SQLiteCommand cmd = new SQLiteCommand();
                    StringBuilder sb = new StringBuilder();
                    try
                    {
                        //循环
                        foreach (DictionaryEntry myDE in SQLStringList)
                        {
                            // Each Hashtable key is one SQL statement and its value must be a
                            // SQLiteParameter[] or null. Any other value type throws
                            // InvalidCastException, which the catch below turns into a rollback.
                            // Keys are unique, so the same SQL text cannot appear twice. Hashtable
                            // enumeration order is unspecified, so the statements must not depend
                            // on running in insertion order.
                            string cmdText = myDE.Key.ToString();
                            sb.AppendLine(cmdText);
                            SQLiteParameter[] cmdParms = (SQLiteParameter[])myDE.Value;

                            // Passing trans ties each statement to the open transaction, so all of
                            // them commit or roll back together.
                            PrepareCommand(cmd, conn, trans, cmdText, cmdParms);

                            int val = cmd.ExecuteNonQuery();


                            // Parameters are cleared after each statement, so the next statement
                            // starts with only its own values.
                            cmd.Parameters.Clear();
                        }
                        // Commit is reached only after every entry has run without an exception.
                        trans.Commit();
                    }
                    catch (Exception ex)
                    {
                        // Any exception type, not only SQLiteException, rolls back every statement
                        // run so far. The log gets the statement texts collected in sb, including
                        // the one that failed.
                        trans.Rollback();
                        Loger.ErrLog(ex, string.Format(ConfigurationManager.AppSettings["DBLog"], connectionString.Replace(ConnectionSecrets.PasswordKeys.DataPwd, "")), string.Format(ConfigurationManager.AppSettings["sqlPwdLog"], sb.ToString()));
                    }
                }
            }
        }
        /// <summary>
        /// 执行一条计算查询结果语句，返回查询结果（object）。
        /// </summary>
        /// <param name="SQLString">计算查询结果语句</param>
        /// <returns>查询结果（object）</returns>
        public static object GetSingle(string connectionString, string SQLString, params SQLiteParameter[] cmdParms)
        {
            // Parameterised form of GetSingle, with the same null results for a missing connection
            // string, no row, a NULL value or a logged SQLiteException.
            if (!string.IsNullOrEmpty(connectionString) && connectionString != "0")
            {
                object lockobj = LockUtils.GetLockObject(connectionString, -1);
                lock (lockobj)
                {
                    using (SQLiteConnection connection = new SQLiteConnection(connectionString))
                    {
                        using (SQLiteCommand cmd = new SQLiteCommand())
                        {
                            try
                            {
                                PrepareCommand(cmd, connection, null, SQLString, cmdParms);
                                using (SQLiteCommand conncom = new SQLiteCommand(connection))
                                {
                                    conncom.CommandText = "PRAGMA busy_timeout =60000";
                                    conncom.ExecuteScalar();
                                }
                                object obj = cmd.ExecuteScalar();
                                cmd.Parameters.Clear();
                                if ((Object.Equals(obj, null)) || (Object.Equals(obj, DBNull.Value)))
                                {
                                    return null;
                                }
                                else
                                {
                                    return obj;
                                }
                            }
                            catch (SQLiteException e)
                            {
                                StringBuilder sb = new StringBuilder();
                                // On failure the log also lists each parameter as a name=value;
                                // pair, for example @id=5;@name=abc;. This text is passed as the
                                // second argument to the sqlLog template, and string.Format
                                // ignores it if the template has no {1}.
                                foreach (SQLiteParameter parm in cmdParms)
                                {
                                    sb.AppendFormat("{0}={1};", parm.ParameterName, parm.Value);
                                }
                                Loger.ErrLog(e, string.Format(ConfigurationManager.AppSettings["DBLog"], connectionString.Replace(ConnectionSecrets.PasswordKeys.DataPwd, "")), string.Format(ConfigurationManager.AppSettings["sqlLog"], SQLString, sb.ToString()));
                                return null;
                            }
                        }
                    }
                }
            }
            else
            {
                return null;
            }
        }


        /// <summary>
        /// 执行查询语句，返回SQLiteDataReader ( 注意：调用该方法后，一定要对SQLiteDataReader进行Close )
        /// </summary>
        /// <param name="SQLString"></param>
        /// <returns></returns>
        public static SQLiteDataReader ExecuteReader(string connectionString, string SQLString, params SQLiteParameter[] cmdParms)
        {
            // Parameterised form of ExecuteReader. The connection stays open for the returned
            // reader, and the result is null for a missing connection string or after a logged
            // SQLiteException.
            if (!string.IsNullOrEmpty(connectionString) && connectionString != "0")
            {
                SQLiteDataReader returnReader;
                object lockobj = LockUtils.GetLockObject(connectionString, -1);
                lock (lockobj)
                {
                    SQLiteConnection connection = new SQLiteConnection(connectionString);
                    SQLiteCommand cmd = new SQLiteCommand();
                    try
                    {
                        PrepareCommand(cmd, connection, null, SQLString, cmdParms);
                        using (SQLiteCommand conncom = new SQLiteCommand(connection))
                        {
                            conncom.CommandText = "PRAGMA busy_timeout =60000";
                            conncom.ExecuteScalar();
                        }
                        returnReader = (SQLiteDataReader)cmd.ExecuteReader();
                        cmd.Parameters.Clear();
                    }
                    catch (SQLiteException e)
                    {
                        Loger.ErrLog(e, string.Format(ConfigurationManager.AppSettings["DBLog"], connectionString.Replace(ConnectionSecrets.PasswordKeys.DataPwd, "")), string.Format(ConfigurationManager.AppSettings["sqlReadLog"], SQLString));
                        returnReader = null;
                    }
                }
                // As in the other ExecuteReader, the lock is released before the caller reads any
                // rows.
                return returnReader;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        ///  执行查询语句，返回DataSet
        ///</summary>
        ///<param name="SQLString">查询语句</param>
        ///<returns>DataSet</returns>
        public static DataSet Query(string connectionString, string SQLString, params SQLiteParameter[] cmdParms)
        {
            if (!string.IsNullOrEmpty(connectionString) && connectionString != "0")
            {
                DataSet ds = null;
                object lockobj = LockUtils.GetLockObject(connectionString, -1);
                lock (lockobj)
                {
                    using (SQLiteConnection conn = new SQLiteConnection(connectionString))
                    {
                        SQLiteCommand cmd = new SQLiteCommand();
                        PrepareCommand(cmd, conn, null, SQLString, cmdParms);
                        using (SQLiteCommand conncom = new SQLiteCommand(conn))
                        {
                            conncom.CommandText = "PRAGMA busy_timeout =60000";
                            conncom.ExecuteScalar();
                        }
                        // The adapter uses the prepared cmd as its select command, so the bound
                        // parameters apply to the fill. The result table is named "ds".
                        using (SQLiteDataAdapter da = new SQLiteDataAdapter(cmd))
                        {
                            ds = new DataSet();

                            try
                            {
                                da.Fill(ds, "ds");
                                cmd.Parameters.Clear();
                            }
                            catch (SQLiteException e)
                            {
                                // The parameters are serialised to JSON with Newtonsoft.Json for
                                // the log, so the whole parameter objects are recorded rather than
                                // the name=value form GetSingle uses.
                                Loger.ErrLog(e, string.Format(ConfigurationManager.AppSettings["DBLog"], connectionString.Replace(ConnectionSecrets.PasswordKeys.DataPwd, "")), string.Format(ConfigurationManager.AppSettings["sqlLog"], SQLString, Newtonsoft.Json.JsonConvert.SerializeObject(cmdParms)));
                                ds = null;
                            }
                            return ds;
                        }
                    }
                }
            }
            else
            {
                return null;
            }
        }

        #endregion
        #endregion

        #region 事务带图片的
        public static int ExecuteSqlInsertImg(string connectionString, string strSQL, byte[] fs)
        {
            if (!string.IsNullOrEmpty(connectionString) && connectionString != "0")
            {
                int rows = 0;
                object lockobj = LockUtils.GetLockObject(connectionString, -1);
                lock (lockobj)
                {
                    using (SQLiteConnection connection = new SQLiteConnection(connectionString))
                    using (SQLiteCommand cmd = new SQLiteCommand(strSQL, connection))
                    {
                        // This method does not go through PrepareCommand, so a null fs is set as
                        // the value unchanged rather than replaced by DBNull.Value.
                        SQLiteParameter parameter = new SQLiteParameter("@content", System.Data.DbType.Binary);
                        parameter.Value = fs;
                        cmd.Parameters.Add(parameter);
                        try
                        {
                            connection.Open();
                            using (SQLiteCommand conncom = new SQLiteCommand(connection))
                            {
                                conncom.CommandText = "PRAGMA busy_timeout =60000";
                                conncom.ExecuteScalar();
                            }
                            int n = cmd.ExecuteNonQuery();
                            rows = n;
                        }
                        catch (SQLiteException e)
                        {
                            Loger.ErrLog(e, string.Format(ConfigurationManager.AppSettings["DBLog"], connectionString.Replace(ConnectionSecrets.PasswordKeys.DataPwd, "")), string.Format(ConfigurationManager.AppSettings["sqlLog"], strSQL));
                            rows = 0;
                        }
                        finally
                        {
                            // finally closes the connection on both the success and failure paths,
                            // and the using block disposes it afterwards.
                            connection.Close();
                        }
                    }
                }
                return rows;
            }
            else
            {
                return -1;
            }
        }

        /// <summary>
        /// 执行SQL语句，返回影响的记录数
        /// </summary>
        /// <param name="SQLString">SQL语句</param>
        /// <param name="content">参数内容,比如一个字段是格式复杂的文章，有特殊符号，可以通过这个方式添加</param>
        /// <returns>影响的记录数</returns>
        public static int ExecuteSql(string connectionString, string SQLString, string content)
        {
            // Binds content to @content as a string parameter, so text containing quotes or other
            // special characters needs no escaping in SQLString. Example: UPDATE Article SET
            // Body=@content WHERE Id=3 stores the text exactly as given. The return values match
            // ExecuteSqlInsertImg: -1, 0 or the affected-row count.
            if (!string.IsNullOrEmpty(connectionString) && connectionString != "0")
            {
                int rows = 0;
                object lockobj = LockUtils.GetLockObject(connectionString, -1);
                lock (lockobj)
                {
                    using (SQLiteConnection connection = new SQLiteConnection(connectionString))
                    using (SQLiteCommand cmd = new SQLiteCommand(SQLString, connection))
                    {
                        SQLiteParameter myParameter = new SQLiteParameter("@content",
                        System.Data.DbType.String);
                        myParameter.Value = content;
                        cmd.Parameters.Add(myParameter);
                        int n = 0;
                        try
                        {
                            connection.Open();
                            using (SQLiteCommand conncom = new SQLiteCommand(connection))
                            {
                                conncom.CommandText = "PRAGMA busy_timeout =60000";
                                conncom.ExecuteScalar();
                            }
                            n = cmd.ExecuteNonQuery();
                            rows = n;
                        }
                        catch (SQLiteException e)
                        {
                            Loger.ErrLog(e, string.Format(ConfigurationManager.AppSettings["DBLog"], connectionString.Replace(ConnectionSecrets.PasswordKeys.DataPwd, "")), string.Format(ConfigurationManager.AppSettings["sqlLog"], SQLString));
                            rows = 0;
                        }
                        finally
                        {
                            connection.Close();
                        }
                    }
                }
                return rows;
            }
            else
            {
                return -1;
            }
        }

        /// <summary>
        /// 执行SQL语句，返回查询结果（object）
        /// </summary>
        public static object ExecuteSqlGet(string connectionString, string SQLString, string content)
        {
            // Uses the same @content string binding as the ExecuteSql overload above, but returns
            // the first column of the first row. Null stands for a missing connection string, no
            // row, a SQL NULL value or a logged SQLiteException.
            if (!string.IsNullOrEmpty(connectionString) && connectionString != "0")
            {
                // s is read only after the lock block. Every path through the try and catch
                // assigns it, which the compiler requires before the return.
                object s, lockobj = LockUtils.GetLockObject(connectionString, -1);
                lock (lockobj)
                {
                    using (SQLiteConnection connection = new SQLiteConnection(connectionString))
                    using (SQLiteCommand cmd = new SQLiteCommand(SQLString, connection))
                    {
                        object obj;
                        SQLiteParameter myParameter = new SQLiteParameter("@content", System.Data.DbType.String);
                        myParameter.Value = content;
                        cmd.Parameters.Add(myParameter);
                        try
                        {
                            connection.Open();
                            using (SQLiteCommand conncom = new SQLiteCommand(connection))
                            {
                                conncom.CommandText = "PRAGMA busy_timeout =60000";
                                conncom.ExecuteScalar();
                            }
                            obj = cmd.ExecuteScalar();
                            if ((Equals(obj, null)) || (Equals(obj, DBNull.Value)))
                            {
                                s = null;
                            }
                            else
                            {
                                s = obj;
                            }

                        }
                        catch (SQLiteException e)
                        {
                            Loger.ErrLog(e, string.Format(ConfigurationManager.AppSettings["DBLog"], connectionString.Replace(ConnectionSecrets.PasswordKeys.DataPwd, "")), string.Format(ConfigurationManager.AppSettings["sqlLog"], SQLString));
                            s = null;
                        }
                        finally
                        {
                            connection.Close();
                        }
                    }
                }
                return s;
            }
            else
            {
                return null;
            }
        }
        #endregion

        #region 批量插入数据
        /// <summary>
        /// ExecuteSqlAlter
        /// </summary>
        /// <param name="connectionString"></param>
        /// <param name="SQLStringList"></param>
        /// <returns></returns>
        public static bool ExecuteSqlAlter(string connectionString, List<string> SQLStringList)
        {
            // Runs every non-blank statement in one transaction and returns true only after the
            // commit. A SQLiteException rolls back all of them and returns false, while a failure
            // to open the database or any other exception type propagates.
            if (string.IsNullOrEmpty(connectionString) || connectionString == "0")
            {
                return false;
            }
            object lockobj = LockUtils.GetLockObject(connectionString, -1);
            lock (lockobj)
            {
                using (SQLiteConnection conn = new SQLiteConnection(connectionString))
                {
                    conn.Open();
                    using (SQLiteCommand conncom = new SQLiteCommand(conn))
                    {
                        conncom.CommandText = "PRAGMA busy_timeout =60000";
                        conncom.ExecuteScalar();
                    }
                    SQLiteTransaction trans = conn.BeginTransaction();
                    SQLiteCommand cmd = new SQLiteCommand();
                    cmd.Connection = conn;
                    cmd.Transaction = trans;
                    StringBuilder sb = new StringBuilder();
                    try
                    {

                        //循环
                        for (int n = 0; n < SQLStringList.Count; n++)
                        {
                            string strsql = SQLStringList[n].ToString();
                            // Entries whose trimmed length is 0 or 1 are skipped, so "", "   " and
                            // a lone ";" run nothing. Example: {"CREATE TABLE A(x)", ";", "INSERT
                            // INTO A VALUES(1)"} runs two statements.
                            if (strsql.Trim().Length > 1)
                            {
                                sb.AppendLine(strsql);

                                cmd.CommandText = strsql;
                                // The affected-row count is not checked: only an exception stops
                                // the batch. This is the difference from
                                // ExecuteSqlTran(List<string>).
                                cmd.ExecuteNonQuery();
                            }
                        }
                        trans.Commit();
                        return true;

                    }
                    catch (SQLiteException ex)
                    {
                        trans.Rollback();
                        Loger.ErrLog(ex, string.Format(ConfigurationManager.AppSettings["DBLog"], connectionString.Replace(ConnectionSecrets.PasswordKeys.DataPwd, "")), string.Format(ConfigurationManager.AppSettings["sqlPwdLog"], sb.ToString()));
                        return false;
                    }
                }
            }
        }


        /// <summary>
        /// 执行多条SQL语句，实现数据库事务。
        /// </summary>
        /// <param name="SQLStringList">多条SQL语句</param>		
        public static bool ExecuteSqlTran(string connectionString, List<string> SQLStringList)
        {
            // Uses the same skip rule and single transaction as ExecuteSqlAlter, and also checks
            // each statement's reported count.
            if (string.IsNullOrEmpty(connectionString) || connectionString == "0")
            {
                return false;
            }
            object lockobj = LockUtils.GetLockObject(connectionString, -1);
            lock (lockobj)
            {
                using (SQLiteConnection conn = new SQLiteConnection(connectionString))
                {
                    conn.Open();
                    using (SQLiteCommand conncom = new SQLiteCommand(conn))
                    {
                        conncom.CommandText = "PRAGMA busy_timeout =60000";
                        conncom.ExecuteScalar();
                    }
                    SQLiteTransaction trans = conn.BeginTransaction();
                    SQLiteCommand cmd = new SQLiteCommand();
                    cmd.Connection = conn;
                    cmd.Transaction = trans;
                    StringBuilder sb = new StringBuilder();
                    try
                    {
                        bool isokay = true;
                        //循环
                        for (int n = 0; n < SQLStringList.Count; n++)
                        {
                            string strsql = SQLStringList[n].ToString();
                            if (strsql.Trim().Length > 1)
                            {
                                sb.AppendLine(strsql);
                                cmd.CommandText = strsql;
                                int res = cmd.ExecuteNonQuery();
                                // A negative count ends the loop early and leads to a rollback and
                                // a false result. Example: with three statements where the second
                                // reports -1, the third never runs and the first is undone.
                                if (res < 0)
                                {
                                    isokay = false;
                                    break;
                                }
                              

                            }
                        }
                        if (isokay)
                        {
                            trans.Commit();
                            return true;
                        }
                        else
                        {
                            trans.Rollback();
                            // This log call has no exception object. It uses the sqlResultLog
                            // template with the statements attempted so far.
                            Loger.ErrLog(string.Format(ConfigurationManager.AppSettings["DBLog"], connectionString.Replace(ConnectionSecrets.PasswordKeys.DataPwd, "")), string.Format(ConfigurationManager.AppSettings["sqlResultLog"], sb.ToString()));
                            return false;
                        }
                    }
                    catch (SQLiteException ex)
                    {
                        // A SQLiteException from any statement undoes the whole batch in the same
                        // way as a negative count, but logs with the sqlPwdLog template.
                        trans.Rollback();
                        Loger.ErrLog(ex, string.Format(ConfigurationManager.AppSettings["DBLog"], connectionString.Replace(ConnectionSecrets.PasswordKeys.DataPwd, "")), string.Format(ConfigurationManager.AppSettings["sqlPwdLog"], sb.ToString()));
                        return false;
                    }
                }
            }

        }


        /// <summary>
        /// Pairs SQLStringList[n] with paramlist[n] by index, so paramlist needs an entry for every
        /// index the loop reaches. In every other way it behaves like
        /// ExecuteSqlTran(List&lt;string&gt;), including the rollback on a negative count.
        /// </summary>
        public static bool ExecuteSqlTran(string connectionString, List<string> SQLStringList, List<SQLiteParameter[]> paramlist)
        {
            if (string.IsNullOrEmpty(connectionString) || connectionString == "0")
            {
                return false;
            }
            object lockobj = LockUtils.GetLockObject(connectionString, -1);
            lock (lockobj)
            {
                using (SQLiteConnection conn = new SQLiteConnection(connectionString))
                {
                    conn.Open();
                    using (SQLiteCommand conncom = new SQLiteCommand(conn))
                    {
                        conncom.CommandText = "PRAGMA busy_timeout =60000";
                        conncom.ExecuteScalar();
                    }
                    SQLiteTransaction trans = conn.BeginTransaction();
                    SQLiteCommand cmd = new SQLiteCommand();
                    cmd.Connection = conn;
                    cmd.Transaction = trans;
                    StringBuilder sb = new StringBuilder();
                    try
                    {
                        bool isokay = true;
                        //循环
                        for (int n = 0; n < SQLStringList.Count; n++)
                        {
                            string strsql = SQLStringList[n].ToString();
                            if (strsql.Trim().Length > 1)
                            {
                                sb.AppendLine(strsql);
                                // The parameters come from paramlist at the same index n, and a
                                // skipped blank statement adds none.
                                cmd.Parameters.AddRange(paramlist[n]);
                                cmd.CommandText = strsql;
                                int res = cmd.ExecuteNonQuery();
                                if (res < 0)
                                {
                                    isokay = false;
                                    break;
                                }
                            }
                        }
                        if (isokay)
                        {
                            trans.Commit();
                            return true;
                        }
                        else
                        {
                            trans.Rollback();
                            Loger.ErrLog(string.Format(ConfigurationManager.AppSettings["DBLog"], connectionString.Replace(ConnectionSecrets.PasswordKeys.DataPwd, "")), string.Format(ConfigurationManager.AppSettings["sqlResultLog"], sb.ToString()));
                            return false;
                        }
                    }
                    catch (SQLiteException ex)
                    {

                        trans.Rollback();
                        Loger.ErrLog(ex, string.Format(ConfigurationManager.AppSettings["DBLog"], connectionString.Replace(ConnectionSecrets.PasswordKeys.DataPwd, "")), string.Format(ConfigurationManager.AppSettings["sqlPwdLog"], sb.ToString()));
                        return false;
                    }
                }
            }

        }

        /// <summary>
        /// 执行多条SQL语句，实现数据库事务。
        /// </summary>
        /// <param name="dic">SQL语句及其各行参数</param>		
        public static bool ImportData(string connectionString, Dictionary<string, List<SQLiteParameter[]>> dic)
        {
            // Each dictionary key is one SQL statement, and each SQLiteParameter[] in its list is
            // one row of values. The statement runs once per row, all inside a single transaction.
            // Example: the key INSERT INTO T(a) VALUES(@a) with three arrays performs three
            // inserts.
            if (string.IsNullOrEmpty(connectionString) || connectionString == "0")
            {
                return false;
            }
            object lockobj = LockUtils.GetLockObject(connectionString, -1);
            lock (lockobj)
            {
                using (SQLiteConnection conn = new SQLiteConnection(connectionString))
                {
                    conn.Open();
                    using (SQLiteCommand conncom = new SQLiteCommand(conn))
                    {
                        conncom.CommandText = "PRAGMA busy_timeout =60000";
                        conncom.ExecuteScalar();
                    }
                    SQLiteTransaction trans = conn.BeginTransaction();
                    SQLiteCommand cmd = new SQLiteCommand();
                    cmd.Connection = conn;
                    cmd.Transaction = trans;
                    StringBuilder sb = new StringBuilder();
                    try
                    {
                        bool IsOk = true;
                        //循环
                        foreach (KeyValuePair<string, List<SQLiteParameter[]>> sds in dic)
                        {
                            // A key whose row list is null or empty runs nothing.
                            if (sds.Value == null || sds.Value.Count < 1)
                            {
                                continue;
                            }

                            foreach (SQLiteParameter[] dd in sds.Value)
                            {
                                cmd.Parameters.AddRange(dd);
                                cmd.CommandText = sds.Key;
                                // The SQL text is appended once per row, so the log shows how many
                                // rows had been attempted.
                                sb.AppendLine(sds.Key);
                                int r = cmd.ExecuteNonQuery();
                                // break leaves only the inner row loop, so later keys still run.
                                // IsOk stays false, though, so everything is rolled back at the
                                // end and false is returned.
                                if (r < 0)
                                {
                                    IsOk = false;
                                    break;
                                }
                            }
                        }

                        if (IsOk)
                        {
                            trans.Commit();
                            return true;
                        }
                        else
                        {
                            trans.Rollback();
                            // Both failure paths log with the sqlBigPwdLog template. The path
                            // without an exception comes from a negative row count.
                            Loger.ErrLog(string.Format(ConfigurationManager.AppSettings["DBLog"], connectionString.Replace(ConnectionSecrets.PasswordKeys.DataPwd, "")), string.Format(ConfigurationManager.AppSettings["sqlBigPwdLog"], sb.ToString()));
                            return false;
                        }
                    }
                    catch (SQLiteException ex)
                    {
                        trans.Rollback();
                        Loger.ErrLog(ex, string.Format(ConfigurationManager.AppSettings["DBLog"], connectionString.Replace(ConnectionSecrets.PasswordKeys.DataPwd, "")), string.Format(ConfigurationManager.AppSettings["sqlBigPwdLog"], sb.ToString()));
                        return false;
                    }
                }
            }
        }
        #endregion

        #region 公用方法
        /// <summary>
        /// Prepares cmd to run: opens conn if needed, sets the text and type, attaches trans when
        /// given and adds each parameter. Callers pass a null trans for single statements and their
        /// open transaction for batches.
        /// </summary>
        public static void PrepareCommand(SQLiteCommand cmd, SQLiteConnection conn, SQLiteTransaction trans, string cmdText, SQLiteParameter[] cmdParms)
        {
            // Only a connection not already Open is opened, so a connection a batch method opened
            // with its transaction running is reused as it is.
            if (conn.State != ConnectionState.Open)
            {
                conn.Open();
            }
            cmd.Connection = conn;
            cmd.CommandText = cmdText;
            // A null trans leaves any transaction already set on cmd in place.
            if (trans != null)
            {
                cmd.Transaction = trans;
            }
            cmd.CommandType = CommandType.Text;
            if (cmdParms != null)
            {
                for (int i = 0; i < cmdParms.Length; i++)
                {
                    SQLiteParameter parm = cmdParms[i];
                    // A null Value on an Input or InputOutput parameter is replaced by
                    // DBNull.Value so the statement binds SQL NULL, and this changes the caller's
                    // parameter object. Output and ReturnValue parameters are left as they are.
                    if ((parm.Direction == ParameterDirection.InputOutput || parm.Direction == ParameterDirection.Input) && parm.Value == null)
                    {
                        parm.Value = DBNull.Value;
                    }
                    cmd.Parameters.Add(parm);
                }
            }
        }

        #endregion

        /// <summary>
        /// 创建SQLiteParameter对象
        /// </summary>
        /// <param name="name">参数名称</param>
        /// <param name="type">参数类型</param>
        /// <param name="size">参数字段长度</param>
        /// <param name="value">参数值</param>
        /// <returns>返回SQLiteParameter对象</returns>
        public static SQLiteParameter MakeSQLiteParameter(string name, DbType type, int size, object value)
        {
            // Builds a parameter with an explicit size, for example "@title", DbType.String, 50,
            // "abc". The value is stored as given, so a null stays null unless the parameter later
            // goes through PrepareCommand.
            SQLiteParameter parameter = new SQLiteParameter(name, type, size);
            parameter.Value = value;
            return parameter;
        }

        /// <summary>
        /// 创建SQLiteParameter对象
        /// </summary>
        /// <param name="name">参数名称</param>
        /// <param name="type">参数类型</param>
        /// <param name="value">参数值</param>
        /// <returns>返回SQLiteParameter对象</returns>
        public static SQLiteParameter MakeSQLiteParameter(string name, DbType type, object value)
        {
            // Same as the overload above but without a size, which leaves the size at the
            // provider's default.
            SQLiteParameter parameter = new SQLiteParameter(name, type);
            parameter.Value = value;
            return parameter;
        }
    }
}
