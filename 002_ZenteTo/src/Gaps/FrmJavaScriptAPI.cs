// FrmJavaScriptAPI members that FrmJavaScriptFun dispatches to (or the files call) and no file holds.
// Where the part's local data layer (GetLocalData) answers the job, the member hands on to it; the jobs with no
// body in any file (named in README) answer the page with an error naming the job.
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text;
using System.Threading;
using Newtonsoft.Json.Linq;
using NPOI.XSSF.UserModel;
using ZenteTo.Common;

namespace ZenteTo
{
    partial class FrmJavaScriptAPI
    {
        /// <summary>The answer the page receives (FrmJavaScriptFun emits method with data): the job's name + "_CallBack".</summary>
        static JObject Value(List<string> args, string value) => new JObject { ["method"] = args[0] + "_CallBack", ["data"] = value };

        internal object SetSimpleName(List<string> args)
        {
            JObject req = JObject.Parse(args[1]);
            GetLocalData.UpdateSimpleName(ConvertTo.ToObjectString(req["companyId"]), ConvertTo.ToObjectString(req["simpleName"]));
            return Value(args, "");
        }
        internal object GetStatisticsStatusData(List<string> args) => Value(args, GetLocalData.GetStatisticsStatusData(JObject.Parse(args[1])));
        internal object GetDailyData(List<string> args) => Value(args, GetLocalData.GetDailyStatisticsData(JObject.Parse(args[1])));
        internal object GetMsgList(List<string> args) => Value(args, GetLocalData.GetHistoryDataContainMsgAndComment(JObject.Parse(args[1])));
        internal JObject GetHistoryList(List<string> args) => Value(args, GetLocalData.GetHistoryDataWeiboList(JObject.Parse(args[1])));

        internal object ExportExcelData(List<string> args)
        {
            JObject req = JObject.Parse(args[1]);
            return ExportExcel(args, ConvertTo.ToObjectString(req["type"]) == "daily" ? GetLocalData.GetDailyStatisticsDataForExport(req) : GetLocalData.GetStatisticsDataForExport(req), "统计数据");
        }
        internal object ExportExcelHistoryData(List<string> args) => ExportExcel(args, GetLocalData.GetHistoryDataWeiboListForExport(JObject.Parse(args[1])), "历史数据");

        /// <summary>Asks for a file (InvokeMethod's dialog) and writes each table of the set as a sheet.</summary>
        JObject ExportExcel(List<string> args, DataSet data, string name)
        {
            SaveExcelFilePath = "";
            var t = new Thread(InvokeMethod) { IsBackground = true };
            t.SetApartmentState(ApartmentState.STA);
            t.Start(DateTime.Now.ToString("yyyy-MM-dd") + name);
            t.Join();
            if (string.IsNullOrEmpty(SaveExcelFilePath)) return Value(args, "已取消导出数据");
            var book = new XSSFWorkbook();
            foreach (DataTable table in data.Tables)
            {
                var sheet = book.CreateSheet(string.IsNullOrEmpty(table.TableName) ? "Sheet" + book.NumberOfSheets : table.TableName);
                var head = sheet.CreateRow(0);
                for (int c = 0; c < table.Columns.Count; c++) head.CreateCell(c).SetCellValue(table.Columns[c].ColumnName);
                for (int r = 0; r < table.Rows.Count; r++)
                {
                    var row = sheet.CreateRow(r + 1);
                    for (int c = 0; c < table.Columns.Count; c++) row.CreateCell(c).SetCellValue(Convert.ToString(table.Rows[r][c]));
                }
            }
            using (var f = File.Create(SaveExcelFilePath)) book.Write(f);
            return Value(args, "导出数据完成");
        }

        static JObject NoBody(string name) => new JObject { ["method"] = name + "_CallBack", ["data"] = new JObject { ["suc"] = "0", ["des"] = name + ": 此功能在本程序中没有实现" }.ToString() };
        internal object SendMsg(List<string> args) => NoBody("SendMsg");
        internal object LoadVoice(List<string> args) => NoBody("LoadVoice");
        internal object PlayVoice(List<string> args) => NoBody("PlayVoice");
        internal object GetMsgListMore(List<string> args) => NoBody("GetMsgListMore");
        internal object RecvMsgTypeConfig(List<string> args) => NoBody("RecvMsgTypeConfig");
        internal object GetServiceDomin() => NoBody("GetServiceDomin");
        internal object GetServiceDominRefresh() => NoBody("GetServiceDominRefresh");

        /// <summary>Saves a Base64 image of the page and adds it to the post as a file.</summary>
        bool PostImageFile(string key, string imgData, HttpHandler http)
            => IsValidBase64Data(imgData) && http.AddPostFile(key, SaveTempImgFile(key, imgData));

