using System;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace HistoryRecord.Common
{
    // Small helpers the code calls and no file holds; each does what its callers need.

    /// <summary>Page and name constants PublicData starts from.</summary>
    public static class Constant
    {
        public const string PAGE_HISTORY_RECORD = "HistoryRecord/History.html";
        public const string XST_ROBOT = "Robot";
    }

    /// <summary>Local file names of the client's databases.</summary>
    public static class PublicConfig
    {
        public const string dbHistory_malice = "MaliceVisit.db";
    }

    /// <summary>Log topics.</summary>
    public enum Tips
    {
        取消激活邮箱
    }

    /// <summary>Writes a topic and an exception to the part's log.</summary>
    public static class LogHelper
    {
        public static void LogWrite(Tips tip, Exception ex) => Logger.debug(tip + ": " + ex);
    }

    /// <summary>Client clock used for the X-ClientDate header.</summary>
    public class Auth
    {
        public long GetNowTime() => (long)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalMilliseconds;
    }

    /// <summary>Posts JSON with the user's token and extra headers; null when the request fails.</summary>
    public static class Post
    {
        public static async Task<string> RalsalinPost(string url, string postData, string token, string[] headerNames, string[] headerValues)
        {
            try
            {
                using (var client = new HttpClient())
                using (var request = new HttpRequestMessage(HttpMethod.Post, url))
                {
                    request.Content = new StringContent(postData ?? string.Empty, Encoding.UTF8, "application/json");
                    if (!string.IsNullOrEmpty(token)) request.Headers.TryAddWithoutValidation("Authorization", token);
                    for (int i = 0; headerNames != null && i < headerNames.Length; i++)
                        request.Headers.TryAddWithoutValidation(headerNames[i], headerValues[i]);
                    using (var response = await client.SendAsync(request))
                        return await response.Content.ReadAsStringAsync();
                }
            }
            catch (Exception ex)
            {
                Logger.debug("RalsalinPost " + url, ex);
                return null;
            }
        }
    }
}

namespace HistoryRecord.Model.Jsons
{
    /// <summary>Holds the init data instance the API calls are made for.</summary>
    public static class BaseApi
    {
        public static HistoryRecordInitData Current { get; private set; }
        public static void Init(HistoryRecordInitData data) => Current = data;
    }
}

namespace HistoryRecord.Common
{
    /// <summary>Request header value and server command paths of the leave-message service.</summary>
    public static class WebConstProperty
    {
        public const string httpHead = "HistoryRecord";
    }

    public static class WebConstProperty_COMMAND
    {
        public const string DELMESSAGE = "/Client/HttpDelLeaveMsg?";
        public const string UPDATEMESSAGE = "/Client/HttpUpdateLeaveMsg?";
    }
}

namespace HistoryRecord.Common
{
    public static class StringExtensions
    {
        public static bool isNullOrEmpty(this string s) => string.IsNullOrEmpty(s);
        public static bool IsEmpty(this string s) => string.IsNullOrEmpty(s);
        public static int Int32(this string s) => Convert.ToInt32(s);
    }
}

namespace HistoryRecord.Common
{
    /// <summary>Actions sent to the main client by AppSendParaUtil.SendToLRAppPara.</summary>
    public static class AppSendParaType
    {
        public const string PushWechatMP = "PushWechatMP";
    }

    /// <summary>Operation-log service address: the init data's server plus the log path.</summary>
    public static class ApiUrl
    {
        public static string BS => PublicData.Instance.HistoryInitData.serverurl;
        public const string PubOperationLOg = "/Client/AddPubOperationLog";
    }
}

namespace HistoryRecord.Common
{
    /// <summary>
    /// The chat-kind word-count thresholds under the names PublicClass.5 reads them by; the values
    /// are the init data's chatmsgCountList (kind 5 effective, 6 better, 7 best).
    /// </summary>
    public static class SettingHelper
    {
        public static ParamSet hmParamSetForXml => new ParamSet(PublicData.Instance.HistoryInitData.chatmsgCountList ?? new Model.Jsons.HistoryRecordInitData.ChatMsgCount());

        public class ParamSet
        {
            private readonly Model.Jsons.HistoryRecordInitData.ChatMsgCount c;
            public ParamSet(Model.Jsons.HistoryRecordInitData.ChatMsgCount c) { this.c = c; }
            public int efftiveWords => c.vwords5;
            public int efftiveOperWords => c.owords5;
            public int bestVisitWords => c.vwords6;
            public int bestOperWords => c.owords6;
            public int perfectVisitWords => c.vwords7;
            public int perfectOperWords => c.owords7;
        }
    }

