/*
 * Static helpers, mostly extension methods on DateTime and object. LoadAnalysisConfig reads a
 * per-website Default.ini, copies each value into the application setting of the same name,
 * converting by that setting's current runtime type, saves the settings, and then hands the config
 * object to ConfigHelper.SaveConfig. The rest are independent: lenient and strict number and date
 * parsing, sorting a date-keyed dictionary, building a quoted IN list, and splitting the 24 hours
 * or a date range into groups. Each *_Str method formats a DateTime with a fixed pattern. Its *_DT
 * partner parses that same text back, which yields a truncated DateTime; SplitDateSpan uses
 * ToDateEnd_DT to close each range at 23:59:59.
 */
using CymeRia.Code.ReportModel;
using Net.HtmlUI;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Configuration;
using System.Data;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;

namespace CymeRia.Code
{
    public static partial class PublicClass
    {
        #region 设置项读取
        /// <summary>
        /// 设置项读取
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void LoadAnalysisConfig(string websiteid)
        {
            // Any exception, such as a non-numeric int cell, is caught and its text is passed to
            // MessageBox.PCShow instead of being thrown. Properties set before the failure stay
            // changed in memory, but both Save calls below are skipped.
            try
            {
                // An empty or null id means there is no folder to look in, so the settings are
                // left untouched.
                if (string.IsNullOrEmpty(websiteid))
                {
                    return;
                }
                // The file sits under the user's Personal folder in a subfolder named by the id.
                // For id "site1" the path is "<Personal>/site1/Default.ini". A missing file
                // returns silently.
                string path = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "/" + websiteid + "/Default.ini";//拼出路径
                if (!File.Exists(path))
                {
                    return;
                }
                AnalysisConfig dt_Set = new AnalysisConfig();
                // The empty AnalysisConfig is filled from the file. It is then indexed by setting
                // name, and column 1 of the returned row is read as that setting's value text.
                ConfigHelper.ReadConfigByPath(dt_Set, path);
                //查找到系统中的所有设置项属性
                SettingsBase setteingProperty = CymeRia.Properties.Settings.Default;
                // If no property values are present, nothing is copied and Settings.Default is not
                // saved, but SaveConfig below still runs.
                if (setteingProperty.PropertyValues.Count > 0)//找到了对应的设置项属性
                {
                    IEnumerator enumerator = setteingProperty.PropertyValues.GetEnumerator();
                    while (enumerator.MoveNext())//循环所有匹配的属性并分类赋值
                    {
                        SettingsPropertyValue prop = (SettingsPropertyValue)enumerator.Current;
                        DataRow dr = dt_Set[prop.Name];
                        // The target type is taken from the current value, so a setting whose
                        // value is null cannot be typed and is skipped. A setting with no matching
                        // row keeps its value.
                        if (dr == null || prop.PropertyValue == null)
                        {
                            continue;
                        }
                        // Only bool, int, string and StringCollection are converted. A setting of
                        // any other type falls through all branches unchanged.
                        Type propType = prop.PropertyValue.GetType();
                        bool isBool = propType == typeof(bool);
                        bool isInt = propType == typeof(int);
                        bool isString = propType == typeof(string);
                        bool isStringCollection = propType == typeof(StringCollection);
                        if (isBool)//如果是布尔型属性
                        {
                            bool value;
                            // TryParse accepts only "true" or "false", case-insensitive. Any other
                            // text, such as "1" or "yes", leaves value false, and that false is
                            // what gets stored.
                            bool.TryParse(dr[1].ToString(), out value);
                            prop.PropertyValue = value;
                        }
                        else if (isInt)//如果是整型属性
                        {
                            // Convert.ToInt32 throws on text like "abc" or on a DBNull cell. That
                            // ends the whole load in the catch block.
                            prop.PropertyValue = Convert.ToInt32(dr[1]);
                        }
                        else if (isString)//如果是字符串属性
                        {
                            // The cell object is stored as is, without ToString.
                            prop.PropertyValue = dr[1];
                        }
                        else if (isStringCollection)//如果是字符串集合属性
                        {
                            // The value is a '|'-separated list. Empty text skips the property, so
                            // its existing collection is kept.
                            string str = dr[1].ToString();
                            if (string.IsNullOrEmpty(str))
                            {
                                continue;
                            }
                            StringCollection col = new StringCollection();
                            // Example: " a | b||c " splits, with empties removed, into " a ", " b"
                            // and "c ", which trimming below turns into "a", "b", "c". An entry of
                            // only spaces survives the split and becomes "" after trimming.
                            string[] arr = str.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
                            col.AddRange(arr);
                            int n = 0;
                            while (n < col.Count)
                            {
                                col[n] = col[n].Trim();
                                n++;
                            }
                            prop.PropertyValue = col;
                        }
                    }
                    // The settings are persisted once, after every property has been processed.
                    CymeRia.Properties.Settings.Default.Save();
                }
                // This runs after the settings are saved, including when no property values were
                // present.
                ConfigHelper.SaveConfig(dt_Set);
            }
            catch (Exception ex)
            {
                MessageBox.PCShow("系统配置读取出错：" + ex.ToString());
            }
        }
        #endregion
        /// <summary>
        /// 验证值为int形
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int CheckInt(object obj)
        {
            // Null gives 0, and a boxed int is returned directly. Anything else goes through its
            // text: "12" gives 12, while "12.5" or "" give 0. A boxed long 5 gives 5 through "5".
            if (obj == null) return 0;
            if (obj.GetType() == typeof(int))
                return (int)obj;
            string str = obj.ToString();
            if (string.IsNullOrEmpty(str))
                return 0;
            int result = 0;
            if (int.TryParse(str, out result))
                return result;
            else
                return 0;
        }

