// What MaliceVisitorFrm's pieces call and no piece holds, written from those callers: the constructor, the job's state
// (current command, pending rules, progress), the date pickers of the filter bar, the handlers the designer wires, the
// rule dialogs' updates, and the local database of rules (MaliciousVisitors.db, table tbl_records_errors, as the
// feydj version of this screen keeps it). The rules' SQL and server commands are hidden strings (markers), so the
// record queries and the server jobs do not run.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Text;
using System.Windows.Forms;
using SolteTro.LR.DS;
using Zoos_Http;

namespace SolteTro.LR.MaliceVisit
{
    public partial class MaliceVisitorFrm
    {
        string CurrentCommand = "";
        readonly Dictionary<string, object> PendingValues = new Dictionary<string, object>();
        double Progress;
        readonly DateTimePicker StartDatePicker = new DateTimePicker { Format = DateTimePickerFormat.Short, Width = 110 };
        readonly DateTimePicker EndDatePicker = new DateTimePicker { Format = DateTimePickerFormat.Short, Width = 110 };

        public MaliceVisitorFrm()
        {
            InitializeComponent();
            FilterToolStrip.Items.Insert(FilterToolStrip.Items.IndexOf(SecondFilterLabel), new ToolStripControlHost(StartDatePicker));
            FilterToolStrip.Items.Insert(FilterToolStrip.Items.IndexOf(ThirdFilterLabel), new ToolStripControlHost(EndDatePicker));
            InitializeView();
        }

        /// <summary>The rule text shown in the browser.</summary>
        string Html
        {
            get => Browser.DocumentText;
            set => Browser.DocumentText = value ?? "";
        }

        /// <summary>The filter bar back to its start: the last month, the first filter.</summary>
        void InitializeView()
        {
            StartDatePicker.Value = DateTime.Today.AddMonths(-1);
            EndDatePicker.Value = DateTime.Today.AddDays(1).AddSeconds(-1);
            if (FilterComboBox.Items.Count > 0) FilterComboBox.SelectedIndex = 0;
        }

        void RefreshRecordList() => OpenSourceFile();

        /// <summary>Shows all rules of the local database in the grid.</summary>
        void OpenSourceFile()
        {
            AttackData.Clear();
            AttackData.Merge((AttackDS)LoadAttackData("SELECT id, ip, cid, text, url, kind, time, created_at, updated_at FROM tbl_records_errors ORDER BY id DESC"));
        }

        string CurrentKey()
        {
            DataRowView row = ResultBindingSource.Current as DataRowView;
            return row == null ? null : row[FilterComboBox.SelectedIndex == 0 ? "Field3" : "Field2"].ToString();
        }

        string BuildHtml(string key) => MakeEydjInfo(key, FilterComboBox.SelectedIndex == 0);

        private void HandleCellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
        }

        private void HandleBindingCurrentChanged(object sender, EventArgs e)
        {
            string key = CurrentKey();
            if (key != null) Html = BuildHtml(key);
        }

        // Tab 0 shows the rule, tabs 1..4 the cached history pages (PAGE_4, PAGE_1, PAGE_2, PAGE_3).
        private void HandleTabSelectedIndexChanged(object sender, EventArgs e)
        {
            string key = CurrentKey();
            DataRow row = key == null ? null : HistoryCacheData.HistoryCache.Rows.Find(key);
            if (row == null) return;
            string[] pages = { "Html", "PAGE_4", "PAGE_1", "PAGE_2", "PAGE_3" };
            if (ResultTabs.SelectedIndex >= 0 && ResultTabs.SelectedIndex < pages.Length) Html = row[pages[ResultTabs.SelectedIndex]].ToString();
        }

        private void BrowserBodyClick(object sender, HtmlElementEventArgs e)
        {
        }

        /// <summary>Sends an edited rule (as a new one is sent) and keeps it in the local database.</summary>
        void updategongji(string cid, string ip, string alert, string url, string kind, string id)
        {
            if (Worker.IsBusy) return;
            CurrentCommand = (string)DeECTPyQVINHgdg2IvSe(229954);
            UseWaitCursor = true;
            Worker.RunWorkerAsync(new string[] { PublicData.siteid, Properties.Settings.Default.loginname, cid, ip, kind, alert, url, Properties.Settings.Default.Language });
        }

