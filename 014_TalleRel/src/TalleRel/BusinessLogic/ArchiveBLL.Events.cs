/*
 * Exposes a function that script in the embedded Chromium page can call. It reads a filtered,
 * paged list of archive records from a per-site SQLite file and sends the result back to the page
 * by running a script. The constructor binds OnGetArchiveList to the function. Each call reads six
 * positional arguments and runs a row query and a count query, both inside one transaction on one
 * connection. The handler fills ArchiveModel objects from the rows, serializes them to JSON, and
 * executes a reply script in a named frame of the main form's browser. All SQL text, column and
 * parameter names and script fragments come from GetResourceString by index. The remaining static
 * helpers each wrap a single framework call.
 */
namespace TalleRel.BusinessLogic
{
    using Chromium;
    using Chromium.Remote.Event;
    using TalleRel.Common;
    using TalleRel.Model.Jsons.AsycArchiveData;
    using Net.HtmlUI;
    using Net.HtmlUI.ChromiumCore;
    using Newtonsoft.Json;
    using System;
    using System.Collections.Generic;
    using System.Data.Common;
    using System.Data.SQLite;

    public partial class ArchiveBLL : JSObject
    {
        /// <summary>
        /// Form whose Chromium browser receives the reply script; assigned once in the constructor
        /// and read only when the reply is sent.
        /// </summary>
        private frmMain mainForm;

        /// <summary>
        /// InitializeBase runs before AddJsFunction so the object is set up before a function is
        /// added to it; the function named by resource 690 is then bound so every page call lands
        /// in OnGetArchiveList.
        /// </summary>
        internal ArchiveBLL(frmMain parentForm)
        {
            InitializeBase(this);
            mainForm = parentForm;
            BindExecuteHandler(AddJsFunction(this, GetResourceString(690)), new CfrV8HandlerExecuteEventHandler(OnGetArchiveList));
        }

