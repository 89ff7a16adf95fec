/*
 * Keeps operator activity records in a local SQLite file under the user's Documents folder, and
 * creates that file from a template on first use. Every public data method resolves the file
 * through GetLoginLogFilePath, takes the single static lock through EnterSyncLock, opens its own
 * connection, and releases the lock in a finally block, so calls from different threads run one at
 * a time. Two import methods load space-separated, URL-encoded text lines into the ActList and
 * LoadActListLogs tables, each in one transaction. Two search methods read those tables back as
 * JObject results. The LastWriteTick table holds counters per data month, read by GetDownTicks and
 * updated or inserted by UpdateLoginTick. Exceptions raised inside the data methods are logged
 * through MyDeBug.debug and become null, "err" or a "success": "false" field.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Data;
using System.Windows.Forms;
using System.Net.Mail;
using System.Net.Mime;
using System.Threading;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Collections;
using Microsoft.Win32;
using System.Management;
using WinForms = System.Windows.Forms;
using XL = NPOI.HSSF.UserModel;
using System.IO.Compression;

using System.Data.SQLite;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using LRSystemConfig;

namespace LoginLogData
{
    /// <summary>
    /// Static-only class whose only state is the lock object; each call opens and disposes its own
    /// connection, so nothing is cached between calls.
    /// </summary>
    class LoginLogRepository
    {
        /// <summary>
        /// The one lock behind EnterSyncLock and ExitSyncLock. Every data method in this class
        /// holds it for the whole database call. It only orders threads of this process; another
        /// process opening the same file is not held back by it.
        /// </summary>
        private static object syncRoot = new object();

        /// <summary>
        /// Returns the nine tick01..tick09 values of the LastWriteTick row whose datamonth equals
        /// dataMonth, as raw reader values, so a NULL column comes back as DBNull.Value rather than
        /// 0. If several rows match, only the first one read is returned. When no row matches, the
        /// result is nine boxed int zeros. It is null when the file path cannot be resolved or any
        /// step throws.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static object[] GetDownTicks(DateTime dataMonth)
        {
            // Passing true creates the database from the template when it is absent; a null path
            // returns before the lock is taken, so nothing needs releasing.
            string dbPath = GetLoginLogFilePath(true);
            object[] result;
            if (dbPath == null)
            {
                result = null;
                return result;
            }
            try
            {
                // The lock is taken inside the try so that the finally below always pairs it with
                // ExitSyncLock, including the early return from inside the reader loop.
                EnterSyncLock();
                using (SQLiteConnection connection = new SQLiteConnection(SqliteHelper.GetSQLiteConnectionString(dbPath)))
                {
                    connection.Open();
                    using (SQLiteCommand sqliteCommand = new SQLiteCommand(connection))
                    {
                        SQLiteParameter parameter = new SQLiteParameter("@datamonth", DbType.DateTime);
                        sqliteCommand.Parameters.Add(parameter);
                        parameter.Value = dataMonth;
                        // The match on datamonth is plain equality, so dataMonth must carry
                        // exactly the stored value; a value differing only in time of day matches
                        // nothing and yields the zero array.
                        sqliteCommand.CommandText = "SELECT tick01, tick02, tick03, tick04, tick05, tick06, tick07, tick08, tick09 FROM LastWriteTick WHERE (datamonth = @datamonth)";
                        using (SQLiteDataReader sqliteDataReader = (SQLiteDataReader)sqliteCommand.ExecuteReader())
                        {
                            // The body returns on the first row, so this loop runs at most once.
                            while (sqliteDataReader.Read())
                            {
                                result = new object[]
                                {
                                    sqliteDataReader.GetValue(0),
                                    sqliteDataReader.GetValue(1),
                                    sqliteDataReader.GetValue(2),
                                    sqliteDataReader.GetValue(3),
                                    sqliteDataReader.GetValue(4),
                                    sqliteDataReader.GetValue(5),
                                    sqliteDataReader.GetValue(6),
                                    sqliteDataReader.GetValue(7),
                                    sqliteDataReader.GetValue(8)
                                };
                                return result;
                            }
                        }
                    }
                }
                // Reached only when the query returned no rows; the zeros are boxed ints, while
                // values read from a row keep whatever type the reader gives.
                result = new object[]
                {
                    0,
                    0,
                    0,
                    0,
                    0,
                    0,
                    0,
                    0,
                    0
                };
            }
            catch (Exception ex)
            {
                MyDeBug.debug("GetDownTicks:" + ex.ToString());
                // Null here lets callers tell a failure apart from the all-zero "no row" answer.
                result = null;
            }
            finally
            {
                ExitSyncLock();
            }
            return result;
        }

        /// <summary>
        /// Builds Documents\LR_Data\&lt;vp6EZMjSu&gt;\LoadActListLogs.config and creates both
        /// folders when missing. The file is copied from the historysql.config template under
        /// QGc8hMZ7q's data\LRSystemConfig folder only when it is absent and createIfMissing is
        /// true. An existing file is returned after its attributes are reset. An absent file with
        /// createIfMissing false gives null. Any IO exception, such as a missing template, is
        /// logged and gives null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string GetLoadActListLogsFilePath(bool createIfMissing)
        {
            // SpecialFolder.Personal is the current user's Documents folder, so each Windows user
            // gets separate data.
            string path = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\LR_Data\\";
            string result;
            try
            {
                if (!Directory.Exists(path))
                {
                    Directory.CreateDirectory(path);
                }
                // The subfolder name comes from SSqkqLAR7HSqfIQgdg.mAsAMI5tNcKMIQ6Xly.vp6EZMjSu,
                // so a different value there leads to a different, separate database file.
                path = path + SSqkqLAR7HSqfIQgdg.mAsAMI5tNcKMIQ6Xly.vp6EZMjSu + "\\";
                if (!Directory.Exists(path))
                {
                    Directory.CreateDirectory(path);
                }
                path = path + "LoadActListLogs.config";
                // A file already present is never overwritten by the template; the copy only
                // happens when the file is missing.
                if (!File.Exists(path) & createIfMissing)
                {
                    File.Copy(SSqkqLAR7HSqfIQgdg.mAsAMI5tNcKMIQ6Xly.QGc8hMZ7q + "\\data\\LRSystemConfig\\historysql.config", path);
                    result = path;
                }
                else if (File.Exists(path))
                {
                    // Any attribute set other than exactly Normal, such as ReadOnly, Hidden or
                    // Archive, is replaced by Normal. Clearing ReadOnly keeps later writes through
                    // SQLite from being refused.
                    bool notNormal = File.GetAttributes(path) != FileAttributes.Normal;
                    if (notNormal)
                    {
                        File.SetAttributes(path, FileAttributes.Normal);
                    }
                    result = path;
                }
                else
                {
                    result = null;
                }
            }
            catch (Exception ex)
            {
                MyDeBug.debug("GetFile:" + ex.ToString());
                result = null;
            }
            return result;
        }

        /// <summary>
        /// Follows the same steps as GetLoadActListLogsFilePath but for LoginLog4.config, copied
        /// from the same template. Every public method in this class opens this file, so
        /// LastWriteTick, ActList and LoadActListLogs are all read and written inside
        /// LoginLog4.config.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string GetLoginLogFilePath(bool createIfMissing)
        {
            string path = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\LR_Data\\";
            string result;
            try
            {
                if (!Directory.Exists(path))
                {
                    Directory.CreateDirectory(path);
                }
                path = path + SSqkqLAR7HSqfIQgdg.mAsAMI5tNcKMIQ6Xly.vp6EZMjSu + "\\";
                if (!Directory.Exists(path))
                {
                    Directory.CreateDirectory(path);
                }
                path = path + "LoginLog4.config";
                if (!File.Exists(path) & createIfMissing)
                {
                    File.Copy(SSqkqLAR7HSqfIQgdg.mAsAMI5tNcKMIQ6Xly.QGc8hMZ7q + "\\data\\LRSystemConfig\\historysql.config", path);
                    result = path;
                }
                else if (File.Exists(path))
                {
                    bool notNormal = File.GetAttributes(path) != FileAttributes.Normal;
                    if (notNormal)
                    {
                        File.SetAttributes(path, FileAttributes.Normal);
                    }
                    result = path;
                }
                else
                {
                    result = null;
                }
            }
            catch (Exception ex)
            {
                // The "GetFilelog:" prefix separates this failure in the debug log from the one
                // raised for LoadActListLogs.config.
                MyDeBug.debug("GetFilelog:" + ex.ToString());
                result = null;
            }
            return result;
        }

        /// <summary>
        /// Expects ticks to be an object[] with at least two elements. Element 0 is added to tick06
        /// and element 1 replaces tick07 in the row for dataMonth. Example: a row with tick06 = 5
        /// and ticks {3, 99L} ends with tick06 = 8 and tick07 = 99. When no row matches, a new row
        /// is inserted with tick06 = 3 and tick07 = 99, and no other tick column is set. Returns
        /// "ok" when exactly one row was written, "err" otherwise, and null when the path cannot be
        /// resolved.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string UpdateLoginTick(DateTime dataMonth, object ticks)
        {
            string dbPath = GetLoginLogFilePath(true);
            string result;
            if (dbPath == null)
            {
                result = null;
                return result;
            }
            try
            {
                EnterSyncLock();
                using (SQLiteConnection connection = new SQLiteConnection(SqliteHelper.GetSQLiteConnectionString(dbPath)))
                {
                    connection.Open();
                    using (SQLiteCommand sqliteCommand = new SQLiteCommand(connection))
                    {
                        SQLiteParameter parameter = new SQLiteParameter("@datamonth", DbType.DateTime);
                        // @tick01 carries the increment for tick06 and @tick02 the new tick07
                        // value; despite their names they do not refer to the tick01 or tick02
                        // columns.
                        SQLiteParameter parameter2 = new SQLiteParameter("@tick01", DbType.Int32);
                        SQLiteParameter parameter3 = new SQLiteParameter("@tick02", DbType.Int64);
                        sqliteCommand.Parameters.Add(parameter);
                        sqliteCommand.Parameters.Add(parameter2);
                        sqliteCommand.Parameters.Add(parameter3);
                        parameter.Value = dataMonth;
                        // A ticks value that is not an object[], or that has fewer than two
                        // elements, throws here and ends as "err".
                        parameter2.Value = ((object[])ticks)[0];
                        parameter3.Value = ((object[])ticks)[1];
                        sqliteCommand.CommandText = "UPDATE  LastWriteTick SET tick06 = tick06 + @tick01, tick07 = @tick02 WHERE (LastWriteTick.datamonth = @datamonth)";
                        int rowCount = sqliteCommand.ExecuteNonQuery();
                        // Zero updated rows means the month has no row yet. The same command, with
                        // the same bound parameters, is reused for an insert.
                        bool notFound = rowCount == 0;
                        if (notFound)
                        {
                            sqliteCommand.CommandText = "INSERT INTO LastWriteTick (tick06, tick07,datamonth)  VALUES (@tick01, @tick02, @datamonth)";
                            rowCount = sqliteCommand.ExecuteNonQuery();
                        }
                        // If several rows share that datamonth, the update changes all of them and
                        // the count is above one, so the result is "err" although the change was
                        // applied.
                        bool written = rowCount == 1;
                        if (written)
                        {
                            result = "ok";
                            return result;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MyDeBug.debug("updatelogintick:" + ex.ToString());
            }
            finally
            {
                ExitSyncLock();
            }
            // Reached after an exception, or when the row count was not one.
            result = "err";
            return result;
        }

        /// <summary>
        /// Returns {"oname": [...], "log": [...], "success": "true"} for LoadActListLogs rows whose
        /// dotime lies in [startTime, endTime] inclusive and whose type equals logType. The rows
        /// can also be narrowed by operator name and IP text. When the path cannot be resolved, the
        /// result is an empty JObject with no success key. An exception gives an object holding
        /// only "success": "false". operatorName and ip are cast to string, so they must be strings
        /// or null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static JObject SearchLocalLoadLogs(DateTime startTime, DateTime endTime, object logType, object operatorName, object ip)
        {
            JObject jobject = new JObject();
            string dbPath = GetLoginLogFilePath(true);
            JObject result;
            if (dbPath == null)
            {
                result = jobject;
                return result;
            }
            try
            {
                EnterSyncLock();
                using (SQLiteConnection connection = new SQLiteConnection(SqliteHelper.GetSQLiteConnectionString(dbPath)))
                {
                    connection.Open();
                    using (SQLiteCommand sqliteCommand = new SQLiteCommand(connection))
                    {
                        SQLiteParameter parameter = new SQLiteParameter("@starttime", DbType.DateTime);
                        SQLiteParameter parameter2 = new SQLiteParameter("@endtime", DbType.DateTime);
                        SQLiteParameter parameter3 = new SQLiteParameter("@type", DbType.String);
                        // Each filter fragment stays empty unless its parameter is added alongside
                        // it, so the SQL text never names an unbound parameter.
                        string onameFilter = "";
                        string ipFilter = "";
                        bool hasOperatorName = !string.IsNullOrEmpty((string)operatorName);
                        if (hasOperatorName)
                        {
                            // An exact match on oname, unlike SearchLocalActList, which matches
                            // operator names by substring.
                            onameFilter = " AND (oname = @oname) ";
                            SQLiteParameter parameter4 = new SQLiteParameter("@oname", DbType.String);
                            sqliteCommand.Parameters.Add(parameter4);
                            parameter4.Value = (string)operatorName;
                        }
                        bool hasIp = !string.IsNullOrEmpty((string)ip);
                        if (hasIp)
                        {
                            ipFilter = " AND (ip like @ip or ip3 like @ip) ";
                            SQLiteParameter parameter5 = new SQLiteParameter("@ip", DbType.String);
                            sqliteCommand.Parameters.Add(parameter5);
                            parameter5.Value = "%" + (string)ip + "%";
                        }
                        sqliteCommand.Parameters.Add(parameter);
                        sqliteCommand.Parameters.Add(parameter2);
                        sqliteCommand.Parameters.Add(parameter3);
                        parameter.Value = startTime;
                        parameter2.Value = endTime;
                        parameter3.Value = logType;
                        // Ordering by dotime keeps "log" in time order and makes "oname" list
                        // names in order of first appearance.
                        sqliteCommand.CommandText = "SELECT id,ip, ip1 || ' ' || ip2 as ip3, type , log1, log2,log3,log4,log5,log6,klknum,oname,dotime FROM LoadActListLogs WHERE (dotime >= @starttime) AND (dotime <= @endtime) AND (type = @type) " + onameFilter + ipFilter + " ORDER BY dotime";
                        using (SQLiteDataReader sqliteDataReader = (SQLiteDataReader)sqliteCommand.ExecuteReader())
                        {
                            // jarray gathers the distinct stored operator names, and jarray2 the
                            // per-row objects.
                            JArray jarray = new JArray();
                            JArray jarray2 = new JArray();
                            while (sqliteDataReader.Read())
                            {
                                string rowType = sqliteDataReader["type"].ToString();
                                JObject jobject2 = new JObject();
                                jobject2.Add("id", sqliteDataReader["id"].ToString());
                                jobject2.Add("ip", sqliteDataReader["ip"].ToString());
                                jobject2.Add("ip3", sqliteDataReader["ip3"].ToString());
                                // "type" holds the label from GetOperationDescription rather than
                                // the stored code; an unknown code gives "".
                                jobject2.Add("type", GetOperationDescription(rowType));
                                jobject2.Add("log1", sqliteDataReader["log1"].ToString());
                                jobject2.Add("log2", sqliteDataReader["log2"].ToString());
                                // The WHERE clause requires type = @type, so every row has the
                                // same type: either all rows take this branch or none do.
                                bool isBindCard = "bindklk" == rowType;
                                if (isBindCard)
                                {
                                    // Rebuilds log1 and log2 so that each '|'-separated part
                                    // carries a "******" prefix, turning "1234|5678" into
                                    // "******1234|******5678". An empty value splits into one
                                    // empty part and stays "".
                                    string[] log1Parts = sqliteDataReader["log1"].ToString().Split(new char[]
                                    {
                                        '|'
                                    });
                                    string[] log2Parts = sqliteDataReader["log2"].ToString().Split(new char[]
                                    {
                                        '|'
                                    });
                                    for (int i = 0; i < log1Parts.Length; i++)
                                    {
                                        bool isFirst = i == 0;
                                        if (isFirst)
                                        {
                                            // The indexer replaces the plain value added above, so
                                            // the output keeps only the prefixed form.
                                            jobject2["log1"] = string.IsNullOrEmpty(sqliteDataReader["log1"].ToString()) ? "" : ("******" + log1Parts[i]);
                                        }
                                        else
                                        {
                                            jobject2["log1"] = jobject2["log1"] + (string.IsNullOrEmpty(sqliteDataReader["log1"].ToString()) ? "" : ("|******" + log1Parts[i]));
                                        }
                                    }
                                    for (int i = 0; i < log2Parts.Length; i++)
                                    {
                                        bool isFirst = i == 0;
                                        if (isFirst)
                                        {
                                            jobject2["log2"] = string.IsNullOrEmpty(sqliteDataReader["log2"].ToString()) ? "" : ("******" + log2Parts[i]);
                                        }
                                        else
                                        {
                                            jobject2["log2"] = jobject2["log2"] + (string.IsNullOrEmpty(sqliteDataReader["log2"].ToString()) ? "" : ("|******" + log2Parts[i]));
                                        }
                                    }
                                }
                                jobject2.Add("log3", sqliteDataReader["log3"].ToString());
                                jobject2.Add("log4", sqliteDataReader["log4"].ToString());
                                jobject2.Add("log5", sqliteDataReader["log5"].ToString());
                                jobject2.Add("log6", sqliteDataReader["log6"].ToString());
                                // Here klknum gets its prefix when read; ImportActList instead
                                // adds the prefix to ActList's klknum when writing.
                                jobject2.Add("klknum", string.IsNullOrEmpty(sqliteDataReader["klknum"].ToString()) ? "" : "******" + sqliteDataReader["klknum"]);
                                // For bindklk rows the output oname is replaced by
                                // Do77REYpPgPGfbjUqi.nC7s2YyMJOJW3pZfjM.a2w1SRYHH9, but the
                                // distinct-name list below still uses the stored oname.
                                jobject2.Add("oname", "bindklk" == sqliteDataReader["type"].ToString() ? (string)Do77REYpPgPGfbjUqi.nC7s2YyMJOJW3pZfjM.a2w1SRYHH9 : sqliteDataReader["oname"].ToString());
                                // The stored dotime goes through
                                // bp82XLCXWOGKioy5iR.PChJ7VkirGK5NiGXvd.xs8Wh8mqu and then
                                // O5FcYDbkW with the "yyyy-MM-dd HH:mm:ss" pattern, and the result
                                // is cast to string.
                                jobject2.Add("dotime", (string)bp82XLCXWOGKioy5iR.PChJ7VkirGK5NiGXvd.O5FcYDbkW(bp82XLCXWOGKioy5iR.PChJ7VkirGK5NiGXvd.xs8Wh8mqu(sqliteDataReader["dotime"]), "yyyy-MM-dd HH:mm:ss"));
                                jarray2.Add(jobject2);
                                // A linear scan over the names gathered so far; with n rows and k
                                // distinct names this costs about n times k comparisons. The
                                // manual enumerator is disposed in finally, as a foreach would do.
                                bool isNewName = true;
                                IEnumerator<JToken> enumerator = jarray.GetEnumerator();
                                try
                                {
                                    while (enumerator.MoveNext())
                                    {
                                        JToken jtoken = enumerator.Current;
                                        // Concatenating with "" turns the token into its text, so
                                        // it compares against the stored name as a plain string.
                                        bool sameName = ("" + jtoken).Equals(sqliteDataReader["oname"].ToString());
                                        if (sameName)
                                        {
                                            isNewName = false;
                                            break;
                                        }
                                    }
                                }
                                finally
                                {
                                    bool hasEnumerator = enumerator != null;
                                    if (hasEnumerator)
                                    {
                                        enumerator.Dispose();
                                    }
                                }
                                if (isNewName)
                                {
                                    jarray.Add(sqliteDataReader["oname"].ToString());
                                }
                            }
                            // These three keys are added only after the reader is fully read. A
                            // failure partway through therefore leaves only "success": "false".
                            jobject.Add("oname", jarray);
                            jobject.Add("log", jarray2);
                            jobject.Add("success", "true");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                jobject.Add("success", "false");
                MyDeBug.debug("SearchLocal:" + ex.ToString());
            }
            finally
            {
                ExitSyncLock();
            }
            result = jobject;
            return result;
        }

        /// <summary>
        /// Works in two passes over ActList rows with vtime in [startTime, endTime]. The first pass
        /// gathers distinct oname values in vtime order. The second runs one query per gathered
        /// name. The result is {"name": all distinct names, "dal": matching rows, "success":
        /// "true"}. Rows are grouped by name in order of first appearance and sorted by vtime
        /// within each name. When the range holds no rows, none of these keys are added and an
        /// empty JObject is returned. An exception gives "success": "false".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static JObject SearchLocalActList(DateTime startTime, DateTime endTime, object operatorName, object ipKeyword)
        {
            // The list keeps names in order of first appearance; Contains is a linear check, which
            // is enough to drop duplicates.
            List<string> list = new List<string>();
            JObject jobject = new JObject();
            string dbPath = GetLoginLogFilePath(true);
            JObject result;
            if (dbPath == null)
            {
                result = jobject;
                return result;
            }
            try
            {
                EnterSyncLock();
                using (SQLiteConnection connection = new SQLiteConnection(SqliteHelper.GetSQLiteConnectionString(dbPath)))
                {
                    connection.Open();
                    using (SQLiteCommand sqliteCommand = new SQLiteCommand(connection))
                    {
                        SQLiteParameter parameter = new SQLiteParameter("@starttime", DbType.DateTime);
                        SQLiteParameter parameter2 = new SQLiteParameter("@endtime", DbType.DateTime);
                        sqliteCommand.Parameters.Add(parameter);
                        sqliteCommand.Parameters.Add(parameter2);
                        parameter.Value = startTime;
                        parameter2.Value = endTime;
                        sqliteCommand.CommandText = "SELECT oname,ip FROM ActList WHERE (vtime >= @starttime) AND (vtime <= @endtime) ORDER BY vtime";
                        using (SQLiteDataReader sqliteDataReader = (SQLiteDataReader)sqliteCommand.ExecuteReader())
                        {
                            string name = "";
                            while (sqliteDataReader.Read())
                            {
                                name = sqliteDataReader["oname"].ToString();
                                bool alreadyListed = list.Contains(name);
                                if (alreadyListed)
                                {
                                    continue;
                                }
                                list.Add(name);
                            }
                        }
                        // With no names in range, the second command is never built and the result
                        // stays empty.
                        bool hasNames = list.Count > 0;
                        if (hasNames)
                        {
                            // The second command shares the open connection and runs only after
                            // the first reader has been disposed.
                            using (SQLiteCommand sqliteCommand2 = new SQLiteCommand(connection))
                            {
                                SQLiteParameter parameter3 = new SQLiteParameter("@starttime", DbType.DateTime);
                                SQLiteParameter parameter4 = new SQLiteParameter("@endtime", DbType.DateTime);
                                SQLiteParameter parameter5 = new SQLiteParameter("@Oname", DbType.String);
                                parameter3.Value = startTime;
                                parameter4.Value = endTime;
                                // Only @Oname changes per name. The command text and the time
                                // bounds stay fixed, so the same command runs once for each name.
                                parameter5.Value = "";
                                sqliteCommand2.Parameters.Add(parameter3);
                                sqliteCommand2.Parameters.Add(parameter4);
                                sqliteCommand2.Parameters.Add(parameter5);
                                string commandText = "SELECT oname, actkind,vtime,ip,ipfrom,klknum, maclist,iplist,weixinname FROM ActList WHERE (vtime >= @starttime) AND (vtime <= @endtime) AND (oname = @Oname)  ORDER BY vtime";
                                sqliteCommand2.CommandText = commandText;
                                JArray jarray = new JArray();
                                JArray jarray2 = new JArray();
                                for (int i = 0; i < list.Count; i++)
                                {
                                    // Every distinct name goes into "name", including names that
                                    // the operator filter skips below, so that list covers the
                                    // whole time range.
                                    jarray2.Add(list[i]);
                                    // With a non-empty operatorName, a name is skipped unless it
                                    // contains operatorName as a substring (culture-sensitive
                                    // IndexOf), and an empty name is always skipped. Example: the
                                    // filter "li" keeps "alice" and skips "bob" and "". With no
                                    // filter, every name is queried.
                                    bool skipName = !string.IsNullOrEmpty((string)operatorName) && (string.IsNullOrEmpty(list[i]) || list[i].IndexOf((string)operatorName) == -1);
                                    if (!skipName)
                                    {
                                        parameter5.Value = list[i];
                                        int actKind = 0;
                                        using (SQLiteDataReader sqliteDataReader2 = (SQLiteDataReader)sqliteCommand2.ExecuteReader())
                                        {
                                            while (sqliteDataReader2.Read())
                                            {
                                                string loginIp = sqliteDataReader2["ip"].ToString();
                                                string ipFrom = sqliteDataReader2["ipfrom"].ToString();
                                                bool hasIpKeyword = !string.IsNullOrEmpty((string)ipKeyword);
                                                if (hasIpKeyword)
                                                {
                                                    bool noAddress = string.IsNullOrEmpty(loginIp) && string.IsNullOrEmpty(ipFrom);
                                                    if (noAddress)
                                                    {
                                                        continue;
                                                    }
                                                    bool noMatch = loginIp.IndexOf((string)ipKeyword) <= -1 && ipFrom.IndexOf((string)ipKeyword) <= -1;
                                                    if (noMatch)
                                                    {
                                                        continue;
                                                    }
                                                }
                                                actKind = bp82XLCXWOGKioy5iR.PChJ7VkirGK5NiGXvd.C374KrZU9(sqliteDataReader2["actkind"]);
                                                JObject jobject2 = new JObject();
                                                jobject2.Add("operatorname", sqliteDataReader2["oname"].ToString());
                                                jobject2.Add("acttime", (string)bp82XLCXWOGKioy5iR.PChJ7VkirGK5NiGXvd.O5FcYDbkW(bp82XLCXWOGKioy5iR.PChJ7VkirGK5NiGXvd.xs8Wh8mqu(sqliteDataReader2["vtime"]), "yyyy-MM-dd HH:mm:ss"));
                                                jobject2.Add("actkind", actKind);
                                                jobject2.Add("loginip", sqliteDataReader2["ip"].ToString());
                                                jobject2.Add("ipfrom", sqliteDataReader2["ipfrom"].ToString());
                                                // klknum is output as stored; ImportActList already
                                                // added the "******" prefix to any non-empty value.
                                                jobject2.Add("klknum", sqliteDataReader2["klknum"].ToString());
                                                jobject2.Add("maclist", sqliteDataReader2["maclist"].ToString());
                                                jobject2.Add("iplist", sqliteDataReader2["iplist"].ToString());
                                                jobject2.Add("weixinname", sqliteDataReader2["weixinname"].ToString());
                                                jarray.Add(jobject2);
                                            }
                                        }
                                    }
                                }
                                // These keys are added only inside the branch that found names,
                                // which is why an empty range returns an empty object.
                                jobject.Add("name", jarray2);
                                jobject.Add("dal", jarray);
                                jobject.Add("success", "true");
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                jobject.Add("success", "false");
                MyDeBug.debug("SearchLocal:" + ex.ToString());
            }
            finally
            {
                ExitSyncLock();
            }
            result = jobject;
            return result;
        }

        /// <summary>
        /// Maps a LoadActListLogs type code to the Chinese display label shown in search results.
        /// Eight codes are known, with "edit" and "edit1" kept as separate labels. Any other code,
        /// including null, gives "". The argument is cast to string, so a value of another type
        /// throws.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string GetOperationDescription(object operationType)
        {
            string result = "";
            switch ((string)operationType)
            {
                case "add":
                    result = "添加操作员";
                    break;
                case "cancelmac":
                    result = "取消IP/MAC绑定";
                    break;
                case "edit":
                    result = "管理员修改客服登录名";
                    break;
                case "edit1":
                    result = "客服自己修改登录名";
                    break;
                case "del":
                    result = "删除操作员";
                    break;
                case "bindklk":
                    result = "绑定口令卡";
                    break;
                case "editiplist":
                    result = "修改登录的IP地址";
                    break;
                case "editmaclist":
                    result = "修改登录的MAC地址";
                    break;
            }
            return result;
        }

        /// <summary>
        /// Reads the stream as UTF-8 lines and inserts one LoadActListLogs row per line, all inside
        /// a single transaction. Fields are space-separated and URL-encoded, in the order oname,
        /// type, ip, ip1, ip2, dotime, log1, log2, klknum. Fields after the ninth are ignored, and
        /// lines with fewer than nine fields, blank ones included, are skipped. Returns "ok" after
        /// commit, "err" when any line or the database fails, and null when the path cannot be
        /// resolved.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string ImportLoadActListLogs(object stream)
        {
            string dbPath = GetLoginLogFilePath(true);
            string result;
            if (dbPath == null)
            {
                result = null;
                return result;
            }
            try
            {
                EnterSyncLock();
                using (SQLiteConnection connection = new SQLiteConnection(SqliteHelper.GetSQLiteConnectionString(dbPath)))
                {
                    connection.Open();
                    // Commit happens only after the whole stream is read. An exception before that
                    // leaves the transaction uncommitted when it is disposed, so no line from this
                    // call is kept.
                    SQLiteTransaction sqliteTransaction = connection.BeginTransaction();
                    try
                    {
                        using (SQLiteCommand sqliteCommand = new SQLiteCommand(connection))
                        {
                            SQLiteParameter parameter = new SQLiteParameter("@ip", DbType.String);
                            SQLiteParameter parameter2 = new SQLiteParameter("@ip1", DbType.String);
                            SQLiteParameter parameter3 = new SQLiteParameter("@ip2", DbType.String);
                            SQLiteParameter parameter4 = new SQLiteParameter("@type", DbType.String);
                            SQLiteParameter parameter5 = new SQLiteParameter("@log1", DbType.String);
                            SQLiteParameter parameter6 = new SQLiteParameter("@log2", DbType.String);
                            SQLiteParameter parameter7 = new SQLiteParameter("@log3", DbType.String);
                            SQLiteParameter parameter8 = new SQLiteParameter("@log4", DbType.String);
                            SQLiteParameter parameter9 = new SQLiteParameter("@log5", DbType.String);
                            SQLiteParameter parameter10 = new SQLiteParameter("@log6", DbType.String);
                            SQLiteParameter parameter11 = new SQLiteParameter("@klknum", DbType.String);
                            SQLiteParameter parameter12 = new SQLiteParameter("@oname", DbType.String);
                            SQLiteParameter parameter13 = new SQLiteParameter("@dotime", DbType.DateTime);
                            sqliteCommand.Parameters.Add(parameter);
                            sqliteCommand.Parameters.Add(parameter2);
                            sqliteCommand.Parameters.Add(parameter3);
                            sqliteCommand.Parameters.Add(parameter4);
                            sqliteCommand.Parameters.Add(parameter5);
                            sqliteCommand.Parameters.Add(parameter6);
                            sqliteCommand.Parameters.Add(parameter7);
                            sqliteCommand.Parameters.Add(parameter8);
                            sqliteCommand.Parameters.Add(parameter9);
                            sqliteCommand.Parameters.Add(parameter10);
                            sqliteCommand.Parameters.Add(parameter11);
                            sqliteCommand.Parameters.Add(parameter12);
                            sqliteCommand.Parameters.Add(parameter13);
                            // One insert command is built once, and only its parameter values
                            // change from line to line.
                            sqliteCommand.CommandText = "INSERT INTO LoadActListLogs (ip, ip1, ip2, type , log1, log2,log3,log4,log5,log6,oname,dotime,klknum) VALUES (@ip, @ip1, @ip2, @type, @log1, @log2, @log3, @log4, @log5, @log6,@oname,@dotime, @klknum)";
                            // The stream argument must be a Stream. Disposing the reader at the
                            // end of this block also closes that stream.
                            using (StreamReader streamReader = new StreamReader((Stream)stream, Encoding.UTF8))
                            {
                                while (true)
                                {
                                    string line = (string)streamReader.ReadLine();
                                    bool endOfStream = line == null;
                                    if (endOfStream)
                                    {
                                        break;
                                    }
                                    // A space always separates fields, so values carry spaces in
                                    // encoded form; UrlDecode turns "+" or "%20" back into a
                                    // space, so "ann+lee" becomes "ann lee".
                                    string[] fields = line.Split(new char[]
                                    {
                                        ' '
                                    });
                                    bool tooShort = fields.Length < 9;
                                    if (tooShort)
                                    {
                                        continue;
                                    }
                                    // log1..log6 and klknum are reset on every line. log3..log6
                                    // never receive other values, so they are always stored as "".
                                    parameter5.Value = "";
                                    parameter6.Value = "";
                                    parameter7.Value = "";
                                    parameter8.Value = "";
                                    parameter9.Value = "";
                                    parameter10.Value = "";
                                    parameter11.Value = "";
                                    parameter4.Value = HttpUtility.UrlDecode(fields[1]);
                                    parameter5.Value = HttpUtility.UrlDecode(fields[6]);
                                    parameter6.Value = HttpUtility.UrlDecode(fields[7]);
                                    parameter.Value = HttpUtility.UrlDecode(fields[2]);
                                    parameter2.Value = HttpUtility.UrlDecode(fields[3]);
                                    parameter3.Value = HttpUtility.UrlDecode(fields[4]);
                                    parameter12.Value = HttpUtility.UrlDecode(fields[0]);
                                    // fields[5] goes through
                                    // bp82XLCXWOGKioy5iR.PChJ7VkirGK5NiGXvd.bxS9v94p1 and the
                                    // result is used as a DateTime tick count. A value outside
                                    // DateTime's range throws, which rolls back the whole import.
                                    parameter13.Value = new DateTime(bp82XLCXWOGKioy5iR.PChJ7VkirGK5NiGXvd.bxS9v94p1(fields[5]));
                                    parameter11.Value = HttpUtility.UrlDecode(fields[8]);
                                    int num = sqliteCommand.ExecuteNonQuery();
                                }
                            }
                        }
                        sqliteTransaction.Commit();
                    }
                    finally
                    {
                        bool hasTransaction = sqliteTransaction != null;
                        if (hasTransaction)
                        {
                            sqliteTransaction.Dispose();
                        }
                    }
                    // Set only after Commit. The return still passes through the outer finally, so
                    // the lock is released.
                    result = "ok";
                    return result;
                }
            }
            catch (Exception ex)
            {
                MyDeBug.debug("savelogin:" + ex.ToString());
            }
            finally
            {
                ExitSyncLock();
            }
            result = "err";
            return result;
        }

        /// <summary>
        /// Performs the same streaming, single-transaction import for ActList. Fields are oname,
        /// ip, two ipfrom parts, vtime and actkind, then the optional klknum, maclist, iplist and
        /// weixinname. Every line needs at least six fields; a shorter line, including a blank one,
        /// throws, which rolls back the whole import and returns "err". Returns "ok" after commit
        /// and null when the path cannot be resolved.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string ImportActList(object stream)
        {
            string dbPath = GetLoginLogFilePath(true);
            string result;
            if (dbPath == null)
            {
                result = null;
                return result;
            }
            try
            {
                EnterSyncLock();
                using (SQLiteConnection connection = new SQLiteConnection(SqliteHelper.GetSQLiteConnectionString(dbPath)))
                {
                    connection.Open();
                    SQLiteTransaction sqliteTransaction = connection.BeginTransaction();
                    try
                    {
                        using (SQLiteCommand sqliteCommand = new SQLiteCommand(connection))
                        {
                            SQLiteParameter parameter = new SQLiteParameter("@oname", DbType.String);
                            sqliteCommand.Parameters.Add(parameter);
                            SQLiteParameter parameter2 = new SQLiteParameter("@ip", DbType.String);
                            sqliteCommand.Parameters.Add(parameter2);
                            SQLiteParameter parameter3 = new SQLiteParameter("@ipfrom", DbType.String);
                            sqliteCommand.Parameters.Add(parameter3);
                            SQLiteParameter parameter4 = new SQLiteParameter("@vtime", DbType.DateTime);
                            sqliteCommand.Parameters.Add(parameter4);
                            SQLiteParameter parameter5 = new SQLiteParameter("@actkind", DbType.Int32);
                            sqliteCommand.Parameters.Add(parameter5);
                            SQLiteParameter parameter6 = new SQLiteParameter("@klknum", DbType.String);
                            sqliteCommand.Parameters.Add(parameter6);
                            SQLiteParameter parameter7 = new SQLiteParameter("@maclist", DbType.String);
                            sqliteCommand.Parameters.Add(parameter7);
                            SQLiteParameter parameter8 = new SQLiteParameter("@iplist", DbType.String);
                            sqliteCommand.Parameters.Add(parameter8);
                            SQLiteParameter parameter9 = new SQLiteParameter("@weixinname", DbType.String);
                            sqliteCommand.Parameters.Add(parameter9);
                            sqliteCommand.CommandText = "INSERT INTO ActList (oname, ip, ipfrom, vtime, actkind , klknum, maclist,iplist,weixinname) VALUES (@oname, @ip, @ipfrom, @vtime, @actkind, @klknum, @maclist,@iplist,@weixinname)";
                            using (StreamReader streamReader = new StreamReader((Stream)stream, Encoding.UTF8))
                            {
                                while (true)
                                {
                                    string line = (string)streamReader.ReadLine();
                                    bool endOfStream = line == null;
                                    if (endOfStream)
                                    {
                                        break;
                                    }
                                    string[] fields = line.Split(new char[]
                                    {
                                        ' '
                                    });
                                    parameter.Value = HttpUtility.UrlDecode(fields[0]);
                                    parameter2.Value = HttpUtility.UrlDecode(fields[1]);
                                    // ipfrom is the third and fourth fields, each decoded and then
                                    // joined by one space, so "city+x" and "isp" become "city x
                                    // isp".
                                    parameter3.Value = HttpUtility.UrlDecode(fields[2]) + " " + HttpUtility.UrlDecode(fields[3]);
                                    // As in ImportLoadActListLogs, the converted fields[4] is a
                                    // DateTime tick count, and a value out of range rolls back the
                                    // import.
                                    parameter4.Value = new DateTime(bp82XLCXWOGKioy5iR.PChJ7VkirGK5NiGXvd.bxS9v94p1(fields[4]));
                                    parameter5.Value = bp82XLCXWOGKioy5iR.PChJ7VkirGK5NiGXvd.C374KrZU9(fields[5]);
                                    // The optional columns are reset on every line so a short line
                                    // never inherits values from the line before it.
                                    parameter6.Value = "";
                                    parameter7.Value = "";
                                    parameter8.Value = "";
                                    parameter9.Value = "";
                                    bool hasCardNumber = fields.Length > 6;
                                    if (hasCardNumber)
                                    {
                                        // A non-empty card number is stored with its prefix, so
                                        // "1234" is saved as "******1234". SearchLocalActList
                                        // returns it unchanged.
                                        parameter6.Value = string.IsNullOrEmpty(HttpUtility.UrlDecode(fields[6])) ? "" : "******" + HttpUtility.UrlDecode(fields[6]);
                                    }
                                    bool hasMacList = fields.Length > 7;
                                    if (hasMacList)
                                    {
                                        parameter7.Value = HttpUtility.UrlDecode(fields[7]);
                                    }
                                    bool hasIpList = fields.Length > 8;
                                    if (hasIpList)
                                    {
                                        parameter8.Value = HttpUtility.UrlDecode(fields[8]);
                                    }
                                    bool hasWeixinName = fields.Length > 9;
                                    if (hasWeixinName)
                                    {
                                        parameter9.Value = HttpUtility.UrlDecode(fields[9]);
                                    }
                                    int num = sqliteCommand.ExecuteNonQuery();
                                }
                            }
                        }
                        // Nothing from this call is kept unless every line was inserted and this
                        // commit ran.
                        sqliteTransaction.Commit();
                    }
                    finally
                    {
                        bool hasTransaction = sqliteTransaction != null;
                        if (hasTransaction)
                        {
                            sqliteTransaction.Dispose();
                        }
                    }
                    result = "ok";
                    return result;
                }
            }
            catch (Exception ex)
            {
                MyDeBug.debug("savelogin:" + ex.ToString());
            }
            finally
            {
                ExitSyncLock();
            }
            result = "err";
            return result;
        }

        /// <summary>
        /// Takes the class lock with Monitor.Enter and blocks until it is free. Monitor locks are
        /// reentrant, so a thread that already holds it can call the data methods here without
        /// deadlock. Each call must be matched by one ExitSyncLock on the same thread.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EnterSyncLock()
        {
            Monitor.Enter(syncRoot);
        }

        /// <summary>
        /// Releases one level of the lock. Monitor.Exit throws SynchronizationLockException when
        /// the calling thread does not hold it, so each data method calls this from the finally
        /// that follows the try in which the lock was taken.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ExitSyncLock()
        {
            Monitor.Exit(syncRoot);
        }
    }
}
