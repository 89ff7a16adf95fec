/*
 * Builds two lookup values for a history view. One method turns a numeric date-range choice into a
 * JSON object holding that choice and formatted start and end strings. The other maps a fixed set
 * of string keys to hexadecimal colour codes. Both are stateless static methods that read only
 * their argument, plus the local clock for the date method, so they can be called in any order.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;

namespace HistoryRecord.Common
{
    /// <summary>
    /// 公共类
    /// </summary>
    public static partial class PublicClass
    {
        /// <summary>
        /// 获取搜索日期类型的条件
        /// </summary>
        /// <param name="search_date_type"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Newtonsoft.Json.Linq.JObject GetSearchDateType(int search_date_type)
        {
            // The object is filled only after the switch, so every call returns the same three
            // keys whatever the input.
            Newtonsoft.Json.Linq.JObject obj = new Newtonsoft.Json.Linq.JObject();

            DateTime now;
            // Both bounds start empty, so any value other than 1 to 4, including zero or
            // negatives, gives empty StartDate and EndDate strings rather than an error.
            string start_date = string.Empty, end_date = string.Empty;
            switch (search_date_type)
            {
                // Case 1 starts at today's date with no time part and ends at the current local
                // date and time; a call at 15:30 gives today's date and today at 15:30:00.
                case 1:
                    now = DateTime.Now;
                    start_date = now.ToString("yyyy-MM-dd");
                    now = DateTime.Now;
                    end_date = now.ToString("yyyy-MM-dd HH:mm:ss");
                    break;
                // Case 2 moves both bounds back one day, so the start is yesterday's date and the
                // end is yesterday at the current time of day.
                case 2:
                    now = DateTime.Now;
                    now = now.AddDays(-1);
                    start_date = now.ToString("yyyy-MM-dd");
                    now = DateTime.Now;
                    now = now.AddDays(-1);
                    end_date = now.ToString("yyyy-MM-dd HH:mm:ss");
                    break;
                // Case 3 starts seven calendar days before today and ends at the current moment.
                case 3:
                    now = DateTime.Now;
                    now = now.AddDays(-7);
                    start_date = now.ToString("yyyy-MM-dd");
                    now = DateTime.Now;
                    end_date = now.ToString("yyyy-MM-dd HH:mm:ss");
                    break;
                case 4:
                    now = DateTime.Now;
                    // The literal 01 in the format string replaces the day, so the start is the
                    // first of the current month.
                    start_date = now.ToString("yyyy-MM-01");
                    now = DateTime.Now;
                    end_date = now.ToString("yyyy-MM-dd HH:mm:ss");
                    break;
            }
            // SortData echoes the raw input, including values that no case handled.
            obj.Add("SortData", search_date_type);
            obj.Add("StartDate", start_date);
            obj.Add("EndDate", end_date);
            return obj;
        }
        /// <summary>
        /// 获取聊天类型的颜色
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetChatTypeColorByIndex(string index)
        {
            // Unmatched keys fall through the switch and return this empty string, so callers get
            // no colour rather than an exception; a null key matches no case and ends the same
            // way.
            string color = string.Empty;
            switch (index)
            {
                // Keys are compared as exact strings, so the same digits with leading zeros or
                // surrounding spaces will not match.
                case "890022063":
                    color = "#5B8FF9";
                    break;
                case "873244444":
                    color = "#5AD8A6";
                    break;
                case "923577301":
                    color = "#5D7092";
                    break;
                case "906799682":
                    color = "#F6BD16";
                    break;
                case "822911587":
                    color = "#6F5EF9";
                    break;
                case "806133968":
                    color = "#6DC8EC";
                    break;
                case "856466825":
                    color = "#945FB9";
                    break;
                case "839689206":
                    color = "#28B0F4";
                    break;
                case "1024243015":
                    color = "#FF9845";
                    break;
                case "1007465396":
                    color = "#1E9493";
                    break;
                case "468396612":
                    color = "#FF99C3";
                    break;
                case "485174231":
                    color = "#269A99";
                    break;
                case "501951850":
                    color = "#BDD2FD";
                    break;
                case "518729469":
                    color = "#BDEFDB";
                    break;
                case "401286136":
                    color = "#C2C8D5";
                    break;
                case "418063755":
                    color = "#FBE5A2";
                    break;
                case "434841374":
                    color = "#F6C3B7";
                    break;
                case "451618993":
                    color = "#28B0F4";
                    break;
                case "334175660":
                    color = "#D3C6EA";
                    break;
                case "350953279":
                    color = "#FFD8B8";
                    break;
                case "2381486463":
                    color = "#AAD8D8";
                    break;
                case "2364708844":
                    color = "#FFD6E7";
                    break;
                case "2415041701":
                    color = "#E76048";
                    break;
                case "2398264082":
                    color = "#7F7F7F";
                    break;
                case "2314375987":
                    color = "#3BA272";
                    break;
                case "352233207":
                    color = "#9A60B4";
                    break;
            }
            return color;
        }
    }
}