        /// <summary>
        /// Handles one page call; arguments are read by position as start time, end time, page
        /// index, page size, keyword and type, and the result is returned by running script rather
        /// than by a return value.
        /// </summary>
        private void OnGetArchiveList(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            // The guard checks only that arguments exist and that the first one is non-empty; when
            // it fails, the method returns without touching the database or running any script.
            if (GetArguments(e) == null || GetArguments(e).Length <= 0 || IsEmptyString(GetArguments(e)[0].ToString()))
            {
                return;
            }

            string startTime = GetArguments(e)[0].ToString();
            string endTime = GetArguments(e)[1].ToString();
            string pageIndex = GetArguments(e)[2].ToString();
            string pageSize = GetArguments(e)[3].ToString();
            string keyword = TrimString(GetArguments(e)[4].ToString());
            // Single quotes are doubled because the keyword is spliced into the SQL text below
            // rather than bound as a parameter; for example O'Neil becomes O''Neil.
            string safeKeyword = keyword.Replace("'", "''");
            string type = TrimString(GetArguments(e)[5].ToString());
            // Fetched up front so it can be passed as the third value of the reply script after
            // the list and the total.
            string lastArgument = GetResourceString(734);
            List<ArchiveModel> archives = new List<ArchiveModel>();
            int total = 0;
            // The database file is resolved from the current site id and the clients database file
            // name.
            string dbPath = GetDatabasePath(SystemPara.Siteid, PublicClass.clientsDbFileName);
            try
            {
                // The connection string is resource 740 followed directly by the file path.
                using (SQLiteConnection connection = new SQLiteConnection(ConcatStrings(GetResourceString(740), dbPath)))
                {
                    OpenConnection(connection);
                    // The row query and the count query run in this one transaction, which is
                    // committed only after both have been read.
                    using (SQLiteTransaction transaction = BeginSqliteTransaction(connection))
                    {
                        using (SQLiteCommand command = new SQLiteCommand(connection))
                        {
                            // With a keyword, the filter is four resource fragments with the
                            // escaped keyword inserted between them three times; with no keyword,
                            // it is empty, so the {0} slot of the template disappears.
                            string keywordFilter = !IsEmptyString(keyword)
                                ? JoinStrings(new string[] { GetResourceString(1058), safeKeyword, GetResourceString(1094), safeKeyword, GetResourceString(1138), safeKeyword, GetResourceString(1190) })
                                : "";
                            // Template 768 takes the keyword filter as {0} and, only when a type
                            // is given, clause 1202 as {1}; the type parameter further down is
                            // added under the same condition, so the clause and its parameter
                            // appear together.
                            SetCommandText(command, FormatString(GetResourceString(768), keywordFilter, IsEmptyString(type) ? "" : GetResourceString(1202)));
                            // Both dates are parsed with the current culture and re-emitted as
                            // text in format 242, so the bound values have one fixed layout
                            // whatever form the page sent.
                            SQLiteParameter startParameter = new SQLiteParameter(GetResourceString(1230), ParseDate(startTime).ToString(GetResourceString(242)));
                            SQLiteParameter endParameter = new SQLiteParameter(GetResourceString(1254), ParseDate(endTime).ToString(GetResourceString(242)));
                            // The offset comes from a 1-based page index: page 3 with size 20
                            // gives (3 - 1) * 20 = 40 rows skipped, and page 1 gives 0.
                            // Non-numeric input throws and ends in the catch block.
                            SQLiteParameter offsetParameter = new SQLiteParameter(GetResourceString(1274), (ParseInt(pageIndex) - 1) * ParseInt(pageSize));
                            // The page size is bound as the original string, while the offset is
                            // bound as the computed integer.
                            SQLiteParameter sizeParameter = new SQLiteParameter(GetResourceString(1298), pageSize);
                            AddParameter(GetParameters(command), startParameter);
                            AddParameter(GetParameters(command), endParameter);
                            AddParameter(GetParameters(command), offsetParameter);
                            AddParameter(GetParameters(command), sizeParameter);
                            if (!IsEmptyString(type))
                            {
                                SQLiteParameter typeParameter = new SQLiteParameter(GetResourceString(1320), type);
                                AddParameter(GetParameters(command), typeParameter);
                            }

                            // Each row becomes one ArchiveModel, with every column read by name
                            // and turned into a string through ToString, so all model fields are
                            // strings; a database NULL becomes an empty string.
                            using (SQLiteDataReader reader = ExecuteQuery(command))
                            {
                                while (ReadRow(reader))
                                {
                                    ArchiveModel archive = new ArchiveModel();
                                    SetId(archive, GetColumnValue(reader, GetResourceString(1332)).ToString());
                                    SetCid(archive, GetColumnValue(reader, GetResourceString(1340)).ToString());
                                    SetAvatarUrl(archive, GetColumnValue(reader, GetResourceString(1350)).ToString());
                                    SetCity(archive, GetColumnValue(reader, GetResourceString(1372)).ToString());
                                    SetCountry(archive, GetColumnValue(reader, GetResourceString(1384)).ToString());
                                    SetGender(archive, GetColumnValue(reader, GetResourceString(1402)).ToString());
                                    SetLanguage(archive, GetColumnValue(reader, GetResourceString(1418)).ToString());
                                    SetNickName(archive, GetColumnValue(reader, GetResourceString(1438)).ToString());
                                    SetProvince(archive, GetColumnValue(reader, GetResourceString(1458)).ToString());
                                    SetAge(archive, GetColumnValue(reader, GetResourceString(1478)).ToString());
                                    SetSex(archive, GetColumnValue(reader, GetResourceString(1488)).ToString());
                                    SetWechatCode(archive, GetColumnValue(reader, GetResourceString(1498)).ToString());
                                    SetQq(archive, GetColumnValue(reader, GetResourceString(1522)).ToString());
                                    SetGroupId(archive, GetColumnValue(reader, GetResourceString(1530)).ToString());
                                    SetBisVal(archive, GetColumnValue(reader, GetResourceString(1548)).ToString());
                                    SetTagVal(archive, GetColumnValue(reader, GetResourceString(1564)).ToString());
                                    SetRemark(archive, GetColumnValue(reader, GetResourceString(1580)).ToString());
                                    SetCreateTime(archive, GetColumnValue(reader, GetResourceString(1596)).ToString());
                                    SetTick(archive, GetColumnValue(reader, GetResourceString(1620)).ToString());
                                    SetSource(archive, GetColumnValue(reader, GetResourceString(1632)).ToString());
                                    SetType(archive, GetColumnValue(reader, GetResourceString(1648)).ToString());
                                    archives.Add(archive);
                                }
                            }
                        }

                        // The count query repeats the same filter and the date and type parameters
                        // but binds no offset or size, so total counts all matching rows, not only
                        // the current page.
                        using (SQLiteCommand countCommand = new SQLiteCommand(connection))
                        {
                            string keywordFilter = !IsEmptyString(keyword)
                                ? JoinStrings(new string[] { GetResourceString(1058), safeKeyword, GetResourceString(1094), safeKeyword, GetResourceString(1138), safeKeyword, GetResourceString(1190) })
                                : "";
                            SetCommandText(countCommand, FormatString(GetResourceString(1660), keywordFilter, IsEmptyString(type) ? "" : GetResourceString(1202)));
                            SQLiteParameter startParameter = new SQLiteParameter(GetResourceString(1230), ParseDate(startTime).ToString(GetResourceString(242)));
                            SQLiteParameter endParameter = new SQLiteParameter(GetResourceString(1254), ParseDate(endTime).ToString(GetResourceString(242)));
                            AddParameter(GetParameters(countCommand), startParameter);
                            AddParameter(GetParameters(countCommand), endParameter);
                            if (!IsEmptyString(type))
                            {
                                SQLiteParameter typeParameter = new SQLiteParameter(GetResourceString(1320), type);
                                AddParameter(GetParameters(countCommand), typeParameter);
                            }

                            using (SQLiteDataReader reader = ExecuteQuery(countCommand))
                            {
                                // Only the last row read sets total; if the query returns no rows,
                                // total stays 0.
                                while (ReadRow(reader))
                                {
                                    total = ParseInt(GetColumnValue(reader, GetResourceString(1894)).ToString());
                                }
                            }

                            CommitTransaction(transaction);
                        }
                    }

                    // The reply is sent after the transaction is disposed but while the connection
                    // is still open; the target frame is looked up by the name in resource 284.
                    CfxFrame frame = GetFrameByName(GetBrowser(GetChromium(mainForm)), GetResourceString(284));
                    // The script is resource 1914, the JSON list, separator 1952, the total,
                    // separator 1952 again, lastArgument and closing fragment 344, concatenated in
                    // that order. For two records and a total of 57, the JSON array comes first
                    // and then 57.
                    RunScript(frame, JoinStrings(new string[] { GetResourceString(1914), SerializeToJson(archives), GetResourceString(1952), total.ToString(), GetResourceString(1952), lastArgument, GetResourceString(344) }));
                }
            }
            catch (Exception ex)
            {
                // Any failure in parsing, querying or sending is logged with message 1958 and
                // swallowed, so no reply script is run for that call.
                LogError(GetResourceString(1958), ex);
            }
        }

