/*
 * Five static methods each do one unit of work against a SQLite file. Each resolves the database
 * path, enters the history lock, opens a connection, begins a transaction and runs a parameterised
 * command whose SQL text and parameter names come from GetResourceString. It then commits and
 * disposes the command, transaction and connection in reverse order through nested finally blocks.
 * Two methods insert and report whether any row was affected; three look up a row by integer id
 * and render its DateTime as a Ticks string. Exceptions raised inside the outer try are logged and
 * turned into false or null, and ReleaseHistoryLockOnExit runs on every exit from that try.
 */
using System;
using System.Data;
using System.Data.SQLite;

namespace HistoryReports
{
    internal partial class ReportBuilder
    {
        /// <summary>
        /// Inserts one row from two timestamps and two or three text values, and returns true only
        /// when the statement reports at least one affected row and the commit succeeds.
        /// </summary>
        public static bool InsertDatedRecord(DateTime firstTime, DateTime secondTime, object firstText, object optionalText, object secondText)
        {
            // The path is resolved outside the try, so an exception from GetDatabasePath reaches
            // the caller directly: it is not logged, and neither lock call runs.
            string databasePath = (string)GetDatabasePath(true);
            try
            {
                // The lock is entered inside the try so that the outer finally releases it on
                // every path, including the returns from inside the transaction block.
                EnterHistoryLock();
                SQLiteConnection connection = new SQLiteConnection((string)BuildConnectionString(databasePath));
                try
                {
                    // Affected-row count from the statement; it stays 0 if execution never
                    // completes.
                    int num = 0;
                    OpenConnection(connection);
                    SQLiteTransaction trans = (SQLiteTransaction)BeginSqliteTransaction(connection);
                    try
                    {
                        SQLiteCommand command = new SQLiteCommand(connection);
                        try
                        {
                            // The text values arrive as object and are bound to String-typed
                            // parameters; the names bound here must match the placeholders in
                            // whichever SQL text is chosen below.
                            SQLiteParameter firstTextParameter = new SQLiteParameter((string)GetResourceString(431860), DbType.String);
                            SetParameterValue(firstTextParameter, firstText);
                            AddSqliteParameter(GetSqliteParameters(command), firstTextParameter);
                            SQLiteParameter secondTextParameter = new SQLiteParameter((string)GetResourceString(432930), DbType.String);
                            SetParameterValue(secondTextParameter, secondText);
                            AddSqliteParameter(GetSqliteParameters(command), secondTextParameter);
                            // The timestamps are bound as DbType.DateTime, so their conversion to
                            // storage follows the provider's DateTime handling, not a string
                            // formatted here.
                            SQLiteParameter firstTimeParameter = new SQLiteParameter((string)GetResourceString(246126), DbType.DateTime);
                            SetParameterValue(firstTimeParameter, firstTime);
                            AddSqliteParameter(GetSqliteParameters(command), firstTimeParameter);
                            SQLiteParameter secondTimeParameter = new SQLiteParameter((string)GetResourceString(246172), DbType.DateTime);
                            SetParameterValue(secondTimeParameter, secondTime);
                            AddSqliteParameter(GetSqliteParameters(command), secondTimeParameter);
                            // The branch picks between two SQL texts. The extra parameter is added
                            // only together with the text chosen for non-empty optional text, so
                            // the other statement runs with just the four parameters bound above.
                            bool flag = !IsNullOrEmptyString(optionalText);
                            if (flag)
                            {
                                SetCommandText(command, GetResourceString(433170));
                                SQLiteParameter optionalTextParameter = new SQLiteParameter((string)GetResourceString(433424), DbType.String);
                                SetParameterValue(optionalTextParameter, optionalText);
                                AddSqliteParameter(GetSqliteParameters(command), optionalTextParameter);
                            }
                            else
                            {
                                SetCommandText(command, GetResourceString(432954));
                            }
                            // The command is disposed in the finally below before the transaction
                            // is committed; the count has already been captured here.
                            num = ExecuteNonQueryCommand(command);
                        }
                        finally
                        {
                            if (command != null)
                            {
                                DisposeObject(command);
                            }
                        }
                        // Commit happens before the count is checked, so a statement that affected
                        // no rows is still committed and the method returns false.
                        CommitTransaction(trans);
                        // For example, an insert reporting 1 row returns true; one reporting 0
                        // returns false.
                        if (num <= 0)
                        {
                            return false;
                        }
                        return true;
                    }
                    finally
                    {
                        if (trans != null)
                        {
                            DisposeObject(trans);
                        }
                    }
                }
                finally
                {
                    if (connection != null)
                    {
                        DisposeObject(connection);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure from opening the connection through the commit ends here. A false
                // result therefore does not tell the caller whether zero rows changed or an error
                // occurred.
                WriteDebugLog(ex.ToString());
                return false;
            }
            finally
            {
                ReleaseHistoryLockOnExit();
            }
        }

        /// <summary>
        /// Inserts one row from three values bound as strings and returns true when at least one
        /// row is reported affected. It follows the same lock, connection, transaction and commit
        /// sequence as InsertDatedRecord.
        /// </summary>
        public static bool InsertEntry(object first, object second, object third)
        {
            string databasePath = (string)GetDatabasePath(true);
            try
            {
                EnterHistoryLock();
                SQLiteConnection connection = new SQLiteConnection((string)BuildConnectionString(databasePath));
                try
                {
                    int num = 0;
                    OpenConnection(connection);
                    SQLiteTransaction trans = (SQLiteTransaction)BeginSqliteTransaction(connection);
                    try
                    {
                        SQLiteCommand command = new SQLiteCommand(connection);
                        try
                        {
                            // The parameters are added first and given values afterwards. This
                            // order is harmless, because all three values are set before the
                            // command executes.
                            SQLiteParameter firstParameter = new SQLiteParameter((string)GetResourceString(255932), DbType.String);
                            AddSqliteParameter(GetSqliteParameters(command), firstParameter);
                            SQLiteParameter secondParameter = new SQLiteParameter((string)GetResourceString(433446), DbType.String);
                            AddSqliteParameter(GetSqliteParameters(command), secondParameter);
                            SQLiteParameter thirdParameter = new SQLiteParameter((string)GetResourceString(433462), DbType.String);
                            AddSqliteParameter(GetSqliteParameters(command), thirdParameter);
                            // Each object argument is assigned to a String-typed parameter; no
                            // conversion happens in this method.
                            SetParameterValue(firstParameter, first);
                            SetParameterValue(secondParameter, second);
                            SetParameterValue(thirdParameter, third);
                            SetCommandText(command, GetResourceString(433476));
                            num = ExecuteNonQueryCommand(command);
                        }
                        finally
                        {
                            if (command != null)
                            {
                                DisposeObject(command);
                            }
                        }
                        CommitTransaction(trans);
                        // The commit has already run by this point, so a zero count returns false
                        // without undoing anything.
                        if (num > 0)
                        {
                            return true;
                        }
                        return false;
                    }
                    finally
                    {
                        if (trans != null)
                        {
                            DisposeObject(trans);
                        }
                    }
                }
                finally
                {
                    if (connection != null)
                    {
                        DisposeObject(connection);
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and reported as false, the same result as a statement that
                // affected no rows.
                WriteDebugLog(ex.ToString());
                return false;
            }
            finally
            {
                ReleaseHistoryLockOnExit();
            }
        }

        /// <summary>
        /// Looks up one value by id and returns its DateTime as a decimal Ticks string, or null
        /// when nothing is found or an error occurs.
        /// </summary>
        public static string GetTimestampTicks(int id)
        {
            // Stays null unless the lookup produces a value; it is also the value returned from
            // the catch path.
            string result = null;
            string databasePath = (string)GetDatabasePath(true);
            try
            {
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
                            // The same resource key supplies the id parameter name in all three
                            // lookup methods, so their SQL texts must share that placeholder.
                            SQLiteParameter parameterId = new SQLiteParameter((string)GetResourceString(230468), DbType.Int32);
                            AddSqliteParameter(GetSqliteParameters(command), parameterId);
                            SetParameterValue(parameterId, id);
                            SetCommandText(command, GetResourceString(433626));
                            object value = ExecuteScalarCommand(command);
                            // A null scalar returns null straight away. The command, transaction
                            // and connection are still disposed, and the lock is still released,
                            // by the enclosing finally blocks, but CommitTransaction is skipped on
                            // this path.
                            if (value == null)
                            {
                                return result;
                            }
                            // The scalar is converted through CheckDateTime before Ticks is taken;
                            // a value it cannot handle throws and is caught below.
                            DateTime dateTime = CheckDateTime(value);
                            // Ticks count 100-nanosecond intervals from DateTime.MinValue; for
                            // example, one second after MinValue gives 10000000, returned as
                            // "10000000".
                            long num = dateTime.Ticks;
                            result = num.ToString();
                        }
                        finally
                        {
                            if (command != null)
                            {
                                DisposeObject(command);
                            }
                        }
                        // If this commit throws, result has already been assigned, so the catch
                        // path still returns the Ticks string.
                        CommitTransaction(trans);
                    }
                    finally
                    {
                        if (trans != null)
                        {
                            DisposeObject(trans);
                        }
                    }
                }
                finally
                {
                    if (connection != null)
                    {
                        DisposeObject(connection);
                    }
                }
            }
            catch (Exception ex)
            {
                // The method falls through to return result, which is null unless the failure came
                // after the value was read.
                WriteDebugLog(ex.ToString());
            }
            finally
            {
                ReleaseHistoryLockOnExit();
            }
            return result;
        }

        /// <summary>
        /// Reads the row for an id into four strings: three text columns plus the creation time as
        /// a Ticks string. Returns null when no row matches or the read fails before any row is
        /// taken.
        /// </summary>
        public static string[] GetRecordFields(int id)
        {
            string[] result = null;
            string databasePath = (string)GetDatabasePath(true);
            try
            {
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
                            SQLiteParameter parameterId = new SQLiteParameter((string)GetResourceString(230468), DbType.Int32);
                            AddSqliteParameter(GetSqliteParameters(command), parameterId);
                            SetParameterValue(parameterId, id);
                            SetCommandText(command, GetResourceString(433716));
                            // The reader is disposed in its own finally before the command, and
                            // both are disposed before the commit.
                            SQLiteDataReader reader = (SQLiteDataReader)ExecuteSqliteReader(command);
                            try
                            {
                                // Each row read replaces result, so if the query yields several
                                // rows the last one wins; with zero rows result stays null.
                                while (ReadReader(reader))
                                {
                                    // Each text column passes through CheckString before the cast
                                    // to string.
                                    string first = (string)CheckString(GetReaderValueByName(reader, GetResourceString(16222)));
                                    string second = (string)CheckString(GetReaderValueByName(reader, GetResourceString(16186)));
                                    string third = (string)CheckString(GetReaderValueByName(reader, GetResourceString(16200)));
                                    // The time column is cast directly to DateTime. A database
                                    // NULL or another stored type throws here, and the catch
                                    // returns whatever an earlier row left in result.
                                    DateTime createTime = (DateTime)GetReaderValueByName(reader, GetResourceString(15272));
                                    // Layout: indexes 0 to 2 hold the text columns in the order
                                    // read, and index 3 holds the DateTime Ticks as a decimal
                                    // string, for example "10000000" for one second after
                                    // DateTime.MinValue.
                                    string[] fields = new string[4];
                                    fields[0] = first;
                                    fields[1] = second;
                                    fields[2] = third;
                                    long num = createTime.Ticks;
                                    fields[3] = num.ToString();
                                    result = fields;
                                }
                            }
                            finally
                            {
                                if (reader != null)
                                {
                                    DisposeObject(reader);
                                }
                            }
                        }
                        finally
                        {
                            if (command != null)
                            {
                                DisposeObject(command);
                            }
                        }
                        CommitTransaction(trans);
                    }
                    finally
                    {
                        if (trans != null)
                        {
                            DisposeObject(trans);
                        }
                    }
                }
                finally
                {
                    if (connection != null)
                    {
                        DisposeObject(connection);
                    }
                }
            }
            catch (Exception ex)
            {
                // The exception is only logged; the caller gets null or the last fully read row.
                WriteDebugLog(ex.ToString());
            }
            finally
            {
                ReleaseHistoryLockOnExit();
            }
            return result;
        }

        /// <summary>
        /// Runs a scalar check for the id first and only reads the full row when that check returns
        /// a non-empty string. Otherwise it builds the same four-element array as GetRecordFields,
        /// taking the text of the second query from the same resource key.
        /// </summary>
        public static string[] FindRecordFields(int id)
        {
            string[] result = null;
            string databasePath = (string)GetDatabasePath(true);
            try
            {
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
                            SQLiteParameter parameterId = new SQLiteParameter((string)GetResourceString(230468), DbType.Int32);
                            AddSqliteParameter(GetSqliteParameters(command), parameterId);
                            SetParameterValue(parameterId, id);
                            SetCommandText(command, GetResourceString(433848));
                            // The as-cast turns a scalar of any non-string type into null, so such
                            // a result is treated as not found.
                            string value = ExecuteScalarCommand(command) as string;
                            // Returning here skips the row query and the commit; the finally
                            // blocks still dispose the objects and release the lock.
                            if (IsNullOrEmptyString(value))
                            {
                                return result;
                            }
                            // The same command is reused with a new SQL text, so the id parameter
                            // bound above stays attached and applies to the second query as well.
                            SetCommandText(command, GetResourceString(433716));
                            SQLiteDataReader reader = (SQLiteDataReader)ExecuteSqliteReader(command);
                            try
                            {
                                while (ReadReader(reader))
                                {
                                    // The scalar's string is overwritten by the first column of
                                    // each row read, so the returned array never contains the
                                    // first query's value unless the row repeats it.
                                    value = (string)CheckString(GetReaderValueByName(reader, GetResourceString(16222)));
                                    string text = (string)CheckString(GetReaderValueByName(reader, GetResourceString(16186)));
                                    string text2 = (string)CheckString(GetReaderValueByName(reader, GetResourceString(16200)));
                                    // As in GetRecordFields, a stored value that is not a DateTime
                                    // throws here and ends in the catch below.
                                    DateTime dateTime = (DateTime)GetReaderValueByName(reader, GetResourceString(15272));
                                    string[] fields = new string[4];
                                    fields[0] = value;
                                    fields[1] = text;
                                    fields[2] = text2;
                                    fields[3] = dateTime.Ticks.ToString();
                                    result = fields;
                                }
                            }
                            finally
                            {
                                if (reader != null)
                                {
                                    DisposeObject(reader);
                                }
                            }
                        }
                        finally
                        {
                            if (command != null)
                            {
                                DisposeObject(command);
                            }
                        }
                        // Both queries run inside the one transaction opened above, and it is
                        // committed only after both have completed.
                        CommitTransaction(trans);
                    }
                    finally
                    {
                        if (trans != null)
                        {
                            DisposeObject(trans);
                        }
                    }
                }
                finally
                {
                    if (connection != null)
                    {
                        DisposeObject(connection);
                    }
                }
            }
            catch (Exception ex)
            {
                WriteDebugLog(ex.ToString());
            }
            finally
            {
                ReleaseHistoryLockOnExit();
            }
            // The result is null when the check finds nothing, when no row is read, or when an
            // error occurs before the first row is stored.
            return result;
        }
    }
}
