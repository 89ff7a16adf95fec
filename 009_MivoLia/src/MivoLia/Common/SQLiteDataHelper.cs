/*
 * Wraps database access behind one shared SQLiteDataHelper instance, which the static constructor
 * builds and GetSqlServer hands out after storing a connection string on it for all later instance
 * calls. Instance methods build SQL text with string.Format from caller-supplied table, field,
 * where and value fragments, then pass it to private Command for writes or private GetList for
 * reads. Each of these calls opens its own connection. QueryExecuteScalar and QueryExecuteNonQuery
 * run raw SQL directly, while DeleteByCid and the long Insert overload only build parameterized
 * SQLiteCommand objects and leave execution to the caller. The static ExecuteSql and
 * GetDBStructure take their own connection string and serialize on a shared lock object returned
 * by GetLockObject_Material.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlTypes;

using System.Data.SqlClient;

//加载SQLite库
using System.Data.SQLite;
using System.Runtime.CompilerServices;

namespace MivoLia.Common
{
    /// <summary>
    /// Instances cannot be created from outside, because the only instance lives in sqlitehelper,
    /// so every caller of GetSqlServer shares one connection string.
    /// </summary>
    public class SQLiteDataHelper
    {
        private static SQLiteDataHelper sqlitehelper;

        /// <summary>
        /// Connection string read by every instance query method; it is set only by GetSqlServer
        /// and is null until that has been called.
        /// </summary>
        string connection;

        /// <summary>
        /// Created once in the static constructor and locked by ExecuteSql and GetDBStructure, so
        /// those two never run at the same time.
        /// </summary>
        private static readonly object _Lock_Material;

        public SQLiteConnection conn { get; set; }

        public string defaultConnectionString { get; set; }

        public string password { get; set; }
      
        [MethodImpl(MethodImplOptions.NoInlining)]
        private SQLiteDataHelper()
        {
            
        }

        /// <summary>
        /// 执行Sql
        /// </summary>
         [MethodImpl(MethodImplOptions.NoInlining)]
        private int Command(string sql)
        {
            // Runs one write statement on a fresh connection and returns ExecuteNonQuery's
            // affected-row count. Any exception is logged and turned into 0, so a failure returns
            // the same value as a statement that matched no rows, and the finally block closes the
            // connection on both paths.
            SQLiteConnection sqlConnection = new SQLiteConnection(connection);
            try
            { 
                SQLiteCommand cmd = new SQLiteCommand(sql, sqlConnection);
                sqlConnection.Open();
                return cmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                MivoLia.Codes.Common.ErrorLog.AddErrorLog(ex, "Command Error");
                return 0;
            }
            finally
            {
                sqlConnection.Close();
            }
        }

        /// <summary>
        /// 执行查询的Sql，返回DataTable
        /// </summary>
        /// <param name="sql"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private DataTable GetList(string sql)
        {
            DataTable dt = null;
            // Uses the SqlClient adapter with the stored connection string; Fill opens and closes
            // the connection itself because it starts closed.
            SqlConnection sqlConnection = new SqlConnection(connection);

            try
            {
                SqlDataAdapter da = new SqlDataAdapter(sql, sqlConnection);
                dt = new DataTable();
                da.Fill(dt);
                return dt;

            }
            catch (Exception ex)
            {
                // Rethrows as a plain Exception carrying only the original message text.
                throw new Exception(ex.Message);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static SQLiteDataHelper GetSqlServer(string connection)
        {
            // Overwrites the connection string on the one shared instance and returns that
            // instance, so a later call with a different string changes where every earlier
            // holder's queries go.
            sqlitehelper.connection = connection;
            return sqlitehelper;
        }
        /// <summary>
        /// 调用这个方法这返回一个DataTable
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataTable GetList(string tableName, string field)
        {
            // All arguments are pasted in as raw SQL text, so they must be valid SQL fragments;
            // for example GetList("users", "id,name") gives "select id,name from users".
            string sql = string.Format("select {0} from {1}", field, tableName);
            return GetList(sql);
        }
        /// <summary>
        /// 调用这个方法这返回一个DataTable
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataTable GetList(string tableName, string field, string where)
        {

            // For example where "age>18" yields "select id,name from users where age>18"; the
            // where text is used without parentheses or escaping.
            string sql = string.Format("select {0} from {1} where {2}", field, tableName, where);
            return GetList(sql);
        }
        /// <summary>
        /// 查询 ID 区间
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataTable GetList(string tableName, string field, string where, string idField, int page, int size)
        {

            // Skips the first (page - 1) * size ids and takes the next size rows. For example page
            // 3, size 10 excludes the top 20 ids matching where, then returns the top 10 of the
            // rest; page 1 gives "top 0", so nothing is excluded. The where text is used twice, in
            // the subquery and in the outer filter.
            string sql = string.Format("select top {0} {1} from {2} where {3} not in (select top {4} {5} from {6} where {7}) and ({8})", size, field, tableName, idField, (page - 1) * size, idField, tableName, where, where);
            return GetList(sql);
        }
        /// <summary>
        /// 调用这个方法这返回一个DataTable
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataTable GetList(string tableName, string field, string where, string order)
        {

            string sql = string.Format("select {0} from {1} where {2} order by {3}", field, tableName, where, order);
            return GetList(sql);
        }
        /// <summary>
        /// 查询ID区间
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataTable GetList(string tableName, string field, string where, string idField, int page, int size, string order)
        {

            // Same paging as the overload without order, with the order clause applied to the
            // outer select only.
            string sql = string.Format("select top {0} {1} from {2} where {3} not in (select top {4} {5} from {6} where {7}) and ({8}) order by {9}", size, field, tableName, idField, (page - 1) * size, idField, tableName, where, where, order);
            return GetList(sql);
        }

        /// <summary>
        /// 获取某个字段的某个值
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public object GetQuery(string tableName, string field, string where)
        {
            // ExecuteScalar returns only the first column of the first row, or null when no row
            // matches.
            string sql = string.Format("select {0} from {1} where {2}", field, tableName, where);

            return QueryExecuteScalar(sql);

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public object GetQuery(string tableName, string field)
        {
            string sql = string.Format("select {0} from {1}", field, tableName);

            return QueryExecuteScalar(sql);

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public object QueryExecuteScalar(string sql)
        {
            SQLiteConnection sqlConnection = null;
            object obj = null;
            SQLiteCommand cmd = null;

            // The open, execute and close steps run between LockHistoryClass.LockFlagEnter and
            // LockFlagExit, with a new connection opened and closed inside that span on each call.
            LockHistoryClass.LockFlagEnter();
            sqlConnection = new SQLiteConnection(connection);
            cmd = new SQLiteCommand(sql, sqlConnection);
            sqlConnection.Open();
            obj = cmd.ExecuteScalar();
            sqlConnection.Close();
            LockHistoryClass.LockFlagExit();

            return obj;

        }
        /// <summary>
        /// 执行指定的sql语句，返回受影响的行数
        /// </summary>
        /// <param name="sql">sql语句</param>
        /// <returns>受影响的行数</returns>
         [MethodImpl(MethodImplOptions.NoInlining)]
        public object QueryExecuteNonQuery(string sql)
        {
            SQLiteConnection sqlConnection = null;
            object obj = null;
            SQLiteCommand cmd = null;

            // Returns the affected-row count boxed as object, bracketed by the same
            // LockFlagEnter/LockFlagExit pair as QueryExecuteScalar.
            LockHistoryClass.LockFlagEnter();
            sqlConnection = new SQLiteConnection(connection);
            cmd = new SQLiteCommand(sql, sqlConnection);
            sqlConnection.Open();
            obj = cmd.ExecuteNonQuery();
            sqlConnection.Close();
            LockHistoryClass.LockFlagExit();

            return obj;
        }

        /// <summary>
        /// 删除数据，返回受影响的行数
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int Delete(string tableName, string where)
        {
            // For example Delete("users", "id=1") runs "delete from users where id=1" and returns
            // 0 if Command caught an error.
            string sql = string.Format("delete from {0} where {1}", tableName, where);

            return Command(sql);
        }
        /// <summary>
        /// 修改数据，返回受影响的行数
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int Update(string tableName, string updateData, string where)
        {
            // updateData is the raw set list; for example Update("users", "name='a'", "id=1")
            // gives "update users set name='a' where id=1".
            string sql = string.Format("update {0} set {1} where {2}", tableName, updateData, where);

            return Command(sql);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public int Insert(string tableName, string insertData)
        {
            string sql;
            int i;
            int i1 = 0;

            LockHistoryClass.LockFlagEnter();

            // insertData must carry its own parentheses; for example "(1,'a')" gives "Insert into
            // users Values(1,'a')", and no column list is written, so the values must match the
            // table's column order.
            sql = string.Format("Insert into {0} Values{1}", tableName, insertData);

            i = Command(sql);

            LockHistoryClass.LockFlagExit();

            i1 = i;

            return i1;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public int Insert(string tableName, string insertData, string deleteData, string id)
        {
            string sql;
            string deleteSql;
            int i;

            int i2 = 0;

            LockHistoryClass.LockFlagEnter();

            // Placeholder {2} is the id column and {1} the value list, so table "users",
            // deleteData "(1,2)" and id "cid" give "delete from users where cid in(1,2);".
            deleteSql = string.Format("delete from {0} where {2} in{1};", tableName, deleteData, id);

            sql = string.Format("Insert into {0} Values{1}", tableName, insertData);

            // The delete runs first so matching rows are removed before the new values go in. Its
            // result is discarded, and because the two statements are separate Command calls on
            // separate connections, a failed insert does not restore the deleted rows.
            Command(deleteSql);

            i = Command(sql);

            LockHistoryClass.LockFlagExit();

            i2 = i; 

            return i2;
        }
        /// <summary>
        /// 查询接口
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="A">查询的数据表名称</param>
        /// <param name="B">查询的条件</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public List<T> GetList<T>(string A, string B) where T : class, new()
        {
            return new List<T>();
        }

        #region
        //删除指定表的数据
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SQLiteCommand DeleteByCid(string tbname, string cid)
        {
            string sql;
            SQLiteParameter[] paras;
            SQLiteCommand cmd;
            // Only cid is bound as a parameter; the table name is concatenated. The returned
            // command has no Connection, so the caller must assign one and execute it.
            sql = "delete from " + tbname + " where cid=@cid";
            paras = new SQLiteParameter[] { new SQLiteParameter("@cid", cid) };
            cmd = new SQLiteCommand();
            cmd.CommandText = sql;
            cmd.Parameters.AddRange(paras);
            return cmd;
        }
        //插入数据表记录
        //Id为了和mysql兼容 直接写null
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SQLiteCommand Insert(string tbname, string mobile, string openid, string cid, string avatarurl, string city, string country, string gender, string language, string nickName, string province, string age, string sex, string wechatcode, string qq, string groupid, string bisval, string tagval, string remark, string createtime, string tick, string type, string source, string mark1)
        {
            string sql;
            SQLiteParameter[] paras;
            SQLiteCommand cmd;
            // The first value is written as null for the id column, followed by the named
            // parameters in table column order; as with DeleteByCid, the caller supplies the
            // connection and executes it.
            sql = "INSERT INTO " + tbname + " VALUES(null,@mobile,@openid,@cid,@avatarurl,@city,@country,@gender,@language,@nickName,@province,@age,@sex,@wechatcode,@qq,@groupid,@bisval,@tagval,@remark,@createtime,@tick,@type,@source,@mark1)";
            paras = new SQLiteParameter[] {
    new SQLiteParameter("@mobile",mobile),
    new SQLiteParameter("@openid",openid),
    new SQLiteParameter("@openid",openid),
    new SQLiteParameter("@cid",cid),
    new SQLiteParameter("@avatarurl",avatarurl),
    new SQLiteParameter("@city",city),
    new SQLiteParameter("@country",country),
    new SQLiteParameter("@gender",gender),
    new SQLiteParameter("@language",language),
    new SQLiteParameter("@nickName",nickName),
    new SQLiteParameter("@province",province),
    new SQLiteParameter("@age",age),
    new SQLiteParameter("@sex",sex),
    new SQLiteParameter("@wechatcode",wechatcode),
    new SQLiteParameter("@qq",qq),
    new SQLiteParameter("@groupid",groupid),
    new SQLiteParameter("@bisval",bisval),
    new SQLiteParameter("@tagval",tagval),
    new SQLiteParameter("@remark",remark),
    new SQLiteParameter("@createtime",createtime),
    new SQLiteParameter("@tick",tick),
    new SQLiteParameter("@type",type),
    new SQLiteParameter("@source",source),
    new SQLiteParameter("@mark1",mark1)
                            };
            cmd = new SQLiteCommand();
            cmd.CommandText = sql;
            cmd.Parameters.AddRange(paras);
            return cmd;
        }
        #endregion
        #region //公共部分
        //执行批量数据操作
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int ExecuteSql(string connectionString, string SQLString)
        {
            // An exact "data source" string returns -1 without touching the database.
            bool connectionStringIsExtetnal = connectionString == "data source";
            if (connectionStringIsExtetnal)
            {
                return -1;
            }
            object obj = GetLockObject_Material();
            lock (obj)
            {
                using (SQLiteConnection sQLiteConnection = new SQLiteConnection(connectionString))
                {
                    sQLiteConnection.Open();
                    // The whole SQLString, which may contain several statements, runs in one
                    // transaction, so a failure in any part rolls all of it back.
                    SQLiteTransaction sQLiteTransaction = sQLiteConnection.BeginTransaction();
                    SQLiteCommand sQLiteCommand = new SQLiteCommand();
                    sQLiteCommand.Connection = sQLiteConnection;
                    sQLiteCommand.Transaction = sQLiteTransaction;
                    try
                    {
                        sQLiteCommand.CommandText = SQLString;
                        int e = sQLiteCommand.ExecuteNonQuery();
                        sQLiteTransaction.Commit();
                        // Success never returns 0: an update touching 5 rows returns 5, and one
                        // touching no rows returns 1, so 0 only signals the caught SQLiteException
                        // path.
                        return e > 0 ? e : 1;
                    }
                    catch (SQLiteException ex)
                    {
                        // Rolls back, logs the SQL text with the error, and returns 0; exceptions
                        // of other types are not caught here, and using still disposes the
                        // connection.
                        sQLiteTransaction.Rollback();
                        sQLiteConnection.Close();
                        MivoLia.Codes.Common.ErrorLog.AddLog("SQL:" + SQLString + " \r\n" + ex.Message + ex.Source + ex.StackTrace);
                        return 0;
                    }
                }
            }
        }

        //返回数据结构
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DataSet GetDBStructure(string sConnSettings, string[] sTBName)
        {
            //数据集结构
            bool connectionStringIsExtetnal = sConnSettings == "data source";
            DataSet result;
            if (connectionStringIsExtetnal)
            {
                return null;
            }
            // Returns null both for the exact "data source" string and for a null or empty
            // table-name array.
            if (sTBName == null || sTBName.Length < 1)
            {
                return null;
            }
            object obj = GetLockObject_Material();
            lock (obj)
            {
                using (SQLiteConnection sQLiteConnection = new SQLiteConnection(sConnSettings))
                {
                    DataSet dataSet = new DataSet();
                    try
                    {
                        sQLiteConnection.Open();
                        string[] array = sTBName;
                        for (int i = 0; i < array.Length; i++)
                        {
                            string text = array[i];
                            if (!string.IsNullOrEmpty(text))
                            {
                                // "LIMIT 0,0" returns no rows, so Fill adds an empty DataTable
                                // named after each table with only its columns. Errors for a
                                // single table are swallowed, so a missing table is just absent
                                // from the result, and null or empty names are skipped.
                                try
                                {
                                    new SQLiteDataAdapter("select * from " + text + " LIMIT 0,0;", sQLiteConnection).Fill(dataSet, text);
                                }
                                catch
                                {
                                }
                            }
                        }
                    }
                    catch (SQLiteException ex)
                    {
                        // If opening fails, the error is logged and the possibly empty DataSet is
                        // still returned.
                        MivoLia.Codes.Common.ErrorLog.AddLog("SQLiteDataHelper.GetDBStructure异常：" + ex.ToString());
                    }
                    result = dataSet;
                }
            }
            return result;
        }
        #endregion

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static object GetLockObject_Material()
        {
            // Hands out the same lock used by ExecuteSql and GetDBStructure, so outside code can
            // lock on it to serialize with them.
            return SQLiteDataHelper._Lock_Material;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static SQLiteDataHelper()
        {
            // The static constructor runs before the first static member access, so the shared
            // instance and the lock object exist before GetSqlServer or either static method is
            // called.
            sqlitehelper = new SQLiteDataHelper();
            _Lock_Material = new object();
        }


    }
}
