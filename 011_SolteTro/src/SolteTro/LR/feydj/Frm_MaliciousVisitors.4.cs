/*
 * Keeps a per-day local SQLite file of flagged visitors, keyed by cid and by ip, and lets the form
 * add, update and remove those records. GetFile works out the file path under the user's Documents
 * folder, creating folders as needed. InsertDatesToLocalDB, DeleteIP and DeleteCid each call
 * GetFile, DbCommon.CreateTableSQLite, then open their own connection on that path. Every one of
 * these calls DbCommon.CloseConnectionSQLite in its finally block. Failures are written to
 * LwAppLog and do not reach the caller as exceptions.
 */
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using LiveReception;
using LiveReception.feydj;
using System.Data.SQLite;

namespace SolteTro.LR.feydj
{
    public partial class Frm_MaliciousVisitors : Form
    {
        /// <summary>
        /// Upserts one record for the cid and one for the ip. Returns null when GetFile finds no
        /// path, an empty string when every statement ran and the transaction committed, and
        /// "error" after any exception.
        /// </summary>
        public static string InsertDatesToLocalDB(string cid, string ip, string kind, string tishi, string url)
        {
            // Passing true lets GetFile hand back a path even when today's file does not exist
            // yet.
            string dbLocalPath = GetFile(true);
            if (dbLocalPath != null)
            {
                string text;
                try
                {
                    DbCommon.CreateTableSQLite();
                    using (SQLiteConnection sQLiteConnection = new SQLiteConnection(DbCommon.GetConnectionSQLite(dbLocalPath)))
                    {
                        DbCommon.OpenConnectionSQLite(sQLiteConnection);
                        long num = 0L;
                        using (SQLiteCommand sqliteCommand = new SQLiteCommand(sQLiteConnection))
                        {
                            // The highest id is read once, before the transaction starts. Every
                            // insert below takes the next number from this local counter, so ids
                            // come from this value and not from the database.
                            DbCommon.SetCommandText(sqliteCommand, "SELECT MAX(id) FROM tbl_records_errors");
                            num = Convert.ToInt64(DbCommon.ExecuteScalar(sqliteCommand));
                        }
                        // On an exception, Commit is never reached and disposing the uncommitted
                        // transaction rolls it back. Either both the cid and the ip writes land or
                        // neither does.
                        using (SQLiteTransaction sqliteTransaction = (SQLiteTransaction)DbCommon.BeginTransation(sQLiteConnection))
                        {
                            // A single command carries all nine parameters for every statement
                            // below. Each statement only changes the command text and the values
                            // it needs, so values set by an earlier branch stay on the parameters.
                            using (SQLiteCommand sqliteCommand = new SQLiteCommand(sQLiteConnection))
                            {
                                SQLiteParameter sqliteParameter = new SQLiteParameter("@dataid", DbType.Int64);
                                DbCommon.AddParameters(sqliteCommand, sqliteParameter);
                                SQLiteParameter sqliteParameter5 = new SQLiteParameter("@ip", DbType.String);
                                DbCommon.AddParameters(sqliteCommand, sqliteParameter5);
                                SQLiteParameter sqliteParameter4 = new SQLiteParameter("@cid", DbType.String);
                                DbCommon.AddParameters(sqliteCommand, sqliteParameter4);
                                SQLiteParameter sqliteParameter7 = new SQLiteParameter("@text", DbType.String);
                                DbCommon.AddParameters(sqliteCommand, sqliteParameter7);
                                SQLiteParameter sqliteParameter8 = new SQLiteParameter("@url", DbType.String);
                                DbCommon.AddParameters(sqliteCommand, sqliteParameter8);
                                SQLiteParameter sqliteParameter6 = new SQLiteParameter("@kind", DbType.Int64);
                                DbCommon.AddParameters(sqliteCommand, sqliteParameter6);
                                SQLiteParameter sqliteParameter9 = new SQLiteParameter("@time", DbType.DateTime);
                                DbCommon.AddParameters(sqliteCommand, sqliteParameter9);
                                SQLiteParameter sqliteParameter10 = new SQLiteParameter("@created_at", DbType.String);
                                DbCommon.AddParameters(sqliteCommand, sqliteParameter10);
                                SQLiteParameter sqliteParameter11 = new SQLiteParameter("@updated_at", DbType.Int64);
                                DbCommon.AddParameters(sqliteCommand, sqliteParameter11);

                                // The cid block runs only for a non-empty cid. A row is updated
                                // only when exactly one row has that cid. A count of zero, or of
                                // two or more, takes the insert branch.
                                if (!string.IsNullOrEmpty(cid) && cid != "")
                                {
                                    DbCommon.SetCommandText(sqliteCommand, "SELECT COUNT(cid) FROM tbl_records_errors where cid = @cid");
                                    DbCommon.SetSQLiteParameterValue(sqliteParameter4, cid);
                                    int count = Convert.ToInt32(DbCommon.ExecuteScalar(sqliteCommand));
                                    if (count == 1)
                                    {
                                        // The update rewrites kind, text, url and created_at,
                                        // which holds the current wall-clock time as a long time
                                        // string. It leaves ip, time and updated_at as they were.
                                        DbCommon.SetCommandText(sqliteCommand, "UPDATE tbl_records_errors SET kind=@kind, text=@text, url=@url, created_at=@created_at where cid = @cid");
                                        DbCommon.SetSQLiteParameterValue(sqliteParameter4, cid);
                                        DbCommon.SetSQLiteParameterValue(sqliteParameter7, DbCommon.Filter(tishi));
                                        DbCommon.SetSQLiteParameterValue(sqliteParameter8, DbCommon.Filter(url));
                                        DbCommon.SetSQLiteParameterValue(sqliteParameter6, DbCommon.Filter(kind));
                                        DbCommon.SetSQLiteParameterValue(sqliteParameter10, CommonMethod.now().ToLongTimeString());
                                        DbCommon.ExecuteNonQuery(sqliteCommand);
                                    }
                                    else
                                    {
                                        DbCommon.SetCommandText(sqliteCommand, "INSERT INTO tbl_records_errors(id, cid, ip, kind, text, url, time, created_at, updated_at) VALUES (@dataid, @cid,@ip,@kind,@text,@url,@time,@created_at,@updated_at)");
                                        // Example: if MAX(id) was 7 and both the cid and the ip
                                        // are new, this insert gets id 8 and the ip block's insert
                                        // gets id 9.
                                        num += 1L;
                                        DbCommon.SetSQLiteParameterValue(sqliteParameter, num);
                                        DbCommon.SetSQLiteParameterValue(sqliteParameter5, DbCommon.Filter(ip));
                                        DbCommon.SetSQLiteParameterValue(sqliteParameter4, DbCommon.Filter(cid));
                                        DbCommon.SetSQLiteParameterValue(sqliteParameter7, DbCommon.Filter(tishi));
                                        DbCommon.SetSQLiteParameterValue(sqliteParameter8, DbCommon.Filter(url));
                                        DbCommon.SetSQLiteParameterValue(sqliteParameter6, DbCommon.Filter(kind));
                                        // time gets CommonMethod.getTime(), while created_at gets
                                        // a formatted time string, so the two columns are filled
                                        // from different sources.
                                        DbCommon.SetSQLiteParameterValue(sqliteParameter9, CommonMethod.getTime());
                                        DbCommon.SetSQLiteParameterValue(sqliteParameter10, CommonMethod.now().ToLongTimeString());
                                        // New rows start with updated_at set to 0. Neither update
                                        // branch ever changes it.
                                        DbCommon.SetSQLiteParameterValue(sqliteParameter11, 0);
                                        DbCommon.ExecuteNonQuery(sqliteCommand);
                                    }
                                }

                                // The ip block runs after the cid block on the same command. A
                                // call with both values can update one row and insert another, or
                                // insert two rows that carry the same cid and ip.
                                if (!string.IsNullOrEmpty(ip) && ip != "")
                                {
                                    // Only @ip is refreshed before this count. The other
                                    // parameters still hold whatever the cid block set, which is
                                    // harmless here because the count statement uses just @ip.
                                    DbCommon.SetCommandText(sqliteCommand, "SELECT COUNT(ip) FROM tbl_records_errors where ip = @ip");
                                    DbCommon.SetSQLiteParameterValue(sqliteParameter5, ip);
                                    int count = Convert.ToInt32(DbCommon.ExecuteScalar(sqliteCommand));
                                    if (count == 1)
                                    {
                                        // Matches on ip alone, so the cid stored on that row stays
                                        // as it was.
                                        DbCommon.SetCommandText(sqliteCommand, "UPDATE tbl_records_errors SET kind=@kind, text=@text, url=@url, created_at=@created_at where ip = @ip");
                                        DbCommon.SetSQLiteParameterValue(sqliteParameter5, ip);
                                        DbCommon.SetSQLiteParameterValue(sqliteParameter7, DbCommon.Filter(tishi));
                                        DbCommon.SetSQLiteParameterValue(sqliteParameter8, DbCommon.Filter(url));
                                        DbCommon.SetSQLiteParameterValue(sqliteParameter6, DbCommon.Filter(kind));
                                        DbCommon.SetSQLiteParameterValue(sqliteParameter10, CommonMethod.now().ToLongTimeString());
                                        DbCommon.ExecuteNonQuery(sqliteCommand);
                                    }
                                    else
                                    {
                                        DbCommon.SetCommandText(sqliteCommand, "INSERT INTO tbl_records_errors(id, cid, ip, kind, text, url, time, created_at, updated_at) VALUES (@dataid, @cid,@ip,@kind,@text,@url,@time,@created_at,@updated_at)");
                                        num += 1L;
                                        DbCommon.SetSQLiteParameterValue(sqliteParameter, num);
                                        // Both cid and ip are written on this row too. After an
                                        // insert in each block, the same cid can sit on two rows.
                                        DbCommon.SetSQLiteParameterValue(sqliteParameter5, DbCommon.Filter(ip));
                                        DbCommon.SetSQLiteParameterValue(sqliteParameter4, DbCommon.Filter(cid));
                                        DbCommon.SetSQLiteParameterValue(sqliteParameter7, DbCommon.Filter(tishi));
                                        DbCommon.SetSQLiteParameterValue(sqliteParameter8, DbCommon.Filter(url));
                                        DbCommon.SetSQLiteParameterValue(sqliteParameter6, DbCommon.Filter(kind));
                                        DbCommon.SetSQLiteParameterValue(sqliteParameter9, CommonMethod.getTime());
                                        DbCommon.SetSQLiteParameterValue(sqliteParameter10, CommonMethod.now().ToLongTimeString());
                                        DbCommon.SetSQLiteParameterValue(sqliteParameter11, 0);
                                        DbCommon.ExecuteNonQuery(sqliteCommand);
                                    }
                                }
                            }
                            DbCommon.CommitSQLite(sqliteTransaction);
                        }
                        // Reached only after a successful commit. An empty string is how callers
                        // tell success apart from "error".
                        text = string.Empty;
                    }
                }
                catch (Exception ex)
                {
                    LwAppLog.Write("Frm_MaliciousVisitors.InsertDatesToLocalDB", ex.ToString(), null);
                    text = "error";
                }
                finally
                {
                    // Runs on success and on failure alike, after the using blocks have already
                    // disposed the connection.
                    DbCommon.CloseConnectionSQLite();
                }
                return text;
            }
            // Only reached when GetFile returned null: no file and no folder could be set up, or
            // an exception was logged there.
            return null;
        }

