/*
 * Handles JSON requests from an HTML UI host: a permission check, month-by-month sync of history
 * and offline messages, saving and loading a per-site report file under the user's Documents
 * folder, and a paged chat search over two local SQLite files. Each request method reads its JSON
 * payload from args[1]. Most methods reply with {"action": "...CallBack", "text": "<inner JSON>"},
 * where the inner object is serialised to a string, so the caller must parse twice. The sync and
 * search methods catch their own exceptions, log them through MyDebug.debug and still reply,
 * reporting failure through the inner "success" flag.
 */
namespace ObdaNor
{
    using Net.HtmlUI;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;
    using NPOI.HSSF.UserModel;
    using NPOI.HSSF.Util;
    using NPOI.SS.UserModel;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SQLite;
    using System.IO;
    using System.Windows.Forms;

    internal partial class FrmJSAPI_Info
    {
        /// <summary>
        /// Returns a flat JSON object, not the action/text wrapper: {"success":true} for a manager,
        /// or {"success":false,"text":"无权限"} otherwise, as decided by Authority.IsManager. str is
        /// assigned only after serialisation, so if an exception is thrown the method returns null.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string GetJurisdiction()
        {
            JObject args = null;
            string str = null;

            try
            {
                args = new JObject();
                bool isManager = Authority.IsManager();
                args.Add("success", isManager);
                if (!isManager)
                {
                    args.Add("text", "无权限");
                }
                str = args.ToString(Formatting.None, new JsonConverter[0]);
            }
            catch (Exception exception)
            {
                MyDebug.debug("FrmJSAPI_Info_GetJurisdiction" + exception.ToString());
                args = new JObject();
                args.Add("action", "GetJurisdictionCallBack");
                args.Add("text", PeldaRio.SYSTEM_ERRORMSG);
            }
            return str;
        }

        /// <summary>
        /// Syncs archive, chat and message data for each month from startTime to endTime in the
        /// JSON at args[1]. Each bool result is combined with &amp;=, which does not short-circuit,
        /// so later months are still fetched after one fails. success ends true only if every call
        /// returned true. The reply uses the action name GetCompanyInfoCallBack with text
        /// {"success":bool}.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string GetHistoryData(List<string> args)
        {
            JObject obj3 = new JObject();
            JObject obj4 = new JObject();
            bool flag = true;
            string text1 = string.Empty;
            DateTime serverTime1 = default(DateTime);
            DateTime serverTime2 = default(DateTime);
            try
            {
                JObject obj5 = JObject.Parse(args[1]);
                // GetArchiveData runs once, before the month loop, whatever range was requested.
                flag &= GetArchiveData();
                MyDebug.debug("同步数据开始时间" + obj5["startTime"]);
                MyDebug.debug("同步数据结束时间" + obj5["endTime"]);
                // A missing startTime or endTime key makes the JObject indexer yield null, and
                // ToString then throws into the catch block. Convert.ToDateTime parses with the
                // current culture.
                serverTime1 = Convert.ToDateTime(obj5["startTime"].ToString());
                serverTime2 = Convert.ToDateTime(obj5["endTime"].ToString());
                List<DateTime> list = new List<DateTime>();
                // When GetMonth returns a positive n, the list holds n+1 dates: the start and each
                // later monthly step; e.g. n = 2 with start S gives S, S+1 month and S+2 months.
                // Zero or negative gives only the start, so at least one month is always
                // processed. AddMonths clamps the day, so a start on day 31 yields the last day of
                // shorter months.
                int month = GetMonth(serverTime1, serverTime2);
                if (month > 0)
                {
                    for (int i = 0; i <= month; i++)
                    {
                        list.Add(serverTime1.AddMonths(i));
                    }
                }
                else
                {
                    list.Add(serverTime1);
                }
                foreach (DateTime time in list)
                {
                    flag &= GetChatData(time);
                    flag &= GetMsgData(time);
                }
            }
            catch (Exception exception)
            {
                // flag keeps the value it had reached, so the reported success covers only the
                // calls that finished before the throw.
                MyDebug.debug("FrmJSAPI_Info_GetHistoryData" + exception.ToString() + "1 :" + exception.Source + "2 :" + exception.StackTrace);
                text1 = "数据同步失败";
            }
            // The inner object is serialised into the "text" string of the outer one.
            obj4.Add("success", flag);
            obj3.Add("action", "GetCompanyInfoCallBack");
            obj3.Add("text", obj4.ToString(Formatting.None, new JsonConverter[0]));
            return obj3.ToString(Formatting.None, new JsonConverter[0]);
        }

