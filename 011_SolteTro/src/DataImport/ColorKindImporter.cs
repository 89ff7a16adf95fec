/*
 * Builds folder and file paths under the user's Documents directory, prepares a working database
 * file and reads one row of nine values from a SQLite database. Each path builder creates two
 * nested folders if they are missing, then appends a shared or per-operator file name.
 * ResolveOperatorName sets isInitialized, which DeleteTempFile and PurgeTempFile read to decide
 * whether the working file is copied from a template under the startup path or from the current
 * database file. QueryRecordsByDate can set BrowserStartupHelper.AllowInsecure on certain errors,
 * and after that both temp-file methods return null without touching the disk.
 */
using System;
using System.Linq;
using System.IO;
using System.Resources;
using System.Data;
using System.Data.SQLite;
using Access;
using SolteTro.LR.Dialog;

namespace DataImport
{
    internal partial class ColorKindImporter
    {
        /// <summary>
        /// True only after ResolveOperatorName returned the shared path; it is reset to false when
        /// the per-operator path is built.
        /// </summary>
        private static bool isInitialized;
        private static Action<SolteTro.LR.DomainGroup> onDomainGroupChanged;

        /// <summary>
        /// Returns a per-operator file path and creates both folder levels on the way, so the
        /// folders exist even if the file is never created.
        /// </summary>
        public static string ResolveDataDirectory()
        {
            string dbPath = string.Concat(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), GetResourceString(37790), GetDefaultObject(), GetResourceString(61692));
            if (!Directory.Exists(dbPath))
                Directory.CreateDirectory(dbPath);
            dbPath = string.Concat(dbPath, GetWebsiteId(GetSettings()), GetResourceString(37790));
            if (!Directory.Exists(dbPath))
                Directory.CreateDirectory(dbPath);
            SolteTro.LR.PublicData publicData = (SolteTro.LR.PublicData)GetPublicData();
            string[] str = new string[5];
            str[0] = dbPath;
            str[1] = (string)GetResources();
            str[2] = (string)GetResourceString(45788);
            // When operatorid is zero or negative, the current tick count goes into the name
            // instead, so each such call yields a different path.
            str[3] = publicData.operatorid > 0 ? (string)CheckString(publicData.operatorid) : DateTime.Now.Ticks.ToString();
            str[4] = (string)GetResourceString(151790);
            return string.Concat(str);
        }

