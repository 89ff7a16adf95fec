// frmMain reads WM_COPYDATA into the structure by its short name.
global using COPYDATASTRUCT = MivoLia.Codes.Common.ImportFromDLL.COPYDATASTRUCT;

using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace VellaRex.Codes.Common
{
    public enum EnumTorvoNoKey { CurrentSystemKey = 0, ArchivesServer = 1 }

    /// <summary>009_MivoLia's local log.</summary>
    public class ErrorLog : MivoLia.Codes.Common.ErrorLog { }

    /// <summary>009_MivoLia's SendHttpPost.</summary>
    public class HttpUtil : MivoLia.Codes.Common.HttpUtil { }

    /// <summary>009_MivoLia's Win32 imports (WM_COPYDATA, SendMessage, FindWindow).</summary>
    public class ImportFromDLL : MivoLia.Codes.Common.ImportFromDLL { }

    public class DESCodex : MivoLia.Codes.Common.DESCodex { }

    public class Base64Codex : MivoLia.Codes.Common.Base64Codex { }

    /// <summary>
    /// 009_MivoLia's ConvertTo under this part's name, with the JSON and list helpers this part calls.
    /// </summary>
    public static class ConvertTo
    {
        public static string ToObjectString(object obj) => MivoLia.Codes.Common.ConvertTo.ToObjectString(obj);
        public static string ExToObjectString(this object obj) => MivoLia.Codes.Common.ConvertTo.ExToObjectString(obj);
        public static int ToInt(object obj) => MivoLia.Codes.Common.ConvertTo.ToInt(obj);
        public static int ToInt(object obj, int returnValue) => MivoLia.Codes.Common.ConvertTo.ToInt(obj, returnValue);
        public static long ToLong(object obj) => MivoLia.Codes.Common.ConvertTo.ToLong(obj);
        public static long ToLongZero(object obj) => MivoLia.Codes.Common.ConvertTo.ToLong(obj, 0);
        public static JObject ToJObject(this string str, bool isNewJObject = false) => MivoLia.Codes.Common.ConvertTo.ToJObject(str, isNewJObject);
        public static bool IsNotEmpty(this string s) => MivoLia.Codes.Common.ConvertTo.IsNotEmpty(s);
        public static bool IsEmpty(this string s) => string.IsNullOrEmpty(s);
        public static string ToListString(List<string> list, string sparator) => MivoLia.Codes.Common.ConvertTo.ListToString(list, sparator);

        /// <summary>
        /// 文本转 JArray；不是 JSON 数组时 isNew 为 true 返回空数组，否则返回 null
        /// </summary>
        public static JArray ToJArray(string str, bool isNew)
        {
            try { return JArray.Parse(str); }
            catch { return isNew ? new JArray() : null; }
        }

        /// <summary>
        /// 默认方式序列化（DataTable 为行对象数组）
        /// </summary>
        public static string ToJsonStrWithDeraultWay<T>(this T obj) => JsonConvert.SerializeObject(obj);
    }

    /// <summary>
    /// gzip 压缩的 UTF-8 文本，以 Base64 传输
    /// </summary>
    public static class GZipHelper
    {
        public static string GZipDecompressString(string base64)
        {
            using (var gz = new GZipStream(new MemoryStream(Convert.FromBase64String(base64)), CompressionMode.Decompress))
            using (var reader = new StreamReader(gz, Encoding.UTF8))
                return reader.ReadToEnd();
        }
    }
}