        /// <summary>
        /// All text used by this class comes through this index lookup; the cast requires the entry
        /// at that index to be a string.
        /// </summary>
        internal static string GetResourceString(int index)
        {
            return (string)ResourceStrings.StringTable.L8tSUGJeEM(index);
        }

        internal static JSFunction AddJsFunction(JSObject target, string name)
        {
            return target.AddFunction(name);
        }

        internal static void BindExecuteHandler(JSFunction function, CfrV8HandlerExecuteEventHandler handler)
        {
            function.Execute += handler;
        }

        /// <summary>
        /// Returns the values passed from page script, which may be null; the handler checks for
        /// that before indexing.
        /// </summary>
        internal static object[] GetArguments(CfrV8HandlerExecuteEventArgs args)
        {
            return args.Arguments;
        }

        /// <summary>
        /// Treats null and "" alike, so a missing keyword or type counts as absent.
        /// </summary>
        internal static bool IsEmptyString(string value)
        {
            return string.IsNullOrEmpty(value);
        }

        /// <summary>
        /// Removes leading and trailing whitespace, so a keyword made only of spaces becomes empty
        /// and adds no filter.
        /// </summary>
        internal static string TrimString(string value)
        {
            return value.Trim();
        }

        /// <summary>
        /// Delegates to PublicClass.GetTordeLioDataPath with the site id and file name.
        /// </summary>
        internal static string GetDatabasePath(string siteId, string fileName)
        {
            return PublicClass.GetTordeLioDataPath(siteId, fileName);
        }

        internal static string ConcatStrings(string first, string second)
        {
            return string.Concat(first, second);
        }

        internal static void OpenConnection(DbConnection connection)
        {
            connection.Open();
        }

        internal static SQLiteTransaction BeginSqliteTransaction(SQLiteConnection connection)
        {
            return connection.BeginTransaction();
        }

        internal static string JoinStrings(string[] values)
        {
            return string.Concat(values);
        }

        /// <summary>
        /// Only {0} and {1} can be filled; any literal brace in the template must be doubled or
        /// string.Format throws.
        /// </summary>
        internal static string FormatString(string format, object arg0, object arg1)
        {
            return string.Format(format, arg0, arg1);
        }

        internal static void SetCommandText(DbCommand command, string text)
        {
            command.CommandText = text;
        }

        /// <summary>
        /// Uses the current culture; a null string yields DateTime.MinValue, and unparseable text
        /// throws FormatException.
        /// </summary>
        internal static DateTime ParseDate(string value)
        {
            return Convert.ToDateTime(value);
        }

