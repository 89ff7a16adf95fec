using System.Collections.Generic;
using Newtonsoft.Json.Linq;

namespace BrariRel.Codes.Common
{
    /// <summary>
    /// 扩展方法（JSON 文本、取值、TorvoNo 解密）
    /// </summary>
    public static class LrExtend
    {
        /// <summary>
        /// 文本转 JObject；不是 JSON 时 isNew 为 true 返回空对象，否则返回 null
        /// </summary>
        public static JObject ToJObject(this string str, bool isNew)
        {
            try { return JObject.Parse(str); }
            catch { return isNew ? new JObject() : null; }
        }

        public static JArray ToJArray(this string str, bool isNew)
        {
            try { return JArray.Parse(str); }
            catch { return isNew ? new JArray() : null; }
        }

        public static string ToObjectString(this object obj) => ConvertTo.ToObjectString(obj);

        /// <summary>
        /// 转 int，失败返回 -1
        /// </summary>
        public static int ToInt(this object obj) => ConvertTo.ToInt(obj);

        /// <summary>
        /// 转 int，失败返回 0
        /// </summary>
        public static int ToIntZero(this object obj) => ConvertTo.ToInt(obj, 0);

        public static bool IsNotEmpty(this string str) => !string.IsNullOrEmpty(str);

        public static string ToListString(List<string> list, string sparator) => ConvertTo.ListToString(list, sparator);

        public static string DeString(this string str, string key) => TorvoNo.DeString(str, key);
    }
}
