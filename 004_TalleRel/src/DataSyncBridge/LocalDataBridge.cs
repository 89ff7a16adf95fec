/*
 * Serves JSON-in, JSON-out requests that read and write a site's local SQLite records and exchange
 * them with a remote HTTP service. The query methods open a connection to a per-site database file
 * and build parameterized SQL from resolved text fragments. They shape the rows into a JArray
 * inside a result object that also carries success and message fields. The sync methods post
 * encoded JSON for each key or record, check a status field in each reply, and pass returned data
 * to SaveRecordsToDatabase, which builds a single batch insert. Database work starts with
 * EnterLock, and every text id passes through ResolveStringId.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using TalleRel.Common;

namespace DataSyncBridge
{
    /// <summary>
    /// All public members are static entry points: each takes its request as an object holding JSON
    /// text and returns a serialized JObject. The internal helpers at the bottom cast their object
    /// arguments back to concrete types and forward to the framework or to TalleRel.Common.
    /// </summary>
    internal class LocalDataBridge
    {
        /// <summary>
        /// Returns one page of records plus a total row count and page count for the time range,
        /// category, keyword and filter read from the request JSON. The text is parsed with
        /// JObject.Parse, so it must hold an object. A missing property yields null from the
        /// indexer, and the following ToString throws. The catch below then leaves success false
        /// and the list empty.
        /// </summary>
        public static string QueryRecordsAsJson(object e)
        {
            JArray list = new JArray();
            JObject result = new JObject();
            string message = "";
            bool success = false;
            // totalCount and pageCount stay 0 unless the count query completes, so a failed call
            // still returns a well-formed result object.
            int totalCount = 0;
            int pageCount = 0;
            try
            {
                EnterLock();
                JObject request = (JObject)ParseJObject(e);
                string startTime = GetJsonProperty(request, ResolveStringId(386)).ToString();
                string endTime = GetJsonProperty(request, ResolveStringId(408)).ToString();
                string pageIndex = GetJsonProperty(request, ResolveStringId(5886)).ToString();
                string pageSize = GetJsonProperty(request, ResolveStringId(5904)).ToString();
                string category = GetJsonProperty(request, ResolveStringId(5924)).ToString();
                string keyword = GetJsonProperty(request, ResolveStringId(5954)).ToString();
                string filter = GetJsonProperty(request, ResolveStringId(5998)).ToString();
                // Collects the same WHERE fragments that are appended to the page query, so the
                // count query later filters exactly like the page it describes.
                StringBuilder countWhere = new StringBuilder();
                // The database file lives in a folder built from the site id plus a fixed suffix,
                // so each installed site reads its own client database.
                string dbPath = (string)GetFastDataPath(ConcatStrings(SystemPara.Siteid, ResolveStringId(584)), PublicClass.clientsDbFileName);
                SQLiteConnection connection = new SQLiteConnection((string)ConcatStrings(ResolveStringId(612), dbPath));
                using (connection)
                {
                    OpenConnection(connection);
                    // The page query and the count query run inside one transaction on one
                    // connection. That transaction is committed only after both queries have
                    // succeeded.
                    SQLiteTransaction transaction = (SQLiteTransaction)BeginSqliteTransaction(connection);
                    using (transaction)
                    {
                        SQLiteCommand command = new SQLiteCommand(connection);
                        using (command)
                        {
                            StringBuilder sql = new StringBuilder();
                            AppendText(sql, ResolveStringId(29346));
                            AppendText(sql, ResolveStringId(29368));
                            AppendText(sql, ResolveStringId(29408));
                            SQLiteParameter startParameter = new SQLiteParameter((string)ResolveStringId(22854), (object)ToDateTimeValue(startTime));
                            SQLiteParameter endParameter = new SQLiteParameter((string)ResolveStringId(24850), (object)ToDateTimeValue(endTime));
                            // Converts the 1-based page number into a row offset: pageIndex "3"
                            // with pageSize "20" gives (3-1)*20 = 40, so rows 41 to 60 are
                            // returned. pageIndex "0" gives a negative offset, and non-numeric
                            // text throws FormatException.
                            SQLiteParameter offsetParameter = new SQLiteParameter((string)ResolveStringId(1146), (object)((ParseInt(pageIndex) - 1) * ParseInt(pageSize)));
                            SQLiteParameter sizeParameter = new SQLiteParameter((string)ResolveStringId(1170), (object)ToInt32Value(pageSize));
                            AddParameter(GetParameters(command), startParameter);
                            AddParameter(GetParameters(command), endParameter);
                            AddParameter(GetParameters(command), offsetParameter);
                            AddParameter(GetParameters(command), sizeParameter);
                            // A non-empty category picks one of four combinations of two leading
                            // fragments and two trailing fragments. A value that matches none of
                            // the four resolved strings adds no condition, so all categories are
                            // returned.
                            if (GetStringLength(category) != 0)
                            {
                                // Each branch appends identical fragments to sql and countWhere.
                                // Changing one side without the other makes totalCount disagree
                                // with the rows listed.
                                if (StringEquals(category, ResolveStringId(578)))
                                {
                                    AppendText(sql, ResolveStringId(29504));
                                    AppendText(sql, ResolveStringId(29534));
                                    AppendText(countWhere, ResolveStringId(29504));
                                    AppendText(countWhere, ResolveStringId(29534));
                                }
                                else if (StringEquals(category, ResolveStringId(3378)))
                                {
                                    AppendText(sql, ResolveStringId(29504));
                                    AppendText(sql, ResolveStringId(29570));
                                    AppendText(countWhere, ResolveStringId(29504));
                                    AppendText(countWhere, ResolveStringId(29570));
                                }
                                else if (StringEquals(category, ResolveStringId(3384)))
                                {
                                    AppendText(sql, ResolveStringId(29604));
                                    AppendText(sql, ResolveStringId(29534));
                                    AppendText(countWhere, ResolveStringId(29604));
                                    AppendText(countWhere, ResolveStringId(29534));
                                }
                                else if (StringEquals(category, ResolveStringId(14160)))
                                {
                                    AppendText(sql, ResolveStringId(29604));
                                    AppendText(sql, ResolveStringId(29570));
                                    AppendText(countWhere, ResolveStringId(29604));
                                    AppendText(countWhere, ResolveStringId(29570));
                                }
                            }
                            // The keyword condition is appended as three fragments. Its parameter
                            // value is the keyword wrapped on both sides by the same resolved
                            // fragment.
                            if (GetStringLength(keyword) != 0)
                            {
                                AppendText(sql, ResolveStringId(29634));
                                AppendText(sql, ResolveStringId(29712));
                                AppendText(sql, ResolveStringId(29788));
                                AppendText(countWhere, ResolveStringId(29634));
                                AppendText(countWhere, ResolveStringId(29712));
                                AppendText(countWhere, ResolveStringId(29788));
                                SQLiteParameter keywordParameter = new SQLiteParameter((string)ResolveStringId(29870), ConcatThreeStrings(ResolveStringId(25880), keyword, ResolveStringId(25880)));
                                AddParameter(GetParameters(command), keywordParameter);
                            }
                            // Same pattern as the keyword: the filter is wrapped on both sides by
                            // the same resolved fragment before it is bound.
                            if (GetStringLength(filter) > 0)
                            {
                                AppendText(sql, ResolveStringId(29916));
                                AppendText(countWhere, ResolveStringId(29916));
                                SQLiteParameter filterParameter = new SQLiteParameter((string)ResolveStringId(29984), ConcatThreeStrings(ResolveStringId(25880), filter, ResolveStringId(25880)));
                                AddParameter(GetParameters(command), filterParameter);
                            }
                            // This closing fragment is appended after every optional condition, so
                            // whatever it adds must come last in the statement.
                            AppendText(sql, ResolveStringId(30016));
                            SetCommandText(command, sql.ToString());
                            SQLiteDataReader reader = (SQLiteDataReader)RunReader(command);
                            using (reader)
                            {
                                // Every column is read by name and turned to text. A DBNull column
                                // becomes an empty string, and a column absent from the result set
                                // throws IndexOutOfRangeException.
                                while (ReadNext(reader))
                                {
                                    JObject item = new JObject();
                                    AddJsonProperty(item, ResolveStringId(1204), ToJToken(GetReaderValue(reader, ResolveStringId(1204)).ToString()));
                                    AddJsonProperty(item, ResolveStringId(4954), ToJToken(GetReaderValue(reader, ResolveStringId(4954)).ToString()));
                                    AddJsonProperty(item, ResolveStringId(9798), ToJToken(GetReaderValue(reader, ResolveStringId(9798)).ToString()));
                                    AddJsonProperty(item, ResolveStringId(3248), ToJToken(GetReaderValue(reader, ResolveStringId(3248)).ToString()));
                                    AddJsonProperty(item, ResolveStringId(30134), ToJToken(GetReaderValue(reader, ResolveStringId(30134)).ToString()));
                                    AddJsonProperty(item, ResolveStringId(30148), ToJToken(GetReaderValue(reader, ResolveStringId(30148)).ToString()));
                                    AddJsonProperty(item, ResolveStringId(30166), ToJToken(GetReaderValue(reader, ResolveStringId(30166)).ToString()));
                                    // The history column is treated as empty when its text has at
                                    // most 2 characters, which covers DBNull (""), "[]" and
                                    // similar short texts. That keeps the else branch from
                                    // indexing element Count-1 = -1 of an empty array. In that
                                    // case the item gets an empty value and the first of the two
                                    // flag values.
                                    if (GetStringLength(GetReaderValue(reader, ResolveStringId(30182)).ToString()) <= 2)
                                    {
                                        AddJsonProperty(item, ResolveStringId(30182), ToJToken(""));
                                        AddJsonProperty(item, ResolveStringId(30200), ToJToken(ResolveStringId(578)));
                                    }
                                    else
                                    {
                                        // For longer text the column is parsed as a JSON array,
                                        // and only its last element is used. For example, with
                                        // three entries, GetArrayItem(history, 2) supplies the
                                        // property copied into the item, and the item gets the
                                        // second flag value.
                                        JArray history = (JArray)ParseJArray(GetReaderValue(reader, ResolveStringId(30182)).ToString());
                                        JObject lastEntry = (JObject)ParseJObject(GetArrayItem(history, GetCount(history) - 1).ToString());
                                        AddJsonProperty(item, ResolveStringId(30182), ToJToken(GetJsonProperty(lastEntry, ResolveStringId(1452)).ToString()));
                                        AddJsonProperty(item, ResolveStringId(30200), ToJToken(ResolveStringId(3378)));
                                    }
                                    AddArrayItem(list, item);
                                }
                                CloseReader(reader);
                            }
                            // The count statement is a fixed prefix followed by the collected
                            // WHERE text, without the paging fragments. The command object is
                            // reused, so the parameters added for the page query are still in its
                            // collection when the new ones are added.
                            SetCommandText(command, ConcatStrings(ResolveStringId(30224), countWhere.ToString()));
                            SQLiteParameter countStart = new SQLiteParameter((string)ResolveStringId(22854), (object)ToDateTimeValue(startTime));
                            SQLiteParameter countEnd = new SQLiteParameter((string)ResolveStringId(24850), (object)ToDateTimeValue(endTime));
                            // The keyword and filter parameters are bound here whether or not
                            // their conditions were appended to countWhere.
                            SQLiteParameter countKeyword = new SQLiteParameter((string)ResolveStringId(29870), ConcatThreeStrings(ResolveStringId(25880), keyword, ResolveStringId(25880)));
                            SQLiteParameter countFilter = new SQLiteParameter((string)ResolveStringId(29984), ConcatThreeStrings(ResolveStringId(25880), filter, ResolveStringId(25880)));
                            AddParameter(GetParameters(command), countStart);
                            AddParameter(GetParameters(command), countEnd);
                            AddParameter(GetParameters(command), countKeyword);
                            AddParameter(GetParameters(command), countFilter);
                            SQLiteDataReader countReader = (SQLiteDataReader)RunReader(command);
                            using (countReader)
                            {
                                // When the count query returns several rows, the value read from
                                // the last row is kept.
                                while (ReadNext(countReader))
                                {
                                    totalCount = ParseInt(GetReaderValue(countReader, ResolveStringId(27464)).ToString());
                                }
                                CloseReader(countReader);
                            }
                            // Rounds the page count up: 45 records at pageSize 20 give 45/20 = 2
                            // plus 1 for the remainder 5, which is 3 pages. A pageSize of 0 throws
                            // DivideByZeroException here, after the list is filled. The catch then
                            // leaves success false and skips the commit, but the filled list is
                            // still returned.
                            pageCount = totalCount / ParseInt(pageSize);
                            if (totalCount % ParseInt(pageSize) > 0)
                            {
                                pageCount++;
                            }
                            CommitTransaction(transaction);
                            success = true;
                        }
                    }
                    CloseConnection(connection);
                }
            }
            catch (Exception ex)
            {
                // Exceptions are only logged; message stays empty, so callers learn of a failure
                // only through the false success flag.
                LogException(ResolveStringId(30402), ex);
            }
            // The result is built the same way on success and failure, so callers always receive
            // all five properties.
            AddJsonProperty(result, ResolveStringId(3172), BoolToJToken(success));
            AddJsonProperty(result, ResolveStringId(3190), ToJToken(message));
            AddJsonProperty(result, ResolveStringId(3204), list);
            AddJsonProperty(result, ResolveStringId(26158), IntToJToken(totalCount));
            AddJsonProperty(result, ResolveStringId(30426), IntToJToken(pageCount));
            return result.ToString();
        }
        /// <summary>
        /// Reads the site's last-update value, then asks the remote service for each
        /// comma-separated key in the request body and stores the records returned. The call
        /// reports success only when no save failed.
        /// </summary>
        public static string PostRequestJson(object e)
        {
            bool success = false;
            string message = "";
            JObject result = new JObject();
            // lastUpdate stays 0 when the stored value is empty or cannot be read, so the service
            // is then asked with 0 as the starting value.
            long lastUpdate = 0L;
            bool allSaved = true;
            try
            {
                //根据安装站点信息计算出其更新日期数据文件名。
                string updateFile = (string)GetFastDataPath(ConcatStrings(SystemPara.Siteid, ResolveStringId(584)), ResolveStringId(2232));
                //根据安装站点读取其更新日期数据
                string updateValue = (string)GetLocalDataString(ResolveStringId(18304), updateFile);
                // QueryLocalValue returns "" on any failure, so a read error and an empty table
                // both lead to 0 here. Non-numeric text makes long.Parse throw, and the catch
                // below records its message.
                lastUpdate = StringEquals(updateValue, "") ? 0L : ParseLong(updateValue);
            }
            catch (Exception ex)
            {
                message = (string)GetExceptionMessage(ex);
                LogMessage(ConcatStrings(ResolveStringId(30448), GetExceptionMessage(ex)));
            }

            try
            {
                // The raw request goes through ReadRequestBody, and its result must be a string
                // for this cast to succeed.
                string body = (string)ReadRequestBody(e);
                if (GetStringLength(body) <= 0)
                {
                    message = (string)ResolveStringId(30946);
                }
                else
                {
                    // The last character of the body is dropped before splitting on commas:
                    // "a,b,c," becomes "a,b,c", which gives three keys. A one-character body
                    // becomes "" and yields one empty key, which is still sent.
                    string[] keys = (string[])SplitByChars(SubstringOf(body, 0, GetStringLength(body) - 1), new char[] { ',' });
                    for (int index = 0; index < keys.Length; index++)
                    {
                        JObject requestData = new JObject();
                        // Each request carries the key with a resolved fragment removed, the
                        // last-update value and the fixed number 200.
                        AddJsonProperty(requestData, ResolveStringId(30500), ToJToken(ReplaceText(keys[index], ResolveStringId(10408), "")));
                        AddJsonProperty(requestData, ResolveStringId(30522), LongToJToken(lastUpdate));
                        AddJsonProperty(requestData, ResolveStringId(30536), IntToJToken(200));
                        string area = (string)ResolveStringId(30550);
                        int version = 5;
                        // The URL is formed from the resolved format with area, version 5 and site
                        // id. The encoding key is "5" followed by a resolved fragment and the site
                        // id, so both ends must use the same version and site.
                        string url = (string)FormatText(ResolveStringId(30616), area, version, SystemPara.Siteid);
                        string key = (string)ConcatObjects(version, ResolveStringId(30740), SystemPara.Siteid);
                        string responseText = (string)SendHttpPost(url, TorvoNo.EnString((string)ToJsonString(requestData, Formatting.None, new JsonConverter[0]), key, false), 30000);
                        JObject response = (JObject)ParseJObject(responseText);
                        // A reply whose status text differs from the expected resolved value is
                        // logged and skipped. It changes neither success nor allSaved.
                        if (!StringEquals(GetJsonProperty(response, ResolveStringId(30760)).ToString(), ResolveStringId(578)))
                        {
                            LogMessage(ConcatStrings(ResolveStringId(30886), GetJsonProperty(response, ResolveStringId(30760)).ToString()));
                        }
                        else
                        {
                            // success holds only the latest save result. allSaved remembers
                            // whether any key's save failed, and each failure also adds that key
                            // to message.
                            success = SaveRecords(GetJsonProperty(response, ResolveStringId(30784)).ToString());
                            if (!success)
                            {
                                allSaved = false;
                                message = (string)ConcatFourStrings(message, ResolveStringId(30796), ReplaceText(keys[index], ResolveStringId(10408), ""), ResolveStringId(1824));
                                LogMessage(ConcatStrings(ResolveStringId(30820), ReplaceText(keys[index], ResolveStringId(10408), "")));
                            }
                        }
                    }

                    // allSaved starts true, so the result is true whenever no save failed. That
                    // includes the case where every reply was skipped for its status, and the case
                    // where no key was processed at all.
                    if (allSaved)
                    {
                        success = true;
                    }
                }

                // This flag is cleared after the loop completes or after an empty body, but not
                // when an exception escapes the loop.
                SystemPara.BisIfShowHongDian = false;
            }
            catch (Exception ex)
            {
                LogMessage(ConcatStrings(ResolveStringId(30966), GetExceptionMessage(ex)));
            }

            AddJsonProperty(result, ResolveStringId(3172), BoolToJToken(success));
            AddJsonProperty(result, ResolveStringId(3190), ToJToken(message));
            return result.ToString();
        }
        /// <summary>
        /// Sends one record built from the request fields to the remote service. When the reply
        /// status matches the expected value, it also posts the usage fields from the request
        /// through PostRequest.
        /// </summary>
        public static string PostAndParseResponse(object e)
        {
            JObject response = new JObject();
            JObject result = new JObject();
            bool success = false;
            try
            {
                JObject requestData = new JObject();
                JObject request = (JObject)ParseJObject(e);
                string siteId = SystemPara.Siteid;
                AddJsonProperty(requestData, ResolveStringId(1204), ToJToken(GetJsonProperty(request, ResolveStringId(1204)).ToString()));
                AddJsonProperty(requestData, ResolveStringId(30166), ToJToken(GetJsonProperty(request, ResolveStringId(30166)).ToString()));
                // Unlike the other fields, this one is a fixed resolved value rather than a value
                // taken from the request.
                AddJsonProperty(requestData, ResolveStringId(31024), ToJToken(ResolveStringId(25050)));
                // The request's property resolved from id 1452 is sent under the history field
                // name used by the queries.
                AddJsonProperty(requestData, ResolveStringId(30182), ToJToken(GetJsonProperty(request, ResolveStringId(1452)).ToString()));
                AddJsonProperty(requestData, ResolveStringId(30500), ToJToken(GetJsonProperty(request, ResolveStringId(30500)).ToString()));
                string area = (string)ResolveStringId(30550);
                int version = 5;
                string url = (string)FormatText(ResolveStringId(31060), area, version, siteId);
                string key = (string)ConcatObjects(version, ResolveStringId(30740), siteId);
                string responseText = (string)SendHttpPost(url, TorvoNo.EnString((string)ToJsonString(requestData, Formatting.None, new JsonConverter[0]), key, false), 30000);
                // An empty reply is turned into an exception, so the catch below logs it and
                // success stays false.
                if (GetStringLength(responseText) == 0)
                {
                    throw new Exception((string)ResolveStringId(31186));
                }
                response = (JObject)ParseJObject(responseText);
                if (StringEquals(GetJsonProperty(response, ResolveStringId(30760)).ToString(), ResolveStringId(578)))
                {
                    // The follow-up post has its own try, so its failure is logged but does not
                    // undo success = true.
                    try
                    {
                        JObject usage = new JObject();
                        AddJsonProperty(usage, ResolveStringId(10356), ToJToken(GetJsonProperty(request, ResolveStringId(10356)).ToString()));
                        AddJsonProperty(usage, ResolveStringId(10384), ToJToken(GetJsonProperty(request, ResolveStringId(10384)).ToString()));
                        // PostRequest forwards to PostRequestJson, which reads its own update
                        // value and processes the usage JSON text as its request body.
                        PostRequest(usage.ToString());
                    }
                    catch (Exception usageError)
                    {
                        LogException(ResolveStringId(31218), usageError);
                    }
                    success = true;
                }
            }
            catch (Exception ex)
            {
                LogMessage(ConcatStrings(ResolveStringId(31248), GetExceptionMessage(ex)));
            }
            AddJsonProperty(result, ResolveStringId(3172), BoolToJToken(success));
            // Convert.ToString(object) returns "" for null, so when no reply was parsed the
            // message becomes empty instead of throwing.
            AddJsonProperty(result, ResolveStringId(3190), ToJToken(Convert.ToString(GetJsonProperty(response, ResolveStringId(30760)))));
            return result.ToString();
        }
        /// <summary>
        /// Runs the given SQL through SQLiteDataHelper against the database at dbPath and returns
        /// the query result as text. The lock is always released in finally. Any exception,
        /// including a null result whose ToString throws, is logged, and "" is returned.
        /// </summary>
        private static string QueryLocalValue(object sql, object dbPath)
        {
            EnterLock();
            try
            {
                SQLiteDataHelper helper = (SQLiteDataHelper)GetSqlServerHelper(ConcatStrings(ResolveStringId(612), dbPath));
                string value = QueryData(helper, sql, ResolveStringId(31304)).ToString();
                return value;
            }
            catch (Exception ex)
            {
                LogException(ResolveStringId(2074), ex);
                return "";
            }
            finally
            {
                ExitLock();
            }
        }
        /// <summary>
        /// Parses the JSON array of records and writes all of them in one Insert call, keyed by the
        /// column resolved from id 1204. An empty array returns true without touching the database.
        /// </summary>
        public static bool SaveRecordsToDatabase(object e)
        {
            // success starts true. Only an insert count of 0 makes it false; an exception is
            // logged and leaves it true.
            bool success = true;
            try
            {
                JArray records = (JArray)ParseJArray(e);
                if (GetCount(records) != 0)
                {
                    // Uses the same per-site file as the last-update read in PostRequestJson, so
                    // saved records share that database.
                    string dbPath = (string)GetFastDataPath(ConcatStrings(SystemPara.Siteid, ResolveStringId(584)), ResolveStringId(2232));
                    SQLiteDataHelper helper = (SQLiteDataHelper)GetSqlServerHelper(ConcatStrings(ResolveStringId(612), dbPath));
                    EnterLock();
                    StringBuilder values = new StringBuilder();
                    StringBuilder keys = new StringBuilder();
                    AppendText(keys, ResolveStringId(2270));
                    for (int index = 0; index < GetCount(records); index++)
                    {
                        JObject record = (JObject)ParseJObject(GetArrayItem(records, index).ToString());
                        // Every property value is turned into text with each single quote doubled,
                        // so a value cannot end the SQL string literal it is placed in. The
                        // property list is copied first because the values are replaced during the
                        // iteration.
                        foreach (JProperty property in new List<JProperty>(record.Properties()))
                        {
                            property.Value = property.Value.ToString().Replace("'", "''");
                        }
                        // Each record becomes one value group of 53 parts: an opening fragment, 26
                        // field values separated by 25 copies of one separator fragment, and a
                        // closing fragment. The order of field ids here must match the column
                        // order the insert expects.
                        string[] parts = new string[53];
                        parts[0] = (string)ResolveStringId(31328);
                        parts[1] = GetJsonProperty(record, ResolveStringId(1204)).ToString();
                        parts[2] = (string)ResolveStringId(2170);
                        parts[3] = GetJsonProperty(record, ResolveStringId(31336)).ToString();
                        parts[4] = (string)ResolveStringId(2170);
                        parts[5] = GetJsonProperty(record, ResolveStringId(31358)).ToString();
                        parts[6] = (string)ResolveStringId(2170);
                        parts[7] = GetJsonProperty(record, ResolveStringId(31372)).ToString();
                        parts[8] = (string)ResolveStringId(2170);
                        parts[9] = GetJsonProperty(record, ResolveStringId(10020)).ToString();
                        parts[10] = (string)ResolveStringId(2170);
                        parts[11] = GetJsonProperty(record, ResolveStringId(9798)).ToString();
                        parts[12] = (string)ResolveStringId(2170);
                        parts[13] = GetJsonProperty(record, ResolveStringId(30134)).ToString();
                        parts[14] = (string)ResolveStringId(2170);
                        parts[15] = GetJsonProperty(record, ResolveStringId(31386)).ToString();
                        parts[16] = (string)ResolveStringId(2170);
                        parts[17] = GetJsonProperty(record, ResolveStringId(1394)).ToString();
                        parts[18] = (string)ResolveStringId(2170);
                        parts[19] = GetJsonProperty(record, ResolveStringId(31402)).ToString();
                        parts[20] = (string)ResolveStringId(2170);
                        parts[21] = GetJsonProperty(record, ResolveStringId(4954)).ToString();
                        parts[22] = (string)ResolveStringId(2170);
                        parts[23] = GetJsonProperty(record, ResolveStringId(3248)).ToString();
                        parts[24] = (string)ResolveStringId(2170);
                        parts[25] = GetJsonProperty(record, ResolveStringId(31416)).ToString();
                        parts[26] = (string)ResolveStringId(2170);
                        parts[27] = GetJsonProperty(record, ResolveStringId(31432)).ToString();
                        parts[28] = (string)ResolveStringId(2170);
                        parts[29] = GetJsonProperty(record, ResolveStringId(27310)).ToString();
                        parts[30] = (string)ResolveStringId(2170);
                        parts[31] = GetJsonProperty(record, ResolveStringId(27588)).ToString();
                        parts[32] = (string)ResolveStringId(2170);
                        parts[33] = GetJsonProperty(record, ResolveStringId(30148)).ToString();
                        parts[34] = (string)ResolveStringId(2170);
                        parts[35] = GetJsonProperty(record, ResolveStringId(30166)).ToString();
                        parts[36] = (string)ResolveStringId(2170);
                        parts[37] = GetJsonProperty(record, ResolveStringId(31454)).ToString();
                        parts[38] = (string)ResolveStringId(2170);
                        parts[39] = GetJsonProperty(record, ResolveStringId(31024)).ToString();
                        parts[40] = (string)ResolveStringId(2170);
                        parts[41] = GetJsonProperty(record, ResolveStringId(30522)).ToString();
                        parts[42] = (string)ResolveStringId(2170);
                        parts[43] = GetJsonProperty(record, ResolveStringId(30182)).ToString();
                        parts[44] = (string)ResolveStringId(2170);
                        parts[45] = GetJsonProperty(record, ResolveStringId(31490)).ToString();
                        parts[46] = (string)ResolveStringId(2170);
                        parts[47] = GetJsonProperty(record, ResolveStringId(31498)).ToString();
                        parts[48] = (string)ResolveStringId(2170);
                        parts[49] = GetJsonProperty(record, ResolveStringId(31506)).ToString();
                        parts[50] = (string)ResolveStringId(2170);
                        parts[51] = GetJsonProperty(record, ResolveStringId(31514)).ToString();
                        parts[52] = (string)ResolveStringId(2186);
                        AppendText(values, ConcatStringArray(parts));
                        // The key list starts with a fixed fragment and gets each record's key
                        // wrapped by two fragments. The quote-doubling above has already been
                        // applied to that key.
                        AppendText(keys, ConcatThreeStrings(ResolveStringId(2180), GetJsonProperty(record, ResolveStringId(1204)).ToString(), ResolveStringId(2276)));
                    }
                    // Trailing commas are trimmed from both the value groups and the key list
                    // before a closing fragment is added to the keys, so the last group or key
                    // leaves no comma behind.
                    int inserted = InsertRecord(helper, ResolveStringId(18304), TrimEndChars(values.ToString(), new char[] { ',' }), ConcatStrings(TrimEndChars(keys.ToString(), new char[] { ',' }), ResolveStringId(164)), ResolveStringId(1204));
                    if (inserted == 0)
                    {
                        success = false;
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage(ConcatStrings(ResolveStringId(31522), GetExceptionMessage(ex)));
            }
            return success;
        }
        /// <summary>
        /// Posts each record in the request's array property to the remote service one at a time,
        /// then posts the usage fields from the request through PostRequest.
        /// </summary>
        public static string UploadRecordList(object e)
        {
            bool success = false;
            string message = "";
            JObject result = new JObject();
            try
            {
                string siteId = SystemPara.Siteid;
                JObject request = (JObject)ParseJObject(e);
                // The array property is read as text and parsed again, so a missing property
                // throws, and success stays false.
                JArray records = (JArray)ParseJArray(GetJsonProperty(request, ResolveStringId(31566)).ToString());
                for (int index = 0; index < GetCount(records); index++)
                {
                    JObject record = (JObject)ParseJObject(GetArrayItem(records, index).ToString());
                    string area = (string)ResolveStringId(30550);
                    int version = 5;
                    string url = (string)FormatText(ResolveStringId(31060), area, version, siteId);
                    string key = (string)ConcatObjects(version, ResolveStringId(30740), siteId);
                    string responseText = (string)SendHttpPost(url, TorvoNo.EnString((string)ToJsonString(record, Formatting.None, new JsonConverter[0]), key, false), 30000);
                    // An empty reply throws and ends the loop. Later records are not sent, the
                    // usage post is skipped, and success stays false.
                    if (GetStringLength(responseText) == 0)
                    {
                        throw new Exception((string)ResolveStringId(31186));
                    }
                    JObject response = (JObject)ParseJObject(responseText);
                    // A reply with a different status only logs the record's key; the loop goes on
                    // with the next record.
                    if (!StringEquals(GetJsonProperty(response, ResolveStringId(30760)).ToString(), ResolveStringId(578)))
                    {
                        LogMessage(ConcatStrings(ResolveStringId(31602), GetJsonProperty(record, ResolveStringId(1204)).ToString()));
                    }
                }

                try
                {
                    JObject usage = new JObject();
                    AddJsonProperty(usage, ResolveStringId(10356), ToJToken(GetJsonProperty(request, ResolveStringId(10356)).ToString()));
                    AddJsonProperty(usage, ResolveStringId(10384), ToJToken(GetJsonProperty(request, ResolveStringId(10384)).ToString()));
                    PostRequest(usage.ToString());
                }
                catch (Exception usageError)
                {
                    LogException(ResolveStringId(31218), usageError);
                }

                // Reached when every record got a non-empty reply, whatever their statuses were.
                success = true;
            }
            catch (Exception ex)
            {
                LogMessage(ConcatStrings(ResolveStringId(31634), GetExceptionMessage(ex)));
            }

            AddJsonProperty(result, ResolveStringId(3172), BoolToJToken(success));
            AddJsonProperty(result, ResolveStringId(3190), ToJToken(message));
            return result.ToString();
        }
        /// <summary>
        /// Returns the stored first-join page state from SystemPara without reading the request;
        /// message is always empty.
        /// </summary>
        public static string GetFirstJoinMessageState(object e)
        {
            bool success = false;
            string message = "";
            JObject result = new JObject();
            string pageState = "";
            try
            {
                pageState = SystemPara.IfFristJoinMessagePage;
                success = true;
            }
            catch (Exception ex)
            {
                LogMessage(ConcatStrings(ResolveStringId(31698), GetExceptionMessage(ex)));
            }

            AddJsonProperty(result, ResolveStringId(3172), BoolToJToken(success));
            AddJsonProperty(result, ResolveStringId(3190), ToJToken(message));
            AddJsonProperty(result, ResolveStringId(31766), ToJToken(pageState));
            return result.ToString();
        }
        /// <summary>
        /// Stores the page state from the request in SystemPara, clears the leave-message
        /// indicator, and sends a fixed resolved notice through MessageSender. A missing property
        /// throws before any of these changes.
        /// </summary>
        public static string UpdateFirstJoinMessage(object e)
        {
            bool success = false;
            string message = "";
            JObject result = new JObject();
            try
            {
                JObject request = (JObject)ParseJObject(e);
                SystemPara.IfFristJoinMessagePage = GetJsonProperty(request, ResolveStringId(31766)).ToString();
                SystemPara.BisLeaveMessageShowHongDian = false;
                ShowMessage(ResolveStringId(31788));
                success = true;
            }
            catch (Exception ex)
            {
                LogMessage(ConcatStrings(ResolveStringId(31830), GetExceptionMessage(ex)));
            }
            AddJsonProperty(result, ResolveStringId(3172), BoolToJToken(success));
            AddJsonProperty(result, ResolveStringId(3190), ToJToken(message));
            return result.ToString();
        }
        /// <summary>
        /// Looks up one record by key and returns its history column parsed as a JSON array. The
        /// list stays empty when no row matches or the column text is empty.
        /// </summary>
        public static string QueryRecordByKey(object e)
        {
            JArray list = new JArray();
            JObject result = new JObject();
            string message = "";
            bool success = false;
            try
            {
                EnterLock();
                JObject request = (JObject)ParseJObject(e);
                string recordKey = GetJsonProperty(request, ResolveStringId(1204)).ToString();
                string dbPath = (string)GetFastDataPath(ConcatStrings(SystemPara.Siteid, ResolveStringId(584)), PublicClass.clientsDbFileName);
                SQLiteConnection connection = new SQLiteConnection((string)ConcatStrings(ResolveStringId(612), dbPath));
                using (connection)
                {
                    OpenConnection(connection);
                    SQLiteTransaction transaction = (SQLiteTransaction)BeginSqliteTransaction(connection);
                    using (transaction)
                    {
                        SQLiteCommand command = new SQLiteCommand(connection);
                        using (command)
                        {
                            StringBuilder sql = new StringBuilder();
                            AppendText(sql, ResolveStringId(31896));
                            SetCommandText(command, sql.ToString());
                            SQLiteParameter keyParameter = new SQLiteParameter((string)ResolveStringId(31982), (object)recordKey);
                            AddParameter(GetParameters(command), keyParameter);
                            SQLiteDataReader reader = (SQLiteDataReader)RunReader(command);
                            using (reader)
                            {
                                while (ReadNext(reader))
                                {
                                    // DBNull reads as "", so a null history keeps the empty list.
                                    // When several rows match, the last non-empty one wins.
                                    if (GetStringLength(GetReaderValue(reader, ResolveStringId(30182)).ToString()) != 0)
                                    {
                                        list = (JArray)ParseJArray(GetReaderValue(reader, ResolveStringId(30182)).ToString());
                                    }
                                }
                                CloseReader(reader);
                                success = true;
                            }
                        }
                    }
                    // The transaction is never committed here, which is harmless because this
                    // method only reads.
                    CloseConnection(connection);
                }
            }
            catch (Exception ex)
            {
                LogException(ResolveStringId(30402), ex);
            }
            AddJsonProperty(result, ResolveStringId(3172), BoolToJToken(success));
            AddJsonProperty(result, ResolveStringId(3190), ToJToken(message));
            AddJsonProperty(result, ResolveStringId(3204), list);
            return result.ToString();
        }
        internal static void EnterLock()
        {
            TalleRel.Common.LockHistoryClass.LockFlagEnter();
        }
        internal static object ParseJObject(object text)
        {
            return Newtonsoft.Json.Linq.JObject.Parse((string)text);
        }
        /// <summary>
        /// Every SQL fragment, JSON property name and message in this class comes from this lookup,
        /// so a given id must resolve to the same text wherever it is used.
        /// </summary>
        internal static object ResolveStringId(int id)
        {
            return App.Hashing.CryptoHelper.DecryptString(id);
        }
        internal static object GetJsonProperty(object json, object name)
        {
            return ((Newtonsoft.Json.Linq.JObject)json)[(string)name];
        }
        internal static object ConcatStrings(object first, object second)
        {
            return string.Concat((string)first, (string)second);
        }
        internal static object GetFastDataPath(object folder, object fileName)
        {
            return PublicClass.GetTordeLioDataPath((string)folder, (string)fileName);
        }
        internal static void OpenConnection(object connection)
        {
            ((System.Data.Common.DbConnection)connection).Open();
        }
        internal static object BeginSqliteTransaction(object connection)
        {
            return ((SQLiteConnection)connection).BeginTransaction();
        }
        internal static object AppendText(object builder, object text)
        {
            return ((StringBuilder)builder).Append((string)text);
        }
        /// <summary>
        /// Convert.ToDateTime throws FormatException for empty or unparseable text, and the calling
        /// method's catch handles it.
        /// </summary>
        internal static DateTime ToDateTimeValue(object value)
        {
            return Convert.ToDateTime((string)value);
        }
        /// <summary>
        /// int.Parse throws on empty or non-numeric text, while ToInt32Value below returns 0 for
        /// null; both are applied to pageSize.
        /// </summary>
        internal static int ParseInt(object value)
        {
            return int.Parse((string)value);
        }
        internal static int ToInt32Value(object value)
        {
            return Convert.ToInt32((string)value);
        }
        internal static object GetParameters(object command)
        {
            return ((SQLiteCommand)command).Parameters;
        }
        internal static int AddParameter(object parameters, object parameter)
        {
            return ((System.Data.SQLite.SQLiteParameterCollection)parameters).Add((SQLiteParameter)parameter);
        }
        internal static int GetStringLength(object text)
        {
            return ((string)text).Length;
        }
        /// <summary>
        /// Ordinal, case-sensitive comparison, so category and status strings must match the
        /// resolved text exactly.
        /// </summary>
        internal static bool StringEquals(object first, object second)
        {
            return (string)first == (string)second;
        }
        internal static object ConcatThreeStrings(object first, object second, object third)
        {
            return string.Concat((string)first, (string)second, (string)third);
        }
        internal static void SetCommandText(object command, object text)
        {
            ((System.Data.Common.DbCommand)command).CommandText = (string)text;
        }
        internal static object RunReader(object command)
        {
            return ((SQLiteCommand)command).ExecuteReader();
        }
        /// <summary>
        /// A name not present in the result set throws IndexOutOfRangeException, and a NULL column
        /// comes back as DBNull, whose ToString is "".
        /// </summary>
        internal static object GetReaderValue(object reader, object column)
        {
            return ((System.Data.Common.DbDataReader)reader)[(string)column];
        }
        internal static object ToJToken(object value)
        {
            return (JToken)(string)value;
        }
        /// <summary>
        /// JObject.Add throws when the name already exists, so each property must be added only
        /// once per object.
        /// </summary>
        internal static void AddJsonProperty(object json, object name, object value)
        {
            ((JObject)json).Add((string)name, (JToken)value);
        }
        internal static object ParseJArray(object text)
        {
            return JArray.Parse((string)text);
        }
        /// <summary>
        /// Counts items for a JArray and properties for a JObject.
        /// </summary>
        internal static int GetCount(object container)
        {
            return ((Newtonsoft.Json.Linq.JContainer)container).Count;
        }
        internal static object GetArrayItem(object array, int index)
        {
            return ((JArray)array)[index];
        }
        internal static void AddArrayItem(object array, object item)
        {
            ((JArray)array).Add((JToken)item);
        }
        internal static bool ReadNext(object reader)
        {
            return ((System.Data.Common.DbDataReader)reader).Read();
        }
        internal static void CloseReader(object reader)
        {
            ((System.Data.Common.DbDataReader)reader).Close();
        }
        internal static void CommitTransaction(object transaction)
        {
            ((System.Data.Common.DbTransaction)transaction).Commit();
        }
        internal static void CloseConnection(object connection)
        {
            ((System.Data.Common.DbConnection)connection).Close();
        }
        internal static void LogException(object text, object exception)
        {
            TalleRel.Common.MyDebug.debug((string)text, (Exception)exception);
        }
        internal static object BoolToJToken(bool value)
        {
            return (JToken)value;
        }
        internal static object IntToJToken(int value)
        {
            return (JToken)value;
        }
        internal static object GetLocalDataString(object sql, object dbPath)
        {
            return QueryLocalValue(sql, dbPath);
        }
        internal static long ParseLong(object value)
        {
            return long.Parse((string)value);
        }
        internal static object GetExceptionMessage(object exception)
        {
            return ((Exception)exception).Message;
        }
        internal static void LogMessage(object text)
        {
            TalleRel.Common.MyDebug.debug((string)text);
        }
        /// <summary>
        /// Returns whatever MonthSpanCalculator.BuildMonthSpan produces for the value;
        /// PostRequestJson casts it to string.
        /// </summary>
        internal static object ReadRequestBody(object value)
        {
            return DateSpans.MonthSpanCalculator.BuildMonthSpan(value);
        }
        internal static object SubstringOf(object text, int start, int length)
        {
            return ((string)text).Substring(start, length);
        }
        internal static object SplitByChars(object text, object separators)
        {
            return ((string)text).Split((char[])separators);
        }
        internal static object ReplaceText(object text, object oldValue, object newValue)
        {
            return ((string)text).Replace((string)oldValue, (string)newValue);
        }
        internal static object LongToJToken(long value)
        {
            return (JToken)value;
        }
        internal static object FormatText(object format, object first, object second, object third)
        {
            return string.Format((string)format, first, second, third);
        }
        /// <summary>
        /// Uses the object overload, so the int version is written as its decimal text, for example
        /// 5 becomes "5".
        /// </summary>
        internal static object ConcatObjects(object first, object second, object third)
        {
            return string.Concat(first, second, third);
        }
        internal static object ToJsonString(object token, Newtonsoft.Json.Formatting formatting, object converters)
        {
            return ((Newtonsoft.Json.Linq.JToken)token).ToString(formatting, (Newtonsoft.Json.JsonConverter[])converters);
        }
        internal static object SendHttpPost(object url, object content, int TimeLeng)
        {
            return TalleRel.Common.HttpUtil.SendHttpPost((string)url, (string)content, TimeLeng);
        }
        /// <summary>
        /// Save path used by PostRequestJson for the data field of each reply.
        /// </summary>
        internal static bool SaveRecords(object records)
        {
            return SaveRecordsToDatabase(records);
        }
        internal static object ConcatFourStrings(object first, object second, object third, object fourth)
        {
            return string.Concat((string)first, (string)second, (string)third, (string)fourth);
        }
        /// <summary>
        /// Re-enters PostRequestJson with the given text as its request.
        /// </summary>
        internal static object PostRequest(object value)
        {
            return PostRequestJson(value);
        }
        internal static object GetSqlServerHelper(object connectionText)
        {
            return TalleRel.Common.SQLiteDataHelper.GetSqlServer((string)connectionText);
        }
        internal static object QueryData(object helper, object sql, object mode)
        {
            return ((TalleRel.Common.SQLiteDataHelper)helper).GetQuery((string)sql, (string)mode);
        }
        internal static void ExitLock()
        {
            TalleRel.Common.LockHistoryClass.LockFlagExit();
        }
        internal static object ConcatStringArray(object parts)
        {
            return string.Concat((string[])parts);
        }
        internal static object TrimEndChars(object text, object trimChars)
        {
            return ((string)text).TrimEnd((char[])trimChars);
        }
        /// <summary>
        /// Forwards the table, value groups, key list and key column to SQLiteDataHelper.Insert and
        /// returns its count, which SaveRecordsToDatabase treats as a failure when it is 0.
        /// </summary>
        internal static int InsertRecord(object helper, object table, object values, object keys, object keyColumn)
        {
            return ((TalleRel.Common.SQLiteDataHelper)helper).Insert((string)table, (string)values, (string)keys, (string)keyColumn);
        }
        internal static void ShowMessage(object message)
        {
            WindowMessaging.MessageSender.SendProcessInfo(message);
        }
    }
}