        /// <summary>
        /// Uses the same month expansion as GetHistoryData, but makes one GetMessAge call per month
        /// and has no archive step; the reply action is GetOfflineMsgCallBack. Results combine with
        /// &amp;=, so one failing month makes success false while later months still run.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string GetOfflineMsg(List<string> args)
        {
            JObject obj3 = new JObject();
            JObject obj4 = new JObject();
            bool flag = true;
            string text1 = string.Empty;
            DateTime serverTime1 = default(DateTime);
            DateTime serverTime2 = default(DateTime);
            try
            {
                JObject obj5 = JObject.Parse(args[1]);
                serverTime1 = Convert.ToDateTime(obj5["startTime"].ToString());
                serverTime2 = Convert.ToDateTime(obj5["endTime"].ToString());
                List<DateTime> list = new List<DateTime>();
                int month = GetMonth(serverTime1, serverTime2);
                if (month > 0)
                {
                    for (int i = 0; i <= month; i++)
                    {
                        list.Add(serverTime1.AddMonths(i));
                    }
                }
                else
                {
                    list.Add(serverTime1);
                }
                foreach (DateTime time in list)
                {
                    flag &= GetMessAge(time);
                }
            }
            catch (Exception exception)
            {
                MyDebug.debug("FrmJSAPI_Info_GetHistoryData" + exception.ToString());
                text1 = "数据同步失败";
            }
            obj4.Add("success", flag);
            obj3.Add("action", "GetOfflineMsgCallBack");
            obj3.Add("text", obj4.ToString(Formatting.None, new JsonConverter[0]));
            return obj3.ToString(Formatting.None, new JsonConverter[0]);
        }

        /// <summary>
        /// Replaces the site's report file with the text in args[1], written as UTF-8 to
        /// Documents\LR_Data\{SITEID}\Report.txt; GetReportList reads the same path. Nothing is
        /// returned and failures are only logged.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void SetReportList(List<string> args)
        {
            JObject obj1 = new JObject();
            JObject obj2 = new JObject();
            bool flag = true;
            string text1 = string.Empty;
            // Environment.SpecialFolder.Personal resolves to the user's Documents folder, and the
            // site folder is appended with backslashes.
            string path = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + string.Format(@"\LR_Data\{0}", PeldaRio.SITEID);
            FileStream stream = null;
            try
            {
                if (!Directory.Exists(path))
                {
                    Directory.CreateDirectory(path);
                }
                // Deleting and re-creating the file leaves it empty, so writing from position 0
                // cannot leave the tail of a longer earlier report behind.
                if (File.Exists(path + @"\Report.txt"))
                {
                    File.Delete(path + @"\Report.txt");
                }
                FileStream stream2 = File.Create(path + @"\Report.txt");
                // The handle from File.Create is closed at once so that OpenWrite below can open
                // the file again.
                stream2.Close();
                // 使用UTF8编码
                System.Text.Encoding encoding = System.Text.Encoding.UTF8;
                // Encoding.UTF8.GetBytes emits only the encoded text, with no byte-order mark.
                byte[] bytes = encoding.GetBytes(args[1]);
                stream = File.OpenWrite(path + @"\Report.txt");
                stream.Position = 0L;
                stream.Write(bytes, 0, bytes.Length);
            }
            catch (Exception exception)
            {
                MyDebug.debug("FrmJSAPI_Info_SetReportList" + exception.ToString());
            }
            finally
            {
                // The finally block closes the write stream even when Write throws.
                if (stream != null)
                {
                    stream.Close();
                }
            }
        }

        /// <summary>
        /// Reads the Report.txt written by SetReportList and returns it as {"data":...,
        /// "success":true} under GetReportListCallBack. A missing file or a read error yields empty
        /// data. success is true in every case, because flag is never changed.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string GetReportList(List<string> args)
        {
            StreamReader reader = null;
            JObject obj1 = new JObject();
            JObject obj2 = new JObject();
            bool flag = true;
            string text1 = string.Empty;
            string text2 = "";
            try
            {
                string path = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + string.Format(@"\LR_Data\{0}", PeldaRio.SITEID) + @"\Report.txt";
                if (File.Exists(path))
                {
                    reader = new StreamReader(path, System.Text.Encoding.UTF8);
                    string str2;
                    // ReadLine strips line terminators and the lines are joined with nothing
                    // between them, so a report "a\nb" comes back as "ab".
                    while ((str2 = reader.ReadLine()) != null)
                    {
                        text2 = text2 + str2.ToString();
                    }
                }
            }
            catch (Exception exception)
            {
                MyDebug.debug("FrmJSAPI_Info_GetReportList" + exception.ToString());
            }
            finally
            {
                if (reader != null)
                {
                    reader.Close();
                }
            }
            obj2.Add("data", text2);
            obj2.Add("success", flag);
            obj1.Add("action", "GetReportListCallBack");
            obj1.Add("text", obj2.ToString(Formatting.None, new JsonConverter[0]));
            return obj1.ToString(Formatting.None, new JsonConverter[0]);
        }

