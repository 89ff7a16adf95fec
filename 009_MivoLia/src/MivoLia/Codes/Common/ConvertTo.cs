/*
 * Offers loose conversions that return fallback values instead of throwing: objects to numbers,
 * dates, booleans and flag bytes; DataTable rows to and from objects by matching column names to
 * property names through reflection; binary serialization to streams and byte arrays; dotted IPv4
 * strings to and from integers; and text to and from a "//u" hex escape form. Most parsers pass
 * the value through ToObjectString first, so null becomes an empty string, fails to parse and
 * lands in the catch that returns -1, null or the caller's fallback. The row mappers share one
 * rule: DBNull is skipped and a failing property is silently left at its default, so a partly
 * filled object can come back. The class holds no state; TableToModel and RowsToModel reuse
 * TableToList and RowToModel.
 */
using System.Runtime.Serialization.Formatters;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text;
using System.Web;

namespace MivoLia.Codes.Common
{
    /// <summary>
    /// 处理类型的方法
    /// </summary>
    public static class ConvertTo
    {
        /// <summary>
        /// 字符串IP转数字ip
        /// </summary>
        /// <param name="strIp"></param>
        /// <returns></returns>
        public static long IpToLong(string strIp)
        {
            long[] ip = new long[4];
            int position1 = strIp.IndexOf(".");
            int position2 = strIp.IndexOf(".", position1 + 1);
            int position3 = strIp.IndexOf(".", position2 + 1);
            ip[0] = long.Parse(strIp.Substring(0, position1));//获取第一段  
            ip[1] = long.Parse(strIp.Substring(position1 + 1, position2 - position1 - 1));//获取第二段 
            ip[2] = long.Parse(strIp.Substring(position2 + 1, position3 - position2 - 1));//获取第三段 
            ip[3] = long.Parse(strIp.Substring(position3 + 1));//获取第四段   
            return (ip[0] << 24) + (ip[1] << 16) + (ip[2] << 8) + ip[3];
        }
        /// <summary>
        /// 字符串列表转String，用指定分割符分割
        /// </summary>
        public static string ListToString(List<string> list, string sparator = ",")
        {
            // Null and empty lists both give "" rather than null.
            if (list == null || list.Count < 1) return "";

            string temp = "";

            // The first item seeds the result so the separator only appears between items, e.g.
            // ["a","b","c"] with "," gives "a,b,c"; a null element adds no text.
            for (int i = 0; i < list.Count; i++)
            {
                if (i == 0)
                {
                    temp = list[i];
                    continue;
                }

                temp = temp + sparator + list[i];
            }
            return temp;
        }
        /// <summary>
        /// 字符串数组转换字符串列表
        /// </summary>
        public static List<string> ArrayToList(String[] Array)
        {
            List<string> list = new List<string>();

            // A null array throws at the Length check; an empty one yields an empty list, and
            // items, nulls included, are copied in order.
            if (Array.Length != 0)
            {
                foreach (String Item in Array)
                { list.Add(Item); }
            }
            return list;
        }

        /// <summary>
        /// string转JObject
        /// </summary>
        public static JObject ToJObject(this string str, bool isNewJObject = false)
        {
            // JObject.Parse throws on invalid JSON, on null and on JSON whose root is not an
            // object, such as an array; every such failure gives an empty JObject when
            // isNewJObject is true, otherwise null.
            try { return (JObject)JObject.Parse(str); }
            catch { return isNewJObject ? new JObject() : null; }
        }

        /// <summary>
        /// 将Object返回string
        /// </summary>
        public static string ToObjectString(Object obj)
        { return obj == null ? "" : obj.ToString(); }

        /// <summary>
        /// 将Object返回Int
        /// </summary>
        public static int ToInt(Object obj)
        {
            int value = 0;

            try
            {
                // Null and unparseable input both give -1, so a real -1 cannot be told apart from
                // a failure; text such as "3.5" or a number beyond the int range also ends up as
                // -1.
                if (obj == null)
                {
                    value = -1;
                }
                else
                {
                    value = int.Parse(ToObjectString(obj));
                }
            }
            catch
            {
                value = -1;
            }

            return value;
        }