        static object GetAppSettings() => Properties.Settings.Default;
        static object GetLanguage(object settings) => ((Properties.Settings)settings).Language;
        static string GetLoginName(object settings) => ((Properties.Settings)settings).loginname;
        static object GetCachedValue(object value) => string.IsNullOrEmpty(value as string) ? System.Globalization.CultureInfo.CurrentUICulture.Name : value;
        static PublicData GetPublicDataInstance() => PublicData.Instance;
        static string GetSerialNumberInfo(PublicData data) => data.GetSNInfo();
        static string EncryptText(string text, string key) => SolteTro.Public.jiami.Encrypt(text, key);
        static void SetHttpPostMode(HttpHandler handler, int mode) => handler.PostMode = mode;
        static int CheckIntValue(object value) { int n; return int.TryParse(Convert.ToString(value), out n) ? n : 0; }
        static void FormatSheet(object helper, string sheet, int width) => SetDefaultColumnWidth(helper, sheet, width);

        /// <summary>The rules the query (SQL) selects from the local database, by position into the Attack table.</summary>
        internal static object LoadAttackData(string sql)
        {
            AttackDS ds = new AttackDS();
            string path = GetFile(true);
            using (SQLiteConnection con = new SQLiteConnection("Data Source=" + path))
            {
                con.Open();
                using (SQLiteCommand cmd = new SQLiteCommand(sql, con))
                using (SQLiteDataReader reader = cmd.ExecuteReader())
                    while (reader.Read())
                    {
                        DataRow row = ds.tb_gongji.NewRow();
                        for (int i = 0; i < reader.FieldCount && i < 9; i++) row[i] = reader[i] is DBNull || i == 0 ? reader[i] : reader[i].ToString();
                        ds.tb_gongji.Rows.Add(row);
                    }
            }
            return ds;
        }

        /// <summary>The local rules database beside the site's data, created with its table when createfile and missing.</summary>
        public static string GetFile(bool createfile)
        {
            string path = Path.Combine(PublicData.SiteFolder(Properties.Settings.Default.websiteid ?? ""), "MaliciousVisitors.db");
            if (!File.Exists(path))
            {
                if (!createfile) return null;
                Directory.CreateDirectory(Path.GetDirectoryName(path));
                SQLiteConnection.CreateFile(path);
            }
            using (SQLiteConnection con = new SQLiteConnection("Data Source=" + path))
            {
                con.Open();
                using (SQLiteCommand cmd = new SQLiteCommand("CREATE TABLE IF NOT EXISTS tbl_records_errors(id INTEGER PRIMARY KEY, cid TEXT, ip TEXT, kind INTEGER, text TEXT, url TEXT, time DATETIME, created_at TEXT, updated_at INTEGER)", con))
                    cmd.ExecuteNonQuery();
            }
            return path;
        }

        static SQLiteConnection Open()
        {
            SQLiteConnection con = new SQLiteConnection("Data Source=" + GetFile(true));
            con.Open();
            return con;
        }

        static int Execute(SQLiteConnection con, string sql, params object[] values)
        {
            using (SQLiteCommand cmd = new SQLiteCommand(sql, con))
            {
                for (int i = 0; i < values.Length; i++) cmd.Parameters.AddWithValue("@p" + i, values[i]);
                return cmd.ExecuteNonQuery();
            }
        }

        static object Scalar(SQLiteConnection con, string sql, params object[] values)
        {
            using (SQLiteCommand cmd = new SQLiteCommand(sql, con))
            {
                for (int i = 0; i < values.Length; i++) cmd.Parameters.AddWithValue("@p" + i, values[i]);
                return cmd.ExecuteScalar();
            }
        }