    public static class GetHelpers
    {
        public static int ToInt(string s) => int.TryParse(s, out int i) ? i : 0;
    }
}

namespace HistoryRecord.Common
{
    /// <summary>Base select statements of the history database's views.</summary>
    public static class ManyDBSql
    {
        public const string V_visitors_select = "select * from v_visitors";
    }
}

namespace HistoryRecord.Common
{
    /// <summary>Downloads a voice file to a local path.</summary>
    public static class DownLoadAudio
    {
        public static void HttpDownloadFile(string url, string path)
        {
            using (var client = new System.Net.WebClient()) client.DownloadFile(url, path);
        }
    }
}

namespace HistoryRecord.Common
{
    /// <summary>Writes to the day's log file, as Logger.AddLogOneDay does.</summary>
    public static class CommonData
    {
        public static void WriteLogForDay(string s) => Logger.AddLogOneDay(s);
        public static void WriteLogForDay(string s, System.Exception ex) => Logger.AddLogOneDay(s + " : " + ex);
    }
}

namespace HistoryRecord.BusinessLogic.HistoryRecord
{
    /// <summary>The detail pane's names for running a page script and logging a handler's failure.</summary>
    internal static class HistoryPublicMethod
    {
        public static void ExecuteJavascript(string function, HistoryFrm form) => Common.PublicClass.ExecuteJS(function, form);
    }

    internal static class LogUtility
    {
        public static void WriteExceptionLog(string where, System.Exception ex) => Logger.debug(where, ex);
    }
}

namespace HistoryRecord.Common
{
    /// <summary>Table queries the export runs: the visitors view, filtered by the caller's where clause.</summary>
    public static class ConstTableName
    {
        public const string Sqlite_V_visitors = ManyDBSql.V_visitors_select;
    }

    public static class EnumerableExtensions
    {
        /// <summary>Keeps the first item of each key, in order.</summary>
        public static System.Collections.Generic.IEnumerable<T> DistinctBy<T, TKey>(this System.Collections.Generic.IEnumerable<T> items, System.Func<T, TKey> key)
        {
            var seen = new System.Collections.Generic.HashSet<TKey>();
            foreach (var item in items) if (seen.Add(key(item))) yield return item;
        }
    }
}

namespace HistoryRecord.Common
{
    /// <summary>The chat-record query of one visitor (ExportRobotLearn) and its parameter name.</summary>
    public static class SqlHelper
    {
        public const string Arg_cid = "cid";
        public const string db_Where_UI_MyHistoryDB_chatrecord = "select * from chatwords where cid = @cid order by amendtime";
    }

    /// <summary>
    /// Decodes chat text stored in the escape form (%XX and %uXXXX sequences, as JavaScript's
    /// escape writes them); text without them comes back unchanged.
    /// </summary>
    public static class JAP
    {
        public static string JAPDecode(string text) => text == null ? null :
            System.Text.RegularExpressions.Regex.Replace(text, "%u([0-9A-Fa-f]{4})|%([0-9A-Fa-f]{2})",
                m => ((char)Convert.ToInt32(m.Groups[1].Success ? m.Groups[1].Value : m.Groups[2].Value, 16)).ToString());
    }

    /// <summary>Small saved values (such as the last export folder) in the user's settings file.</summary>
    public static class ReadAndWriteData
    {
        private static string FilePath => System.IO.Path.Combine(System.Windows.Forms.Application.StartupPath, "config", "ReadAndWriteData.json");

        public static string GetData(string key)
        {
            var all = Load();
            return all.TryGetValue(key, out string value) ? value : "";
        }

        public static void SetData(string key, string value)
        {
            var all = Load();
            all[key] = value;
            System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(FilePath));
            System.IO.File.WriteAllText(FilePath, Newtonsoft.Json.JsonConvert.SerializeObject(all));
        }

        private static System.Collections.Generic.Dictionary<string, string> Load() =>
            System.IO.File.Exists(FilePath)
                ? Newtonsoft.Json.JsonConvert.DeserializeObject<System.Collections.Generic.Dictionary<string, string>>(System.IO.File.ReadAllText(FilePath))
                : new System.Collections.Generic.Dictionary<string, string>();
    }

    /// <summary>The export builders' name for the part's log.</summary>
    public static class TxtHelper
    {
        public static void Log(string where, Exception ex) => Logger.debug(where, ex);
    }
}
