using System;
using System.Data;
using System.Data.SQLite;

namespace App.Storage
{
    internal partial class HistoryReportBuilder
    {
        public static bool TryWriteRecordRange(DateTime startTime, DateTime endTime, object keyValue, object dataValue)
        {
            // The path is resolved before the lock is taken and before the try block, so an
            // exception from ResolveFlag escapes to the caller rather than being logged, and
            // ExitHistoryLock is not reached for it.
            string databasePath = (string)ResolveFlag(true);
            try
            {
                // The lock is taken inside the try block, so the finally block always calls
                // ExitHistoryLock, even when EnterHistoryLock itself throws.
                EnterHistoryLock();
                using (SQLiteConnection connection = new SQLiteConnection((string)ResolveConnectionString(databasePath)))
                {
                    int affected = 0;
                    OpenConnection(connection);
                    using (SQLiteTransaction transaction = (SQLiteTransaction)BeginTransactionOn(connection))
                    {
                        using (SQLiteCommand command = new SQLiteCommand(connection))
                        {
                            SQLiteParameter keyParameter = new SQLiteParameter((string)GetResourceString(440698), DbType.String);
                            SetParameterValue(keyParameter, keyValue);
                            AddParameter(GetParameters(command), keyParameter);

                            SQLiteParameter dataParameter = new SQLiteParameter((string)GetResourceString(441526), DbType.String);
                            SetParameterValue(dataParameter, dataValue);
                            AddParameter(GetParameters(command), dataParameter);

                            SQLiteParameter startParameter = new SQLiteParameter((string)GetResourceString(196142), DbType.DateTime);
                            SetParameterValue(startParameter, startTime);
                            AddParameter(GetParameters(command), startParameter);

                            SQLiteParameter endParameter = new SQLiteParameter((string)GetResourceString(196188), DbType.DateTime);
                            SetParameterValue(endParameter, endTime);
                            AddParameter(GetParameters(command), endParameter);

                            SetCommandText(command, GetResourceString(441546));
                            affected = ExecuteNonQueryOf(command);
                        }
                        CommitTransaction(transaction);
                        // The return value is true only when the statement reported at least one
                        // affected row; zero rows and any exception both give false.
                        return affected > 0;
                    }
                }
            }
            catch (Exception ex)
            {
                LogError(ex.ToString());
                // Every failure, including open, parameter and SQL errors, is reduced to false
                // after logging, so callers cannot tell a missing row from a database error.
                return false;
            }
            finally
            {
                ExitHistoryLock();
            }
        }

