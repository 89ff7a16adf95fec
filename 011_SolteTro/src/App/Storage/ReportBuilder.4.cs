/*
 * Reads and writes rows of the sys_config table in a SQLite database, keyed either by table name
 * or by numeric id. Every method follows the same sequence: get the database path, enter the
 * shared database lock, open a new connection, run the commands inside a transaction, commit, and
 * release the lock in the finally block. Writes report success as a bool based on the affected-row
 * count. Reads return input_time as a string of DateTime ticks, either alone or in a four-element
 * array. Any exception inside the try is shown in a MessageBox, and the method then returns false
 * or null.
 */
using System;
using System.Data;
using System.Data.SQLite;
using System.Windows.Forms;

namespace App.Storage
{
    partial class ReportBuilder
    {
        /// <summary>
        /// u63d2u5165u6216u8005u8986u76d6u4e00u6761u8bb0u5f55u5230u6570u636eu5e93
        /// </summary>
        public static bool DeleteRecordsInRange(DateTime dtStart, DateTime dtEnd, object oTableName, object oStatus, object oLastFile)
        {
            // The path is fetched before the try, so an exception here reaches the caller
            // directly, with no lock taken and no message box shown.
            string sConnStr = GetDatabasePath(true);
            try
            {
                // The lock covers the whole connection lifetime, and the finally block releases it
                // on every exit path, including the returns inside the using blocks.
                EnterDatabaseLock();
                using (SQLiteConnection SQLConStr = new SQLiteConnection(BuildConnectionString(sConnStr)))
                {
                    // Holds the affected-row count from ExecuteNonQuery, which decides the return
                    // value after commit.
                    int i = 0;
                    SQLConStr.Open();
                    using (SQLiteTransaction sLiteTran = SQLConStr.BeginTransaction())
                    {
                        using (SQLiteCommand oCmd = new SQLiteCommand(SQLConStr))
                        {
                            // The values are bound as parameters exactly as passed, so the caller
                            // controls their contents and nulls are not filtered here.
                            SQLiteParameter sLiteParaTableName = new SQLiteParameter("@the_table_name", DbType.String);
                            sLiteParaTableName.Value = oTableName;
                            oCmd.Parameters.Add(sLiteParaTableName);

                            SQLiteParameter sLiteParaLastFile = new SQLiteParameter("@last_file", DbType.String);
                            sLiteParaLastFile.Value = oLastFile;
                            oCmd.Parameters.Add(sLiteParaLastFile);

                            SQLiteParameter sLiteParaInputTime = new SQLiteParameter("@input_time", DbType.DateTime);
                            sLiteParaInputTime.Value = dtStart;
                            oCmd.Parameters.Add(sLiteParaInputTime);

                            SQLiteParameter sLiteParaInputTime1 = new SQLiteParameter("@end_input_time", DbType.DateTime);
                            sLiteParaInputTime1.Value = dtEnd;
                            oCmd.Parameters.Add(sLiteParaInputTime1);

                            // Convert.ToString returns an empty string for null, so a null or
                            // empty status selects the four-column insert and leaves status to
                            // whatever the column default is.
                            if (!string.IsNullOrEmpty(Convert.ToString(oStatus)))
                            {
                                // Every call adds a new row, even if a row for the same table name
                                // already exists.
                                oCmd.CommandText = "insert into sys_config(tablename,input_time,end_input_time,last_file_post_table,status) values (" +
                                           "@the_table_name,@input_time,@end_input_time,@last_file,@status)";

                                SQLiteParameter sLiteParaStatus = new SQLiteParameter("@status", DbType.String);
                                sLiteParaStatus.Value = oStatus;
                                oCmd.Parameters.Add(sLiteParaStatus);
                            }
                            else
                            {
                                oCmd.CommandText = "insert into sys_config(tablename,input_time,end_input_time,last_file_post_table) values (" +
                                           "@the_table_name,@input_time,@end_input_time,@last_file)";
                            }

                            i = oCmd.ExecuteNonQuery();
                        }
                        // The commit happens before the count is checked; a successful single
                        // insert gives i = 1 and returns true.
                        sLiteTran.Commit();

                        if (i > 0)
                        {
                            return true;
                        }
                        else
                        {
                            return false;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // A failure on open, insert or commit shows the full exception text and returns
                // false; the transaction is then disposed without Commit.
                MessageBox.Show(ex.ToString());
                return false;
            }
            finally
            {
                ExitDatabaseLock();
            }
        }

        public static bool HasMatchingRecord(object oTableName, object oLastFile, object oStatus)
        {
            string sConnStr = GetDatabasePath(true);
            try
            {
                EnterDatabaseLock();
                using (SQLiteConnection SQLConStr = new SQLiteConnection(BuildConnectionString(sConnStr)))
                {
                    int i = 0;
                    SQLConStr.Open();
                    using (SQLiteTransaction ts = SQLConStr.BeginTransaction())
                    {
                        using (SQLiteCommand oCmd = new SQLiteCommand(SQLConStr))
                        {
                            // The three parameters are created empty here and given their values
                            // just before the command runs.
                            SQLiteParameter p = new SQLiteParameter("@tablename", DbType.String);
                            oCmd.Parameters.Add(p);

                            SQLiteParameter lp = new SQLiteParameter("@last_file", DbType.String);
                            oCmd.Parameters.Add(lp);

                            SQLiteParameter r = new SQLiteParameter("@status", DbType.String);
                            oCmd.Parameters.Add(r);

                            using (SQLiteCommand cmd = new SQLiteCommand(SQLConStr))
                            {
                                p.Value = oTableName;
                                lp.Value = oLastFile;
                                r.Value = oStatus;
                                // The update matches by table name rather than by id, so every row
                                // sharing that name gets the same last file and status.
                                oCmd.CommandText = "update sys_config set last_file_post_table =@last_file,status = @status where tablename = @tablename";

                                i = oCmd.ExecuteNonQuery();
                            }
                        }
                        ts.Commit();

                        // For example, two rows named with oTableName give i = 2 and return true,
                        // while no matching row returns false without any error.
                        if (i > 0)
                        {
                            return true;
                        }
                        else
                        {
                            return false;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
                return false;
            }
            finally
            {
                ExitDatabaseLock();
            }
        }

        /// <summary>
        ///u88c5u5165u7cfbu7edfu914du7f6eu8868u4e2du7684u4e0au6b21u6570u636eu4e0au4f20u65f6u95f4
        /// </summary>
        public static string LoadTimestampText(int iIndex)
        {
            // Stays null unless a row with the given id exists and its input_time converts to a
            // DateTime.
            string sTableTime = null;

            string sConnStr = GetDatabasePath(true);
            try
            {
                EnterDatabaseLock();
                using (SQLiteConnection SQLConStr = new SQLiteConnection(BuildConnectionString(sConnStr)))
                {
                    SQLConStr.Open();
                    using (SQLiteTransaction ts = SQLConStr.BeginTransaction())
                    {
                        using (SQLiteCommand cmd = new SQLiteCommand(SQLConStr))
                        {
                            SQLiteParameter p = new SQLiteParameter("@index", DbType.Int32);
                            cmd.Parameters.Add(p);

                            using (SQLiteCommand oCmd = new SQLiteCommand(SQLConStr))
                            {
                                p.Value = iIndex;
                                cmd.CommandText = "select input_time from sys_config where id = @index";

                                // ExecuteScalar returns the first column of the first row, or null
                                // when no row has this id.
                                var obj = cmd.ExecuteScalar();
                                if (obj == null)
                                {
                                    // This early return skips Commit, but the finally block still
                                    // releases the lock.
                                    return sTableTime;

                                }

                                // The timestamp is returned as its tick count; for example, one
                                // second after DateTime.MinValue becomes "10000000".
                                DateTime dtTableTime = Convert.ToDateTime(obj);
                                Int64 iTicks = dtTableTime.Ticks;
                                sTableTime = iTicks.ToString();
                            }
                        }
                        ts.Commit();
                    }
                }
            }
            catch (Exception ex)
            {
                // After an error the method falls through and returns sTableTime, which is still
                // null if the failure happened before it was assigned.
                MessageBox.Show(ex.ToString());
            }
            finally
            {
                ExitDatabaseLock();
            }
            return sTableTime;
        }

        /// <summary>
        /// u6839u636edbu52a0u8f7du7cfbu7edfu914du7f6eu8868u5185u5bb9
        /// </summary>
        public static string[] GetRecordById(int iIndex)
        {
            // Stays null when no row matches, and also when reading the row throws.
            string[] sResult = null;

            string sConnStr = GetDatabasePath(true);
            try
            {
                EnterDatabaseLock();
                using (SQLiteConnection SQLConStr = new SQLiteConnection(BuildConnectionString(sConnStr)))
                {
                    SQLConStr.Open();
                    using (SQLiteTransaction ts = SQLConStr.BeginTransaction())
                    {
                        using (SQLiteCommand cmd = new SQLiteCommand(SQLConStr))
                        {
                            SQLiteParameter p = new SQLiteParameter("@index", DbType.Int32);
                            cmd.Parameters.Add(p);

                            using (SQLiteCommand oCmd = new SQLiteCommand(SQLConStr))
                            {
                                p.Value = iIndex;
                                cmd.CommandText = "select tablename ,last_file_post_table,status,input_time from sys_config where id = @index";
                                using (SQLiteDataReader sReader = (SQLiteDataReader)cmd.ExecuteReader())
                                {
                                    // Each row read replaces sResult, so if several rows matched,
                                    // the last one read is returned.
                                    while (sReader.Read())
                                    {

                                        string sTableName = sReader["tablename"].ToString();
                                        string sLastFile = sReader["last_file_post_table"].ToString();
                                        string sStatus = sReader["status"].ToString();
                                        // The direct cast needs the reader to give back a
                                        // DateTime; any other value throws here and is handled by
                                        // the catch block.
                                        DateTime sImportTime = (DateTime)(sReader["input_time"]);
                                        // The array layout is [0] table name, [1] last file, [2]
                                        // status, [3] input_time ticks, the same layout
                                        // FindRecordFields uses.
                                        string[] sRow = new string[4];
                                        sRow[0] = sTableName;
                                        sRow[1] = sLastFile;
                                        sRow[2] = sStatus;
                                        Int64 iTicks = sImportTime.Ticks;
                                        // This uses the same tick-string form as
                                        // LoadTimestampText, so a caller can rebuild the time with
                                        // new DateTime(long.Parse(sRow[3])).
                                        sRow[3] = iTicks.ToString();
                                        sResult = sRow;
                                    }
                                }
                            }
                        }
                        ts.Commit();
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
            finally
            {
                ExitDatabaseLock();
            }
            return sResult;
        }

        /// <summary>
        /// u539fu6709u8868u5185u5b58u5728u68c0u7d22
        /// </summary>
        public static string[] FindRecordFields(int iIndex)
        {
            // Stays null when there is no row, when the table name is empty, or when an exception
            // occurs.
            string[] sResult = null;
            string sConnStr = GetDatabasePath(true);
            try
            {
                EnterDatabaseLock();
                using (SQLiteConnection SQLConStr = new SQLiteConnection(BuildConnectionString(sConnStr)))
                {
                    SQLConStr.Open();
                    using (SQLiteTransaction ts = SQLConStr.BeginTransaction())
                    {
                        using (SQLiteCommand cmd = new SQLiteCommand(SQLConStr))
                        {
                            SQLiteParameter p = new SQLiteParameter("@index", DbType.Int32);
                            cmd.Parameters.Add(p);

                            using (SQLiteCommand oCmd = new SQLiteCommand(SQLConStr))
                            {
                                p.Value = iIndex;

                                cmd.CommandText = "select tablename from sys_config where id = @index";
                                // The as-cast gives null when no row exists, when the column is
                                // NULL, or when the value is not text; all of these return null
                                // before the full row is read.
                                string sTableName = cmd.ExecuteScalar() as string;
                                if (string.IsNullOrEmpty(sTableName))
                                {
                                    return sResult;
                                }

                                // The same command and its bound @index parameter are reused, and
                                // only CommandText changes, so the second query reads the same id.
                                cmd.CommandText = "select tablename ,last_file_post_table,status,input_time from sys_config where id = @index";
                                using (SQLiteDataReader sReader = (SQLiteDataReader)cmd.ExecuteReader())
                                {
                                    // Fills the same four-element layout as GetRecordById, and
                                    // again the last matching row wins.
                                    while (sReader.Read())
                                    {

                                        string tableName = sReader["tablename"].ToString();
                                        string lastFile = sReader["last_file_post_table"].ToString();
                                        string status = sReader["status"].ToString();
                                        DateTime sImportTime = (DateTime)(sReader["input_time"]);
                                        string[] sRow = new string[4];
                                        sRow[0] = tableName;
                                        sRow[1] = lastFile;
                                        sRow[2] = status;
                                        Int64 iTicks = sImportTime.Ticks;
                                        sRow[3] = iTicks.ToString();
                                        sResult = sRow;
                                    }
                                }
                            }
                        }
                        ts.Commit();
                    }
                }
            }
            catch (Exception ex)
            {
                // The error text is shown and the method returns null, or the row already assigned
                // if the failure came after it was read.
                MessageBox.Show(ex.ToString());
            }
            finally
            {
                ExitDatabaseLock();
            }
            return sResult;
        }

    }
}