        /// <summary>
        /// Removes every row whose ip matches, not just one, inside a transaction. Errors are
        /// logged and swallowed, so the caller gets no signal that nothing was deleted.
        /// </summary>
        public static void DeleteIP(string ip)
        {
            // The result is passed straight on to the connection string, and any failure that
            // follows lands in the catch block.
            string dbLocalPath = GetFile(true);
            try
            {
                DbCommon.CreateTableSQLite();
                using (SQLiteConnection sQLiteConnection = new SQLiteConnection(DbCommon.GetConnectionSQLite(dbLocalPath)))
                {
                    DbCommon.OpenConnectionSQLite(sQLiteConnection);
                    using (SQLiteTransaction sqliteTransaction = (SQLiteTransaction)DbCommon.BeginTransation(sQLiteConnection))
                    {
                        string commandText = "DELETE FROM tbl_records_errors WHERE ip = @ip";
                        using (SQLiteCommand sqliteCommand = new SQLiteCommand(sQLiteConnection))
                        {
                            SQLiteParameter sqliteParameter = new SQLiteParameter("@ip", DbType.String);
                            DbCommon.SetSQLiteParameterValue(sqliteParameter, ip);
                            DbCommon.SetCommandText(sqliteCommand, commandText);
                            DbCommon.AddParameters(sqliteCommand, sqliteParameter);
                            DbCommon.ExecuteNonQuery(sqliteCommand);
                        }
                        DbCommon.CommitSQLite(sqliteTransaction);
                    }
                }
            }
            catch (Exception ex)
            {
                LwAppLog.Write("Frm_MaliciousVisitors.DeleteIP", ex.ToString(), null);
            }
            finally
            {
                DbCommon.CloseConnectionSQLite();
            }
        }

