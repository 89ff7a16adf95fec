/*
 * Writes and reads date-keyed rows in a SQLite database. ExecuteQueryToTable uses a connection
 * supplied by the caller. It first runs a scalar count for a key, and only when that count is
 * positive does it run a second query whose rows fill a six-column table. The three ...ByDate
 * methods each open their own connection from BuildConnectionString. Each binds a date plus
 * integers taken from an object array, runs a non-query statement and, if that touches no row,
 * runs a second statement. Each holds LockHistoryEnter/LockHistoryExit around its database work
 * and sends exceptions from that work to LogDebug instead of rethrowing.
 */
using System;
using System.Data.SQLite;
using System.Runtime.CompilerServices;

namespace DataImport
{
    internal partial class ColorKindImporter
    {
        /// <summary>
        /// Returns a table with a fixed schema; the rows come from a query that runs only after a
        /// positive count check for the key.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static System.Data.DataTable ExecuteQueryToTable(object connection, object key)
        {
            // The columns are added before the try block, so even after a failure the caller gets
            // a table with the full schema and no rows.
            System.Data.DataTable table = new System.Data.DataTable();

            // Each column type is resolved from a type handle. The first two columns share one
            // handle, and the last two share another.
            AddColumn(GetColumns(table), GetResourceString(14698), GetTypeFromHandle(GetTypeHandle(16777447)));
            AddColumn(GetColumns(table), GetResourceString(170602), GetTypeFromHandle(GetTypeHandle(16777447)));
            AddColumn(GetColumns(table), GetResourceString(101948), GetTypeFromHandle(GetTypeHandle(16777230)));
            AddColumn(GetColumns(table), GetResourceString(102184), GetTypeFromHandle(GetTypeHandle(16777365)));
            AddColumn(GetColumns(table), GetResourceString(102226), GetTypeFromHandle(GetTypeHandle(16777219)));
            AddColumn(GetColumns(table), GetResourceString(102206), GetTypeFromHandle(GetTypeHandle(16777219)));

            try
            {
                // The command reuses the caller's connection, so the caller must open it and
                // dispose of it. If the argument is not a SQLiteConnection, the cast throws and
                // the catch below logs it.
                using (System.Data.SQLite.SQLiteCommand command = new System.Data.SQLite.SQLiteCommand((System.Data.SQLite.SQLiteConnection)connection))
                {
                    // The key parameter stays in the command's collection, so it is also bound
                    // when the second query runs.
                    System.Data.SQLite.SQLiteParameter keyParameter = new System.Data.SQLite.SQLiteParameter((string)GetResourceString(43358), key);

                    command.Parameters.Add(keyParameter);

                    command.CommandText = (string)GetResourceString(976832);

                    // The scalar result goes through CheckLong, and the branch tests the resulting
                    // long.
                    long count = CheckLong(command.ExecuteScalar());

                    // A count of zero or below skips the second query and returns the table with
                    // no rows. A count of 5 runs the query with 5 bound as the second parameter.
                    if (count > 0)
                    {
                        System.Data.SQLite.SQLiteParameter countParameter = new System.Data.SQLite.SQLiteParameter((string)GetResourceString(383388), (object)count);

                        command.Parameters.Add(countParameter);

                        // Reusing the same command keeps both the key and the count parameters
                        // attached to the new text.
                        command.CommandText = (string)GetResourceString(383400);

                        System.Data.SQLite.SQLiteDataReader reader = command.ExecuteReader();

                        // Load fills the predefined columns from the reader's rows.
                        table.Load(reader);
                    }
                }
            }
            catch (System.Exception ex)
            {
                // A failure is logged with its full exception text, and the method still returns
                // the table, which keeps any rows already loaded.
                LogDebug(ConcatTwo(GetResourceString(976968), ex.ToString()));
            }

            return table;
        }

