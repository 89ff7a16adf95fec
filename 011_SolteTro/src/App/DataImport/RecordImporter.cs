/*
 * Builds per-site storage paths under the user's Personal folder and prepares a local SQLite file
 * from either the current database file or a template in the startup folder. It also archives an
 * existing report file under a timestamped name and reads one row of daily figures. The three path
 * builders each make sure two nested directories exist: a base folder built from the Personal
 * folder and the runtime context, and a subfolder named by the website id from the settings.
 * GetOperatorPermissionSummary sets the shared isConfigured flag, and both Prepare methods read
 * that flag to choose between the template and the current database file. A query failure with a
 * recognised message sets ConnectionStringDecoder.IsDatabaseUnreadable, and after that both
 * Prepare methods return null without touching any file.
 */
namespace App.DataImport {
    using System;
    using System.Data;
    using System.Data.SQLite;
    using System.IO;
    using System.Runtime.CompilerServices;
    
    
    internal partial class RecordImporter {
        
        /// <summary>
        /// Set to true by GetOperatorPermissionSummary, which resets it to false only when it
        /// returns an operator-specific path. While it is true, a missing session file is filled
        /// from the startup template, even if the current database file exists.
        /// </summary>
        private static bool isConfigured;
        
        private static Action<SolteTro.LR.DomainGroup> domainGroupCallback;
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        [SpecialName]
        public static string BuildDataFilePath() {
            // Each directory is created only if it is missing, so repeated calls are harmless and
            // the later Combine-style concatenations always point into existing folders.
            string path = (string)ConcatFourStrings(GetSpecialFolderPath(Environment.SpecialFolder.Personal), GetStringById(43902), GetRuntimeContext(), GetStringById(43908));
            if (!DirectoryExists(path)) {
                CreateDirectory(path);
            }
            path = (string)ConcatThreeStrings(path, GetWebsiteId(GetSettings()), GetStringById(43902));
            if (!DirectoryExists(path)) {
                CreateDirectory(path);
            }
            string[] strArray = new string[5];
            strArray[0] = path;
            strArray[1] = (string)GetResourceText();
            strArray[2] = (string)GetStringById(59984);
            // A positive operator id gives a stable per-operator name; otherwise the current tick
            // count is used, so each call without an operator produces a new name. For example, id
            // 7 yields "...7...", and id 0 yields "...638...".
            strArray[3] = ((SolteTro.LR.PublicData)GetPublicData()).operatorid > 0
                ? ((SolteTro.LR.PublicData)GetPublicData()).operatorid.ToString()
                : GetNow().Ticks.ToString();
            strArray[4] = (string)GetStringById(82050);
            return (string)ConcatStringArray(strArray);
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        [SpecialName]
        public static string GetDatabaseFilePath() {
            string path = (string)ConcatFourStrings(GetSpecialFolderPath(Environment.SpecialFolder.Personal), GetStringById(43902), GetRuntimeContext(), GetStringById(43908));
            if (!DirectoryExists(path)) {
                CreateDirectory(path);
            }
            path = (string)ConcatThreeStrings(path, GetWebsiteId(GetSettings()), GetStringById(43902));
            if (!DirectoryExists(path)) {
                CreateDirectory(path);
            }
            // Uses the same two directories as BuildDataFilePath and appends one fixed file name
            // with no operator segment.
            return (string)ConcatTwoStrings(path, GetStringById(781682));
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        [SpecialName]
        public static string GetOperatorPermissionSummary() {
            string path = (string)ConcatFourStrings(GetSpecialFolderPath(Environment.SpecialFolder.Personal), GetStringById(43902), GetRuntimeContext(), GetStringById(43908));
            if (!DirectoryExists(path)) {
                CreateDirectory(path);
            }
            path = (string)ConcatThreeStrings(path, GetWebsiteId(GetSettings()), GetStringById(43902));
            if (!DirectoryExists(path)) {
                CreateDirectory(path);
            }
            // Set before the permission check; the per-operator branch clears it again before
            // returning.
            isConfigured = true;
            SolteTro.LR.Dialog.SetOperatorFrm.operatorkind operatorkind2 = (SolteTro.LR.Dialog.SetOperatorFrm.operatorkind)((SolteTro.LR.PublicData)GetPublicData()).quanxianint;
            bool flag;
            // The shared path is chosen when there is no operator (id <= 0) or the k2 purview
            // check returns non-zero. Otherwise it is chosen only when bit 32768 of quanxianint is
            // clear. For example, with operator id 5, a zero k2 check and quanxianint 32768, flag
            // is false and the path includes 5.
            if (((SolteTro.LR.PublicData)GetPublicData()).operatorid <= 0
                || CheckOperatorPurview(SolteTro.LR.Dialog.SetOperatorFrm.operatorkind.k2) != 0L) {
                flag = true;
            } else {
                flag = ((long)operatorkind2 & 32768L) <= 0L;
            }
            if (flag) {
                // The shared path leaves isConfigured true.
                return (string)ConcatThreeStrings(path, GetResourceText(), GetStringById(82050));
            }
            object[] objArray = new object[5];
            objArray[0] = path;
            objArray[1] = GetResourceText();
            objArray[2] = GetStringById(59984);
            objArray[3] = ((SolteTro.LR.PublicData)GetPublicData()).operatorid;
            objArray[4] = GetStringById(82050);
            path = (string)ConcatObjectArray(objArray);
            isConfigured = false;
            return path;
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string PrepareSessionFilePath(bool a) {
            try {
                if (Configuration.ConnectionStringDecoder.IsDatabaseUnreadable) {
                    return null;
                }
                string path = (string)GetSessionValue();
                if (!FileExists(path) && a) {
                    // Only the template copy is followed by CheckSiteAccess with the decoder's
                    // access code and a decrypted value. A copy of the current database file skips
                    // that step.
                    if (isConfigured || !FileExists(GetCurrentDbFilePath())) {
                        CopyFile(ConcatTwoStrings(GetStartupPath(), GetStringById(230248)), path);
                        CheckSiteAccess(path, Configuration.ConnectionStringDecoder.AccessCode, DecryptText(GetStringById(407260), Configuration.ConnectionStringDecoder.CipherKey));
                    } else {
                        CopyFile(GetCurrentDbFilePath(), path);
                    }
                    return path;
                }
                if (!FileExists(path)) {
                    return null;
                }
                // Normal is valid only on its own, so any other attribute set, such as ReadOnly or
                // Archive, is replaced so that later writes to the file can succeed.
                if (GetFileAttributes(path) != FileAttributes.Normal) {
                    SetFileAttributes(path, FileAttributes.Normal);
                }
                return path;
            } catch (Exception exception) {
                LogDebug(ConcatTwoStrings(GetStringById(781714), exception.ToString()));
                return null;
            }
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsEnabled() {
            return false;
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string PrepareReadableFilePath(bool a) {
            string str = null;
            try {
                if (Configuration.ConnectionStringDecoder.IsDatabaseUnreadable) {
                    return null;
                }
                string path = (string)GetSessionValue();
                // flag is false only when the file is missing and creation was requested.
                bool flag = FileExists(path) || !a;
                if (!flag) {
                    if (isConfigured || !FileExists(GetCurrentDbFilePath())) {
                        CopyFile(ConcatTwoStrings(GetStartupPath(), GetStringById(230248)), path);
                        CheckSiteAccess(path, Configuration.ConnectionStringDecoder.AccessCode, DecryptText(GetStringById(407260), Configuration.ConnectionStringDecoder.CipherKey));
                    } else {
                        CopyFile(GetCurrentDbFilePath(), path);
                    }
                    str = path;
                } else if (FileExists(path)) {
                    if (GetFileAttributes(path) != FileAttributes.Normal) {
                        SetFileAttributes(path, FileAttributes.Normal);
                    }
                    str = path;
                }
            } catch (Exception exception) {
                LogDebug(ConcatTwoStrings(GetStringById(781714), exception.ToString()));
                str = null;
            }
            return str;
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SaveOperatorReport() {
            try {
                string[] strArray = new string[6];
                strArray[0] = (string)GetSpecialFolderPath(Environment.SpecialFolder.Personal);
                strArray[1] = (string)GetStringById(43902);
                strArray[2] = (string)GetRuntimeContext();
                strArray[3] = (string)GetStringById(43908);
                strArray[4] = (string)GetWebsiteId(GetSettings());
                strArray[5] = (string)GetStringById(43902);
                string str = (string)ConcatStringArray(strArray);
                str = (string)ConcatTwoStrings(str, GetStringById(781772));
                if (!FileExists(str)) {
                    return;
                }
                // The destination name is the site directory followed by the value of
                // GetTimestamp, assembled through the object-array concatenation.
                MoveFile(str, ConcatObjectArray(new object[] {
                    GetSpecialFolderPath(Environment.SpecialFolder.Personal),
                    GetStringById(43902),
                    GetRuntimeContext(),
                    GetStringById(43908),
                    GetWebsiteId(GetSettings()),
                    GetStringById(43902),
                    (object)GetTimestamp()
                }));
            } catch (Exception exception) {
                LogDebug(ConcatTwoStrings(GetStringById(781810), exception.ToString()));
            }
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static object[] LoadDailyRecords(DateTime time) {
            string csjText = (string)BoxBoolean(true);
            if (csjText == null) {
                return null;
            }
            object[] result;
            try {
                // The connection, the command and the reader each sit in their own try/finally, so
                // they are disposed in reverse order even when the query throws.
                SQLiteConnection storedData = new SQLiteConnection((string)WrapDbValue(csjText));
                try {
                    OpenConnection(storedData);
                    SQLiteCommand db = new SQLiteCommand(storedData);
                    try {
                        // The DateTime parameter is added and bound before the command text is
                        // set. The text is expected to reference it by that name.
                        SQLiteParameter param = new SQLiteParameter((string)GetStringById(229416), DbType.DateTime);
                        AddParameter(GetCommandParameters(db), param);
                        SetParameterValue(param, (object)time);
                        SetCommandText(db, GetStringById(229912));
                        SQLiteDataReader reader = (SQLiteDataReader)ExecuteSqlReader(db);
                        try {
                            if (ReadNextRow(reader)) {
                                object[] row = new object[9];
                                for (int i = 0; i < row.Length; i++) {
                                    row[i] = GetReaderValue(reader, i);
                                }
                                // Returning from inside the nested try blocks still runs every
                                // finally block, so the reader, the command and the connection are
                                // all disposed.
                                return row;
                            }
                        } finally {
                            if (reader != null) {
                                DisposeObject(reader);
                            }
                        }
                    } finally {
                        if (db != null) {
                            DisposeObject(db);
                        }
                    }
                } finally {
                    if (storedData != null) {
                        DisposeObject(storedData);
                    }
                }
                // Reached only when the query yields no row, so callers always receive nine values
                // on success.
                result = new object[] {
                    0,
                    0,
                    0,
                    0,
                    0,
                    0,
                    0,
                    0,
                    0,
                };
            } catch (Exception exception) {
                LogDebug(ConcatTwoStrings(GetStringById(153232), exception.ToString()));
                // These message matches mark the database as unreadable, so later Prepare calls
                // return null at once instead of trying the file again.
                if (IndexOfText(GetExceptionMessage(exception), GetStringById(781882)) > -1
                    || IndexOfText(GetExceptionMessage(exception), GetStringById(781920)) > -1) {
                    Configuration.ConnectionStringDecoder.IsDatabaseUnreadable = true;
                }
                result = null;
            }
            return result;
        }
    }
}
