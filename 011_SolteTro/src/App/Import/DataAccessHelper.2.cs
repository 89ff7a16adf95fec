/*
 * Four static methods each write one dated record into the SQLite database found by
 * GetDatabasePath. They differ only in the parameter names, statement texts and log prefixes they
 * take from GetResourceString. Each gets the path, calls BeginDatabaseAccess and opens a fresh
 * connection. It then binds the date and the entries of the object array, runs a first statement
 * and, if that changed no rows, runs a second statement with the same bound values. Exactly one
 * affected row yields resource string 9148; any other count, or any exception (logged through
 * WriteLog), yields resource string 14732.
 */
using System;
using System.Data;
using System.Data.SQLite;

namespace App.Import
{
    internal partial class DataAccessHelper
    {
        /// <summary>
        /// Expects b to be an object array with at least two entries: index 0 is bound to the Int16
        /// parameter, index 1 to the string parameter, and a to the date parameter. Returns null
        /// without touching the database when no path is available.
        /// </summary>
        public static string QueryPrimaryText(DateTime a, object b)
        {
            // A null path ends the call before BeginDatabaseAccess is reached, so no matching
            // EndDatabaseAccess is needed on this path.
            string databasePath = GetDatabasePath(true);
            if ((databasePath == null))
            {
                return null;
            }

            string result;
            try
            {
                // Called inside the try so that the EndDatabaseAccess in the finally block runs
                // even if this call or anything after it throws.
                BeginDatabaseAccess();
                // A new connection is built for each call and disposed in the inner finally, so
                // the four methods share no open connection.
                SQLiteConnection connection = new SQLiteConnection(BuildConnectionString(databasePath));
                try
                {
                    connection.Open();
                    using (SQLiteCommand command = new SQLiteCommand(connection))
                    {
                        // The parameters are added once and kept for both statements below; only
                        // CommandText changes, so both statement texts must use these same
                        // parameter names.
                        SQLiteParameter dateParameter = new SQLiteParameter(GetResourceString(387818), DbType.DateTime);
                        SQLiteParameter numberParameter = new SQLiteParameter(GetResourceString(1184038), DbType.Int16);
                        SQLiteParameter textParameter = new SQLiteParameter(GetResourceString(1184056), DbType.String);
                        command.Parameters.Add(dateParameter);
                        command.Parameters.Add(numberParameter);
                        command.Parameters.Add(textParameter);
                        // If b is not an object array or has fewer than two entries, this throws.
                        // The outer catch logs it and the method returns resource string 14732.
                        object[] values = (object[])b;
                        dateParameter.Value = a;
                        numberParameter.Value = values[0];
                        textParameter.Value = values[1];

                        // The second statement is a fallback that runs only when this one affected
                        // zero rows. If this reports 0 and the fallback reports 1, the result is
                        // 9148. If this reports 2, no fallback runs and the result is 14732.
                        command.CommandText = GetResourceString(1184074);
                        int affectedRows = command.ExecuteNonQuery();
                        if ((affectedRows == 0))
                        {
                            command.CommandText = GetResourceString(1184306);
                            affectedRows = command.ExecuteNonQuery();
                        }
                        if ((affectedRows == 1))
                        {
                            // Returning here still runs both finally blocks, disposing the
                            // connection and then calling EndDatabaseAccess.
                            return GetResourceString(9148);
                        }
                    }
                }
                finally
                {
                    if ((connection != null)) connection.Dispose();
                }
            }
            catch (Exception ex)
            {
                // The exception is not rethrown, so callers get the same 14732 result as for an
                // unexpected row count and cannot tell the two apart.
                WriteLog(GetResourceString(1184492) + ex.ToString());
            }
            finally
            {
                EndDatabaseAccess();
            }
            // Reached for any affected-row count other than one on the last statement run, and
            // after any caught exception.
            result = GetResourceString(14732);
            return result;
        }

        /// <summary>
        /// Same flow as QueryPrimaryText, but b must hold at least three entries: indexes 0 and 2
        /// are bound as Int16 values and index 1 as a string.
        /// </summary>
        public static string QuerySecondaryText(DateTime a, object b)
        {
            string databasePath = GetDatabasePath(true);
            if ((databasePath == null))
            {
                return null;
            }

            try
            {
                BeginDatabaseAccess();
                SQLiteConnection connection = new SQLiteConnection(BuildConnectionString(databasePath));
                try
                {
                    connection.Open();
                    using (SQLiteCommand command = new SQLiteCommand(connection))
                    {
                        SQLiteParameter dateParameter = new SQLiteParameter(GetResourceString(387818), DbType.DateTime);
                        SQLiteParameter numberParameter = new SQLiteParameter(GetResourceString(1184526), DbType.Int16);
                        SQLiteParameter textParameter = new SQLiteParameter(GetResourceString(1184056), DbType.String);
                        // This takes the parameter name from resource 1184038, which
                        // QueryPrimaryText binds to values[0], while here it receives values[2].
                        SQLiteParameter secondNumberParameter = new SQLiteParameter(GetResourceString(1184038), DbType.Int16);
                        command.Parameters.Add(dateParameter);
                        command.Parameters.Add(numberParameter);
                        command.Parameters.Add(textParameter);
                        command.Parameters.Add(secondNumberParameter);
                        object[] values = (object[])b;
                        dateParameter.Value = a;
                        numberParameter.Value = values[0];
                        textParameter.Value = values[1];
                        // A b with only two entries throws here instead of above, and the method
                        // ends with resource string 14732 through the catch.
                        secondNumberParameter.Value = values[2];

                        // Success is judged on whichever statement ran last: this one if it
                        // changed rows, otherwise the fallback, and only a count of exactly one
                        // returns 9148.
                        command.CommandText = GetResourceString(1184544);
                        int affectedRows = command.ExecuteNonQuery();
                        if ((affectedRows == 0))
                        {
                            command.CommandText = GetResourceString(1184794);
                            affectedRows = command.ExecuteNonQuery();
                        }
                        if ((affectedRows == 1))
                        {
                            return GetResourceString(9148);
                        }
                    }
                }
                finally
                {
                    if ((connection != null)) connection.Dispose();
                }
            }
            catch (Exception ex)
            {
                // The log prefix differs from the other methods, so each method's failure can be
                // told apart in the log.
                WriteLog(GetResourceString(1185012) + ex.ToString());
            }
            finally
            {
                EndDatabaseAccess();
            }
            string result;
            result = GetResourceString(14732);
            return result;
        }

