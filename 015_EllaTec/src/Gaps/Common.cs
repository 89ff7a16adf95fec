// Gap helpers of the part (EllaTec.Codes, EllaTec.Codes.Common, EllaTec.Codes.Http), written from their
// callers: only the called members.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Text;
using Newtonsoft.Json.Linq;
using EllaTec.Codes.Model.Enum;
using EllaTec.Codes.Model.Mod;
using EllaTec.Codes.Pool;

namespace EllaTec.Codes
{
    using EllaTec.Codes.Common;

    public static class LrExtend
    {
        public static bool IsEmpty(this string value) => string.IsNullOrEmpty(value);
        public static bool IsNotEmpty(this string value) => !string.IsNullOrEmpty(value);
        public static int ToInt(this object value) => int.TryParse(ToObjectString(value), out int i) ? i : 0;
        public static bool ToBool(this object value) => bool.TryParse(ToObjectString(value), out bool b) ? b : ToInt(value) != 0;
        public static string ToObjectString(this object value) => value?.ToString() ?? "";
        public static string ToListString(this IEnumerable<string> list, string split = ",") => string.Join(split, list);
        public static string ToDateTimeFormat_YMDHMS_String(DateTime time) => time.ToString("yyyy-MM-dd HH:mm:ss");
        public static string ToDateTimeFormat_YMD_String(DateTime time) => time.ToString("yyyy-MM-dd");
        public static DateTime GetDateTime_Now() => DateTime.Now;
        public static string Json(object value) => Newtonsoft.Json.JsonConvert.SerializeObject(value);
        public static string RemoveHtml(this string html) => System.Text.RegularExpressions.Regex.Replace(html ?? "", "<[^>]*>", "");
        public static string RemoveHtmlTag(this string html) => RemoveHtml(html);
        public static int ToIntZero(this object value) => ToInt(value);

        /// <summary>The first count integers of the text split by the separators (0 where missing or not a number).</summary>
        public static int[] ToIntArray(string value, int count, char[] separators)
        {
            string[] parts = (value ?? "").Split(separators);
            int[] result = new int[count];
            for (int i = 0; i < count && i < parts.Length; i++) result[i] = ToInt(parts[i]);
            return result;
        }

        /// <summary>Seconds since the last keyboard or mouse input on this machine.</summary>
        public static uint GetCaoZuoTime()
        {
            var info = new ImportFromDLL.LASTINPUTINFO { cbSize = (uint)Marshal.SizeOf(typeof(ImportFromDLL.LASTINPUTINFO)) };
            ImportFromDLL.GetLastInputInfo(ref info);
            return ((uint)Environment.TickCount - info.dwTime) / 1000;
        }

        /// <summary>The folder of a site's chat images; null when the site has none.</summary>
        public static string ToImagePath(string siteId)
        {
            string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Image", siteId);
            return Directory.Exists(path) ? path : null;
        }

        /// <summary>Parses JSON text; null (or, with throwOnError, the parse error) when it isn't an object.</summary>
        public static JObject ToJObject(this string json, bool throwOnError)
        {
            try { return JObject.Parse(json); }
            catch when (!throwOnError) { return null; }
        }

        /// <summary>Parses JSON text; null (or, with throwOnError, the parse error) when it isn't an array.</summary>
        public static JArray ToJArray(this string json, bool throwOnError)
        {
            try { return JArray.Parse(json); }
            catch when (!throwOnError) { return null; }
        }

        public static string ToCamelCaseJsonString(this object value) => Newtonsoft.Json.JsonConvert.SerializeObject(value,
            new Newtonsoft.Json.JsonSerializerSettings { ContractResolver = new Newtonsoft.Json.Serialization.CamelCasePropertyNamesContractResolver() });
    }
}

namespace EllaTec.Codes.Common
{
    public static class ErrorLog
    {
        public static string LogFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Log", "error.log");

        public static void AddLog(string text)
        {
            lock (LogFile)
            {
                Directory.CreateDirectory(Path.GetDirectoryName(LogFile));
                File.AppendAllText(LogFile, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss ") + text + Environment.NewLine);
            }
        }

        public static void AddErrorLog(Exception ex, string title) => AddLog(title + ": " + ex);
        public static void AddLogOneDay(string text) => AddLog(text);
    }

