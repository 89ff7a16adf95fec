/*
 * Reads and writes a SQLite history database through static methods. Each method opens its own
 * connection to the path from GetDatabasePath(true), runs one parameterized command inside a
 * transaction, commits, and disposes the command, the transaction and the connection in reverse
 * order of creation. SQL text and parameter names all come from GetResourceString by numeric id,
 * and every command binds the caller's key under the name from id 431860. The two query methods
 * take no lock, while the insert and the three existence checks run between EnterHistoryLock and
 * ReleaseHistoryLockOnExit. Exceptions inside the outer try are logged with WriteDebugLog and
 * turned into an empty string or false.
 */
using System;
using System.Data;
using System.Data.SQLite;

namespace HistoryReports
{
    partial class ReportBuilder
    {
		/// <summary>
		/// Runs the statement with id 431750 with the key bound and returns its scalar result
		/// through CheckString. It returns an empty string when the scalar is null or when an
		/// exception is caught, and it does not take the history lock.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string QueryStringValue(object key)
        {
            // Starts empty so that both the null-scalar path and the exception path return an
            // empty string.
            string result = string.Empty;
            // This call sits outside the try, so an exception from GetDatabasePath reaches the
            // caller instead of being logged.
            string databasePath = (string)GetDatabasePath(true);

            try
            {
                // Building the connection string happens inside the outer try, so a failure there
                // is logged and yields the empty result.
                SQLiteConnection connection = new SQLiteConnection((string)BuildConnectionString(databasePath));
                try
                {
                    OpenConnection(connection);
                    // If anything below throws before the commit, the transaction is disposed
                    // without CommitTransaction being called.
                    SQLiteTransaction trans = (SQLiteTransaction)BeginSqliteTransaction(connection);
                    try
                    {
                        string sql = (string)GetResourceString(431750);
                        SQLiteCommand command = new SQLiteCommand(connection);
                        try
                        {
                            // The parameter is added before its value is set, which is harmless
                            // because nothing runs until ExecuteScalarCommand.
                            SQLiteParameter keyParameter = new SQLiteParameter((string)GetResourceString(431860), DbType.String);
                            AddSqliteParameter(GetSqliteParameters(command), keyParameter);
                            SetParameterValue(keyParameter, key);
                            SetCommandText(command, sql);

                            // ExecuteScalar yields the first column of the first row, or null when
                            // the statement returns no rows.
                            object value = ExecuteScalarCommand(command);
                            if (value != null)
                            {
                                // Once this assignment runs, an exception from the later commit or
                                // disposal is still logged, but the method returns this
                                // already-read string instead of an empty one.
                                result = (string)CheckString(value);
                            }
                        }
                        finally
                        {
                            // Each finally disposes only what its own block created, so failure at
                            // any step still releases everything opened before it.
                            if (command != null) DisposeObject(command);
                        }

                        CommitTransaction(trans);
                    }
                    finally
                    {
                        if (trans != null) DisposeObject(trans);
                    }
                }
                finally
                {
                    if (connection != null) DisposeObject(connection);
                }
            }
            catch (Exception ex)
            {
                // The full ToString output, including the stack trace, goes to the debug log, and
                // the caller only sees the fallback result.
                WriteDebugLog(ex.ToString());
            }
            return result;
        }
		/// <summary>
		/// Follows the same steps as QueryStringValue but runs the statement with id 431872. It
		/// reuses the key parameter name from id 431860, so both statements must use that same
		/// placeholder, and a change to one method's flow likely needs mirroring in the other.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string QueryAlternateStringValue(object key)
        {
            string result = string.Empty;
            string databasePath = (string)GetDatabasePath(true);

            try
            {
                SQLiteConnection connection = new SQLiteConnection((string)BuildConnectionString(databasePath));
                try
                {
                    OpenConnection(connection);
                    SQLiteTransaction trans = (SQLiteTransaction)BeginSqliteTransaction(connection);
                    try
                    {
                        string sql = (string)GetResourceString(431872);
                        SQLiteCommand command = new SQLiteCommand(connection);
                        try
                        {
                            SQLiteParameter keyParameter = new SQLiteParameter((string)GetResourceString(431860), DbType.String);
                            AddSqliteParameter(GetSqliteParameters(command), keyParameter);
                            SetParameterValue(keyParameter, key);
                            SetCommandText(command, sql);

                            object value = ExecuteScalarCommand(command);
                            if (value != null)
                            {
                                result = (string)CheckString(value);
                            }
                        }
                        finally
                        {
                            if (command != null) DisposeObject(command);
                        }

                        CommitTransaction(trans);
                    }
                    finally
                    {
                        if (trans != null) DisposeObject(trans);
                    }
                }
                finally
                {
                    if (connection != null) DisposeObject(connection);
                }
            }
            catch (Exception ex)
            {
                WriteDebugLog(ex.ToString());
            }
            return result;
        }
		/// <summary>
		/// Binds six parameters and runs the statement with id 432006 under the history lock. It
		/// returns true only when ExecuteNonQueryCommand reports at least one affected row and no
		/// exception reaches the catch.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool InsertRecord(int type, object name, int status, DateTime recordTime, object remark, object key)
        {
            bool result = false;
            string databasePath = (string)GetDatabasePath(true);

            try
            {
                // The lock is taken inside the try, so the finally below calls
                // ReleaseHistoryLockOnExit on every exit path, including one where
                // EnterHistoryLock itself throws.
                EnterHistoryLock();
                SQLiteConnection connection = new SQLiteConnection((string)BuildConnectionString(databasePath));
                try
                {
                    OpenConnection(connection);
                    SQLiteTransaction trans = (SQLiteTransaction)BeginSqliteTransaction(connection);

                    try
                    {
                        SQLiteCommand command = new SQLiteCommand(connection);
                        try
                        {
                            // The statement with id 432006 must reference all six names fetched
                            // here: key, name and remark as String, time as DateTime, and type and
                            // status as Int32.
                            SQLiteParameter keyParameter = new SQLiteParameter((string)GetResourceString(431860), DbType.String);
                            AddSqliteParameter(GetSqliteParameters(command), keyParameter);

                            SQLiteParameter nameParameter = new SQLiteParameter((string)GetResourceString(431980), DbType.String);
                            AddSqliteParameter(GetSqliteParameters(command), nameParameter);
                            
                            SQLiteParameter timeParameter = new SQLiteParameter((string)GetResourceString(431992), DbType.DateTime);
                            AddSqliteParameter(GetSqliteParameters(command), timeParameter);

                            SQLiteParameter typeParameter = new SQLiteParameter((string)GetResourceString(383388), DbType.Int32);
                            AddSqliteParameter(GetSqliteParameters(command), typeParameter);

                            SQLiteParameter statusParameter = new SQLiteParameter((string)GetResourceString(230506), DbType.Int32);
                            AddSqliteParameter(GetSqliteParameters(command), statusParameter);
                            
                            SQLiteParameter remarkParameter = new SQLiteParameter((string)GetResourceString(33282), DbType.String);
                            AddSqliteParameter(GetSqliteParameters(command), remarkParameter);

                            // All values are set after all six parameters are in the collection;
                            // the order of setting does not affect the bound statement.
                            SetParameterValue(keyParameter, key);
                            SetParameterValue(timeParameter, recordTime);
                            SetParameterValue(typeParameter, type);
                            SetParameterValue(statusParameter, status);
                            SetParameterValue(nameParameter, name);
                            SetParameterValue(remarkParameter, remark);

                            SetCommandText(command, GetResourceString(432006));

                            // For example, one affected row gives 1 > 0, which is true, and zero
                            // affected rows gives false.
                            result = ExecuteNonQueryCommand(command) > 0;
                        }
                        finally
                        {
                            if (command != null) DisposeObject(command);
                        }
                        
                        // If the commit throws, the catch below resets the result to false even
                        // though the command reported a row.
                        CommitTransaction(trans);
                        
                    }
                    finally
                    {
                        if (trans != null) DisposeObject(trans);
                    }
                }
                finally
                {
                    if (connection != null) DisposeObject(connection);
                }
            }

            catch (Exception ex)
            {
                WriteDebugLog(ex.ToString());
                // The explicit reset covers the case where the result was already set to true
                // before a later step failed.
                result = false;
            }
            finally
            {
                ReleaseHistoryLockOnExit();
            }
            return result;
        }
		/// <summary>
		/// Checks for rows for the key between two times by running the statement with id 432246,
		/// and returns true when ExecuteNonQueryCommand returns a positive number. It runs under
		/// the history lock and returns false on any caught exception.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool HasRecordsBetween(DateTime startTime, DateTime endTime, object key)
        {
            string databasePath = (string)GetDatabasePath(true);

            try
            {
                EnterHistoryLock();
                // A count that is never assigned stays 0, which would mean false, though an
                // exception already leaves through the catch.
                int count = 0;
                SQLiteConnection connection = new SQLiteConnection((string)BuildConnectionString(databasePath));
                try
                {
                    OpenConnection(connection);
                    SQLiteTransaction trans = (SQLiteTransaction)BeginSqliteTransaction(connection);

                    try
                    {
                        SQLiteCommand command = new SQLiteCommand(connection);
                        try
                        {
                            SQLiteParameter keyParameter = new SQLiteParameter((string)GetResourceString(431860), DbType.String);
                            AddSqliteParameter(GetSqliteParameters(command), keyParameter);
                            // The start name comes from id 432232, unlike the id 246126 used by
                            // the other two range checks, while the end name from id 246172 is
                            // shared by all three.
                            SQLiteParameter startParameter = new SQLiteParameter((string)GetResourceString(432232), DbType.DateTime);
                            AddSqliteParameter(GetSqliteParameters(command), startParameter);
                            SQLiteParameter endParameter = new SQLiteParameter((string)GetResourceString(246172), DbType.DateTime);
                            AddSqliteParameter(GetSqliteParameters(command), endParameter);

                            SetParameterValue(keyParameter, key);

                            SetParameterValue(startParameter, startTime);
                            SetParameterValue(endParameter, endTime);

                            SetCommandText(command, GetResourceString(432246));

                            // The outcome depends only on the integer returned by
                            // ExecuteNonQueryCommand for statement 432246.
                            count = ExecuteNonQueryCommand(command);

                        }
                        finally
                        {
                            if (command != null) DisposeObject(command);
                        }

                        // The commit happens before the return, and because the return sits inside
                        // the try, the transaction, the connection and the lock are all released
                        // before the caller sees the value.
                        CommitTransaction(trans);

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
                        if (trans != null) DisposeObject(trans);
                    }
                }
                finally
                {
                    if (connection != null) DisposeObject(connection);
                }

            }

            catch (Exception ex)
            {
                WriteDebugLog(ex.ToString());
                // False from an error cannot be told apart from false meaning that no records were
                // found.
                return false;
            }
            finally
            {
                ReleaseHistoryLockOnExit();
            }


        }
		/// <summary>
		/// Works like HasRecordsBetween but adds a number filter and a name filter, and runs the
		/// statement with id 432468.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool HasRecordsInRange(DateTime startTime, DateTime endTime, object key, object number, object name)
        {
            string databasePath = (string)GetDatabasePath(true);
            try
            {
                EnterHistoryLock();
                SQLiteConnection connection = new SQLiteConnection((string)BuildConnectionString(databasePath));
                try
                {
                    // Here the count lives inside the connection block, which is enough because it
                    // is read only before the transaction is disposed.
                    int count = 0;
                    OpenConnection(connection);
                    SQLiteTransaction trans = (SQLiteTransaction)BeginSqliteTransaction(connection);

                    try
                    {
                        SQLiteCommand command = new SQLiteCommand(connection);
                        try
                        {
                            SQLiteParameter keyParameter = new SQLiteParameter((string)GetResourceString(431860), DbType.String);
                            // The value is set before the parameter is added, the reverse of
                            // InsertRecord, which makes no difference because execution comes
                            // later.
                            SetParameterValue(keyParameter, key);
                            AddSqliteParameter(GetSqliteParameters(command), keyParameter);

                            SQLiteParameter numberParameter = new SQLiteParameter((string)GetResourceString(432432), DbType.Int32);
                            // The number goes through ParseInt before being bound as Int32, so any
                            // exception from that conversion is caught below and the method
                            // returns false.
                            SetParameterValue(numberParameter, ParseInt(number));
                            AddSqliteParameter(GetSqliteParameters(command), numberParameter);

                            // The name placeholder comes from id 432448, not from id 431980, which
                            // InsertRecord uses for its name parameter.
                            SQLiteParameter nameParameter = new SQLiteParameter((string)GetResourceString(432448), DbType.String);
                            SetParameterValue(nameParameter, name);
                            AddSqliteParameter(GetSqliteParameters(command), nameParameter);

                            SQLiteParameter startParameter = new SQLiteParameter((string)GetResourceString(246126), DbType.DateTime);
                            SetParameterValue(startParameter, startTime);
                            AddSqliteParameter(GetSqliteParameters(command), startParameter);

                            SQLiteParameter endParameter = new SQLiteParameter((string)GetResourceString(246172), DbType.DateTime);
                            SetParameterValue(endParameter, endTime);
                            AddSqliteParameter(GetSqliteParameters(command), endParameter);

                            SetCommandText(command, GetResourceString(432468));

                            // A positive return value from the statement with id 432468 is what
                            // makes the method return true.
                            count = ExecuteNonQueryCommand(command);
                        }
                        finally
                        {
                            if (command != null) DisposeObject(command);
                        }

                        // Commit comes before the true/false decision, so a failing commit lands
                        // in the catch and yields false even if the count was positive.
                        CommitTransaction(trans);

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
                        if (trans != null) DisposeObject(trans);
                    }
                }
                finally
                {
                    if (connection != null) DisposeObject(connection);
                }

            }

            catch (Exception ex)
            {
                WriteDebugLog(ex.ToString());
                // Any failure, from opening the connection to ParseInt, ends here as false, after
                // it has been logged.
                return false;
            }
            finally
            {
                ReleaseHistoryLockOnExit();
            }


        }
        /// <summary>
        /// Checks for rows that match the key and a string value within a time range by running the
        /// statement with id 432722, and returns true on a positive result from
        /// ExecuteNonQueryCommand. It uses the same lock, transaction and error handling as the
        /// other range checks.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool HasMatchingRecords(DateTime startTime, DateTime endTime, object key, object value)
        {
            string databasePath = (string)GetDatabasePath(true);

            try
            {
                EnterHistoryLock();
                SQLiteConnection connection = new SQLiteConnection((string)BuildConnectionString(databasePath));
                try
                {
                    int count = 0;
                    OpenConnection(connection);
                    SQLiteTransaction trans = (SQLiteTransaction)BeginSqliteTransaction(connection);

                    try
                    {
                        SQLiteCommand command = new SQLiteCommand(connection);

                        try
                        {
                            SQLiteParameter keyParameter = new SQLiteParameter((string)GetResourceString(431860), DbType.String);

                            SetParameterValue(keyParameter, key);

                            AddSqliteParameter(GetSqliteParameters(command), keyParameter);

                            // The value placeholder comes from id 432702 and is bound as String,
                            // whatever type the caller passes in.
                            SQLiteParameter valueParameter = new SQLiteParameter((string)GetResourceString(432702), DbType.String);

                            SetParameterValue(valueParameter, value);

                            AddSqliteParameter(GetSqliteParameters(command), valueParameter);

                            // The start and end names come from ids 246126 and 246172, the same
                            // pair HasRecordsInRange uses, so both statements must use those
                            // placeholders.
                            SQLiteParameter startParameter = new SQLiteParameter((string)GetResourceString(246126), DbType.DateTime);

                            SetParameterValue(startParameter, startTime);

                            AddSqliteParameter(GetSqliteParameters(command), startParameter);

                            SQLiteParameter endParameter = new SQLiteParameter((string)GetResourceString(246172), DbType.DateTime);

                            SetParameterValue(endParameter, endTime);

                            AddSqliteParameter(GetSqliteParameters(command), endParameter);

                            SetCommandText(command, GetResourceString(432722));

                            // A count of 0 or less gives false, and any positive count gives true.
                            count = ExecuteNonQueryCommand(command);
                        }
                        finally
                        {
                            if (command != null) DisposeObject(command);
                        }

                        // If the commit throws, the catch returns false and the finally blocks
                        // still dispose the transaction and connection and release the lock.
                        CommitTransaction(trans);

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
                        if (trans != null) DisposeObject(trans);
                    }
                }
                finally
                {
                    if (connection != null) DisposeObject(connection);
                }

            }

            catch (Exception ex)
            {
                // The exception text is logged and the method reports false, the same answer as
                // when no rows match.
                WriteDebugLog(ex.ToString());
                return false;
            }
            finally
            {
                ReleaseHistoryLockOnExit();
            }
        }
    }
}
