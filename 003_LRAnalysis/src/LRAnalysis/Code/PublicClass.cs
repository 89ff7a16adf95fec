/*
 * Static helpers shared across the analysis code: loose conversions of objects and strings to
 * numbers and booleans, date-range parsing, month, day and hour spans listed as strings, JSON and
 * URL helpers, and builders for array text. The class also holds shared configuration for channel
 * sources and landing pages. UpdateParameter saves new maps through SaveSettings and replaces the
 * in-memory dictionaries only when the save returns 0. ResetParameter reloads both maps from
 * GetSettings, or rebuilds them from built-in default lists. Both maps are stored as
 * comma-separated "key|value" pairs, and the three properties return the field instances
 * themselves.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.IO;
using System.Web;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Runtime.CompilerServices;

namespace LRAnalysis.Code
{
    /// <summary>
    /// 公共类
    /// </summary>
    public static partial class PublicClass
    {

        /// <summary>
        /// 转换为数值，空值按0处理
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static decimal ToDecimal(this object value)
        {
            // An object whose text is empty is treated as 0, so "" gives 0m instead of a
            // FormatException. Any other text must parse through Convert.ToDecimal, which uses the
            // current culture.
            if (string.IsNullOrEmpty(value.ToString()))
            {
                value = 0;
            }
            return Convert.ToDecimal(value.ToString());
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static double ToDouble(this object value)
        {
            return Convert.ToDouble(value.ToString());
        }

        /// <summary>
        /// 转换为布尔值，无法识别时返回false
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool ToBool(this object value)
        {
            bool result;
            // Only text that bool.TryParse accepts yields a value: "true" or "false" in any case,
            // with surrounding whitespace allowed. Inputs such as "1", "yes" or null all give
            // false.
            if (value == null || !bool.TryParse(value.ToString(), out result))
            {
                return false;
            }
            return result;
        }

        /// <summary>
        /// 1 为 true，其余为 false
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IntToBool(this string value)
        {
            int result;
            // The TryParse result is not checked because a failed parse leaves result at 0, which
            // falls through to false. So "1" and "01" give true, while "2", "abc" or null give
            // false.
            int.TryParse(value, out result);
            if (result == 1)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 拆分日期范围，结束时间取当天最后一秒
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SplitDateRange(string daterange, out DateTime from, out DateTime to)
        {
            // The literal separator text is first turned into '^' so that a single-character split
            // can cut the range. Input without a separator leaves one element, and reading
            // arrayDate[1] then throws IndexOutOfRangeException.
            daterange = daterange.Replace("DATE_RANGE_SEPARATOR", "^");
            string[] arrayDate = daterange.Split(new char[] { '^' });
            from = Convert.ToDateTime(arrayDate[0].Trim());
            DateTime end = Convert.ToDateTime(arrayDate[1].Trim());
            // Adding a day and then removing a second makes the end inclusive for that whole day.
            // An end at midnight on some day becomes 23:59:59 on the same day. A time of day on
            // the end part is kept, so an end at 10:00 becomes 09:59:59 on the following day.
            end = end.AddDays(1);
            to = end.AddSeconds(-1);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string ArrayToString(this int[] array)
        {
            // Each number is followed by a comma and the final comma is trimmed. So {3, 7, 12}
            // gives "3,7,12", and an empty array gives an empty string.
            string result = string.Empty;
            for (int i = 0; i < array.Length; i++)
            {
                result = string.Concat(result, array[i].ToString(), ",");
            }
            result = result.TrimEnd(new char[] { ',' });
            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string ToJsStringArry(List<string> list)
        {
            // The result is the literal start text, then each item placed between the literal open
            // and close texts in list order, then the literal end text. Items are inserted exactly
            // as given.
            string result = "JS_ARRAY_START";
            foreach (string item in list)
            {
                result = result + "JS_ITEM_OPEN" + item + "JS_ITEM_CLOSE";
            }
            result = result.TrimEnd(new char[] { ',' });
            result += "JS_ARRAY_END";
            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string ToJsIntArry(List<string> list)
        {
            // Items are joined with commas and placed as-is between the start and end texts, with
            // the loop's trailing comma trimmed. For example, {"1","2"} gives the start text, then
            // "1,2", then the end text.
            string result = "JS_ARRAY_START";
            foreach (string item in list)
            {
                result = result + item + ",";
            }
            result = result.TrimEnd(new char[] { ',' });
            result += "JS_ARRAY_END";
            return result;
        }

        /// <summary>
        /// 当月最后一天
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DateTime LastDayOfMonth(DateTime datetime)
        {
            // Steps back to day 1 of the month, moves forward one month, then steps back one day.
            // Starting from day 1 avoids AddMonths clamping a day such as the 31st. For the 15th
            // of a 30-day month this gives the 30th. The time of day is kept.
            DateTime first = datetime.AddDays(1 - datetime.Day);
            first = first.AddMonths(1);
            return first.AddDays(-1);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<string> GetMonthSpan(DateTime startTime, DateTime endTime)
        {
            List<string> list = new List<string>();
            // Both ends pass through ToMonth_DT, and the pair is swapped if reversed, so argument
            // order does not matter.
            DateTime start = ToMonth_DT(startTime);
            DateTime end = ToMonth_DT(endTime);
            if (start > end)
            {
                DateTime temp = start;
                start = end;
                end = temp;
            }
            // The loop includes both ends and moves one month per step, formatting each month with
            // ToMonth_Str. Ends that normalise to the same value give a single entry.
            for (; end >= start; start = start.AddMonths(1))
            {
                list.Add(ToMonth_Str(start));
            }
            // Distinct removes any repeated strings the formatter produces while keeping
            // first-seen order.
            list = list.Distinct().ToList();
            return list;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<string> GetDateSpan(DateTime startTime, DateTime endTime)
        {
            List<string> list = new List<string>();
            // Works the same way as GetMonthSpan but steps one day at a time, using ToDate_DT and
            // ToDate_Str, and includes both ends.
            DateTime start = ToDate_DT(startTime);
            DateTime end = ToDate_DT(endTime);
            if (start > end)
            {
                DateTime temp = start;
                start = end;
                end = temp;
            }
            for (; end >= start; start = start.AddDays(1))
            {
                list.Add(ToDate_Str(start));
            }
            list = list.Distinct().ToList();
            return list;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<string> GetHourSapn(DateTime startTime, DateTime endTime)
        {
            List<string> list = new List<string>();
            // Works the same way as GetMonthSpan but steps one hour at a time, using ToDateTime_DT
            // to normalise and ToHourStart_Str to format.
            DateTime start = ToDateTime_DT(startTime);
            DateTime end = ToDateTime_DT(endTime);
            if (start > end)
            {
                DateTime temp = start;
                start = end;
                end = temp;
            }
            for (; end >= start; start = start.AddHours(1))
            {
                list.Add(ToHourStart_Str(start));
            }
            list = list.Distinct().ToList();
            return list;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string JsonSerializer<T>(T t)
        {
            // Uses Json.NET's default serializer settings.
            string json = JsonConvert.SerializeObject(t);
            return json;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static T JsonDeserialize<T>(string jsonString) where T : class
        {
            // Reads through a StringReader wrapped in a JsonTextReader, then casts with as. So a
            // JSON null, or a result of a different type, comes back as null instead of throwing;
            // malformed JSON still throws.
            Newtonsoft.Json.JsonSerializer serializer = new Newtonsoft.Json.JsonSerializer();
            StringReader reader = new StringReader(jsonString);
            object obj = serializer.Deserialize(new JsonTextReader(reader), typeof(T));
            T result = obj as T;
            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string UrlEncode(string strValue)
        {
            // Null input returns an empty string before HttpUtility.UrlEncode is reached; that
            // method encodes spaces as '+'. Every occurrence of the literal find text in the
            // encoded result is then replaced with the literal replacement text.
            if (strValue == null)
            {
                return "";
            }
            strValue = HttpUtility.UrlEncode(strValue);
            strValue = strValue.Replace("URL_ENCODE_FIND", "URL_ENCODE_REPLACE");
            return strValue;
        }

        /// <summary>
        /// 渠道来源
        /// </summary>
        public static Dictionary<string, string> SourceParameter
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Returns the shared dictionary itself, so a caller that changes it changes the
                // state that UpdateParameter and ResetParameter replace.
                return m_dicSource;
            }
        }

        /// <summary>
        /// 注册页来源
        /// </summary>
        public static Dictionary<string, string> LandPageParameter
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return m_dicLandPage;
            }
        }

        /// <summary>
        /// 关键词 资讯词
        /// </summary>
        public static List<string> KeywordParameter
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return m_listKeyword;
            }
        }

        /// <summary>
        /// 更新配置
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool UpdateParameter(Dictionary<int, Dictionary<string, string>> dic)
        {
            // An empty request is refused before anything is saved.
            if (dic.Count == 0)
            {
                return false;
            }
            Dictionary<string, string> dicSource = new Dictionary<string, string>();
            foreach (var item in dic)
            {
                string key = "";
                string value = "";
                // Only key 1 (sources, saved as analysis.source) and key 2 (landing pages, saved
                // as analysis.landingpage) are saved; any other key leaves the setting name empty
                // and is skipped. Each map is flattened to comma-joined "key|value" pairs, so
                // {a:x, b:y} becomes "a|x,b|y".
                switch (item.Key)
                {
                    case 1:
                        key = "analysis.source";
                        value = string.Join(",", item.Value.Select(d => d.Key + "|" + d.Value));
                        break;
                    case 2:
                        key = "analysis.landingpage";
                        value = string.Join(",", item.Value.Select(d => d.Key + "|" + d.Value));
                        break;
                }
                if (key.Length == 0)
                {
                    continue;
                }
                // The outer int keys are unique, so each setting name is added at most once and
                // Add cannot hit a duplicate.
                dicSource.Add(key, value);
            }

            bool bl = false;
            // SaveSettings returning 0 counts as success. Only then are the in-memory maps
            // swapped, so a failed save leaves the current configuration as it was.
            bl = (SaveSettings(dicSource) == 0);
            if (bl)
            {
                foreach (var item in dic)
                {
                    switch (item.Key)
                    {
                        case 1:
                            // The caller's dictionary instance is stored directly, so later
                            // changes the caller makes to it show through SourceParameter.
                            m_dicSource = item.Value;
                            break;
                        case 2:
                            m_dicLandPage = item.Value;
                            break;
                    }
                }
            }
            else
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 重置配置
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool ResetParameter()
        {
            string keySource = "analysis.source";
            string keyLandPage = "analysis.landingpage";
            List<string> listKey = new List<string>()
            {
                keySource,
                keyLandPage
            };
            Dictionary<string, string> dic = new Dictionary<string, string>();

            // When sn has any length, both maps are rebuilt from stored settings; otherwise they
            // are rebuilt from the built-in default lists.
            if (sn.Length > 0)
            {
                dic = GetSettings(listKey);
                // If no settings come back, the current maps are kept and the call still reports
                // success.
                if (dic.Count == 0)
                {
                    return true;
                }

                #region 渠道来源
                if (dic.ContainsKey(keySource))
                {
                    m_dicSource = new Dictionary<string, string>();
                    // Each comma-separated entry must split on '|' into exactly two non-empty
                    // parts, or it is skipped. Keys and values are trimmed, blank keys are
                    // dropped, and the first occurrence of a repeated key wins. For "a|x,b,a|y"
                    // the result is {a: x}.
                    string[] arryC = dic[keySource].Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                    for (int i = 0; i < arryC.Length; i++)
                    {
                        string[] arrayItem = arryC[i].Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
                        if (arrayItem.Length != 2)
                        {
                            continue;
                        }
                        string key = arrayItem[0].Trim();
                        string value = arrayItem[1].Trim();
                        if (key.Length == 0 || m_dicSource.ContainsKey(key))
                        {
                            continue;
                        }
                        m_dicSource.Add(key, value);
                    }
                }
                #endregion

                #region 落地页
                // A missing landing-page setting returns early and leaves m_dicLandPage unchanged,
                // even though the source map may already have been rebuilt.
                if (!dic.ContainsKey(keyLandPage))
                {
                    return true;
                }
                m_dicLandPage = new Dictionary<string, string>();
                string[] arryL = dic[keyLandPage].Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < arryL.Length; i++)
                {
                    string[] arrayItem = arryL[i].Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
                    if (arrayItem.Length != 2)
                    {
                        continue;
                    }
                    string key = arrayItem[0].Trim();
                    string value = arrayItem[1].Trim();
                    if (key.Length == 0 || m_dicLandPage.ContainsKey(key))
                    {
                        continue;
                    }
                    m_dicLandPage.Add(key, value);
                }
                #endregion
            }
            else
            {
                // The default lists are parsed with the same pair rules as the stored settings,
                // and both maps are always replaced on this path.
                string defaultSource = "DEFAULT_SOURCE_LIST";
                string defaultLandPage = "DEFAULT_LANDINGPAGE_LIST";

                #region 默认渠道来源
                m_dicSource = new Dictionary<string, string>();
                string[] arryC = defaultSource.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < arryC.Length; i++)
                {
                    string[] arrayItem = arryC[i].Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
                    if (arrayItem.Length != 2)
                    {
                        continue;
                    }
                    string key = arrayItem[0].Trim();
                    string value = arrayItem[1].Trim();
                    if (key.Length == 0 || m_dicSource.ContainsKey(key))
                    {
                        continue;
                    }
                    m_dicSource.Add(key, value);
                }
                #endregion

                #region 默认落地页
                m_dicLandPage = new Dictionary<string, string>();
                string[] arryL = defaultLandPage.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < arryL.Length; i++)
                {
                    string[] arrayItem = arryL[i].Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
                    if (arrayItem.Length != 2)
                    {
                        continue;
                    }
                    string key = arrayItem[0].Trim();
                    string value = arrayItem[1].Trim();
                    if (key.Length == 0 || m_dicLandPage.ContainsKey(key))
                    {
                        continue;
                    }
                    m_dicLandPage.Add(key, value);
                }
                #endregion
            }

            // Every path through this method returns true, so callers cannot tell a reload from a
            // kept configuration.
            return true;
        }


    }
}
