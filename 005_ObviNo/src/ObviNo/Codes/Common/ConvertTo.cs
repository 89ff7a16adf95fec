/*
 * Converts loosely typed input (objects, strings, DataTable rows, entity objects and byte buffers)
 * into typed values. Almost every scalar converter first passes its input through ToObjectString,
 * so null becomes an empty string that Parse rejects, and then catches the failure to return a
 * fixed fallback (-1, 0, null or DateTime.Now) or a caller-supplied one. The row mappers match
 * public properties of T to column names by reflection, and TableToModel and RowsToModel reuse
 * TableToList and RowToModel but keep only the first row. The remaining methods turn text into hex
 * code points and back, and run objects through BinaryFormatter into streams or byte arrays. Every
 * member is static and no state is shared between calls.
 */
#pragma warning disable CS1591
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Web;

namespace ObviNo.Codes.Common
{
    /// <summary>
    /// 类型转换
    /// </summary>
    public class ConvertTo
    {
        /// <summary>
        /// Finds three occurrences of the fixed separator string, each search starting just after
        /// the previous match, and packs the four parts between them into one long with the first
        /// part highest. For example, parsed parts 192, 168, 1 and 10 give 3221225472 + 11010048 +
        /// 256 + 10 = 3232235786. There is no catch: a missing separator makes IndexOf return -1
        /// and Substring throw, and a non-numeric part makes Convert.ToInt64 throw.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static long IpToLong(string strIp)
        {
            long[] ipInts = new long[4];
            int pos1 = strIp.IndexOf("pigfz3392530545d5f471da5f51c17599");
            int pos2 = strIp.IndexOf("pigfz3392530545d5f471da5f51c17599", pos1 + 1);
            int pos3 = strIp.IndexOf("pigfz3392530545d5f471da5f51c17599", pos2 + 1);
            ipInts[0] = Convert.ToInt64(strIp.Substring(0, pos1));
            ipInts[1] = Convert.ToInt64(strIp.Substring(pos1 + 1, pos2 - pos1 - 1));
            ipInts[2] = Convert.ToInt64(strIp.Substring(pos2 + 1, pos3 - pos2 - 1));
            ipInts[3] = Convert.ToInt64(strIp.Substring(pos3 + 1));
            long lngIp = (ipInts[0] << 24) + (ipInts[1] << 16) + (ipInts[2] << 8) + ipInts[3];
            return lngIp;
        }


        /// <summary>
        /// 转化为字符string
        /// </summary>
        /// <param name="list">要转化的list对象</param>
        /// <param name="sparator">分隔符</param>
        /// <returns>返回结果字符串</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static String ListToString(List<String> list, String sparator = ",")
        {
            // Null and empty lists both produce an empty string, never null.
            if (list == null || list.Count < 1)
                return "";
            String str = "";
            for (Int32 i = 0; i < list.Count; i++)
            {
                // The first item is taken without a separator, so separators only go between
                // items: ["a","b","c"] with "," gives "a,b,c".
                if (i == 0)
                {
                    str = list[i];
                    continue;
                }
                str += sparator + list[i];
            }
            return str;
        }

        /// <summary>
        /// 数组转化List
        /// </summary>
        /// <param name="Array"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<String> ArrayToList(String[] Array)
        {
            List<String> list = new List<String>();
            // Length is read before any null check, so a null array throws NullReferenceException.
            // An empty array gives an empty list.
            if (Array.Length > 0)
            {
                foreach (String str in Array)
                {
                    list.Add(str);
                }
            }
            return list;
        }

        /// <summary>
        /// 将object转化为字符串
        /// </summary>
        /// <param name="obj">要转化的obj对象</param>
        /// <returns>返回转化后的字符串</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static String ToObjectString(Object obj)
        {
            // The converters below depend on this mapping of null to "", which turns a null input
            // into a parse failure and so into their fallback value.
            return obj == null ? "" : obj.ToString();
        }

        /// <summary>
        /// 将String转化为int类型
        /// </summary>
        /// <param name="obj">要转化的obj对象</param>
        /// <returns>返回转化后的Int对象</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Int32 ToInt(Object obj)
        {
            Int32 intNum;
            try
            {
                // Null and unparsable input both return -1, so a real "-1" and a failure cannot be
                // told apart from the result.
                if (obj != null)
                    intNum = Int32.Parse(ToObjectString(obj));
                else
                    intNum = -1;
            }
            catch
            {
                intNum = -1;
            }
            return intNum;
        }