        /// <summary>
        /// Same locking and transaction pattern as TryWriteRecordRange, but the statement chosen
        /// below depends on optionalValue.
        /// </summary>
        public static bool TryUpdateRecordRange(DateTime startTime, DateTime endTime, object keyValue, object optionalValue, object extraValue)
        {
            string databasePath = (string)ResolveFlag(true);
            try
            {
                EnterHistoryLock();
                using (SQLiteConnection connection = new SQLiteConnection((string)ResolveConnectionString(databasePath)))
                {
                    int affected = 0;
                    OpenConnection(connection);
                    using (SQLiteTransaction transaction = (SQLiteTransaction)BeginTransactionOn(connection))
                    {
                        using (SQLiteCommand command = new SQLiteCommand(connection))
                        {
                            SQLiteParameter keyParameter = new SQLiteParameter((string)GetResourceString(440698), DbType.String);
                            SetParameterValue(keyParameter, keyValue);
                            AddParameter(GetParameters(command), keyParameter);

                            SQLiteParameter extraParameter = new SQLiteParameter((string)GetResourceString(441754), DbType.String);
                            SetParameterValue(extraParameter, extraValue);
                            AddParameter(GetParameters(command), extraParameter);

                            SQLiteParameter startParameter = new SQLiteParameter((string)GetResourceString(196142), DbType.DateTime);
                            SetParameterValue(startParameter, startTime);
                            AddParameter(GetParameters(command), startParameter);

                            SQLiteParameter endParameter = new SQLiteParameter((string)GetResourceString(196188), DbType.DateTime);
                            SetParameterValue(endParameter, endTime);
                            AddParameter(GetParameters(command), endParameter);

                            // The statement text depends on whether the optional value is present,
                            // so its parameter is added only on that branch; the other statement
                            // must not reference that parameter name.
                            if (!IsNullOrEmptyValue(optionalValue))
                            {
                                SetCommandText(command, GetResourceString(441994));
                                SQLiteParameter optionalParameter = new SQLiteParameter((string)GetResourceString(442248), DbType.String);
                                SetParameterValue(optionalParameter, optionalValue);
                                AddParameter(GetParameters(command), optionalParameter);
                            }
                            else
                            {
                                SetCommandText(command, GetResourceString(441778));
                            }
                            affected = ExecuteNonQueryOf(command);
                        }
                        CommitTransaction(transaction);
                        return affected > 0;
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
        /// Parameters are added first and given values afterwards; this order is allowed because
        /// values are only read when the command executes.
        /// </summary>
        public static bool TryInsertRecord(object first, object second, object third)
        {
            string databasePath = (string)ResolveFlag(true);
            try
            {
                EnterHistoryLock();
                using (SQLiteConnection connection = new SQLiteConnection((string)ResolveConnectionString(databasePath)))
                {
                    int affected = 0;
                    OpenConnection(connection);
                    using (SQLiteTransaction transaction = (SQLiteTransaction)BeginTransactionOn(connection))
                    {
                        using (SQLiteCommand command = new SQLiteCommand(connection))
                        {
                            SQLiteParameter firstParameter = new SQLiteParameter((string)GetResourceString(205948), DbType.String);
                            AddParameter(GetParameters(command), firstParameter);
                            SQLiteParameter secondParameter = new SQLiteParameter((string)GetResourceString(442270), DbType.String);
                            AddParameter(GetParameters(command), secondParameter);
                            SQLiteParameter thirdParameter = new SQLiteParameter((string)GetResourceString(442286), DbType.String);
                            AddParameter(GetParameters(command), thirdParameter);

                            SetParameterValue(firstParameter, first);
                            SetParameterValue(secondParameter, second);
                            SetParameterValue(thirdParameter, third);
                            SetCommandText(command, GetResourceString(442300));
                            affected = ExecuteNonQueryOf(command);
                        }
                        CommitTransaction(transaction);
                        return affected > 0;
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
        /// Looks up one value by id and returns its time as a tick string, or null when there is no
        /// row or any error is logged.
        /// </summary>
        public static string GetRecordValueById(int id)
        {
            string result = null;
            string databasePath = (string)ResolveFlag(true);
            try
            {
                EnterHistoryLock();
                using (SQLiteConnection connection = new SQLiteConnection((string)ResolveConnectionString(databasePath)))
                {
                    OpenConnection(connection);
                    using (SQLiteTransaction transaction = (SQLiteTransaction)BeginTransactionOn(connection))
                    {
                        using (SQLiteCommand command = new SQLiteCommand(connection))
                        {
                            SQLiteParameter idParameter = new SQLiteParameter((string)GetResourceString(182680), DbType.Int32);
                            AddParameter(GetParameters(command), idParameter);
                            SetParameterValue(idParameter, id);
                            SetCommandText(command, GetResourceString(442450));
                            object value = ExecuteScalarValue(command);
                            // A missing row yields null; the early return leaves the transaction
                            // uncommitted and disposed, which rolls back a read-only transaction
                            // at no cost.
                            if (value == null)
                            {
                                return result;
                            }
                            DateTime time = ToDateTimeValue(value);
                            // Returning Ticks as a string keeps the full 100-nanosecond precision,
                            // for example 638000000000000000, and avoids any culture-specific date
                            // format.
                            result = time.Ticks.ToString();
                        }
                        CommitTransaction(transaction);
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and swallowed, so a null result means either no row or a
                // failure.
                LogError(ex.ToString());
            }
            finally
            {
                ExitHistoryLock();
            }
            return result;
        }

        /// <summary>
        /// Returns the three text fields plus the time in ticks, as four entries, or null when
        /// nothing matches or reading fails.
        /// </summary>
        public static string[] GetRecordFieldsById(int id)
        {
            string[] result = null;
            string databasePath = (string)ResolveFlag(true);
            try
            {
                EnterHistoryLock();
                using (SQLiteConnection connection = new SQLiteConnection((string)ResolveConnectionString(databasePath)))
                {
                    OpenConnection(connection);
                    using (SQLiteTransaction transaction = (SQLiteTransaction)BeginTransactionOn(connection))
                    {
                        using (SQLiteCommand command = new SQLiteCommand(connection))
                        {
                            SQLiteParameter idParameter = new SQLiteParameter((string)GetResourceString(182680), DbType.Int32);
                            AddParameter(GetParameters(command), idParameter);
                            SetParameterValue(idParameter, id);
                            SetCommandText(command, GetResourceString(442540));
                            using (SQLiteDataReader reader = (SQLiteDataReader)ExecuteReaderOf(command))
                            {
                                // Each row overwrites the previous array, so when several rows
                                // match, only the last one read is returned; no match leaves the
                                // result null.
                                while (ReadNext(reader))
                                {
                                    string firstField = (string)ConvertToString(GetColumnValue(reader, GetResourceString(32452)));
                                    string secondField = (string)ConvertToString(GetColumnValue(reader, GetResourceString(33198)));
                                    string thirdField = (string)ConvertToString(GetColumnValue(reader, GetResourceString(34368)));
                                    // This direct cast throws if the column holds NULL or a
                                    // non-DateTime value; the catch below then logs it and the
                                    // method returns whatever was set from earlier rows, or null.
                                    DateTime time = (DateTime)GetColumnValue(reader, GetResourceString(15272));
                                    string[] fields = new string[4];
                                    fields[0] = firstField;
                                    fields[1] = secondField;
                                    fields[2] = thirdField;
                                    // Ticks are written as a decimal string, for example
                                    // 638000000000000000, so callers rebuild the time with new
                                    // DateTime(long.Parse(fields[3])).
                                    fields[3] = time.Ticks.ToString();
                                    result = fields;
                                }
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
            finally
            {
                ExitHistoryLock();
            }
            return result;
        }
    }
}
