/*
 * Runs short statements against an SQLite history database and collects small helpers that pass
 * calls on to resources, shared public data, date conversion and the file system. Each database
 * method follows one shape. It raises the timeout to at least 180, resolves the database file and
 * returns false if that is empty, calls EnterDbLock, opens a new connection, runs the fixed
 * statement 1185998 and then a second statement. A failure is rethrown to an outer handler that
 * reports it through ShowErrorMessage. CloseDbConnection runs in a finally block and any error it
 * raises is ignored.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using SolteTro.LR;

namespace App.Import
{
    internal partial class DataAccessHelper
    {
        public DataAccessHelper()
        {
        }

        /// <summary>
        /// Sets IsFlagged to false once, before any static member of this class is first used.
        /// </summary>
        static DataAccessHelper()
        {
            IsFlagged = false;
        }

        /// <summary>
        /// Returns true straight away for DateTime.MinValue without opening the database. Otherwise
        /// it runs statement 1208416 with the date bound as a parameter and returns true when the
        /// result is zero or more. It returns false when there is no database file or when an
        /// exception is reported.
        /// </summary>
        public static bool HasRecordSince(DateTime a, int b)
        {
            bool flag = false;
            try
            {
                // A MinValue date short-circuits to true, so callers that pass an unset date never
                // reach the database.
                if (AreDateTimesEqual(a, DateTime.MinValue))
                {
                    return true;
                }
                // The timeout has a floor of 180: b = 30 becomes 180, while b = 600 stays 600. The
                // same value is used for both statements.
                if (b < 180)
                {
                    b = 180;
                }
                // An empty or null file path means there is no database to query. The method
                // returns false without locking or connecting.
                string text = (string)GetWaitCleanHistoryDbFile();
                if (IsNullOrEmpty(text))
                {
                    return flag;
                }
                try
                {
                    // The lock is taken before the connection is created. CloseDbConnection in the
                    // finally block below runs even if EnterDbLock itself throws.
                    EnterDbLock();
                    SQLiteConnection sqliteConnection = new SQLiteConnection((string)GetConnectionString(text));
                    try
                    {
                        OpenConnection(sqliteConnection);
                        SQLiteCommand sqliteCommand = new SQLiteCommand(sqliteConnection);
                        try
                        {
                            // The preamble statement runs on the same connection before the real
                            // query, and its result is not checked. If it throws, the query is
                            // skipped and the error is reported.
                            sqliteCommand.CommandText = (string)GetResourceString(1185998);
                            SetCommandType(sqliteCommand, CommandType.Text);
                            SetCommandTimeout(sqliteCommand, b);
                            ExecuteCommand(sqliteCommand);
                            // The command object is reused: its text, type and timeout are set
                            // again before the second statement runs.
                            sqliteCommand.CommandText = (string)GetResourceString(1208416);
                            SetCommandType(sqliteCommand, CommandType.Text);
                            SetCommandTimeout(sqliteCommand, b);
                            AddParameterWithValue(sqliteCommand.Parameters, GetResourceString(390090), a);
                            // Only a negative result leaves flag false. Zero counts as success, so
                            // a result of 0 returns true.
                            if (ExecuteCommandWithResult(sqliteCommand) >= 0)
                            {
                                flag = true;
                            }
                        }
                        finally
                        {
                            if (sqliteCommand != null)
                            {
                                sqliteCommand.Dispose();
                            }
                        }
                    }
                    finally
                    {
                        if (sqliteConnection != null)
                        {
                            sqliteConnection.Dispose();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Rethrowing sends every inner failure, including connection and command
                    // errors, to the outer catch that shows the message. The finally block below
                    // still runs first.
                    throw ex;
                }
                finally
                {
                    // Errors from CloseDbConnection are swallowed so that they cannot replace the
                    // result or the original exception.
                    try
                    {
                        CloseDbConnection();
                    }
                    catch
                    {
                    }
                }
            }
            catch (Exception ex2)
            {
                // The message is resource text 1208510 followed by GetErrorText of the exception.
                // After it is shown, flag is returned, and flag is still false unless the
                // statement had already finished.
                ShowErrorMessage((string)GetResourceString(1208510) + GetErrorText(ex2));
            }
            return flag;
        }

        /// <summary>
        /// Follows the same steps as HasRecordSince but runs statement 1208610 with parameter name
        /// 387374, and reports errors with text 1208724. A MinValue date still returns true without
        /// a query.
        /// </summary>
        public static bool HasRecordSinceChecked(DateTime a, int b)
        {
            bool flag = false;
            try
            {
                if (AreDateTimesEqual(a, DateTime.MinValue))
                {
                    return true;
                }
                // Same 180 floor: a caller passing 0 gets a 180 timeout.
                if (b < 180)
                {
                    b = 180;
                }
                string text = (string)GetWaitCleanHistoryDbFile();
                if (IsNullOrEmpty(text))
                {
                    return flag;
                }
                try
                {
                    EnterDbLock();
                    SQLiteConnection sqliteConnection = new SQLiteConnection((string)GetConnectionString(text));
                    try
                    {
                        OpenConnection(sqliteConnection);
                        SQLiteCommand sqliteCommand = new SQLiteCommand(sqliteConnection);
                        try
                        {
                            sqliteCommand.CommandText = (string)GetResourceString(1185998);
                            SetCommandType(sqliteCommand, CommandType.Text);
                            SetCommandTimeout(sqliteCommand, b);
                            ExecuteCommand(sqliteCommand);
                            sqliteCommand.CommandText = (string)GetResourceString(1208610);
                            SetCommandType(sqliteCommand, CommandType.Text);
                            SetCommandTimeout(sqliteCommand, b);
                            AddParameterWithValue(sqliteCommand.Parameters, GetResourceString(387374), a);
                            // A result of zero or more sets true. A negative result leaves false.
                            if (ExecuteCommandWithResult(sqliteCommand) >= 0)
                            {
                                flag = true;
                            }
                        }
                        finally
                        {
                            if (sqliteCommand != null)
                            {
                                sqliteCommand.Dispose();
                            }
                        }
                    }
                    finally
                    {
                        if (sqliteConnection != null)
                        {
                            sqliteConnection.Dispose();
                        }
                    }
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    try
                    {
                        CloseDbConnection();
                    }
                    catch
                    {
                    }
                }
            }
            catch (Exception ex2)
            {
                ShowErrorMessage((string)GetResourceString(1208724) + GetErrorText(ex2));
            }
            return flag;
        }

        /// <summary>
        /// Returns false at once if any of a, b or c is null or empty, before the database is
        /// touched. Otherwise it builds statement 1208840 by inserting the escaped values as text,
        /// not as bound parameters, and returns true when the result is zero or more.
        /// </summary>
        public static bool HasMatchingRecord(object a, object b, object c, int d)
        {
            bool flag = false;
            try
            {
                if (IsNullOrEmpty(a))
                {
                    return flag;
                }
                if (IsNullOrEmpty(b))
                {
                    return flag;
                }
                if (IsNullOrEmpty(c))
                {
                    return flag;
                }
                // Timeout floor of 180, as in the other database methods.
                if (d < 180)
                {
                    d = 180;
                }
                string text = (string)GetWaitCleanHistoryDbFile();
                if (IsNullOrEmpty(text))
                {
                    return flag;
                }
                try
                {
                    EnterDbLock();
                    SQLiteConnection sqliteConnection = new SQLiteConnection((string)GetConnectionString(text));
                    try
                    {
                        OpenConnection(sqliteConnection);
                        SQLiteCommand sqliteCommand = new SQLiteCommand(sqliteConnection);
                        try
                        {
                            sqliteCommand.CommandText = (string)GetResourceString(1185998);
                            SetCommandType(sqliteCommand, CommandType.Text);
                            SetCommandTimeout(sqliteCommand, d);
                            ExecuteCommand(sqliteCommand);
                            // The values are passed to FormatText in the order a, c, b, so the
                            // template's placeholders must follow that order. Each value is
                            // escaped first so that a quote inside it cannot end the SQL string
                            // literal early.
                            sqliteCommand.CommandText = (string)FormatText(GetResourceString(1208840), EscapeSqlText(a), EscapeSqlText(c), EscapeSqlText(b));
                            SetCommandType(sqliteCommand, CommandType.Text);
                            SetCommandTimeout(sqliteCommand, d);
                            // No parameters are added here, because all values are already part of
                            // the command text.
                            if (ExecuteCommandWithResult(sqliteCommand) >= 0)
                            {
                                flag = true;
                            }
                        }
                        finally
                        {
                            if (sqliteCommand != null)
                            {
                                sqliteCommand.Dispose();
                            }
                        }
                    }
                    finally
                    {
                        if (sqliteConnection != null)
                        {
                            sqliteConnection.Dispose();
                        }
                    }
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    try
                    {
                        CloseDbConnection();
                    }
                    catch
                    {
                    }
                }
            }
            catch (Exception ex2)
            {
                // Errors are reported with resource text 1208962, and false is returned unless the
                // statement had already finished.
                ShowErrorMessage((string)GetResourceString(1208962) + GetErrorText(ex2));
            }
            return flag;
        }

        /// <summary>
        /// Doubles every single quote for use inside a SQL string literal. For example, O'Neil
        /// becomes O''Neil and it''s becomes it''''s. Null comes back as null instead of an empty
        /// string, and any other object is converted with ToString first.
        /// </summary>
        private static object EscapeSqlText(object value)
        {
            if (value == null)
            {
                return null;
            }
            return value.ToString().Replace("'", "''");
        }

        /// <summary>
        /// Same steps as HasRecordSince, using statement 1209066 and parameter name 387818. A
        /// MinValue date returns true without opening the database, and errors are reported with
        /// text 1209186.
        /// </summary>
        public static bool HasRecentEntry(DateTime a, int b)
        {
            bool flag = false;
            try
            {
                if (AreDateTimesEqual(a, DateTime.MinValue))
                {
                    return true;
                }
                if (b < 180)
                {
                    b = 180;
                }
                string text = (string)GetWaitCleanHistoryDbFile();
                if (IsNullOrEmpty(text))
                {
                    return flag;
                }
                try
                {
                    EnterDbLock();
                    SQLiteConnection sqliteConnection = new SQLiteConnection((string)GetConnectionString(text));
                    try
                    {
                        OpenConnection(sqliteConnection);
                        SQLiteCommand sqliteCommand = new SQLiteCommand(sqliteConnection);
                        try
                        {
                            sqliteCommand.CommandText = (string)GetResourceString(1185998);
                            SetCommandType(sqliteCommand, CommandType.Text);
                            SetCommandTimeout(sqliteCommand, b);
                            ExecuteCommand(sqliteCommand);
                            sqliteCommand.CommandText = (string)GetResourceString(1209066);
                            SetCommandType(sqliteCommand, CommandType.Text);
                            SetCommandTimeout(sqliteCommand, b);
                            AddParameterWithValue(sqliteCommand.Parameters, GetResourceString(387818), a);
                            // Zero or a positive result means true. Only a negative result keeps
                            // false.
                            if (ExecuteCommandWithResult(sqliteCommand) >= 0)
                            {
                                flag = true;
                            }
                        }
                        finally
                        {
                            if (sqliteCommand != null)
                            {
                                sqliteCommand.Dispose();
                            }
                        }
                    }
                    finally
                    {
                        if (sqliteConnection != null)
                        {
                            sqliteConnection.Dispose();
                        }
                    }
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    try
                    {
                        CloseDbConnection();
                    }
                    catch
                    {
                    }
                }
            }
            catch (Exception ex2)
            {
                ShowErrorMessage((string)GetResourceString(1209186) + GetErrorText(ex2));
            }
            return flag;
        }

        /// <summary>
        /// Runs statement 1209298 with the timeout raised to at least 180. Unlike the query
        /// methods, it returns true whenever that statement runs without throwing, whatever its
        /// result.
        /// </summary>
        public static bool ApplyTimeoutSetting(int a)
        {
            bool flag = false;
            try
            {
                if (a < 180)
                {
                    a = 180;
                }
                string text = (string)GetWaitCleanHistoryDbFile();
                // With no database file the method returns false and runs nothing.
                if (IsNullOrEmpty(text))
                {
                    return flag;
                }
                try
                {
                    EnterDbLock();
                    SQLiteConnection sqliteConnection = new SQLiteConnection((string)GetConnectionString(text));
                    try
                    {
                        OpenConnection(sqliteConnection);
                        SQLiteCommand sqliteCommand = new SQLiteCommand(sqliteConnection);
                        try
                        {
                            sqliteCommand.CommandText = (string)GetResourceString(1185998);
                            SetCommandType(sqliteCommand, CommandType.Text);
                            SetCommandTimeout(sqliteCommand, a);
                            ExecuteCommand(sqliteCommand);
                            sqliteCommand.CommandText = (string)GetResourceString(1209298);
                            SetCommandType(sqliteCommand, CommandType.Text);
                            SetCommandTimeout(sqliteCommand, a);
                            // The result is ignored. Reaching the next line without an exception
                            // is what makes the method return true.
                            ExecuteCommandWithResult(sqliteCommand);
                            flag = true;
                        }
                        finally
                        {
                            if (sqliteCommand != null)
                            {
                                sqliteCommand.Dispose();
                            }
                        }
                    }
                    finally
                    {
                        if (sqliteConnection != null)
                        {
                            sqliteConnection.Dispose();
                        }
                    }
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    try
                    {
                        CloseDbConnection();
                    }
                    catch
                    {
                    }
                }
            }
            catch (Exception ex2)
            {
                // Failures are reported with text 1209314. The method returns false unless the
                // statement had already finished.
                ShowErrorMessage((string)GetResourceString(1209314) + GetErrorText(ex2));
            }
            return flag;
        }

        /// <summary>
        /// Adds a group's domains to PublicData.funGroupDomain only when the current login name is
        /// in that group's userloginnames. Any exception is discarded, including an invalid cast
        /// when a is not a DomainGroup, so callers never see a failure.
        /// </summary>
        private static void LoadDomainGroup(object a)
        {
            try
            {
                // Contains compares the login name against the list exactly, so a name with
                // different case or spacing does not match.
                bool flag = !((DomainGroup)a).userloginnames.Contains((string)GetLoginName(GetLoginContext()));
                if (flag)
                {
                    return;
                }
                // The group-domain flag is switched on only when it is off, and it is never
                // switched back off here.
                if (!GetIsGroupDomain(PublicData.funGroupDomain))
                {
                    SetIsGroupDomain(PublicData.funGroupDomain, true);
                }
                // AddRange appends without checking for entries already present. Calling this
                // twice for the same group adds its domains twice.
                PublicData.funGroupDomain.totalDomains.AddRange((IEnumerable<string>)((DomainGroup)a).domains);
            }
            catch
            {
            }
        }

        /// <summary>
        /// All three date helpers below pass their argument to GetChatWordsAmendTime unchanged, so
        /// they return the same value for the same input.
        /// </summary>
        private static DateTime ParseDate(object a)
        {
            return GetChatWordsAmendTime(a);
        }

        private static DateTime ParseDateValue(object a)
        {
            return GetChatWordsAmendTime(a);
        }

        private static DateTime ParseTimestamp(object a)
        {
            return GetChatWordsAmendTime(a);
        }

        /// <summary>
        /// Delegates to GetTrackVisitTime without changing the input.
        /// </summary>
        private static DateTime GetVisitTime(object a)
        {
            return GetTrackVisitTime(a);
        }

        internal static object GetRawValue()
        {
            return BrowserLaunch.AppHelper.ResolveFallbackAddress();
        }

        /// <summary>
        /// Directory.Exists returns false for a null, empty or invalid path instead of throwing.
        /// Casting a non-string argument throws InvalidCastException.
        /// </summary>
        internal static bool DirectoryExists(object a)
        {
            return System.IO.Directory.Exists((string)a);
        }

        /// <summary>
        /// CreateDirectory also creates missing parent folders and does nothing if the folder
        /// already exists. It returns the DirectoryInfo for the path and throws on a null or empty
        /// path.
        /// </summary>
        internal static object EnsureDirectory(object a)
        {
            return System.IO.Directory.CreateDirectory((string)a);
        }

        internal static object GetDataPath()
        {
            return BrowserLaunch.AppHelper.ResolveBackupAddress();
        }

        /// <summary>
        /// Every resource-string lookup in this class, including SQL text, parameter names and
        /// error prefixes, goes through this method by numeric id.
        /// </summary>
        internal static string GetResourceString(int a)
        {
            return Resources2.StringTable.GetString(a);
        }

        internal static object GetResourceValue()
        {
            return SolteTro.LR.Properties.Resources.GetResourceManager();
        }

        internal static object GetPublicData()
        {
            return PublicData.Instance;
        }

        /// <summary>
        /// Returns local time, not UTC.
        /// </summary>
        internal static DateTime GetCurrentTime()
        {
            return DateTime.Now;
        }

        internal static object CheckString(object a)
        {
            return SolteTro.CheckData.Check_String(a);
        }

        internal static object FormatMessage(object a, object b, object c)
        {
            // The format string must be a string and may use only the placeholders {0} and {1}. A
            // {2} or higher throws FormatException, and a non-string a throws
            // InvalidCastException.
            return string.Format((string)a, b, c);
        }
    }
}