        /// <summary>
        /// Behaves like ToInt but falls back to 0 for null, empty, non-numeric or out-of-range
        /// input.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Int32 ToIntZero(Object obj)
        {
            Int32 intNum;
            try
            {
                if (obj != null)
                    intNum = Int32.Parse(ToObjectString(obj));
                else
                    intNum = 0;
            }
            catch
            {
                intNum = 0;
            }
            return intNum;
        }

        /// <summary>
        /// Any parse failure gives null, including null input (parsed as ""), text such as "abc"
        /// and overflow such as "2147483648", which exceeds Int32.MaxValue.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Int32? ToIntDefNull(Object obj)
        {
            try
            {
                return Int32.Parse(ToObjectString(obj));
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// 将String转化为int类型
        /// </summary>
        /// <param name="obj">要转化的obj对象</param>
        /// <param name="returnValue">转化异常时的返回值</param>
        /// <returns>返回转化后的int对象</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Int32 ToInt(Object obj, Int32 returnValue)
        {
            // Null input becomes "", which fails to parse, so it also returns returnValue.
            try
            {
                return Int32.Parse(ToObjectString(obj));
            }
            catch
            {
                return returnValue;
            }
        }

        /// <summary>
        /// 将String转化为long类型
        /// </summary>
        /// <param name="obj">要转化的obj对象</param>
        /// <returns>转化后的long对象</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Int64 ToLong(Object obj)
        {
            Int64 temp;
            try
            {
                // Same rules as ToInt but over the Int64 range. Null, non-numeric or overflowing
                // text gives -1.
                if (obj != null)
                    temp = Int64.Parse(ToObjectString(obj));
                else
                    temp = -1;
            }
            catch
            {
                temp = -1;
            }
            return temp;
        }

        /// <summary>
        /// 将String转化为long类型
        /// </summary>
        /// <param name="obj">要转化的obj对象</param>
        /// <param name="returnValue">转化异常时的返回值</param>
        /// <returns>转化后的long对象</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Int64 ToLong(Object obj, Int64 returnValue)
        {
            try
            {
                return Int64.Parse(ToObjectString(obj));
            }
            catch
            {
                return returnValue;
            }
        }

        /// <summary>
        /// 将String转化为decimal类型
        /// </summary>
        /// <param name="obj">要转化的obj对象</param>
        /// <returns>转化后的decimal对象</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Decimal ToDecimal(Object obj)
        {
            try
            {
                // Decimal.Parse without a format provider follows the current culture, so the
                // decimal separator it accepts depends on the thread culture. Any failure gives
                // -1.
                return Decimal.Parse(ToObjectString(obj));
            }
            catch
            {
                return new Decimal(-1);
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Decimal ToDecimal(Object obj, Decimal returnValue)
        {
            try
            {
                // A null or unparsable value returns the caller's returnValue.
                return Decimal.Parse(ToObjectString(obj));
            }
            catch
            {
                return returnValue;
            }
        }
        /// <summary>
        /// double
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static double ToDouble(Object obj)
        {
            try
            {
                // Parses with the current culture. Null, empty or unparsable input returns -1.
                return double.Parse(ToObjectString(obj));
            }
            catch
            {
                return -1;
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static double ToDouble(Object obj, double returnValue)
        {
            try
            {
                // Returns returnValue on any parse failure, including null input.
                return double.Parse(ToObjectString(obj));
            }
            catch
            {
                return returnValue;
            }
        }

        /// <summary>
        /// float
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static float ToFloat(Object obj)
        {
            try
            {
                // Parses with the current culture and returns -1 on failure. Values outside the
                // float range make float.Parse throw on older frameworks and give infinity on
                // newer ones.
                return float.Parse(ToObjectString(obj));
            }
            catch
            {
                return -1;
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static float ToFloat(Object obj, float returnValue)
        {
            try
            {
                // Same as ToFloat above except that failures return returnValue.
                return float.Parse(ToObjectString(obj));
            }
            catch
            {
                return returnValue;
            }
        }


        /// <summary>
        ///  时间戳 - - 2009-0-2 9:30:35
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DateTime UnixTicksToWindowTime(object o, bool usecurtime = true)
        {
            try
            {
                // Midnight on 1970-01-01 is converted by the current time zone, then the value is
                // added as seconds. For example, 86400 lands one day after that converted epoch.
                DateTime starPos = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
                // ToLong already returns -1 for unparsable text, so text such as "abc" gives one
                // second before the epoch rather than reaching the catch. The catch is reached
                // when o is null (o.ToString() throws) or when AddSeconds goes out of range.
                return starPos.AddSeconds(ToLong(o.ToString()));
            }
            catch
            {
                // With usecurtime true a failure gives the current local time, otherwise
                // DateTime.MinValue.
                if (usecurtime)
                    return DateTime.Now;
                return DateTime.MinValue;
            }
        }

        /// <summary>
        /// String装换为DateTime
        /// </summary>
        /// <param name="obj">要转化的obj对象</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DateTime ToDateTime(Object obj)
        {
            DateTime dt;
            try
            {
                // Uses the current culture's date formats. Null input becomes "" and throws, so it
                // falls through to DateTime.Now.
                DateTime temp = DateTime.Parse(ToObjectString(obj));
                // The comparisons are strict, so a value equal to DateTime.MinValue (for example
                // "0001-01-01") or DateTime.MaxValue is replaced by DateTime.Now.
                if (temp > DateTime.MinValue && DateTime.MaxValue > temp)
                    dt = temp;
                else
                    dt = DateTime.Now;
            }
            catch
            {
                dt = DateTime.Now;
            }
            return dt;
        }

        /// <summary>
        /// String装换为DateTime
        /// </summary>
        /// <param name="obj">要转化的obj对象</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DateTime? ToDateTimeDefNull(Object obj)
        {
            try
            {
                // Only a parse failure yields null. A value exactly at DateTime.MinValue or
                // MaxValue yields DateTime.Now instead, not null.
                DateTime temp = DateTime.Parse(ToObjectString(obj));
                if (temp > DateTime.MinValue && DateTime.MaxValue > temp)
                    return temp;
                else
                    return DateTime.Now;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// String装换为DateTime
        /// </summary>
        /// <param name="obj">要转化的obj对象</param>
        /// <param name="returnValue">转化异常时的默认值</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DateTime ToDateTime(Object obj, DateTime returnValue)
        {
            DateTime dt;
            try
            {
                DateTime temp = DateTime.Parse(ToObjectString(obj));
                // Both a parse failure and a boundary value (exactly MinValue or MaxValue) return
                // the caller's returnValue.
                if (temp > DateTime.MinValue && DateTime.MaxValue > temp)
                    dt = temp;
                else
                    dt = returnValue;
            }
            catch
            {
                dt = returnValue;
            }
            return dt;
        }

        /// <summary>
        /// 装换为byte
        /// </summary>
        /// <param name="obj">要转化的obj对象</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static byte ToByteByBool(Object obj)
        {
            string str;
            byte result;

            // Convert.ToString(object) returns an empty string for null, so null and
            // whitespace-only input go to the else branch and give 0.
            if (!Convert.ToString(obj).Trim().Equals(string.Empty))
            {
                str = (string)(ToObjectString(obj)).Trim();
                if (str.Equals(""))
                {
                    result = 0;
                }
                else
                {
                    try
                    {
                        // Only "true" in any letter case, after trimming, gives 1. For example "
                        // TRUE " gives 1, while "1", "yes" and "false" all give 0.
                        result = ((str.ToLower().Equals("true") ? (byte)1 : (byte)0));
                    }
                    catch
                    {
                        result = 0;
                    }
                }
            }
            else
            {
                result = 0;
            }

            return result;
        }

        /// <summary>
        /// 装换为byte
        /// </summary>
        /// <param name="obj">要转化的obj对象</param>
        /// <param name="returnValue">转化异常时的默认值</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static byte ToByteByBool(Object obj, byte returnValue)
        {
            string str;
            byte result;

            // Null and whitespace-only input return returnValue.
            if (!Convert.ToString(obj).Trim().Equals(string.Empty))
            {
                str = (string)(ToObjectString(obj)).Trim();
                if (str.Equals(""))
                {
                    result = returnValue;
                }
                else
                {
                    try
                    {
                        // Non-blank text other than "true" still gives 0 rather than returnValue,
                        // so returnValue only covers blank input.
                        result = ((str.ToLower().Equals("true") ? (byte)1 : (byte)0));
                    }
                    catch
                    {
                        result = returnValue;
                    }
                }
            }
            else
            {
                result = returnValue;
            }

            return result;
        }

        /// <summary>
        /// 装换为bool
        /// </summary>
        /// <param name="obj">要转化的obj对象</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool ToBoolByByte(Object obj)
        {
            try
            {
                // Null becomes "" and lowercasing never fails here. Nothing is trimmed, so " 1" or
                // "true " gives false.
                string str = (string)(ToObjectString(obj)).ToLower();
                // Accepts "true" in any case or exactly "1". Every other string, including "0",
                // "yes" and "", gives false.
                return str.Equals("true") || str.Equals("1") ? true : false;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// 装换为bool
        /// </summary>
        /// <param name="obj">要转化的obj对象</param>
        /// <param name="returnValue">转化异常时的默认值</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool ToBoolByByte(Object obj, bool returnValue)
        {
            try
            {
                string str = (string)(ToObjectString(obj)).ToLower();
                // Unrecognised text returns false, not returnValue. returnValue is returned only
                // if an exception is thrown.
                return str.Equals("true") || str.Equals("1") ? true : false;
            }
            catch
            {
                return returnValue;
            }
        }

        /// <summary>
        ///  将Datable中的行转换成List对象列表对象
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="dt"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<T> TableToList<T>(DataTable dt) where T : new()
        {
            // Returns null, not an empty list, when the table is null or has no rows, so callers
            // must check for null.
            if (dt == null || dt.Rows.Count == 0)
                return null;
            List<T> list = new List<T>();
            // The property list is read once per call and reused for every row.
            PropertyInfo[] propInfoList = typeof(T).GetProperties();
            foreach (DataRow row in dt.Rows)
            {
                T obj = new T();

                foreach (PropertyInfo propInfo in propInfoList)
                {
                    // Properties with no column of the same name keep the values set by T's
                    // parameterless constructor.
                    if (dt.Columns.Contains(propInfo.Name))
                    {
                        var value = row[propInfo.Name];
                        // DBNull cells are skipped, so such a property keeps its constructor value
                        // rather than being set to null.
                        if (value != DBNull.Value)
                        {
                            try
                            {
                                // When the property type's full name equals the fixed string, the
                                // cell text is HTML-decoded before assignment. Every other type
                                // receives the raw cell value.
                                if (propInfo.PropertyType.ToString() == "pigfz6ca98cc7b56da3b3de4893810")
                                {
                                    propInfo.SetValue(obj, HttpUtility.HtmlDecode(value.ToString()), null);
                                }
                                else
                                {
                                    // The raw value must be assignable to the property type. A
                                    // mismatch (for example an Int64 column into an Int32
                                    // property) throws, the empty catch swallows it, the property
                                    // stays at its default and the row is still added.
                                    propInfo.SetValue(obj, value, null);
                                }
                            }
                            catch
                            {
                            }
                        }
                    }
                }
                list.Add(obj);
            }
            return list;
        }

        /// <summary>
        /// 将DataRow[]中的行转换成List对象
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="rows"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<T> RowsToList<T>(DataRow[] rows) where T : new()
        {
            // Null or empty input gives null, not an empty list.
            if (rows == null || rows.Length == 0) return null;
            List<T> list = new List<T>();
            T obj;
            foreach (DataRow dr in rows)
            {
                obj = new T();
                // Reflection runs again for every row. The result is the same, so this only
                // affects cost.
                PropertyInfo[] propertyinfo = typeof(T).GetProperties();
                foreach (PropertyInfo pi in propertyinfo)
                {
                    try
                    {
                        // There is no column check here, unlike TableToList. A property without a
                        // matching column makes the indexer throw, and the catch skips just that
                        // property.
                        Object value = dr[pi.Name];
                        if (value != null && value != DBNull.Value)
                        {
                            if (pi.PropertyType.ToString() == "pigfz6ca98cc7b56da3b3de4893810")
                            {
                                // This path stores value.ToString() without the HTML decoding that
                                // TableToList applies, so the two mappers can give different text
                                // for the same cell.
                                pi.SetValue(obj, value.ToString(), null);
                            }
                            else
                            {
                                pi.SetValue(obj, value, null);
                            }
                        }
                    }
                    catch { }
                }
                list.Add(obj);
            }
            return list;
        }

        /// <summary>
        /// 将DataRow转换成对象
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="row"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static T RowToModel<T>(DataRow row) where T : new()
        {
            // A null row gives default(T), which is null for reference types, not an empty object.
            if (row == null) return default(T);
            T obj = new T();
            PropertyInfo[] propertyinfo = typeof(T).GetProperties();
            foreach (PropertyInfo pi in propertyinfo)
            {
                try
                {
                    // A missing column throws inside the try, so that property is skipped and the
                    // others are still mapped.
                    if (row[pi.Name] != DBNull.Value)
                    {
                        if (pi.PropertyType.ToString() == "pigfz6ca98cc7b56da3b3de4893810")
                        {
                            // For the matched type name the cell is stored through ToObjectString,
                            // so it arrives as the cell's text form.
                            pi.SetValue(obj, ToObjectString(row[pi.Name]), null);
                        }
                        else
                        {
                            pi.SetValue(obj, row[pi.Name], null);
                        }
                    }
                }
                catch { }
            }
            return obj;
        }

        /// <summary>
        /// 将Datable中的行转换成第一个匹配的对象
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="dt"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static T TableToModel<T>(DataTable dt) where T : new()
        {
            // Maps every row of the table and then keeps only the first, so the cost grows with
            // the table size even though one object is returned.
            List<T> tmp = TableToList<T>(dt);
            if (tmp != null && tmp.Count > 0)
            {
                return tmp[0];
            }
            // No table or no rows gives default(T).
            return default(T);
        }

        /// <summary>
        /// 将DataRow[]中的行转换成对象
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="rows"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static T RowsToModel<T>(DataRow[] rows) where T : new()
        {
            if (rows == null || rows.Length < 1) return default(T);
            // Only rows[0] is mapped. Further rows are ignored.
            T tmp = ConvertTo.RowToModel<T>(rows[0]);
            return tmp;
        }

        /// <summary>
        /// 将实体类转换为DataRow
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="entity"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DataRow ModelToRow<T>(T entity) where T : new()
        {
            // A null entity gives null. Properties are read from the runtime type, so a derived
            // instance contributes its extra properties too.
            if (entity == null) return null;
            Type t = entity.GetType();
            PropertyInfo[] properties = t.GetProperties();

            // A new one-row table is built on each call to hold the row.
            DataTable dt = new DataTable("pigfz2042f37a1c7b2184abc53f01dd");

            // The columns have no data type given, so they default to string and every property
            // value is stored in its string form.
            for (int i = 0; i < properties.Length; i++)
                dt.Columns.Add(new DataColumn(properties[i].Name));

            object[] values = new object[properties.Length];

            for (int i = 0; i < properties.Length; i++)
            {
                // Values are collected in the same order as the columns so that Rows.Add matches
                // them by position.
                values[i] = properties[i].GetValue(entity, null);
            }
            dt.Rows.Add(values);

            // The returned row stays attached to this private table, so adding it to another table
            // needs ImportRow or a copy of its values.
            DataRow dr = dt.Rows[0];

            return dr;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ModifyModelToDataRow<T>(DataRow row, T item, String Fields) where T : new()
        {
            // Copies property values from item into an existing row. Only matching columns are
            // written, and a failure on one property does not stop the rest.
            PropertyInfo[] propertyinfo = typeof(T).GetProperties();
            for (var i = 0; i < propertyinfo.Length; i++)
            {
                try
                {
                    // A null or empty Fields means every property. Otherwise Fields and the
                    // property name are both wrapped in the fixed string, so only whole names
                    // match when Fields lists names joined by that same string: a property "Id"
                    // will not match inside a listed "UserId".
                    if (!String.IsNullOrEmpty(Fields) && ("pigfz9fc2963d6cb57ae305f04390a5" + Fields + "pigfz9fc2963d6cb57ae305f04390a5").Contains("pigfz9fc2963d6cb57ae305f04390a5" + propertyinfo[i].Name + "pigfz9fc2963d6cb57ae305f04390a5") == false)
                        continue;
                    // The != operator here compares object references, so boxed values such as
                    // ints count as different even when equal and are written anyway. A missing
                    // column or a type mismatch throws and is swallowed.
                    if (row[propertyinfo[i].Name] != propertyinfo[i].GetValue(item, null))
                    {
                        row[propertyinfo[i].Name] = propertyinfo[i].GetValue(item, null);
                    }
                }
                catch { }
            }
        }

        /// <summary>
        /// unicode转换成汉字
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string UnicodeToGB2312(string input)
        {
            string result;
            string strResult = "";

            // Null or empty input gives "".
            if (string.IsNullOrEmpty(input))
                return strResult;

            // After removing the fixed string, the text is split on 'u'. Everything before the
            // first 'u' is dropped, because the loop below starts at index 1.
            string[] strlist = input.Replace("pigfz046333253885729d79178ad714b3", "").Split('u');

            try
            {
                // Each segment is read as hex and cast to char. For example, a segment "41" gives
                // 'A', and input with segments "41" and "42" gives "AB".
                for (int i = 1; i < strlist.Length; i++)
                    strResult += (char)int.Parse(strlist[i], System.Globalization.NumberStyles.HexNumber);

                result = strResult;
            }
            catch (FormatException ex)
            {
                // On malformed hex the exception message itself is returned, not the characters
                // decoded so far. Other exceptions, such as OverflowException, are not caught.
                strResult = ex.Message;
                result = strResult;
            }

            return result;
        }

        /// <summary>
        /// 转换成unicode码
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GB2312ToUnicode(string input)
        {
            string strResult = "";

            if (!string.IsNullOrEmpty(input))
            {

                // Each character becomes the fixed prefix followed by its code in uppercase hex
                // with no padding. For example, 'A' gives prefix+"41" and a line feed gives
                // prefix+"A".
                for (int i = 0; input.Length > i; i++)
                {
                    strResult += "pigfz2d1dec38610b12a224da3eb41100"
                        + ((int)input[i]).ToString("X");
                }
            }
            else
            {
                strResult = "";
            }

            return strResult;
        }

        /// <summary> 
        /// Serialize an object into a stream. 
        /// </summary> 
        /// <param name="o">The object to serialize.</param> 
        /// <returns>A stream containing the serialized object.</returns> 
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static MemoryStream _ObjectToStream(object o)
        {
            MemoryStream ms = null;
            try
            {
                // The stream is created before serializing, so even after a swallowed failure the
                // caller gets a stream back, possibly empty or partly written, and never null.
                ms = new MemoryStream();
                {
                    BinaryFormatter bf = new BinaryFormatter();
                    // After Serialize the position sits at the end of the data, so the caller must
                    // rewind before reading. The stream is not disposed here, and disposing it is
                    // the caller's job.
                    bf.Serialize(ms, o);
                }
            }
            catch (Exception) { }
            return ms;
        }

        /// <summary> 
        /// Deserialize contained in the stream into an object. 
        /// </summary> 
        /// <param name="sr">Stream object.</param> 
        /// <returns>Object in the stream converted to an object.</returns> 
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static object _StreamToObject(Stream sr)
        {
            object oj = null;
            try
            {
                // The formatter gets no surrogate selector and a Clone streaming context, and
                // reads from the stream's current position.
                BinaryFormatter bf = new BinaryFormatter(null, new System.Runtime.Serialization.StreamingContext(System.Runtime.Serialization.StreamingContextStates.Clone));
                {
                    // Any failure, including a stream at its end or bad data, is swallowed and
                    // null is returned, so null can mean either failure or a serialized null.
                    oj = bf.Deserialize(sr);
                }
            }
            catch (Exception) { }

            return oj;
        }

        /// <summary>
        /// 将Object类型对象序列化，转换成Byte[]数组类型
        /// </summary>
        /// <param name="o"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static byte[] ObjectToBytes(object o)
        {
            byte[] buff = null;

            // Unlike _ObjectToStream, serialization errors here propagate to the caller.
            using (MemoryStream ms = new MemoryStream())
            {
                BinaryFormatter iFormatter = new BinaryFormatter();

                iFormatter.Serialize(ms, o);

                iFormatter.TypeFormat = System.Runtime.Serialization.Formatters.FormatterTypeStyle.TypesWhenNeeded;

                // GetBuffer returns the stream's underlying array, whose length is the stream's
                // capacity. The array stays usable after the using block disposes the stream.
                buff = (byte[])ms.GetBuffer();
            }
            return buff;
        }

        /// <summary>
        /// 将序列化后的Byte[]数组反序列化为原对象
        /// </summary>
        /// <param name="buff"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static object BytesToObject(Byte[] buff)
        {
            object result = null;

            // A null buff makes the MemoryStream constructor throw ArgumentNullException.
            // Deserialization errors also propagate here, unlike _StreamToObject, which returns
            // null.
            using (MemoryStream ms = new MemoryStream(buff))
            {
                IFormatter iFormatter = new BinaryFormatter();

                result = iFormatter.Deserialize(ms);
            }
            return result;
        }


    }
}