        /// <summary>
        /// Returns the success string when its statements affect exactly one row and the failure
        /// string otherwise. Returns null when no path is available.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string FindValueByDate(System.DateTime date, object values)
        {
            // The path comes from BoxBool(true) cast to string. A null path returns before the try
            // block, so the lock is never entered or exited on that path.
            string path = (string)BoxBool(true);

            if (path == null)
            {
                return null;
            }

            try
            {
                try
                {
                    // The lock is taken inside the try block, so the outer finally releases it
                    // whether the work returns, fails or falls through.
                    LockHistoryEnter();

                    // Each call builds, opens and disposes of its own connection; the lock is the
                    // only state held across calls.
                    using (System.Data.SQLite.SQLiteConnection connection = new System.Data.SQLite.SQLiteConnection((string)BuildConnectionString(path)))
                    {
                        connection.Open();

                        using (System.Data.SQLite.SQLiteCommand command = new System.Data.SQLite.SQLiteCommand(connection))
                        {
                            // The parameters are created with explicit DbTypes and only get their
                            // values below, after all three are attached.
                            System.Data.SQLite.SQLiteParameter dateParameter = new System.Data.SQLite.SQLiteParameter((string)GetResourceString(61804), System.Data.DbType.DateTime);

                            System.Data.SQLite.SQLiteParameter firstParameter = new System.Data.SQLite.SQLiteParameter((string)GetResourceString(977024), System.Data.DbType.Int32);

                            System.Data.SQLite.SQLiteParameter secondParameter = new System.Data.SQLite.SQLiteParameter((string)GetResourceString(977042), System.Data.DbType.Int64);

                            command.Parameters.Add(dateParameter);

                            command.Parameters.Add(firstParameter);

                            command.Parameters.Add(secondParameter);

                            dateParameter.Value = (object)date;

                            // values must be an object[] with at least two elements; otherwise the
                            // cast or index throws, the exception is logged, and the failure
                            // string is returned.
                            firstParameter.Value = ((object[])values)[0];

                            secondParameter.Value = ((object[])values)[1];

                            command.CommandText = (string)GetResourceString(977060);

                            int affected = command.ExecuteNonQuery();

                            // When the first statement affects 0 rows, a second statement runs
                            // with the same parameters, and its row count replaces the first.
                            if (affected == 0)
                            {
                                command.CommandText = (string)GetResourceString(977292);

                                affected = command.ExecuteNonQuery();
                            }

                            // Only a count of exactly 1 counts as success. If the first statement
                            // affects 2 rows, the fallback is skipped and the failure string is
                            // returned.
                            if (affected == 1)
                            {
                                // Returning from inside the try still runs the finally block, so
                                // the lock is released.
                                return (string)GetResourceString(9148);
                            }
                        }
                    }
                }
                catch (System.Exception ex)
                {
                    LogDebug(ConcatTwo(GetResourceString(977478), ex.ToString()));
                }
            }
            finally
            {
                LockHistoryExit();
            }

            // Reached when neither statement gives a count of 1 or when an exception was logged.
            return (string)GetResourceString(14732);
        }

