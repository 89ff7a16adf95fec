/*
 * Reads and writes history records in a SQLite database through helper wrappers. Each method
 * resolves a database key with ResolveFlag(true), opens its own connection and transaction, and
 * binds named parameters whose names and SQL text come from GetResourceString. It then runs one
 * command and commits. LoadViewData copies result rows into the ChatAll table of a new
 * ViewDSSqlite, and the two string readers return a single scalar. TryUpdateRecord,
 * HasRecordsInRange and ExistsWithFilters turn the value returned by ExecuteCommandCount into a
 * bool. Every method except QueryStringValue and ReadTextValue runs between EnterHistoryLock and
 * ExitHistoryLock, with the exit in a finally block, and errors inside the try are logged with
 * LogError and reported as an empty string, false or a partly filled view rather than thrown.
 */
using System;
using System.Runtime.CompilerServices;

namespace App.Storage
{
    partial class HistoryReportBuilder
    {
        /// <summary>
        /// Returns a dataset whose ChatAll table holds the rows that resource query 440370 yields
        /// for the key and the normalized range. On failure the exception is logged and the view is
        /// still returned, holding only the rows added before the failure.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static SolteTro.LR.DS.ViewDSSqlite LoadViewData(DateTime start, DateTime end, object key)
        {
            // Both bounds pass through NormalizeDateTime before binding, whereas HasRecordsInRange
            // and ExistsWithFilters bind their dates exactly as given.
            start = NormalizeDateTime(start);
            end = NormalizeDateTime(end);
            SolteTro.LR.DS.ViewDSSqlite view = new SolteTro.LR.DS.ViewDSSqlite();
            // This runs before the try, so an exception from ResolveFlag reaches the caller
            // instead of being logged.
            string databaseKey = (string)ResolveFlag(true);
            try
            {
                try
                {
                    // The lock is taken inside the try whose finally releases it, so the release
                    // runs on every exit path, including a failed open or query.
                    EnterHistoryLock();
                    using (System.Data.SQLite.SQLiteConnection connection = new System.Data.SQLite.SQLiteConnection((string)ResolveConnectionString(databaseKey)))
                    {
                        OpenConnection(connection);
                        using (System.Data.SQLite.SQLiteTransaction transaction = (System.Data.SQLite.SQLiteTransaction)BeginTransactionOn(connection))
                        {
                            string query = (string)GetResourceString(440370);
                            using (System.Data.SQLite.SQLiteCommand command = new System.Data.SQLite.SQLiteCommand(connection))
                            {
                                // Parameter names come from resource strings and must match the
                                // placeholders in the query text. The three parameters are added
                                // to the command first and receive their values afterwards.
                                System.Data.SQLite.SQLiteParameter startParameter = new System.Data.SQLite.SQLiteParameter((string)GetResourceString(30882), System.Data.DbType.DateTime);
                                System.Data.SQLite.SQLiteParameter endParameter = new System.Data.SQLite.SQLiteParameter((string)GetResourceString(30906), System.Data.DbType.DateTime);
                                System.Data.SQLite.SQLiteParameter keyParameter = new System.Data.SQLite.SQLiteParameter((string)GetResourceString(30870), System.Data.DbType.String);
                                AddParameter(GetParameters(command), startParameter);
                                AddParameter(GetParameters(command), endParameter);
                                AddParameter(GetParameters(command), keyParameter);
                                SetParameterValue(startParameter, (object)start);
                                SetParameterValue(endParameter, (object)end);
                                SetParameterValue(keyParameter, key);

                                SetCommandText(command, query);
                                using (System.Data.SQLite.SQLiteDataReader reader = (System.Data.SQLite.SQLiteDataReader)ExecuteReaderOf(command))
                                {
                                    while (ReadNext(reader))
                                    {
                                        // A fresh row is created from the ChatAll table for each
                                        // reader row and is added to the table only after its
                                        // columns have been filled.
                                        System.Data.DataRow row = (System.Data.DataRow)NewDataRow(GetChatAllTable(view));

                                        // Columns are matched by name rather than position, so the
                                        // order of the reader's columns does not have to follow
                                        // the table's order.
                                        for (int column = 0; column < GetFieldCount(reader); column++)
                                        {
                                            try
                                            {
                                                string columnName = (string)GetColumnName(reader, column);
                                                // A value is copied only when both the row's current
                                                // value and the reader's value are non-null. Any
                                                // exception while reading or assigning one column is
                                                // swallowed, so that column keeps its prior value
                                                // while the remaining columns and the row are still
                                                // added.
                                                if (GetRowValue(row, columnName) != null && GetReaderValue(reader, column) != null)
                                                {
                                                    SetRowValue(row, columnName, GetReaderValue(reader, column));
                                                }
                                            }
                                            catch { }
                                        }

                                        AddRow(GetRows(GetChatAllTable(view)), row);
                                    }
                                }
                            }

                            // Commit runs after the reader and command have been disposed. If
                            // anything above throws, the using block disposes the transaction
                            // without committing it and control reaches the catch.
                            CommitTransaction(transaction);
                        }
                    }
                }
                catch (Exception ex)
                {
                    LogError(ex.ToString());
                }
            }
            finally
            {
                ExitHistoryLock();
                // This sits in the finally after the lock is released, so it applies to whatever
                // rows were loaded, including none.
                AcceptDataSetChanges(view);
            }
            return view;
        }

