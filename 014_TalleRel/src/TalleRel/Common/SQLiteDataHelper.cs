/*
 * A singleton helper builds SQL text by pasting table names, field lists and where clauses into
 * format strings, and runs it on short-lived connections opened from a connection string. The
 * instance methods all read one shared `_connection` field, so `GetSqlServer` must be called
 * first, and each call to it changes the target for every later caller. `Insert` and the
 * `QueryExecute*` methods bracket their work with `LockHistoryClass.LockFlagEnter`/`LockFlagExit`.
 * The static `ExecuteSql` and `GetDBStructure` take their own connection string and serialize on
 * the shared `materialLock`. `DeleteByCid` and the long `Insert` overload only build parameterized
 * commands with no connection, so the caller must attach one and execute them.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Data.SQLite;
using System.Web;

namespace TalleRel.Common
{
    public class SQLiteDataHelper
    {
        /// <summary>
        /// Created once by the static constructor, so `GetSqlServer` can hand it out without a null
        /// check.
        /// </summary>
        private static SQLiteDataHelper instance;

        /// <summary>
        /// Connection string used by every instance method; it is set only through `GetSqlServer`
        /// and is shared by all users of the singleton.
        /// </summary>
        private string _connection;

        /// <summary>
        /// Monitor object that serializes `ExecuteSql` and `GetDBStructure` across threads; it is
        /// exposed through `GetLockObject_Material`.
        /// </summary>
        private static readonly object materialLock;

        /// <summary>
        /// Runs a non-query on a fresh connection and returns the affected row count. Any exception
        /// is logged and turned into 0, so a failed statement and one that touched no rows look the
        /// same to `Delete`, `Update` and `Insert`.
        /// </summary>
        private int execute(string sql)
        {
            try
            {
                using (SQLiteConnection connection = new SQLiteConnection(_connection))
                {
                    SQLiteCommand command = new SQLiteCommand(sql, connection);
                    connection.Open();
                    return command.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                MyDebug.debug("执行SQL语句失败" + ex.Message);
                return 0;
            }
        }

        /// <summary>
        /// Private so that the only instance is the one made in the static constructor.
        /// </summary>
        private SQLiteDataHelper()
        {
        }




        public SQLiteConnection conn { get; set; }

        public string defaultConnectionString { get; set; }


        public string password { get; set; }


        /// <summary>
        /// Fills a new DataTable with the result of `sql` through a data adapter, which opens and
        /// closes the connection itself. On failure it throws a new Exception carrying the original
        /// message.
        /// </summary>
        private DataTable execDataTable(string sql)
        {
            DataTable dt = null;

            try
            {
                using (SqlConnection connection = new SqlConnection(_connection))
                {

                    SqlDataAdapter adapter = new SqlDataAdapter(sql, connection);

                    dt = new DataTable();
                    adapter.Fill(dt);
                }
                return dt;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }




        /// <summary>
        /// Sets the shared connection string on the single instance and returns that instance. A
        /// later call with a different string redirects every holder of the instance.
        /// </summary>
        public static SQLiteDataHelper GetSqlServer(string connection)
        {
            instance._connection = connection;
            return instance;
        }




        /// <summary>
        /// Returns the listed `field` columns of every row in `tableName`, with no filter.
        /// </summary>
        public DataTable GetList(string tableName, string field)
        {
            string sql = string.Format("SELECT {0} FROM '{1}'", field, tableName);
            DataTable res = execDataTable(sql);
            return res;
        }



        /// <summary>
        /// `where` is inserted verbatim after WHERE, so it must be a complete SQL condition.
        /// </summary>
        public DataTable GetList(string tableName, string field, string where)
        {
            string sql = string.Format("SELECT {0} FROM '{1}' WHERE {2}", field, tableName, where);
            DataTable res = execDataTable(sql);
            return res;
        }

        /// <summary>
        /// Pages by exclusion: it takes `size` rows whose `idField` is not among the first `(page -
        /// 1) * size` ids matching `where`. Example: page 3, size 10 gives TOP 10 rows excluding
        /// the TOP 20 ids. Page 1 gives TOP 0 in the subquery, so nothing is excluded. `where`
        /// filters both the subquery and the outer query.
        /// </summary>
        public DataTable GetList(string tableName, string field, string where, string idField, int page, int size)
        {
            string sql = string.Format("SELECT \r\n                                          TOP {0} {1}\r\n                                          FROM {2} WHERE {3} NOT IN (SELECT TOP {4} {5}\r\n                                          FROM {6} WHERE {7})\r\n                                          AND {8} ", size, field, tableName, idField, (page - 1) * size, idField, tableName, where, where);
            DataTable res = execDataTable(sql);
            return res;
        }


        /// <summary>
        /// `order` is appended after the where clause as written, so it has to include its own
        /// ORDER BY keyword.
        /// </summary>
        public DataTable GetList(string tableName, string field, string where, string order)
        {
            string sql = string.Format("SELECT {0} FROM {1} WHERE {2} {3}", field, tableName, where, order);
            DataTable res = execDataTable(sql);
            return res;
        }

        /// <summary>
        /// Builds the same TOP/NOT IN paging query as the six-argument overload: `size` rows,
        /// skipping the first `(page - 1) * size` ids that match `where`.
        /// </summary>
        public DataTable GetList(string tableName, string field, string where, string idField, int page, int size, string order)
        {
            string sql = string.Format("SELECT \r\n                                          TOP {0} {1}\r\n                                          FROM {2} WHERE {3} NOT IN (SELECT TOP {4} {5}\r\n                                          FROM {6} WHERE {7}) {8}", size, field, tableName, idField, (page - 1) * size, idField, tableName, where, where, order);
            DataTable res = execDataTable(sql);
            return res;
        }

        /// <summary>
        /// Returns only the scalar from `QueryExecuteScalar`, which is the first column of the
        /// first row the query yields.
        /// </summary>
        public object GetQuery(string tableName, string field, string where)
        {
            string sql = string.Format("SELECT {0} FROM '{1}' WHERE {2}", field, tableName, where);
            object res = QueryExecuteScalar(sql);
            return res;
        }

        public object GetQuery(string tableName, string field)
        {
            string sql = string.Format("SELECT {0} FROM '{1}'", field, tableName);
            object res = QueryExecuteScalar(sql);
            return res;
        }


        /// <summary>
        /// Enters the lock flag, opens a new connection, runs the query, and exits the flag once
        /// the scalar has been read. The flag is entered before the connection is opened so that no
        /// other bracketed call runs at the same time.
        /// </summary>
        public object QueryExecuteScalar(string sql)
        {
            LockHistoryClass.LockFlagEnter();
            object obj = default(object);
            object req = default(object);
            using (SQLiteConnection conn = new SQLiteConnection(_connection))
            {
                SQLiteCommand command = new SQLiteCommand(sql, conn);
                conn.Open();
                obj = command.ExecuteScalar();
                LockHistoryClass.LockFlagExit();

                req = obj;
            }
            return req;
        }


        /// <summary>
        /// Same bracketing as `QueryExecuteScalar`, but returns the affected row count boxed as an
        /// object. Exceptions are not caught here, unlike in `execute`.
        /// </summary>
        public object QueryExecuteNonQuery(string sql)
        {
            LockHistoryClass.LockFlagEnter();
            object obj2 = default(object);
            object req = default(object);
            using (SQLiteConnection conn = new SQLiteConnection(_connection))
            {
                SQLiteCommand command = new SQLiteCommand(sql, conn);
                conn.Open();
                obj2 = command.ExecuteNonQuery();
                LockHistoryClass.LockFlagExit();

                req = obj2;
            }
            return req;
        }



        /// <summary>
        /// `where` is pasted in verbatim, so an empty condition yields invalid SQL, not a delete of
        /// every row.
        /// </summary>
        public int Delete(string tableName, string where)
        {
            string sql = string.Format("DELETE  from '{0}' where {1}", tableName, where);
            int res = execute(sql);
            return res;
        }


        /// <summary>
        /// `updateData` must be a ready-made SET list, such as `a=1,b='x'`.
        /// </summary>
        public int Update(string tableName, string updateData, string where)
        {
            string sql = string.Format("update '{0}' SET {1} where {2}", tableName, updateData, where);
            int res = execute(sql);
            return res;
        }


        /// <summary>
        /// `insertData` must contain both the column list and the VALUES clause, because it is
        /// appended directly after the table name.
        /// </summary>
        public int Insert(string tableName, string insertData)
        {
            LockHistoryClass.LockFlagEnter();
            string sql = string.Format(@"INSERT INTO '{0}'{1};", tableName, insertData);
            int obj = execute(sql);
            LockHistoryClass.LockFlagExit();
            return obj;
        }


        /// <summary>
        /// Inserts a row, then trims the table in the same batch. Rows matching `deleteData` are
        /// deleted unless they are among the newest `id` of them by descending ID. Example: with
        /// `id` "50", only the 50 highest-ID matching rows remain. `id` is used as a row count, not
        /// a key.
        /// </summary>
        public int Insert(string tableName, string insertData, string deleteData, string id)
        {
            LockHistoryClass.LockFlagEnter();
            string sql = string.Format(@"INSERT INTO '{0}'{1}; DELETE FROM '{0}' WHERE {2} AND ID NOT IN(SELECT ID FROM '{0}' WHERE ({2}) ORDER BY ID DESC limit {3})", tableName, insertData, deleteData, id);
            int obj = execute(sql);
            LockHistoryClass.LockFlagExit();
            return obj;
        }

        public List<T> GetList<T>(string A, string B) where T : class, new()
        {
            List<T> allInfo = new List<T>();
            return allInfo;
        }





        public SQLiteCommand DeleteByCid(string tbname, string cid)
        {
            string sql = "DELETE FROM " + tbname + " WHERE cid=@cid";
            SQLiteParameter[] parameters = new SQLiteParameter[]
            {
                new SQLiteParameter("@cid", cid)
            };
            SQLiteCommand cmd = new SQLiteCommand();
            cmd.CommandText = sql;
            cmd.Parameters.AddRange(parameters);
            return cmd;
        }


        /// <summary>
        /// Builds a parameterized INSERT of 23 columns into `tbname`, with one `@` parameter for
        /// each column. The command is returned unexecuted and without a connection.
        /// </summary>
        public SQLiteCommand Insert(string tbname, string mobile, string openid, string cid, string avatarurl, string city, string country, string gender, string language, string nickName, string province, string age, string sex, string wechatcode, string qq, string groupid, string bisval, string tagval, string remark, string createtime, string tick, string type, string source, string mark1)
        {
            string sql = "INSERT INTO " + tbname + "(mobile,openid,cid,avatarurl,city,country,gender,language,nickName,province,Age,sex,wechatcode,qq,groupid,bisval,tagval,remark,createtime,tick,type,source,mark1) VALUES (@mobile,@openid,@cid,@avatarurl,@city,@country,@gender,@language,@nickName,@province,@age,@sex,@wechatcode,@qq,@groupid,@bisval,@tagval,@remark,@createtime,@tick,@type,@source,@mark1)";
            SQLiteParameter[] parameters = new SQLiteParameter[]
            {
                new SQLiteParameter("@mobile", mobile),
                new SQLiteParameter("@openid", openid),
                new SQLiteParameter("@openid", openid),
                new SQLiteParameter("@cid", cid),
                new SQLiteParameter("@avatarurl", avatarurl),
                new SQLiteParameter("@city", city),
                new SQLiteParameter("@country", country),
                new SQLiteParameter("@gender", gender),
                new SQLiteParameter("@language", language),
                new SQLiteParameter("@nickName", nickName),
                new SQLiteParameter("@province", province),
                new SQLiteParameter("@age", age),new SQLiteParameter("@sex", sex),new SQLiteParameter("@wechatcode", wechatcode),new SQLiteParameter("@qq", qq),new SQLiteParameter("@groupid", groupid),new SQLiteParameter("@bisval", bisval),new SQLiteParameter("@tagval", tagval),new SQLiteParameter("@remark", remark),new SQLiteParameter("@createtime", createtime),new SQLiteParameter("@tick", tick),new SQLiteParameter("@type", type),new SQLiteParameter("@source", source),new SQLiteParameter("@mark1", mark1)};
            SQLiteCommand cmd = new SQLiteCommand();
            cmd.CommandText = sql;
            cmd.Parameters.AddRange(parameters);
            return cmd;
        }


        /// <summary>
        /// Runs `SQLString` inside a transaction while holding `materialLock`. It returns -1 for an
        /// empty connection string and 0 after rollback on a SQLiteException. On success it returns
        /// the row count, or 1 when no rows were affected. Example: an UPDATE matching nothing
        /// still returns 1. Exceptions of other types propagate.
        /// </summary>
        public static int ExecuteSql(string connectionString, string SQLString)
        {
            int cmdresult;
            if (string.Empty.Equals(connectionString))
            {
                cmdresult = -1;
            }
            else
            {
                lock (GetLockObject_Material())
                {
                    using (SQLiteConnection connection = new SQLiteConnection(connectionString))
                    {
                        connection.Open();

                        // The command is bound to this transaction so that a failure can be rolled
                        // back before the connection is disposed.
                        SQLiteTransaction trans = connection.BeginTransaction();
                        SQLiteCommand cmd = new SQLiteCommand();
                        cmd.Connection = connection;
                        cmd.Transaction = trans;
                        try
                        {
                            cmd.CommandText = SQLString;
                            int rows = cmd.ExecuteNonQuery();
                            trans.Commit();
                            int result;
                            if (rows > 0)
                            {
                                result = rows;
                            }
                            else
                            {
                                result = 1;
                            }
                            cmdresult = result;
                            return cmdresult;
                        }
                        catch (SQLiteException ex)
                        {
                            trans.Rollback();
                            connection.Close();
                            MyDebug.debug(string.Concat(new string[]
                            {
                                "数据库操作",
                                SQLString,
                                ex.Message,
                                ex.Source,
                                ex.StackTrace
                            }));
                            cmdresult = 0;
                            return cmdresult;
                        }
                    }
                }
            }
            return cmdresult;
        }



        /// <summary>
        /// Returns a DataSet holding one empty, schema-only table for each name in `sTBName`, read
        /// while holding `materialLock`. It returns null when the connection string is empty or no
        /// names are given.
        /// </summary>
        public static DataSet GetDBStructure(string sConnSettings, string[] sTBName)
        {
            DataSet dsTableDesign;
            if (string.Empty.Equals(sConnSettings) || sTBName == null || sTBName.Length < 1)
            {
                dsTableDesign = null;
            }
            else
            {
                bool flag = false;
                try
                {
                    // Uses the `ref flag` form so that the finally block releases the monitor only
                    // if it was actually acquired.
                    System.Threading.Monitor.Enter(SQLiteDataHelper.GetLockObject_Material(), ref flag);
                    using (SQLiteConnection myConn = new SQLiteConnection(sConnSettings))
                    {
                        DataSet ds = new DataSet();
                        try
                        {
                            myConn.Open();
                            string[] array = sTBName;
                            for (int i = 0; i < array.Length; i++)
                            {
                                string s = array[i];
                                if (!string.IsNullOrEmpty(s))
                                {
                                    try
                                    {
                                        // `WHERE 1>2` is always false, so Fill loads the column
                                        // layout with no rows, into a table named after `s`.
                                        SQLiteDataAdapter objFillDataAdapter = new SQLiteDataAdapter(string.Concat(new string[]
                                        {
                                        "SELECT * FROM [",
                                        s,
                                        "] WHERE 1>2"
                                        }), myConn);

                                        objFillDataAdapter.Fill(ds, s);
                                    }
                                    catch
                                    {
                                    }
                                }
                            }
                        }
                        catch (SQLiteException e)
                        {
                            // An open failure is logged and the partly filled or empty DataSet is
                            // still returned.
                            MyDebug.debug("创建结构失败", e);
                        }
                        dsTableDesign = ds;
                    }
                }
                finally
                {
                    if (flag)
                    {
                        System.Threading.Monitor.Exit(SQLiteDataHelper.GetLockObject_Material());
                    }
                }
            }
            return dsTableDesign;
        }


        public static object GetLockObject_Material()
        {
            return SQLiteDataHelper.materialLock;
        }

        /// <summary>
        /// Runs before any static member is used, so `instance` and `materialLock` are non-null
        /// when `GetSqlServer` or `ExecuteSql` first run.
        /// </summary>
        static SQLiteDataHelper()
        {
            SQLiteDataHelper.instance = new SQLiteDataHelper();
            SQLiteDataHelper.materialLock = new object();
        }
    }
}