        /// <summary>
        /// Follows the same two-statement pattern as FindValueByDate but binds a date and three
        /// integers taken from values.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string FindNameByDate(System.DateTime date, object values)
        {
            string path = (string)BoxBool(true);

            if (path == null)
            {
                return null;
            }

            try
            {
                try
                {
                    LockHistoryEnter();

                    using (System.Data.SQLite.SQLiteConnection connection = new System.Data.SQLite.SQLiteConnection((string)BuildConnectionString(path)))
                    {
                        connection.Open();

                        using (System.Data.SQLite.SQLiteCommand command = new System.Data.SQLite.SQLiteCommand(connection))
                        {
                            System.Data.SQLite.SQLiteParameter dateParameter = new System.Data.SQLite.SQLiteParameter((string)GetResourceString(61804), System.Data.DbType.DateTime);

                            System.Data.SQLite.SQLiteParameter firstParameter = new System.Data.SQLite.SQLiteParameter((string)GetResourceString(977512), System.Data.DbType.Int32);

                            System.Data.SQLite.SQLiteParameter secondParameter = new System.Data.SQLite.SQLiteParameter((string)GetResourceString(977042), System.Data.DbType.Int64);

                            // This parameter reuses the name resource from FindValueByDate's Int32
                            // parameter, and the one above reuses its Int64 name.
                            System.Data.SQLite.SQLiteParameter thirdParameter = new System.Data.SQLite.SQLiteParameter((string)GetResourceString(977024), System.Data.DbType.Int32);

                            command.Parameters.Add(dateParameter);

                            command.Parameters.Add(firstParameter);

                            command.Parameters.Add(secondParameter);

                            command.Parameters.Add(thirdParameter);

                            dateParameter.Value = (object)date;

                            firstParameter.Value = ((object[])values)[0];

                            secondParameter.Value = ((object[])values)[1];

                            // values needs at least three elements here; with fewer, the index
                            // throws, the exception is logged, and the failure string is returned.
                            thirdParameter.Value = ((object[])values)[2];

                            command.CommandText = (string)GetResourceString(977530);

                            int affected = command.ExecuteNonQuery();

                            // A zero count from the first statement triggers the second statement,
                            // as in FindValueByDate.
                            if (affected == 0)
                            {
                                command.CommandText = (string)GetResourceString(977780);

                                affected = command.ExecuteNonQuery();
                            }

                            if (affected == 1)
                            {
                                return (string)GetResourceString(9148);
                            }
                        }
                    }
                }
                catch (System.Exception ex)
                {
                    LogDebug(ConcatTwo(GetResourceString(977998), ex.ToString()));
                }
            }
            finally
            {
                LockHistoryExit();
            }

            return (string)GetResourceString(14732);
        }

        /// <summary>
        /// Follows the same pattern as FindValueByDate, with one date and two integers, but uses
        /// its own parameter names and statement texts.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string FindCodeByDate(System.DateTime date, object values)
        {
            string path = (string)BoxBool(true);

            if (path == null)
            {
                return null;
            }

            try
            {
                try
                {
                    LockHistoryEnter();

                    using (System.Data.SQLite.SQLiteConnection connection = new System.Data.SQLite.SQLiteConnection((string)BuildConnectionString(path)))
                    {
                        connection.Open();

                        using (System.Data.SQLite.SQLiteCommand command = new System.Data.SQLite.SQLiteCommand(connection))
                        {
                            System.Data.SQLite.SQLiteParameter dateParameter = new System.Data.SQLite.SQLiteParameter((string)GetResourceString(61804), System.Data.DbType.DateTime);

                            System.Data.SQLite.SQLiteParameter firstParameter = new System.Data.SQLite.SQLiteParameter((string)GetResourceString(978040), System.Data.DbType.Int32);

                            System.Data.SQLite.SQLiteParameter secondParameter = new System.Data.SQLite.SQLiteParameter((string)GetResourceString(978058), System.Data.DbType.Int64);

                            command.Parameters.Add(dateParameter);

                            command.Parameters.Add(firstParameter);

                            command.Parameters.Add(secondParameter);

                            dateParameter.Value = (object)date;

                            // values must be an object[] with at least two elements; a wrong type
                            // or a short array ends in the logged failure path.
                            firstParameter.Value = ((object[])values)[0];

                            secondParameter.Value = ((object[])values)[1];

                            command.CommandText = (string)GetResourceString(978076);

                            int affected = command.ExecuteNonQuery();

                            // The second statement runs only when the first reports 0 affected
                            // rows.
                            if (affected == 0)
                            {
                                command.CommandText = (string)GetResourceString(978308);

                                affected = command.ExecuteNonQuery();
                            }

                            if (affected == 1)
                            {
                                return (string)GetResourceString(9148);
                            }
                        }
                    }
                }
                catch (System.Exception ex)
                {
                    // The logged message uses a prefix specific to this method, so log entries
                    // show which of the three methods failed.
                    LogDebug(ConcatTwo(GetResourceString(245954), ex.ToString()));
                }
            }
            finally
            {
                LockHistoryExit();
            }

            // Returned for any row count other than 1 and after any caught exception; the lock has
            // been released by then.
            return (string)GetResourceString(14732);
        }
    }

}
