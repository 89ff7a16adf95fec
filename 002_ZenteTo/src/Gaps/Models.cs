// Members and small classes the part's files call and no file defines, written from their callers.
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using ZenteTo.Common;
using ZenteTo.Model;

namespace ZenteTo
{
    partial class PublicData
    {
        public static string WeiboUserName = "";
        public static object JObjectUserInfo = new JObject();
        public const string MaxTicksTableName = "MaxTicksTable", CountStatisticsTableName = "StatisticsEventTable", ReposterAndCommenterTableName = "StatisticsFensiTypeTable";
        /// <summary>{0} key, {1} value, {2} table, {3} weibo id, {4} list index, {5} set date, {6} online.</summary>
        public const string InsertIntoMaxTicks = "INSERT INTO MaxTicksTable (KeyName, Value, TableName, WeiBoId, ListIndex, SetDate, IsOnline) VALUES ('{0}','{1}','{2}','{3}','{4}','{5}','{6}');";
        public const string UpdateMaxTicks = "UPDATE MaxTicksTable SET Value='{0}', ListIndex='{3}', SetDate='{4}', IsOnline='{5}' WHERE TableName='{1}' AND WeiBoId='{2}';";
    }

}

namespace ZenteTo.Model
{
    partial class SynchronizeDataModel
    {
        public SynchronizeDataModel() { }
        public SynchronizeDataModel(string tbName, DataAccessSqlite dac) { TbName = tbName; DASqlite = dac; }
        public string LockingObject { get; set; }
        public string theTableOrViewName { get => TbName; set => TbName = value; }
        public DataAccessSqlite DataAccess { get => DASqlite; set => DASqlite = value; }
        public JObject WeiboItem { get; set; }
        public bool TransmitStatus { get; set; }
        /// <summary>Settings of the table's sync: TbName, or a key of ConfigInfo.</summary>
        public JToken this[string key]
        {
            get => string.Equals(key, "TbName", StringComparison.OrdinalIgnoreCase) ? TbName : ConfigInfo?[key] ?? WeiboItem?[key];
            set { if (ConfigInfo == null) ConfigInfo = new JObject(); ConfigInfo[key] = value; }
        }
        public SynchronizeDataModel SetIdFiledName(string name) { this["idField"] = name; return this; }
        public SynchronizeDataModel SetConfigInfo(string where) { this["where"] = where; return this; }
    }

}

namespace ZenteTo
{
    static class SynchronizeDataConstant { public const string columnValueSplit = "|"; }
    static class UiMsg { public static class BackMsg { public const string Progress = "正在同步数据"; } }

    partial class SynData
    {
        static void ResetTablesMaxTicks(Dictionary<string, JObject> ticks) => ticks?.Clear();
        static string GetWeiboIdNameKey(string tableName, string weiboId) => weiboId + tableName;
        static bool IsSameTable(JToken table, string tbName) => string.Equals(Convert.ToString(table["TableName"]), tbName, StringComparison.OrdinalIgnoreCase);
        static string GetMaxCountDateFromDailyData(DataAccessSqlite dac) => GetLocalData.GetMaxCountDate(dac);
        static string GetDateIntervalFromCountTime(DataAccessSqlite dac) => GetLocalData.GetDateInterval(dac);
        static string GetLastSynDataDate(DataAccessSqlite dac) => GetLocalData.GetLastSynDataDate(dac);
        static void SetSync(SynchronizeDataModel model, bool state) => model.ExecuteState = state;
        void SynTableTask(DataAccessSqlite dac, List<JObject> checkData, JObject weiboItem) => SynchronizeWeiboItem(weiboItem, checkData, dac);

        /// <summary>The table's stored ticks for one account, under GetWeiboIdNameKey.</summary>
        void InitTableMaxTics(DataAccessSqlite dac, string tableName, string weiboId)
        {
            var t = dac.Query("SELECT * FROM " + PublicData.MaxTicksTableName + " WHERE TableName = @t AND WeiBoId = @w",
                new System.Data.SQLite.SQLiteParameter("@t", tableName), new System.Data.SQLite.SQLiteParameter("@w", weiboId)).Tables[0];
            var o = new JObject { ["Value"] = 0, ["TableName"] = tableName, ["WeiBoId"] = weiboId, ["ListIndex"] = 0, ["SetDate"] = "", ["IsOnline"] = "False" };
            if (t.Rows.Count > 0) foreach (DataColumn c in t.Columns) o[c.ColumnName] = Convert.ToString(t.Rows[0][c]);
            lock (DicSyncTicks) DicSyncTicks[GetWeiboIdNameKey(tableName, weiboId)] = o;
        }
    }

