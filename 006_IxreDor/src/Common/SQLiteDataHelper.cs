/*
 * Reads and writes local SQLite databases, plus one SQL Server query path, by formatting SQL text
 * from table, field and condition fragments. Static members (QueryCommand, GetQueryExecuteScalar,
 * ExecuteSql, GetDBStructure) take a connection string per call, while instance members work
 * through one shared instance returned by GetSqlServer, whose stored connection string feeds
 * GetList and the empty-path branch of QueryExecuteScalar. Delete, Update, UpdateNew and Insert
 * take their own connection string and go through Command. Writes and structure reads are
 * serialized either by the static lock object or by LockHistoryClass enter/exit calls, depending
 * on the method.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Linq;
using System.Threading;
using System.Data;
using System.Data.SqlClient;


namespace IxreDor.Common
{
    /// <summary>
    /// 本地数据库SQLite操作类
    /// </summary>
    public partial class SQLiteDataHelper
    {
        public SQLiteConnection conn { get; set; }

        public string defaultConnectionString{ get; set; }

        /// <summary>
        /// The single shared instance, created in the static constructor; every GetSqlServer caller
        /// receives this same object.
        /// </summary>
        private static SQLiteDataHelper sqlitehelper;

        /// <summary>
        /// Set only by GetSqlServer; read by the SQL Server GetList path and by QueryExecuteScalar
        /// when its path argument is empty.
        /// </summary>
        private string connection;
        public string password { get; set; }

        /// <summary>
        /// Monitor lock shared by ExecuteSql and GetDBStructure, and handed out by
        /// GetLockObject_Material so other code can take the same lock.
        /// </summary>
        private static readonly object _Lock_Material;

        /// <summary>
        /// Private so that instances come only from the static constructor.
        /// </summary>
        private SQLiteDataHelper()
        {

        }
        /// <summary>
        /// Opens a fresh connection per call and returns the number of affected rows; any exception
        /// yields 0, so callers cannot tell a failure from a statement that matched no rows.
        /// </summary>
        private int Command(string sql, string conn1)
        {
            SQLiteConnection conn = new SQLiteConnection(conn1);
            try
            {
                SQLiteCommand cmd = new SQLiteCommand(sql, conn);
                conn.Open();
                return cmd.ExecuteNonQuery();
            }
            catch(Exception ex)
            {
                return 0;
            }
            finally
            {
                // Runs on every path, including after the return inside try, so the connection is
                // always closed.
                conn.Close();

            }

        }



        /// <summary>
        /// 查询返回返回一个带结果的datatable
        /// </summary>
        /// <param name="sql"></param>
        /// <returns></returns>
        public static DataTable QueryCommand(string sql,string connection)
        {
            DataTable list = new DataTable();
            SQLiteConnection conn = new SQLiteConnection(connection);
            SQLiteDataReader reader = null;
            try
            {
                conn.Open();
                SQLiteCommand cmd = new SQLiteCommand(sql, conn);
                // CloseConnection makes closing the reader also close the connection; the finally
                // block closes both again regardless.
                reader = (SQLiteDataReader)(cmd.ExecuteReader(CommandBehavior.CloseConnection));
                // Load builds the table's columns from the reader's schema and copies every row.
                list.Load(reader);
            }
            catch (Exception ex)
            {
                // On any error the table is returned empty, or holding whatever Load had filled
                // before the failure.
                return list;
            }
            finally
            {
                if (reader != null)
                    reader.Close();
                if (conn != null)
                    conn.Close();
            }
            return list;
        }

        /// <summary>
        /// 查询返回返回一个带结果的datatable
        /// </summary>
        /// <param name="sql"></param>
        /// <returns></returns>
        private DataTable GetList(string sql)
        {
            DataTable list;
            // Uses SqlConnection from System.Data.SqlClient, not SQLite, with the connection
            // string last stored by GetSqlServer.
            SqlConnection myCon = new SqlConnection(connection);
            try
            {
                SqlDataAdapter sda = new SqlDataAdapter(sql, myCon);
                list = new DataTable();
                sda.Fill(list);

                return list;
            }
            catch (Exception ex)
            {
                // Callers receive a plain Exception carrying only the message text of the original
                // error.
                throw new Exception(ex.Message);
            }
        }


        /// <summary>
        /// Overwrites the connection string on the shared instance, so the most recent call decides
        /// which database every holder of the instance queries.
        /// </summary>
        public static SQLiteDataHelper GetSqlServer(string connection)
        {
            sqlitehelper.connection = connection;
            return sqlitehelper;
        }

        public DataTable GetList(string tableName, string field)
        {
            // Field list and table name are inserted verbatim, e.g. field "Id,Name" and table "T"
            // give "select Id,Name from T".
            string sql = string.Format("select {0} from {1}", field, tableName);
            return GetList(sql);
        }

        public DataTable GetList(string tableName, string field, string where)
        {
            string sql = string.Format("select {0} from {1} where {2}", field, tableName, where);
            return GetList(sql);
        }

        /// <summary>
        /// 分页查询
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="field"></param>
        /// <param name="where"></param>
        /// <param name="idField"></param>
        /// <param name="page"></param>
        /// <param name="size"></param>
        /// <returns></returns>
        public DataTable GetList(string tableName, string field, string where, string idField, int page, int size)
        {
            // Pages by excluding earlier ids: page 3, size 10 gives "SELECT TOP 10 … where Id not
            // in (select top 20 Id from T …)". On page 1 the subquery takes top 0, so nothing is
            // excluded. The same where text is placed inside the subquery and again after it, so
            // it must read correctly in both positions.
            string sql = string.Format("SELECT TOP {0} {1} FROM {2} where {3} not in (select top {4} {5} from {6} {7}) {8}", size, field, tableName, idField, (page - 1) * size, idField, tableName, where, where);
            return GetList(sql);
        }
 
        /// <summary>
        /// 带条件的查询
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="field"></param>
        /// <param name="where"></param>
        /// <param name="order"></param>
        /// <returns></returns>
        public DataTable GetList(string tableName, string field, string where, string order)
        {
            string sql = string.Format("SELECT TOP {0} {1} FROM {2} ({3}) {4}",field,tableName,where,order);
            return GetList(sql);
        }
        /// <summary>
        /// 带条件的分页查询和排序
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="field"></param>
        /// <param name="where"></param>
        /// <param name="idField"></param>
        /// <param name="page"></param>
        /// <param name="size"></param>
        /// <param name="order"></param>
        /// <returns></returns>
        public DataTable GetList(string tableName, string field, string where, string idField, int page, int size, string order)
        {
            // Same paging scheme as the six-argument overload, with the order text appended after
            // the outer query so it sorts only the returned page.
            string sql = string.Format("SELECT TOP {0} {1} FROM {2} where {3} not in (select top {4} {5} from {6} {7} {8}) {9}", size, field, tableName, idField, (page - 1) * size, idField, tableName, where, where, order);
             return GetList(sql);
        }

        /// <summary>
        /// 通过SQL语句获取查询唯一结果
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="field"></param>
        /// <param name="where"></param>
        /// <param name="path"></param>
        /// <returns></returns>
        public object GetQuery(string tableName, string field, string where, string path)
        {

            // Builds a plain select and returns the first column of the first row through
            // QueryExecuteScalar.
            string sql = string.Format("select {0} from {1} where {2}", field, tableName, where); ;
            return QueryExecuteScalar(sql, path);
        }

        /// <summary>
        /// 数据计算
        /// </summary>
        /// <param name="sql"></param>
        /// <param name="path"></param>
        /// <returns></returns>
        public object QueryExecuteScalar(string sql, string path)
        {
            // A non-empty path is used directly as the connection string with no lock; an empty
            // path falls back to the stored connection string inside LockHistoryClass enter/exit.
            bool flag = path != "";
            SQLiteConnection connection = null;
            SQLiteCommand command = null;
            object o = null;
            if (flag)
            {
                connection = new SQLiteConnection(path);
                command = new SQLiteCommand(sql, connection);
                connection.Open();
                o = command.ExecuteScalar();
                return o;
            }
            // Enter and exit bracket open and ExecuteScalar so that only one caller at a time
            // queries the stored connection.
            LockHistoryClass.LockFlagEnter();
            connection = new SQLiteConnection(this.connection);
            command = new SQLiteCommand(sql, connection);
            connection.Open();
            o = command.ExecuteScalar();
            LockHistoryClass.LockFlagExit();
            return o;
        }

        /// <summary>
        /// 修改删除
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="where"></param>
        /// <returns></returns>
        public int Delete(string tableName, string where,string conn1)
        {
            string sql = string.Format("Delete from   {0} where {1}", tableName, where);

            // Returns the affected row count, or 0 if Command caught an error.
            return Command(sql,conn1);
        }

        public int Update(string tableName, string updateData, string where,string conn1)
        {
            string sql = string.Format("Update  {0} set {1} where {2}", tableName, updateData, where);

            return Command(sql, conn1);
        }

        /// <summary>
        /// The whole statement is supplied by the caller and run as is.
        /// </summary>
        public int UpdateNew(string updateData, string conn1)
        {
            return Command(updateData, conn1);
        }

        /// <summary>
        /// 插入数据
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="insertData"></param>
        /// <returns></returns>
        public int Insert(string tableName, string insertData,string conn1)
        {
            int count = 0;
            string sql = string.Empty;
            // Insert is held under LockHistoryClass for the duration of Command, while Delete and
            // Update are not.
            LockHistoryClass.LockFlagEnter();
            sql = string.Format(" insert into  {0} ( {1} ) values", tableName, insertData);
            count = Command(sql,conn1);
            LockHistoryClass.LockFlagExit();
            return count;
        }

        public List<T> GetList<T>(string A, string B) where T : class, new()
        {

            return new List<T>();;
        }

        /// <summary>
        /// 执行SQl并返回统计值
        /// </summary>
        /// <param name="sConnSettings"></param>
        /// <param name="tableName"></param>
        /// <param name="field"></param>
        /// <param name="where"></param>
        /// <returns></returns>
        public static object GetQueryExecuteScalar(string sConnSettings, string tableName, string field, string where)
        {
            // Opens its own connection from the given settings rather than using the shared
            // instance.
            string sql = string.Format("select {0} from {1} where {2}", field, tableName, where);
            SQLiteConnection connetion = new SQLiteConnection(sConnSettings);
            SQLiteCommand command = null;
            object o = null;
            try
            {
                connetion.Open();
                command = new SQLiteCommand(sql, connetion);
                o = command.ExecuteScalar();
                return o;
            }
            catch (Exception e)
            {
                // Errors are logged and turned into an empty string, so callers see "" rather than
                // an exception or null.
                ErrorLog.AddDebug("GetQueryExecuteScalar error", e);
                return "";
            }
            finally
            {
                if (connetion != null)
                {
                    // Dispose releases the connection on both the success and the error path.
                    connetion.Dispose();
                }
            }
        }


        /// <summary>
        /// 执行SQL语句，返回影响的记录数
        /// </summary>
        /// <param name="connectionString">数据库连接字符串</param>
        /// <param name="SQLString">SQL语句</param>
        /// <returns>影响的记录数</returns>
        public static int ExecuteSql( string connectionString,string SQLString)
        {
            int num = 0;
            int iv = 0;
            // When the connection string equals this exact literal path, nothing is executed and
            // -1 is returned.
            bool flag = connectionString == "\\Data\\BRINOMEX1-0.db";
            if (flag)
            {
                iv = -1;
                return iv;
            }
            // Monitor.Enter with a ref flag sets success only once the lock is held, so the
            // finally block exits only a lock it actually took.
            object sync = GetLockObject_Material();
            bool success = false;
            try
            {
                Monitor.Enter(sync, ref success);
                using (SQLiteConnection conn = new SQLiteConnection(connectionString))
                {
                    conn.Open();
                    // The statement runs inside a transaction, so a SQLite error rolls back any
                    // partial changes.
                    SQLiteTransaction trans = (SQLiteTransaction)conn.BeginTransaction();
                    SQLiteCommand cmdx = new SQLiteCommand();
                    cmdx.Connection = conn;
                    cmdx.Transaction = trans;
                    try
                    {
                        cmdx.CommandText = SQLString;
                        num = cmdx.ExecuteNonQuery();
                        trans.Commit();
                        // A committed statement touching zero rows still returns 1. For example, 0
                        // rows gives 1 and 5 rows gives 5, so 1 does not by itself mean exactly
                        // one row changed.
                        if (num <= 0)
                        {
                            iv = 1;
                        }
                        else
                        {
                            iv = num;
                        }
                    }
                    catch (SQLiteException ex)
                    {
                        // On SQLiteException the transaction is rolled back, the statement and
                        // error are logged, and 0 is returned. Other exception types propagate
                        // after the finally block releases the lock.
                        trans.Rollback();
                        conn.Close();
                        ErrorLog.AddDebug("ExecuteSql: " + SQLString + " " + ex.Message + ex.Source + ex.StackTrace);
                        iv = 0;
                    }
                }
            }
            finally
            {
                if (success)
                {
                    Monitor.Exit(sync);
                }
            }
            return iv;
        }

        /// <summary>
        /// 取得数据库表结构
        /// </summary>
        /// <param name="sConnSettings">SQL连接字符串</param>
        /// <param name="sTBName">数据库表名数组</param>
        /// <returns>包含数据库表结构的DataSet</returns>
        public static DataSet GetDBStructure(string sConnSettings, string[] sTBName)
        {
            DataSet result = null;
            // Same literal-path check as ExecuteSql; that path returns null without opening
            // anything.
            bool flag = sConnSettings == "\\Data\\BRINOMEX1-0.db";
            if (flag)
            {
                return null;
            }
            // A null or empty table list returns null instead of an empty DataSet.
            if (sTBName == null || sTBName.Length < 1)
            {
                return null;
            }
            object sync = GetLockObject_Material();
            bool success = false;
            try
            {
                Monitor.Enter(sync, ref success);
                SQLiteConnection sQLiteConnection = new SQLiteConnection(sConnSettings);
                try
                {
                    DataSet dataSet = new DataSet();
                    try
                    {
                        sQLiteConnection.Open();
                        string[] array = sTBName;
                        for (int j = 0; j < array.Length; j++)
                        {
                            string text = array[j];
                            // Null or empty names in the array are skipped silently.
                            if (!string.IsNullOrEmpty(text))
                            {
                                try
                                {
                                    // The condition 1<0 is never true, so Fill adds each table's
                                    // columns but no rows, under a DataTable named after the
                                    // table.
                                    SQLiteDataAdapter sQLiteDataAdapter = new SQLiteDataAdapter("select * from " + text + " where 1<0", sQLiteConnection);
                                    // Each table has its own catch, so a missing or invalid name
                                    // is skipped and the remaining tables are still read.
                                    sQLiteDataAdapter.Fill(dataSet, text);
                                }
                                catch (Exception ex2)
                                {
                                }
                            }
                        }
                    }
                    catch (SQLiteException ex)
                    {
                        // If opening fails, the error is logged and the DataSet, possibly empty,
                        // is still returned.
                        ErrorLog.AddDebug("GetDBStructure error", ex);
                    }
                    result = dataSet;
                }
                finally
                {
                    if (sQLiteConnection != null)
                    {
                        sQLiteConnection.Dispose();
                    }
                }
            }
            finally
            {
                if (success)
                {
                    Monitor.Exit(sync);
                }
            }
            return result;
        }


        public static object GetLockObject_Material()
        {
            return _Lock_Material;
        }

        /// <summary>
        /// Runs before any static member is used, so the shared instance and the lock object exist
        /// before GetSqlServer, ExecuteSql or GetDBStructure can touch them.
        /// </summary>
        static SQLiteDataHelper()
        {
            sqlitehelper = new SQLiteDataHelper();
            _Lock_Material = new object();
        }
    }
}
