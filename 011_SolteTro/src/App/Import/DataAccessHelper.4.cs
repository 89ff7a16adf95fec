/*
 * Moves data from text streams or caller-supplied SQL into SQLite databases found by GetDbFile and
 * GetWaitCleanHistoryDbFile, and resets one settings list. The two import methods read
 * space-separated lines, bind the fields to one prepared command and insert the whole stream
 * inside a single transaction. They return one resource message on success and another on failure.
 * The two timeout methods first run a fixed statement, then either a parameterized query or the
 * given SQL text. Once a database path has been found, each database method calls
 * EndDatabaseAccess in a finally block, so it runs on success and on exceptions.
 */
using System;
using System.Collections.Specialized;
using System.Data;
using System.Data.SQLite;
using System.IO;

namespace App.Import
{
    internal partial class DataAccessHelper
    {
        /// <summary>
        /// Runs the prepared insert once per line that has three or more fields, all in one
        /// transaction. Returns null when GetDbFile yields no path, GetResourceString(9148) after a
        /// commit, and GetResourceString(14732) after any logged exception. The argument must be a
        /// Stream; any other type fails the cast inside the try and is logged.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] public static string ImportRecordsFromStream(object stream)
        {
            string databasePath = GetDbFile(true);
            if (databasePath == null)
            {
                // No database access has begun yet, so returning here also skips
                // EndDatabaseAccess.
                return null;
            }
            try
            {
                try
                {
                    BeginDatabaseAccess();
                    using (SQLiteConnection sqliteConnection = new SQLiteConnection(GetConnectionString(databasePath)))
                    {
                        sqliteConnection.Open();
                        using (SQLiteTransaction sqliteTransaction = sqliteConnection.BeginTransaction())
                        {
                            using (SQLiteCommand sqliteCommand = new SQLiteCommand(sqliteConnection))
                            {
                                // The parameters are created once and reused. Each loop pass only
                                // overwrites their Value before executing, so the command text is
                                // set once for the whole stream.
                                SQLiteParameter firstParameter = new SQLiteParameter(GetResourceString(1206148), DbType.Int32);
                                sqliteCommand.Parameters.Add(firstParameter);
                                SQLiteParameter secondParameter = new SQLiteParameter(GetResourceString(1206170), DbType.Int32);
                                sqliteCommand.Parameters.Add(secondParameter);
                                SQLiteParameter timeParameter = new SQLiteParameter(GetResourceString(390090), DbType.DateTime);
                                sqliteCommand.Parameters.Add(timeParameter);
                                sqliteCommand.CommandText = GetResourceString(1206182);
                                // Disposing the StreamReader also closes the caller's stream, so
                                // the stream cannot be read again after this method returns.
                                using (StreamReader streamReader = new StreamReader((Stream)stream, GetFileEncoding()))
                                {
                                    char separator = ' ';
                                    string line;
                                    while ((line = streamReader.ReadLine()) != null)
                                    {
                                        // Split keeps empty entries, so two spaces in a row
                                        // produce an empty field and shift the fields that follow.
                                        // Fields after the third are ignored.
                                        string[] fields = line.Split(new char[] { separator });
                                        // Lines with fewer than three fields are skipped without
                                        // error, and so are blank lines, which split into one
                                        // empty field. For example "a b" gives two fields and is
                                        // skipped, while "a b 42" is used.
                                        if (fields.Length <= 2)
                                        {
                                            continue;
                                        }
                                        firstParameter.Value = UnescapeValue(fields[0]);
                                        secondParameter.Value = UnescapeValue(fields[1]);
                                        // The third field is a tick count, in 100-nanosecond units
                                        // from DateTime.MinValue; 10000000 becomes one second
                                        // after it. A non-numeric value throws before Commit, so
                                        // the transaction rolls back and no line from the stream
                                        // is kept.
                                        timeParameter.Value = new DateTime(Convert.ToInt64(fields[2]));
                                        sqliteCommand.ExecuteNonQuery();
                                    }
                                }
                            }
                            // Commit is reached only after every line has been inserted. Leaving
                            // the using block without it rolls everything back.
                            sqliteTransaction.Commit();
                        }
                        // Returning from inside the try still runs the outer finally, so
                        // EndDatabaseAccess is also called on success.
                        return GetResourceString(9148);
                    }
                }
                catch (Exception ex)
                {
                    // ToString includes the stack trace. Execution then falls through to the
                    // failure message below.
                    WriteLog(GetResourceString(1206336) + ex.ToString());
                }
            }
            finally
            {
                EndDatabaseAccess();
            }
            return GetResourceString(14732);
        }