        /// <summary>Keeps the server's statistics answer for the company in the local statistics table.</summary>
        void UpdateLocalStatisticsData(JObject req, string ret)
        {
            var dac = new DataAccessSqlite();
            dac.ExecuteSql("CREATE TABLE IF NOT EXISTS Table_Weibo_Statistics (CompanyId TEXT PRIMARY KEY, Data TEXT, UpdateTime TEXT)");
            SqliteProvide.ExecuteSql(dac.ConnectionString, "REPLACE INTO Table_Weibo_Statistics (CompanyId, Data, UpdateTime) VALUES (@c, @d, @t)",
                new System.Data.SQLite.SQLiteParameter("@c", ConvertTo.ToObjectString(req["companyId"])), new System.Data.SQLite.SQLiteParameter("@d", ret),
                new System.Data.SQLite.SQLiteParameter("@t", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")));
        }

        /// <summary>Writes the history pages into the chosen HTML file, one table row per record.</summary>
        class Export
        {
            readonly FrmJavaScriptAPI api;
            public Export(FrmJavaScriptAPI api, JObject args)
            {
                this.api = api;
                File.WriteAllText(api.SaveHtmlFilePath, "<html><head><meta charset=\"utf-8\"></head><body><table border=\"1\">\n", Encoding.UTF8);
            }
            public void ExportHtml(JObject page)
            {
                var sb = new StringBuilder();
                foreach (JObject row in (page["data"] as JArray) ?? new JArray())
                {
                    sb.Append("<tr>");
                    foreach (var p in row.Properties()) sb.Append("<td>").Append(System.Web.HttpUtility.HtmlEncode(Convert.ToString(p.Value))).Append("</td>");
                    sb.Append("</tr>\n");
                }
                File.AppendAllText(api.SaveHtmlFilePath, sb.ToString(), Encoding.UTF8);
            }
        }

        // Stand-ins for the obfuscator's proxies named in FrmJavaScriptAPI.9.cs: the base constructor call,
        // and the string comparison of WeiboIdMatcher.
        static void F9FSQtE2bTabnqqpLId(object o) { }
        static void JosidgEJ0lhtNJwWDqU(object o) { }
        static void VOPQrMEWY3VscLNsUci(object o) { }
        static void Rf5cg7FKXdmTvHb3trF(object o) { }
        static bool lsLGGgFt9qQcXn27REi(string a, string b) => a == b;
    }

    /// <summary>Helpers named by FrmJavaScriptFun, SynData and FrmJavaScriptAPI.</summary>
    static class CommonClass
    {
        public static string ReplaceHtmlTag(string html, int length = 0)
        {
            string s = System.Text.RegularExpressions.Regex.Replace(html ?? "", "<[^>]*>", "");
            return length > 0 && s.Length > length ? s.Substring(0, length) : s;
        }
        /// <summary>The follow types of the local table content_follow_type.</summary>
        public static List<string> GetFensiTypeList()
        {
            var list = new List<string>();
            foreach (DataRow r in new DataAccessSqlite().Query("SELECT * FROM content_follow_type").Tables[0].Rows) list.Add(Convert.ToString(r[0]));
            return list;
        }
        public static object GetFensiTypeInfoFromServer() => new JObject { ["method"] = "GetFensiTypeInfo_CallBack", ["data"] = new JObject { ["suc"] = "0", ["des"] = "GetFensiTypeInfo: 此功能在本程序中没有实现" }.ToString() };
    }
}

namespace ZenteTo.Common
{
    partial class GetLocalData { const string KeyOk = "0", KeyError = "1"; }

    /// <summary>The SQL of the local queries (tables of the part's SQLite file).</summary>
    static class WeiboMsgDBSql
    {
        public const string m_UpdateSimpleName_strSQL = "UPDATE WeiboUser SET SimpleName='{0}' WHERE CompanyID='{1}'";
        /// <summary>{0} begin, {1} head image URL, {2} more columns, {3} date column, {4} end.</summary>
        public const string m_GetHistoryDataContainMsgAndComment_strSQL = "SELECT *, '{1}' AS HeadImageURL{2} FROM WeiboHistory WHERE {3} >= '{0}' AND {3} <= '{4}' ORDER BY {3} DESC";
        public const string m_GetMaxCountDate_strSQL = "SELECT MAX(StatisticalTime) FROM StatisticsEventTable";
        public const string m_GetLastSynDataDate_strSQL = "SELECT MAX(SetDate) FROM MaxTicksTable WHERE IsOnline='{0}'";
        public const string m_GetDateInterval_strSQL = "SELECT MIN(UpdateTime) AS createtime, MAX(UpdateTime) AS maxCreateTime FROM StatisticsEventTable";
    }

    /// <summary>The backup store of old users' results: the same query on WeiboInfo_BackUp.</summary>
    static class OldResultDal
    {
        public static DataSet GetBackUp(string where, string order) => new DataAccessSqlite().Query("SELECT * FROM WeiboInfo_BackUp WHERE " + where + " ORDER BY " + order);
    }

    static class Utility
    {
        public const string EncryptKey = "lrsync01";
        public static string SimpleEncrypt(string key, string text) => TorvoNo.EnString(text, key);
    }

    public partial class HttpClass
    {
        public int sslVersion { get; set; }
        public bool Cookie { get; set; }
        public void SetField(string key, string value) => AddPostKey(key, value);
        public void CreatFormData(string key, string value) => AddPostKey(key, value);
        public string PostData(string url) => GetUrl(url);
    }

    /// <summary>The compiler's string-switch hash (FNV-1a), named by GetLocalData.9.cs.</summary>
    static class ax
    {
        public static uint ComputeStringHash(string s)
        {
            uint h = 2166136261;
            if (s != null) foreach (char c in s) h = (c ^ h) * 16777619;
            return h;
        }
    }
}

// STAND-IN for the obfuscator's runtime (absent): its start-up call does nothing, and its string table is
// hidden, so each lookup returns a marker made from its id.
namespace cJxwT5Abi5ieaPFhYb { static class VGBw0HDkD6ecRxNgrT { public static void jiNjSYgzCkaNZ() { } } }
namespace btFy13pd5uf4WC4h18 { static class kgbOBx7BanbFa22Hp9 { public static object ol99ukmDA(int id) => "[str:" + id + "]"; } }