        /// <summary>
        ///排序 
        /// </summary>
        /// <param name="sequence">升序降序</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Dictionary<DateTime, ReportModel.ColligateDate> Sort(this Dictionary<DateTime, ReportModel.ColligateDate> dic, bool sequence)
        {
            // The result is always a new dictionary. With empty input it is returned empty and the
            // input is not touched.
            Dictionary<DateTime, ReportModel.ColligateDate> dicSort = new Dictionary<DateTime, ReportModel.ColligateDate>();
            if (dic.Count > 0)
            {
                List<KeyValuePair<DateTime, ReportModel.ColligateDate>> vList = new List<KeyValuePair<DateTime, ReportModel.ColligateDate>>(dic);
                // Sorting happens on a list copy, because a Dictionary has no sort. The order then
                // lives only in the insertion sequence of dicSort.
                vList.Sort(delegate (KeyValuePair<DateTime, ReportModel.ColligateDate> s1, KeyValuePair<DateTime, ReportModel.ColligateDate> s2)
                {
                    // sequence true sorts the keys ascending; false sorts them descending.
                    if (sequence)
                    {
                        return s1.Key.CompareTo(s2.Key);
                    }
                    else
                    {
                        return s2.Key.CompareTo(s1.Key);
                    }
                });
                // The caller's dictionary is emptied here, so only the returned dictionary holds
                // the entries afterwards.
                dic.Clear();
                foreach (KeyValuePair<DateTime, ReportModel.ColligateDate> _current in vList)
                {
                    dicSort.Add(_current.Key, _current.Value);
                }
            }
            return dicSort;
        }
        /// <summary>
        /// /将指定日期转换为00-23字符串格式显示
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetHourString(this DateTime dt)
        {
            return dt.ToString("HH");
        }
        /// <summary>
        /// 数组转数据库in查询字符串
        /// </summary>
        /// <param name="array"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string ToDBArray(this string[] array)
        {
            // Each item is wrapped in single quotes, with embedded quotes doubled, and the items
            // are joined by commas. {"a","O'Brien"} gives "'a','O''Brien'". An empty array gives
            // "", and a null element gives ''.
            string str = string.Empty;
            string[] array2 = array;
            for (int i = 0; i < array2.Length; i++)
            {
                string item = array2[i] == null ? null : array2[i].Replace("'", "''");
                str = str + "'" + item + "',";
            }
            str = str.TrimEnd(',');
            return str;
        }
        /// <summary>
        /// 获取小时的分段区间
        /// </summary>
        /// <param name="time"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<string[]> GetHourList(int time)
        {
            var temp = new List<string[]>();
            string[] hourarr = new string[]
            {
                "00",
                "01",
                "02",
                "03",
                "04",
                "05",
                "06",
                "07",
                "08",
                "09",
                "10",
                "11",
                "12",
                "13",
                "14",
                "15",
                "16",
                "17",
                "18",
                "19",
                "20",
                "21",
                "22",
                "23"
            };
            // count is the number of hours per group, found by integer division of 24 by time.
            // time=4 gives count 6 and four groups (00-05, 06-11, ...). time=5 gives count 4 and
            // therefore six groups. time=0 throws DivideByZeroException.
            var count = hourarr.Length / time;
            var index = 0;
            // The foreach only supplies up to 24 passes. The real position is index, which
            // advances count at a time.
            foreach (var hour in hourarr)
            {
                // Once all 24 hours are used, index is 24 and a further pass would read past the
                // array, so the loop stops. For any time from 1 to 24, count divides 24 evenly, so
                // the last group is full.
                if (index == 24) break;//超过24就停止
                // When time is over 24, count is 0, index never advances, and 24 empty arrays are
                // returned.
                string[] temparr = new string[count];
                for (int i = 0; i < count; i++)
                {
                    temparr[i] = hourarr[index];
                    index++;
                }
                temp.Add(temparr);
            }
            return temp;
        }
        /// <summary>
        /// 区间分段
        /// </summary>
        /// <param name="from"></param>
        /// <param name="to"></param>
        /// <param name="time"></param>
        /// <returns></returns>

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<DateTime[]> SplitDateSpan(this DateTime from, DateTime to, int time)
        {
            var temp = new List<DateTime[]>();
            var ts = to.Subtract(from);
            // count is whole days per piece, by integer division. If it is 1 or less, the list is
            // returned empty.
            var count = ts.Days / time;

            if (count > 1)
            {
                var current = from;
                // Each piece covers count+1 calendar days: it starts at current and ends at
                // 23:59:59 on the day count days later. The next piece starts the day after that,
                // with current's time of day kept. Example: a 30-day span from midnight with
                // time=3 gives count=10 and pieces of days 1-11, 12-22 and 23-33.
                for (int i = 1; i <= time; i++)
                {
                    var temparr = new DateTime[]
                    {
                        current,current.AddDays(count).ToDateEnd_DT()
                    };
                    temp.Add(temparr);
                    current = current.AddDays(count + 1);
                }
                if (temp.Count > 0)
                {
                    // The last piece's end is replaced by to, so the pieces finish exactly at the
                    // requested end. In the example, day 33 becomes to.
                    temp.Last()[1] = to;
                }
            }
            return temp;
        }
        /// <summary>
        /// 返回字符串格式
        /// yyyy
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string ToYear_Str(this DateTime dt)
        {
            return dt.ToString("yyyy");
        }
        /// <summary>
        /// 带年份转换
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DateTime ToYear_DT(this DateTime dt)
        {
            // The four-digit year text is parsed back with the current culture's rules.
            return DateTime.Parse(dt.ToString("yyyy"));
        }
        /// <summary>
        /// 返回字符串格式
        /// yyyy-MM
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string ToMonth_Str(this DateTime dt)
        {
            return dt.ToString("yyyy-MM");
        }
        /// <summary>
        /// 带年月份转换
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DateTime ToMonth_DT(this DateTime dt)
        {
            // Parsing the "yyyy-MM" text gives midnight on the first day of that month.
            return DateTime.Parse(dt.ToString("yyyy-MM"));
        }
        /// <summary>
        /// 返回字符串格式       
        /// yyyy-MM-dd
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string ToDate_Str(this DateTime dt)
        {
            return dt.ToString("yyyy-MM-dd");
        }
        /// <summary>
        /// 带年月日转换
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DateTime ToDate_DT(this DateTime dt)
        {
            // This truncates to midnight of the same day by formatting and parsing again. The
            // result depends on the current culture parsing the yyyy-MM-dd form.
            return DateTime.Parse(dt.ToString("yyyy-MM-dd"));
        }
        /// <summary>
        /// 返回字符串格式
        /// HH
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string ToHour_Str(this DateTime dt)
        {
            return dt.ToString("HH");
        }
        /// <summary>
        /// 返回字符串格式
        /// HH-HH
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string ToHourSpan_Str(this DateTime dt)
        {
            // The second hour comes from AddHours(1), so it wraps at midnight: 23:40 gives
            // "23-00".
            return dt.ToString("HH") + "-" + dt.AddHours(1).ToString("HH");
        }
        /// <summary>
        /// 带年月日小时转换
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DateTime ToHour_DT(this DateTime dt)
        {
            // This drops minutes, seconds and sub-second parts, so 14:37:05 becomes 14:00:00 on
            // the same day.
            return DateTime.Parse(dt.ToString("yyyy-MM-dd HH:00:00"));
        }
        /// <summary>
        /// 返回字符串格式   
        /// yyyy-MM-dd HH:mm
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string ToMinute_Str(this DateTime dt)
        {
            return dt.ToString("yyyy-MM-dd HH:mm");
        }
        /// <summary>
        /// 带年月日小时分钟转换
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DateTime ToMinute_DT(this DateTime dt)
        {
            // Seconds and milliseconds are dropped by the round trip.
            return DateTime.Parse(dt.ToString("yyyy-MM-dd HH:mm"));
        }
        /// <summary>
        /// 返回字符串格式  
        /// yyyy-MM-dd HH:mm:ss
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string ToDateTime_Str(this DateTime dt)
        {
            return dt.ToString("yyyy-MM-dd HH:mm:ss");
        }
        /// <summary>
        /// 带年月日时分秒转换
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DateTime ToDateTime_DT(this DateTime dt)
        {
            // Only milliseconds and smaller parts are dropped.
            return DateTime.Parse(dt.ToString("yyyy-MM-dd HH:mm:ss"));
        }
        /// <summary>
        /// 返回字符串格式
        /// yyyy-MM-dd 00:00:00
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string ToDateStart_Str(this DateTime dt)
        {
            return dt.ToString("yyyy-MM-dd 00:00:00");
        }
        /// <summary>
        /// 带年月日时分秒转换
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DateTime ToDateStart_DT(this DateTime dt)
        {
            return DateTime.Parse(dt.ToString("yyyy-MM-dd 00:00:00"));
        }
        /// <summary>
        /// 返回字符串格式
        /// yyyy-MM-dd 23:59:59
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string ToDateEnd_Str(this DateTime dt)
        {
            return dt.ToString("yyyy-MM-dd 23:59:59");
        }
        /// <summary>
        /// 带年月日时分秒转换
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DateTime ToDateEnd_DT(this DateTime dt)
        {
            // The end has zero milliseconds, so a time later within the last second of the day
            // compares after this value.
            return DateTime.Parse(dt.ToString("yyyy-MM-dd 23:59:59"));
        }
        /// <summary>
        /// 返回字符串格式
        /// yyyy-MM-dd HH:00:00
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string ToHourStart_Str(this DateTime dt)
        {
            return dt.ToString("yyyy-MM-dd HH:00:00");
        }
        /// <summary>
        /// 带年月日时分秒转换
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DateTime ToHourStart_DT(this DateTime dt)
        {
            return DateTime.Parse(dt.ToString("yyyy-MM-dd HH:00:00"));
        }
        /// <summary>
        /// 返回字符串格式
        /// yyyy-MM-dd HH:59:59
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string ToHourEnd_Str(this DateTime dt)
        {
            return dt.ToString("yyyy-MM-dd HH:59:59");
        }
        /// <summary>
        /// 带年月日时分秒转换
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DateTime ToHourEnd_DT(this DateTime dt)
        {
            // This is the last whole second of dt's hour, with milliseconds zero.
            return DateTime.Parse(dt.ToString("yyyy-MM-dd HH:59:59"));
        }