        /// <summary>
        /// Same three-parameter pattern as QueryPrimaryText. Only the date parameter name (resource
        /// 387818) is shared; the number and text parameter names come from different resources.
        /// </summary>
        public static string QueryTertiaryText(DateTime a, object b)
        {
            string databasePath = GetDatabasePath(true);
            if ((databasePath == null))
            {
                return null;
            }

            string result;
            try
            {
                BeginDatabaseAccess();
                SQLiteConnection connection = new SQLiteConnection(BuildConnectionString(databasePath));
                try
                {
                    connection.Open();
                    using (SQLiteCommand command = new SQLiteCommand(connection))
                    {
                        SQLiteParameter dateParameter = new SQLiteParameter(GetResourceString(387818), DbType.DateTime);
                        SQLiteParameter numberParameter = new SQLiteParameter(GetResourceString(1185054), DbType.Int16);
                        SQLiteParameter textParameter = new SQLiteParameter(GetResourceString(1185072), DbType.String);
                        command.Parameters.Add(dateParameter);
                        command.Parameters.Add(numberParameter);
                        command.Parameters.Add(textParameter);
                        object[] values = (object[])b;
                        dateParameter.Value = a;
                        numberParameter.Value = values[0];
                        // Entries of b beyond index 1 are ignored; fewer than two entries throw
                        // and end in the logged 14732 result.
                        textParameter.Value = values[1];

                        command.CommandText = GetResourceString(1185090);
                        int affectedRows = command.ExecuteNonQuery();
                        if ((affectedRows == 0))
                        {
                            // Runs with the same bound date, number and text values as the first
                            // statement, because only CommandText is replaced.
                            command.CommandText = GetResourceString(1185322);
                            affectedRows = command.ExecuteNonQuery();
                        }
                        if ((affectedRows == 1))
                        {
                            return GetResourceString(9148);
                        }
                    }
                }
                finally
                {
                    if ((connection != null)) connection.Dispose();
                }
            }
            catch (Exception ex)
            {
                WriteLog(GetResourceString(195970) + ex.ToString());
            }
            finally
            {
                EndDatabaseAccess();
            }
            result = GetResourceString(14732);
            return result;
        }

        /// <summary>
        /// Same three-parameter pattern again, with its own parameter names, statement texts and
        /// log prefix taken from resources.
        /// </summary>
        public static string QueryQuaternaryText(DateTime a, object b)
        {
            string databasePath = GetDatabasePath(true);
            if ((databasePath == null))
            {
                return null;
            }

            string result;
            try
            {
                BeginDatabaseAccess();
                SQLiteConnection connection = new SQLiteConnection(BuildConnectionString(databasePath));
                try
                {
                    connection.Open();
                    using (SQLiteCommand command = new SQLiteCommand(connection))
                    {
                        SQLiteParameter dateParameter = new SQLiteParameter(GetResourceString(387818), DbType.DateTime);
                        SQLiteParameter numberParameter = new SQLiteParameter(GetResourceString(387842), DbType.Int16);
                        SQLiteParameter textParameter = new SQLiteParameter(GetResourceString(387860), DbType.String);
                        command.Parameters.Add(dateParameter);
                        command.Parameters.Add(numberParameter);
                        command.Parameters.Add(textParameter);
                        object[] values = (object[])b;
                        dateParameter.Value = a;
                        numberParameter.Value = values[0];
                        // As in the other methods, values are assigned after the parameters are
                        // added; both are on the same objects, so the order does not change what
                        // is bound.
                        textParameter.Value = values[1];

                        command.CommandText = GetResourceString(387878);
                        int affectedRows = command.ExecuteNonQuery();
                        if ((affectedRows == 0))
                        {
                            // The fallback runs only on a zero count. A first statement affecting
                            // more than one row skips it and leads to 14732.
                            command.CommandText = GetResourceString(388110);
                            affectedRows = command.ExecuteNonQuery();
                        }
                        if ((affectedRows == 1))
                        {
                            return GetResourceString(9148);
                        }
                    }
                }
                finally
                {
                    if ((connection != null)) connection.Dispose();
                }
            }
            catch (Exception ex)
            {
                WriteLog(GetResourceString(388296) + ex.ToString());
            }
            finally
            {
                // Runs after the connection has been disposed by the inner finally, so
                // EndDatabaseAccess is always the last database step of the call.
                EndDatabaseAccess();
            }
            result = GetResourceString(14732);
            return result;
        }
    }
}
