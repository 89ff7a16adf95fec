/*
 * Keeps login and heartbeat records in a SQLite database file kept per section and per server
 * under the user's Personal folder. GetLogFile finds that file and, when asked, creates it by
 * copying a template from the application's data folder. The three data methods each get that
 * path, take the shared lock through LockFlagEnter, open a fresh connection, and call LockFlagExit
 * in a finally block. savelogin bulk-inserts text lines, updatelogintick updates or inserts one
 * row, and GetDownTicks reads the first row at or after a time. Success returns an empty string or
 * an array; failures show a message box and return null.
 */
using System;
using System.Data;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Data.SQLite;
using System.IO;
using SolteTro.LR.Common;
using SolteTro.LR.Base;
namespace SolteTro.LR.Dialog
{
    public partial class frmConfigLog : Form
    {
        #region 登陆日志
        /// <summary>
        /// Returns "" once every line is committed, and null when no database path is found or
        /// anything throws; each input line must hold at least nine space-separated fields.
        /// </summary>
        public static string savelogin(Stream ms)
        {
            string result;
            string sconfigfile = GetLogFile(true);
            if (sconfigfile == null)
            {
                return null;
            }
            try
            {
                // The lock is held across opening, inserting and committing, and the finally below
                // releases it on both the success path and the failure path.
                LockFlagEnter();
                string spath = "data source=" + sconfigfile;
                using (SQLiteConnection cn = new SQLiteConnection(spath))
                {
                    cn.Open();
                    // All lines go in one transaction. An exception before Commit leaves the
                    // transaction uncommitted, so disposing it rolls the whole batch back and no
                    // partial import remains.
                    using (SQLiteTransaction trans = cn.BeginTransaction())
                    {
                        using (SQLiteCommand cmd = new SQLiteCommand(cn))
                        {
                            // The parameters are created once and reused for every line; only
                            // their values change before each ExecuteNonQuery.
                            var idParam = new SQLiteParameter("id", DbType.String);
                            var categoryParam = new SQLiteParameter("category", DbType.String);
                            var lengthParam = new SQLiteParameter("length", DbType.String);
                            var appParam = new SQLiteParameter("app", DbType.String);
                            var useframeParam = new SQLiteParameter("useframe", DbType.String);
                            var keylengthParam = new SQLiteParameter("keylength", DbType.String);
                            var trafficperiodParam = new SQLiteParameter("trafficperiod", DbType.String);
                            var emailParam = new SQLiteParameter("email", DbType.String);
                            var areaidParam = new SQLiteParameter("areaid", DbType.String);
                            var remarkParam = new SQLiteParameter("remark", DbType.String);
                            var dataParam = new SQLiteParameter("data", DbType.String);
                            var typeParam = new SQLiteParameter("type", DbType.String);
                            var timeParam = new SQLiteParameter("time", DbType.DateTime);
                            cmd.Parameters.Add(idParam);
                            cmd.Parameters.Add(categoryParam);
                            cmd.Parameters.Add(lengthParam);
                            cmd.Parameters.Add(appParam);
                            cmd.Parameters.Add(useframeParam);
                            cmd.Parameters.Add(keylengthParam);
                            cmd.Parameters.Add(trafficperiodParam);
                            cmd.Parameters.Add(emailParam);
                            cmd.Parameters.Add(areaidParam);
                            cmd.Parameters.Add(remarkParam);
                            cmd.Parameters.Add(dataParam);
                            cmd.Parameters.Add(typeParam);
                            cmd.Parameters.Add(timeParam);
                            cmd.CommandText = "insert into userlogin(id, app, length, category, keylength, [time], data, trafficperiod, useframe   ,email ,areaid ,remark ,type ) values(@id, @app, @length, @category, @keylength, @time,  @data, @trafficperiod, @useframe   , @email  , @areaid , @remark , @type)";
                            // Disposing the StreamReader also closes the caller's stream, so ms
                            // cannot be read again after this call.
                            StreamReader sr = new StreamReader(ms, Encoding.Default);
                            try
                            {
                                string s;
                                while ((s = sr.ReadLine()) != null)
                                {
                                    // Splitting on single spaces means a double space yields an
                                    // empty field and shifts every later position. Only the ninth
                                    // token reaches data, and anything after it is dropped.
                                    string[] sarr = s.Split(' ');
                                    if (sarr.Length < 9)
                                    {
                                        continue;
                                    }
                                    // These four columns are always stored as empty strings for
                                    // imported lines.
                                    trafficperiodParam.Value = "";
                                    emailParam.Value = "";
                                    areaidParam.Value = "";
                                    remarkParam.Value = "";
                                    // Field mapping: 0 type, 1 app, 2 id, 3 category, 4 length, 5
                                    // time, 6 useframe, 7 keylength, 8 data.
                                    appParam.Value = sarr[1];
                                    useframeParam.Value = sarr[6];
                                    keylengthParam.Value = sarr[7];
                                    idParam.Value = sarr[2];
                                    categoryParam.Value = sarr[3];
                                    lengthParam.Value = sarr[4];
                                    typeParam.Value = sarr[0];
                                    // Field 5 is read as a tick count; "0" gives
                                    // DateTime.MinValue. A non-numeric value throws
                                    // FormatException, which reaches the outer catch before Commit
                                    // and discards the whole batch.
                                    timeParam.Value = new DateTime(Convert.ToInt64(sarr[5]));
                                    dataParam.Value = sarr[8];
                                    cmd.ExecuteNonQuery();
                                }
                            }
                            finally
                            {
                                if (sr != null) sr.Dispose();
                            }
                        }
                        trans.Commit();
                    }
                }
                result = "";
                return result;
            }
            catch (Exception ex)
            {
                MessageBox.Show("savelogin1" + ex.ToString());
            }
            finally
            {
                LockFlagExit();
            }
            result = null;
            return result;
        }
        #endregion

