/*
 * Supplies the connection string for a per-site SQLite database file and a process-wide lock
 * around password changes. GetDBPath builds the file path from AsApplication's data path and site
 * id. On first use it seeds the file from a template under the startup folder and calls ReSetPWD,
 * which holds the shared lock through the Monitor helpers while it reopens the file and changes
 * its password.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Data.SQLite;
using System.Data.Common;
using System.Threading;

namespace VellaRex.Codes.Common
{
    public class SqlLiteUtil
    {
        /// <summary>
        /// Shared monitor object behind all three lock methods; because it is static, one lock
        /// covers every caller in the process.
        /// </summary>
        private static object _obj = new object();
        private const string DbPassword = "DB_PASSWORD_PLACEHOLDER";
        /// <summary>
        /// 获取数据库完整路径
        /// </summary>
        public static string GetDBPath()
        {
            // Stays empty if any step throws, so callers get an empty string rather than an
            // exception.
            string conSql = "";
            string siteID = DbPassword; bool IsSiteShare = false;
            try
            {
                string dbName = AsApplication.LocalDataPath + AsApplication.Siteid + @"\xiaohongshudbnewbyne.config";
                // An existing file is used as it is; only a missing one is copied from the
                // template and has its password set.
                IsSiteShare = File.Exists(dbName);
                if (!IsSiteShare)
                {
                    // The overwrite flag means the copy does not fail if the target file appears
                    // after the existence check.
                    File.Copy(Application.StartupPath + @"\data\xiaohongshudb.config", dbName, true);
                    // The return value is ignored, so a failed password change still yields a
                    // connection string.
                    ReSetPWD(dbName, siteID, DbPassword);
                }
                conSql = "data source=" + dbName + ";password={0};";
                conSql = string.Format(conSql, siteID);
            }
            catch (Exception ex)
            {
                ErrorLog.AddErrorLog(ex, "GetDBPath");
            }
            return conSql;
        }
        /// <summary>
        /// 重新设置数据库密码
        /// </summary>
        /// <param name="dbFilePath">数据库文件路径</param>
        /// <param name="new_pwd">新密码</param>
        /// <param name="old_pwd">旧密码</param>
        /// <returns></returns>
        public static bool ReSetPWD(string dbFilePath, string new_pwd, string old_pwd)
        {
            try
            {
                // Serializes password changes across threads; the finally block releases the lock
                // on both the true and false paths.
                LockFlagEnter();
                string dbPath = "data source=" + dbFilePath + ";password={0};";
                dbPath = string.Format(dbPath, old_pwd);
                using (var connection = new SQLiteConnection(dbPath))
                {
                    connection.Open();
                    // ChangePassword works on an open connection that was authenticated with the
                    // old password, which is why the connection string is built with old_pwd.
                    connection.ChangePassword(new_pwd);
                    connection.Close();
                }
                return true;
            }
            catch
            {
                // Any failure, such as a wrong old password or a missing file, is reported only as
                // false, and nothing is logged.
                return false;
            }
            finally
            {
                LockFlagExit();
            }
        }

        /// <summary>
        /// 锁-enter
        /// </summary>
        public static void LockFlagEnter()
        {
            Monitor.Enter(_obj);
        }
        /// <summary>
        /// 锁-exit
        /// </summary>
        public static void LockFlagExit()
        {
            Monitor.Exit(_obj);
        }
        /// <summary>
        /// 锁-try-enter
        /// </summary>
        public static bool LockFlagTryEnter()
        {
            // A timeout of -1 waits without limit, so this blocks until no other thread holds the
            // lock, then releases it at once; it only tests the lock and returns true once it is
            // free.
            bool flag = Monitor.TryEnter(_obj, -1);
            if (flag) { Monitor.Exit(_obj); }
            return flag;
        }
    }
}