        /// <summary>
        /// Removes every row with the given cid. Unlike DeleteIP, it runs the DELETE without an
        /// explicit transaction.
        /// </summary>
        public static void DeleteCid(string cid)
        {
            string dbLocalPath = GetFile(true);
            try
            {
                DbCommon.CreateTableSQLite();
                using (SQLiteConnection sQLiteConnection = new SQLiteConnection(DbCommon.GetConnectionSQLite(dbLocalPath)))
                {
                    DbCommon.OpenConnectionSQLite(sQLiteConnection);
                    string commandText = "DELETE FROM tbl_records_errors WHERE cid = @cid";
                    using (SQLiteCommand sqliteCommand = new SQLiteCommand(sQLiteConnection))
                    {
                        SQLiteParameter sqliteParameter = new SQLiteParameter("@cid", DbType.String);
                        DbCommon.SetSQLiteParameterValue(sqliteParameter, cid);
                        DbCommon.SetCommandText(sqliteCommand, commandText);
                        DbCommon.AddParameters(sqliteCommand, sqliteParameter);
                        DbCommon.ExecuteNonQuery(sqliteCommand);
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures here are logged under the DeleteIP tag, so log entries from both delete
                // methods share one label.
                LwAppLog.Write("Frm_MaliciousVisitors.DeleteIP", ex.ToString(), null);
            }
            finally
            {
                DbCommon.CloseConnectionSQLite();
            }
        }

        /// <summary>
        /// Builds
        /// Documents\LiveTalk_WS_LW\&lt;VersionNo&gt;\SysLog\&lt;yyyyMMdd&gt;\MaliciousVisitors.db.
        /// Because the day folder changes at midnight, each calendar day gets its own database
        /// file. Returns the path, or null when there is no file and createfile is false, or on any
        /// exception.
        /// </summary>
        public static string GetFile(bool createfile)
        {
            string text2;
            try
            {
                // Folders are created whatever createfile says, so even a lookup-only call leaves
                // the SysLog and day directories on disk.
                string path = CommonMethod.CombinePath(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "LiveTalk_WS_LW", LwConst.VersionNo, "SysLog");
                if (!Directory.Exists(path))
                {
                    Directory.CreateDirectory(path);
                }

                // Uses the local date as eight digits, year then month then day. This is
                // DateTime.Now, not CommonMethod.now() as used for record times.
                path += "\\" + DateTime.Now.ToString("yyyyMMdd");
                if (!Directory.Exists(path))
                {
                    Directory.CreateDirectory(path);
                }
                path += "/MaliciousVisitors.db";
                // With createfile false, an existing file returns its path and a missing one
                // returns null. The nested File.Exists picks between the two within this branch.
                if (File.Exists(path) || !createfile)
                {
                    text2 = File.Exists(path) ? path : null;
                }
                else
                {
                    // Reached only when the file is missing and createfile is true. The new path
                    // is handed to AddLogsPathrecord together with the Logs folder read from the
                    // "logsPath" ini entry. The file itself is not created here: the path is
                    // returned for the caller's connection to use.
                    AddLogsPathrecord(CommonMethod.IniReadValue("logsPath", "path") + @"\Logs", path);
                    text2 = path;
                }
            }
            catch (Exception ex)
            {
                LwAppLog.Write("Frm_MaliciousVisitors.GetFile", ex.ToString(), null);
                text2 = null;
            }
            return text2;
        }

        /// <summary>
        /// Link click handler. All the clearing work is left to MethodForClearDataFile.
        /// </summary>
        private void linkLabel2_LinkClicked(object sender, EventArgs e)
        {
            MethodForClearDataFile();
        }
    }
}
