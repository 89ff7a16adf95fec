using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Globalization;
using System.IO;

namespace LRAnalysis.Code
{
    /// <summary>The sign-in values Main reads from /lrcache, and the helpers the report code calls on PublicClass.</summary>
    public static partial class PublicClass
    {
        public static string loginname = "", websiteid = "", lng = "", serverurl = "", sn = "";
        public static int LRAppID;
        public static bool cdn, LRDownLoadExcelPurview;
        public static int JHDHWordCount, JHDHOWordCount, JJDHWordCount, JJDHOWordCount, PTDHWordCount, PTDHOWordCount;
        public static string cachefilepwd = "", historyfile = "", historyfilepwd = "";
        public static string title = "相关性分析";
        /// <summary>Window name of the main LR client (FindWindow); the start passes its handle instead (lrappid).</summary>
        public static string LRApplicationName = "";
        public static string LRAnalysisVersion = System.Windows.Forms.Application.ProductVersion;
        public static string LRDataPathFormat = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "LRData") + Path.DirectorySeparatorChar;
        /// <summary>Visitor kinds as "name,display|name,display"; reportSetting: the display names shown.</summary>
        public static string chatkinds = "", reportSetting = "";
        public static string SPLITSTRING = "\0";
        public static OperatorsDS1 LROperator = new OperatorsDS1();
        static Dictionary<string, string> m_dicSource = new Dictionary<string, string>();
        static Dictionary<string, string> m_dicLandPage = new Dictionary<string, string>();
        static List<string> m_listKeyword = new List<string>();

        public static string CheckString(object obj) => obj == null ? "" : obj.ToString();

        public static int CheckInt(object obj)
        {
            int result;
            return obj != null && int.TryParse(obj.ToString(), out result) ? result : 0;
        }

        public static bool IsNullOrEmpty(this string value) => string.IsNullOrEmpty(value);

        public static DateTime DateTryParse(this object value)
        {
            DateTime dt;
            DateTime.TryParse(Convert.ToString(value, CultureInfo.InvariantCulture), out dt);
            return dt;
        }

        public static string ToMonth_Str(this DateTime dt) => dt.ToString("yyyy-MM");
        public static DateTime ToMonth_DT(this DateTime dt) => new DateTime(dt.Year, dt.Month, 1);
        public static string ToDate_Str(this DateTime dt) => dt.ToString("yyyy-MM-dd");
        public static DateTime ToDate_DT(this DateTime dt) => dt.Date;
        public static string ToDateTime_Str(this DateTime dt) => dt.ToString("yyyy-MM-dd HH:mm:ss");
        public static DateTime ToDateTime_DT(this DateTime dt) => new DateTime(dt.Year, dt.Month, dt.Day, dt.Hour, dt.Minute, dt.Second);
        public static string ToHourStart_Str(this DateTime dt) => dt.ToString("yyyy-MM-dd HH:00:00");

        /// <summary>The history database (the main client's per-site file) must exist; the report cache beside it is made when missing.</summary>
        public static void InitDataBase()
        {
            if (historyfile.Length == 0 || !File.Exists(historyfile))
            {
                MyDeBug.debug("历史记录文件不存在：" + historyfile);
                return;
            }
            string cacheFile = Path.Combine(Path.GetDirectoryName(historyfile), "ReportCache.db");
            if (File.Exists(cacheFile)) return;
            using (var conn = new SQLiteConnection(GetSQLiteConnectionString(cacheFile, cachefilepwd)))
            using (var cmd = conn.CreateCommand())
            {
                conn.Open();
                cmd.CommandText = "CREATE TABLE IF NOT EXISTS CacheFlag(Month TEXT, ReportName TEXT, LastModifiedTime DATETIME, Elapsed INTEGER, Value INTEGER DEFAULT 1);"
                    + "CREATE TABLE IF NOT EXISTS operatorfirst(kdate DATETIME, firstoperator TEXT, yxtalkcount INTEGER, talkcount INTEGER, pcount INTEGER, hcount INTEGER, jcount INTEGER);";
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>The report cache file beside the history file; null when there is none.</summary>
        public static string GetCacheFile()
        {
            if (historyfile.Length == 0) return null;
            string cacheFile = Path.Combine(Path.GetDirectoryName(historyfile), "ReportCache.db");
            return File.Exists(cacheFile) ? cacheFile : null;
        }

        public static string GetSQLiteConnectionString(string file, string password = null)
        {
            var builder = new SQLiteConnectionStringBuilder { DataSource = file };
            if (!string.IsNullOrEmpty(password)) builder.Password = password;
            return builder.ConnectionString;
        }

        static readonly object flagLock = new object();
        public static void LockFlagEnter() => System.Threading.Monitor.Enter(flagLock);
        public static void LockFlagExit() => System.Threading.Monitor.Exit(flagLock);

        /// <summary>Loads the source / landing-page parameters.</summary>
        public static void Init()
        {
            ResetParameter();
        }

        /// <summary>Opens a saved workbook with the program the system sets for it.</summary>
        public static void ExcelOpen(string file) => System.Diagnostics.Process.Start(file);

        public static void SaveUserConfig(string siteid)
        {
            Properties.Settings.Default.Save();
        }

        public static void WriteToErrorFile(object error)
        {
            MyDeBug.debug("Error:" + error);
        }
    }

    /// <summary>The operator list the server sends as XML (set.aspx cmdtype 8).</summary>
    public class OperatorsDS1 : DataSet { }
}
