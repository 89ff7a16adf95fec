/*
 * Wraps string-built SQL statements for delete, update, insert and scalar queries, and DataTable
 * list queries, behind one shared instance obtained through GetSqlServer, which stores the
 * connection string every later call uses. Each public method formats its arguments into SQL text
 * and hands it to Command for writes, to QueryExecuteScalar for single values, or to the private
 * GetList for tables. Each of those opens a fresh connection per call rather than reusing one.
 * Insert and QueryExecuteScalar wrap their work in LockHistoryClass enter and exit calls.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.Data.SQLite;
namespace ZalneZo
{
    public partial class SQLiteDataHelper
    {
       
        /// <summary>
        /// Created once when the class is first used; the private constructor means this is the
        /// only instance.
        /// </summary>
        private static SQLiteDataHelper sqlitehelper = new SQLiteDataHelper();
        private string connection;
        public SQLiteConnection conn { get; set; }
        public string defaultConnectionString { get; set; }
        public string password { get; set; }
        private SQLiteDataHelper()
        {
            loadConfig();
        }
        
        /// <summary>
        /// Returns the affected row count, or 0 if anything throws, so callers cannot tell a
        /// failure from a statement that changed no rows; the finally block closes the connection
        /// on both paths.
        /// </summary>
        private int Command(string sql)
        {
            SQLiteConnection conn = new SQLiteConnection(connection);
            try
            {
                SQLiteCommand cmd = new SQLiteCommand(sql, conn);
                conn.Open();
                return cmd.ExecuteNonQuery();
            }
            catch (Exception)
            {
                return 0;
            }
            finally
            {
                conn.Close();
            }
        }
        /// <summary>
        /// Runs the query through the SqlClient adapter, whose Fill opens and closes the connection
        /// itself; any error is rethrown as a plain Exception carrying only the original message.
        /// </summary>
        private DataTable GetList(string sql)
        {
            DataTable dt = null;
            SqlConnection conn = new SqlConnection(this.connection);
            try
            {
                SqlDataAdapter adapter = new SqlDataAdapter(sql, conn);
                dt = new DataTable();
                adapter.Fill(dt);
                return dt;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }
        /// <summary>
        /// Overwrites the connection string on the shared instance, so every holder of the helper
        /// uses whichever string was set last.
        /// </summary>
        public static SQLiteDataHelper GetSqlServer(string connection)	
        {
            
            sqlitehelper.connection = connection;
            return sqlitehelper;
        }
        public DataTable GetList(string tableName, string field)
        { 
            string sql = string.Format("SELECT {1} FROM {0} ", tableName, field);
            return GetList(sql);
        }
        public DataTable GetList(string tableName, string field, string where)
        {
            string sql = string.Format("SELECT {1} FROM {0} WHERE {2} ", tableName, field, where);
            return GetList(sql);
        }
        public DataTable GetList(string tableName, string field, string where, string idField, int page, int size)
        {
            // The row lower bound is (page - 1) * size in slot {4}; for example, page 3 with size
            // 10 gives 20.
            string sql = string.Format(@"SELECT * FROM 
                                       (SELECT ROW_NUMBER() OVER(ORDER by {0}) AS ROWNUM, {1} FROM {2} WHERE 1=1 AND {3}) 
                                       AS temp WHERE ROWNUM >= {4} AND ROWNUM<={0} ORDER BY {0}", size, field, tableName, idField, (page - 1) * size, idField, tableName, where,where);
            return GetList(sql);
        }
        public DataTable GetList(string tableName, string field, string where, string order)
        {
            // Here where is appended after 1=1 with no connector, so it must start with one such
            // as AND; an empty string leaves just WHERE 1=1.
            string sql = string.Format(@"SELECT {0} FROM {1} WHERE 1=1 {2} ORDER BY {3}", field, tableName, where, order);
            return GetList(sql);
        }
        public DataTable GetList(string tableName, string field, string where, string idField, int page, int size, string order)
        {
            string sql = string.Format(@"SELECT * FROM 
                                       (SELECT ROW_NUMBER() OVER(ORDER by {0}) AS ROWNUM, {1} FROM {2} WHERE 1=1 AND {3}) 
                                       AS temp WHERE ROWNUM >= {4} AND ROWNUM<={0} ORDER BY {0},{5}", size, field, tableName, idField, (page - 1) * size, idField, tableName, where, where, order);
            return GetList(sql);
        }
        public object GetQuery(string tableName, string field, string where)
        {
            string sql = string.Format(@"SELECT {1} FROM {0} WHERE {2}", tableName, field, where);
            return QueryExecuteScalar(sql);
        }
        /// <summary>
        /// Returns the first column of the first row, or null when the query yields no rows.
        /// </summary>
        public object QueryExecuteScalar(string sql)
        {
            LockHistoryClass.LockFlagEnter();
            SQLiteConnection conn = new SQLiteConnection(connection);
            SQLiteCommand cmd = new SQLiteCommand(sql, conn);
            object obj;
            try
            {
                conn.Open();
                obj = cmd.ExecuteScalar();
            }
            finally
            {
                conn.Close();
            }
            LockHistoryClass.LockFlagExit();
            return obj;
        }
        public int Delete(string tableName, string where)
        {
            string sql = string.Format(@"DELETE FROM {0} WHERE {1}", tableName, where);
            return Command(sql);
        }
        /// <summary>
        /// With no time every history row is removed; with a time the bounds run from the first of
        /// that month up to but excluding the first of the next, and AddMonths carries December
        /// into January. The result is true only when Command reports at least one row, so errors
        /// also give false.
        /// </summary>
        public bool DeleteAll(DateTime? time = null)
        {
            string where = "1=1";
            if (time.HasValue)
            {
                where = @"ReadingTime >= " + " '"+ time.Value.ToString("yyyy-MM-01 00:00:00") +"'" + " and ReadingTime <" + " '" + time.Value.AddMonths(1).ToString("yyyy-MM-01 00:00:00") + "'" + " +'0 seconds'";
            }
            string sql = string.Format("Delete FROM history WHERE {0}", where);
            return Command(sql) > 0;
        }

        public int Update(string tableName, string updateData, string where)
        {
            string sql = string.Format(@"UPDATE {0} SET {1} WHERE {2}", tableName, updateData, where);
            return Command(sql);
        }
        /// <summary>
        /// insertData is pasted after VALUES, so it must carry its own parentheses, for example
        /// (1,'a').
        /// </summary>
        public int Insert(string tableName, string insertData)
        {
            int result = 0;
            LockHistoryClass.LockFlagEnter();
            string sql = string.Format(@"INSERT INTO {0} VALUES {1}", tableName, insertData);
            result = Command(sql);
            LockHistoryClass.LockFlagExit();
            return result;
        }
      
        public List<T> GetList<T>(string A, string B) where T : class,new()
        {
            return new List<T>();
        }
      

    }
}
