// Core of CheckData: the conversions and lookups its wrappers (CheckData.cs, CheckData.2.cs) and the rest of the
// program call, which the first commit does not hold. Written from the callers.
using System;
using System.Collections.Generic;
using System.Data;
using System.Text.RegularExpressions;
using Newtonsoft.Json.Linq;

namespace SolteTro
{
    public partial class CheckData
    {
        public static int Check_Int(object value)
        {
            int result;
            return value != null && int.TryParse(value.ToString().Trim(), out result) ? result : 0;
        }

        public static long Check_Long(object value)
        {
            long result;
            return value != null && long.TryParse(value.ToString().Trim(), out result) ? result : 0L;
        }

        /// <summary>Inner text of the first &lt;tag&gt;...&lt;/tag&gt; in the text, or "" when there is none.</summary>
        public static string GetTagValue(string text, string tag)
        {
            if (string.IsNullOrEmpty(text) || string.IsNullOrEmpty(tag)) return "";
            Match m = Regex.Match(text, "<" + Regex.Escape(tag) + ">(.*?)</" + Regex.Escape(tag) + ">", RegexOptions.Singleline);
            return m.Success ? m.Groups[1].Value : "";
        }

        /// <summary>
        /// Server address for a 3-character server prefix of a site folder. The addresses are not in the
        /// first commit (they are hidden strings), so no prefix is known and "" is returned.
        /// </summary>
        public static string ChecKServerUrl(string prefix)
        {
            return "";
        }

        public enum DateTimeFormatKind { longtime, shorttime, date }

        /// <summary>This machine's disk id: a hash of the machine and user names (the volume serial has no portable source).</summary>
        public static string DISKID
        {
            get
            {
                using (var md5 = System.Security.Cryptography.MD5.Create())
                    return BitConverter.ToString(md5.ComputeHash(System.Text.Encoding.UTF8.GetBytes(Environment.MachineName + "/" + Environment.UserName)), 0, 4).Replace("-", "");
            }
        }

        public static string Check_String(object value) => value == null || value is DBNull ? "" : value.ToString();
        public static bool IsEmpty(string text) => string.IsNullOrEmpty(text);
        public static bool IsNull(string text) => string.IsNullOrWhiteSpace(text);
        public static string Trim(string text) => (text ?? "").Trim();
        public static bool ChecK_siteSSL(string url) => (url ?? "").StartsWith("https://", StringComparison.OrdinalIgnoreCase);
        public static int ToInt(object value) => Check_Int(value);
        public static int Check_ToInt(object value) => Check_Int(value);
        public static int GetIntStr(object value) => Check_Int(value);
        public static uint Check_UInt(object value) => uint.TryParse(Check_String(value).Trim(), out uint r) ? r : 0u;
        public static double Check_Double(object value) => double.TryParse(Check_String(value).Trim(), out double r) ? r : 0d;
        public static decimal Check_Decimal(object value) => decimal.TryParse(Check_String(value).Trim(), out decimal r) ? r : 0m;

        /// <summary>True for "1", "true" and "on" (any case).</summary>
        public static bool Check_Bool(object value)
        {
            string s = Check_String(value).Trim().ToLowerInvariant();
            return s == "1" || s == "true" || s == "on";
        }
        public static bool GetBoolStr(object value) => Check_Bool(value);

        /// <summary>The date in the value, or DateTime.MinValue when it holds none.</summary>
        public static DateTime Check_DateTime(object value)
        {
            if (value is DateTime d) return d;
            return DateTime.TryParse(Check_String(value).Trim(), out d) ? d : DateTime.MinValue;
        }
        public static DateTime Check_DateTimeNew(object value) => Check_DateTime(value);
        /// <summary>A date clamped to the range SQL dates take (from 1753).</summary>
        public static DateTime CN_DateTime(DateTime value) => value < new DateTime(1753, 1, 1) ? new DateTime(1753, 1, 1) : value;
        /// <summary>Local time of a Unix time stamp (seconds, or milliseconds when it is that large); an empty or
        /// invalid stamp gives now when usecurtime is set, else DateTime.MinValue.</summary>
        public static DateTime UnixTicksToWindowTime(object ticks, bool usecurtime)
        {
            long t = Check_Long(ticks);
            if (t <= 0) return usecurtime ? DateTime.Now : DateTime.MinValue;
            var epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            return (t > 100000000000L ? epoch.AddMilliseconds(t) : epoch.AddSeconds(t)).ToLocalTime();
        }
        public static DateTime Date_ToLocalTime(string text) => local_DateTime(Check_DateTime(text));
        public static string DecodeURL2(string text) => System.Web.HttpUtility.UrlDecode(text ?? "");
        public static DateTime local_DateTime(DateTime value) => value.Kind == DateTimeKind.Utc ? value.ToLocalTime() : value;

