using System;
using System.Data;
using System.Net.NetworkInformation;
using System.Windows.Forms;
using System.Data.SQLite;
using System.Management;
using System.Web;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace XX4PrjRweSMsaWEerb
{
    internal partial class HistoryReportBuilder
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string QueryFirstText(object a)
        {
            // An empty string is the answer both for a missing key and for any error, because
            // exceptions are logged and never reach the caller.
            string result = string.Empty;
            var connectionString = (string)WrapBool(true);
            try
            {
                using (var connection = new SQLiteConnection((string)DecodeConnectionString(connectionString)))
                {
                    OpenConnection(connection);
                    using (var transaction = (SQLiteTransaction)BeginTransaction2(connection))
                    {
                        var sql = (string)GetResourceText(213254);

                        using (var command = new SQLiteCommand(connection))
                        {
                            var keyParameter = new SQLiteParameter((string)GetResourceText(213364), DbType.String);
                            AddParameter(GetParameters(command), keyParameter);
                            SetParameterValue(keyParameter, a);
                            SetCommandText(command, sql);
                            var value = ExecuteScalar2(command);
                            // A null from the scalar query means no row matched, and the result
                            // stays empty. A stored NULL may come back as DBNull instead and turn
                            // into an empty string through ToString.
                            if (value != null)
                            {
                                result = value.ToString();
                            }
                        }

                        // The read runs inside a transaction that is committed at the end, and
                        // this method does not take the history lock, so it can run at the same
                        // time as a writer.
                        CommitTransaction(transaction);
                    }
                }
            }
            catch (Exception e)
            {
                WriteLog(e.ToString());
            }
            return result;
        }

        /// <summary>
        /// This has the same shape as QueryFirstText and differs only in the SQL text it loads, so
        /// both return an empty string when nothing matches or when an error occurs.
        /// </summary>
        public static string QueryLatestText(object a)
        {
            string result = string.Empty;
            var connectionString = (string)WrapBool(true);
            try
            {
                using (var connection = new SQLiteConnection((string)DecodeConnectionString(connectionString)))
                {
                    OpenConnection(connection);
                    using (var transaction = (SQLiteTransaction)BeginTransaction2(connection))
                    {
                        var sql = (string)GetResourceText(213376);

                        using (var command = new SQLiteCommand(connection))
                        {
                            var keyParameter = new SQLiteParameter((string)GetResourceText(213364), DbType.String);
                            AddParameter(GetParameters(command), keyParameter);
                            SetParameterValue(keyParameter, a);
                            SetCommandText(command, sql);
                            var value = ExecuteScalar2(command);
                            if (value != null)
                            {
                                result = value.ToString();
                            }
                        }

                        CommitTransaction(transaction);
                    }
                }
            }
            catch (Exception e)
            {
                WriteLog(e.ToString());
            }
            return result;
        }

        /// <summary>
        /// a, c and d bind to the Int32, Int32 and DateTime parameters, while b, e and g bind to
        /// string parameters. The parameter names and the SQL come from resource text, so those
        /// entries must name the same placeholders.
        /// </summary>
        public static bool UpdateRecord(int a, object b, int c, DateTime d, object e, object g)
        {
            bool result = false;
            var connectionString = (string)WrapBool(true);
            // The lock is taken inside the try, so the finally always releases it, even when
            // opening the connection or the transaction throws.
            try
            {
                EnterHistoryLock();
                using (var connection = new SQLiteConnection((string)DecodeConnectionString(connectionString)))
                {
                    OpenConnection(connection);
                    using (var transaction = (SQLiteTransaction)BeginTransaction2(connection))
                    {
                        using (var command = new SQLiteCommand(connection))
                        {
                            var parameter0 = new SQLiteParameter((string)GetResourceText(213364), DbType.String);
                            AddParameter(GetParameters(command), parameter0);
                            var parameter1 = new SQLiteParameter((string)GetResourceText(213484), DbType.String);
                            AddParameter(GetParameters(command), parameter1);
                            var parameter2 = new SQLiteParameter((string)GetResourceText(213496), DbType.DateTime);
                            AddParameter(GetParameters(command), parameter2);
                            var parameter3 = new SQLiteParameter((string)GetResourceText(213510), DbType.Int32);
                            AddParameter(GetParameters(command), parameter3);
                            var parameter4 = new SQLiteParameter((string)GetResourceText(41386), DbType.Int32);
                            AddParameter(GetParameters(command), parameter4);
                            var parameter5 = new SQLiteParameter((string)GetResourceText(41420), DbType.String);
                            AddParameter(GetParameters(command), parameter5);

                            // Only command is executed; all six parameters belong to command, and
                            // their values are set here just before it runs.
                            using (var secondCommand = new SQLiteCommand(connection))
                            {
                                SetParameterValue(parameter0, g);
                                SetParameterValue(parameter3, a);
                                SetParameterValue(parameter2, d);
                                SetParameterValue(parameter1, b);
                                SetParameterValue(parameter4, c);
                                SetParameterValue(parameter5, e);
                                // The parameters are attached before the command text is set, so
                                // the statement has to use every placeholder name that was added
                                // above.
                                SetCommandText(command, GetResourceText(213522));
                                // The result is true only when at least one row changed, so a key
                                // that matches no record gives false and is not an error.
                                result = ExecuteNonQuery2(command) > 0;
                            }
                        }

                        CommitTransaction(transaction);
                    }
                }
            }
            catch (Exception e1)
            {
                WriteLog(e1.ToString());
                // This resets the result to false, because an exception thrown after
                // ExecuteNonQuery2 (for example at commit) would otherwise leave it true even
                // though the change was rolled back.
                result = false;
            }
            finally
            {
                // This must run on every path, including the early returns inside the using
                // blocks, or every later write waits on a lock that is never released.
                ExitHistoryLock();
            }
            return result;
        }

        /// <summary>
        /// a and b are the range bounds and c is the key. Their order here differs from the SQL
        /// parameter order, so the mapping is set by name and not by position.
        /// </summary>
        public static bool HasRecordsInRange(DateTime a, DateTime b, object c)
        {
            var connectionString = (string)WrapBool(true);
            try
            {
                // Reads here run under the same lock as the writes, so a range check cannot
                // overlap an insert from another caller.
                EnterHistoryLock();
                int affected = 0;
                using (var connection = new SQLiteConnection((string)DecodeConnectionString(connectionString)))
                {
                    OpenConnection(connection);
                    using (var transaction = (SQLiteTransaction)BeginTransaction2(connection))
                    {
                        using (var command = new SQLiteCommand(connection))
                        {
                            var parameter0 = new SQLiteParameter((string)GetResourceText(213364), DbType.String);
                            AddParameter(GetParameters(command), parameter0);
                            var parameter1 = new SQLiteParameter((string)GetResourceText(213748), DbType.DateTime);
                            AddParameter(GetParameters(command), parameter1);
                            var parameter2 = new SQLiteParameter((string)GetResourceText(153820), DbType.DateTime);
                            AddParameter(GetParameters(command), parameter2);

                            using (var secondCommand = new SQLiteCommand(connection))
                            {
                                SetParameterValue(parameter0, c);
                                SetParameterValue(parameter1, a);
                                SetParameterValue(parameter2, b);
                                SetCommandText(command, GetResourceText(213762));
                                // The result is the affected-row count from a non-query, not a
                                // selected count; the method is true only when the statement
                                // changed at least one row.
                                affected = ExecuteNonQuery2(command);
                            }
                        }

                        CommitTransaction(transaction);
                        // The test comes after the commit, so any changes the statement made are
                        // kept whether the method returns true or false.
                        if (affected > 0)
                        {
                            return true;
                        }

                        return false;
                    }
                }
            }
            catch (Exception e)
            {
                // Any failure, including a lock, connection or SQL error, comes back as false, so
                // callers cannot tell an error from an empty range.
                WriteLog(e.ToString());
                return false;
            }
            finally
            {
                ExitHistoryLock();
            }
        }

        /// <summary>
        /// d goes through ConvertValue before it is bound as Int32, so a value that cannot convert
        /// throws and the method returns false with nothing written.
        /// </summary>
        public static bool InsertRecordsInRange(DateTime a, DateTime b, object c, object d, object e)
        {
            var connectionString = (string)WrapBool(true);
            try
            {
                EnterHistoryLock();
                using (var connection = new SQLiteConnection((string)DecodeConnectionString(connectionString)))
                {
                    // affected stays 0 unless the statement finishes, so any path that does not
                    // reach ExecuteNonQuery2 can only give false.
                    int affected = 0;
                    OpenConnection(connection);
                    using (var transaction = (SQLiteTransaction)BeginTransaction2(connection))
                    {
                        using (var command = new SQLiteCommand(connection))
                        {
                            // In this method each value is set before its parameter is added to
                            // the command; the order does not change the outcome, because binding
                            // uses the parameter names.
                            var parameter0 = new SQLiteParameter((string)GetResourceText(213364), DbType.String);
                            SetParameterValue(parameter0, c);
                            AddParameter(GetParameters(command), parameter0);
                            var parameter1 = new SQLiteParameter((string)GetResourceText(213948), DbType.Int32);
                            SetParameterValue(parameter1, ConvertValue(d));
                            AddParameter(GetParameters(command), parameter1);
                            var parameter2 = new SQLiteParameter((string)GetResourceText(213964), DbType.String);
                            SetParameterValue(parameter2, e);
                            AddParameter(GetParameters(command), parameter2);
                            // This start-bound name is shared with ExistsInRange, while
                            // HasRecordsInRange uses a different one. The end bound uses the same
                            // name in all three methods.
                            var parameter3 = new SQLiteParameter((string)GetResourceText(153774), DbType.DateTime);
                            SetParameterValue(parameter3, a);
                            AddParameter(GetParameters(command), parameter3);
                            var parameter4 = new SQLiteParameter((string)GetResourceText(153820), DbType.DateTime);
                            SetParameterValue(parameter4, b);
                            AddParameter(GetParameters(command), parameter4);
                            SetCommandText(command, GetResourceText(213984));
                            affected = ExecuteNonQuery2(command);
                        }

                        CommitTransaction(transaction);
                        // Inserting zero rows, for example when the statement's conditions filter
                        // out everything, gives false just as an error does.
                        if (affected > 0)
                        {
                            return true;
                        }

                        return false;
                    }
                }
            }
            catch (Exception e2)
            {
                WriteLog(e2.ToString());
                return false;
            }
            finally
            {
                ExitHistoryLock();
            }
        }

        /// <summary>
        /// c and d are strings bound under separate names, and a and b bound the range. Whether
        /// existing rows count toward the true result depends on the statement changing at least
        /// one row.
        /// </summary>
        public static bool ExistsInRange(DateTime a, DateTime b, object c, object d)
        {
            var connectionString = (string)WrapBool(true);
            try
            {
                EnterHistoryLock();
                using (var connection = new SQLiteConnection((string)DecodeConnectionString(connectionString)))
                {
                    int affected = 0;
                    OpenConnection(connection);
                    using (var transaction = (SQLiteTransaction)BeginTransaction2(connection))
                    {
                        using (var command = new SQLiteCommand(connection))
                        {
                            var parameter0 = new SQLiteParameter((string)GetResourceText(213364), DbType.String);
                            SetParameterValue(parameter0, c);
                            AddParameter(GetParameters(command), parameter0);
                            var parameter1 = new SQLiteParameter((string)GetResourceText(214218), DbType.String);
                            SetParameterValue(parameter1, d);
                            AddParameter(GetParameters(command), parameter1);
                            var parameter2 = new SQLiteParameter((string)GetResourceText(153774), DbType.DateTime);
                            SetParameterValue(parameter2, a);
                            AddParameter(GetParameters(command), parameter2);
                            var parameter3 = new SQLiteParameter((string)GetResourceText(153820), DbType.DateTime);
                            SetParameterValue(parameter3, b);
                            AddParameter(GetParameters(command), parameter3);
                            SetCommandText(command, GetResourceText(214238));
                            affected = ExecuteNonQuery2(command);
                        }

                        CommitTransaction(transaction);
                        if (affected > 0)
                        {
                            return true;
                        }

                        return false;
                    }
                }
            }
            catch (Exception e)
            {
                // The error text goes only to the log, so the return value is the single signal
                // the caller gets.
                WriteLog(e.ToString());
                return false;
            }
            finally
            {
                ExitHistoryLock();
            }
        }
    }
}
