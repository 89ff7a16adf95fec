using System;
using System.Data;
using System.Data.SQLite;
using System.IO;
using SolteTro.LR;
using SolteTro.LR.Dialog;

namespace App.Import
{
    internal partial class DataAccessHelper
    {
        /// <summary>
        /// Shared flag set by ResolveOperatorName: it is set to true on entry and cleared only when
        /// the operator-specific path is chosen, so after a call it is true exactly when the
        /// default path was returned.
        /// </summary>
        private static bool IsFlagged;
        private static Action<DomainGroup> DomainGroupHandler;
        private static Func<ChatWordsRecord, DateTime> ChatWordsFirstTimeSelector;
        private static Func<ChatWordsRecord, DateTime> ChatWordsSecondTimeSelector;
        private static Func<ChatWordsRecord, DateTime> ChatWordsThirdTimeSelector;
        private static Func<TrackRecord, DateTime> TrackRecordTimeSelector;

        /// <summary>
        /// Makes sure the raw directory and the data directory both exist, then returns the data
        /// path with a formatted name appended.
        /// </summary>
        public static string BuildOperatorKey()
        {
            string rawPath = (string)GetRawValue();
            if (!DirectoryExists(rawPath))
            {
                EnsureDirectory(rawPath);
            }
            string dataPath = (string)GetDataPath();
            if (!DirectoryExists(dataPath))
            {
                EnsureDirectory(dataPath);
            }
            // A positive operatorid goes into the name through CheckString; otherwise the current
            // time's ticks are used, so two calls without an operator give different names.
            string key = string.Concat(dataPath, FormatMessage(GetResourceString(1183544), GetResourceValue(),
                ((PublicData)GetPublicData()).operatorid > 0
                    ? CheckString(((PublicData)GetPublicData()).operatorid)
                    : GetCurrentTime().Ticks.ToString()));
            return key;
        }

        /// <summary>
        /// Builds a path one directory level at a time, creating each level if it is missing, and
        /// then appends a file name taken from the resources.
        /// </summary>
        public static string ResolveFallbackValue()
        {
            string path = (string)d65qsf2EzEoDcKGNgo58();
            if (!DirectoryExists(path))
            {
                EnsureDirectory(path);
            }
            // The next directory comes from a helper that is given the base path, a value derived
            // from another call, and a resource string; it is created below in the same way as the
            // base path.
            path = (string)fV410x2u0abVE3IqP6B3(path, HE0Ru22uOCuUDtsZLj97(dRNjXv2uJUR7B2qcEiKt()), GetResourceString(25310));
            if (!DirectoryExists(path))
            {
                EnsureDirectory(path);
            }
            path = string.Concat(path, GetResourceString(1183576));
            return path;
        }

        /// <summary>
        /// Returns a path under the data directory, choosing between a default name and an
        /// operator-specific name. IsFlagged records which one was chosen.
        /// </summary>
        public static string ResolveOperatorName()
        {
            string rawPath = (string)GetRawValue();
            if (!DirectoryExists(rawPath))
            {
                EnsureDirectory(rawPath);
            }
            string dataPath = (string)GetDataPath();
            if (!DirectoryExists(dataPath))
            {
                EnsureDirectory(dataPath);
            }
            IsFlagged = true;
            string result = string.Empty;
            // The default is used when there is no positive operatorid, when the k2 query returns
            // anything other than 0, or when the k16 query returns 0 or less. For example,
            // operatorid 5 with k2 returning 0 and k16 returning 3 takes the operator-specific
            // branch.
            bool useDefault = ((PublicData)GetPublicData()).operatorid <= 0
                || Iw0PCh2uNqmmqaS7GdVZ(SetOperatorFrm.operatorkind.k2) != 0L
                || Iw0PCh2uNqmmqaS7GdVZ(SetOperatorFrm.operatorkind.k16) <= 0L;
            if (useDefault)
            {
                result = string.Concat(dataPath, T1pCti2u6Zp7q3dJSFlE(GetResourceString(479768), GetResourceValue()));
            }
            else
            {
                result = string.Concat(dataPath, FormatMessage(GetResourceString(1183544), GetResourceValue(), ((PublicData)GetPublicData()).operatorid));
                IsFlagged = false;
            }
            return result;
        }