        /// <summary>
        /// Returns the scalar from query 440588 for the key, converted by ScalarToString. It
        /// returns an empty string when the scalar is null or any step inside the try fails, so
        /// callers cannot tell a missing value from an error. It never enters the history lock.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string QueryStringValue(object key)
        {
            string result = string.Empty;
            string databaseKey = (string)ResolveFlag(true);
            try
            {
                using (System.Data.SQLite.SQLiteConnection connection = new System.Data.SQLite.SQLiteConnection((string)ResolveConnectionString(databaseKey)))
                {
                    OpenConnection(connection);
                    using (System.Data.SQLite.SQLiteTransaction transaction = (System.Data.SQLite.SQLiteTransaction)BeginTransactionOn(connection))
                    {
                        string query = (string)GetResourceString(440588);
                        using (System.Data.SQLite.SQLiteCommand command = new System.Data.SQLite.SQLiteCommand(connection))
                        {
                            // The key parameter name resource 440698 is shared with ReadTextValue,
                            // TryUpdateRecord, HasRecordsInRange and ExistsWithFilters, so each of
                            // their queries must use that same placeholder.
                            System.Data.SQLite.SQLiteParameter keyParameter = new System.Data.SQLite.SQLiteParameter((string)GetResourceString(440698), System.Data.DbType.String);
                            AddParameter(GetParameters(command), keyParameter);
                            SetParameterValue(keyParameter, key);
                            SetCommandText(command, query);
                            object value = ExecuteScalarValue(command);
                            // Only a null reference is filtered here; any other object is handed
                            // to ScalarToString.
                            if (value != null)
                            {
                                result = (string)ScalarToString(value);
                            }
                        }
                        CommitTransaction(transaction);
                    }
                }
            }
            catch (Exception ex)
            {
                LogError(ex.ToString());
            }
            return result;
        }

        /// <summary>
        /// Uses the same connection handling, key parameter and error handling as QueryStringValue
        /// and differs only in running query 440710. It also runs without the history lock.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string ReadTextValue(object key)
        {
            string result = string.Empty;
            string databaseKey = (string)ResolveFlag(true);
            try
            {
                using (System.Data.SQLite.SQLiteConnection connection = new System.Data.SQLite.SQLiteConnection((string)ResolveConnectionString(databaseKey)))
                {
                    OpenConnection(connection);
                    using (System.Data.SQLite.SQLiteTransaction transaction = (System.Data.SQLite.SQLiteTransaction)BeginTransactionOn(connection))
                    {
                        string query = (string)GetResourceString(440710);
                        using (System.Data.SQLite.SQLiteCommand command = new System.Data.SQLite.SQLiteCommand(connection))
                        {
                            System.Data.SQLite.SQLiteParameter keyParameter = new System.Data.SQLite.SQLiteParameter((string)GetResourceString(440698), System.Data.DbType.String);
                            AddParameter(GetParameters(command), keyParameter);
                            SetParameterValue(keyParameter, key);
                            SetCommandText(command, query);
                            object value = ExecuteScalarValue(command);
                            if (value != null)
                            {
                                result = (string)ScalarToString(value);
                            }
                        }
                        CommitTransaction(transaction);
                    }
                }
            }
            catch (Exception ex)
            {
                LogError(ex.ToString());
            }
            return result;
        }

