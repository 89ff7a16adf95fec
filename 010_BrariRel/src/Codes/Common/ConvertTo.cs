/*
 * Static helpers that convert loosely typed values (objects, strings, data rows) into numbers,
 * dates, booleans, IP integers, entity objects and binary-serialized bytes. Most scalar
 * conversions go through ToObjectString first, so a null input becomes an empty string that then
 * fails to parse and falls to the method's fallback. Each scalar conversion comes in two forms:
 * one with a fixed fallback such as -1, the current time or false, and one that returns a
 * caller-supplied value. The row and table mappers copy columns into public properties by name
 * with reflection and skip any property whose assignment throws. No state is shared between calls.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Reflection;
using System.Text;
using System.Runtime.Serialization.Formatters.Binary;
using System.Web;

namespace BrariRel.Codes.Common
{
    /// <summary>
    /// 类类型转换支持类
    /// </summary>
    public class ConvertTo
    {
        #region 类型转换
        /// <summary>                                                                                                               
        /// 把IP地址转换为Int64型的数字
        /// </summary>
        /// <param name="strIp"></param>
        /// <returns></returns>
        public static long IpToLong(string strIp)
        {
            // Octets are located by the first three dots; there is no try/catch, so a missing dot
            // or a non-numeric part throws instead of returning a default, unlike IpToInt below.
            long[] ip = new long[4];
            int position1 = strIp.IndexOf(".");
            int position2 = strIp.IndexOf(".", position1 + 1);
            int position3 = strIp.IndexOf(".", position2 + 1);
            //获取每段ip的数值
            ip[0] = long.Parse(strIp.Substring(0, position1));
            ip[1] = long.Parse(strIp.Substring(position1 + 1, position2 - position1 - 1));
            ip[2] = long.Parse(strIp.Substring(position2 + 1, position3 - position2 - 1));
            ip[3] = long.Parse(strIp.Substring(position3 + 1));
            return (ip[0] << 24) + (ip[1] << 16) + (ip[2] << 8) + ip[3];
        }
        /// <summary>
        /// list转换成以,分隔的字符串
        /// </summary>
        /// <param name="list"></param>
        /// <param name="sparator"></param>
        /// <returns></returns>
        public static string ListToString(List<string> list, string sparator = ",")
        {
            // A null or empty list gives an empty string, not null.
            if (list == null || list.Count < 1) return "";
            string stringResult = "";
            for (int i = 0; i < list.Count; i++)
            {
                // The first item is taken alone so the separator only goes between items, e.g.
                // ["a","b","c"] gives "a,b,c"; a null item adds nothing between its separators.
                if (i == 0)
                {
                    stringResult = list[i];
                }
                else
                {
                    stringResult = stringResult + sparator + list[i];
                }
            }
            return stringResult;
        }
        /// <summary>
        /// 数组转换成List
        /// </summary>
        /// <param name="Array"></param>
        /// <returns></returns>
        public static List<string> ArrayToList(string[] Array)
        {
            List<string> List = new List<string>();
            // Array must not be null, since Length is read without a check; an empty array yields
            // an empty list.
            if (Array.Length != 0)
            {
                foreach (string item in Array)
                    List.Add(item);
            }
            return List;
        }
        /// <summary>
        /// 转换object到字符串
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static string ToObjectString(object obj)
        {
            // Null maps to an empty string, which the parse-based converters then reject and
            // answer with their fallback.
            return (obj == null) ? "" : obj.ToString();
        }
        /// <summary>
        /// 转换object到int
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static int ToInt(object obj)
        {
            int intReturn;
            try
            {
                // Null, text that int.Parse rejects and the text "-1" all return -1, so -1 alone
                // cannot tell a failure apart from a real value.
                intReturn = (obj == null) ? -1 : int.Parse(ConvertTo.ToObjectString(obj));
            }
            catch
            {
                intReturn = -1;
            }
            return intReturn;
        }
        public static int? ToIntDefNull(object obj)
        {
            try
            {
                // Null becomes "" through ToObjectString, which fails to parse, so null input
                // returns null.
                return int.Parse(ConvertTo.ToObjectString(obj));
            }
            catch
            {
                return null;
            }
        }
        /// <summary>
        /// 转换object到int,失败返回指定int值
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="returnValue"></param>
        /// <returns></returns>
        public static int ToInt(object obj, int returnValue)
        {
            try
            {
                // Decimal text such as "12.5" fails int.Parse and returns returnValue rather than
                // being truncated.
                return int.Parse(ConvertTo.ToObjectString(obj));
            }
            catch
            {
                return returnValue;
            }
        }
        /// <summary>
        /// 转换object到Long型
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static long ToLong(object obj)
        {
            long intReturn;
            try
            {
                // Same rule as ToInt: null or unparsable input gives -1.
                intReturn = (obj == null) ? -1 : long.Parse(ConvertTo.ToObjectString(obj));
            }
            catch
            {
                intReturn = -1;
            }
            return intReturn;
        }
        /// <summary>
        /// 转换object到long
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="returnValue"></param>
        /// <returns></returns>
        public static long ToLong(object obj, long returnValue)
        {
            try
            {
                return long.Parse(ConvertTo.ToObjectString(obj));
            }
            catch
            {
                return returnValue;
            }
        }
        /// <summary>
        /// 转换object到decimal
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static decimal ToDecimal(object obj)
        {
            try
            {
                // Parse failures, including null input, return -1.
                return decimal.Parse(ConvertTo.ToObjectString(obj));
            }
            catch
            {
                return -1;
            }
        }
        /// <summary>
        /// 转换object到decimal,失败返回指定decimal值
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="returnValue"></param>
        /// <returns></returns>
        public static decimal ToDecimal(object obj, decimal returnValue)
        {
            try
            {
                return decimal.Parse(ConvertTo.ToObjectString(obj));
            }
            catch
            {
                return returnValue;
            }
        }
        /// <summary>
        /// 转换object到double
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static double ToDouble(object obj)
        {
            try
            {
                // Parse failures, including null input, return -1.
                return double.Parse(ConvertTo.ToObjectString(obj));
            }
            catch
            {
                return -1;
            }
        }
        /// <summary>
        /// 转换object到double,失败返回指定double值
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="returnValue"></param>
        /// <returns></returns>
        public static double ToDouble(object obj, double returnValue)
        {
            try
            {
                return double.Parse(ConvertTo.ToObjectString(obj));
            }
            catch
            {
                return returnValue;
            }
        }
        /// <summary>
        /// 转换object到float
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static float ToFloat(object obj)
        {
            try
            {
                // Parse failures, including null input, return -1.
                return float.Parse(ConvertTo.ToObjectString(obj));
            }
            catch
            {
                return -1;
            }
        }
        /// <summary>
        /// 转换object到float,失败返回指定float值
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="returnValue"></param>
        /// <returns></returns>
        public static float ToFloat(object obj, float returnValue)
        {
            try
            {
                return float.Parse(ConvertTo.ToObjectString(obj));
            }
            catch
            {
                return returnValue;
            }
        }
        /// <summary>
        /// 将unix时间戳(10位)时转换为datetime格式
        /// </summary>
        /// <param name="o"></param>
        /// <returns></returns>
        public static DateTime UnixTicksToWindowTime(object o, bool usecurtime = true)
        {
            try
            {
                // TimeZone.ToLocalTime treats the unspecified epoch as UTC and shifts it to local
                // time, so the added seconds produce a local time, e.g. 86400 gives the local
                // equivalent of 1970-01-02 00:00 UTC.
                DateTime dtStart = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
                // A null o throws here and reaches the fallback, but non-numeric text does not:
                // ToLong turns it into -1, giving one second before the epoch.
                return dtStart.AddSeconds(ToLong(o.ToString()));
            }
            catch
            {
                // usecurtime picks the fallback: the current local time when true,
                // DateTime.MinValue when false.
                if (usecurtime) return DateTime.Now;
                return DateTime.MinValue;
            }
        }
        /// <summary>
        /// 转换object到DateTime
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static DateTime ToDateTime(object obj)
        {
            DateTime dateReturn;

            try
            {
                DateTime dt = DateTime.Parse(ConvertTo.ToObjectString(obj));
                if (dt <= DateTime.MaxValue && dt >= DateTime.MinValue)
                    dateReturn = dt;
                else
                    dateReturn = DateTime.Now;
            }
            catch
            {
                // Null or unparsable input yields the current time rather than an error.
                dateReturn = DateTime.Now;
            }
            return dateReturn;
        }

        public static DateTime? ToDateTimeDefNull(object obj)
        {
            try
            {
                DateTime dt = DateTime.Parse(ConvertTo.ToObjectString(obj));
                // Strict bounds: a value that parses to exactly DateTime.MinValue or MaxValue
                // returns the current time, while only a parse failure returns null.
                if (dt > DateTime.MinValue && DateTime.MaxValue > dt)
                    return dt;
                return DateTime.Now;
            }
            catch
            {
                return null;
            }
        }
        /// <summary>
        /// 转换object到DateTime,失败返回指定DateTime值
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="returnValue"></param>
        /// <returns></returns>
        public static DateTime ToDateTime(object obj, DateTime returnValue)
        {
            DateTime dateReturn;

            try
            {
                DateTime dt = DateTime.Parse(ConvertTo.ToObjectString(obj));
                // Strict bounds: "0001-01-01" parses to DateTime.MinValue and so returns
                // returnValue just as a parse failure does.
                if (dt < DateTime.MaxValue && dt > DateTime.MinValue)
                    dateReturn = dt;
                else
                    dateReturn = returnValue;
            }
            catch
            {
                dateReturn = returnValue;
            }
            return dateReturn;
        }
        /// <summary>
        /// 获取数值0或1
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static byte ToByteByBool(object obj)
        {
            string str = string.Empty;
            bool boolRe;
            byte byteReturn;

            // Null and whitespace-only input both count as empty.
            boolRe = obj == null;
            if (boolRe == false)
            {
                str = ConvertTo.ToObjectString(obj).Trim();
                if (str == string.Empty)
                {
                    boolRe = true;
                }
            }
            if (boolRe == true)
            {
                byteReturn = 0;                 //为空则默认false
            }
            else
            {
                try
                {
                    // Only "true", in any case and after trimming, gives 1; everything else,
                    // including "1", gives 0.
                    byteReturn = (byte)((str.ToLower() == "true") ? 1 : 0);
                }
                catch
                {
                    byteReturn = 0;
                }
            }

            return byteReturn;
        }
        /// <summary>
        /// 获取数值0或1,失败返回指定数值0或1
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="returnValue"></param>
        /// <returns></returns>
        public static byte ToByteByBool(object obj, byte returnValue)
        {
            string str = string.Empty;
            bool boolRe;
            byte byteReturn;

            boolRe = obj == null;
            if (boolRe == false)
            {
                str = ConvertTo.ToObjectString(obj).Trim();
                if (str == string.Empty)
                {
                    boolRe = true;
                }
            }
            if (boolRe == true)
            {
                // Empty input takes returnValue, but non-empty text that is not "true" still gives
                // 0.
                byteReturn = returnValue;                 //为空则返回指定值
            }
            else
            {
                try
                {
                    byteReturn = (byte)((str.ToLower() == "true") ? 1 : 0);
                }
                catch
                {
                    byteReturn = returnValue;
                }
            }

            return byteReturn;
        }
        /// <summary>
        /// 获取布尔值(数值0转换为false,数值1转换为true)
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static bool ToBoolByByte(object obj)
        {
            try
            {
                // The text is not trimmed, so " true" returns false; "True" and "1" return true.
                string str = ConvertTo.ToObjectString(obj).ToLower();
                return (str == "true" || str == "1"); //字符串类型"True"或"False"转为布尔值 或 数字类型1或0转换为布尔值
            }
            catch
            {
                return false;               //异常则为false
            }
        }
        /// <summary>
        /// 获取布尔值(数值0转换为false,数值1转换为true),返回指定布尔值
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="returnValue"></param>
        /// <returns></returns>
        public static bool ToBoolByByte(object obj, bool returnValue)
        {
            try
            {
                string str = ConvertTo.ToObjectString(obj).ToLower();
                return (str == "true" || str == "1"); //字符串类型"True"或"False"转为布尔值 或 数字类型1或0转换为布尔值
            }
            catch
            {
                // Null input reaches no exception (it becomes ""), so it returns false, not
                // returnValue.
                return returnValue;
            }
        }
        /// <summary>
        /// 将datatable转换成list列表
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="dt"></param>
        /// <returns></returns>
        public static List<T> TableToList<T>(DataTable dt) where T : new()
        {
            // Null or an empty table returns null, not an empty list, so callers must check before
            // iterating.
            if (dt == null || dt.Rows.Count == 0) return null;
            List<T> list = new List<T>();
            // Properties are read once per call and matched against column names on each row.
            PropertyInfo[] Propertys = typeof(T).GetProperties();
            T model;
            foreach (DataRow row in dt.Rows)
            {
                model = new T();
                foreach (PropertyInfo p in Propertys)
                {
                    if (dt.Columns.Contains(p.Name))
                    {
                        object value = row[p.Name];
                        // DBNull columns leave the property at its default value from new T().
                        if (value == DBNull.Value) continue;
                        try
                        {
                            // String properties are HTML-decoded, e.g. "&lt;b&gt;" becomes "<b>";
                            // other values are assigned as stored.
                            if (p.PropertyType.ToString() == "System.String")
                                p.SetValue(model, HttpUtility.HtmlDecode(value.ToString()), null);
                            else
                                p.SetValue(model, value, null);
                        }
                        catch { }
                    }
                }
                list.Add(model);
            }
            return list;
        }

        /// <summary>
        /// 将DataRow集合转化为List列表
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="rows"></param>
        /// <returns></returns>
        public static List<T> RowsToList<T>(DataRow[] rows) where T : new()
        {
            // Null or empty input returns null, matching TableToList.
            if (rows == null || rows.Length == 0) return null;
            List<T> list = new List<T>();
            T model;
            foreach (DataRow row in rows)
            {
                model = new T();
                PropertyInfo[] Propertys = typeof(T).GetProperties();
                foreach (PropertyInfo p in Propertys)
                {
                    try
                    {
                        // A property with no matching column makes the indexer throw, which the
                        // empty catch absorbs.
                        object value = row[p.Name];
                        if (value != null && value != DBNull.Value)
                        {
                            // Unlike TableToList, strings are copied without HTML decoding.
                            if (p.PropertyType.ToString() == "System.String")
                                p.SetValue(model, value.ToString(), null);
                            else
                                p.SetValue(model, value, null);
                        }
                    }
                    catch { } //字段不存在
                }
                list.Add(model);
            }
            return list;
        }
        /// <summary>
        /// 将DataRow转化为Model
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="row"></param>
        /// <returns></returns>
        public static T RowToModel<T>(DataRow row) where T : new()
        {
            // A null row returns default(T), which is null for reference types.
            if (row == null) return default(T);
            T model = new T();
            PropertyInfo[] Propertys = typeof(T).GetProperties();
            foreach (PropertyInfo p in Propertys)
            {
                try
                {
                    // DBNull columns are skipped, and missing columns or failed assignments are
                    // absorbed, so only matching, assignable properties are filled.
                    if (row[p.Name] != DBNull.Value)
                    {
                        if (p.PropertyType.ToString() == "System.String")
                            p.SetValue(model, ConvertTo.ToObjectString(row[p.Name]), null);
                        else
                            p.SetValue(model, row[p.Name], null);
                    }
                }
                catch { }
            }
            return model;
        }
        /// <summary>
        /// 将DataTable转化为Model
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="dt"></param>
        /// <returns></returns>
        public static T TableToModel<T>(DataTable dt) where T : new()
        {
            // Only the first row is used, and since it goes through TableToList its strings are
            // HTML-decoded.
            List<T> list= ConvertTo.TableToList<T>(dt);
            if (list != null && list.Count>0)
            {
                return list[0];
            }
            else
            {
                return default(T);
            }
        }
        /// <summary>
        /// 将DataRow数组转化为实体
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="rows">数据行，可以是查询出来的一组行</param>
        /// <returns></returns>
        public static T RowsToModel<T>(DataRow[] rows) where T : new()
        {
            if (rows == null || rows.Length < 1) return default(T);
            // Only the first row is mapped, through RowToModel, so strings are not HTML-decoded
            // here.
            T model = ConvertTo.RowToModel<T>(rows[0]);
            return model;
        }
        /// <summary>
        /// 将实体转化为DataRow表结构
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="entity"></param>
        /// <returns></returns>
        public static DataRow ModelToRow<T>(T entity) where T : new() //对象Entity转换
        {
            // A null entity returns null; otherwise a fresh one-row table is built for it.
            if (entity == null) return null;
            Type t = entity.GetType();
            PropertyInfo[] Propertys = t.GetProperties();
            DataTable dt = new DataTable("EntityTable"); //声明数据表
            for (int i = 0; i < Propertys.Length; i++)
            {
                // Columns are added by name only, which DataTable creates as string columns, in
                // the order GetProperties returns.
                dt.Columns.Add(Propertys[i].Name); //添加列属性
            }
            object[] values = new object[Propertys.Length];
            for (int i = 0; i < Propertys.Length; i++)
            {
                values[i] = Propertys[i].GetValue(entity, null); ; //添加列值
            }
            // Values go in by position, so values[i] lands in the column added for Propertys[i].
            dt.Rows.Add(values);
            // The returned row belongs to the new table, not to any table the caller holds.
            return dt.Rows[0]; //设置行值
        }
        /// <summary>
        /// 将差异实体数据写到数据行
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="row"></param>
        /// <param name="item"></param>      
        /// <param name="Fields"></param>
        public static void ModifyModelToDataRow<T>(DataRow row, T item, string Fields) where T : new()
        {
            PropertyInfo[] Propertys = typeof(T).GetProperties();
            for (int i = 0; i < Propertys.Length; i++)
            {
                try
                {
                    // Fields is a comma list matched by whole name: wrapping gives ",Name,Age,",
                    // which contains ",Age," but not ",Ag,"; names must not carry spaces. Null or
                    // empty Fields selects every property.
                    if (string.IsNullOrEmpty(Fields) || ("," + Fields + ",").Contains("," + Propertys[i].Name + ","))
                    {
                        // A missing column or a failed assignment is absorbed per property, so the
                        // remaining properties are still written.
                        if (row[Propertys[i].Name] != Propertys[i].GetValue(item, null))
                            row[Propertys[i].Name] = Propertys[i].GetValue(item, null);
                    }
                }
                catch { }
            }
        }

        /// <summary>
        /// 编码转换 把类似：&#20252;&#30340; 编码转换为中文
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        public static string UnicodeToGB2312(string input)
        {
            string gb2312 = "";
            if (string.IsNullOrEmpty(input))
            {
                // Null or empty input returns an empty string.
                return gb2312;
            }
            try
            {
                // '#' is removed and the text is split on 'u'; each piece after the first is read
                // as hexadecimal, e.g. the piece "4e2d" becomes the char with code 0x4E2D (20013).
                string[] strlist = input.Replace("#", "").Split('u');
                for (int i = 1; i < strlist.Length; i++)
                {
                    //将unicode字符转为10进制整数，然后转为char中文字符  
                    gb2312 += (char)int.Parse(strlist[i], System.Globalization.NumberStyles.HexNumber);
                }
                return gb2312;

            }
            catch (FormatException ex)
            {
                // On malformed hex the result is the exception message, not the partial text;
                // other exceptions, such as overflow, are not caught.
                gb2312 = ex.Message;
            }
            return gb2312;
        }
        /// <summary>  
        /// 转换回unicode&#30340;格式
        /// </summary>  
        public static string GB2312ToUnicode(string input)
        {
            string reVal = "";
            if (string.IsNullOrEmpty(input))
            {
                reVal = "";
            }
            else
            {
                for (int i = 0; i < input.Length; i++)
                {
                    // Each char becomes "&#" plus its decimal code with no separator, e.g. "AB"
                    // gives "&#65&#66".
                    reVal += ("&#" + Convert.ToUInt32(input[i]));
                }
            }
            
            return reVal;
        }
        #endregion 类型转换

        #region 对象和二进制数组转换
        /// <summary>
        /// 对象转二进制流
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static MemoryStream _ObjectToStream(object o)
        {
            MemoryStream st = new MemoryStream();
            try
            {
                BinaryFormatter f = new BinaryFormatter();
                // After Serialize the stream's position is at its end, so a caller must reset
                // Position to 0 before reading it or passing it to _StreamToObject.
                f.Serialize(st, o);
            }
            catch
            {
            }
            // On failure the stream is still returned, empty or partly written.
            return st;
        }
        /// <summary>
        /// 二进制流(Stream)转换为对象
        /// </summary>
        /// <param name="sr"></param>
        /// <returns></returns>
        public static object _StreamToObject(Stream sr)
        {
            object obj = null;
            try
            {

                // The formatter is created with no surrogate selector and a Clone streaming
                // context.
                BinaryFormatter formatter = new BinaryFormatter(null, new System.Runtime.Serialization.StreamingContext(System.Runtime.Serialization.StreamingContextStates.Clone));
                // Any failure, including a null stream, is absorbed and returns null.
                obj = formatter.Deserialize(sr);
            }
            catch
            {
            }
            return obj;
        }
        /// <summary>
        /// 对象转byte数组
        /// </summary>
        /// <param name="o"></param>
        /// <returns></returns>
        public static byte[] ObjectToBytes(object o)
        {
            byte[] result = null;
            // Exceptions from Serialize are not caught here and reach the caller.
            using (MemoryStream st = new MemoryStream())
            {
                BinaryFormatter f = new BinaryFormatter();
                f.Serialize(st, o);
                f.TypeFormat = System.Runtime.Serialization.Formatters.FormatterTypeStyle.TypesWhenNeeded;
                result = st.GetBuffer();
            }
            return result;
        }
        /// <summary>
        /// 二进制对象(比特流)转化为对象
        /// </summary>
        /// <param name="buff"></param>
        /// <returns></returns>
        public static object BytesToObject(byte[] buff)
        {
            object obj = null;
            // A null buffer or bad data throws to the caller; there is no fallback.
            using (MemoryStream ms = new MemoryStream(buff))
            {

                System.Runtime.Serialization.IFormatter iFormatter = new BinaryFormatter();
                obj = iFormatter.Deserialize(ms);
            }
            return obj;
        }
        #endregion 对象和二进制数组转换
        #region 补充方法
        public static long IpToInt(string ip)
        {
            try
            {
                char[] dot = new char[] { '.' };
                string[] strIp = ip.Split(dot);
                return Convert.ToInt64(strIp[0]) << 24 | Convert.ToInt64(strIp[1]) << 16 | Convert.ToInt64(strIp[2]) << 8 | Convert.ToInt64(strIp[3]);
            }
            catch
            {
                // Fewer than four parts or a non-numeric part gives 0.
                return 0;
            }
        }
        // 转换整形ip成字符串形式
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
        /// 类型转换-object to uint
        /// </summary>
        /// <param name="_o"></param>
        /// <returns></returns>
        public static uint ToUInt(Object _o)
        {
            uint rst = 0;
            // Null gives 0, and a boxed uint is unboxed directly without a text round trip.
            if (_o == null) { }
            else if (_o.GetType() == typeof(uint)) { rst = (uint)_o; }
            else
            {
                // Other types go through their text, e.g. a boxed int 5 gives 5, while -5 or "abc"
                // fails TryParse and gives 0.
                string str_o = _o.ToString();
                if (string.IsNullOrEmpty(str_o)) { }
                else if (uint.TryParse(str_o, out rst)) { }
                else { rst = 0; }
            }
            return rst;
        }

        /// <summary>
        /// 把14位字符串换成datetime类型时间
        /// </summary>
        /// <param name="levelspan">传入的字符串数据例如1.54816788078E12 前十三位是毫秒,有一位的小数点</param>
        /// <returns></returns>
        public static DateTime DateToLocalTime(string levelspan)
        {
            // Empty or non-numeric text gives DateTime.MinValue; the value is milliseconds since
            // the Unix epoch, so "1.54816788078E12" is read as 1548167880780 ms.
            if (string.IsNullOrEmpty(levelspan) || !double.TryParse(levelspan, out double time))
            {
                return DateTime.MinValue;
            }
            else
            {
                try
                {
                    DateTime timeStampBegin = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
                    // A value too large for DateTime makes AddMilliseconds throw, which falls
                    // through to DateTime.MinValue.
                    timeStampBegin = timeStampBegin.AddMilliseconds(time);
                    // The UTC result is converted to the machine's local time zone.
                    DateTime dt = timeStampBegin.ToLocalTime();
                    return dt;
                }
                catch
                {

                }
                return DateTime.MinValue;
            }
        }

        /// <summary>
        /// 重写方法的效果
        /// </summary>
        /// <param name="source"></param>
        /// <param name="para"></param>
        /// <returns></returns>
        public static bool Contains(string source, string para)
        {
            // Two nulls count as containing each other.
            if (source == para)
            {
                return true;
            }

            if (source == null || para == null)
            {
                return false;
            }
            else
            {
                // An empty para returns true, as string.Contains does for any non-null source.
                return source.Contains(para);
            }

        }
        #endregion 补充方法
    }
}