        /// <summary>
        /// Always returns false; it has no other behaviour.
        /// </summary>
        public static bool IsNotSupported()
        {
            return false;
        }

        /// <summary>
        /// Returns the config file path, or null when FlagOne is set, when the file is missing and
        /// createIfMissing is false, or when any step throws.
        /// </summary>
        public static string LoadConfigFile(bool createIfMissing)
        {
            string result;
            try
            {
                // QueryDailySummary sets FlagOne when a query fails with certain messages. After
                // that, this method returns null without touching the file system.
                if (!BrowserLaunch.AppHelper.FlagOne)
                {
                    string path = (string)WIJCdk2ui4vgNyLaKB5J();
                    // A missing file is created only on request: a helper is given a source built
                    // from a base location and a resource name together with the target path, and
                    // a second call then applies the DefaultText and DefaultSuffix values to it.
                    if (!File.Exists(path) && createIfMissing)
                    {
                        qgALD02uCuwD6ZaQ1fnb(string.Concat(X7UYu42ucrCjnLFR7qEi(), GetResourceString(388668)), path);
                        dtONVb2urvGw5tPAN3pn(path, BrowserLaunch.AppHelper.DefaultText, ljMJFX2ueFLrrMYb4m5l(GetResourceString(353802), BrowserLaunch.AppHelper.DefaultSuffix));
                        result = path;
                    }
                    else if (!File.Exists(path))
                    {
                        result = null;
                    }
                    else
                    {
                        // The comparison is with exactly Normal, so any other attribute set is
                        // reset. For example, Archive alone or ReadOnly|Archive both become Normal
                        // before the path is returned.
                        if (File.GetAttributes(path) != FileAttributes.Normal)
                        {
                            File.SetAttributes(path, FileAttributes.Normal);
                        }
                        result = path;
                    }
                }
                else
                {
                    result = null;
                }
            }
            catch (Exception exception)
            {
                // Errors are logged and turned into a null result, so callers must handle null
                // here rather than an exception.
                gxrs4S2uIY02KHhn5DUL(string.Concat(GetResourceString(1183608), exception.ToString()));
                result = null;
            }
            return result;
        }

        /// <summary>
        /// When the settings file exists under the base path, it is passed to a helper along with a
        /// second path made from the base path and a generated value. Errors are only logged.
        /// </summary>
        public static void SaveSettingsFile()
        {
            try
            {
                string basePath = (string)FDbTEC2uSpf0UK9ItAY2();
                string filePath = string.Concat(basePath, GetResourceString(1183666));
                if (File.Exists(filePath))
                {
                    ojtorE2unXfhgtx6Eddr(filePath, string.Concat(basePath, HDRovV2uA707IQY8p9RT().ToString()));
                }
            }
            catch (Exception exception)
            {
                gxrs4S2uIY02KHhn5DUL(string.Concat(GetResourceString(1183704), exception.ToString()));
            }
        }