        #region 更新心跳包日志的tick
        public static string updatelogintick(DateTime ctime, object[] oo)
        {
            string result;
            string sconfigfile = GetLogFile(true);
            if (sconfigfile == null)
            {
                return null;
            }
            try
            {
                LockFlagEnter();
                string spath = "data source=" + sconfigfile;
                using (SQLiteConnection cn = new SQLiteConnection(spath))
                {
                    cn.Open();
                    using (SQLiteCommand cmd = new SQLiteCommand(cn))
                    {
                        SQLiteParameter timeParam = new SQLiteParameter("@time", DbType.DateTime);
                        SQLiteParameter idParam = new SQLiteParameter("@id", DbType.Int32);
                        SQLiteParameter typeParam = new SQLiteParameter("@type", DbType.Int64);
                        cmd.Parameters.Add(timeParam);
                        cmd.Parameters.Add(idParam);
                        cmd.Parameters.Add(typeParam);
                        timeParam.Value = ctime;
                        idParam.Value = oo[0];
                        typeParam.Value = oo[1];
                        cmd.CommandText = "UPDATE  userlogin SET time = @time  , keylength = @type  where id = @id";
                        // The update is tried first, so an existing id keeps its other columns and
                        // only time and keylength change.
                        int ins = cmd.ExecuteNonQuery();
                        if (ins == 0)
                        {
                            // When no row matched, a new row is inserted with '1' as the
                            // placeholder for app, length and category, reusing the same three
                            // parameters.
                            cmd.CommandText = "insert into userlogin(id,app, length, category, keylength, time) values(@id,  '1'  , '1', '1', @type,  @time)";
                            ins = cmd.ExecuteNonQuery();
                        }
                        // If several rows share the id, the update count is above one, so the
                        // method returns null without showing any message.
                        if (ins == 1)
                        {
                            result = "";
                            return result;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("updatelogintick" + ex.ToString());
            }
            finally
            {
                LockFlagExit();
            }
            result = null;
            return result;
        }
        #endregion

        #region 获取心跳包日志的行数
        /// <summary>
        /// Returns the first nine columns of the first row whose time is at or after ctime. There
        /// is no ORDER BY, so SQLite decides which matching row comes first. The columns are read
        /// by position, so the result depends on the column order of the template table.
        /// </summary>
        public object[] GetDownTicks(System.DateTime ctime)
        {
            string sconfigfile = GetLogFile(true);
            if (null != sconfigfile)
            {
                object[] res;
                try
                {
                    LockFlagEnter();
                    string spath = "data source=" + sconfigfile;
                    using (SQLiteConnection cn = new SQLiteConnection(spath))
                    {
                        cn.Open();
                        using (SQLiteCommand cmd = new SQLiteCommand(cn))
                        {
                            var timeParam = new SQLiteParameter("@time", System.Data.DbType.DateTime);
                            cmd.Parameters.Add(timeParam);
                            timeParam.Value = ctime;
                            cmd.CommandText = "SELECT * from userlogin where  time>=@time  ";
                            using (SQLiteDataReader sr = cmd.ExecuteReader())
                            {
                                if (sr.Read())
                                {
                                    res = new Object[9];
                                    res[0] = sr.GetValue(0);
                                    res[1] = sr.GetValue(1);
                                    res[2] = sr.GetValue(2);
                                    res[3] = sr.GetValue(3);
                                    res[4] = sr.GetValue(4);
                                    res[5] = sr.GetValue(5);
                                    res[6] = sr.GetValue(6);
                                    res[7] = sr.GetValue(7);
                                    res[8] = sr.GetValue(8);
                                    return res;
                                }
                            }
                        }
                    }
                    // Nine zeros mean no row matched, which keeps that case apart from the null
                    // returned on error or when there is no database path.
                    res = new Object[9];
                    res[0] = 0;
                    res[1] = 0;
                    res[2] = 0;
                    res[3] = 0;
                    res[4] = 0;
                    res[5] = 0;
                    res[6] = 0;
                    res[7] = 0;
                    res[8] = 0;
                    return res;
                }
                catch (Exception ex)
                {
                    MessageBox.Show("GetDownTicks" + ex.ToString());
                    return null;
                }
                finally
                {
                    LockFlagExit();
                }
            }
            return null;
        }
        #endregion

        private static string GetLogFile(bool create)
        {
            string result;
            try
            {
                string sconfigfile = CfgManager.GetMSTCFolder(System.Environment.SpecialFolder.Personal) + @"\" + CfgManager.getSection() + @"\";
                if (!Directory.Exists(sconfigfile))
                {
                    Directory.CreateDirectory(sconfigfile);
                }
                sconfigfile = sconfigfile + SolteTro.LR.Tool.getServerName() + @"\";
                if (!Directory.Exists(sconfigfile))
                {
                    Directory.CreateDirectory(sconfigfile);
                }
                sconfigfile = sconfigfile + "userlogin.db3";
                // This branch runs when the file exists or create is false; the inner check below
                // can only fail in the second case.
                if (File.Exists(sconfigfile) || !create)
                {
                    if (!File.Exists(sconfigfile))
                    {
                        return null;
                    }
                    // Any attribute set other than exactly Normal, such as ReadOnly or Archive, is
                    // replaced with Normal so the file can be opened for writing.
                    if (File.GetAttributes(sconfigfile) != FileAttributes.Normal)
                    {
                        File.SetAttributes(sconfigfile, FileAttributes.Normal);
                    }
                    result = sconfigfile;
                }
                else
                {
                    // File.Copy throws if the template is missing; the catch below then reports
                    // the error and returns null.
                    File.Copy(Application.StartupPath + @"\data\userlogin.db3", sconfigfile);
                    result = sconfigfile;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("GetLogFile" + ex.ToString());
                result = null;
            }
            return result;
        }

        /// <summary>
        /// Keeps ppT6InyFXfd from falling before xTk6I4pqtGi. For example, if xTk6I4pqtGi holds
        /// noon on some day and ppT6InyFXfd an earlier moment, ppT6InyFXfd moves to 23:59:59 on
        /// that same day. Otherwise nothing changes.
        /// </summary>
        private void dtpBeginTime_ValueChanged(object sender, EventArgs e)
        {
            if (!(ppT6InyFXfd.Value < xTk6I4pqtGi.Value))
            {
                return;
            }
            ppT6InyFXfd.Value = new System.DateTime(xTk6I4pqtGi.Value.Year, xTk6I4pqtGi.Value.Month, xTk6I4pqtGi.Value.Day, 23, 59, 59);
        }

        /// <summary>
        /// Monitor.Enter blocks until the lock on xBZ6IyEk8oL is free. It can be entered again by
        /// the same thread, so every Enter must be matched by an exit on that thread.
        /// </summary>
        public static void LockFlagEnter()
        {
            Monitor.Enter(xBZ6IyEk8oL);
        }
    }
}
