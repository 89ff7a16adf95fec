// Helpers the part's files call and no file defines, written from their callers.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.IO.Compression;
using System.Security.Cryptography;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace ZenteTo
{
    class TaskWorker { public List<string> args; }

}

namespace ZenteTo.Common
{
    public enum EnumTorvoNoKey { NewSwtKey = 0, OldSwtKey = 1, ArchivesServer = 2, CurrentSystemKey = 3, KyjKey = 4 }

    /// <summary>The launch arguments' DES (key: the first 8 bytes of mykey; IV: of the key type's key).</summary>
    public class TorvoNo
    {
        static byte[] Bytes8(string s) { var b = new byte[8]; Array.Copy(Encoding.UTF8.GetBytes(s), b, Math.Min(8, Encoding.UTF8.GetByteCount(s))); return b; }
        static ICryptoTransform Des(string mykey, EnumTorvoNoKey k, bool enc)
        {
            var des = new DESCryptoServiceProvider { Key = Bytes8(mykey), IV = Bytes8(k == EnumTorvoNoKey.ArchivesServer ? "PLACEHOLDER_ARCHIVES_KEY" : "PLACEHOLDER_DEFAULT_KEY") };
            return enc ? des.CreateEncryptor() : des.CreateDecryptor();
        }
        public static string EnString(string str, string mykey, EnumTorvoNoKey torvonokey = EnumTorvoNoKey.CurrentSystemKey)
        {
            byte[] b = Encoding.UTF8.GetBytes(str);
            return Convert.ToBase64String(Des(mykey, torvonokey, true).TransformFinalBlock(b, 0, b.Length));
        }
        public static string DeString(string str, string mykey, EnumTorvoNoKey torvonokey = EnumTorvoNoKey.CurrentSystemKey)
        {
            byte[] b = Convert.FromBase64String(str);
            return Encoding.UTF8.GetString(Des(mykey, torvonokey, false).TransformFinalBlock(b, 0, b.Length));
        }
    }
    static class ConvertTo
    {
        public static string ToObjectString(object o) => o == null || o is DBNull ? "" : (o is JValue v ? Convert.ToString(v.Value) : o.ToString());
        public static int ToInt(object o) => int.TryParse(ToObjectString(o), out int i) ? i : 0;
        public static double ToDouble(object o) => double.TryParse(ToObjectString(o), out double d) ? d : 0;
        public static DateTime ToDateTime(object o) => DateTime.TryParse(ToObjectString(o), out DateTime d) ? d : DateTime.MinValue;
        public static bool ToBoolByByte(object o) { string s = ToObjectString(o); return s == "1" || string.Equals(s, "true", StringComparison.OrdinalIgnoreCase); }
    }
    static class ConverHelper { public static int GetInt(object o) => ConvertTo.ToInt(o); }
    static class DateTools { public static DateTime ToDateTime(object o) => ConvertTo.ToDateTime(o); }
    static class GetCommon { public static int ToInt(object o) => ConvertTo.ToInt(o); }

    /// <summary>Log lines under LrDataPath\Log\yyyyMMdd.log.</summary>
    static class Loger
    {
        static void Write(string kind, params object[] parts)
        {
            try
            {
                string dir = Path.Combine(PublicData.LrDataPath ?? "", "Log");
                Directory.CreateDirectory(dir);
                lock (typeof(Loger)) File.AppendAllText(Path.Combine(dir, DateTime.Now.ToString("yyyyMMdd") + ".log"), DateTime.Now.ToString("HH:mm:ss ") + kind + " " + string.Join(" | ", parts) + Environment.NewLine);
            }
            catch { }
        }
        public static void ErrLog(params object[] parts) => Write("ERR", parts);
        public static void Debug(params object[] parts) => Write("DEBUG", parts);
    }

    static class LockUtils
    {
        static readonly ConcurrentDictionary<string, object> locks = new ConcurrentDictionary<string, object>();
        public static object GetLockObject(string key, int timeout) => locks.GetOrAdd(key ?? "", k => new object());
    }

    static class ConnectionSecrets { public static class PasswordKeys { public const string DataPwd = "Password="; } }

    static class GlobalParam
    {
        public const string SERVICE_INFO_CODE = "0", SERVICE_ERR_CODE = "1", SERVICE_ERR = "服务器内部错误！", WEIBOSORT = " ORDER BY Created_at DESC";
    }
    static class ResultCode { public const string r_success = "success", r_error = "fail"; }
    static class AppMsg { public const string SYS_ERR_PARAM = "参数错误"; }

    /// <summary>The JSON answers handed back to the page: {code, data, msg[, total, page, size]}.</summary>
    static class OutRet
    {
        static JToken Data(object data) => data == null ? JValue.CreateNull() : data is string s ? (s.TrimStart().StartsWith("[") || s.TrimStart().StartsWith("{") ? JToken.Parse(s) : new JValue(s)) : JToken.FromObject(data);
        public static string JsonResult(string code, object data, string msg) => new JObject { ["code"] = code, ["data"] = Data(data), ["msg"] = msg }.ToString(Formatting.None);
        public static string JsonResultData(string code, object data, string msg, long total, int page, int size)
            => new JObject { ["code"] = code, ["data"] = Data(data), ["msg"] = msg, ["total"] = total, ["page"] = page, ["size"] = size }.ToString(Formatting.None);
        public static string JsonResultDataGetHistoryMsgAPI(string code, object data, string msg, long total, int page, int size) => JsonResultData(code, data, msg, total, page, size);
        public static string JsonResultDataForStatistics(string code, object data, object total, object fensi, string msg, long count, int page, int size)
            => new JObject { ["code"] = code, ["data"] = Data(data), ["total"] = Data(total), ["fensi"] = Data(fensi), ["msg"] = msg, ["count"] = count, ["page"] = page, ["size"] = size }.ToString(Formatting.None);
        public static string JsonResultDataForDaily(string code, object data, object config, object daily, string msg, long count, int page, int size)
            => new JObject { ["code"] = code, ["data"] = Data(data), ["config"] = Data(config), ["daily"] = Data(daily), ["msg"] = msg, ["count"] = count, ["page"] = page, ["size"] = size }.ToString(Formatting.None);
    }

    /// <summary>Gzip of UTF-8 text, carried as Base64.</summary>
    static class GzipHelper
    {
        public static string GZipCompressString(string text)
        {
            var ms = new MemoryStream();
            using (var gz = new GZipStream(ms, CompressionMode.Compress)) { byte[] b = Encoding.UTF8.GetBytes(text ?? ""); gz.Write(b, 0, b.Length); }
            return Convert.ToBase64String(ms.ToArray());
        }
        public static string GZipDecompressString(string base64)
        {
            using (var gz = new GZipStream(new MemoryStream(Convert.FromBase64String(base64)), CompressionMode.Decompress))
            using (var r = new StreamReader(gz, Encoding.UTF8)) return r.ReadToEnd();
        }
    }

    static class StringHelper
    {
        public static bool IsNullOrDBEmptyOrBlank(object o) => o == null || o is DBNull || o.ToString().Trim().Length == 0;
        public static string DataQueryToJSON(DataTable table) => JsonConvert.SerializeObject(table);
    }

    /// <summary>Fields of the page's request object.</summary>
    static class HttpControl
    {
        public static string GetRequest(object request, string key) => request is JObject o ? ConvertTo.ToObjectString(o[key]) : "";
        public static string URLDecode(string s) => System.Web.HttpUtility.UrlDecode(s ?? "");
    }
}