        public static string DateTime_ToString(object value, string format) => Check_DateTime(value).ToString(format);
        public static string DateTime_ToString(object time, Enum kind)
        {
            DateTime value = Check_DateTime(time);
            switch (kind.ToString())
            {
                case "longtime": return value.ToString("yyyy-MM-dd HH:mm:ss");
                case "shorttime": return value.ToString("HH:mm:ss");
                default: return value.ToString("yyyy-MM-dd");
            }
        }

        public static JArray Check_JArray(object value)
        {
            if (value is JArray a) return a;
            try { return JArray.Parse(Check_String(value)); } catch { return new JArray(); }
        }
        public static JObject Check_JObject(object value)
        {
            if (value is JObject o) return o;
            try { return JObject.Parse(Check_String(value)); } catch { return new JObject(); }
        }

        public static string Base64Encode(string text) => Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(text ?? ""));

        /// <summary>The IPv4 address as a number (a.b.c.d = a*2^24 + b*2^16 + c*2^8 + d); 0 when it is none.</summary>
        public static long IpToInt(string ip)
        {
            if (!IsIPAddress(ip)) return 0L;
            long n = 0;
            foreach (string part in ip.Trim().Split('.')) n = n * 256 + long.Parse(part);
            return n;
        }
        public static bool IsIPAddress(string text) =>
            text != null && Regex.IsMatch(text.Trim(), @"^((25[0-5]|2[0-4]\d|1?\d?\d)\.){3}(25[0-5]|2[0-4]\d|1?\d?\d)$");
        public static bool IsValidIP(string text) => IsIPAddress(text);
        public static bool IsInteger(string text) => text != null && Regex.IsMatch(text.Trim(), @"^-?\d+$");
        /// <summary>A mobile phone number, or the user agent of a mobile browser.</summary>
        public static bool IsMobile(string text) => text != null &&
            (Regex.IsMatch(text.Trim(), @"^1\d{10}$") || Regex.IsMatch(text, "android|iphone|ipad|ipod|mobile|windows phone", RegexOptions.IgnoreCase));

        /// <summary>Escapes the text for a LIKE pattern in SQLite ('' for a quote, [x] for % _ [).</summary>
        public static string ToLikeSql(string text) => (text ?? "").Replace("'", "''").Replace("[", "[[]").Replace("%", "[%]").Replace("_", "[_]");
        public static string sqliteEscape(string text) => (text ?? "").Replace("'", "''");

        /// <summary>Value of a query parameter of a URL ("" when absent).</summary>
        public static string GetUrlParam(string url, string name)
        {
            if (string.IsNullOrEmpty(url) || string.IsNullOrEmpty(name)) return "";
            Match m = Regex.Match(url, "[?&]" + Regex.Escape(name) + "=([^&#]*)", RegexOptions.IgnoreCase);
            return m.Success ? System.Web.HttpUtility.UrlDecode(m.Groups[1].Value) : "";
        }
        /// <summary>Host of a URL ("" when it has none).</summary>
        public static string Getdomain(string url)
        {
            if (string.IsNullOrEmpty(url)) return "";
            if (!url.Contains("://")) url = "http://" + url;
            return Uri.TryCreate(url, UriKind.Absolute, out Uri u) ? u.Host : "";
        }

        public static string RemoveHtml(string html) => string.IsNullOrEmpty(html) ? "" : System.Web.HttpUtility.HtmlDecode(Regex.Replace(html, "<[^>]*>", ""));
        public static string CleanHtml(string html) => RemoveHtml(html);
        public static string ConvertToHtml(string text) => System.Web.HttpUtility.HtmlEncode(text ?? "").Replace("\r\n", "<br>").Replace("\n", "<br>");

        public static int GetRandom(int min, int max) => new Random().Next(min, max);

        /// <summary>A table with a column per public property of T and a row per item.</summary>
        public static DataTable ListToDataTable<T>(List<T> items)
        {
            var table = new DataTable(typeof(T).Name);
            var props = typeof(T).GetProperties();
            foreach (var p in props) table.Columns.Add(p.Name, Nullable.GetUnderlyingType(p.PropertyType) ?? p.PropertyType);
            if (items != null)
                foreach (T item in items)
                {
                    DataRow row = table.NewRow();
                    foreach (var p in props) row[p.Name] = p.GetValue(item) ?? DBNull.Value;
                    table.Rows.Add(row);
                }
            return table;
        }

        /// <summary>Items of T filled from the rows' columns of the same names as T's properties.</summary>
        public static List<T> RowsToList<T>(DataRow[] rows) where T : new()
        {
            var list = new List<T>();
            foreach (DataRow row in rows ?? new DataRow[0])
            {
                var item = new T();
                foreach (var p in typeof(T).GetProperties())
                    if (p.CanWrite && row.Table.Columns.Contains(p.Name) && !(row[p.Name] is DBNull))
                        p.SetValue(item, Convert.ChangeType(row[p.Name], Nullable.GetUnderlyingType(p.PropertyType) ?? p.PropertyType));
                list.Add(item);
            }
            return list;
        }
    }
}
