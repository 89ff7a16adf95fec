// Members the page handlers of ClientVisitBLL (.cs, .5, .6) call that no file holds, written from their callers:
// the program's glue (ClientContext, GetMainForm/GetModThreads/AddModThread…) hands the work to the page task
// queue frmMain already runs; the report months and the message-record time table live in the site's SQLite files.
using System;
using System.Configuration;
using System.Data.SQLite;
using System.IO;
using Chromium;
using Chromium.Remote;
using IxreDor.Common;
using Net.HtmlUI.ChromiumCore;
using Newtonsoft.Json;
using TalleRel.Model.Jsons.SetParameter;

namespace IxreDor.BusinessLogic
{
    partial class ClientVisitBLL
    {
        /// <summary>留言保存：和其它留言请求一样交给后台</summary>
        private void SaveCommentInfo(object sender, Chromium.Remote.Event.CfrV8HandlerExecuteEventArgs e)
        {
            ModThreadBack mtb = new ModThreadBack();
            mtb.MethodName = "SaveCommentInfo";
            mtb.Param = e.Arguments[0].ToString();
            GetFromChat().bw.RunWorkerAsync(mtb);
        }

        private static string GetFirstDayOfMonth(DateTime time) => new DateTime(time.Year, time.Month, 1).ToString("yyyy-MM-dd");

        private static string CheckDataPath => PublicClass.GetTordeLioDataPath(PublicClass.currentSiteId + "checkdata", PublicClass.customsMassDbFileName);

        private static void ExecCheckData(string sql, params object[] values)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(CheckDataPath)));
            using (var conn = new SQLiteConnection("Data Source=" + CheckDataPath))
            {
                conn.Open();
                new SQLiteCommand("create table if not exists checkrecord(id text, name text, sendtime text, state text, sendtotal text, tonumber text, tofail text, crtime text, sendremark text, color text, content text);" +
                    "create table if not exists huifangrecord(id text, massid text, cid text, isopen text, opentime text, huifangtime text)", conn).ExecuteNonQuery();
                var cmd = new SQLiteCommand(sql, conn);
                for (int i = 0; i < values.Length; i++) cmd.Parameters.AddWithValue("@p" + i, values[i]);
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>清掉本月已存的报备数</summary>
        private static void ClearCustomsMassData(string start, string end) =>
            ExecCheckData("delete from checkrecord where sendtime>=@p0 and sendtime<=@p1", start, end);

        /// <summary>存本月的报备数（sendtotal），条件、月数和状态一并存下</summary>
        private static void SaveCustomsMassData(string start, string end, float amount, string sql, int monthCount, int state) =>
            ExecCheckData("insert into checkrecord(id, name, sendtime, state, sendtotal, crtime, sendremark, content) values(@p0,@p1,@p2,@p3,@p4,@p5,@p6,@p7)",
                start.Substring(0, 7), start + "~" + end, start, state.ToString(), amount.ToString(), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), monthCount.ToString(), sql);

        /// <summary>页面提示</summary>
        private static void SounToast(ChromiumBrowser browser, string text) => browser.ExecuteJavascript("SounToast(" + JsonConvert.SerializeObject(text) + ")");

        private static void ExceptionMethod(string msg, Exception ex) => ErrorLog.AddDebug(msg, ex);

        private static string GetDisplayValue(string value) => PublicClass.GetValid(value);

        private static frmMain GetMainForm() => pForm;
        private static SettingClass.SettingModel GetFormSettings(frmMain form) => SettingClass.Instance.Setting;
        private static int GetRedDotState(SettingClass.SettingModel setting) => setting.RedDot;
        private static ProcessingTasksThread GetModThreads(frmMain form) => PublicData.Instance._SystemBackgroundThread;
        private static void AddModThread(ProcessingTasksThread threads, ModThreadBack mod) => threads.AddTask(mod);
        private static void SetModName(ModThreadBack mod, string name) => mod.TaskName = name;
        private static void SetModParam(ModThreadBack mod, string param) => mod.Para = param;
        private static void WriteTrace(string msg) => ErrorLog.AddDebug(msg);
        private static ChromiumBrowser GetChromium(frmMain form) => form.Chromium;
        private static CfxFrame GetMainFrame(ChromiumBrowser browser) => browser.Browser.MainFrame;
        private static void ExecuteJavascript(CfxFrame frame, string code) => frame.ExecuteJavaScript(code);

        /// <summary>评论主表 / 副表：本地查询服务的回应</summary>
        private static string GetCommentMain(SettingClass.SettingModel setting) => HttpHelper.Get(setting.LocalQueryUrl + "/api/CommentMain");
        private static string GetCommentSub(SettingClass.SettingModel setting) => HttpHelper.Get(setting.LocalQueryUrl + "/api/CommentSub");

        /// <summary>黑名单设置提交</summary>
        private static object SubmitSetParameter(string json) => ServiceHelper.AddBlackMenuInfo(json);
    }

    partial class SettingClass
    {
        partial class SettingModel
        {
            /// <summary>红点状态（0 隐藏 / 1 显示）</summary>
            public int RedDot { get; set; } = Convert.ToInt32(ConfigurationManager.AppSettings["RedDot"] ?? "0");
        }
    }

    /// <summary>客户端上下文：服务端地址与令牌，和页面任务的执行者（frmMain 的任务队列）</summary>
    public class ClientContext
    {
        public static ClientContext Current { get; } = new ClientContext();
        public Runner ThreadRunner { get; } = new Runner();
        public ServerInfo Server { get; } = new ServerInfo();

        public class Runner
        {
            public void Start(ModThreadBack mod) => PublicData.Instance._SystemBackgroundThread.AddTask(mod);
        }

        public class ServerInfo
        {
            public string Token => PublicClass.appclient.tk;
            public string Address => PublicData.Instance.InitData.QuickApp_Server_URL;
        }
    }

    /// <summary>日志（按级别）</summary>
    public static class Log4Net
    {
        public enum LogLevel { Debug, Error }
        public static void WriteByLevel(LogLevel level, string msg) => ErrorLog.AddDebug(level + ": " + msg);
    }

    /// <summary>消息记录库的读取</summary>
    public static class DataBaseHelper
    {
        /// <summary>执行 sql 取第一行第一列到 content（没有为 ""）</summary>
        public static void SetMessageRecordData(string dbFile, string folder, string sql, out string content, string tableName, int type)
        {
            content = Convert.ToString(SQLiteDataHelper.GetSqlServer("Data Source=" + PublicClass.GetTordeLioDataPath(folder, dbFile)).QueryExecuteScalar(sql, PublicClass.GetTordeLioDataPath(folder, dbFile)));
        }
    }

    public static class DbHelperSQLite
    {
        public static int ExecuteSqlTran(string filepath, string sql) => SQLiteDataHelper.ExecuteSql("Data Source=" + filepath, sql);
    }

    internal static class PageValueExtensions
    {
        /// <summary>调用页面函数</summary>
        public static void classInvoke(this CfrV8Value function, string arg) => function.ExecuteFunction(arg);
    }
}

