/*
 * Turns a JSON string carrying synstarttime and synendtime into a list of every yyyy-MM month from
 * the start month to the end month inclusive, such as "2022-11,2022-12,2023-01,".
 * ComputationMonthTime does all the date arithmetic. Each small internal helper wraps a single
 * cast, parse, substring, conversion or concatenation and is marked not to be inlined. Any failure
 * along the way is caught and logged through WriteDebug, and the list built so far is returned.
 */
using Newtonsoft.Json.Linq;
using System;
using System.Linq;

namespace TalleRel.Common
{
    class DateTimeDispose
    {

        /// <summary>
        /// 拼接月份时间，分日志导出使用
        /// </summary>
        /// <param name="para"></param>
        /// <returns></returns>
        public static string ComputationMonthTime(Object para)
        {
            // This is returned as it stands on failure, so a caller may get an empty or partial
            // list. On success every entry ends with a comma, including the last.
            string times = "";
            try
            {
                JObject jobj = (JObject)DateTimeDispose.ParseJObject(para);
                // A missing key yields null here and ToString then throws, which the catch below
                // turns into a logged error.
                string aa = DateTimeDispose.GetJsonValue(jobj, "synstarttime").ToString();
                string bb = DateTimeDispose.GetJsonValue(jobj, "synendtime").ToString();
                // The offsets assume both values begin in yyyy-MM form, with the year at
                // characters 0-3 and the month at 5-6. Shorter strings throw.
                string q = (string)DateTimeDispose.SubString(aa, 0, 4);//数据开始年份
                string c = (string)DateTimeDispose.SubString(bb, 0, 4);//数据结束年份
                string k = (string)DateTimeDispose.SubString(aa, 5, 2);//数据开始月份
                string ee = (string)DateTimeDispose.SubString(bb, 5, 2);//数据结束月份
                int x = DateTimeDispose.ToInt(c) - (DateTimeDispose.ToInt(q));//结束年减去开始年
                if (x == 0)
                {
                    // When the end month precedes the start month, z is negative and the loop adds
                    // nothing.
                    int z = DateTimeDispose.ToInt(ee) - (DateTimeDispose.ToInt(k));  //结束月减去开始月
                    for (int j = 0; j <= z; j++)
                    {
                        // Converting k to int drops any leading zero, so the month is padded back
                        // below. For example, year "2023", k "03" and z 2 give
                        // 2023-03,2023-04,2023-05.
                        string month = (DateTimeDispose.ToInt(k) + j).ToString();
                        if (DateTimeDispose.GetLength(month) == 1)
                        {
                            month = (string)DateTimeDispose.Concat("0", month);
                        }
                        string zzz = (string)DateTimeDispose.Concat(q, "-", month);
                        times = (string)DateTimeDispose.Concat(times, zzz, ",");
                    }
                }
                else
                {
                    // Counts the months after the start month across the year gap. For 2022-11 to
                    // 2023-02, x is 1 and value is 2+12-11=3, giving four iterations: 2022-11,
                    // 2022-12, 2023-01, 2023-02.
                    int value = DateTimeDispose.ToInt(ee) + 12 * x - DateTimeDispose.ToInt(k);            //开始月份到结束月份的间隔月数
                    for (int u = 0; u <= value; u++)
                    {
                        // l is the month counted from January of the start year and can exceed 12.
                        int l = DateTimeDispose.ToInt(k) + u;//月份
                        int years = 0;
                        if (l > 12)
                        {
                            // Only l above 12 adds years, so l equal to 12 stays in the start
                            // year.
                            years = l / 12;
                        }
                        string year = (DateTimeDispose.ToInt(q) + years).ToString();
                        string month;
                        if (l % 12 == 0)
                        {
                            // A multiple of 12 is December of the year before the one years points
                            // to. For example, l=24 gives years 2 but belongs to the start year
                            // plus one, hence the decrement. l=12 has years 0 and needs none.
                            month = "12";
                            if (years > 0)
                            {
                                year = (DateTimeDispose.ToInt(year) - 1).ToString();
                            }
                        }
                        else
                        {
                            // For l=13 this gives month 1 of the following year, padded to "01"
                            // below.
                            month = (l - 12 * years).ToString();
                        }
                        if (DateTimeDispose.GetLength(month) == 1)
                        {
                            month = (string)DateTimeDispose.Concat("0", month);
                        }
                        string zzz = (string)DateTimeDispose.Concat(year, "-", month);
                        times = (string)DateTimeDispose.Concat(times, zzz, ",");
                    }
                }
            }
            catch (Exception e)
            {
                // Errors are only logged here, not rethrown, so the caller cannot tell a failure
                // from a short range.
                DateTimeDispose.WriteDebug(DateTimeDispose.Concat("ComputationMonthTime error:", DateTimeDispose.GetExceptionMessage(e)));
            }

            return times;
        }

        /// <summary>
        /// 轉換jobj類型
        /// </summary>
        /// <param name="e"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object ParseJObject(object e)
        {
            // The argument is cast to string before parsing, so a non-string input throws
            // InvalidCastException and malformed JSON throws a parse error. The caller catches
            // both.
            return JObject.Parse((string)e);
        }

        /// <summary>
        /// 獲取jobj中的值
        /// </summary>
        /// <param name="e"></param>
        /// <param name="m"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetJsonValue(object e, object m) => ((JObject)e)[(string)m];


        /// <summary>
        /// 截取字符串
        /// </summary>
        /// <param name="e"></param>
        /// <param name="m"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object SubString(object e, int m, int o) => ((string)e).Substring(m, o);


        /// <summary>
        /// 轉換jobj中年月日的int類型 
        /// </summary>
        /// <param name="e"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int ToInt(object e)
        {
            // Convert.ToInt32 returns 0 for a null string and throws FormatException for text that
            // is not an integer.
            return Convert.ToInt32((string)e);

        }


        /// <summary>
        /// 獲取字符串長度
        /// </summary>
        /// <param name="e"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int GetLength(object e) => ((string)e).Length;


        /// <summary>
        /// 拼接數值
        /// </summary>
        /// <param name="e"></param>
        /// <param name="m"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object Concat(object e, object m)
        {
            // Both arguments must be strings or null, since the casts throw on anything else. A
            // null adds nothing to the result.
            return (string)e + (string)m;
        }

        /// <summary>
        /// 拼接日期
        /// </summary>
        /// <param name="e"></param>
        /// <param name="m"></param>
        /// <param name="o"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object Concat(object e, object m, object o)
        {
            return (string)e + (string)m + (string)o;
        }




        /// <summary>
        /// 獲取異常信息
        /// </summary>
        /// <param name="e"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetExceptionMessage(object e) => ((Exception)e).Message;


        /// <summary>
        /// 輸出調試信息
        /// </summary>
        /// <param name="e"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void WriteDebug(object e)
        {
            // The object is cast to string and handed to MyDebug.debug.
            MyDebug.debug(((string)e));
        }
    }
}