    /// <summary>Developer log by channel (written to the error log with the channel name).</summary>
    public static class CustomLog
    {
        public enum LogChannel { 服务中心, 托管 }
        public static void AddDevLog(LogChannel channel, string text) => ErrorLog.AddLog("[" + channel + "] " + text);
    }

    public static class ConvertTo
    {
        public static string ToObjectString(object value) => value?.ToString() ?? "";
        public static int ToInt(object value) => int.TryParse(ToObjectString(value), out int i) ? i : 0;
    }

    public static class TimestampHelper
    {
        public static DateTime GetUnixDateTime(long seconds) => new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddSeconds(seconds).ToLocalTime();
    }

    public static class LrCommonHelper
    {
        /// <summary>Finds the chat of a session and the sign-in task (site) it came through.</summary>
        public static void VerifyChatAndSite(string sessionid, out ModChatItem item, out ModSwtPoolSyncItem swtItem)
        {
            item = AsApplication.ChatList.GetItem(c => c.SessionID == sessionid);
            var siteId = item?.SiteId;
            swtItem = siteId == null ? null : AsApplication.SwtTaskList.GetItem(s => s.ID == siteId);
        }
    }

    public static class SwtPurviewUtil
    {
        /// <summary>True when the operator's purview list holds the given right.</summary>
        public static bool CheckOperatorPurview(ModSwtPoolSyncItem swtItem, EnumOperatorPurview purview) => swtItem.OperatorPurview.Contains(purview);
    }

    /// <summary>A message to the chat server: a command and its JSON data.</summary>
    public class SendMessageItem
    {
        public string Command;
        public string Data;
        public string GetWebSocketData() => new JObject { ["cmd"] = Command, ["data"] = Data }.ToString(Newtonsoft.Json.Formatting.None);
    }

    public static partial class SendHelper
    {
        public static SendMessageItem SendTalkInitInfo(string json) => new SendMessageItem { Command = "TalkInitInfo", Data = json };
        public static SendMessageItem SendCrossSite(string command, string value) => new SendMessageItem { Command = command, Data = value };
    }

    public static class ImportFromDLL
    {
        [DllImport("user32.dll")]
        public static extern bool SetForegroundWindow(IntPtr hWnd);
        [DllImport("user32.dll")]
        public static extern bool RegisterHotKey(IntPtr hWnd, int id, uint fsModifiers, uint vk);

        [StructLayout(LayoutKind.Sequential)]
        public struct LASTINPUTINFO { public uint cbSize; public uint dwTime; }
        [DllImport("user32.dll")]
        public static extern bool GetLastInputInfo(ref LASTINPUTINFO plii);
    }
}

namespace EllaTec.Codes.Http
{
    public static class HttpUtil
    {
        public static string SendHttpPost(string url, string data, CookieContainer cookies = null, int timeout = 100000)
        {
            var request = (HttpWebRequest)WebRequest.Create(url);
            request.Method = "POST";
            request.ContentType = "application/json; charset=utf-8";
            request.Timeout = timeout;
            request.CookieContainer = cookies;
            byte[] body = Encoding.UTF8.GetBytes(data ?? "");
            using (var stream = request.GetRequestStream()) stream.Write(body, 0, body.Length);
            using (var response = request.GetResponse())
            using (var reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
                return reader.ReadToEnd();
        }
    }
}

namespace EllaTec.Codes.Pool
{
    using EllaTec.Codes.Common;

    /// <summary>The agent's socket to the chat server: one JSON message a line.</summary>
    public class AgentSock
    {
        private readonly string host;
        private readonly int port;
        private TcpClient client;

        public AgentSock(string host, int port) { this.host = host; this.port = port; }

        public bool Connect()
        {
            try { client = new TcpClient(host, port); return true; }
            catch (SocketException ex) { ErrorLog.AddErrorLog(ex, "AgentSock.Connect"); return false; }
        }

        public bool SendToServer(string data)
        {
            if (client == null || !client.Connected) return false;
            byte[] bytes = Encoding.UTF8.GetBytes(data + "\n");
            client.GetStream().Write(bytes, 0, bytes.Length);
            return true;
        }

        public void Close() => client?.Close();
    }
}
