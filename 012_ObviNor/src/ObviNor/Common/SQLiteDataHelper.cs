/*
 * A single shared instance wraps SQLite access. GetDBConn sets its connection string to "Data
 * Source=" followed by the path that PublicClass.GetTordeLioDataPath returns for a file name. The
 * instance methods then build SQL text with string.Format from the table names, field lists, where
 * clauses and values that callers pass in. Reads go through ExecuteTable into a DataTable, or
 * through QueryExecuteScalar for a single value, and writes go through Execute. Because these
 * methods all read the one shared connectionString, GetDBConn must run first, and any later call
 * to it redirects later work to the new path. The static ExecuteSql and GetDBStructure instead
 * take their own connection string and lock on the object that GetLockObject_Material returns.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;

namespace ObviNor.Common
{
    /// <summary>
    /// The constructor is private, so the only instance is the static Instance that GetDBConn hands
    /// out.
    /// </summary>
    public class SQLiteDataHelper
    {

        /// <summary>
        /// The instance is created when the class initializes, and every caller of GetDBConn
        /// receives this same object and shares its connection string.
        /// </summary>
        private static SQLiteDataHelper Instance = new SQLiteDataHelper();
        /// <summary>
        /// ExecuteSql and GetDBStructure lock on this object, which GetLockObject_Material also
        /// exposes to outside code; the instance methods do not lock on it.
        /// </summary>
        private static readonly object lockObject = new object();
        /// <summary>
        /// 当前数据库连接串
        /// </summary>
        private string connectionString;
        private SQLiteDataHelper()
        {
        }
        /// <summary>
        /// 连接对象
        /// </summary>
        public SQLiteConnection conn { get; set; }
        /// <summary>
        /// 默认连接串
        /// </summary>
        public string defaultConnectionString { get; set; }
        public string password { get; set; }
        /// <summary>
        /// 执行插入、更新、修改操作
        /// </summary>
        /// <param name="sql">SQL语句</param>
        /// <returns></returns>
        private int Execute(string sql)
        {

            // Each call opens a fresh connection, and the finally block closes it, so no
            // connection stays open between statements.
            SQLiteConnection connection = new SQLiteConnection(connectionString);
            try
            {

                SQLiteCommand cmd = new SQLiteCommand(sql, connection);
                connection.Open();
                return cmd.ExecuteNonQuery();

            }
            catch (Exception ex)
            {
                // Any exception, from opening the connection or from the SQL, is logged with the
                // SQL text and returned as 0, so a failure looks the same as a statement that
                // matched no rows.
                MyDebug.debug("Error:" + sql + ":", ex);
                return 0;
            }
            finally
            {
                // This runs on both the success path and the error path, after the return value
                // has been computed.
                connection.Close();
            }
        }
        /// <summary>
        /// 获取表
        /// </summary>
        /// <param name="sql"></param>
        /// <returns></returns>
        private DataTable ExecuteTable(string sql)
        {
            DataTable dt = null;
            try
            {
                // The connection is never opened here; the data adapter's Fill opens a closed
                // connection for the fill and closes it again afterwards.
                SQLiteConnection connection = new SQLiteConnection(connectionString);
                SQLiteDataAdapter adapter = new SQLiteDataAdapter(sql, connection);
                adapter.Fill(dt = new DataTable());
                return dt;
            }
            catch (Exception ex)
            {
                // The new exception carries only the message, so callers do not see the SQLite
                // exception type or its stack trace.
                throw new Exception(ex.Message);
            }
        }
        /// <summary>
        /// 获取数据库对象
        /// </summary>
        /// <param name="dbFileName">数据库文件名</param>
        /// <returns></returns>
        public static SQLiteDataHelper GetDBConn(string dbFileName)
        {
            // This overwrites the shared string on each call; for example, GetDBConn("a.db")
            // followed by GetDBConn("b.db") leaves both returned references pointing at b.db's
            // path.
            Instance.connectionString = "Data Source=" + PublicClass.GetTordeLioDataPath(dbFileName);
            return Instance;
        }
        /// <summary>
        /// 查询数据库
        /// </summary>
        /// <param name="sql"></param>
        /// <returns></returns>
        public DataTable Get(string sql)
        {
            // Format with no arguments still parses the text, so a literal brace must be written
            // doubled, as "{{" or "}}", or a FormatException is thrown; doubled braces come out
            // single.
            sql = string.Format(sql);
            return ExecuteTable(sql);
        }
        /// <summary>
        /// 查询数据列表
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="field"></param>
        /// <returns></returns>
        public DataTable GetList(string tableName, string field)
        {
            // Both pieces are inserted as given; for example, field "id,name" and tableName
            // "users" produce "select id,name from users ".
            string sqle = string.Format("select {0} from {1} ", field, tableName);
            return ExecuteTable(sqle);
        }
        public DataTable GetList(string tableName, string field, string where)
        {
            // The where text is wrapped in parentheses, so "a=1 or b=2" stays one condition.
            string sqle = string.Format("select {0} from {1} where ({2}) ", field, tableName, where);
            return ExecuteTable(sqle);
        }

        public List<T> GetList<T>(string tableName, string field, string where) where T : new()
        {
            string sqle = string.Format("select {0} from {1} where ({2}) ", field, tableName, where);
            DataTable dataTable = ExecuteTable(sqle);
            return PublicClass.TableToList<T>(dataTable);
        }
        //分页查询
        public DataTable GetList(string tableName, string field, string where, string idField, int page, int size)
        {
            // The inner select skips (page - 1) * size ids, and the outer select takes the next
            // size rows; for page 3 and size 10, that skips 20 and returns up to 10. Page 1 gives
            // "top 0", which excludes nothing. The where text is applied in both selects.
            string sqle = string.Format(
                @"select top {0} {1} from {2} where {3} not in
(select top {4} {5} from {6} where {7}) and {8}
", size, field, tableName, idField, (page - 1) * size, idField, tableName, where, where);
            return ExecuteTable(sqle);
        }
        //排序
        public DataTable GetList(string tableName, string field, string where, string order)
        {
            // The order text is appended after the where text as it stands, so it must include its
            // own keyword, as in "order by id desc".
            string sqle = string.Format(
            @"select {0} from {1} where {2} {3}", field, tableName, where, order);
            return ExecuteTable(sqle);
        }
        //分页加排序
        public DataTable GetList(string tableName, string field, string where, string idField, int page, int size, string order)
        {
            // This is the same paging as above, with the order text appended after the outer
            // condition so that it sorts the returned page.
            string sqle = string.Format(
            @"select top {0} {1} from {2} where {3} not in
(select top {4} {5} from {6} where {7}) and {8} {9}
", size, field, tableName, idField, (page - 1) * size, idField, tableName, where, where, order);
            return ExecuteTable(sqle);

        }
        //获取第一行第一列
        public object GetQuery(string tableName, string field, string where)
        {
            // ExecuteScalar returns the first column of the first row, null when there are no
            // rows, or DBNull.Value when that cell is NULL.
            string sqle = string.Format("select {0} from {1} where {2}", field, tableName, where);
            return QueryExecuteScalar(sqle);
        }
        public object GetQuery(string tableName, string field)
        {
            string sqle = string.Format("select {0} from {1} ", field, tableName);
            return QueryExecuteScalar(sqle);
        }

        /// <summary>
        /// 执行SELECT
        /// </summary>
        /// <param name="sql">select...</param>
        /// <returns>Object类型的结果</returns>
        public object QueryExecuteScalar(string sql)
        {
            SQLiteConnection connection = null;
            SQLiteCommand cmd = null;
            object result = null;
            // LockFlagEnter and LockFlagExit surround the open and the query; the braces between
            // them are only a plain grouping block.
            LockHistoryClass.LockFlagEnter();
            {
                connection = new SQLiteConnection(connectionString);
                cmd = new SQLiteCommand(sql, connection);
                connection.Open();
                result = cmd.ExecuteScalar();
            }
            LockHistoryClass.LockFlagExit();
            return result;
        }
        /// <summary>
        /// 执行插入，删除，修改的通用方法
        /// </summary>
        /// <param name="sql">insert,update,delete语句</param>
        /// <returns>成功受影响的行数</returns>
        public object QueryExecuteNonQuery(string sql)
        {
            SQLiteConnection Sq_connection = null;
            SQLiteCommand Sq_cmd = null;
            object result = null;
            LockHistoryClass.LockFlagEnter();
            {
                Sq_connection = new SQLiteConnection(connectionString);
                Sq_cmd = new SQLiteCommand(sql, Sq_connection);
                Sq_connection.Open();
                // The affected-row count comes back boxed as object, so callers must cast it to
                // int.
                result = Sq_cmd.ExecuteNonQuery();
            }
            LockHistoryClass.LockFlagExit();
            return result;
        }
        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="where"></param>
        /// <returns></returns>
        public int Delete(string tableName, string where)
        {
            // The where text is wrapped in parentheses; the result is Execute's row count, or 0 on
            // failure.
            string sql = string.Format("delete from {0} where ({1}) ", tableName, where);
            return Execute(sql);
        }
        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="updateData"></param>
        /// <param name="where"></param>
        /// <returns></returns>
        public int Update(string tableName, string updateData, string where)
        {
            // updateData is the raw set list, for example "name='x', age=3"; here the where text
            // is not wrapped in parentheses.
            string sql = string.Format(" update {0} set {1} where {2} ", tableName, updateData, where);
            return Execute(sql);
        }
        /// <summary>
        /// 添加
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="insertData"></param>
        /// <returns></returns>
        public int Insert(string tableName, string insertData)
        {
            int retVal = 0;
            // Unlike Delete and Update, this call runs Execute between LockFlagEnter and
            // LockFlagExit. insertData is a values list with no column names, such as "1,'abc'",
            // so it must supply every column in table order.
            LockHistoryClass.LockFlagEnter();
            string sql = string.Format(" insert into {0}  values({1}) ", tableName, insertData);
            retVal = Execute(sql);
            LockHistoryClass.LockFlagExit();
            return retVal;


        }
        public int Insert(string tableName, string insertData, string deleteData, string id)
        {
            int retVal = 0;
            LockHistoryClass.LockFlagEnter();
            string sql = string.Format(" insert into {0}  values({1}) ", tableName, insertData);
            retVal = Execute(sql);
            LockHistoryClass.LockFlagExit();
            return retVal;

        }
        public List<T> GetList<T>(string A, string B) where T : class, new()
        {
            var queryList = new List<T>();
            return queryList;
        }
        /// <summary>
        /// 执行SQL语句，返回影响的记录数
        /// </summary>
        /// <param name="SQLString">SQL语句</param>
        /// <returns>影响的记录数</returns>
        public static int ExecuteSql(string connectionString, string SQLString)
        {
            // A null or empty connection string returns -1 without touching the database, which is
            // separate from the 0 returned for a SQLite error.
            if (string.IsNullOrEmpty(connectionString))
            {
                return -1;
            }

            int cmdresult = 0;
            // The lock is held for the whole open, execute and commit sequence, so this method
            // runs one at a time with GetDBStructure and with any code that locks on
            // GetLockObject_Material.
            lock (GetLockObject_Material())
            {
                using (SQLiteConnection connection = new SQLiteConnection(connectionString))
                {
                    connection.Open();
                    SQLiteTransaction dbTrans = (SQLiteTransaction)connection.BeginTransaction();
                    // Only SQLiteException is caught below; any other exception leaves the method,
                    // and the using block disposes the connection while the lock is released.
                    try
                    {
                        SQLiteCommand cmd = new SQLiteCommand();
                        cmd.Connection = connection;
                        cmd.Transaction = dbTrans;
                        cmd.CommandText = SQLString;
                        cmdresult = cmd.ExecuteNonQuery();
                        dbTrans.Commit();
                        // A committed statement is reported as at least 1; for example, an update
                        // that matches no rows gets 0 from ExecuteNonQuery, which becomes 1. The
                        // result therefore means success or failure, not a row count.
                        if (cmdresult <= 0)
                        {
                            cmdresult = 1;
                        }

                    }
                    catch (SQLiteException ex)
                    {
                        dbTrans.Rollback();
                        connection.Close();
                        // The log records the SQL, the connection string and the exception
                        // details, and the method then reports 0 for the failure.
                        MyDebug.debug(string.Concat(new string[]{
                        "sqliteerr:", SQLString ," connect:",connectionString ,
                         ex.Message,
                         ex.Source,
                         ex.StackTrace
                        }));
                        cmdresult = 0;
                    }
                }
            }
            return cmdresult;
        }

        /// <summary>
        /// 从指定的DataSet对象中提取数据源数据结构
        /// </summary>
        /// <param name="sConnSettings">数据库认证字符串</param>
        /// <param name="sTBName">需要提取结构的数据表名称</param>
        /// <returns>数据库里面空结构</returns>
        public static DataSet GetDBStructure(string sConnSettings, string[] sTBName)
        {
            DataSet DbDataSetStruct = null;
            // This returns null when the connection-string check fails or when sTBName is null or
            // empty; otherwise it returns a DataSet that may lack some of the tables.
            if (PublicClass.IsNotEmpty(sConnSettings) && sTBName != null && sTBName.Length > 0)
            {
                lock (GetLockObject_Material())
                {
                    using (SQLiteConnection objSQLiteConn = new SQLiteConnection(sConnSettings))
                    {
                        DbDataSetStruct = new DataSet();

                        try
                        {
                            objSQLiteConn.Open();
                            foreach (string tableName in sTBName)
                            {
                                // Null or empty names in the array are skipped.
                                if (string.IsNullOrEmpty(tableName)) continue;
                                // A failure on one table is swallowed so that the remaining tables
                                // are still read, and that table may then be missing from the
                                // DataSet.
                                try
                                {
                                    // "Select *" fills every row as well as the columns, each into
                                    // a DataTable named after its table.
                                    SQLiteDataAdapter objAdapter = new SQLiteDataAdapter("Select * From " + tableName + "", objSQLiteConn);
                                    objAdapter.Fill(DbDataSetStruct, tableName);
                                }
                                catch
                                {

                                }
                            }
                        }
                        catch (SQLiteException SQLite_Con_error)
                        {
                            // If Open fails, the error is logged and the empty DataSet is still
                            // returned, not null.
                            MyDebug.debug("从指定的DataSet对象中提取数据源数据结构失败!", SQLite_Con_error);
                        }
                    }
                }
            }
            return DbDataSetStruct;
        }

        /// <summary>
        /// 获取数据库操作锁对象
        /// </summary>
        /// <returns></returns>
        public static object GetLockObject_Material()
        {
            // This is always the same static object, so locking on it from anywhere serializes
            // with ExecuteSql and GetDBStructure.
            return lockObject;
        }


    }
}