        /// <summary>
        /// Throws on empty, non-numeric or out-of-range text rather than returning a default.
        /// </summary>
        internal static int ParseInt(string value)
        {
            return int.Parse(value);
        }

        internal static SQLiteParameterCollection GetParameters(SQLiteCommand command)
        {
            return command.Parameters;
        }

        internal static int AddParameter(SQLiteParameterCollection parameters, SQLiteParameter parameter)
        {
            return parameters.Add(parameter);
        }

        internal static SQLiteDataReader ExecuteQuery(SQLiteCommand command)
        {
            return command.ExecuteReader();
        }

        internal static object GetColumnValue(DbDataReader reader, string column)
        {
            return reader[column];
        }

        /// <summary>
        /// Each SetX helper from here on assigns one field of the model; the handler calls all of
        /// them once per row, in the order of the columns it reads.
        /// </summary>
        internal static void SetId(ArchiveModel archive, string value)
        {
            archive.id = value;
        }

        internal static void SetCid(ArchiveModel archive, string value)
        {
            archive.cid = value;
        }

        internal static void SetAvatarUrl(ArchiveModel archive, string value)
        {
            archive.avatarurl = value;
        }

        internal static void SetCity(ArchiveModel archive, string value)
        {
            archive.city = value;
        }

        internal static void SetCountry(ArchiveModel archive, string value)
        {
            archive.country = value;
        }

        internal static void SetGender(ArchiveModel archive, string value)
        {
            archive.gender = value;
        }

        internal static void SetLanguage(ArchiveModel archive, string value)
        {
            archive.language = value;
        }

        internal static void SetNickName(ArchiveModel archive, string value)
        {
            archive.nickName = value;
        }

        internal static void SetProvince(ArchiveModel archive, string value)
        {
            archive.province = value;
        }

        internal static void SetAge(ArchiveModel archive, string value)
        {
            archive.age = value;
        }

        internal static void SetSex(ArchiveModel archive, string value)
        {
            archive.sex = value;
        }

        internal static void SetWechatCode(ArchiveModel archive, string value)
        {
            archive.wechatcode = value;
        }

        internal static void SetQq(ArchiveModel archive, string value)
        {
            archive.qq = value;
        }

        internal static void SetGroupId(ArchiveModel archive, string value)
        {
            archive.groupid = value;
        }

        internal static void SetBisVal(ArchiveModel archive, string value)
        {
            archive.bisval = value;
        }

        internal static void SetTagVal(ArchiveModel archive, string value)
        {
            archive.tagval = value;
        }

        internal static void SetRemark(ArchiveModel archive, string value)
        {
            archive.remark = value;
        }

        internal static void SetCreateTime(ArchiveModel archive, string value)
        {
            archive.createtime = value;
        }

        internal static void SetTick(ArchiveModel archive, string value)
        {
            archive.tick = value;
        }

        internal static void SetSource(ArchiveModel archive, string value)
        {
            archive.source = value;
        }

        internal static void SetType(ArchiveModel archive, string value)
        {
            archive.type = value;
        }

        /// <summary>
        /// Advances to the next row and returns false when none remain, which ends both read loops.
        /// </summary>
        internal static bool ReadRow(DbDataReader reader)
        {
            return reader.Read();
        }

        /// <summary>
        /// Makes the transaction final.
        /// </summary>
        internal static void CommitTransaction(DbTransaction transaction)
        {
            transaction.Commit();
        }

        internal static ChromiumBrowser GetChromium(HtmlUIForm form)
        {
            return form.Chromium;
        }

        internal static CfxBrowser GetBrowser(ChromiumBrowser chromium)
        {
            return chromium.Browser;
        }

        /// <summary>
        /// Looks up a frame of the browser by its name.
        /// </summary>
        internal static CfxFrame GetFrameByName(CfxBrowser browser, string name)
        {
            return browser.GetFrame(name);
        }

        /// <summary>
        /// Uses Newtonsoft's default settings, so the JSON property names match the ArchiveModel
        /// field names as declared, for example nickName and avatarurl.
        /// </summary>
        internal static string SerializeToJson(object value)
        {
            return JsonConvert.SerializeObject(value);
        }

        /// <summary>
        /// Runs the script in the frame without waiting for a result, so the handler cannot tell
        /// whether the page accepted the reply.
        /// </summary>
        internal static void RunScript(CfxFrame frame, string script)
        {
            frame.ExecuteJavaScript(script);
        }

        /// <summary>
        /// Forwards the message and exception to MyDebug.debug.
        /// </summary>
        internal static void LogError(string message, Exception ex)
        {
            MyDebug.debug(message, ex);
        }
    }
}