        /// <summary>
        /// 将Object返回Int的Null选项
        /// </summary>
        public static int? ToIntDefNull(Object obj)
        {
            try
            {
                // Null becomes "" through ToObjectString, which fails to parse, so null input and
                // bad text both return null.
                return int.Parse(ToObjectString(obj));
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// 将Object返回Int
        /// </summary>
        public static int ToInt(Object obj, int returnValue)
        {
            try
            { return int.Parse(ToObjectString(obj)); }
            catch
            { return returnValue; }
        }

        /// <summary>
        /// 将Object返回Long
        /// </summary>
        public static long ToLong(Object obj)
        {
            long value = 0;

            try
            {
                // Mirrors ToInt for the long range: null, bad text and overflow all give -1.
                if (obj == null)
                {
                    value = -1;
                }
                else
                {
                    value = long.Parse(ToObjectString(obj));
                }
            }
            catch
            {
                value = -1;
            }

            return value;
        }

        /// <summary>
        /// 将Object返回Long
        /// </summary>
        public static long ToLong(Object obj, long returnValue)
        {
            try
            { return long.Parse(ToObjectString(obj)); }
            catch
            { return returnValue; }
        }

        /// <summary>
        /// 将Object返回Decimal
        /// </summary>
        public static decimal ToDecimal(Object obj)
        {
            try
            { return decimal.Parse(ToObjectString(obj)); }
            catch
            { return -1; }
        }

        /// <summary>
        /// 将Object返回Decimal
        /// </summary>
        public static decimal ToDecimal(Object obj, decimal returnValue)
        {
            try
            { return decimal.Parse(ToObjectString(obj)); }
            catch
            { return returnValue; }
        }

        /// <summary>
        /// 将Object返回Double
        /// </summary>
        public static double ToDouble(Object obj)
        {
            try
            { return double.Parse(ToObjectString(obj)); }
            catch
            { return -1; }
        }

        /// <summary>
        /// 将Object返回Double
        /// </summary>
        public static double ToDouble(Object obj, double returnValue)
        {
            try
            { return double.Parse(ToObjectString(obj)); }
            catch
            { return returnValue; }
        }

        /// <summary>
        /// 将Object返回Float
        /// </summary>
        public static float ToFloat(Object obj)
        {
            try
            { return float.Parse(ToObjectString(obj)); }
            catch
            { return -1; }
        }

        /// <summary>
        /// 将Object返回Float
        /// </summary>
        public static float ToFloat(Object obj, float returnValue)
        {
            try
            { return float.Parse(ToObjectString(obj)); }
            catch
            { return returnValue; }
        }

        /// <summary>
        /// 将Unix时间戳转换为DateTime类型的本地时间
        /// </summary>
        public static DateTime UnixTicksToWindowTime(object o, bool usecurtime = true)
        {
            try
            {
                //1.当前系统时区
                TimeZone localZone = TimeZone.CurrentTimeZone;

                // 时间错是从1970开始算的
                // 真实需要加上当前系统时区
                DateTime dt1 = new DateTime(1970, 1, 1);
                // The epoch is shifted into local time and the value is added as seconds, e.g.
                // 86400 gives 1970-01-02 00:00 UTC expressed in local time.
                DateTime dt2 = localZone.ToLocalTime(dt1);
                // ToLong returns -1 instead of throwing, so unparseable text yields the epoch
                // minus one second; only a null object or an out-of-range sum reaches the catch.
                return dt2.AddSeconds(ToLong(o.ToString()));
            }
            catch
            {
                return usecurtime ? DateTime.Now : DateTime.MinValue;
            }
        }

        /// <summary>
        /// 将Object返回DateTime
        /// </summary>
        public static DateTime ToDateTime(Object obj)
        {
            DateTime time;

            try
            {
                DateTime val = DateTime.Parse(ToObjectString(obj));

                // A parsed value always lies within MinValue..MaxValue, so this check only rejects
                // exactly DateTime.MaxValue; that case, null and bad text all fall back to
                // DateTime.Now.
                if (val >= DateTime.MinValue && DateTime.MaxValue > val)
                {
                    time = val;
                }
                else
                {
                    time = DateTime.Now;
                }
            }
            catch
            {
                time = DateTime.Now;
            }

            return time;
        }

        /// <summary>
        /// 将Object返回DateTime的null选项
        /// </summary>
        public static DateTime? ToDateTimeDefNull(Object obj)
        {
            try
            {
                DateTime val = DateTime.Parse(ConvertTo.ToObjectString(obj));

                // Both bounds are strict, so a parsed MinValue or MaxValue returns DateTime.Now
                // rather than null; null is returned only when parsing fails.
                if (val > DateTime.MinValue && DateTime.MaxValue > val)
                {
                    return val;
                }
                else
                {
                    return DateTime.Now;
                }
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// 将Object返回DateTime
        /// </summary>
        public static DateTime ToDateTime(Object obj, DateTime returnValue)
        {
            try
            {
                DateTime val = DateTime.Parse(ToObjectString(obj));

                // A parsed MinValue or MaxValue is treated like a parse failure and returns the
                // caller's value.
                if (val > DateTime.MinValue && DateTime.MaxValue > val)
                {
                    return val;
                }
                else
                {
                    return returnValue;
                }
            }
            catch
            { return returnValue; }
        }

        /// <summary>
        /// object类型 bool值用byte表示
        /// </summary>
        public static byte ToByteByBool(Object obj)
        {
            //定义变量
            String objStr;
            Boolean nullStrMark;
            byte returnByte;

            try
            {
                // Calling ToString on null throws and the catch returns 0.
                objStr = obj.ToString().Trim();
                nullStrMark = String.Empty.Equals(objStr);
                // Whether or not the text is lowercased, the comparison only succeeds for "true"
                // in any case after trimming, e.g. " TRUE " gives 1 while "1" gives 0.
                returnByte = "true".Equals(nullStrMark ? objStr : objStr.ToLower()) ? (byte)1 : (byte)0;
            }
            catch
            {
                return (byte)0;
            }
            return returnByte;
        }

        /// <summary>
        /// object类型 bool值用byte表示的Check方法
        /// </summary>
        public static byte ToByteByBool(Object obj, byte returnValue)
        {
            //定义变量
            String objStr;
            Boolean nullStrMark;
            byte returnByte;

            try
            {
                objStr = ToObjectString(obj).Trim();
                nullStrMark = String.Empty.Equals(objStr);
                // Null and blank input return the caller's value, but any other text that is not
                // "true" returns 0, not the fallback.
                if (nullStrMark) return returnValue;
                returnByte = "true".Equals(objStr.ToLower()) ? (byte)1 : (byte)0;
            }
            catch
            {
                return returnValue;
            }
            return returnByte;
        }

        /// <summary>
        /// object类型 用byte表示bool值的解析
        /// 前台为true、false
        /// </summary>
        public static Boolean ToBoolByByte(Object obj)
        {
            try
            {
                // Text is lowercased but not trimmed, so "1" and "TRUE" give true while " true"
                // gives false; null throws here and the catch returns false.
                String objStr = obj.ToString().ToLower();
                if ("1".Equals(objStr) || "true".Equals(objStr))
                {
                    return true;
                }
                return false;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// object类型 用byte表示bool值的解析的Cehck方法
        /// </summary>
        public static Boolean ToBoolByByte(Object obj, Boolean returnValue)
        {
            try
            {
                // Null becomes "" and returns false; the fallback is only reached if the object's
                // own ToString throws.
                String objStr = ToObjectString(obj).ToLower();
                if ("1".Equals(objStr) || "true".Equals(objStr))
                {
                    return true;
                }
                return false;
            }
            catch
            {
                return returnValue;
            }
        }

        /// <summary>
        /// TablenToList封装方法
        /// </summary>
        public static List<T> TableToList<T>(DataTable dt) where T : new()
        {
            // A null or empty table returns null rather than an empty list.
            if (dt == null || dt.Rows.Count == 0) return null;

            List<T> list = new List<T>();
            Type type = typeof(T);

            PropertyInfo[] ps = type.GetProperties();

            T t;

            foreach (DataRow item in dt.Rows)
            {
                //3.通过反射获取类的实例
                t = new T();
                foreach (PropertyInfo pi in ps)
                {
                    // Properties are matched to columns by name; a property without a column keeps
                    // its default value.
                    if (dt.Columns.Contains(pi.Name))
                    {
                        object Value = item[pi.Name];
                        if (Value != System.DBNull.Value)
                        {
                            try
                            {
                                if (pi.PropertyType.ToString() == "System.String")
                                {
                                    // Strings are HTML-decoded, e.g. "&lt;b&gt;" is stored as
                                    // "<b>"; other values are assigned as stored in the row.
                                    pi.SetValue(t, HttpUtility.HtmlDecode(Value.ToString()), null);
                                }
                                else
                                {
                                    // The value is not converted, so a column type that differs
                                    // from the property type makes SetValue throw, and the empty
                                    // catch leaves that property at its default.
                                    pi.SetValue(t, Value, null);
                                }
                            }
                            catch { }

                        }
                    }
                }
                //4.当前这行存储完毕将对象t加入list
                list.Add(t);
            }

            return list;
        }

        /// <summary>
        /// DataRow[]类型的数据转化为List
        /// </summary>
        public static List<T> RowsToList<T>(DataRow[] rows) where T : new()
        {
            // Null or empty input returns null; unlike TableToList there is no column check, so a
            // missing column throws inside the try and that property is skipped.
            if (rows == null || rows.Length == 0) return null;

            List<T> list = new List<T>();
            T t;

            foreach (DataRow item in rows)
            {
                //3.通过反射获取类的实例
                t = new T();
                PropertyInfo[] ps = typeof(T).GetProperties();
                foreach (PropertyInfo pi in ps)
                {
                    try
                    {
                        object Value = item[pi.Name];
                        if (Value != null && Value != System.DBNull.Value)
                        {

                            if (pi.PropertyType.ToString() == "System.String")
                            {
                                // Strings are not HTML-decoded here, unlike TableToList.
                                pi.SetValue(t, Value.ToString(), null);
                            }
                            else
                            {
                                pi.SetValue(t, Value, null);
                            }
                        }
                    }
                    catch { }
                }
                //4.当前这行存储完毕将对象t加入list
                list.Add(t);
            }

            return list;
        }

        /// <summary>
        /// DataRow 转Model
        /// </summary>
        public static T RowToModel<T>(DataRow row) where T : new()
        {
            // Null returns default(T), which is null for reference types.
            if (row == null) return default(T);

            T model = new T();
            PropertyInfo[] ps = typeof(T).GetProperties();
            foreach (PropertyInfo pi in ps)
            {
                try
                {
                    if (row[pi.Name] != System.DBNull.Value)
                    {
                        if (pi.PropertyType.ToString() == "System.String")
                        {
                            // ToObjectString is used for string properties; other types are
                            // assigned unconverted, and a failure for one property is swallowed.
                            pi.SetValue(model, ToObjectString(row[pi.Name]), null);
                        }
                        else
                        {
                            pi.SetValue(model, row[pi.Name], null);
                        }
                    }
                }
                catch { }
            }

            return model;
        }

        /// <summary>
        /// distable转Model
        /// </summary>
        public static T TableToModel<T>(DataTable dt) where T : new()
        {
            // Goes through TableToList, so string values are HTML-decoded, and every row is mapped
            // even though only the first is kept.
            var list = TableToList<T>(dt);

            if (list == null || list.Count <= 0) return default(T);

            return list[0];
        }

        /// <summary>
        /// DataRow[]类型的数据转化为List
        /// </summary>
        public static T RowsToModel<T>(DataRow[] rows) where T : new()
        {
            if (rows == null || rows.Length < 1) return default(T);

            // Only the first row is mapped, through RowToModel, so strings are not HTML-decoded.
            return RowToModel<T>(rows[0]); ;
        }

        /// <summary>
        /// Model转换DataRow
        /// </summary>
        public static DataRow ModelToRow<T>(T entity) where T : new()
        {
            if (entity == null)
            {
                return null;
            }
            // The runtime type is used, so properties declared on a derived type are included.
            Type t = entity.GetType();
            PropertyInfo[] properties = t.GetProperties();

            DataTable dt = new DataTable("dt");
            for (int i = 0; i < properties.Length; i++)
                dt.Columns.Add(properties[i].Name);
            object[] objValues = new object[properties.Length];
            for (int i = 0; i < properties.Length; i++)
                objValues[i] = properties[i].GetValue(entity, null);
            dt.Rows.Add(objValues);
            // The returned row still belongs to the new throwaway table, so putting it into
            // another table needs ImportRow rather than Rows.Add.
            return dt.Rows[0];
        }

        /// <summary>
        /// 修改Model到row里面
        /// </summary>
        public static void ModifyModelToDataRow<T>(DataRow row, T item, String Fields) where T : new()
        {
            PropertyInfo[] ps = typeof(T).GetProperties();

            for (int i = 0; i < ps.Length; i++)
            {
                try
                {
                    if (!String.IsNullOrEmpty(Fields))
                    {
                        // Fields is a "|"-separated whitelist; wrapping both sides in "|" stops
                        // partial matches, e.g. property "Nam" is not found in "|Name|Age|". A
                        // null or empty Fields copies every property.
                        if (!("|" + Fields + "|").Contains("|" + ps[i].Name + "|"))
                        {
                            continue;
                        }
                    }

                    // A missing column or a value the column cannot hold throws here and is
                    // swallowed, so the remaining properties are still copied.
                    if (row[ps[i].Name] != ps[i].GetValue(item, null))
                    {
                        row[ps[i].Name] = ps[i].GetValue(item, null);
                    }
                }
                catch { }
            }
        }

        /// <summary>
        /// unicode转换成GB2312
        /// </summary>
        public static String UnicodeToGB2312(String input)
        {
            String returnValue = "";

            if (String.IsNullOrEmpty(input)) return returnValue;

            try
            {
                // Expects the form GB2312ToUnicode writes: "//" is removed and the text is split
                // on 'u', skipping whatever precedes the first 'u', e.g. "//u41//u42" gives "A"
                // then "B", so "AB".
                String[] temp = input.Replace("//", "").Split('u');

                for (int i = 1; i < temp.Length; i++)
                {
                    returnValue += ((char)int.Parse(temp[i], System.Globalization.NumberStyles.HexNumber)).ToString();
                }
            }
            catch (FormatException ex)
            {
                // A malformed piece replaces the whole result with the exception message rather
                // than returning partial text.
                returnValue = ex.Message;
            }

            return returnValue;
        }

        /// <summary>
        /// GB2312转换成unicode
        /// 1个汉字占2个字节，正好经int类型数以16进制表示，就是2个字节长度
        /// </summary>
        public static String GB2312ToUnicode(String input)
        {
            String returnValue = "";

            if (String.IsNullOrEmpty(input)) return returnValue;

            for (int i = 0; i < input.Length; i++)
            {
                // Each UTF-16 code unit becomes "//u" plus its lowercase hex value without
                // padding, e.g. "AB" gives "//u41//u42".
                returnValue += "//u" + ((int)input[i]).ToString("x");
            }

            return returnValue;
        }

        /// <summary>
        /// 对象序列化成为流
        /// </summary>
        public static System.IO.MemoryStream _ObjectToStream(object o)
        {
            //定义变量
            MemoryStream ms;
            // The caller owns the stream; after Serialize its position is at the end, so it must
            // be rewound before reading or passing it to _StreamToObject.
            ms = new MemoryStream();
            try
            {
                BinaryFormatter formatter = new BinaryFormatter();

                // A serialization failure is swallowed and the stream is returned with whatever
                // had been written.
                formatter.Serialize(ms, o);
            }
            catch
            {

            }
            return ms;

        }
        /// <summary>
        /// 将流解序列化
        /// </summary>
        public static object _StreamToObject(System.IO.Stream sr)
        {
            //定义变量
            Object ms;
            ms = null;

            try
            {
                // Reads from the stream's current position; any failure gives null, which cannot
                // be told apart from a serialized null.
                BinaryFormatter formatter = new BinaryFormatter(null, new StreamingContext(StreamingContextStates.Clone));

                ms = formatter.Deserialize(sr);
            }
            catch
            {

            }
            return ms;
        }

        /// <summary>
        /// 将一个对象序列化为一个字节数组 
        /// </summary>
        public static byte[] ObjectToBytes(object o)
        {
            //定义变量
            byte[] buff;
            MemoryStream ms;
            buff = null;
            ms = new MemoryStream();

            try
            {
                BinaryFormatter formatter = new BinaryFormatter();

                // TypesWhenNeeded writes type information only where the declared and actual types
                // differ, which shrinks the output.
                formatter.TypeFormat = FormatterTypeStyle.TypesWhenNeeded;

                formatter.Serialize(ms, o);

                // GetBuffer returns the whole internal buffer, which can be longer than the
                // serialized data and padded with zeros; deserialization stops at the end of the
                // object graph, so BytesToObject ignores the padding. Serialization errors
                // propagate because there is no catch.
                buff = ms.GetBuffer();
            }
            finally
            {

                if (ms != null) ms.Dispose();
            }
            return buff;
        }

        /// <summary>
        /// 将Byte数组转换为对象
        /// </summary>
        public static object BytesToObject(byte[] buff)
        {
            //定义变量
            object o;
            MemoryStream ms;
            o = null;
            // A null array makes the MemoryStream constructor throw before the try, and
            // deserialization errors also propagate to the caller.
            ms = new MemoryStream(buff);
            try
            {
                IFormatter formatter = new BinaryFormatter();

                o = formatter.Deserialize(ms);
            }
            finally
            {

                if (ms != null) ms.Dispose();
            }
            return o;

        }

        /// <summary>
        /// 将IP转换为Int
        /// </summary>
        public static long IpToInt(string ip)
        {
            try
            {
                char[] dot = { '.' };
                string[] ipArr = ip.Split(dot);
                return (long.Parse(ipArr[0]) << 24) | (long.Parse(ipArr[1]) << 16) | (long.Parse(ipArr[2]) << 8) | (long.Parse(ipArr[3]));
            }
            catch
            {
                return 0;
            }
        }
        /// <summary>
        /// 将Int转换为Ip
        /// </summary>
        public static string IntToIp(long ipInt)
        {
            try
            {
                StringBuilder sb = new StringBuilder();
                sb.Append((ipInt >> 24) & 0xFF).Append(".");
                sb.Append((ipInt >> 16) & 0xFF).Append(".");
                sb.Append((ipInt >> 8) & 0xFF).Append(".");
                sb.Append(ipInt & 0xFF);
                return sb.ToString();
            }
            catch
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// 安全把int,decimal等类型转换为Uint类型
        /// </summary>
        /// <param name="_o"></param>
        /// <returns></returns>
        public static uint ToUInt(object _o)
        {
            //定义变量
            string val;
            uint valInt;
            bool flag;
            uint returnValue;

            if (_o == null)
            {
                return (uint)0;
            }
            else
            {
                #region 1.如果属于uint直接转换
                // A boxed uint is returned directly; any other type is parsed from its ToString
                // text.
                if (_o.GetType() == typeof(uint))
                {
                    return (uint)_o;
                }
                #endregion

                val = _o.ToString();

                if (!String.IsNullOrEmpty(val))
                {
                    // The parse accepts only whole non-negative numbers in range, so -1, an
                    // overflowing value or a decimal 5.0m, whose text is "5.0", all give 0, while
                    // 5m gives 5.
                    flag = uint.TryParse(val, out valInt);

                    if (flag)
                    {
                        returnValue = valInt;
                    }
                    else
                    {
                        returnValue = (uint)0;
                    }
                }
                else
                {
                    returnValue = (uint)0;
                }
            }

            return returnValue;
        }

        /// <summary>
        /// 将毫秒时间戳字符串转换为本地时间
        /// </summary>
        /// <param name="levelspan">时长</param>
        public static DateTime DateToLocalTime(string levelspan)
        {
            //变量
            bool hasStr;
            double time;
            Boolean regexMark;
            DateTime retDT;

            hasStr = !String.IsNullOrEmpty(levelspan);
            // The value is milliseconds, not seconds, and may be fractional.
            regexMark = double.TryParse(levelspan, out time);

            if (hasStr && regexMark)
            {
                try
                {
                    // Counting from the UTC epoch and then converting gives local time, e.g.
                    // "86400000" is 1970-01-02 00:00 UTC shown in local time; an out-of-range
                    // value throws in AddMilliseconds and gives MinValue.
                    DateTime date = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
                    date = date.AddMilliseconds(time);
                    retDT = date.ToLocalTime();
                }
                catch
                {
                    retDT = DateTime.MinValue;
                }
            }
            else
            {
                retDT = DateTime.MinValue;
            }
            return retDT;
        }

        /// <summary>
        /// 扩展查找替代Contains方法
        /// </summary>
        public static Boolean Contains(String source, String para)
        {
            Boolean returnBool = false;

            // Two nulls count as a match, one null never matches, and otherwise an ordinal
            // substring search is used, so an empty para always matches.
            if (source == para)
            {
                returnBool = true;
            }
            else if (source != null && (para != null))
            {
                returnBool = source.Contains(para);
            }

            return returnBool;
        }
        /// <summary>
        /// 直接ToString，null则返回空字符
        /// </summary>
        public static string ExToObjectString(this Object s)
        {
            // Also catches a ToString override that throws and returns "" for it.
            try
            { return s == null ? "" : s.ToString(); }
            catch
            { return ""; }
        }

        /// <summary>
        /// 是否不为空
        /// </summary>
        public static Boolean IsNotEmpty(this string s)
        { return s.ExToObjectString().Length > 0; }

        /// <summary>
        /// 对象转换为int
        /// </summary>
        public static int ExToInt(this Object s)
        {
            // Null becomes "" and fails to parse, so null and bad text both give -1, as in ToInt.
            try
            { return int.Parse(s.ExToObjectString()); }
            catch
            { return -1; }
        }
    }
}