namespace IxreDor.Common
{
    partial class PublicClass
    {
        /// <summary>最近一次群发的时间（群发接口回应的 sendtime）</summary>
        public static string sendTime;
        /// <summary>群发菜单页的框架名</summary>
        public static string pGetBagMenuFrmName = "";
        public static string messageRecordDbFileName = PublicString.chatAndMsgDbFileName;
        public static string chatTbSuffix = "ChatData";
        public static string personalDateFormat = "yyyy-MM-dd";

        public static string PostJson(string url, string json) => HttpUtil.SendHttpPost(url, json);

        /// <summary>新增报备：交给报备接口</summary>
        public static SetParaResultModel PostCustomsMassData(string json) =>
            JsonConvert.DeserializeObject<SetParaResultModel>(PostJson(PublicData.Instance.InitData.QuickApp_Server_URL + "/api/customsmass", json));
    }

    public static class DateDiff
    {
        /// <summary>按日历算的月份差</summary>
        public static int DateDiffByCalendar(DateTime start, DateTime end) => 12 * (end.Year - start.Year) + end.Month - start.Month;
    }

    public static class DateTimeExtensions
    {
        public static DateTime DateFormat(this DateTime time) => time.Date;
    }
}

namespace IxreDor
{
    partial class frmMain
    {
        public ChromiumBrowser GetBlinkBrowser() => Chromium;
    }
}

namespace IxreDor.Model.Jsons
{
    partial class SetIBlackInfoModel
    {
        public string webSiteID { get; set; }
        public string conversationParams { get; set; }
    }
}