        /// <summary>
        /// Uses the same two-level folder as the other builders but returns a fixed file name, with
        /// nothing operator-specific.
        /// </summary>
        public static string PrepareStorageFolder()
        {
            string dbPath = string.Concat(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), GetResourceString(37790), GetDefaultObject(), GetResourceString(61692));
            if (!Directory.Exists(dbPath))
                Directory.CreateDirectory(dbPath);
            dbPath = string.Concat(dbPath, GetWebsiteId(GetSettings()), GetResourceString(37790));
            if (!Directory.Exists(dbPath))
                Directory.CreateDirectory(dbPath);
            return string.Concat(dbPath, GetResourceString(976562));
        }

        public static string ResolveOperatorName()
        {
            string dbPath = string.Concat(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), GetResourceString(37790), GetDefaultObject(), GetResourceString(61692));
            if (!Directory.Exists(dbPath))
                Directory.CreateDirectory(dbPath);
            dbPath = string.Concat(dbPath, GetWebsiteId(GetSettings()), GetResourceString(37790));
            if (!Directory.Exists(dbPath))
                Directory.CreateDirectory(dbPath);
            // Set before the branch so that it stays true only when the shared path is returned
            // below.
            isInitialized = true;
            SolteTro.LR.PublicData publicData = (SolteTro.LR.PublicData)GetPublicData();
            SetOperatorFrm.operatorkind quanxian = (SetOperatorFrm.operatorkind)publicData.quanxianint;
            // The shared path is chosen if there is no operator id, if CheckPurview for k2 is
            // nonzero, or if bit 32768 of quanxianint is clear; e.g. id 5, quanxianint 32768 and
            // CheckPurview returning 0 give the per-operator path.
            bool isShared = publicData.operatorid <= 0
                || CheckPurview(SetOperatorFrm.operatorkind.k2) != 0L
                || ((long)quanxian & 32768L) == 0L;
            if (isShared)
                return string.Concat(dbPath, GetResources(), GetResourceString(151790));
            // Inserts the raw operatorid, whereas ResolveDataDirectory passes it through
            // CheckString.
            dbPath = string.Concat(new object[] { dbPath, GetResources(), GetResourceString(45788), publicData.operatorid, GetResourceString(151790) });
            isInitialized = false;
            return dbPath;
        }

        /// <summary>
        /// Returns the working database path, copying a file into place when needed; nothing is
        /// deleted, and null means either that the method was skipped or that it failed.
        /// </summary>
        public static string DeleteTempFile(bool isEncoding)
        {
            try
            {
                // Once QueryRecordsByDate has set this flag, the method returns null without
                // checking or copying anything.
                if (BrowserStartupHelper.AllowInsecure)
                    return null;
                string dbPath = (string)GetDataPath();
                // A copy is made only when isEncoding is true and the file is missing; otherwise
                // an existing file is returned and a missing one yields null.
                if (File.Exists(dbPath) || !isEncoding)
                {
                    if (!File.Exists(dbPath))
                        return null;
                    // Resets attributes such as read-only so the file can be opened for writing
                    // later.
                    if (File.GetAttributes(dbPath) != FileAttributes.Normal)
                        File.SetAttributes(dbPath, FileAttributes.Normal);
                    return dbPath;
                }
                // The template is used when ResolveOperatorName last took the shared branch or
                // when the current database file does not exist.
                if (isInitialized || !File.Exists((string)GetCurrentDbFilePath()))
                {
                    CopyFile(string.Concat(GetStartupPath(), GetResourceString(61744)), dbPath);
                    IsPermitted(dbPath, BrowserStartupHelper.Delimiter, DecryptText(GetResourceString(379910), BrowserStartupHelper.AgentName));
                }
                else
                {
                    CopyFile(GetCurrentDbFilePath(), dbPath);
                }
                return dbPath;
            }
            catch (Exception ex)
            {
                // Every exception is logged and turned into null, so callers cannot tell a failure
                // from the skipped cases.
                LogDebug(string.Concat(GetResourceString(976594), ex.ToString()));
                return null;
            }
        }

        /// <summary>
        /// Always returns false.
        /// </summary>
        public static bool IsLegacyMode()
        {
            return false;
        }

        /// <summary>
        /// Follows the same decisions as DeleteTempFile but returns through a single result
        /// variable.
        /// </summary>
        public static string PurgeTempFile(bool isEncoding)
        {
            string result = null;
            try
            {
                if (BrowserStartupHelper.AllowInsecure)
                    return result;
                string dbPath = (string)GetDataPath();
                bool useExisting = File.Exists(dbPath) || !isEncoding;
                if (useExisting)
                {
                    if (File.Exists(dbPath))
                    {
                        if (File.GetAttributes(dbPath) != FileAttributes.Normal)
                            File.SetAttributes(dbPath, FileAttributes.Normal);
                        result = dbPath;
                    }
                    return result;
                }
                bool fromTemplate = isInitialized || !File.Exists((string)GetCurrentDbFilePath());
                if (fromTemplate)
                {
                    CopyFile(string.Concat(GetStartupPath(), GetResourceString(61744)), dbPath);
                    IsPermitted(dbPath, BrowserStartupHelper.Delimiter, DecryptText(GetResourceString(379910), BrowserStartupHelper.AgentName));
                }
                else
                {
                    CopyFile(GetCurrentDbFilePath(), dbPath);
                }
                result = dbPath;
            }
            catch (Exception ex)
            {
                LogDebug(string.Concat(GetResourceString(976594), ex.ToString()));
                result = null;
            }
            return result;
        }

        /// <summary>
        /// Nothing is written here; an existing file in the per-site folder is moved to a name that
        /// ends in a new Guid, so repeated calls never collide, and errors are only logged.
        /// </summary>
        public static void WriteDiagnosticsReport()
        {
            try
            {
                string[] str = new string[6];
                str[0] = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
                str[1] = (string)GetResourceString(37790);
                str[2] = (string)GetDefaultObject();
                str[3] = (string)GetResourceString(61692);
                str[4] = (string)GetWebsiteId(GetSettings());
                str[5] = (string)GetResourceString(37790);
                string dbPath = string.Concat(string.Concat(str), GetResourceString(976652));
                if (File.Exists(dbPath))
                {
                    MoveFile(dbPath, string.Concat(new object[] { Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), GetResourceString(37790), GetDefaultObject(), GetResourceString(61692), GetWebsiteId(GetSettings()), GetResourceString(37790), Guid.NewGuid() }));
                }
            }
            catch (Exception ex)
            {
                LogDebug(string.Concat(GetResourceString(976690), ex.ToString()));
            }
        }

        /// <summary>
        /// Returns the nine columns of the first row matching the date, nine zeros when no row
        /// matches, or null when the path is null or the query fails.
        /// </summary>
        public static object[] QueryRecordsByDate(DateTime upddate)
        {
            object[] result = null;
            string localDB = (string)BoxBool(true);

            // A null path returns null without opening a connection.
            if (localDB != null)
            {
                try
                {
                    using (SQLiteConnection conn = new SQLiteConnection((string)BuildConnectionString(localDB)))
                    {
                        OpenConnection(conn);
                        using (SQLiteCommand cd = new SQLiteCommand(conn))
                        {
                            SQLiteParameter parameter = new SQLiteParameter((string)GetResourceString(61804), DbType.DateTime);
                            cd.Parameters.Add(parameter);
                            parameter.Value = upddate;
                            cd.CommandText = (string)GetResourceString(61828);
                            using (SQLiteDataReader dr = cd.ExecuteReader())
                            {
                                // Only the first row is read; any later rows are ignored.
                                if (dr.Read())
                                {
                                    result = new object[9] { dr.GetValue(0), dr.GetValue(1), dr.GetValue(2), dr.GetValue(3), dr.GetValue(4), dr.GetValue(5), dr.GetValue(6), dr.GetValue(7), dr.GetValue(8) };
                                    return result;
                                }
                            }
                        }
                    }
                    // Zeros mark a query that ran but found nothing, which keeps that case apart
                    // from the null returned on error.
                    result = new object[9] { 0, 0, 0, 0, 0, 0, 0, 0, 0 };
                    return result;
                }
                catch (Exception ex)
                {
                    LogDebug(string.Concat(GetResourceString(245592), ex.ToString()));
                    // If the message contains either of two resource strings, the flag is set, and
                    // later temp-file calls return null at once.
                    if (ex.Message.IndexOf((string)GetResourceString(976762)) > -1 || ex.Message.IndexOf((string)GetResourceString(976800)) > -1)
                    {
                        BrowserStartupHelper.AllowInsecure = true;
                    }
                    return null;
                }
            }
            else
            {
                return result;
            }
        }
    }
}
