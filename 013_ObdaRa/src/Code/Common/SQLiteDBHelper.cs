/*
 * Wraps SQLite access behind methods that never throw: each reports failure through a ref string
 * holding the SQL, the parameters as JSON and the exception text, and returns an empty or sentinel
 * result. Reads take a reader lock and writes a writer lock from the object that
 * NetLock.GetLockSqliteDB hands out for the connection string, so writes through that object run
 * one at a time and reads can overlap. Every call opens its own connection and closes it before
 * returning. The DataTable, DataRow and existence helpers reuse GetDataSetWithParamWithTime or
 * GetExecuteScalarDataWithParamWithTime. The three write methods take an exclusive lock on the
 * database file, then run one statement, a list of statements, or one statement once for each
 * parameter set.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Text;
using System.Threading;

namespace ObdaRa.Code.Common
{
    /// <summary>
    /// Keeps no connection or lock as a field, only the connection string, so one instance can
    /// serve many calls in turn; the shared state lives in the lock object that NetLock returns.
    /// </summary>
    public class SQLiteDBHelper
    {
        /// <summary>
        /// Set once by the constructor. Every method returns at once with an error message when
        /// this is null or empty, so a bad string shows up at call time and not at construction.
        /// </summary>
        private string connectionString = string.Empty;
        public SQLiteDBHelper(string sqlitedb_connection_str)
        {
            try
            {
                // The string is stored as given. Its format is not checked here; a bad string
                // fails later, when a method opens a connection, and that failure goes into the
                // caller's strException.
                connectionString = sqlitedb_connection_str;
            }
            catch
            {
            }
        }

        /// <summary>
        /// 返回DataSet(带参数)
        /// </summary>
        /// <param name="sqlText">需要执行的SQL语句</param>
        /// <param name="cmdParms">参数</param>
        public DataSet GetDataSetWithParamWithTime(string sqlText, SQLiteParameter[] cmdParms, int timeOut, ref string strException)
        {
            // Created before any check, so every early return and every failure hands back an
            // empty DataSet and never null; callers must test Tables.Count and strException, not
            // null.
            DataSet ds = new DataSet();
            // Stays null until the lock is fetched, so the outer finally releases nothing when
            // validation returns before that point.
            System.Threading.ReaderWriterLock rwl = null;
            try
            {
                // Cleared first so that, on return, an empty strException means the query ran
                // without error.
                strException = string.Empty;
                if (string.IsNullOrEmpty(connectionString))
                {
                    strException = "sql语句执行失败,连接字符串为空!";
                    return ds;
                }

                if (string.IsNullOrEmpty(sqlText))
                {
                    strException = "sql语句执行失败,语句为空!";
                    return ds;
                }

                // CommandTimeout is in seconds, so a zero or negative argument becomes 3 seconds;
                // for example, timeOut = 0 gives CommandTimeout = 3.
                if (timeOut <= 0)
                {
                    timeOut = 3;
                }
                // The lock comes from NetLock for this connection string, so callers that use the
                // same string and get back the same lock object share it; when it returns null the
                // query runs with no lock.
                rwl = NetLock.GetLockSqliteDB(connectionString, -1);
                // A timeout of -1 waits without limit, so a long write holding the writer lock
                // blocks this read until it is released. A reader lock lets other readers hold the
                // same lock at the same time.
                if (rwl!=null) rwl.AcquireReaderLock(-1);
                using (SQLiteConnection connection = new SQLiteConnection(connectionString))
                {
                    using (SQLiteCommand command = new SQLiteCommand(sqlText, connection))
                    {
                        SQLiteDataAdapter adapterr = null;
                        try
                        {
                            // A new SQLiteConnection starts closed, so this check always opens it
                            // here.
                            if (connection.State != ConnectionState.Open)
                            {
                                connection.Open();
                            }
                            command.CommandType = CommandType.Text;
                            command.CommandTimeout = timeOut;
                            // Clearing before AddRange keeps the command at exactly the caller's
                            // parameters. A null cmdParms runs the SQL with no parameters.
                            command.Parameters.Clear();
                            if (cmdParms != null)
                            {
                                command.Parameters.AddRange(cmdParms);
                            }
                            adapterr = new SQLiteDataAdapter(command);
                            // Fills a table named "ds" and adds any further result sets as more
                            // tables; callers that take Tables[0] see only the first result set.
                            adapterr.Fill(ds, "ds");
                        }
                        catch (Exception ex)
                        {
                            // Errors from opening, binding or filling end up here, so the method
                            // still returns the DataSet. Any rows filled before the failure stay
                            // in it, and strException holds the SQL, the parameters serialized
                            // with Json.NET, ex.ToString() and the stack trace.
                            StringBuilder sb = new StringBuilder();
                            sb.Append("sql语句执行失败:").AppendLine().Append(sqlText).AppendLine().Append(Newtonsoft.Json.JsonConvert.SerializeObject(cmdParms)).AppendLine().Append(ex.ToString()).AppendLine().Append(ex.StackTrace);
                            strException = sb.ToString();
                        }
                        finally
                        {
                            // The connection is closed before the command and adapter are
                            // disposed. Each step has its own empty catch, so a failure in one
                            // does not skip the others or replace the query's error.
                            if (connection != null)
                            {
                                try
                                {
                                    connection.Close();
                                    connection.Dispose();
                                }
                                catch
                                {
                                }
                            }
                            if (command != null)
                            {
                                try
                                {
                                    if (command.Parameters != null)
                                    {
                                        command.Parameters.Clear();
                                    }
                                    command.Dispose();
                                }
                                catch
                                {
                                }
                            }
                            if (adapterr != null)
                            {
                                try
                                {
                                    if (adapterr != null)
                                    {
                                        adapterr.Dispose();
                                        adapterr = null;
                                    }
                                }
                                catch
                                {
                                }
                            }
                        }
                    }
                }
                // Reached after both a normal fill and a caught query error, so callers must check
                // strException to tell an empty result from a failed one.
                return ds;
            }
            catch (Exception ex)
            {
                // Catches only what escapes the inner block, such as a failure while getting or
                // acquiring the lock; ds stays empty and the function falls through to the final
                // return.
                StringBuilder sb = new StringBuilder();
                sb.Append("sql语句执行失败:").AppendLine().Append(sqlText).AppendLine().Append(Newtonsoft.Json.JsonConvert.SerializeObject(cmdParms)).AppendLine().Append(ex.ToString()).AppendLine().Append(ex.StackTrace);
                strException = sb.ToString();
            }
            finally
            {
                try
                {
                    // The release runs after the connection is closed. Its empty catch swallows
                    // the error ReaderWriterLock raises when the thread does not hold the reader
                    // lock, for example when acquiring it threw.
                    if (rwl != null)
                    {
                        rwl.ReleaseReaderLock();
                    }
                }
                catch
                {
                }
            }
            return ds;
        }

        /// <summary>
        /// 返回DataTable(带参数)
        /// </summary>
        /// <param name="sqlText">需要执行的SQL语句</param>
        /// <param name="cmdParms">参数</param>
        public DataTable GetDataTableWithParamWithTime(string sqlText, SQLiteParameter[] cmdParms, int timeOut, ref string strException)
        {
            // Stays null on every failure and when the query yields no table. Unlike the DataSet
            // method, callers get null here, not an empty object.
            DataTable dt = null;
            try
            {
                // The same checks run again inside GetDataSetWithParamWithTime; they are repeated
                // so this method can return null and not a DataTable drawn from an empty DataSet.
                strException = string.Empty;
                if (string.IsNullOrEmpty(connectionString))
                {
                    strException = "sql语句执行失败,连接字符串为空!";
                    return dt;
                }
                if (string.IsNullOrEmpty(sqlText))
                {
                    strException = "sql语句执行失败,语句为空!";
                    return dt;
                }
                if (timeOut <= 0)
                {
                    timeOut = 3;
                }
                // strException is passed by ref, so the query error text from the DataSet method
                // reaches the caller unchanged. A failed query still returns the empty DataSet,
                // and dt stays null.
                DataSet ds = GetDataSetWithParamWithTime(sqlText, cmdParms, timeOut, ref strException);
                // A query that returns no rows still yields one table with its columns, so callers
                // get an empty DataTable and not null.
                if (ds != null && ds.Tables != null && ds.Tables.Count > 0)
                {
                    dt = ds.Tables[0];
                }
                // The returned table still belongs to its DataSet; its Rows can be read, but
                // adding it to another DataSet would raise an error because a table can belong to
                // only one DataSet.
                return dt;
            }
            catch (Exception ex)
            {
                StringBuilder sb = new StringBuilder();
                sb.Append("sql语句执行失败:").AppendLine().Append(sqlText).AppendLine().Append(Newtonsoft.Json.JsonConvert.SerializeObject(cmdParms)).AppendLine().Append(ex.ToString()).AppendLine().Append(ex.StackTrace);
                strException = sb.ToString();
            }
            return dt;
        }


        /// <summary>
        /// 返回Row(带参数)
        /// </summary>
        /// <param name="sqlText">需要执行的SQL语句</param>
        /// <param name="cmdParms">参数</param>
        public DataRow GetDataRowWithParamWithTime(string sqlText, SQLiteParameter[] cmdParms, int timeOut, ref string strException)
        {
            // Null covers all of these cases: empty input, a failed query, no table and no rows.
            // Only strException tells a failure apart from an empty result.
            DataRow dr = null;
            try
            {
                strException = string.Empty;
                if (string.IsNullOrEmpty(connectionString))
                {
                    strException = "sql语句执行失败,连接字符串为空!";
                    return dr;
                }
                if (string.IsNullOrEmpty(sqlText))
                {
                    strException = "sql语句执行失败,语句为空!";
                    return dr;
                }
                if (timeOut <= 0)
                {
                    timeOut = 3;
                }
                // Runs the full query and keeps only the first row; all other rows are loaded and
                // then dropped, so a LIMIT in the SQL saves work on large results.
                DataSet ds = GetDataSetWithParamWithTime(sqlText, cmdParms, timeOut, ref strException);
                // Each link of the chain is tested so that an empty result, such as a SELECT with
                // no matching rows, ends with dr null and not an IndexOutOfRange error.
                if (ds != null && ds.Tables!=null && ds.Tables.Count>0 && ds.Tables[0]!=null && ds.Tables[0].Rows!=null && ds.Tables[0].Rows.Count>0)
                {
                    dr = ds.Tables[0].Rows[0];
                }
                return dr;
            }
            catch (Exception ex)
            {
                StringBuilder sb = new StringBuilder();
                sb.Append("sql语句执行失败:").AppendLine().Append(sqlText).AppendLine().Append(Newtonsoft.Json.JsonConvert.SerializeObject(cmdParms)).AppendLine().Append(ex.ToString()).AppendLine().Append(ex.StackTrace);
                strException = sb.ToString();
            }
            return dr;
        }

        /// <summary>
        /// 判断数据是否存在(带参数)
        /// </summary>
        /// <param name="sqlText">需要执行的SQL语句</param>
        /// <param name="cmdParms">参数</param>
        public bool IsDataExistsWithParamWithTime(string sqlText, SQLiteParameter[] cmdParms, int timeOut, ref string strException)
        {
            // Starts true, so only the checks below and the outer catch turn the answer to false.
            bool isExists = true;
            try
            {
                strException = string.Empty;
                if (string.IsNullOrEmpty(connectionString))
                {
                    strException = "sql语句执行失败,连接字符串为空!";
                    return false;
                }
                if (string.IsNullOrEmpty(sqlText))
                {
                    strException = "sql语句执行失败,语句为空!";
                    return false;
                }
                if (timeOut <= 0)
                {
                    timeOut = 3;
                }
                // Existence is decided by the first column of the first row. A query that fails
                // inside the scalar method returns null here, so the answer is false with the
                // error in strException.
                object obj = GetExecuteScalarDataWithParamWithTime(sqlText, cmdParms, timeOut, ref strException);
                // No rows gives null and a NULL value gives DBNull. Any other value counts as
                // existing, including 0, so "SELECT COUNT(*) ..." returns true even when the count
                // is 0; "SELECT 1 FROM t WHERE ..." returns true only when a row matches.
                if (obj == null || obj == DBNull.Value)
                {
                    return false;
                }
                return isExists;
            }
            catch (Exception ex)
            {
                isExists = false;
                StringBuilder sb = new StringBuilder();
                sb.Append("sql语句执行失败:").AppendLine().Append(sqlText).AppendLine().Append(Newtonsoft.Json.JsonConvert.SerializeObject(cmdParms)).AppendLine().Append(ex.ToString()).AppendLine().Append(ex.StackTrace);
                strException = sb.ToString();
            }
            return isExists;
        }

        /// <summary>
        /// 返回首行首列(带参数)
        /// </summary>
        /// <param name="sqlText">需要执行的SQL语句</param>
        /// <param name="cmdParms">参数</param>
        public object GetExecuteScalarDataWithParamWithTime(string sqlText, SQLiteParameter[] cmdParms, int timeOut, ref string strException)
        {
            // Null is returned for bad input and failed queries, and also when the query yields no
            // rows. A NULL in the first cell comes back as DBNull.Value.
            object obj = null;
            System.Threading.ReaderWriterLock rwl = null;
            try
            {
                strException = string.Empty;
                if (string.IsNullOrEmpty(connectionString))
                {
                    strException = "sql语句执行失败,连接字符串为空!";
                    return obj;
                }

                if (string.IsNullOrEmpty(sqlText))
                {
                    strException = "sql语句执行失败,语句为空!";
                    return obj;
                }

                if (timeOut <= 0)
                {
                    timeOut = 3;
                }
                // Same lock as the DataSet read, acquired with no time limit. It is held across
                // opening, running and closing the connection.
                rwl = NetLock.GetLockSqliteDB(connectionString, -1);
                if (rwl!=null) rwl.AcquireReaderLock(-1);
                using (SQLiteConnection connection = new SQLiteConnection(connectionString))
                {
                    using (SQLiteCommand command = new SQLiteCommand(sqlText, connection))
                    {
                        try
                        {
                            if (connection.State != ConnectionState.Open)
                            {
                                connection.Open();
                            }
                            command.CommandType = CommandType.Text;
                            command.CommandTimeout = timeOut;
                            command.Parameters.Clear();
                            if (cmdParms != null)
                            {
                                command.Parameters.AddRange(cmdParms);
                            }
                            // Returns only the first column of the first row; any other rows and
                            // columns are ignored.
                            obj = command.ExecuteScalar();
                        }
                        catch (Exception ex)
                        {
                            StringBuilder sb = new StringBuilder();
                            sb.Append("sql语句执行失败:").AppendLine().Append(sqlText).AppendLine().Append(Newtonsoft.Json.JsonConvert.SerializeObject(cmdParms)).AppendLine().Append(ex.ToString()).AppendLine().Append(ex.StackTrace);
                            strException = sb.ToString();
                        }
                        finally
                        {
                            if (connection != null)
                            {
                                try
                                {
                                    connection.Close();
                                    connection.Dispose();
                                }
                                catch
                                {
                                }
                            }
                            if (command != null)
                            {
                                try
                                {
                                    if (command.Parameters != null)
                                    {
                                        command.Parameters.Clear();
                                    }
                                    command.Dispose();
                                }
                                catch
                                {
                                }
                            }
                        }
                    }
                }
                return obj;
            }
            catch (Exception ex)
            {
                StringBuilder sb = new StringBuilder();
                sb.Append("sql语句执行失败:").AppendLine().Append(sqlText).AppendLine().Append(Newtonsoft.Json.JsonConvert.SerializeObject(cmdParms)).AppendLine().Append(ex.ToString()).AppendLine().Append(ex.StackTrace);
                strException = sb.ToString();
            }
            finally
            {
                try
                {
                    if (rwl != null)
                    {
                        rwl.ReleaseReaderLock();
                    }
                }
                catch
                {
                }
            }
            // Also reached after the outer catch, when obj is still null.
            return obj;
        }

        /// <summary>
        /// 执行SQL语句，返回影响的记录数(带参数)
        /// </summary>
        /// <param name="sqlText">SQL语句</param>
        /// <returns>影响的记录数</returns>
        public int ExecuteSqlWithTransactionWithParamWithTime1(string sqlText, SQLiteParameter[] cmdParms, int timeOut, ref string strException, bool isUseTrans = true)
        {
            // Returns the count from ExecuteNonQuery on success, and -1 for empty input, empty
            // connection string or any failure. For example, an UPDATE that matches 4 rows returns
            // 4, and one that matches none returns 0.
            int result = -1;
            System.Threading.ReaderWriterLock rwl = null;
            try
            {
                // Cleared so that an empty strException after the call means the statement ran
                // without error.
                strException = string.Empty;
                if (string.IsNullOrEmpty(connectionString))
                {
                    strException = "sql语句执行失败,连接字符串为空!";
                    return result;
                }

                if (string.IsNullOrEmpty(sqlText))
                {
                    strException = "sql语句执行失败,语句为空!";
                    return result;
                }

                if (timeOut <= 0)
                {
                    timeOut = 3;
                }
                // The writer lock is exclusive among all callers sharing this lock object, so no
                // read or write through it overlaps this statement. It is waited for without
                // limit.
                rwl = NetLock.GetLockSqliteDB(connectionString, -1);
                if (rwl!=null) rwl.AcquireWriterLock(-1);
                using (SQLiteConnection connection = new SQLiteConnection(connectionString))
                {
                    SQLiteTransaction transactiond = null;
                    SQLiteCommand cmdd = null;
                    try
                    {
                        if (connection.State != ConnectionState.Open)
                        {
                            connection.Open();
                        }

                        // Sends BEGIN EXCLUSIVE on the new connection before the transaction
                        // object is created. In SQLite this asks for an exclusive lock on the
                        // database file, so other connections cannot read or write it, including
                        // those that do not go through NetLock.
                        using (SQLiteCommand cmd = new SQLiteCommand(connection))
                        {
                            cmd.CommandText = "BEGIN EXCLUSIVE;";
                            cmd.ExecuteScalar();
                        }

                        // When isUseTrans is false, no SQLiteTransaction object is created and
                        // cmdd.Transaction below stays null.
                        if (isUseTrans)
                        {
                            transactiond = (connection.BeginTransaction() as SQLiteTransaction);
                        }

                        // Built by hand and not with a using block, so the finally below disposes
                        // it; the field starts null so the finally can tell whether it was ever
                        // built.
                        cmdd = new SQLiteCommand();
                        cmdd.Connection = connection;
                        cmdd.Transaction = transactiond;
                        cmdd.CommandTimeout = timeOut;
                        cmdd.CommandType = CommandType.Text;

                        cmdd.CommandText = sqlText;
                        cmdd.Parameters.Clear();
                        if (cmdParms != null)
                        {
                            cmdd.Parameters.AddRange(cmdParms);
                        }
                        // Only one statement is run; its affected row count becomes the return
                        // value, provided the commit that follows succeeds.
                        result = cmdd.ExecuteNonQuery();
                        // The commit happens only on success. A failure from ExecuteNonQuery or
                        // Commit jumps to the catch, which resets result to -1 and rolls back.
                        if (isUseTrans)
                        {
                            transactiond.Commit();
                        }
                    }
                    catch (Exception ex)
                    {
                        // Any count already taken from ExecuteNonQuery is dropped, so a failed
                        // commit reports -1 even though the statement ran.
                        result = -1;
                        if (isUseTrans)
                        {
                            if (transactiond != null)
                            {
                                try
                                {
                                    transactiond.Rollback();
                                }
                                catch
                                {
                                }
                            }
                        }
                        StringBuilder sb = new StringBuilder();
                        sb.Append("sql语句执行失败:").AppendLine().Append(sqlText).AppendLine().Append(Newtonsoft.Json.JsonConvert.SerializeObject(cmdParms)).AppendLine().Append(ex.ToString()).AppendLine().Append(ex.StackTrace);
                        strException = ex.ToString();
                    }
                    finally
                    {
                        // Disposal happens in this order: transaction, then connection, then
                        // command. Each step has its own empty catch so one failure cannot skip
                        // the rest.
                        if (isUseTrans)
                        {
                            if (transactiond != null)
                            {
                                try
                                {
                                    transactiond.Dispose();
                                    transactiond = null;
                                }
                                catch
                                {
                                }
                            }
                        }
                        if (connection != null)
                        {
                            try
                            {
                                connection.Close();
                                connection.Dispose();
                            }
                            catch
                            {
                            }
                        }
                        if (cmdd != null)
                        {
                            try
                            {
                                if (cmdd.Parameters != null)
                                {
                                    cmdd.Parameters.Clear();
                                }
                                cmdd.Dispose();
                                cmdd = null;
                            }
                            catch
                            {
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                result = -1;
                StringBuilder sb = new StringBuilder();
                sb.Append("sql语句执行失败:").AppendLine().Append(sqlText).AppendLine().Append(Newtonsoft.Json.JsonConvert.SerializeObject(cmdParms)).AppendLine().Append(ex.ToString()).AppendLine().Append(ex.StackTrace);
                strException = sb.ToString();
            }
            finally
            {
                try
                {
                    if (rwl != null)
                    {
                        rwl.ReleaseWriterLock();
                    }
                }
                catch
                {
                }
            }
            // Reached on every path that passed validation, after the writer lock has been
            // released.
            return result;
        }

        /// <summary>
        /// 执行SQL语句，返回影响的记录数
        /// </summary>
        /// <param name="sqlTextList">SQL语句列表</param>
        public long ExecuteSqlWithTransactionWithParamWithTime2(List<string> sqlTextList, List<SQLiteParameter[]> paramList, int timeOut, ref string strException, bool isUseTrans = true)
        {
            // The return value counts the statements that changed at least one row, not the rows
            // themselves, and -1 means none did or the batch failed.
            long result = -1;
            System.Threading.ReaderWriterLock rwl = null;
            try
            {
                strException = string.Empty;
                if (string.IsNullOrEmpty(connectionString))
                {
                    strException = "sql语句执行失败,连接字符串为空!";
                    return result;
                }

                // Only a null or empty list is refused here. Entries that are blank are skipped
                // one by one inside the loop.
                if (sqlTextList == null || sqlTextList.Count == 0)
                {
                    strException = "sql语句执行失败,语句为空!";
                    return result;
                }
                
                if (timeOut <= 0)
                {
                    timeOut = 3;
                }
                // A single writer lock covers the whole batch, so no other caller sharing the lock
                // object sees the statements half applied.
                rwl = NetLock.GetLockSqliteDB(connectionString, -1);
                if (rwl!=null) rwl.AcquireWriterLock(-1);
                using (SQLiteConnection connection = new SQLiteConnection(connectionString))
                {
                    SQLiteTransaction transactiond = null;
                    SQLiteCommand cmdd = null;
                    try
                    {
                        if (connection.State != ConnectionState.Open)
                        {
                            connection.Open();
                        }

                        // Sends BEGIN EXCLUSIVE before the batch starts, the same way the
                        // single-statement method does.
                        using (SQLiteCommand cmd = new SQLiteCommand(connection))
                        {
                            cmd.CommandText = "BEGIN EXCLUSIVE;";
                            cmd.ExecuteScalar();
                        }

                        // Without isUseTrans, each statement's changes are not tied to a
                        // SQLiteTransaction object, and the commit or rollback decision below is
                        // skipped.
                        if (isUseTrans)
                        {
                            transactiond = connection.BeginTransaction();
                        }

                        cmdd = new SQLiteCommand();
                        cmdd.Connection = connection;
                        cmdd.Transaction = transactiond;
                        cmdd.CommandTimeout = timeOut;
                        cmdd.CommandType = CommandType.Text;

                        // Collects the errors of single statements so the loop can go on after one
                        // fails; the text is only copied to strException after the loop.
                        StringBuilder sbex = new StringBuilder();
                        // Statements run in list order on one command object, each with its own
                        // try, so a failed statement is recorded and the next one still runs.
                        for (int i = 0; i < sqlTextList.Count; i++)
                        {
                            string sql = string.Empty;
                            SQLiteParameter[] pars = null;
                            try
                            {
                                // Each entry goes through LrExtend.ToObjectString before use. A
                                // result that is blank after trimming is not run and does not
                                // change the count.
                                sql = LrExtend.ToObjectString(sqlTextList[i]);
                                if (sql.Trim().Length > 0)
                                {
                                    // Parameters are cleared for each statement so that one
                                    // statement's parameters never carry over to the next.
                                    cmdd.Parameters.Clear();
                                    cmdd.CommandText = sql;
                                    // paramList is matched to sqlTextList by index. When it is
                                    // shorter, the remaining statements run with no parameters;
                                    // for example, three statements with two arrays run the third
                                    // one bare, and a null entry also means no parameters.
                                    if (i < paramList.Count)
                                    {
                                        pars = paramList[i];
                                        if (pars != null)
                                        {
                                            cmdd.Parameters.AddRange(pars);
                                        }
                                    }
                                    // The number of rows changed by this statement is used only to
                                    // decide whether to count it.
                                    int re = cmdd.ExecuteNonQuery();
                                    // The first statement that changes rows moves result from -1
                                    // straight to 1, so result is never 0 after the loop. For
                                    // example, statements changing 5, 0 and 2 rows give -1 → 1 → 1
                                    // → 2, and the method returns 2.
                                    if (re > 0)
                                    {
                                        if (result < 0)
                                        {
                                            result = 0;
                                        }
                                        result++;
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                // The failed statement and its parameters are serialized with
                                // Json.NET so the message shows exactly what was sent, including a
                                // null SQL or null parameters.
                                sbex.Append(Newtonsoft.Json.JsonConvert.SerializeObject(sql)).AppendLine().Append(Newtonsoft.Json.JsonConvert.SerializeObject(pars)).AppendLine().Append(ex.ToString()).AppendLine().Append(ex.StackTrace).AppendLine();
                            }
                        }

                        // The batch is committed when at least one statement changed rows, even if
                        // others failed and were logged in sbex. If none changed rows, everything
                        // is rolled back and the method returns -1.
                        if (isUseTrans)
                        {
                            if (result > 0)
                            {
                                transactiond.Commit();
                            }
                            else
                            {
                                transactiond.Rollback();
                            }
                        }
                        // Statement errors reach the caller only here, so strException can be
                        // non-empty even when result is positive and the batch was committed.
                        if (!string.IsNullOrEmpty(sbex.ToString()))
                        {
                            StringBuilder sb = new StringBuilder();
                            sb.Append("sql语句执行失败:").AppendLine().Append(sbex.ToString()).AppendLine();
                            strException = sb.ToString();
                        }
                    }
                    catch (Exception ex)
                    {
                        // Reached when opening, BEGIN EXCLUSIVE, creating the transaction or
                        // committing fails. The whole batch is reported as -1 and the transaction,
                        // if one was created, is rolled back.
                        result = -1;
                        if (isUseTrans)
                        {
                            if (transactiond != null)
                            {
                                try
                                {
                                    transactiond.Rollback();
                                }
                                catch
                                {
                                }
                            }
                        }
                        StringBuilder sb = new StringBuilder();
                        sb.Append("sql语句执行失败:").AppendLine().Append(Newtonsoft.Json.JsonConvert.SerializeObject(sqlTextList)).AppendLine().Append(Newtonsoft.Json.JsonConvert.SerializeObject(paramList)).AppendLine().Append(ex.ToString()).AppendLine().Append(ex.StackTrace);
                        strException = sb.ToString();
                    }
                    finally
                    {
                        if (isUseTrans)
                        {
                            if (transactiond != null)
                            {
                                try
                                {
                                    transactiond.Dispose();
                                    transactiond = null;
                                }
                                catch
                                {
                                }
                            }
                        }
                        if (connection != null)
                        {
                            try
                            {
                                connection.Close();
                                connection.Dispose();
                            }
                            catch
                            {
                            }
                        }
                        if (cmdd != null)
                        {
                            try
                            {
                                if (cmdd.Parameters != null)
                                {
                                    cmdd.Parameters.Clear();
                                }
                                cmdd.Dispose();
                                cmdd = null;
                            }
                            catch
                            {
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Covers failures outside the connection block, such as getting or acquiring the
                // lock. No statement has run at that point.
                result = -1;
                StringBuilder sb = new StringBuilder();
                sb.Append("sql语句执行失败:").AppendLine().Append(Newtonsoft.Json.JsonConvert.SerializeObject(sqlTextList)).AppendLine().Append(Newtonsoft.Json.JsonConvert.SerializeObject(paramList)).AppendLine().Append(ex.ToString()).AppendLine().Append(ex.StackTrace);
                strException = sb.ToString();
            }
            finally
            {
                try
                {
                    if (rwl != null)
                    {
                        rwl.ReleaseWriterLock();
                    }
                }
                catch
                {
                }
            }
            // The count includes only statements that changed rows; a committed batch of UPDATEs
            // that matched nothing returns -1, not 0.
            return result;
        }


        /// <summary>
        /// 执行SQL语句，返回影响的记录数
        /// </summary>
        /// <param name="sqlText">SQL语句</param>
        /// <param name="paramList">参数列表</param>
        public long ExecuteSqlWithTransactionWithParamWithTime3(string sqlText, List<SQLiteParameter[]> paramList, int timeOut, ref string strException, bool isUseTrans = true)
        {
            // Runs one SQL statement once for each parameter array in paramList, for example one
            // INSERT with 100 arrays, and counts the runs that changed rows in the same way as the
            // list method.
            long result = -1;
            System.Threading.ReaderWriterLock rwl = null;
            try
            {
                strException = string.Empty;
                if (string.IsNullOrEmpty(connectionString))
                {
                    strException = "sql语句执行失败,连接字符串为空!";
                    return result;
                }

                // Only the SQL text is checked here. A null paramList passes this check and fails
                // at the loop header, which goes to the catch below and returns -1.
                if (string.IsNullOrEmpty(sqlText))
                {
                    strException = "sql语句执行失败,语句为空!";
                    return result;
                }

                if (timeOut <= 0)
                {
                    timeOut = 3;
                }
                rwl = NetLock.GetLockSqliteDB(connectionString, -1);
                if (rwl!=null) rwl.AcquireWriterLock(-1);
                using (SQLiteConnection connection = new SQLiteConnection(connectionString))
                {
                    SQLiteTransaction transactiond = null;
                    SQLiteCommand cmdd = null;
                    try
                    {
                        if (connection.State != ConnectionState.Open)
                        {
                            connection.Open();
                        }

                        using (SQLiteCommand cmd = new SQLiteCommand(connection))
                        {
                            cmd.CommandText = "BEGIN EXCLUSIVE;";
                            cmd.ExecuteScalar();
                        }

                        if (isUseTrans)
                        {
                            transactiond = connection.BeginTransaction();
                        }

                        cmdd = new SQLiteCommand();
                        cmdd.Connection = connection;
                        cmdd.Transaction = transactiond;
                        cmdd.CommandTimeout = timeOut;
                        cmdd.CommandType = CommandType.Text;

                        StringBuilder sbex = new StringBuilder();
                        // The number of runs equals paramList.Count, so an empty list runs
                        // nothing, leaves result at -1, and rolls back the transaction when one is
                        // used.
                        for (int i = 0; i < paramList.Count; i++)
                        {
                            SQLiteParameter[] pars = null;
                            try
                            {
                                // Parameters are cleared before each run so each run binds only
                                // its own array; a null entry runs the SQL with no parameters.
                                cmdd.Parameters.Clear();
                                // The same text is set again on every pass. The command object and
                                // its connection stay the same for the whole loop.
                                cmdd.CommandText = sqlText;
                                pars = paramList[i];
                                if (pars != null)
                                {
                                    cmdd.Parameters.AddRange(pars);
                                }
                                // Each run's row count decides only whether it is counted; the
                                // counts themselves are not added up.
                                int re = cmdd.ExecuteNonQuery();
                                // Moves -1 to 1 on the first run that changes rows, then adds one
                                // for each later such run. For example, 4 arrays where runs 2 and
                                // 4 each insert a row give a return value of 2.
                                if (re > 0)
                                {
                                    if (result < 0)
                                    {
                                        result = 0;
                                    }
                                    result++;
                                }
                            }
                            catch (Exception ex)
                            {
                                sbex.Append(Newtonsoft.Json.JsonConvert.SerializeObject(sqlText)).AppendLine().Append(Newtonsoft.Json.JsonConvert.SerializeObject(pars)).AppendLine().Append(ex.ToString()).AppendLine().Append(ex.StackTrace).AppendLine();
                            }
                        }

                        // At least one run that changed rows commits every run, including ones
                        // that follow failed runs. No such run rolls the whole loop back and
                        // returns -1.
                        if (isUseTrans)
                        {
                            if (result > 0)
                            {
                                transactiond.Commit();
                            }
                            else
                            {
                                transactiond.Rollback();
                            }
                        }
                        // The errors of single runs, collected during the loop, replace the
                        // cleared strException only when there was at least one.
                        if (!string.IsNullOrEmpty(sbex.ToString()))
                        {
                            StringBuilder sb = new StringBuilder();
                            sb.Append("sql语句执行失败:").AppendLine().Append(sbex.ToString()).AppendLine();
                            strException = sb.ToString();
                        }
                    }
                    catch (Exception ex)
                    {
                        // Failures outside the loop, such as opening, BEGIN EXCLUSIVE, a null
                        // paramList or Commit, discard the count and roll back any transaction
                        // that was created.
                        result = -1;
                        if (isUseTrans)
                        {
                            if (transactiond != null)
                            {
                                try
                                {
                                    transactiond.Rollback();
                                }
                                catch
                                {
                                }
                            }
                        }
                        StringBuilder sb = new StringBuilder();
                        sb.Append("sql语句执行失败:").AppendLine().Append(Newtonsoft.Json.JsonConvert.SerializeObject(sqlText)).AppendLine().Append(Newtonsoft.Json.JsonConvert.SerializeObject(paramList)).AppendLine().Append(ex.ToString()).AppendLine().Append(ex.StackTrace);
                        strException = sb.ToString();
                    }
                    finally
                    {
                        if (isUseTrans)
                        {
                            if (transactiond != null)
                            {
                                try
                                {
                                    transactiond.Dispose();
                                    transactiond = null;
                                }
                                catch
                                {
                                }
                            }
                        }
                        if (connection != null)
                        {
                            try
                            {
                                connection.Close();
                                connection.Dispose();
                            }
                            catch
                            {
                            }
                        }
                        if (cmdd != null)
                        {
                            try
                            {
                                if (cmdd.Parameters != null)
                                {
                                    cmdd.Parameters.Clear();
                                }
                                cmdd.Dispose();
                                cmdd = null;
                            }
                            catch
                            {
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                result = -1;
                StringBuilder sb = new StringBuilder();
                sb.Append("sql语句执行失败:").AppendLine().Append(Newtonsoft.Json.JsonConvert.SerializeObject(sqlText)).AppendLine().Append(Newtonsoft.Json.JsonConvert.SerializeObject(paramList)).AppendLine().Append(ex.ToString()).AppendLine().Append(ex.StackTrace);
                strException = sb.ToString();
            }
            finally
            {
                try
                {
                    if (rwl != null)
                    {
                        rwl.ReleaseWriterLock();
                    }
                }
                catch
                {
                }
            }
            // Returned after the writer lock has been released in the finally above, on every path
            // that passed validation.
            return result;
        }
    }
}
