/*
 * Writes one parameterised row into a SQLite history database and reads dated rows back to list
 * the months they cover. Both methods follow the same sequence: resolve the database path, enter
 * the history lock, open a connection, begin a transaction, run one command, commit, then dispose
 * the objects in reverse order of creation. Any exception inside that sequence is written to the
 * debug log instead of reaching the caller, and the lock release runs on every path once the try
 * block has been entered.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.SQLite;
using System.Runtime.CompilerServices;

namespace HistoryReports
{
    internal partial class ReportBuilder
    {
        /// <summary>
        /// Binds a, b and c to three named parameters, runs one non-query statement inside a
        /// transaction and reports whether it changed at least one row; failures after the path
        /// lookup yield false rather than an exception.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool SaveRecord(object a, int b, object c)
        {
            // The path is resolved before the try block, so an exception thrown here reaches the
            // caller and is neither logged nor followed by a lock release.
            string text = (string)GetDatabasePath(true);
            bool result;
            try
            {
                // Entering the lock inside the try means the finally block releases it even when
                // opening the connection or beginning the transaction fails.
                EnterHistoryLock();
                SQLiteConnection sqliteConnection = new SQLiteConnection((string)BuildConnectionString(text));
                try
                {
                    // Holds the affected-row count; it stays 0 if the command never runs, which
                    // maps to a false result.
                    int num = 0;
                    OpenConnection(sqliteConnection);
                    SQLiteTransaction sqliteTransaction =
                        (SQLiteTransaction)BeginSqliteTransaction(sqliteConnection);
                    try
                    {
                        SQLiteCommand sqliteCommand = new SQLiteCommand(sqliteConnection);
                        try
                        {
                            // The parameters are declared with fixed types before their values are
                            // assigned, so b is always bound as a 32-bit integer and a and c as
                            // strings.
                            SQLiteParameter sqliteParameter = new SQLiteParameter(
                                (string)GetResourceString(255932), DbType.String);
                            AddSqliteParameter(
                                GetSqliteParameters(sqliteCommand), sqliteParameter);
                            SQLiteParameter sqliteParameter2 = new SQLiteParameter(
                                (string)GetResourceString(433930), DbType.Int32);
                            AddSqliteParameter(
                                GetSqliteParameters(sqliteCommand), sqliteParameter2);
                            SQLiteParameter sqliteParameter3 = new SQLiteParameter(
                                (string)GetResourceString(433948), DbType.String);
                            AddSqliteParameter(
                                GetSqliteParameters(sqliteCommand), sqliteParameter3);
                            SQLiteCommand sqliteCommand2 = new SQLiteCommand(
                                sqliteConnection);
                            try
                            {
                                SetParameterValue(sqliteParameter, a);
                                SetParameterValue(sqliteParameter2, (object)b);
                                SetParameterValue(sqliteParameter3, c);
                                SetCommandText(
                                    sqliteCommand, GetResourceString(433974));
                                num = ExecuteNonQueryCommand(sqliteCommand);
                            }
                            finally
                            {
                                if (sqliteCommand2 != null)
                                {
                                    DisposeObject(sqliteCommand2);
                                }
                            }
                        }
                        finally
                        {
                            if (sqliteCommand != null)
                            {
                                DisposeObject(sqliteCommand);
                            }
                        }
                        // The commit comes before the result is decided; if the commit throws,
                        // control jumps to the catch and the method returns false even though the
                        // statement reported affected rows.
                        CommitTransaction(sqliteTransaction);
                        // For example, a statement that affects two rows gives num 2 and returns
                        // true, while one that affects none gives 0 and returns false.
                        if (num > 0)
                        {
                            result = true;
                        }
                        else
                        {
                            result = false;
                        }
                    }
                    finally
                    {
                        if (sqliteTransaction != null)
                        {
                            DisposeObject(sqliteTransaction);
                        }
                    }
                }
                finally
                {
                    if (sqliteConnection != null)
                    {
                        DisposeObject(sqliteConnection);
                    }
                }
            }
            catch (Exception ex)
            {
                // The full exception text, including its stack trace, goes to the debug log, and
                // the failure is reported only through the false return.
                WriteDebugLog(ex.ToString());
                result = false;
            }
            finally
            {
                ReleaseHistoryLockOnExit();
            }
            return result;
        }

        /// <summary>
        /// Returns a string of Ticks values, each followed by a separator resource, one for every
        /// year-month found in the rows selected by a, excluding the year-month of the tick count
        /// b.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string BuildTickSequence(object a, object b)
        {
            // Starts empty, so a query with no rows, or with rows only in b's month, returns an
            // empty string.
            string text = "";
            // Holds the year-month keys already seen; seeding it with b's key below keeps that
            // month out of the result.
            ArrayList arrayList = new ArrayList();
            // b is used as a raw tick count; the DateTime constructor throws for values outside
            // its range, and because this runs before the try block such an exception reaches the
            // caller.
            DateTime dateTime = new DateTime(CheckLong(b));
            AddToArrayList(
                arrayList, ConcatThreeObjects(
                               (object)dateTime.Year,
                               GetResourceString(45788),
                               (object)dateTime.Month));
            string databasePath = (string)GetDatabasePath(true);

            try
            {
                EnterHistoryLock();
                SQLiteConnection sqliteConnection = new SQLiteConnection(
                    (string)BuildConnectionString(databasePath));
                try
                {
                    OpenConnection(sqliteConnection);
                    SQLiteTransaction sqliteTransaction =
                        (SQLiteTransaction)BeginSqliteTransaction(sqliteConnection);
                    try
                    {
                        SQLiteCommand sqliteCommand = new SQLiteCommand(sqliteConnection);
                        try
                        {
                            SQLiteParameter sqliteParameter = new SQLiteParameter(
                                (string)GetResourceString(43358), DbType.String);
                            AddSqliteParameter(GetSqliteParameters(sqliteCommand), sqliteParameter);
                            SQLiteCommand sqliteCommand2 = new SQLiteCommand(
                                sqliteConnection);
                            try
                            {
                                SetParameterValue(sqliteParameter, a);
                                SetCommandText(sqliteCommand, GetResourceString(434142));
                                SQLiteDataReader sqliteDataReader = (SQLiteDataReader)ExecuteSqliteReader(sqliteCommand);
                                try
                                {
                                    // Rows are handled in the order the reader returns them, so
                                    // for each month only the first row's ticks appear in the
                                    // result.
                                    while (ReadReader(sqliteDataReader))
                                    {
                                        DateTime dateTime2 = (DateTime)GetReaderValueByName(
                                            sqliteDataReader, GetResourceString(15272));
                                        // A row matches a stored key when its year and month
                                        // produce an equal key, whatever its day or time of day.
                                        bool flag = ArrayListContains(
                                            arrayList, ConcatThreeObjects(
                                                           (object)dateTime2.Year,
                                                           GetResourceString(45788),
                                                           (object)dateTime2.Month));
                                        // Worked example: if b lies in month 3 and the rows fall
                                        // in months 3, 4, 4 and 5 of the same year, the month-3
                                        // row is skipped, the first month-4 row and the month-5
                                        // row append their Ticks, and the second month-4 row is
                                        // skipped.
                                        if (!flag)
                                        {
                                            // Each entry is the tick count followed by the
                                            // separator, so a non-empty result ends with a
                                            // trailing separator.
                                            text = (string)ConcatThreeStrings(
                                                text, dateTime2.Ticks.ToString(),
                                                GetResourceString(40784));
                                            // Recording the key right after appending stops later
                                            // rows of the same month from adding a second entry.
                                            AddToArrayList(
                                                arrayList, ConcatThreeObjects(
                                                               (object)dateTime2.Year,
                                                               GetResourceString(45788),
                                                               (object)dateTime2.Month));
                                        }
                                    }
                                }
                                finally
                                {
                                    if (sqliteDataReader != null)
                                    {
                                        DisposeObject(sqliteDataReader);
                                    }
                                }
                            }
                            finally
                            {
                                if (sqliteCommand2 != null)
                                {
                                    DisposeObject(sqliteCommand2);
                                }
                            }
                        }
                        finally
                        {
                            if (sqliteCommand != null)
                            {
                                DisposeObject(sqliteCommand);
                            }
                        }

                        // The transaction here wraps only a read; committing ends it before the
                        // transaction and connection are disposed.
                        CommitTransaction(sqliteTransaction);
                    }
                    finally
                    {
                        if (sqliteTransaction != null)
                        {
                            DisposeObject(sqliteTransaction);
                        }
                    }
                }
                finally
                {
                    if (sqliteConnection != null)
                    {
                        DisposeObject(sqliteConnection);
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and swallowed, so the caller receives whatever ticks were
                // appended before the failure, possibly an empty string.
                WriteDebugLog(ex.ToString());
            }
            finally
            {
                ReleaseHistoryLockOnExit();
            }

            return text;
        }
    }
}
