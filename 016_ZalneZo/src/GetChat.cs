/*
 * Reads a JSON array of chat-history filters, queries a per-site SQLite database with them, and
 * sends one page of chats, a total, the customer level and the visible column list to the
 * "container" element of the main web view. The filters first go to GetDta. They then become
 * optional SQL clauses and parameters on one shared command, whose three result sets fill a
 * DataSet: a total in table 0, page rows in table 1 and extra rows in table 2. When a language
 * value is given, a second connection keeps only rows whose chat id a follow-up lookup finds.
 * Columns come from Chat's properties matched against ReportXMLModel settings and the user's role.
 * Errors inside the inner try are logged and answered with an error script, and the finally block
 * queues one more script on either path.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using ZalneZo.Model;
using Net.HtmlUI.ChromiumCore;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace ZalneZo
{
    public partial class GetChat : JSObject
    {
        /// <summary>
        /// 异步获取分页聊天数据
        /// </summary>
        /// <param name="para"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AsynGetChatWithPagingNew(object para)
        {
            // Parsing happens before both try blocks, so bad JSON or a payload that is not an
            // array throws out of the method, and neither the error script nor the closing script
            // is queued.
            JArray parameter = (JArray)JsonConvert.DeserializeObject(para.ToString());
            try
            {
                // The inner try turns any failure into a logged error script; the outer try only
                // exists so the finally script runs after success or error alike.
                try
                {
                    //开始时间
                    string startTime = parameter[0].ToString();
                    //结束时间
                    string endTime = parameter[1].ToString();
                    //当前页
                    string CurrentPage = parameter[2].ToString();
                    //每页行数
                    string lineCount = parameter[3].ToString();
                    // queryTime and pageflag only decide whether their SQL fragments are appended;
                    // their parameters are bound later, under the same emptiness checks.
                    string queryTime = parameter[4].ToString();
                    string pageflag = (string)parameter[5].ToString();
                    //客户昵称
                    string NickName = parameter[6].ToString();
                    //客户IP
                    string CustomerIP = parameter[7].ToString();
                    //客户等级
                    string CustomerLevel = parameter[8].ToString();
                    //代表
                    string ServiceName = parameter[9].ToString();
                    //聊天关键字
                    string ChatContentKeyWord = parameter[10].ToString();
                    //停留时长开始
                    string ResidenceStartTime = parameter[11].ToString();
                    //停留时长结束
                    string ResidenceEndTime = parameter[12].ToString();
                    //查询的网站id
                    string strSiteId = parameter[13].ToString();
                    //查询类别type
                    string queryType = parameter[14].ToString();
                    //查询的传递相关数据的参数
                    string fatherPara = parameter[15].ToString();
                    // The array must hold at least 19 elements; a shorter one throws on indexing,
                    // and the catch below reports it.
                    string version = parameter[16].ToString();
                    string language = parameter[17].ToString();
                    string extraCondition = parameter[18].ToString();

                    // Stays empty when the DataSet has no more than one table, so an empty list is
                    // serialized in that case.
                    List<Chat> chats = new List<Chat>();
                    // Default total, which is replaced once table 0 has been read; the same text
                    // is also compared with queryType further down.
                    string totals = PublicClass.GetString(22680);
                    // Gets the same filters before the database is opened; nothing it returns is
                    // read here.
                    GetDta(startTime, endTime, queryTime, pageflag, NickName, CustomerIP, ServiceName, ChatContentKeyWord, ResidenceStartTime, ResidenceEndTime, queryType, strSiteId);

                    // The folder name is built from PublicClass.currentSiteId plus a fixed suffix,
                    // so every site reads its own database file.
                    string dbPath = Path.Combine(PublicClass.currentSiteId + PublicClass.GetString(1706), PublicClass.GetString(1728));
                    //结果表格列
                    DataSet dataSource = new DataSet();

                    string constr = "data source=" + dbPath;
                    using (SQLiteConnection scon = new SQLiteConnection(constr))
                    {
                        scon.Open();
                        using (SQLiteTransaction trans = scon.BeginTransaction())
                        {

                            using (SQLiteCommand cmd = new SQLiteCommand(scon))
                            {
                                // Each optional clause below is appended only when its filter is
                                // non-empty, and its parameter is bound in that branch or in the
                                // matching check further down, so the placeholders in the text and
                                // the bound parameters stay in step.
                                string sql = PublicClass.GetString(22822);
                                sql += string.IsNullOrEmpty(queryTime) ? "" : PublicClass.GetString(22968);
                                sql += string.IsNullOrEmpty(pageflag) ? "" : PublicClass.GetString(23000);

                                if (!string.IsNullOrEmpty(ResidenceStartTime))
                                {
                                    // Keeps rows whose vTab1 text mentions the visit duration and
                                    // pulls a number from a fixed window near its end: for a
                                    // 20-character value, left keeps characters 1 to 17, substr
                                    // starts at 9, and characters 9 to 17 are cast to int and
                                    // compared.
                                    sql += " AND (vTab1 like '%访问时长%' and  cast(substr(left(vtab1,(select length(vtab1)  - 3)),length(vtab1) - 11)  as int) >= @ResidenceStartTime)";
                                    cmd.Parameters.Add(new SQLiteParameter("@ResidenceStartTime", ResidenceStartTime));
                                }

                                if (!string.IsNullOrEmpty(ResidenceEndTime))
                                {
                                    // Upper bound on the same extracted number; with both bounds
                                    // given, a row must satisfy both clauses.
                                    sql += " AND (vTab1 like '%访问时长%' and  cast(substr(left(vtab1,(select length(vtab1)  - 3)),length(vtab1) - 11)  as int) <= @ResidenceEndTime)";
                                    cmd.Parameters.Add(new SQLiteParameter("@ResidenceEndTime", ResidenceEndTime));
                                }

                                if (!string.IsNullOrEmpty(ServiceName))
                                {
                                    // Exact match on the agent name, so partial names find
                                    // nothing.
                                    sql += " AND vServiceName = @ServiceName";
                                    cmd.Parameters.Add(new SQLiteParameter("@ServiceName", ServiceName));
                                }

                                if (!string.IsNullOrEmpty(ChatContentKeyWord))
                                {
                                    // The keyword is used as given with no % added, so LIKE
                                    // matches the whole word or reply text unless the caller
                                    // supplies wildcards; the same value is also tried as an exact
                                    // chat id.
                                    sql += " AND ( vWord LIKE @ChatContentKeyWord OR vReply LIKE @ChatContentKeyWord OR cChatId = @ChatContentKeyWord)";
                                    cmd.Parameters.Add(new SQLiteParameter("@ChatContentKeyWord", ChatContentKeyWord));
                                }

                                // fatherPara only decides whether this fragment is appended; the
                                // parameter bound with it takes ServiceName as its value.
                                if (!string.IsNullOrEmpty(fatherPara))
                                {
                                    sql += PublicClass.GetString(23570);
                                    cmd.Parameters.Add(new SQLiteParameter(PublicClass.GetString(23658), ServiceName));
                                }

                                // version likewise only gates the fragment; its parameter takes
                                // ChatContentKeyWord as its value.
                                if (!string.IsNullOrEmpty(version))
                                {
                                    sql += PublicClass.GetString(23680);
                                    cmd.Parameters.Add(new SQLiteParameter(PublicClass.GetString(23774), ChatContentKeyWord));
                                }

                                // The @CustomerIP parameter for this clause is bound after the
                                // query text is assembled.
                                sql += string.IsNullOrEmpty(CustomerIP) ? "" : " AND vip = @CustomerIP";

                                // An empty queryType adds no clause; otherwise one of two fixed
                                // fragments is chosen by whether it equals the default total text.
                                if (!string.IsNullOrEmpty(queryType))
                                {
                                    if (queryType.Equals(PublicClass.GetString(22680)))
                                    {
                                        sql += PublicClass.GetString(23862);
                                    }
                                    else
                                    {
                                        sql += PublicClass.GetString(23894);
                                    }
                                }

                                if (!string.IsNullOrEmpty(extraCondition))
                                {
                                    sql += PublicClass.GetString(23924) + extraCondition + PublicClass.GetString(23964);
                                }

                                // An empty site id adds no site filter.
                                if (strSiteId != "")
                                {
                                    if (strSiteId == PublicClass.GetString(23974))
                                    {
                                        sql += PublicClass.GetString(23984);
                                    }
                                    else
                                    {
                                        sql += PublicClass.GetString(24042) + strSiteId + PublicClass.GetString(23964);
                                    }
                                }

                                // The literal ① selects a different nickname fragment; in that
                                // branch NickName is never empty, so a fragment is always added,
                                // and both branches rely on the parameter bound further down.
                                if (NickName != "①")
                                {
                                    sql += string.IsNullOrEmpty(NickName) ? "" : PublicClass.GetString(24224);
                                }
                                else
                                {
                                    sql += string.IsNullOrEmpty(NickName) ? "" : PublicClass.GetString(24262);
                                }

                                // The filter text is placed into three statements, and one of them
                                // uses it twice. The adapter turns each result set into its own
                                // DataTable, in order, which gives the three tables read below.
                                string pageSql = PublicClass.GetString(24314);
                                string querySql = PublicClass.GetString(24438) + sql + PublicClass.GetString(24522);
                                querySql = querySql + PublicClass.GetString(24528) + sql + pageSql + PublicClass.GetString(24522);
                                querySql = querySql + PublicClass.GetString(26178) + sql + PublicClass.GetString(26334) + sql + PublicClass.GetString(26432);

                                cmd.CommandText = string.Format(querySql);
                                // Convert.ToDateTime throws on text it cannot parse, which ends in
                                // the catch and the error script.
                                cmd.Parameters.Add(new SQLiteParameter("@startTime", Convert.ToDateTime(startTime)));
                                cmd.Parameters.Add(new SQLiteParameter("@endTime", Convert.ToDateTime(endTime)));
                                // @LIMIT holds the number of rows to skip: page 3 at 20 rows per
                                // page gives (3 - 1) * 20 = 40, and page 1 gives 0.
                                cmd.Parameters.Add(new SQLiteParameter("@LIMIT", (Convert.ToInt32(CurrentPage) - 1) * Convert.ToInt32(lineCount)));
                                // The page size is bound as the raw string from the request, not
                                // as a converted number.
                                cmd.Parameters.Add(new SQLiteParameter(PublicClass.GetString(25154), lineCount));

                                if (!string.IsNullOrEmpty(queryTime))
                                {
                                    cmd.Parameters.Add(new SQLiteParameter(PublicClass.GetString(25176), queryTime));
                                }

                                if (!string.IsNullOrEmpty(pageflag))
                                {
                                    // Wrapped for a substring match: "abc" becomes "%abc%".
                                    cmd.Parameters.Add(new SQLiteParameter(PublicClass.GetString(25188), "%" + pageflag + "%"));
                                }

                                if (!string.IsNullOrEmpty(NickName))
                                {
                                    cmd.Parameters.Add(new SQLiteParameter(PublicClass.GetString(25214), NickName));
                                }

                                if (!string.IsNullOrEmpty(CustomerIP))
                                {
                                    cmd.Parameters.Add(new SQLiteParameter("@CustomerIP", CustomerIP));
                                }

                                // The connection is already open, so Fill runs the batch on it
                                // inside the open transaction and adds one table per result set.
                                SQLiteDataAdapter adapter = new SQLiteDataAdapter(cmd);
                                adapter.Fill(dataSource);
                            }
                        }
                    }


                    //总行数
                    if (dataSource != null && dataSource.Tables[2].Rows.Count > 0)
                    {
                        // Table 2's rows are merged into the page rows, and the stored total grows
                        // by their count: a total of "100" with 5 extra rows becomes "105". Fewer
                        // than three tables throws here, which the catch handles.
                        if (dataSource.Tables[2].Rows.Count > 0)
                            dataSource.Tables[1].Merge(dataSource.Tables[2]);
                        dataSource.Tables[0].Rows[0][PublicClass.GetString(25262)] = (Convert.ToInt32(dataSource.Tables[0].Rows[0][PublicClass.GetString(25262)]) + dataSource.Tables[2].Rows.Count).ToString();
                    }
                    //定义聊天数据
                    if (dataSource != null && dataSource.Tables.Count > 1)
                    {
                        // The total comes from the first row of table 0; an empty table 0 throws
                        // and reaches the catch.
                        totals = dataSource.Tables[0].Rows[0][PublicClass.GetString(25262)].ToString();
                        // status and noStatus are the two labels History can take.
                        string status = PublicClass.GetString(25268);
                        string noStatus = PublicClass.GetString(25430);

                        //历史相关数据查询
                        if (language.Length > 0)
                        {
                            // Filtering by language needs a second connection, because the first
                            // one was disposed once the batch was read.
                            using (SQLiteConnection scon = new SQLiteConnection(constr))
                            {
                                scon.Open();
                                using (SQLiteTransaction trans = scon.BeginTransaction())
                                {
                                    using (SQLiteCommand cmd = new SQLiteCommand(scon))
                                    {
                                        // Each page row costs one lookup query on the shared
                                        // command.
                                        foreach (DataRow row in dataSource.Tables[1].Rows)
                                        {
                                            bool hasFlag = false; //判断有无同聊天id
                                            cmd.CommandText = string.Format(PublicClass.GetString(25596), PublicClass.GetString(25750) + language + PublicClass.GetString(25758), "@ChatId");
                                            // Clearing the parameters stops each pass from adding
                                            // a second @ChatId to the command.
                                            cmd.Parameters.Clear();
                                            cmd.Parameters.Add(new SQLiteParameter("@ChatId", row["聊天id"].ToString()));
                                            // The reader only checks whether a first row exists
                                            // and is disposed before the next pass reuses the
                                            // command.
                                            using (SQLiteDataReader dataReader = cmd.ExecuteReader())
                                            {
                                                if (dataReader.Read())
                                                {
                                                    hasFlag = true;
                                                }
                                            }
                                            // Rows whose chat id the lookup does not find are
                                            // dropped from the result.
                                            if (!hasFlag)
                                            {
                                                continue;
                                            }
                                            // Fields are read by result column name; a column
                                            // missing from the result set throws and ends in the
                                            // error script.
                                            var chat = new Chat();
                                            chat.CustomerId = row["客户id"].ToString();
                                            chat.ChatId = row["聊天id"].ToString();
                                            chat.NickName = row["客户昵称"].ToString();
                                            chat.CustomerLevel = row["客户等级"].ToString();
                                            chat.CustomerIP = row["客户IP"].ToString();
                                            chat.CustomerAge = row["客户年龄"].ToString();
                                            chat.CustomerPhone = row["客户手机"].ToString();
                                            chat.CustomerQQ = row["客户QQ"].ToString();
                                            chat.CustomerMail = row["客户Email"].ToString();
                                            chat.LuRuTime = row["录入时间"].ToString();
                                            chat.WeChat = row["微信"].ToString();
                                            chat.CustomerSex = row["性别"].ToString();
                                            chat.CustomerAddress = row["所在地"].ToString();
                                            chat.ServiceName = row["客服昵称"].ToString();
                                            chat.OpenWinTime = row["咨询时间"].ToString();
                                            chat.Question = row["咨询内容"].ToString();
                                            chat.Answer = row["回复内容"].ToString();
                                            chat.VURL = row["访问URL"].ToString();
                                            // DataRow gives DBNull, not null, for an empty cell,
                                            // and its empty string also yields noStatus; only the
                                            // literal ① yields status.
                                            chat.History = row["历史记录"] == null ? noStatus : row["历史记录"].ToString().Equals("①") ? status : noStatus;
                                            chat.tbb = row["其它联系方式"].ToString();
                                            chats.Add(chat);
                                        }
                                        // In this branch the total becomes the number of chats
                                        // kept on this page, replacing the count from table 0.
                                        totals = Enumerable.Count(chats).ToString();
                                    }
                                    // The lookups only read, so the commit just closes the
                                    // transaction.
                                    trans.Commit();
                                }
                            }
                        }
                        else
                        {
                            // Without a language value, every page row becomes a Chat with no
                            // extra lookup.
                            foreach (DataRow row in dataSource.Tables[1].Rows)
                            {
                                var chat = new Chat();
                                chat.CustomerId = row["客户id"].ToString();
                                chat.ChatId = row["聊天id"].ToString();
                                chat.NickName = row["客户昵称"].ToString();
                                chat.CustomerLevel = row["客户等级"].ToString();
                                chat.CustomerIP = row["客户IP"].ToString();
                                chat.CustomerAge = row["客户年龄"].ToString();
                                chat.CustomerPhone = row["客户手机"].ToString();
                                chat.CustomerQQ = row["客户QQ"].ToString();
                                chat.CustomerMail = row["客户Email"].ToString();
                                chat.LuRuTime = row["录入时间"].ToString();
                                chat.WeChat = row["微信"].ToString();
                                chat.CustomerSex = row["性别"].ToString();
                                chat.CustomerAddress = row["所在地"].ToString();
                                chat.ServiceName = row["客服昵称"].ToString();
                                chat.OpenWinTime = row["咨询时间"].ToString();
                                chat.Question = row["咨询内容"].ToString();
                                chat.Answer = row["回复内容"].ToString();
                                chat.VURL = row["访问URL"].ToString();
                                chat.History = row["历史记录"] == null ? noStatus : row["历史记录"].ToString().Equals("①") ? status : noStatus;
                                chat.tbb = row["其它联系方式"].ToString();
                                chats.Add(chat);
                            }
                        }
                    }

                    // Rebuilds each Chat from its own properties; those never set above, such as
                    // CustomerInfo or ServiceSkill, keep their default values and are serialized
                    // that way.
                    chats = chats.Select(row =>new Chat
                        {
                            ChatId = row.ChatId,
                            History = row.History,
                            CustomerId = row.CustomerId,
                            NickName = row.NickName,
                            CustomerLevel = row.CustomerLevel,
                            CustomerIP = row.CustomerIP,
                            CustomerAge = row.CustomerAge,
                            CustomerPhone =row.CustomerPhone,
                            CustomerQQ = row.CustomerQQ,
                            CustomerMail = row.CustomerMail,
                            LuRuTime = row.LuRuTime,
                            WeChat = row.WeChat,
                            CustomerInfo = row.CustomerInfo ,
                            CustomerSex = row.CustomerSex,
                            CustomerAddress = row.CustomerAddress,
                            ServiceName =  row.ServiceName,
                            ServiceSkill =  row.ServiceSkill,
                            OpenWinTime = row.OpenWinTime,
                            OpenWinStopTime = row.OpenWinStopTime,
                            Question = row.Question,
                            Answer = row.Answer,
                            VURL = row.VURL,
                            ChatTab = row.ChatTab,
                            QuestionTime = row.QuestionTime,
                            LivechatTime = row.LivechatTime,
                            sfzdhf = row.sfzdhf,
                            tbb = row.tbb
                        }).ToList();

                    //添加表头
                    var properties = typeof(Chat).GetProperties();
                    // Column settings come from this model: name, visibility, change type and an
                    // ordering ID.
                    ReportXMLModel reader = new ReportXMLModel(0);
                    List<HistoryMainTableColumn> colunmList = new List<HistoryMainTableColumn>();
                    // A property becomes a column only when it matches a configured, visible
                    // column by name; the loops produce property order first, and the sort below
                    // replaces it.
                    for (int propertyIndex = 0; propertyIndex < properties.Length; propertyIndex++)
                    {
                        for (int columnIndex = 0; columnIndex < reader.ColumnList.Count(); columnIndex++)
                        {
                            if (properties[propertyIndex].Name.Equals(reader.ColumnList[columnIndex].ProName) &&
                                (reader.ColumnList[columnIndex].IsShow))
                            {
                                // The column named other contact methods is left out unless the
                                // user's OtherRole is either system permission or permission to
                                // view other contact methods.
                                if ((PublicClass.UserInfoModelObj.OtherRole != "系统权限")
                                && (PublicClass.UserInfoModelObj.OtherRole != "查看其他联系方式")
                                && (reader.ColumnList[columnIndex].ProName == "其它联系方式"))
                                {
                                    continue;
                                }
                                // The header title comes from the property's TitleAttrbute; a
                                // matching property without one gives a null cast, and reading
                                // Title then throws into the catch.
                                colunmList.Add(new HistoryMainTableColumn()
                                {
                                    ProName = reader.ColumnList[columnIndex].ProName,
                                    Attr = ((TitleAttrbute)(properties[propertyIndex].GetCustomAttributes(true).FirstOrDefault(row => row is TitleAttrbute))).Title,
                                    ConvertType = "",
                                    ChangType = reader.ColumnList[columnIndex].ChangeType
                                });
                            }
                        }
                    }
                    //根据表头列的显示先后顺序对列重新排序
                    colunmList = colunmList.OrderBy(row => row.ID).ToList();
                    // The script joins the chats JSON, total, customer level and columns JSON with
                    // one fixed separator, between an opening fragment and a closing fragment, and
                    // is queued for the container element.
                    AddTaskToThreadPool(GetDomId(pForm.mainForm.this_asyWeb, "container"),
                        PublicClass.GetString(26154) + JsonConvert.SerializeObject(chats) + PublicClass.GetString(22816) + totals.ToString() + PublicClass.GetString(22816) + CustomerLevel + PublicClass.GetString(22816) + JsonConvert.SerializeObject(colunmList) + PublicClass.GetString(1700));
                }
                catch (Exception ex)
                {
                    // The exception is logged first; the page then gets a fixed message serialized
                    // as a JSON string, in place of any data.
                    WriteLog(ex);
                    AddTaskToThreadPool(GetDomId(pForm.mainForm.this_asyWeb, "container"),
                        PublicClass.GetString(1660) + JsonConvert.SerializeObject(PublicClass.GetString(8036)) + PublicClass.GetString(1700));
                }
            }
            finally
            {
                // Queued after both the success script and the error script, so the page always
                // gets this final call once parsing has succeeded.
                AddTaskToThreadPool(GetDomId(pForm.mainForm.this_asyWeb, "container"), PublicClass.GetString(22778));
            }

        }


    }
}