        /// <summary>
        /// Binds six values to query 440830 under the history lock and returns true only when
        /// ExecuteCommandCount returns more than zero: a result of 1 gives true and 0 gives false.
        /// Failures are logged and give false.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool TryUpdateRecord(int number, object text, int count, DateTime time, object detail, object key)
        {
            string databaseKey = (string)ResolveFlag(true);
            bool updated = false;
            try
            {
                try
                {
                    EnterHistoryLock();
                    using (System.Data.SQLite.SQLiteConnection connection = new System.Data.SQLite.SQLiteConnection((string)ResolveConnectionString(databaseKey)))
                    {
                        OpenConnection(connection);
                        using (System.Data.SQLite.SQLiteTransaction transaction = (System.Data.SQLite.SQLiteTransaction)BeginTransactionOn(connection))
                        {
                            using (System.Data.SQLite.SQLiteCommand command = new System.Data.SQLite.SQLiteCommand(connection))
                            {
                                // Parameters are added in one order here and given values in a
                                // different order below. Each value reaches the parameter object
                                // it is set on, so only the names have to match the query.
                                System.Data.SQLite.SQLiteParameter keyParameter = new System.Data.SQLite.SQLiteParameter((string)GetResourceString(440698), System.Data.DbType.String);
                                AddParameter(GetParameters(command), keyParameter);
                                System.Data.SQLite.SQLiteParameter textParameter = new System.Data.SQLite.SQLiteParameter((string)GetResourceString(440818), System.Data.DbType.String);
                                AddParameter(GetParameters(command), textParameter);
                                System.Data.SQLite.SQLiteParameter timeParameter = new System.Data.SQLite.SQLiteParameter((string)GetResourceString(393744), System.Data.DbType.DateTime);
                                AddParameter(GetParameters(command), timeParameter);
                                System.Data.SQLite.SQLiteParameter numberParameter = new System.Data.SQLite.SQLiteParameter((string)GetResourceString(358830), System.Data.DbType.Int32);
                                AddParameter(GetParameters(command), numberParameter);
                                System.Data.SQLite.SQLiteParameter countParameter = new System.Data.SQLite.SQLiteParameter((string)GetResourceString(182728), System.Data.DbType.Int32);
                                AddParameter(GetParameters(command), countParameter);
                                System.Data.SQLite.SQLiteParameter detailParameter = new System.Data.SQLite.SQLiteParameter((string)GetResourceString(20652), System.Data.DbType.String);
                                AddParameter(GetParameters(command), detailParameter);

                                SetParameterValue(keyParameter, key);
                                SetParameterValue(numberParameter, (object)number);
                                SetParameterValue(timeParameter, (object)time);
                                SetParameterValue(textParameter, text);
                                SetParameterValue(countParameter, (object)count);
                                SetParameterValue(detailParameter, detail);
                                SetCommandText(command, GetResourceString(440830));
                                // updated is set before the commit. If CommitTransaction then
                                // throws, the catch resets it to false even though the command
                                // already ran.
                                updated = ExecuteCommandCount(command) > 0;
                            }
                            CommitTransaction(transaction);
                        }
                    }
                }
                catch (Exception ex)
                {
                    LogError(ex.ToString());
                    updated = false;
                }
            }
            finally
            {
                ExitHistoryLock();
            }
            return updated;
        }

        /// <summary>
        /// Checks, under the history lock, whether the value returned for query 441070 with the key
        /// and range is positive. For example, 3 gives true and 0 gives false. Failures are logged
        /// and give false.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool HasRecordsInRange(DateTime start, DateTime end, object key)
        {
            string databaseKey = (string)ResolveFlag(true);
            try
            {
                EnterHistoryLock();
                // count stays 0 unless the command completes, so a failure before execution cannot
                // produce true.
                int count = 0;
                using (System.Data.SQLite.SQLiteConnection connection = new System.Data.SQLite.SQLiteConnection((string)ResolveConnectionString(databaseKey)))
                {
                    OpenConnection(connection);
                    using (System.Data.SQLite.SQLiteTransaction transaction = (System.Data.SQLite.SQLiteTransaction)BeginTransactionOn(connection))
                    {
                        using (System.Data.SQLite.SQLiteCommand command = new System.Data.SQLite.SQLiteCommand(connection))
                        {
                            System.Data.SQLite.SQLiteParameter keyParameter = new System.Data.SQLite.SQLiteParameter((string)GetResourceString(440698), System.Data.DbType.String);
                            AddParameter(GetParameters(command), keyParameter);
                            System.Data.SQLite.SQLiteParameter startParameter = new System.Data.SQLite.SQLiteParameter((string)GetResourceString(441056), System.Data.DbType.DateTime);
                            AddParameter(GetParameters(command), startParameter);
                            System.Data.SQLite.SQLiteParameter endParameter = new System.Data.SQLite.SQLiteParameter((string)GetResourceString(196188), System.Data.DbType.DateTime);
                            AddParameter(GetParameters(command), endParameter);
                            SetParameterValue(keyParameter, key);
                            SetParameterValue(startParameter, (object)start);
                            SetParameterValue(endParameter, (object)end);
                            SetCommandText(command, GetResourceString(441070));
                            count = ExecuteCommandCount(command);
                        }

                        // The commit comes before the return. Returning from inside the using
                        // blocks still disposes the transaction and connection, and the outer
                        // finally then releases the lock.
                        CommitTransaction(transaction);
                        if (count > 0)
                            return true;
                        else
                            return false;
                    }
                }
            }
            catch (Exception ex)
            {
                LogError(ex.ToString());
                return false;
            }
            finally
            {
                ExitHistoryLock();
            }
        }

