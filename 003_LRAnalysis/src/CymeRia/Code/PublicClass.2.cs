/*
 * Exposes database, file, string, settings, collection, dataset, HTTP, stream and report-model
 * operations as static methods that take loosely typed arguments and make a single call each. Each
 * object argument is cast straight to the concrete type it needs, so a wrong type throws
 * InvalidCastException before any work happens. Some methods forward, without changes, to other
 * members of this class such as LockFlagExit, GetCacheFile or CheckPWD. The rest call a .NET
 * library member or read or set one field of a report model object. No method keeps state of its
 * own; ReadSiteId only reads the class's siteid field.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Data;
using System.Data.Common;
using System.Collections.Specialized;
using CymeRia.Code.ReportModel;
using CymeRia.Code.ReportClass;
using System.Web;
using System.Configuration;
using System.IO;
using System.Xml;

namespace CymeRia.Code
{
    /// <summary>
    /// 公共类
    /// </summary>
    public static partial class PublicClass
    {

        #region 关闭数据库

        /// <summary>
        /// 关闭数据库连接
        /// </summary>
        /// <param name="e"></param>
        internal static void CloseConnection(object e)
        {
            // The cast accepts any DbConnection subclass, such as a SQLite connection. Close
            // releases the connection but leaves the object usable for reopening. A null argument
            // passes the cast and then throws NullReferenceException on Close.
            DbConnection _e = (DbConnection)e;
            _e.Close();
        }

        #endregion

        #region 释放资源

        /// <summary>
        /// 释放资源
        /// </summary>
        /// <param name="e"></param>
        internal static void DisposeObject(object e)
        {
            // Accepts any IDisposable, so connections, commands, readers and streams can all be
            // released through this one method; unlike CloseConnection, the object is not meant to
            // be reused afterwards.
            IDisposable _e = (IDisposable)e;
            _e.Dispose();
        }

        /// <summary>
        /// 解鎖
        /// </summary>
        internal static void ExitLockFlag()
        {
            LockFlagExit();
        }

        #endregion

        /// <summary>
        /// 获取缓存文件
        /// </summary>
        /// <returns></returns>
        internal static object ReadCacheFile()
        {
            return GetCacheFile();
        }

        internal static object GetSqliteConnectionString(object e)
        {
            // A null argument casts to a null name and is passed on unchanged; any non-string
            // argument throws InvalidCastException here.
            String name = (string)e;
            return GetSQLiteConnectionString(name);
        }

        internal static bool IsPasswordValid()
        {
            return CheckPWD();
        }

        #region 删除文件

        internal static void DeleteFile(object e)
        {
            String cache = (string)e;
            // File.Delete does not throw when the file is already absent, but throws when the
            // directory part of the path does not exist or when the path is null.
            System.IO.File.Delete(cache);
        }

        #endregion

        /// <summary>
        /// 初始化数据库名
        /// </summary>
        internal static void InitDatabaseName()
        {
            InitDataBaseName();
        }

        /// <summary>
        /// 检查缓存文件
        /// </summary>
        internal static void EnsureCacheFile()
        {            
            CheckCacheFile();
        }

        #region 字符串替换

        internal static object ReplaceText(object e, object f, object g)
        {
            object ReplaceObj;
            String st = (String)e;
            // String.Replace is ordinal and replaces every occurrence: "a-b-c" with f "-" and g
            // "+" gives "a+b+c". An empty f throws ArgumentException, and a null g removes each
            // match.
            ReplaceObj = st.Replace((String)f, (String)g);
            return ReplaceObj;
        }

        #endregion

        #region 获取更新数据库的SQL
        /// <summary>
        /// 获取更新数据库的SQL
        /// </summary>
        /// <param name="nNo"></param>
        /// <returns></returns>
        internal static object GetDatabaseChangeSql(int nNo)
        {
            // The number is forwarded unchanged; the SQL chosen for it is decided entirely by
            // GetDateBaseChangeSQL.
            return GetDateBaseChangeSQL(nNo);
        }

        internal static void ApplyDatabaseChange(object e)
        {
            UpdateDataBaseChange(e);
        }

        #endregion        

        internal static void MoveFile(object e, object f)
        {
            String DBName = (String)e;
            String OldDBName = (String)f;

            // Moves or renames file e to path f. It throws IOException if f already exists and
            // FileNotFoundException if e does not exist, so a caller renaming a database aside
            // must clear the target first.
            System.IO.File.Move(DBName, OldDBName);
        }

        #region 获取站点种类
        /// <summary>
        /// 获取站点种类
        /// </summary>
        /// <returns></returns>
        internal static object ReadSidKind()
        {
            return GetSidKind();
        }

        #endregion

        #region 获取客服数据

        internal static void LoadOperatorData()
        {
            GetOperatorData();
        }

        #endregion

        #region 字符串处理

        internal static object FormatText(object e, object f, object g)
        {
            String format = (String)e;
            // Only placeholders {0} and {1} can be filled. A format string such as "{0}-{1}" with
            // 3 and 4 yields "3-4", while any {2} throws FormatException.
            return string.Format(format, f, g);
        }

        internal static bool IsEmptyText(object e)
        {
            String st = (String)e;
            // Returns true for null or "" only; a string of spaces such as "  " returns false.
            return string.IsNullOrEmpty(st);
        }

        internal static object EncodeUrl(object e)
        {
            String st = (String)e;
            // HttpUtility.UrlEncode writes spaces as "+" and escapes reserved characters, so "a
            // b&c" becomes "a+b%26c"; a null string returns null.
            return HttpUtility.UrlEncode(st);
        }

        internal static object DecodeUrl(object e)
        {
            String st = (String)e;
            // Decoding reverses EncodeUrl, turning "+" back into a space and "%26" back into "&".
            return HttpUtility.UrlDecode(st);
        }

        internal static object SplitText(object e, object f, StringSplitOptions g)
        {
            String st = (String)e;
            char[] separator = (char[])f;
            // The options decide whether empty pieces survive. "a,,b" split on ',' gives
            // ["a","","b"] with None and ["a","b"] with RemoveEmptyEntries. A null or empty
            // separator array splits on whitespace.
            return st.Split(separator, g);
        }

        internal static object SplitByChars(object e, object f)
        {
            String st = (String)e;
            char[] separator = (char[])f;
            // Without options, empty pieces are kept, so "a,,b" on ',' returns three elements
            // including an empty one.
            return st.Split(separator);
        }

        internal static object TrimEndChars(object e, object f)
        {
            String st = (String)e;
            char[] trimChars = (char[])f;
            // Removes every trailing character found in the set, repeatedly: "1,2,,," with ','
            // gives "1,2". A null or empty set trims trailing whitespace instead.
            return st.TrimEnd(trimChars);
        }

        internal static object TrimText(object e)
        {
            String st = (String)e;
            // Removes leading and trailing whitespace only; inner spaces are kept.
            return st.Trim();
        }

        internal static int CompareText(object e, object f)
        {
            String first = (String)e;
            String second = (String)f;
            // string.Compare is culture-sensitive and case-sensitive and returns a negative, zero
            // or positive number. A null string sorts before any non-null string, and two nulls
            // compare equal.
            return string.Compare(first, second);
        }

        internal static bool AreTextEqual(object e, object f)
        {
            String first = (String)e;
            String second = (String)f;
            // String == compares by value, ordinally and case-sensitively, so "A" and "a" differ,
            // while two nulls are equal.
            return first == second;
        }

        #endregion

        #region 配置

        internal static object GetDefaultSettings()
        {
            // Returns the single shared Settings.Default instance, so every caller reads and
            // changes the same settings object.
            return CymeRia.Properties.Settings.Default;
        }

        internal static object SynchronizedSettings(object e)
        {
            SettingsBase settings = (SettingsBase)e;
            // SettingsBase.Synchronized returns a wrapper whose property access is locked, for
            // settings shared across threads.
            return SettingsBase.Synchronized(settings);
        }

        internal static object GetPropertyValues(object e)
        {
            SettingsBase settings = (SettingsBase)e;
            return settings.PropertyValues;
        }

        internal static object GetPropertyValueEnumerator(object e)
        {
            SettingsPropertyValueCollection values = (SettingsPropertyValueCollection)e;
            // The enumerator yields SettingsPropertyValue objects, which are walked with
            // MoveToNextItem and GetCurrentItem and then passed to GetPropertyValue,
            // SetPropertyValue or GetSettingName.
            return values.GetEnumerator();
        }

        internal static int GetSettingCount(object e)
        {
            SettingsPropertyValueCollection values = (SettingsPropertyValueCollection)e;
            return values.Count;
        }

        internal static object GetPropertyValue(object e)
        {
            SettingsPropertyValue value = (SettingsPropertyValue)e;
            return value.PropertyValue;
        }

        internal static void SetPropertyValue(object e, object f)
        {
            SettingsPropertyValue value = (SettingsPropertyValue)e;
            // Assigning PropertyValue marks the value dirty, which is what lets a later
            // SaveSettings write it out.
            value.PropertyValue = f;
        }

        internal static object GetSettingName(object e)
        {
            SettingsPropertyValue value = (SettingsPropertyValue)e;
            return value.Name;
        }

        internal static void SaveSettings(object e)
        {
            SettingsBase settings = (SettingsBase)e;
            // Save hands the changed values to the settings providers; values changed without
            // calling this are lost when the process ends.
            settings.Save();
        }

        #endregion

        #region 集合

        internal static object GetCurrentItem(object e)
        {
            System.Collections.IEnumerator enumerator = (System.Collections.IEnumerator)e;
            // Current is only valid after MoveNext has returned true, so MoveToNextItem must be
            // called first, including before the first item.
            return enumerator.Current;
        }

        internal static bool MoveToNextItem(object e)
        {
            System.Collections.IEnumerator enumerator = (System.Collections.IEnumerator)e;
            // Returns false once the end is passed, after which GetCurrentItem on the same
            // enumerator throws.
            return enumerator.MoveNext();
        }

        internal static object GetStringEnumerator(object e)
        {
            StringCollection strings = (StringCollection)e;
            // StringEnumerator does not implement IEnumerator, so it must be walked with
            // GetCurrentString and MoveToNextString rather than the general enumerator methods
            // above.
            return strings.GetEnumerator();
        }

        internal static object GetCurrentString(object e)
        {
            StringEnumerator enumerator = (StringEnumerator)e;
            return enumerator.Current;
        }

        internal static bool MoveToNextString(object e)
        {
            StringEnumerator enumerator = (StringEnumerator)e;
            return enumerator.MoveNext();
        }

        internal static void AddStrings(object e, object f)
        {
            StringCollection strings = (StringCollection)e;
            // Appends the array elements in order after any existing strings; a null array throws
            // ArgumentNullException.
            strings.AddRange((string[])f);
        }

        internal static object GetStringAt(object e, int f)
        {
            StringCollection strings = (StringCollection)e;
            // An index below 0 or at least the collection's count throws
            // ArgumentOutOfRangeException; the same limit holds for SetStringAt.
            return strings[f];
        }

        internal static void SetStringAt(object e, int f, object g)
        {
            StringCollection strings = (StringCollection)e;
            strings[f] = (string)g;
        }

        internal static int GetStringCount(object e)
        {
            StringCollection strings = (StringCollection)e;
            return strings.Count;
        }

        internal static int GetDictionaryCount(object e)
        {
            Dictionary<string, string> dictionary = (Dictionary<string, string>)e;
            return dictionary.Count;
        }

        internal static object GetNameValue(object e, object f)
        {
            NameValueCollection values = (NameValueCollection)e;
            // Returns null when the key is absent; when several values share a key, they come back
            // as one comma-separated string.
            return values[(string)f];
        }

        #endregion

        #region 类型

        internal static Type ConvertHandleToType(RuntimeTypeHandle e)
        {
            // Turns a RuntimeTypeHandle, such as one taken from a typeof expression, back into its
            // Type object.
            return Type.GetTypeFromHandle(e);
        }

        internal static bool AreSameType(Type e, Type f)
        {
            // Type objects are unique per loaded type, so reference equality here tells whether
            // both describe the same type.
            return e == f;
        }

        #endregion

        #region 数据集

        internal static object GetTexts(object e)
        {
            AnalysisConfig config = (AnalysisConfig)e;
            return config.texts;
        }

        internal static object AddTextsRow(object e, object f, object g)
        {
            AnalysisConfig.textsDataTable table = (AnalysisConfig.textsDataTable)e;
            // The two strings become the new row's values in the order the typed table defines its
            // columns; the new row is returned.
            return table.AddtextsRow((string)f, (string)g);
        }

        internal static object FindTextByName(object e, object f)
        {
            AnalysisConfig.textsDataTable table = (AnalysisConfig.textsDataTable)e;
            // Looks up a row by its key and returns null when no row has that name, so callers
            // must check before reading values.
            return table.FindByname((string)f);
        }

        internal static object GetRowValue(object e, int f)
        {
            DataRow row = (DataRow)e;
            // Reads a column by position; a database null comes back as DBNull.Value, not null,
            // and an index past the last column throws.
            return row[f];
        }

        internal static void AcceptDataSetChanges(object e)
        {
            DataSet ds = (DataSet)e;
            // Commits pending edits, so modified and added rows become Unchanged and deleted rows
            // are removed from their tables.
            ds.AcceptChanges();
        }

        internal static void WriteDataSetXml(object e, object f)
        {
            DataSet ds = (DataSet)e;
            // Writes the data set as XML to the given path, replacing any file already there.
            ds.WriteXml((string)f);
        }

        internal static XmlReadMode ReadDataSetXml(object e, object f)
        {
            DataSet ds = (DataSet)e;
            XmlReaderSettings settings = new XmlReaderSettings();
            // DTD declarations are skipped rather than processed, and with no resolver no external
            // entities or schemas are fetched while the file is read.
            settings.DtdProcessing = DtdProcessing.Ignore;
            settings.XmlResolver = null;
            using (XmlReader reader = XmlReader.Create((string)f, settings))
            {
                // The using block disposes the reader even if ReadXml throws; the returned
                // XmlReadMode reports how the schema and data were read.
                return ds.ReadXml(reader);
            }
        }

        internal static XmlReadMode ReadDataSetXmlStream(object e, object f)
        {
            DataSet ds = (DataSet)e;
            XmlReaderSettings settings = new XmlReaderSettings();
            settings.DtdProcessing = DtdProcessing.Ignore;
            settings.XmlResolver = null;
            // With the default settings, disposing this reader leaves the caller's stream open, so
            // the stream still has to be closed, for example through CloseStream.
            using (XmlReader reader = XmlReader.Create((Stream)f, settings))
            {
                return ds.ReadXml(reader);
            }
        }

        internal static void DisposeComponent(object e)
        {
            System.ComponentModel.MarshalByValueComponent component = (System.ComponentModel.MarshalByValueComponent)e;
            // DataSet and DataTable both derive from MarshalByValueComponent, so either can be
            // disposed here.
            component.Dispose();
        }

        internal static object GetReaderValueByName(object e, object f)
        {
            DbDataReader reader = (DbDataReader)e;
            // Reads a column of the current row by name; an unknown name throws
            // IndexOutOfRangeException, and a database null returns DBNull.Value. Only valid while
            // the reader is positioned on a row.
            return reader[(string)f];
        }

        internal static object GetReaderValue(object e, int f)
        {
            DbDataReader reader = (DbDataReader)e;
            return reader[f];
        }

        #endregion

        #region 类型转换

        internal static int ToCheckedInt(object e)
        {
            return CheckInt(e);
        }

        internal static DateTime ParseDateTime(object e)
        {
            String st = (String)e;
            // DateTime.Parse uses the current culture, so the same text can parse differently on
            // another machine; bad text throws FormatException and null throws
            // ArgumentNullException.
            return DateTime.Parse(st);
        }

        internal static int ParseInt(object e)
        {
            String st = (String)e;
            // Unparsable text such as "12a" throws FormatException, and "3000000000" throws
            // OverflowException because it exceeds int's range.
            return int.Parse(st);
        }

        internal static decimal ParseDecimal(object e)
        {
            String st = (String)e;
            // Parsing follows the current culture's decimal separator, so "1,5" can read as 1.5 or
            // as 15 depending on the machine's culture.
            return decimal.Parse(st);
        }

        internal static double ParseDouble(object e)
        {
            String st = (String)e;
            return double.Parse(st);
        }

        internal static bool ParseBool(object e)
        {
            String st = (String)e;
            // Accepts "True" or "false" in any letter case with surrounding whitespace; "1" or
            // "yes" throws FormatException.
            return bool.Parse(st);
        }

        internal static bool IsBoolText(object e)
        {
            return IsBool(e);
        }

        internal static DateTime ConvertToDateTime(object e)
        {
            // Unlike ParseDateTime, the argument is not cast to string here; it goes to ToDateTime
            // as received.
            return ToDateTime(e);
        }

        internal static int ConvertToInt(object e)
        {
            return ToInt(e);
        }

        internal static object FormatTimeString(DateTime dt)
        {
            return ToTime_Str(dt);
        }

        #endregion

        #region 网络请求

        internal static void SetPostMode(object e, int value)
        {
            // Each network method below casts its first argument to wwHttp and reads or writes one
            // member, so all of them must receive the same wwHttp instance.
            wwHttp http = (wwHttp)e;
            http.PostMode = value;
        }

        internal static void SetKeepAlive(object e, bool value)
        {
            wwHttp http = (wwHttp)e;
            http.KeepAlive = value;
        }

        internal static void AddPostKeyValue(object e, object f, object g)
        {
            wwHttp http = (wwHttp)e;
            http.AddPostKey((string)f, (string)g);
        }

        internal static object ReadSiteId()
        {
            // Returns the class's shared siteid field, so every caller sees the same value.
            return siteid;
        }

        internal static object FetchUrlStream(object e, object f)
        {
            wwHttp http = (wwHttp)e;
            return http.GetUrlStream((string)f);
        }

        internal static bool HasError(object e)
        {
            wwHttp http = (wwHttp)e;
            return http.Error;
        }

        internal static object GetErrorMessage(object e)
        {
            wwHttp http = (wwHttp)e;
            return http.ErrorMsg;
        }

        internal static object GetHeaders(object e)
        {
            wwHttp http = (wwHttp)e;
            return http.Headers;
        }

        internal static object DecompressStream(object e, object f, bool noz)
        {
            wwHttp http = (wwHttp)e;
            // The StreamReader argument and the noz flag are passed straight to jieya_Stream along
            // with the wwHttp instance.
            return http.jieya_Stream((StreamReader)f, noz);
        }

        #endregion

        #region 流

        internal static long GetStreamLength(object e)
        {
            Stream stream = (Stream)e;
            // Length throws NotSupportedException on streams that cannot seek, such as many
            // network response streams.
            return stream.Length;
        }

        internal static object ReadTextLine(object e)
        {
            TextReader reader = (TextReader)e;
            // Returns the next line without its line terminator, or null once the end is reached,
            // which callers use to stop looping.
            return reader.ReadLine();
        }

        internal static void CloseStream(object e)
        {
            Stream stream = (Stream)e;
            stream.Close();
        }

        #endregion

        #region 访客数据

        internal static void SetVisitorCid(object e, object f)
        {
            ReportModel.Visitors visitor = (ReportModel.Visitors)e;
            // Each visitor method sets one field, and the first argument must be a Visitors
            // instance, or the cast throws.
            visitor.cid = (string)f;
        }

        internal static void SetVisitorCpv(object e, object f)
        {
            ReportModel.Visitors visitor = (ReportModel.Visitors)e;
            visitor.cpv = (string)f;
        }

        internal static void SetVisitorChatKind(object e, object f)
        {
            ReportModel.Visitors visitor = (ReportModel.Visitors)e;
            visitor.chatkind = (string)f;
        }

        internal static void SetVisitorStartKind(object e, object f)
        {
            ReportModel.Visitors visitor = (ReportModel.Visitors)e;
            visitor.startkind = (string)f;
        }

        internal static void SetVisitorSidKind(object e, object f)
        {
            ReportModel.Visitors visitor = (ReportModel.Visitors)e;
            visitor.sidkind = (string)f;
        }

        internal static void SetVisitorTime(object e, DateTime value)
        {
            ReportModel.Visitors visitor = (ReportModel.Visitors)e;
            // The DateTime is stored as given, while the hour is kept separately as a string
            // through SetVisitorHour.
            visitor.vtime = value;
        }

        internal static void SetVisitorHour(object e, object f)
        {
            ReportModel.Visitors visitor = (ReportModel.Visitors)e;
            visitor.chour = (string)f;
        }

        #endregion

        #region 综合数据

        internal static void SetColligateDate(object e, DateTime value)
        {
            ReportModel.ColligateDate colligateDate = (ReportModel.ColligateDate)e;
            // The date setter expects a ColligateDate while the counter setters below expect a
            // Colligate, so each must receive an object of its own type.
            colligateDate.daytime = value;
        }

        internal static void SetColligateVc(object e, int value)
        {
            ReportModel.Colligate colligate = (ReportModel.Colligate)e;
            colligate.vc = value;
        }

        internal static void SetColligateUv(object e, int value)
        {
            ReportModel.Colligate colligate = (ReportModel.Colligate)e;
            colligate.uv = value;
        }

        internal static void SetColligatePv(object e, int value)
        {
            ReportModel.Colligate colligate = (ReportModel.Colligate)e;
            colligate.pv = value;
        }

        internal static void SetColligateRc(object e, int value)
        {
            ReportModel.Colligate colligate = (ReportModel.Colligate)e;
            colligate.rc = value;
        }

        internal static void SetColligateIc(object e, int value)
        {
            ReportModel.Colligate colligate = (ReportModel.Colligate)e;
            colligate.ic = value;
        }

        internal static void SetColligateEc(object e, int value)
        {
            ReportModel.Colligate colligate = (ReportModel.Colligate)e;
            colligate.ec = value;
        }

        internal static void SetColligateHourTime(object e, DateTime value)
        {
            ReportModel.ColligateHour colligateHour = (ReportModel.ColligateHour)e;
            // The hour setter and its getter work on a ColligateHour, which is a separate type
            // from the Colligate passed to SetColligateHour.
            colligateHour.hourtime = value;
        }

        internal static DateTime GetColligateHourTime(object e)
        {
            ReportModel.ColligateHour colligateHour = (ReportModel.ColligateHour)e;
            return colligateHour.hourtime;
        }

        internal static void SetColligateHour(object e, object f)
        {
            ReportModel.Colligate colligate = (ReportModel.Colligate)e;
            colligate.hour = (string)f;
        }

        #endregion

        #region 对话数据

        internal static void SetChatHourTime(object e, DateTime value)
        {
            ReportModel.ChatHour chatHour = (ReportModel.ChatHour)e;
            // The chat hour and date methods expect ChatHour or ChatDate objects, while the count
            // setters expect a Chat, so the argument must match each cast.
            chatHour.hourtime = value;
        }

        internal static DateTime GetChatHourTime(object e)
        {
            ReportModel.ChatHour chatHour = (ReportModel.ChatHour)e;
            return chatHour.hourtime;
        }

        internal static void SetChatHour(object e, object f)
        {
            ReportModel.Chat chat = (ReportModel.Chat)e;
            chat.hour = (string)f;
        }

        internal static void SetChatVc(object e, int value)
        {
            ReportModel.Chat chat = (ReportModel.Chat)e;
            chat.vc = value;
        }

        internal static void SetChatCc(object e, int value)
        {
            ReportModel.Chat chat = (ReportModel.Chat)e;
            chat.cc = value;
        }

        internal static void SetChatGcc(object e, int value)
        {
            ReportModel.Chat chat = (ReportModel.Chat)e;
            chat.gcc = value;
        }

        internal static void SetChatBcc(object e, int value)
        {
            ReportModel.Chat chat = (ReportModel.Chat)e;
            chat.bcc = value;
        }

        internal static void SetChatEcc(object e, int value)
        {
            ReportModel.Chat chat = (ReportModel.Chat)e;
            chat.ecc = value;
        }

        internal static void SetChatVnm(object e, int value)
        {
            ReportModel.Chat chat = (ReportModel.Chat)e;
            chat.vnm = value;
        }

        internal static void SetChatSnm(object e, int value)
        {
            ReportModel.Chat chat = (ReportModel.Chat)e;
            chat.snm = value;
        }

        internal static void SetChatSna(object e, int value)
        {
            ReportModel.Chat chat = (ReportModel.Chat)e;
            chat.sna = value;
        }

        internal static void SetChatDate(object e, DateTime value)
        {
            ReportModel.ChatDate chatDate = (ReportModel.ChatDate)e;
            // Stores the DateTime unchanged in the chat date object's daytime field.
            chatDate.daytime = value;
        }

        #endregion

        #region 流量数据

        internal static void SetFluxHourTime(object e, DateTime value)
        {
            ReportModel.FluxHour fluxHour = (ReportModel.FluxHour)e;
            // As with the other report types, the hour time is set and read on a FluxHour, while
            // the counters below are set on a separate Flux object.
            fluxHour.hourtime = value;
        }

        internal static DateTime GetFluxHourTime(object e)
        {
            ReportModel.FluxHour fluxHour = (ReportModel.FluxHour)e;
            return fluxHour.hourtime;
        }

        internal static void SetFluxHour(object e, object f)
        {
            ReportModel.Flux flux = (ReportModel.Flux)e;
            flux.hour = (string)f;
        }

        internal static void SetFluxVc(object e, int value)
        {
            ReportModel.Flux flux = (ReportModel.Flux)e;
            flux.vc = value;
        }

        internal static void SetFluxUv(object e, int value)
        {
            ReportModel.Flux flux = (ReportModel.Flux)e;
            flux.uv = value;
        }

        internal static void SetFluxIp(object e, int value)
        {
            ReportModel.Flux flux = (ReportModel.Flux)e;
            flux.ip = value;
        }

        internal static void SetFluxPv(object e, int value)
        {
            ReportModel.Flux flux = (ReportModel.Flux)e;
            flux.pv = value;
        }

        internal static void SetFluxBr(object e, int value)
        {
            ReportModel.Flux flux = (ReportModel.Flux)e;
            flux.br = value;
        }

        internal static void SetFluxStay(object e, int value)
        {
            ReportModel.Flux flux = (ReportModel.Flux)e;
            // Stores the int unchanged in the stay field, like the other flux counters.
            flux.stay = value;
        }

        #endregion
    }
}