        /// <summary>Adds or updates the rule of a visitor id and/or an IP: "" when done, "error" when the database refuses.</summary>
        public static string InsertDatesToLocalDB(string cid, string ip, string kind, string tishi, string url)
        {
            try
            {
                using (SQLiteConnection con = Open())
                {
                    long kindValue = CheckIntValue(kind);
                    foreach (string column in new[] { "cid", "ip" })
                    {
                        string key = column == "cid" ? cid : ip;
                        if (string.IsNullOrEmpty(key)) continue;
                        if (Convert.ToInt64(Scalar(con, "SELECT COUNT(*) FROM tbl_records_errors WHERE " + column + " = @p0", key)) > 0)
                            Execute(con, "UPDATE tbl_records_errors SET kind = @p0, text = @p1, url = @p2, created_at = @p3 WHERE " + column + " = @p4", kindValue, tishi, url, DateTime.Now.ToLongTimeString(), key);
                        else
                            Execute(con, "INSERT INTO tbl_records_errors(cid, ip, kind, text, url, time, created_at, updated_at) VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, 0)", cid ?? "", ip ?? "", kindValue, tishi, url, DateTime.Now, DateTime.Now.ToLongTimeString());
                    }
                }
                return string.Empty;
            }
            catch (Exception ex)
            {
                DebugLogger.debug("MaliceVisitorFrm.InsertDatesToLocalDB: " + ex);
                return "error";
            }
        }

        public static void DeleteIP(string ip) { using (SQLiteConnection con = Open()) Execute(con, "DELETE FROM tbl_records_errors WHERE ip = @p0", ip); }

        public static void DeleteCid(string cid) { using (SQLiteConnection con = Open()) Execute(con, "DELETE FROM tbl_records_errors WHERE cid = @p0", cid); }

        static DataRow GetRowBy(string column, string key)
        {
            DataTable table = new DataTable();
            using (SQLiteConnection con = Open())
            using (SQLiteCommand cmd = new SQLiteCommand("SELECT id, cid, ip, kind, text, url, time FROM tbl_records_errors WHERE " + column + " = @p0", con))
            {
                cmd.Parameters.AddWithValue("@p0", key ?? "");
                new SQLiteDataAdapter(cmd).Fill(table);
            }
            return table.Rows.Count == 0 ? null : table.Rows[0];
        }

        public static DataRow GetRowByip(string ip) => GetRowBy("ip", ip);
        public static DataRow GetRowBycid(string cid) => GetRowBy("cid", cid);

        static string[] Fields(DataRow row) => row == null ? null : Array.ConvertAll(row.ItemArray, v => Convert.ToString(v));

        /// <summary>The rule of a visitor id (id, cid, ip, kind, alert text, url, time), or null.</summary>
        public static string[] GuestIsExistcid(string cid) => Fields(GetRowBycid(cid));
        public static string[] GuestIsExistip(string ip) => Fields(GetRowByip(ip));

        /// <summary>The rule of a visitor id (CID_Checked) or an IP as page text: its kind, alert text and url.</summary>
        public static string MakeEydjInfo(string cid_ip, bool CID_Checked)
        {
            string[] fields = CID_Checked ? GuestIsExistcid(cid_ip) : GuestIsExistip(cid_ip);
            if (fields == null) return (string)DeECTPyQVINHgdg2IvSe(0);
            return "<div>" + System.Web.HttpUtility.HtmlEncode(cid_ip) + "</div><div>" + System.Web.HttpUtility.HtmlEncode(fields[3]) + "</div><div>" + System.Web.HttpUtility.HtmlEncode(fields[4]) + "</div><div>" + System.Web.HttpUtility.HtmlEncode(fields[5]) + "</div>";
        }

        /// <summary>Keeps the rules list the server sends ("01" when kept). Its format is not in the repo, so none is kept ("00").</summary>
        internal static string SaveDatesToLocalDB(Stream stream) => "00";
    }

    /// <summary>The lock that keeps the rules database to one writer at a time.</summary>
    static class LockMaliceVisitClass
    {
        static readonly object rulesLock = new object();
        public static void LockFlagEnter() => System.Threading.Monitor.Enter(rulesLock);
        public static void LockFlagExit() { if (System.Threading.Monitor.IsEntered(rulesLock)) System.Threading.Monitor.Exit(rulesLock); }
    }
}
