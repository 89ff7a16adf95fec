/*
 * Runs one of two parameterized SQLite commands against the local database for a given date and a
 * pair of values, and maps the outcome to a string result. The first command runs first. If it
 * affects no rows, the second command runs with the same parameters. An affected count of exactly
 * one gives one result; any other count, or a logged exception, gives the fallback result.
 */
using System;
using System.Data;
using System.Data.SQLite;
using System.Runtime.CompilerServices;

namespace App.Import
{
    internal partial class DataAccessHelper
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string FindNameByDate(DateTime date, object values)
        {
            // A null path returns null before the access bracket is entered, so EndDatabaseAccess
            // is not called on this path.
            string path = (string)GetDatabasePath(true);
            if (path == null)
            {
                return null;
            }

            string result;
            try
            {
                // Paired with EndDatabaseAccess in the finally block, which runs on every exit
                // from the try, including the return inside it.
                BeginDatabaseAccess();
                using (SQLiteConnection connection = new SQLiteConnection((string)GetConnectionString(path)))
                {
                    connection.Open();
                    using (SQLiteCommand cmd = new SQLiteCommand(connection))
                    {
                        SQLiteParameter dateParameter = new SQLiteParameter((string)GetResourceString(387818), DbType.DateTime);
                        SQLiteParameter firstParameter = new SQLiteParameter((string)GetResourceString(1185508), DbType.Int32);
                        SQLiteParameter secondParameter = new SQLiteParameter((string)GetResourceString(1185526), DbType.Int64);
                        cmd.Parameters.Add(dateParameter);
                        cmd.Parameters.Add(firstParameter);
                        cmd.Parameters.Add(secondParameter);

                        dateParameter.Value = date;
                        // values must be an object array with at least two elements; otherwise
                        // this throws, the catch logs it, and the fallback result is returned.
                        firstParameter.Value = ((object[])values)[0];
                        secondParameter.Value = ((object[])values)[1];

                        cmd.CommandText = (string)GetResourceString(1185544);
                        // If this command affects zero rows, the second command runs with the same
                        // bound parameters.
                        int count = cmd.ExecuteNonQuery();
                        if (count == 0)
                        {
                            cmd.CommandText = (string)GetResourceString(1185776);
                            count = cmd.ExecuteNonQuery();
                        }

                        // Only a count of exactly one yields this result; for example, a count of
                        // two falls through to the fallback result at the end.
                        if (count == 1)
                        {
                            return (string)GetResourceString(9148);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The exception is logged and not rethrown, so the method still returns the
                // fallback result.
                WriteLog(string.Concat(GetResourceString(1185962), ex.ToString()));
            }
            finally
            {
                EndDatabaseAccess();
            }

            result = (string)GetResourceString(14732);
            return result;
        }
    }
}
