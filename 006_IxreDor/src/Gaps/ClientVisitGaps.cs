// Members ClientVisitBLL.2/.3/.4 (the start-up visit sync and the comment lookups) call that no file holds,
// written from their callers. The local query service and the check-record service can't be had: their
// URLs are settings (this machine in runs and tests); an unreachable service gives an empty answer, which
// ends the sync loops as an empty page does.
using System;
using System.ComponentModel;
using System.Configuration;
using System.Data.SQLite;
using System.IO;
using System.Net;
using System.Text;
using IxreDor.Common;
using Newtonsoft.Json;

namespace IxreDor.BusinessLogic
{
    partial class ClientVisitBLL
    {
        /// <summary>主窗体（构造时设置）</summary>
        internal static frmMain pForm;


        private static frmChat chat;

        /// <summary>留言查询的后台窗体</summary>
        private static frmChat GetFromChat() => chat ?? (chat = new frmChat());

        /// <summary>错误日志文件登记</summary>
        private static void AddClientLogHandler(string path) => ErrorLog.AddDebug("client log: " + path);
    }

    /// <summary>留言查询的后台：其 BackgroundWorker 把请求交给页面任务队列</summary>
    public class frmChat
    {
        public BackgroundWorker bw = new BackgroundWorker();

        public frmChat()
        {
            bw.DoWork += (s, e) => PublicData.Instance._SystemBackgroundThread?.AddTask((ModThreadBack)e.Argument);
        }
    }

    /// <summary>报关回执的本地记录（customsMass 库 DataReceivedCustomsReceipt 表）</summary>
    public static class CustomsBLL
    {
        private static void Ensure(SQLiteConnection conn) =>
            new SQLiteCommand("create table if not exists DataReceivedCustomsReceipt(BillType text, EntCode text, CopAddress text, EntWareHouse text, BillNo text, BillTypeName text, Bizop_Eetp text, Biztype text, PackNo text, FileFolder text, RowNumber text, SendTime text, BillCount integer default 1)", conn).ExecuteNonQuery();

        internal static object Exec(string file, string sql, params object[] values)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(file)));
            using (var conn = new SQLiteConnection("Data Source=" + file))
            {
                conn.Open();
                Ensure(conn);
                var cmd = new SQLiteCommand(sql, conn);
                for (int i = 0; i < values.Length; i++) cmd.Parameters.AddWithValue("@p" + i, values[i] ?? DBNull.Value);
                return cmd.ExecuteScalar();
            }
        }

        /// <summary>本时间段已取到的最后一个 RowNumber；没有为 ""</summary>
        public static string GetTopKeyInfo(string table, string file, string startime, string endtime) =>
            Convert.ToString(Exec(file, "select RowNumber from DataReceivedCustomsReceipt where substr(SendTime,1,10)>=@p0 and substr(SendTime,1,10)<=@p1 order by cast(RowNumber as integer) desc limit 1", startime, endtime));

        /// <summary>按列值查已有记录，返回该列的值；没有为 ""</summary>
        public static string UpdateNewMessageInfo(string table, string column, string value, string file) =>
            Convert.ToString(Exec(file, "select " + column.Replace("]", "") + " from DataReceivedCustomsReceipt where " + column.Replace("]", "") + "=@p0 limit 1", value));
    }

    /// <summary>程序设置：本地查询服务地址和密钥（exe 的 .config appSettings）</summary>
    public partial class SettingClass
    {
        public static SettingClass Instance { get; } = new SettingClass();
        public SettingModel Setting { get; } = new SettingModel
        {
            LR_Key = ConfigurationManager.AppSettings["LR_Key"] ?? "",
            LocalQueryUrl = ConfigurationManager.AppSettings["LocalQueryUrl"] ?? "http://localhost:8080",
        };

        public partial class SettingModel
        {
            public string LR_Key { get; set; }
            public string LocalQueryUrl { get; set; }
        }
    }

    /// <summary>HTTP 调用；失败时返回 ""</summary>
    public static class HttpHelper
    {
        public static string PostJson(string url, string json)
        {
            try { return HttpUtil.SendHttpPost(url, json); }
            catch (Exception ex) { ErrorLog.AddDebug("PostJson " + url, ex); return ""; }
        }

        public static string Get(string url)
        {
            try { using (var client = new WebClient { Encoding = Encoding.UTF8 }) return client.DownloadString(url); }
            catch (Exception ex) { ErrorLog.AddDebug("Get " + url, ex); return ""; }
        }
    }

    /// <summary>sqlite 单值查询</summary>
    public partial class SQLiteHelper
    {
        public static object ExecuteScalar(string conn, string table, string column, string where) =>
            SQLiteDataHelper.GetQueryExecuteScalar(conn, table, "max(" + column + ")", where) ?? "";
    }
}