        /// <summary>
        /// Searches chat sessions using filters from args[1] and returns one page of sessions plus
        /// the messages of that page for export. It runs three queries in order. First, client
        /// filters on tb_clients in tb_clients.config give a cid list and a cid-to-huifangcount
        /// map. Second, a paged join of tb_chat and tb_msg in baiduapp.config gives the page, then
        /// the total. Third, a query reads every message of the page's sessions. The reply, under
        /// GetChatWithPagingSynCallBack, carries success and, only when that is true, data with
        /// list, listexport, totalcount and error.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string GetChatWithPagingSyn(List<string> args)
        {
            JObject obj3 = new JObject();
            JObject obj4 = new JObject();
            JObject obj5 = new JObject();
            string error = string.Empty;
            // flag starts false and becomes true only when the page and count queries both finish,
            // so a bad payload or a failed query yields success false.
            bool flag = false;
            string str2 = "";
            string totalcount = "";
            JArray arralDownload = new JArray();
            JArray arralProvisional = new JArray();
            JArray arralExport = new JArray();

            try
            {
                // Every key must be present. A missing key makes the indexer return null and
                // ToString throw, and a non-integer pagesize or pageindex makes int.Parse throw.
                // Both cases go to the outer catch, which gives success false with empty lists.
                JObject obj6 = JObject.Parse(args[1]);
                string starttime = obj6["starttime"].ToString();
                string endtime = obj6["endtime"].ToString();
                string receptioncus = obj6["receptioncus"].ToString();
                string talktype = obj6["talktype"].ToString();
                string talksource = obj6["talksource"].ToString();
                string mobile = obj6["mobile"].ToString();
                string cid = obj6["cid"].ToString();
                string talkevaluate = obj6["talkevaluate"].ToString();
                string wechat = obj6["wechat"].ToString();
                string qrcode = obj6["qrcode"].ToString();
                string remark = obj6["remark"].ToString();
                string historymsg = obj6["historymsg"].ToString();
                int pagesize = int.Parse(obj6["pagesize"].ToString());
                int pageindex = int.Parse(obj6["pageindex"].ToString());

                try
                {
                    string cidlst = "";
                    string cidlst2 = "";
                    // The connection string uses the path from GetDataPath, and the .config file
                    // is opened as a SQLite database.
                    string path = CommonClass.GetDataPath(PeldaRio.SITEID + @"\BDTiny", "tb_clients.config");
                    SQLiteConnection connection = new SQLiteConnection("data source=" + path);
                    connection.Open();
                    SQLiteCommand command = new SQLiteCommand(connection);
                    string str5 = "";
                    // Each client filter appends a clause ending in " and", with a LIKE parameter
                    // wrapped in % so it matches anywhere in the column.
                    if (mobile.Length > 0)
                    {
                        str5 = str5 + " mobile like @mobile and";
                        SQLiteParameter param = new SQLiteParameter("@mobile", "%" + mobile + "%");
                        command.Parameters.Add(param);
                    }
                    if (wechat.Length > 0)
                    {
                        str5 = str5 + " wechatcode like @wechatcode and";
                        SQLiteParameter param2 = new SQLiteParameter("@wechatcode", "%" + wechat + "%");
                        command.Parameters.Add(param2);
                    }
                    if (remark.Length > 0)
                    {
                        str5 = str5 + " remark like @remark and";
                        SQLiteParameter param3 = new SQLiteParameter("@remark", "%" + remark + "%");
                        command.Parameters.Add(param3);
                    }
                    if (str5.Length > 0)
                    {
                        // Substring drops the last three characters, the trailing "and", and
                        // leaves a space behind; e.g. " mobile like @mobile and" becomes " where
                        // mobile like @mobile ".
                        str5 = " where " + str5.Substring(0, str5.Length - 3);
                    }
                    command.CommandText = string.Format("select cid,huifangcount from tb_clients {0} GROUP BY cid", str5);
                    SQLiteDataReader reader = command.ExecuteReader();
                    bool flag2 = false;
                    // flag2 records that a client filter was given. Only then is the cid list used
                    // to narrow the chat query; otherwise every client row is read just to build
                    // the huifangcount map.
                    if (((mobile.Length > 0) || (wechat.Length > 0)) || (remark.Length > 0))
                    {
                        flag2 = true;
                    }
                    while (reader.Read())
                    {
                        if (flag2)
                        {
                            // Cids go straight into the SQL text instead of a parameter, so each
                            // single quote is doubled to keep the literal intact; e.g. ab'c
                            // becomes 'ab''c'.
                            cidlst = cidlst + "'" + reader["cid"].ToString().Replace("'", "''") + "',";
                        }
                        // cidlst2 holds comma-separated "cid|huifangcount" pairs, which are looked
                        // up later for each page row.
                        cidlst2 = cidlst2 + reader["cid"] + "|" + reader["huifangcount"] + ",";
                    }
                    connection.Close();
                    // Drops the final comma from the lists. With no client rows, flag and
                    // totalcount are set here, but the search continues and overwrites both once
                    // the later queries succeed.
                    if (cidlst2.Length > 0)
                    {
                        if (flag2)
                        {
                            cidlst = cidlst.Substring(0, cidlst.Length - 1);
                        }
                        cidlst2 = cidlst2.Substring(0, cidlst2.Length - 1);
                    }
                    else
                    {
                        flag = true;
                        totalcount = "0";
                    }
                    string str7 = CommonClass.GetDataPath(PeldaRio.SITEID + @"\BDTiny", "baiduapp.config");
                    SQLiteConnection connection2 = new SQLiteConnection("data source=" + str7);
                    connection2.Open();
                    SQLiteCommand command2 = new SQLiteCommand(connection2);
                    string str8 = "";
                    // Dates from the payload get a time appended so the strict comparisons cover
                    // whole days: createtime must be after the start day's 00:00:00 and endtime
                    // before the end day's 23:59:59.
                    if (starttime.Length > 0)
                    {
                        str8 = str8 + " datetime(a.createtime)>@createtime and";
                        SQLiteParameter param4 = new SQLiteParameter("@createtime", starttime + " 00:00:00");
                        command2.Parameters.Add(param4);
                    }
                    if (endtime.Length > 0)
                    {
                        str8 = str8 + " datetime(a.endtime)<@endtime and";
                        SQLiteParameter param5 = new SQLiteParameter("@endtime", endtime + " 23:59:59");
                        command2.Parameters.Add(param5);
                    }
                    if (receptioncus.Length > 0)
                    {
                        str8 = str8 + " a.nowcusname=@nowcusname and";
                        SQLiteParameter param6 = new SQLiteParameter("@nowcusname", receptioncus);
                        command2.Parameters.Add(param6);
                    }
                    // talktype picks a band of vismsgcount, and each band also requires
                    // cusmsgcount above 0: 1 means 10 or more, 2 means 5 to 9, 3 means 2 to 4. Any
                    // other value adds no condition. The casts make the columns compare as
                    // integers.
                    if (talktype.Length > 0)
                    {
                        if (talktype.Equals("1"))
                        {
                            str8 = str8 + " cast(a.vismsgcount as int) >= 10 and cast(a.cusmsgcount as int) > 0 and";
                        }
                        else if (talktype.Equals("2"))
                        {
                            str8 = str8 + " cast(a.vismsgcount as int) >= 5 and cast(a.vismsgcount as int) < 10 and cast(a.cusmsgcount as int) > 0 and";
                        }
                        else if (talktype.Equals("3"))
                        {
                            str8 = str8 + " cast(a.vismsgcount as int) >= 2 and cast(a.vismsgcount as int)< 5 and cast(a.cusmsgcount as int) > 0 and";
                        }
                    }
                    if (cid.Length > 0)
                    {
                        str8 = str8 + " a.cid like @cid and";
                        SQLiteParameter param7 = new SQLiteParameter("@cid", "%" + cid + "%");
                        command2.Parameters.Add(param7);
                    }
                    if (cidlst.Length > 0)
                    {
                        str8 = str8 + " a.cid in(" + cidlst + ") and";
                    }
                    if (qrcode.Length > 0)
                    {
                        str8 = str8 + " a.source=@source and";
                        SQLiteParameter param8 = new SQLiteParameter("@source", qrcode);
                        command2.Parameters.Add(param8);
                    }
                    if (historymsg.Length > 0)
                    {
                        str8 = str8 + " b.content like @historymsg and";
                        SQLiteParameter param9 = new SQLiteParameter("@historymsg", "%" + historymsg + "%");
                        command2.Parameters.Add(param9);
                    }
                    if (str8.Length > 0)
                    {
                        // "where" has no trailing space here, but every clause starts with one, so
                        // the SQL stays valid.
                        str8 = "where" + str8.Substring(0, str8.Length - 3);
                    }
                    // OFFSET comes from a 1-based pageindex: pageindex 3 with pagesize 20 skips 40
                    // rows and returns rows 41 to 60. GROUP BY b.sid collapses the joined message
                    // rows to one row per session.
                    string str9 = " GROUP BY b.sid ORDER BY a.createtime desc limit @pagesize OFFSET @pageindex";
                    SQLiteParameter param10 = new SQLiteParameter("@pagesize", pagesize);
                    SQLiteParameter param11 = new SQLiteParameter("@pageindex", (pageindex - 1) * pagesize);
                    command2.Parameters.Add(param10);
                    command2.Parameters.Add(param11);
                    command2.CommandText = "select * from tb_chat a left join tb_msg b on a.sid = b.sid " + str8 + str9;
                    using (SQLiteDataReader reader2 = command2.ExecuteReader())
                    {
                        string[] strArray = null;
                        // The pairs are split once per query, not once per row.
                        if (cidlst2.Length > 0)
                        {
                            strArray = cidlst2.Split(new char[] { ',' });
                        }
                        while (reader2.Read())
                        {
                            JObject obj7 = new JObject();
                            obj7.Add("cid", reader2["cid"].ToString());
                            obj7.Add("sid", reader2["sid"].ToString());
                            // arralDownload collects the sids of this page for the export query
                            // further down.
                            arralDownload.Add(reader2["sid"].ToString());
                            obj7.Add("createtime", reader2["createtime"].ToString());
                            obj7.Add("endtime", reader2["endtime"].ToString());
                            obj7.Add("cusmsgcount", reader2["cusmsgcount"].ToString());
                            obj7.Add("vismsgcount", reader2["vismsgcount"].ToString());
                            if (strArray == null || strArray.Length == 0)
                            {
                                obj7.Add("huifangcount", "0");
                            }
                            else
                            {
                                string str10 = "0";
                                // Linear scan of the pairs: the first pair whose cid equals the
                                // row's cid supplies huifangcount, and "0" stays when none
                                // matches.
                                foreach (string str11 in strArray)
                                {
                                    string[] strArray3 = str11.Split(new char[] { '|' });
                                    if (reader2["cid"].ToString().Equals(strArray3[0]))
                                    {
                                        str10 = strArray3[1];
                                        break;
                                    }
                                }
                                obj7.Add("huifangcount", str10);
                            }
                            obj7.Add("ip", reader2["ip"].ToString());
                            obj7.Add("ipmark", reader2["ipmark"].ToString());
                            obj7.Add("trails", reader2["trails"].ToString());
                            obj7.Add("lastcusname", reader2["lastcusname"].ToString());
                            obj7.Add("nowcusname", reader2["nowcusname"].ToString());
                            obj7.Add("scene", reader2["scene"].ToString());
                            arralProvisional.Add(obj7);
                        }
                    }
                    // Reuses command2 with its bound filter parameters and counts the grouped
                    // sessions over the same filters without paging, which gives the total for the
                    // pager.
                    command2.CommandText = "select count(*) as count from (select * from tb_chat a left join tb_msg b on a.sid = b.sid  " + str8 + " group by b.sid )";
                    // 获取总数量的时候先置空，查询数据后再查询
                    string str12 = "";

                    using (SQLiteDataReader reader3 = command2.ExecuteReader())
                    {
                        while (reader3.Read())
                        {
                            str12 = reader3["count"].ToString();
                        }
                    }
                    connection2.Close();
                    // success and totalcount are set together, only after both the page query and
                    // the count query have finished.
                    flag = true;
                    totalcount = str12;

                }
                catch (Exception exception)
                {
                    // A failure in the client or chat query sets success false and stores the
                    // message in error.
                    flag = false;
                    str2 = "获取数据失败：" + exception.Message;
                    MyDebug.debug("FrmJSAPI_Info_GetChatWithPagingSyn 获取数据失败：" + exception.ToString());
                }

                // The export query has its own try, so its failure is only logged and leaves
                // success unchanged.
                try
                {
                    string str13 = CommonClass.GetDataPath(PeldaRio.SITEID + @"\BDTiny", "baiduapp.config");
                    SQLiteConnection connection3 = new SQLiteConnection("data source=" + str13);
                    connection3.Open();
                    SQLiteCommand command3 = new SQLiteCommand(connection3);
                    string str14 = "";
                    if (starttime.Length > 0)
                    {
                        str14 = str14 + " datetime(a.createtime)>@createtime and";
                        SQLiteParameter param12 = new SQLiteParameter("@createtime", starttime + " 00:00:00");
                        command3.Parameters.Add(param12);
                    }
                    if (endtime.Length > 0)
                    {
                        str14 = str14 + " datetime(a.endtime)<@endtime and";
                        SQLiteParameter param13 = new SQLiteParameter("@endtime", endtime + " 23:59:59");
                        command3.Parameters.Add(param13);
                    }
                    // Limits the export to the sessions on the current page, quoted inline with
                    // single quotes doubled. When the page is empty, no sid clause is added and
                    // only the date filters apply.
                    if (arralDownload.Count > 0)
                    {
                        string str15 = "";
                        for (int i = 0; i < arralDownload.Count; i++)
                        {
                            if (i == (arralDownload.Count - 1))
                            {
                                str15 = str15 + "'" + arralDownload[i].ToString().Replace("'", "''") + "'";
                            }
                            else
                            {
                                str15 = str15 + "'" + arralDownload[i].ToString().Replace("'", "''") + "',";
                            }
                        }
                        str14 = str14 + " a.sid in(" + str15 + ") and";
                    }
                    if (str14.Length > 0)
                    {
                        str14 = "where" + str14.Substring(0, str14.Length - 3);
                    }
                    string str16 = " ORDER BY a.createtime desc";
                    // tb_msg is on the left here, so there is one row per message, each carrying
                    // its session's columns, newest session first.
                    command3.CommandText = "select * from tb_msg b left join tb_chat a on a.sid = b.sid " + str14 + str16;
                    using (SQLiteDataReader reader4 = command3.ExecuteReader())
                    {
                        while (reader4.Read())
                        {
                            JObject obj8 = new JObject();
                            obj8.Add("cid", reader4["cid"].ToString());
                            obj8.Add("sid", reader4["sid"].ToString());
                            obj8.Add("createtime", reader4["createtime"].ToString());
                            obj8.Add("endtime", reader4["endtime"].ToString());
                            obj8.Add("cusmsgcount", reader4["cusmsgcount"].ToString());
                            obj8.Add("vismsgcount", reader4["vismsgcount"].ToString());
                            obj8.Add("ip", reader4["ip"].ToString());
                            obj8.Add("ipmark", reader4["ipmark"].ToString());
                            obj8.Add("trails", reader4["trails"].ToString());
                            obj8.Add("lastcusname", reader4["lastcusname"].ToString());
                            obj8.Add("nowcusname", reader4["nowcusname"].ToString());
                            obj8.Add("scene", reader4["scene"].ToString());
                            obj8.Add("content", reader4["content"].ToString());
                            obj8.Add("source", reader4["source"].ToString());
                            arralExport.Add(obj8);
                        }
                    }
                }
                catch (Exception exception2)
                {
                    MyDebug.debug("FrmJSAPI_Info_GetChatWithPagingSyn 获取导出数据失败：" + exception2.ToString());
                }

            }
            catch (Exception exception3)
            {
                MyDebug.debug("FrmJSAPI_Info_GetChatWithPagingSyn 555：" + exception3.ToString());
            }

            obj4.Add("list", arralProvisional);
            obj4.Add("listexport", arralExport);
            obj4.Add("totalcount", totalcount);
            obj4.Add("error", str2);
            obj4.Add("success", flag);

            // success is read back from obj4 as text and converted, so it always equals flag.
            if (Convert.ToBoolean(obj4["success"].ToString()))
            {
                obj5.Add("data", obj4);
            }

            obj5.Add("success", Convert.ToBoolean(obj4["success"].ToString()));
            obj3.Add("action", "GetChatWithPagingSynCallBack");
            obj3.Add("text", obj5.ToString(Formatting.None, new JsonConverter[0]));

            return obj3.ToString(Formatting.None, new JsonConverter[0]);

        }
    }
}