        /// <summary>
        /// 返回字符串格式
        /// yyMMdd
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string ToTime_Str(this DateTime dt)
        {
            // The result is six digits: a two-digit year, then month, then day.
            return dt.ToString("yyMMdd");
        }
        /// <summary>
        /// 验证值是否为日期类型
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsDateTime(this object value)
        {
            try
            {
                // A null value throws inside ToString, which the catch turns into false, the same
                // as unparseable text.
                DateTime.Parse(value.ToString());
                return true;
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// 验证值是否为数值类型int
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsInt(this object value)
        {
            try
            {
                // Parsing uses the current culture and the default integer style, so "12.0" is
                // false and " 12 " is true.
                int.Parse(value.ToString());
                return true;
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// 验证值是否为数值类型decimal
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsDecimal(this object value)
        {
            try
            {
                // Decimal separators and group separators follow the current culture.
                decimal.Parse(value.ToString());
                return true;
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// 验证值是否为数值类型double
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsDouble(this object value)
        {
            try
            {
                double.Parse(value.ToString());
                return true;
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// 验证值是否为bool类型
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsBool(this object value)
        {
            try
            {
                // Only "true" or "false", in any case and with surrounding whitespace, count as
                // bool.
                bool.Parse(value.ToString());
                return true;
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// 值转换为DateTime类型
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DateTime ToDateTime(this object value)
        {
            // Unlike IsDateTime, this throws on null or unparseable values.
            return DateTime.Parse(value.ToString());
        }
        /// <summary>
        /// 值转换为int类型
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int ToInt(this object value)
        {
            // Empty text becomes 0, and any other text must be a plain integer or int.Parse
            // throws. "" gives 0, "7" gives 7, and "x" throws. A null value throws at ToString.
            if (string.IsNullOrEmpty(value.ToString()))
            {
                value = 0;
            }
            else
            {
                return int.Parse(value.ToString());
            }
            return int.Parse(value.ToString());
        }
        /// <summary>
        /// 值转换为int类型
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int TryToInt(this object value)
        {
            // Null, empty or whitespace-only values give 0 without parsing.
            if (value != null)
            {
                if (value.ToString().Trim().Length == 0)
                    return 0;
            }
            else
            {
                return 0;
            }
            int temp;
            // A failed parse leaves temp at 0, so "5.5" or "abc" give 0, while " 5 " gives 5.
            int.TryParse(value.ToString(), out temp);

            return temp;
        }
    }
}
