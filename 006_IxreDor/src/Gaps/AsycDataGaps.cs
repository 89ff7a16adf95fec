// Members the background history sync (AsycDataBLL.cs) calls that no file holds, written from its callers.
// The sync server can't be had: HttpSynDataNew / HttpSynData post to QuickApp_Server_URL (a setting; this
// machine in runs and tests) and read its JSON answer; a failed call returns null like an empty answer.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using Chromium.Remote.Event;
using IxreDor.Common;
using IxreDor.Model;
using Net.HtmlUI;
using Net.HtmlUI.ChromiumCore;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace IxreDor.BusinessLogic
{
    partial class AsycDataBLL
    {
        /// <summary>页面调用 GetHistoryData / GetCommentData 的对象：本对象</summary>
        private JSObject JSRegistedObject => this;

        private void JSRegistMethed(JSObject target, string name, CfrV8HandlerExecuteEventHandler handler)
        {
            target.AddFunction(name).Execute += handler;
        }

        /// <summary>页面 GetHistoryData()：后台抓取归档数据，立即返回 true</summary>
        private void GetHistoryData(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            System.Threading.Tasks.Task.Run(() => GetArchiveData(0f));
            e.SetReturnValue(Chromium.Remote.CfrV8Value.CreateBool(true));
        }

        // GetCommentData: AsycDataBLL.2.cs holds another version (not compiling yet, see csproj); this one serves
        // the registration in AsycDataBLL.cs until it joins.
        /// <summary>页面 GetCommentData()：后台抓取本月会话，立即返回 true</summary>
        private void GetCommentData(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            System.Threading.Tasks.Task.Run(() => GetChatData(DateTime.Now, 0f, 1));
            e.SetReturnValue(Chromium.Remote.CfrV8Value.CreateBool(true));
        }

        /// <summary>
        /// 启动时的历史数据同步（Program 的后台线程）：主窗体建好后抓取归档数据
        /// </summary>
        public void AutoHistoryData()
        {
            while (!(pForm is frmMain f && f.IsHandleCreated))
            {
                Thread.Sleep(500);
            }
            try
            {
                GetArchiveData(0f).Wait();
            }
            catch (Exception ex)
            {
                ErrorLog.AddDebug("AutoHistoryData", ex);
            }
        }
    }

    /// <summary>同步接口：{QuickApp_Server_URL}/LRWeb/NET_API/BaseAPI.ashx</summary>
    public static class HttpSynDataNew
    {
        private static T Post<T>(string method, object para) where T : class
        {
            try
            {
                var body = JsonConvert.SerializeObject(new { site = PublicData.Instance.InitData.WebSiteID, method, para });
                var res = HttpUtil.SendHttpPost(PublicData.Instance.InitData.QuickApp_Server_URL + "/LRWeb/NET_API/BaseAPI.ashx", body);
                return string.IsNullOrWhiteSpace(res) ? null : JsonConvert.DeserializeObject<T>(res);
            }
            catch (Exception ex)
            {
                ErrorLog.AddDebug("HttpSynDataNew." + method, ex);
                return null;
            }
        }

        public static Model.Jsons.AsycArchiveData.ArchiveModel PostSysDataJson_archive(double tick, string sid) => Post<Model.Jsons.AsycArchiveData.ArchiveModel>("archive", new { tick, sid });
        public static ChatModel.ChatListModel PostSysDataJson_Chat(double tick, string sid) => Post<ChatModel.ChatListModel>("chat", new { tick, sid });
        public static MsgModel.MsgListModel PostSysDataJson_Message(double tick, string sid) => Post<MsgModel.MsgListModel>("message", new { tick, sid });
        public static MessageModel GetPushMesslistJson(DateTime time, string sid) => Post<MessageModel>("pushmessage", new { time, sid });
    }

    public static class HttpSynData
    {
        /// <summary>本年某月的天数</summary>
        public static int GetMonthTotalDay(int month) => DateTime.DaysInMonth(DateTime.Now.Year, month);

        /// <summary>某月消息条数（服务端统计）；取不到为 0</summary>
        public static int GetMonthMessageCount(DateTime time, string header)
        {
            try
            {
                var body = JsonConvert.SerializeObject(new { site = PublicData.Instance.InitData.WebSiteID, method = "monthmessagecount", para = new { year = time.Year, month = time.Month, header } });
                return ConvertTo.ToInt(HttpUtil.SendHttpPost(PublicData.Instance.InitData.QuickApp_Server_URL + "/LRWeb/NET_API/BaseAPI.ashx", body));
            }
            catch (Exception)
            {
                return 0;
            }
        }
    }

    public static class DynamicConvert
    {
        public static object DynamicParse(object value) => value ?? "";
    }

    public static class CommonHelper
    {
        /// <summary>毫秒时间戳转本地时间</summary>
        public static DateTime Timestamp(double milliseconds) => new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddMilliseconds(milliseconds).ToLocalTime();
    }

    public static class Const
    {
        public const string TEAMMATES_LIST_FRESH = "Refreshing message list...";
    }

    /// <summary>程序配置（exe 的 .config appSettings）</summary>
    public static class ConfigHelper
    {
        public static string GetConfigInt(string key) => ConfigurationManager.AppSettings[key];
        public static string GetXylAppUrl() => ConfigurationManager.AppSettings["XylAppUrl"] ?? PublicData.Instance.InitData.QuickApp_Server_URL + "/LRWeb/NET_API/XylApp.ashx";
        public static string GetXylDomainUrl() => ConfigurationManager.AppSettings["XylDomainUrl"] ?? PublicData.Instance.InitData.QuickApp_Server_URL + "/LRWeb/NET_API/XylDomain.ashx";
    }

    /// <summary>同步数据写入本站点的会话消息库</summary>
    public partial class SQLiteHelper
    {
        private static string ChatDb => PublicClass.GetTordeLioDataPath(PublicClass.currentSiteId + "/", PublicClass.chatAndMsgDbFileName);

        private static object Scalar(string file, string sql, params object[] values)
        {
            using (var conn = new SQLiteConnection("Data Source=" + file))
            using (var cmd = new SQLiteCommand(sql, conn))
            {
                for (int i = 0; i < values.Length; i++) cmd.Parameters.AddWithValue("@p" + i, values[i] ?? DBNull.Value);
                conn.Open();
                return cmd.ExecuteScalar();
            }
        }

        private static int Write<T>(IEnumerable<T> rows, string sql, Func<T, object[]> values)
        {
            int n = 0;
            foreach (var row in rows ?? Enumerable.Empty<T>())
            {
                Scalar(ChatDb, sql, values(row));
                n++;
            }
            return n;
        }

        public static string GetMaxTickByName(string tableName, string filepath) =>
            Convert.ToString(Scalar(filepath, "select ifnull(max(ticks),0) from [" + tableName.Replace("]", "") + "]"));

        public static string GetMaxTickByNameandTimeandMod(string tableName, DateTime time, string filepath) =>
            Convert.ToString(Scalar(filepath, "select ifnull(max(ticks),0) from [" + tableName.Replace("]", "") + "] where substr(time,1,7)=@p0", time.ToString("yyyy-MM")));

        public static int MsgSendLocalDB(List<MsgModel> list) =>
            Write(list, "insert into chat(cid, content, time, ticks) values(@p0,@p1,@p2,@p3)", m => new object[] { m.ChatId, m.content, m.createtime, m.Tick });

        public static int WriteCommentData(List<ChatModel> list) =>
            Write(list, "insert into customers(cid, name, mobile) values(@p0,@p1,@p2)", c => new object[] { c.Cid, c.Keyword, c.Sid });

        public static int WriteArchiveMsgData(Model.Jsons.AsycArchiveData.ArchiveModel archive) =>
            Write(archive?.list, "insert into CSER_ARCHIVE(cid, nickName, city, province, time) values(@p0,@p1,@p2,@p3,@p4)", a => new object[] { a.cid, a.nickName, a.city, a.province, a.time });

        public static int UpdateArchiveData(Model.Jsons.AsycArchiveData.ArchiveModel a) =>
            Write(new[] { a }, "update CSER_ARCHIVE set nickName=@p1, city=@p2, province=@p3 where cid=@p0", x => new object[] { x.cid, x.nickName, x.city, x.province });
    }
}

// In IxreDor.Model.Jsons (which AsycDataBLL.cs imports) rather than IxreDor.BusinessLogic, where it would hide
// System.Net.HttpWebRequest from RemarkBLL.
namespace IxreDor.Model.Jsons
{
    /// <summary>移动端登录查询用的请求：页面取 cookie 的方法名，带 cookie 的 GET</summary>
    public static class HttpWebRequest
    {
        public static Array JsObjList() => new[] { "getCookie", "getSid" };

        public static HttpWebResponse GetExistHttpResponseNew(string url, string header, string restype, string cookies)
        {
            var req = (System.Net.HttpWebRequest)WebRequest.Create(url);
            req.Headers.Add(HttpRequestHeader.Cookie, cookies ?? "");
            if (!string.IsNullOrEmpty(header)) req.UserAgent = header;
            if (!string.IsNullOrEmpty(restype)) req.Accept = restype;
            return (HttpWebResponse)req.GetResponse();
        }

        public static string GetResponseString(HttpWebResponse response)
        {
            using (response)
            using (var reader = new StreamReader(response.GetResponseStream()))
                return reader.ReadToEnd();
        }
    }
}
