using System;
using System.Collections.Generic;
using System.Data;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace ObdaRa.Code
{
    /// <summary>
    /// Conversions the part uses everywhere (also called as BelnoRix): text/JSON/number conversions that
    /// never throw, falling back to an empty or zero value.
    /// </summary>
    public static class LrExtend
    {
        public static bool IsEmpty(this string s) => string.IsNullOrEmpty(s);
        public static bool IsNotEmpty(this string s) => !string.IsNullOrEmpty(s);

        /// <summary>Empty text gives a new object; text that is no JSON object gives null, or a new object when isNew.</summary>
        public static JObject ToJObject(this string s, bool isNew = false)
        {
            if (string.IsNullOrWhiteSpace(s)) return new JObject();
            try { return JObject.Parse(s); } catch { return isNew ? new JObject() : null; }
        }

        public static JArray ToJArray(this string s, bool isNew = false)
        {
            if (string.IsNullOrWhiteSpace(s)) return new JArray();
            try { return JArray.Parse(s); } catch { return isNew ? new JArray() : null; }
        }

        public static string ToObjectString(this object o) => o == null || o is DBNull ? "" : o.ToString();
        public static string ObjToStr(object o) => ToObjectString(o);

        public static bool ToBool(object o)
        {
            string s = ToObjectString(o).Trim();
            return bool.TryParse(s, out bool b) ? b : s == "1";
        }
        public static bool ObjToBool(object o) => ToBool(o);

        public static int ToInt(this object o) => int.TryParse(ToObjectString(o).Trim(), out int i) ? i : 0;
        public static int ToIntZero(this object o) => ToInt(o);
        public static int ObjToInt(object o) => ToInt(o);
        public static long ToLong(this object o) => long.TryParse(ToObjectString(o).Trim(), out long l) ? l : 0L;
        public static DateTime ToDateTime(object o) => DateTime.TryParse(ToObjectString(o), out DateTime d) ? d : DateTime.MinValue;

        public static string ToListString(IEnumerable<string> list, string separator) => string.Join(separator, list);
        public static string ToJsonStrWithDeraultWay(DataTable dt) => JsonConvert.SerializeObject(dt);

        /// <summary>A reply for the page: {"State":state,"Func":callback,"Data":json}.</summary>
        public static string BuildOKJsonMsg(int state, string callback, string json) =>
            new JObject { ["State"] = state, ["Func"] = callback, ["Data"] = json }.ToString(Formatting.None);

        public static string GetErrorText(LrException ex) => ex.Msg;

        public static int ToInt32(this JToken t) => ToInt(t);
        public static int ParseToInt(this JToken t) => ToInt(t);

        /// <summary>The value as the given type; a missing or null value gives the type's default.</summary>
        public static T To<T>(this JToken t) => t == null || t.Type == JTokenType.Null ? default(T) : t.ToObject<T>();
        public static T To<T>(this object o) => o == null || o is DBNull ? default(T) : (T)Convert.ChangeType(o, typeof(T));
        public static JToken ToJson(this object o) => o == null ? JValue.CreateNull() : JToken.FromObject(o);
        public static JToken ToJsonWithDefaultWay(this string s) => s ?? "";
        /// <summary>The first day of the date's month.</summary>
        public static DateTime FullMonth2(this DateTime d) => new DateTime(d.Year, d.Month, 1);
        public static string ToCamelCaseJsonString(this object o) =>
            JsonConvert.SerializeObject(o, new JsonSerializerSettings { ContractResolver = new Newtonsoft.Json.Serialization.CamelCasePropertyNamesContractResolver() });
    }

    public static class LrString
    {
        public static bool IsNullOrWhiteSpace(string s) => string.IsNullOrWhiteSpace(s);
    }

    /// <summary>An error whose message is meant for the user.</summary>
    public class LrException : Exception
    {
        public LrException(string msg) : base(msg) { Msg = msg; }
        public string Msg { get; }
        public string ErrMsg => Msg;
        public string GetMessage() => Msg;
        public static void ThrowException(string msg) => throw new LrException(msg);
    }
}