        /// <summary>
        /// Works like HasRecordsInRange but also filters on number and text through query 441292.
        /// Its start parameter name comes from resource 196142 instead of 441056, while the end
        /// parameter shares resource 196188 with HasRecordsInRange.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool ExistsWithFilters(DateTime start, DateTime end, object key, object number, object text)
        {
            string databaseKey = (string)ResolveFlag(true);
            try
            {
                EnterHistoryLock();
                using (System.Data.SQLite.SQLiteConnection connection = new System.Data.SQLite.SQLiteConnection((string)ResolveConnectionString(databaseKey)))
                {
                    int count = 0;
                    OpenConnection(connection);
                    // The transaction is disposed by an explicit try/finally rather than a using
                    // block. The null check guards only the Dispose call.
                    System.Data.SQLite.SQLiteTransaction transaction = (System.Data.SQLite.SQLiteTransaction)BeginTransactionOn(connection);
                    try
                    {
                        using (System.Data.SQLite.SQLiteCommand command = new System.Data.SQLite.SQLiteCommand(connection))
                        {
                            System.Data.SQLite.SQLiteParameter keyParameter = new System.Data.SQLite.SQLiteParameter((string)GetResourceString(440698), System.Data.DbType.String);
                            // Here each value is set before its parameter is added to the command,
                            // the reverse of the other methods. Either order leaves the same value
                            // on the same parameter object.
                            SetParameterValue(keyParameter, key);
                            AddParameter(GetParameters(command), keyParameter);

                            System.Data.SQLite.SQLiteParameter numberParameter = new System.Data.SQLite.SQLiteParameter((string)GetResourceString(441256), System.Data.DbType.Int32);
                            // number arrives as an object and is converted by ToInt32Value to fit
                            // the Int32 parameter. If the conversion throws, the outer catch logs
                            // the exception and returns false.
                            SetParameterValue(numberParameter, (object)ToInt32Value(number));
                            AddParameter(GetParameters(command), numberParameter);

                            System.Data.SQLite.SQLiteParameter textParameter = new System.Data.SQLite.SQLiteParameter((string)GetResourceString(441272), System.Data.DbType.String);
                            SetParameterValue(textParameter, text);
                            AddParameter(GetParameters(command), textParameter);

                            System.Data.SQLite.SQLiteParameter startParameter = new System.Data.SQLite.SQLiteParameter((string)GetResourceString(196142), System.Data.DbType.DateTime);
                            SetParameterValue(startParameter, (object)start);
                            AddParameter(GetParameters(command), startParameter);

                            System.Data.SQLite.SQLiteParameter endParameter = new System.Data.SQLite.SQLiteParameter((string)GetResourceString(196188), System.Data.DbType.DateTime);
                            SetParameterValue(endParameter, (object)end);
                            AddParameter(GetParameters(command), endParameter);

                            SetCommandText(command, GetResourceString(441292));
                            count = ExecuteCommandCount(command);
                        }
                        CommitTransaction(transaction);
                        if (count > 0)
                        {
                            return true;
                        }
                        else
                        {
                            return false;
                        }
                    }
                    finally
                    {
                        // Runs both after a commit and return and after an exception, disposing
                        // the transaction before the connection's using block closes the
                        // connection.
                        if (transaction != null) transaction.Dispose();
                    }
                }
            }
            catch (Exception ex)
            {
                LogError(ex.ToString());
                return false;
            }
            finally
            {
                // Releases the lock after the inner finally and the connection disposal have run,
                // on success and after a logged failure alike.
                ExitHistoryLock();
            }
        }
    }
}