namespace IxreDor.Model.Jsons.CustomsMass
{
    public partial class CustomsMassModel
    {
        public string id { get; set; }
        public string name { get; set; }
        public string sendtime { get; set; }
        public string state { get; set; }
        public string sendtotal { get; set; }
        public string tonumber { get; set; }
        public string tofail { get; set; }
        public string crtime { get; set; }
        public string sendremark { get; set; }
        public string color { get; set; }
        public string content { get; set; }
        public string isend { get; set; }
        public string opentime { get; set; }
        public string personvisitcount { get; set; }
        public string personmesgcount { get; set; }
        public string personOpenCount { get; set; }
        public string successmsgcount { get; set; }
        public string successreplycount { get; set; }
        public string errorcount { get; set; }
        public string sendtype { get; set; }
        public string plantime { get; set; }
        public string BillType { get; set; }
        public string EntCode { get; set; }
        public string CopAddress { get; set; }
        public string EntWareHouse { get; set; }
        public string BillNo { get; set; }
        public string BillTypeName { get; set; }
        public string Bizop_Eetp { get; set; }
        public string Biztype { get; set; }
        public string PackNo { get; set; }
        public string FileFolder { get; set; }
        public string RowNumber { get; set; }

        private object[] Row => new object[] { BillType, EntCode, CopAddress, EntWareHouse, BillNo, BillTypeName, Bizop_Eetp, Biztype, PackNo, FileFolder, RowNumber, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") };

        /// <summary>已有此单据类型：按单号更新</summary>
        public void UpdateVisitRecord(string file) => BusinessLogic.CustomsBLL.Exec(file,
            "update DataReceivedCustomsReceipt set BillType=@p0, EntCode=@p1, CopAddress=@p2, EntWareHouse=@p3, BillTypeName=@p5, Bizop_Eetp=@p6, Biztype=@p7, PackNo=@p8, FileFolder=@p9, RowNumber=@p10, SendTime=@p11 where BillNo=@p4", Row);

        /// <summary>新单据：插入</summary>
        public void GetVisitRecordFileName(string file) => BusinessLogic.CustomsBLL.Exec(file,
            "insert into DataReceivedCustomsReceipt(BillType, EntCode, CopAddress, EntWareHouse, BillNo, BillTypeName, Bizop_Eetp, Biztype, PackNo, FileFolder, RowNumber, SendTime) values(@p0,@p1,@p2,@p3,@p4,@p5,@p6,@p7,@p8,@p9,@p10,@p11)", Row);
    }
}

namespace IxreDor.Common
{
    partial class SQLiteDataHelper
    {
        public SQLiteDataHelper(string connection) { this.connection = connection; }
        public static void CreateNewConnection() { }
        public static void CloseConnection() { }

        /// <summary>插入一行：values 为已加引号的各列值</summary>
        public int Insert(string tableName, string[] values, string conn1) => Command(string.Format("insert into {0} values({1})", tableName, string.Join(",", values)), conn1);
    }

    /// <summary>历史库锁（TalleRel 的）</summary>
    public class LockHistoryClass : TalleRel.Common.LockHistoryClass { }

    /// <summary>临时文件名</summary>
    public static class TextResource
    {
        public const string FileClientErrorLog = "ClientErrorLog.txt";
    }
}

namespace IxreDor
{
    partial class ModThreadBack
    {
        public string MethodName { get => TaskName; set => TaskName = value; }
        public string Param { get => Para; set => Para = value; }
    }
}