        /// <summary>
        /// Works like ImportRecordsFromStream but needs six fields per line. It also runs one extra
        /// statement before opening the transaction. It returns the same null, success and failure
        /// values.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] public static string ImportEntriesFromStream(object stream)
        {
            string databasePath = GetDbFile(true);
            if(databasePath == null)
            {
                return null;
            }
            try
            {
                try
                {
                    BeginDatabaseAccess();
                    using(SQLiteConnection conn = new SQLiteConnection(GetConnectionString(databasePath)))
                    {
                        conn.Open();
                        using(var clearCmd = new SQLiteCommand(conn))
                        {
                            // This statement runs outside the transaction, before it is opened, so
                            // its effect is committed at once. That effect stays even when the
                            // import below fails and is rolled back.
                            clearCmd.CommandText = GetResourceString(390018);
                            clearCmd.ExecuteScalar();
                        }
                        using(SQLiteTransaction tran = conn.BeginTransaction())
                        {
                            using(SQLiteCommand comm = new SQLiteCommand(conn))
                            {
                                SQLiteParameter firstParameter = new SQLiteParameter(GetResourceString(20652), DbType.String);
                                comm.Parameters.Add(firstParameter);
                                SQLiteParameter secondParameter = new SQLiteParameter(GetResourceString(182690), DbType.String);
                                comm.Parameters.Add(secondParameter);
                                SQLiteParameter joinedParameter = new SQLiteParameter(GetResourceString(390072), DbType.String);
                                comm.Parameters.Add(joinedParameter);
                                SQLiteParameter timeParameter = new SQLiteParameter(GetResourceString(390090), DbType.DateTime);
                                comm.Parameters.Add(timeParameter);
                                SQLiteParameter lastParameter = new SQLiteParameter(GetResourceString(390106), DbType.Int32);
                                comm.Parameters.Add(lastParameter);
                                comm.CommandText = GetResourceString(1206360);

                                using(StreamReader rdr = new StreamReader((Stream)stream, GetFileEncoding()))
                                {
                                    char sep = ' ';
                                    string line;
                                    while((line = rdr.ReadLine()) != null)
                                    {
                                        string[] fields = line.Split(new char[] { sep });
                                        // Lines with fewer than six fields are skipped. Fields 0
                                        // to 3 go through DecodeValue, while field 5 goes through
                                        // UnescapeValue and feeds the Int32 parameter.
                                        if(fields.Length <= 5)
                                        {
                                            continue;
                                        }
                                        firstParameter.Value = DecodeValue(fields[0]);
                                        secondParameter.Value = DecodeValue(fields[1]);
                                        // Fields 2 and 3 are stored together in one parameter,
                                        // with the resource text placed between them.
                                        joinedParameter.Value = DecodeValue(fields[2]) + GetResourceString(57532) + DecodeValue(fields[3]);
                                        timeParameter.Value = new DateTime(Convert.ToInt64(fields[4]));
                                        lastParameter.Value = UnescapeValue(fields[5]);
                                        comm.ExecuteNonQuery();
                                    }
                                }
                            }
                            tran.Commit();
                        }
                        return GetResourceString(9148);
                    }
                }
                catch(Exception ex)
                {
                    // Uses a different log prefix from the other import, so the two failures can
                    // be told apart in the log.
                    WriteLog(GetResourceString(387794) + ex.ToString());
                }
            }
            finally
            {
                EndDatabaseAccess();
            }
            return GetResourceString(14732);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool TryValidateRow(object row, int index, object value)
        {
            return false;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool CanMatchFields(object first, object second, object third)
        {
            return false;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool IsEmptyValue(object value)
        {
            return false;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string[] SplitFields(object value)
        {
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void ResetConfigurationValues()
        {
            // A rules list that already exists with exactly 12 entries, the number written below,
            // is kept. A missing list, or one of any other length, is replaced.
            if (GetMaliceVisitRules(GetSettings()) != null && GetMaliceVisitRuleCount(GetMaliceVisitRules(GetSettings())) == 12)
            {
                return;
            }
            // The replacement holds 12 entries in a fixed order. Some entries repeat the same
            // resource text and some are empty strings.
            SetMaliceVisitRules(GetSettings(), new StringCollection());
            var rules = GetMaliceVisitRules(GetSettings());
            AddMaliceVisitRule(rules, GetResourceString(10860));
            AddMaliceVisitRule(rules, GetResourceString(10860));
            AddMaliceVisitRule(rules, "");
            AddMaliceVisitRule(rules, "");
            AddMaliceVisitRule(rules, GetResourceString(38702));
            AddMaliceVisitRule(rules, GetResourceString(38820));
            AddMaliceVisitRule(rules, "");
            AddMaliceVisitRule(rules, GetResourceString(38702));
            AddMaliceVisitRule(rules, GetResourceString(38820));
            AddMaliceVisitRule(rules, GetResourceString(10860));
            AddMaliceVisitRule(rules, "");
            AddMaliceVisitRule(rules, "");
            // The save call is given GetSiteIdUserSets of the same settings object, not the rules
            // list itself.
            SaveSiteIdUserSets(GetSiteIdUserSets(GetSettings()));
        }

        /// <summary>
        /// Returns true only when both values are non-empty strings, a database path is found and
        /// the query's scalar converts to a number above zero. Every other outcome returns false,
        /// including any exception. Arguments that are not strings fail the cast and are logged.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] public static bool SaveRecordWithTimeout(object firstValue, object secondValue, int timeout)
        {
            bool result = false;
            try
            {
                if (string.IsNullOrEmpty((string)firstValue))
                {
                    return result;
                }
                if (string.IsNullOrEmpty((string)secondValue))
                {
                    return result;
                }
                // CommandTimeout is in seconds, and any request under 180 is raised to 180. For
                // example, 30 becomes 180, while 600 is kept.
                if (timeout < 180)
                {
                    timeout = 180;
                }
                string databasePath = GetWaitCleanHistoryDbFile();
                if (string.IsNullOrEmpty(databasePath))
                {
                    return result;
                }
                try
                {
                    BeginDatabaseAccess();
                    using (SQLiteConnection sqliteConnection = new SQLiteConnection(GetConnectionString(databasePath)))
                    {
                        sqliteConnection.Open();
                        using (SQLiteCommand sqliteCommand = new SQLiteCommand(sqliteConnection))
                        {
                            // The fixed statement runs first on the same connection and its result
                            // is discarded. The timeout is set again for each statement.
                            sqliteCommand.CommandText = GetResourceString(1185998);
                            sqliteCommand.CommandType = CommandType.Text;
                            sqliteCommand.CommandTimeout = timeout;
                            sqliteCommand.ExecuteScalar();
                            sqliteCommand.CommandText = GetResourceString(1206570);
                            sqliteCommand.CommandType = CommandType.Text;
                            sqliteCommand.CommandTimeout = timeout;
                            // Parameters are added only after the first statement has run, so they
                            // bind only to this second query.
                            sqliteCommand.Parameters.AddWithValue(GetResourceString(1206786), firstValue);
                            sqliteCommand.Parameters.AddWithValue(GetResourceString(1206810), secondValue);
                            object scalar = sqliteCommand.ExecuteScalar();
                            // Convert.ToInt64 turns a null scalar into 0, which gives false; a
                            // result such as 3 gives true.
                            result = Convert.ToInt64(scalar) > 0L;
                        }
                    }
                }
                finally
                {
                    // Errors from EndDatabaseAccess are swallowed, so they cannot replace an
                    // earlier exception or discard a result already computed.
                    try
                    {
                        EndDatabaseAccess();
                    }
                    catch
                    {
                    }
                }
            }
            catch (Exception ex)
            {
                // Only the message is logged here, not the stack trace.
                WriteLog(GetResourceString(1206834) + ex.Message);
            }
            return result;
        }

        /// <summary>
        /// Runs the caller's SQL text after the same fixed first statement. Returns true when both
        /// finish without throwing. Returns false for empty or non-string input, a missing database
        /// path or any exception.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool RunQueryWithTimeout(object sql, int timeout)
        {
            bool result = false;
            try
            {
                if (string.IsNullOrEmpty((string)sql))
                {
                    return result;
                }
                // The same 180-second floor applies as in SaveRecordWithTimeout.
                if (timeout < 180)
                {
                    timeout = 180;
                }
                string databasePath = GetWaitCleanHistoryDbFile();
                if (string.IsNullOrEmpty(databasePath))
                {
                    return result;
                }
                try
                {
                    BeginDatabaseAccess();
                    using (SQLiteConnection sqliteConnection = new SQLiteConnection(GetConnectionString(databasePath)))
                    {
                        sqliteConnection.Open();
                        using (SQLiteCommand sqliteCommand = new SQLiteCommand(sqliteConnection))
                        {
                            sqliteCommand.CommandText = GetResourceString(1185998);
                            sqliteCommand.CommandType = CommandType.Text;
                            sqliteCommand.CommandTimeout = timeout;
                            sqliteCommand.ExecuteScalar();
                            sqliteCommand.CommandText = (string)sql;
                            sqliteCommand.CommandType = CommandType.Text;
                            sqliteCommand.CommandTimeout = timeout;
                            sqliteCommand.ExecuteNonQuery();
                            // No row count is checked, so a statement that affects no rows still
                            // yields true.
                            result = true;
                        }
                    }
                }
                finally
                {
                    try
                    {
                        EndDatabaseAccess();
                    }
                    catch
                    {
                    }
                }
            }
            catch (Exception ex)
            {
                WriteLog(GetResourceString(1206942) + ex.Message);
            }
            return result;
        }
    }
}