        /// <summary>
        /// Reads one row of nine values for the given day. It returns null when no data source is
        /// available or the query fails, and nine zeros when the query finds no row.
        /// </summary>
        public static object[] QueryDailySummary(DateTime day_time)
        {
            // A null data source means there is nothing to query, so null is returned before any
            // connection is opened.
            string dataSource = (string)KVDQ3W2uWqebwlOuoT40(true);
            object[] objArray = null;
            if (dataSource == null)
            {
                return null;
            }
            try
            {
                SQLiteConnection connection = new SQLiteConnection((string)NEONKy2u21EsA5uCEdAk(dataSource));
                try
                {
                    connection.Open();
                    SQLiteCommand command = new SQLiteCommand(connection);
                    try
                    {
                        // The day is bound as a DateTime parameter rather than built into the
                        // command text.
                        SQLiteParameter parameter = new SQLiteParameter((string)GetResourceString(387818), DbType.DateTime);
                        command.Parameters.Add(parameter);
                        parameter.Value = day_time;
                        command.CommandText = (string)GetResourceString(388332);
                        SQLiteDataReader reader = command.ExecuteReader();
                        try
                        {
                            if (reader.Read())
                            {
                                objArray = new object[9];
                                objArray[0] = reader.GetValue(0);
                                objArray[1] = reader.GetValue(1);
                                objArray[2] = reader.GetValue(2);
                                objArray[3] = reader.GetValue(3);
                                objArray[4] = reader.GetValue(4);
                                objArray[5] = reader.GetValue(5);
                                objArray[6] = reader.GetValue(6);
                                objArray[7] = reader.GetValue(7);
                                objArray[8] = reader.GetValue(8);
                                // Returning here still runs the three finally blocks, which
                                // dispose the reader, then the command, then the connection,
                                // before the caller gets the array.
                                return objArray;
                            }
                        }
                        finally
                        {
                            if (reader != null)
                            {
                                reader.Dispose();
                            }
                        }
                    }
                    finally
                    {
                        if (command != null)
                        {
                            command.Dispose();
                        }
                    }
                }
                finally
                {
                    if (connection != null)
                    {
                        connection.Dispose();
                    }
                }
                // Reached only when the query produced no row. Boxed int zeros let callers tell
                // "no data" apart from failure, which is null; the types may differ from the
                // reader's values.
                objArray = new object[9];
                objArray[0] = 0;
                objArray[1] = 0;
                objArray[2] = 0;
                objArray[3] = 0;
                objArray[4] = 0;
                objArray[5] = 0;
                objArray[6] = 0;
                objArray[7] = 0;
                objArray[8] = 0;
            }
            catch (Exception exception)
            {
                gxrs4S2uIY02KHhn5DUL(string.Concat(GetResourceString(195588), exception.ToString()));
                string message = exception.Message;
                // If the message contains either of two resource strings, FlagOne is set. From
                // then on, LoadConfigFile returns null.
                if (message.IndexOf((string)GetResourceString(1183776)) > -1 || message.IndexOf((string)GetResourceString(1183814)) > -1)
                {
                    BrowserLaunch.AppHelper.FlagOne = true;
                }
                objArray = null;
            }
            return objArray;
        }

        /// <summary>
        /// Returns a six-column table for the named table. The caller owns the open connection, and
        /// it is not closed here. On a zero count or on failure, the table has its columns but no
        /// rows.
        /// </summary>
        public static DataTable QueryDataTable(object connection, object TableName)
        {
            DataTable svReader2 = new DataTable();
            svReader2.Columns.Add((string)GetResourceString(14698), typeof(long));
            svReader2.Columns.Add((string)GetResourceString(118840), typeof(long));
            svReader2.Columns.Add((string)GetResourceString(60918), typeof(string));
            svReader2.Columns.Add((string)GetResourceString(61160), typeof(DateTime));
            svReader2.Columns.Add((string)GetResourceString(61182), typeof(object));
            svReader2.Columns.Add((string)GetResourceString(61202), typeof(object));
            try
            {
                SQLiteCommand command = new SQLiteCommand((SQLiteConnection)connection);
                try
                {
                    SQLiteParameter parameter = new SQLiteParameter((string)GetResourceString(30870), TableName);
                    command.Parameters.Add(parameter);
                    command.CommandText = (string)GetResourceString(1183846);
                    // The first query counts matching rows for TableName. A null scalar converts
                    // to 0, which skips the second query.
                    long num2 = Convert.ToInt64(command.ExecuteScalar());
                    if (num2 > 0L)
                    {
                        SQLiteParameter countParameter = new SQLiteParameter((string)GetResourceString(358830), (object)num2);
                        // The count parameter is added next to the table-name parameter, so the
                        // second command text can use both.
                        command.Parameters.Add(countParameter);
                        command.CommandText = (string)GetResourceString(358842);
                        SQLiteDataReader reader = command.ExecuteReader();
                        // DataTable.Load fills the predefined columns from the reader, matching
                        // them by column name.
                        svReader2.Load(reader);
                    }
                }
                finally
                {
                    if (command != null)
                    {
                        command.Dispose();
                    }
                }
            }
            catch (Exception exception)
            {
                // After a logged failure, the table is returned as it stands: empty unless the
                // error happened partway through loading.
                gxrs4S2uIY02KHhn5DUL(string.Concat(GetResourceString(1183982), exception.ToString()));
            }
            return svReader2;
        }
    }
}