    partial class FrmJavaScriptAPI
    {
        HttpClass http = new HttpClass();
        string SaveExcelFilePath = "", SaveHtmlFilePath = "";
    }
}

namespace ZenteTo.Common
{
    /// <summary>A received or sent Weibo message row (table Weibo_MsgInfo).</summary>
    class Weibo_MsgInfo
    {
        public string ID { get; set; }
        public string Company_UID { get; set; }
        public DateTime Created_at { get; set; }
        public DateTime Create_Time { get; set; }
        public string Msg_Description { get; set; }
        public string Msg_Type { get; set; }
        public string Msg_SubType { get; set; }
        public string Msg_Text { get; set; }
        public string Msg_Data { get; set; }
        public string Msg_Data_UrlEncode { get; set; }
        public string Msg_Full { get; set; }
        public string Msg_Follow { get; set; }
        public string Receiver_ID { get; set; }
        public string Sender_ID { get; set; }
        public string SWT_CS_ID { get; set; }
        public string SWT_CS_Name { get; set; }
        public string SWT_MsgType { get; set; }
        public string Send_State { get; set; }
        public string State { get; set; }
        public string Operate_Flag { get; set; }
        public long Ticks { get; set; }
    }

    partial class DataAccessSqlite
    {
        /// <summary>Inserts the object's properties as a row of the table named after its type (or <paramref name="table"/>).</summary>
        public int Add<T>(T item, string table)
        {
            var props = typeof(T).GetProperties();
            string name = string.IsNullOrEmpty(table) ? typeof(T).Name : table;
            string sql = "INSERT INTO " + name + " (" + string.Join(",", props.Select(p => p.Name)) + ") VALUES (" + string.Join(",", props.Select(p => "@" + p.Name)) + ")";
            return SqliteProvide.ExecuteSql(ConnectionString, sql, props.Select(p => new System.Data.SQLite.SQLiteParameter("@" + p.Name, p.GetValue(item) ?? DBNull.Value)).ToArray());
        }
        public DataSet Get(string sql) => Query(sql);
    }

    static class JsonConvertHelper { public static string SerializeObject(object o) => JsonConvert.SerializeObject(o); }

    static class Extensions
    {
        public static string ToObjectString(this JToken t) => ConvertTo.ToObjectString(t);
        public static string ObjToString(this JToken t) => ConvertTo.ToObjectString(t);
        public static DateTime ObjToDate(this string s) => ConvertTo.ToDateTime(s);
        public static bool IsNullOrEmpty(this string s) => string.IsNullOrEmpty(s);
        public static string PathAdd(this string dir, params string[] names) => Path.Combine(new[] { dir ?? "" }.Concat(names).ToArray());
        public static bool DirExists(this string dir) => Directory.Exists(dir);
        public static void MkDir(this string dir) => Directory.CreateDirectory(dir);
        public static string[] GetDirsFilesFullName(this string dir) => Directory.GetFiles(dir);
        public static void FileDelete(this string file) { if (File.Exists(file)) File.Delete(file); }
    }

    static class InterActionUtils { public const string ACTION_GET_CUSTOM_MENU = "get", ACTION_REMOVE_CUSTOM_MENU = "remove"; }

    /// <summary>Gzip (Base64) for the sync's request and reply.</summary>
    static class AxHelper
    {
        public static string Compress(string s) => GzipHelper.GZipCompressString(s);
        public static string UnCompress(string s) => string.IsNullOrWhiteSpace(s) ? s : GzipHelper.GZipDecompressString(s);
    }

    static class ImportFromDLL
    {
        [StructLayout(LayoutKind.Sequential)]
        public struct COPYDATASTRUCT { public IntPtr dwData; public int cbData; [MarshalAs(UnmanagedType.LPStr)] public string lpData; }
        [DllImport("user32.dll")] public static extern IntPtr FindWindow(string cls, string title);
        [DllImport("user32.dll")] public static extern int SendMessage(IntPtr hwnd, int msg, IntPtr wParam, ref COPYDATASTRUCT lParam);
    }
}
