/*
 * Static helpers convert loosely typed values between representations: dotted IPv4 text to a
 * number, string lists and arrays, boxed objects to numbers, dates and flags, DataTable rows to
 * and from model objects by reflection, characters to and from hex escape text, and objects to and
 * from BinaryFormatter output. Almost every scalar converter first turns its input into text
 * through ToObjectString, then parses it, and falls back to a fixed value or a caller-supplied one
 * when parsing throws. The row mappers match public property names to column names and silently
 * skip any property they cannot fill. No state is shared, so the methods can be called in any
 * order.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

/// <summary>
/// 数据类型转换
/// </summary>
public class ConvertTo
{
    #region IP

    /// <summary>
    /// IP字符串转整数
    /// </summary>
    /// <param name="strIp"></param>
    /// <returns></returns>
    public static long IpToLong(string strIp)
    {
        long[] ip = new long[4];
        int posn1 = strIp.IndexOf("."), posn2 = strIp.IndexOf(".", posn1 + 1), posn3 = strIp.IndexOf(".", posn2 + 1);

        ip[0] = long.Parse(strIp.Substring(0, posn1));
        ip[1] = long.Parse(strIp.Substring(posn1 + 1, posn2 - posn1 - 1));
        ip[2] = long.Parse(strIp.Substring(posn2 + 1, posn3 - posn2 - 1));
        ip[3] = long.Parse(strIp.Substring(posn3 + 1));
        // The parts are long, so the shifts cannot overflow for octets up to 255.
        long i = (ip[0] << 24) + (ip[1] << 16) + (ip[2] << 8) + ip[3];
        return i;
    }

    #endregion

    /// <summary>
    /// 类型转换：List[string] to string
    /// </summary>
    /// <param name="list"></param>
    /// <param name="sparator"></param>
    /// <returns></returns>
    public static string ListToString(List<string> list, string sparator = ",")
    {
        // A null or empty list yields an empty string rather than null.
        if (list == null || list.Count < 1) return "";
        string re = "";
        for (int i = 0; i < list.Count; i++)
        {
            // The first item is taken as is so the separator only appears between items, e.g.
            // ["a","b","c"] becomes "a,b,c".
            if (i == 0)
            {
                re = list[i];
            }
            else
            {
                re += sparator + list[i];
            }
        }
        return re;
    }

    /// <summary>
    /// 类型转换：array to list
    /// </summary>
    /// <param name="Array"></param>
    /// <returns></returns>
    public static List<string> ArrayToList(string[] Array)
    {
        List<string> list = new List<string>();
        // The array must not be null, because Length is read before anything else; an empty array
        // yields an empty list.
        if (Array.Length != 0)
        {
            foreach (string str in Array) { list.Add(str); }
        }
        return list;
    }
    #region 普通类型转换
    public static string ToObjectString(object obj)
    {
        // Every converter below depends on this returning an empty string for null, so that
        // parsing then fails and the fallback is used.
        if (obj == null) { return ""; }
        return obj.ToString();
    }
    /// <summary>
    /// 类型转换：Object to int，转换失败返回-1
    /// </summary>
    /// <param name="obj"></param>
    /// <returns></returns>
    public static int ToInt(object obj)
    {
        // A successfully parsed -1 and a failure give the same result here; use ToIntDefNull or
        // the overload with returnValue when they must be told apart.
        int re = -1;
        try
        {
            bool bo = obj == null;

            if (!bo)
            {
                // Parsing goes through the text form, so a boxed 12.0m becomes "12.0", int.Parse
                // rejects it, and -1 comes back.
                re = int.Parse(ToObjectString(obj));
            }
        }
        catch
        {
            re = -1;
        }
        return re;
    }
    public static int? ToIntDefNull(object obj)
    {
        try
        {
            // Null input becomes an empty string, which int.Parse rejects, so null maps to null
            // rather than to a number.
            return int.Parse(ToObjectString(obj));
        }
        catch
        {
            int? re = null;

            return re;
        }
    }
    /// <summary>
    /// 类型转换：Object to int，转换失败默认返回int类型的数
    /// </summary>
    /// <param name="obj"></param>
    /// <param name="returnValue">转换失败返回的数值，若不传则返回-1</param>
    /// <returns></returns>
    public static int ToInt(object obj, int returnValue)
    {
        try
        {
            // Any parse exception, including overflow for values outside the int range, returns
            // returnValue.
            int re = int.Parse(ToObjectString(obj));
            return re;
        }
        catch
        {
            return returnValue;
        }
    }

    /// <summary>
    /// 类型转换：Object to long，转换失败返回-1
    /// </summary>
    /// <param name="obj"></param>
    /// <returns></returns>
    public static long ToLong(object obj)
    {
        long re = -1;
        try
        {
            bool bo = obj == null;

            if (!bo)
            {
                // A value outside the long range throws OverflowException and ends up as -1.
                re = long.Parse(ToObjectString(obj));
            }
        }
        catch
        {
            re = -1;
        }
        return re;
    }

    /// <summary>
    /// 类型转换：Object to long，转换失败默认返回
    /// </summary>
    /// <param name="obj"></param>
    /// <param name="returnValue">转换失败时的数值，若不传则返回-1</param>
    /// <returns></returns>
    public static long ToLong(object obj, long returnValue)
    {
        try
        {
            long re = long.Parse(ToObjectString(obj));
            return re;
        }
        catch
        {
            return returnValue;
        }
    }

    /// <summary>
    /// 类型转换：Object to decimal，转换失败返回-1
    /// </summary>
    /// <param name="obj"></param>
    /// <returns></returns>
    public static decimal ToDecimal(object obj)
    {
        try
        {
            // Parsing uses the current culture, so the decimal separator accepted depends on the
            // thread's culture settings.
            decimal re = decimal.Parse(ToObjectString(obj));
            return re;
        }
        catch
        {
            return -1;
        }
    }

    /// <summary>
    /// 类型转换：Object to decimal，转换失败默认返回
    /// </summary>
    /// <param name="obj"></param>
    /// <param name="returnValue">转换失败返回的数值，若不传则返回-1</param>
    /// <returns></returns>
    public static decimal ToDecimal(object obj, decimal returnValue)
    {
        try
        {
            decimal re = decimal.Parse(ToObjectString(obj));
            return re;
        }
        catch
        {
            return returnValue;
        }
    }

    /// <summary>
    /// 类型转换：Object to double，转换失败返回-1
    /// </summary>
    /// <param name="obj"></param>
    /// <returns></returns>
    public static double ToDouble(object obj)
    {
        try
        {
            // Null or empty input makes double.Parse throw, so -1 is returned.
            double re = double.Parse(ToObjectString(obj));
            return re;
        }
        catch
        {
            return -1;
        }
    }

    /// <summary>
    ///类型转换：Object to double，转换失败默认值
    /// </summary>
    /// <param name="obj"></param>
    /// <param name="returnValue">转换失败时返回的数值，若不传则返回-1</param>
    /// <returns></returns>
    public static double ToDouble(object obj, double returnValue)
    {
        try
        {
            double re = double.Parse(ToObjectString(obj));
            return re;
        }
        catch
        {
            return returnValue;
        }
    }

    /// <summary>
    /// 类型转换：Object to float，转换失败返回-1
    /// </summary>
    /// <param name="obj"></param>
    /// <returns></returns>
    public static float ToFloat(object obj)
    {
        try
        {
            // Parsing uses the current culture, just as the decimal and double converters do.
            float re = float.Parse(ToObjectString(obj));
            return re;
        }
        catch
        {

            return -1;
        }
    }

    /// <summary>
    /// 类型转换：Object to float，转换失败返回默认值
    /// </summary>
    /// <param name="obj"></param>
    /// <param name="returnValue">转换失败时返回的数值，若不传则返回-1</param>
    /// <returns></returns>
    public static float ToFloat(object obj, float returnValue)
    {
        try
        {
            // Null, empty or unparsable input returns returnValue.
            float re = float.Parse(ToObjectString(obj));
            return re;
        }
        catch
        {
            return returnValue;
        }
    }

    /// <summary>
    /// 类型转换：Unix时间戳转DateTime
    /// </summary>
    /// <param name="o"></param>
    /// <returns></returns>
    public static DateTime UnixTicksToWindowTime(object o, bool usecurtime = true)
    {
        try
        {
            // The 1970-01-01 epoch is shifted into local time by the current time zone, so the
            // seconds are added to a local base, e.g. 86400 gives one day after that local epoch.
            DateTime timeStamp = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
            // A null o throws on ToString and reaches the catch, while unparsable text does not
            // throw but becomes -1 through ToLong, giving one second before the epoch.
            return timeStamp.AddSeconds(ToLong(o.ToString()));
        }
        catch
        {
            // usecurtime picks between the current time and DateTime.MinValue as the failure
            // value.
            if (usecurtime)
            {
                return DateTime.Now;
            }
            else
            {
                return DateTime.MinValue;
            }
        }
    }

    /// <summary>
    /// 类型转换：Object to DateTime，转换失败返回当前时间
    /// </summary>
    /// <param name="obj"></param>
    /// <returns></returns>
    public static DateTime ToDateTime(object obj)
    {
        DateTime dateTime;
        try
        {
            DateTime dt = DateTime.Parse(ToObjectString(obj));

            // The comparison is strict, so a parsed value equal to DateTime.MinValue or
            // DateTime.MaxValue is treated like a failure and replaced with the current time.
            if (dt > DateTime.MinValue && DateTime.MaxValue > dt)
            {
                dateTime = dt;
            }
            else
            {
                dateTime = DateTime.Now;
            }
        }
        catch
        {
            // Null, empty and unparsable input all come back as the current time, which callers
            // cannot tell apart from a real value.
            dateTime = DateTime.Now;
        }
        return dateTime;
    }

    public static DateTime? ToDateTimeDefNull(object obj)
    {
        try
        {
            // Only a parse failure yields null here.
            DateTime dt = DateTime.Parse(ToObjectString(obj));
            if (dt > DateTime.MinValue && DateTime.MaxValue > dt)
                return dt;
            else return DateTime.Now;
        }
        catch
        {
            DateTime? re = null;

            return re;
        }
    }

    /// <summary>
    /// 类型转换：Object to DateTime，转换失败返回默认值
    /// </summary>
    /// <param name="obj"></param>
    /// <param name="returnValue">转换失败返回的时间类型数值</param>
    /// <returns></returns>
    public static DateTime ToDateTime(object obj, DateTime returnValue)
    {
        DateTime dateTime;
        try
        {
            DateTime dt = DateTime.Parse(ToObjectString(obj));

            // As in the single-argument overload, the exact MinValue and MaxValue boundaries fall
            // back, here to returnValue.
            if (dt > DateTime.MinValue && DateTime.MaxValue > dt)
            {
                dateTime = dt;
            }
            else
            {
                dateTime = returnValue;
            }
        }
        catch
        {
            dateTime = returnValue;
        }
        return dateTime;
    }
    #endregion

    #region bool 类型转换
    /// <summary>
    /// 类型转换：bool to byte
    /// </summary>
    /// <param name="obj"></param>
    /// <returns></returns>
    public static byte ToByteByBool(object obj)
    {
        // Only the word "true", with any casing and surrounding spaces, gives 1, e.g. " TRUE "
        // gives 1 while "1" and "yes" give 0.
        string objstr = ToObjectString(obj).Trim();
        byte ret;
        if (objstr == string.Empty)
        {
            return 0;
        }
        try
        {
            ret = (byte)((objstr.ToLower() == "true") ? 1 : 0);
        }
        catch
        {
            ret = 0;
        }
        return ret;
    }

    public static byte ToByteByBool(object obj, byte returnValue)
    {
        // Empty or null input returns returnValue, but any other non-"true" text still gives 0,
        // not returnValue.
        string objstr = ToObjectString(obj).Trim();
        byte ret;
        if (objstr == string.Empty)
        {
            return returnValue;
        }
        try
        {
            ret = (byte)((objstr.ToLower() == "true") ? 1 : 0);
        }
        catch
        {
            ret = returnValue;
        }
        return ret;
    }
    /// <summary>
    /// 类型转换：byte to bool
    /// </summary>
    /// <param name="obj"></param>
    /// <returns></returns>
    public static bool ToBoolByByte(object obj)
    {
        try
        {
            string str = ToObjectString(obj).ToLower();

            if (str == "True")
            {
                return true;
            }
            // Only the text "true" in any casing counts as true; a boxed numeric 1 becomes "1" and
            // gives false.
            if (str == "true")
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
    /// 类型转换：byte to bool
    /// </summary>
    /// <param name="obj"></param>
    /// <param name="returnValue">转换失败时返回的数值</param>
    /// <returns></returns>
    public static bool ToBoolByByte(object obj, bool returnValue)
    {
        try
        {
            // A boxed bool true prints as "True", which lowercases to "true" and so maps to true.
            string str = ToObjectString(obj).ToLower();
            if (str == "True")
            {
                return true;
            }
            if (str == "true")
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
    #endregion

    #region Table、Row、Model之间的转换

    /// <summary>
    /// 类型转换 Table to List
    /// </summary>
    /// <typeparam name="T">要转成的Model类型</typeparam>
    /// <param name="dt"></param>
    /// <returns></returns>
    public static List<T> TableToList<T>(DataTable dt) where T : new()
    {
        // A null or empty table returns null instead of an empty list, so callers must check for
        // null before iterating.
        if (dt == null || dt.Rows.Count == 0) return null;
        List<T> list = new List<T>();
        T modelItem;
        // Properties are read once per call and reused for every row.
        PropertyInfo[] modelproperties = typeof(T).GetProperties();
        foreach (DataRow row in dt.Rows)
        {
            modelItem = new T();   
            foreach (PropertyInfo p in modelproperties)
            {
                // Only properties with a column of the same name are filled; the rest keep the
                // values set by T's constructor.
                if (dt.Columns.Contains(p.Name))
                {
                    object tvalue;
                    tvalue = row[p.Name];
                    // DBNull values are skipped, so the property keeps its constructor value.
                    if (tvalue == DBNull.Value) { continue; }
                    try
                    {
                        if (p.PropertyType.ToString() == "System.String")
                        {
                            // String properties receive HTML-decoded text, e.g. "&lt;b&gt;" is
                            // stored as "<b>"; RowsToList and RowToModel do not decode.
                            p.SetValue(modelItem, System.Web.HttpUtility.HtmlDecode(tvalue.ToString()), null);
                        }
                        else
                        {
                            // A value whose type the property cannot accept makes SetValue throw;
                            // the empty catch leaves that property unset and continues with the
                            // next one.
                            p.SetValue(modelItem, tvalue, null);
                        }

                    }
                    catch { }
                }
            }
            list.Add(modelItem);
        }
        return list;
    }
    /// <summary>
    /// 类型转换 RowsToList
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="rows"></param>
    /// <returns></returns>
    public static List<T> RowsToList<T>(DataRow[] rows) where T : new()
    {
        // As with TableToList, no rows gives null rather than an empty list.
        if (rows == null || rows.Length == 0) return null;
        List<T> list = new List<T>();
        T model;
        foreach (DataRow row in rows)
        {
            model = new T();
            PropertyInfo[] p = typeof(T).GetProperties();

            foreach (PropertyInfo itemProperty in p)
            {
                try
                {
                    object anotherValue;
                    // No column check is made first: reading a missing column throws, and the
                    // catch skips only that property.
                    anotherValue = row[itemProperty.Name];
                    if (anotherValue == null || anotherValue == DBNull.Value) { continue; }
                    if (itemProperty.PropertyType.ToString() == "System.String")
                    {
                        // Strings are stored with ToString and are not HTML-decoded, so the result
                        // can differ from TableToList for the same data.
                        itemProperty.SetValue(model, anotherValue.ToString(), null);
                    }
                    else { itemProperty.SetValue(model, anotherValue, null); }
                }
                catch { }
            }
            list.Add(model);
        }
        return list;
    }

    /// <summary>
    /// 类型转换 DataRow to Model
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="row"></param>
    /// <returns></returns>
    public static T RowToModel<T>(DataRow row) where T : new()
    {
        // A null row returns default(T), which is null for reference types.
        if (row == null) { return default(T); }
        T model = new T();
        PropertyInfo[] p = typeof(T).GetProperties();

        foreach (PropertyInfo itemProperty in p)
        {
            try
            {
                // The cell is looked up by property name; a missing column throws and is
                // swallowed, so that property is left untouched.
                if (row[itemProperty.Name] == DBNull.Value) { continue; }
                if (itemProperty.PropertyType.ToString() == "System.String")
                {
                    itemProperty.SetValue(model, ToObjectString(row[itemProperty.Name]), null);
                }
                else { itemProperty.SetValue(model, row[itemProperty.Name], null); }
            }
            catch { }
        }
        return model;
    }

    /// <summary>
    ///  类型转换 Table to Model （默认取table第一行内容 ）
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="dt"></param>
    /// <returns></returns>
    public static T TableToModel<T>(DataTable dt) where T : new()
    {
        // Every row in the table is mapped before the first one is returned, so a large table
        // costs a full conversion.
        List<T> list = TableToList<T>(dt);
        if (list == null || list.Count <= 0) { return default(T); }
        return list[0];
    }

    /// <summary>
    ///  类型转换 list to Model （默认取第一行内容 ）
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="rows"></param>
    /// <returns></returns>
    public static T RowsToModel<T>(DataRow[] rows) where T : new()
    {
        // Maps only the first row; the other rows are ignored.
        if (rows == null || rows.Length < 1) return default(T);
        return RowToModel<T>(rows[0]);

    }
    /// <summary>  
    /// 类型转换  Model to DataRow
    /// </summary>  
    /// <param name="entity"></param>  
    /// <returns></returns>  
    public static DataRow ModelToRow<T>(T entity) where T : new()
    {
        // A null entity gives a null row.
        if (entity == null) return null;

        //System.Data.DataRow does not have a public constructor so it is necessary to create a dummy table in order to create a DataRow  
        Type parameterType = entity.GetType();
        PropertyInfo[] properties = parameterType.GetProperties();
        DataTable t = new DataTable("tmp");
        // Columns added by name alone are string columns, so each property value is stored in its
        // string form.
        for (int i = 0; i < properties.Length; i++) t.Columns.Add(properties[i].Name);
        object[] values = new object[properties.Length];
        for (int i = 0; i < properties.Length; i++) values[i] = properties[i].GetValue(entity, null);
        // The returned row belongs to the temporary table; adding it to another table needs
        // ImportRow or copying its ItemArray.
        t.Rows.Add(values);
        return t.Rows[0];
    }

    /// <summary>
    /// 类型转换 Model to DataRow 
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="row"></param>
    /// <param name="item"></param>
    /// <param name="Fields"></param>
    public static void ModifyModelToDataRow<T>(DataRow row, T item, String Fields) where T : new()
    {
        // Copies property values of item into the existing row by matching column names.
        PropertyInfo[] itemProperty = typeof(T).GetProperties();
        for (int m = 0; m < itemProperty.Length; m++)
        {
            try
            {
                // Fields is a comma list with no spaces; wrapping both sides in commas makes
                // "Name" match only the whole entry, so ",Name,Age," matches Name but not
                // UserName, and a null or empty Fields selects every property.
                if (!string.IsNullOrEmpty(Fields) && !(("," + Fields + ",").Contains("," + itemProperty[m].Name + ",")))
                {
                    continue;
                }
                if (row[itemProperty[m].Name] != itemProperty[m].GetValue(item, null))
                {
                    row[itemProperty[m].Name] = itemProperty[m].GetValue(item, null);
                }
            }
            catch { }
        }
    }

    #endregion

    #region 编码类型转换
    /// <summary>
    /// unicode 转换成 gb2312
    /// </summary>
    /// <param name="input"></param>
    /// <returns></returns>
    public static string UnicodeToGB2312(string input)
    {
        string result = "";
        if (string.IsNullOrEmpty(input)) { return result; }
        try
        {
            // Removes every backslash-u pair and then splits on the bare letter u; for
            // "u0041u0042" the parts are "", "0041" and "0042", and the loop starts at 1 to drop
            // the text before the first u.
            string[] binarray = input.Replace("\\u", "").Split('u');
            for (int i = 1; i < binarray.Length; i++)
            {
                // Each part is read as a hexadecimal UTF-16 code unit, so "0041" becomes "A".
                result += ((char)int.Parse(binarray[i], System.Globalization.NumberStyles.HexNumber)).ToString();
            }
        }
        catch (FormatException ex)
        {
            result = ex.Message;
        }
        return result;
    }

    /// <summary>
    /// gb2312 转换成 unicode 
    /// </summary>
    /// <param name="input"></param>
    /// <returns></returns>
    public static string GB2312ToUnicode(string input)
    {
        string result = "";
        if (string.IsNullOrEmpty(input)) return result;
        for (int i = 0; i < input.Length; i++)
        {
            result += "\\u" + ((int)input[i]).ToString("X4");
        }
        return result;
    }
    #endregion
    #region 对象、byte 类型转换
    /// <summary>
    /// 对象序列化为内存流
    /// </summary>
    public static System.IO.MemoryStream _ObjectToStream(object o)
    {
        // The stream is always returned, even when serialization throws, so it may be empty or
        // partly written.
        MemoryStream ret = new MemoryStream();

        try
        {
            BinaryFormatter b = new BinaryFormatter();
            // After Serialize the stream position is at its end; set Position to 0 before passing
            // it to _StreamToObject.
            b.Serialize(ret, o);
        }
        catch (Exception)
        {
        }
        return ret;
    }
    /// <summary>
    /// 流反序列化为对象
    /// </summary>
    public static object _StreamToObject(System.IO.Stream sr)
    {
        object ret = null;
        try
        {
            // The Clone streaming context is passed to the serialization callbacks of the objects
            // being rebuilt.
            BinaryFormatter bf = new BinaryFormatter(null,
                new StreamingContext(StreamingContextStates.Clone));
            // Reads from the stream's current position; any exception, including an empty stream,
            // yields null.
            ret = bf.Deserialize(sr);
        }
        catch (Exception)
        {
        }
        return ret;
    }

    public static byte[] ObjectToBytes(object o)
    {
        byte[] ret;
        using (MemoryStream ms = new MemoryStream())
        {
            BinaryFormatter bf = new BinaryFormatter();
            // Type information is written only where the declared type alone is not enough.
            bf.TypeFormat = System.Runtime.Serialization.Formatters.FormatterTypeStyle.TypesWhenNeeded;
            // Unlike _ObjectToStream, exceptions here reach the caller.
            bf.Serialize(ms, o);
            ret = ms.GetBuffer();
        }
        return ret;
    }

    public static object BytesToObject(byte[] buff)
    {
        object ret;
        // A null buffer makes the MemoryStream constructor throw; exceptions here reach the caller
        // instead of turning into null as in _StreamToObject.
        using (MemoryStream stream = new MemoryStream(buff))
        {
            System.Runtime.Serialization.IFormatter bf = new BinaryFormatter();

            ret = bf.Deserialize(stream);
        }

        return ret;
    }
    #endregion
}
