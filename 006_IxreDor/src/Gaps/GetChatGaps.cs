// Members the chat-archive pieces of GetChatBLL call that no file holds, written from their callers.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using Chromium.Remote;
using Chromium.Remote.Event;
using IxreDor.Common;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace IxreDor.BusinessLogic
{
    partial class GetChatBLL
    {
        private frmMain pForm;

        /// <summary>getTypePhone 的页面回调：与 GetChatWithPagingGao 一样以页面函数自己的名字回传</summary>
        private readonly string jsCallBack = "getTypePhone";

        /// <summary>页面宿主：对象挂到主窗体页面的全局上</summary>
        private static readonly PageHost chromiumWebBrowser = new PageHost();

        internal class PageHost
        {
            public void RegisterAsyncJsObject(string name, object obj) => (PublicClass.frmCurrent as Net.HtmlUI.HtmlUIForm)?.GlobalObject.Add(name, obj);
        }

        /// <summary>页面传来的对象（JSON）里 key 的值；没有为 ""</summary>
        private static string DescriptName(CfrV8Value dict, string key)
        {
            var text = dict?.StringValue;
            return string.IsNullOrEmpty(text) ? "" : Convert.ToString(JObject.Parse(text)[key]);
        }

        /// <summary>把结果（JSON）交给页面回调 callBack</summary>
        private void Response(object sender, JObject result, string callBack) => pForm.ExcuteCallback(callBack, result.ToString(Formatting.None));

        /// <summary>电话统计：客户库 hourcountstatistic 中 btime–etime 的各天</summary>
        public static DataTable GetPhoneStatisticTable(string btime, string etime) =>
            DB_SQLite.GetDataTableDateFrom("select * from hourcountstatistic where date between @btime and @etime",
                "data source=" + Path.Combine(PublicClass.currentSiteId + @"\", PublicClass.clientsDbFileName), ("@btime", btime), ("@etime", etime));

        private static string Base64Decode(string text) => string.IsNullOrEmpty(text) ? "" : System.Text.Encoding.UTF8.GetString(Convert.FromBase64String(text));
        private static void WriteLog(string msg, Exception ex) => ErrorLog.AddDebug(msg, ex);

        private static class CommonFunction
        {
            public static bool ContainsAny(string[] keys, string[] values) => keys.Any(values.Contains);
            public static DataTable MergeDataTable(DataTable dt1, DataTable dt2, string key) => GetChatBLL.MergeDataTable(dt1, dt2, key);
            public static string StatisticTablesToJson(DataTable dtPhone, DataTable dt, DataTable dtNos) => JsonConvert.SerializeObject(new { dtPhone, dt, dtNos });
        }

        /// <summary>会话记录的查询语句：select 为空时取本页记录，否则取 select（计数）</summary>
        private static class SqlStr
        {
            public static string chatDateCountsSql(string select, string studentName, string schoolName, string className) =>
                "select " + (string.IsNullOrEmpty(select) ? "*" : select) + " from chat where SendTime>=@startDateSql and SendTime<@endDateSql"
                + (string.IsNullOrWhiteSpace(schoolName) ? "" : " and SchoolName=@schoolName")
                + (string.IsNullOrWhiteSpace(className) ? "" : " and ClassName=@className")
                + (string.IsNullOrWhiteSpace(studentName) ? "" : " and StudentName=@studentName")
                + (string.IsNullOrEmpty(select) ? " order by SendTime desc limit @pageStartData,@pageSize" : "");
        }

        private static class JsonArrHelper
        {
            public static string ListToJsonArr<T>(List<T> list) => JsonConvert.SerializeObject(list);
        }

        private static class JsonHelper
        {
            public static string ObjToString(object obj) => JsonConvert.SerializeObject(obj);
        }

        /// <summary>UpdateCustomerArchive 第一个参数：更新存档</summary>
        private static class JsBindHelper
        {
            public const string UpdateArchive = "UpdateArchive";
        }

        /// <summary>出错时回给页面的结果</summary>
        private class PublicResponse
        {
            private readonly Exception ex;
            public PublicResponse(Exception ex) { this.ex = ex; }
            public override string ToString() => JsonConvert.SerializeObject(new { isSuccess = false, message = ex.Message });
        }
        /// <summary>表的每行变成一个 {列名: 值} 对象</summary>
        private static JArray FormatDataTableToJsonarray(DataTable table)
        {
            var array = new JArray();
            foreach (DataRow row in table.Rows)
            {
                var item = new JObject();
                foreach (DataColumn column in table.Columns) item.Add(column.ColumnName, Convert.ToString(row[column]));
                array.Add(item);
            }
            return array;
        }
    }

    /// <summary>页面任务的登记处：任务交给 frmMain 的任务队列</summary>
    internal partial class ThreadBackManager
    {
        private static readonly ThreadBackManager instance = new ThreadBackManager();
        public static ThreadBackManager GetInstance() => instance;
        public TaskList ThreadList { get; } = new TaskList();
        /// <summary>队列正在执行的任务名</summary>
        public string CurrentMethod => PublicData.Instance._SystemBackgroundThread?.Current?.TaskName;

        public partial class TaskList
        {
            public void Add(ModThreadBack mod) => PublicData.Instance._SystemBackgroundThread.AddTask(mod);
        }
    }

    partial class SQLiteHelper
    {
        private readonly string connStr;
        public SQLiteHelper(string connStr) { this.connStr = connStr; }
        public DataTable ExecuteDataTable(string sql) => DB_SQLite.GetDataTableDateFrom(sql, connStr);
    }

    internal static class DB_SQLite
    {
        public static DataTable GetDataTableDateFrom(string sql, string connStr, params (string name, object value)[] values)
        {
            var dt = new DataTable();
            using (var conn = new SQLiteConnection(connStr))
            using (var cmd = new SQLiteCommand(sql, conn))
            {
                foreach (var v in values) cmd.Parameters.AddWithValue(v.name, v.value);
                conn.Open();
                using (var reader = cmd.ExecuteReader()) dt.Load(reader);
            }
            return dt;
        }
    }

    internal static class HandlerArgsExtensions
    {
        /// <summary>页面调用的函数名</summary>
        extension(CfrV8HandlerExecuteEventArgs e)
        {
            public string FunctionName => e.Name;
        }
    }

    internal static partial class LogHelper
    {
        public static void WriteLog(string msg, Exception ex) => Common.ErrorLog.AddDebug(msg, ex);
        public static void WriteError(string msg, Exception ex) => Common.ErrorLog.AddDebug(msg, ex);
    }

    /// <summary>主界面的后台任务执行者：frmMain 的页面任务队列</summary>
    internal static class MainUI
    {
        public static class RunThread
        {
            public static void Add(ModThreadBack mod) => PublicData.Instance._SystemBackgroundThread.AddTask(mod);
        }
    }

    internal static class ChatValueExtensions
    {
        /// <summary>有值（非 null、非空）</summary>
        public static bool IsNor(this string value) => !string.IsNullOrEmpty(value);

        /// <summary>文本中含有 key</summary>
        public static bool IsA0(this object value, string key) => Convert.ToString(value).Contains(key);

        /// <summary>JSON 值的文本；没有值为 ""</summary>
        public static string ToObjStr(this JToken value) => Convert.ToString(value);
    }
}

namespace IxreDor
{
    partial class ModThreadBack
    {
        /// <summary>任务名（"/talkexcelall" 之类）</summary>
        public string Uri { get => TaskName; set => TaskName = value; }
        public string Content { get => Para; set => Para = value; }
        public string SavePath { get => Para1; set => Para1 = value; }
    }
}

namespace IxreDor.Common
{
    public delegate void ExcuteCallBack();

    partial class PublicClass
    {
        /// <summary>主窗体（frmMain 建立时登记）</summary>
        public static System.Windows.Forms.Form frmCurrent;
        public static int trayType;
        public static bool isLocalCDS;
        /// <summary>SWT 历史消息库名（密码 swtHistoryDBPw）</summary>
        public static string swtHistoryDBName = "SwtHistory";
        public static readonly Sentry sentry = new Sentry();

        public class Sentry
        {
            public void Info(string msg, Exception ex) => ErrorLog.AddDebug(msg, ex);
        }

        /// <summary>会话的 cat 库名：会话 + 访客</summary>
        public static string GetCatDbName(string session, string visitorId) => session + "_" + visitorId;

        public static bool IsCatDbFileExist(string session, string visitorId) =>
            File.Exists(Path.Combine(currentSiteId + "", GetCatDbName(session, visitorId) + "_Cat.db"));

        /// <summary>cat 库 task 表中 CsID 的消息内容，以 separator 相连；库不存在时为 null</summary>
        public static string GetCatMsg(string dbPath, string csId, string separator)
        {
            if (!File.Exists(dbPath)) return null;
            var dt = BusinessLogic.DB_SQLite.GetDataTableDateFrom("select Content from task where CsID=@csid", "data source=" + dbPath, ("@csid", csId));
            return string.Join(separator, dt.Rows.Cast<DataRow>().Select(r => Convert.ToString(r[0])));
        }
    }

    public static class TracLogByDate
    {
        public static void WriteExceptionLog(string msg, Exception ex) => ErrorLog.AddDebug(msg, ex);
    }

    public static class SysMessageBox
    {
        public static void ShowBox(string text) => System.Windows.Forms.MessageBox.Show(text);
    }

    public static class CommonMethod
    {
        /// <summary>我的文档下的数据目录</summary>
        public static string fileDirName = "/AlriRoFast/Data/";
    }
}

namespace IxreDor.SDKInterface
{
    public static class CommonMethod
    {
        /// <summary>录音文件的完整路径</summary>
        public static string FormatAudioFile(string path) => Path.GetFullPath(path.Replace('\\', Path.DirectorySeparatorChar));
    }
}

namespace IxreDor.ClassLibAudio.CallWin
{
    public static class CWAudio
    {
        public static bool PraseToPlayer(string path) => AudioPlayer.PlayAcc(path);
    }
}

namespace IxreDor.InterDataExchange
{
    public static class MsgSynBLL
    {
        /// <summary>本机数据地址：当前站点的目录名</summary>
        public static string GetMyAddress() => PublicClass.currentSiteId + "";
    }
}
