/*
 * Answers a JavaScript call from the Chromium page with one page of stored chat sessions for the
 * current site. Thirty positional arguments carry the filters. Visitor-side filters narrow a query
 * on the Chats table in the site's chat database. When any customer-side filter or userCompany is
 * set, each Chats row also triggers a query on the CcInfo.db table named by userCompany. Chat
 * records are built from a per-session _Cat.db task table when PublicClass reports that file
 * exists, and from the Chats row otherwise. A second counting query over Chats then adds to the
 * same running total, and the collected list is sliced in memory to the requested page and sent
 * back to the page as JSON.
 */
using Chromium;
using Chromium.Remote.Event;
using IxreDor.Common;
using IxreDor.Model;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using Net.HtmlUI.ChromiumCore;
using Net.HtmlUI;
using System.Data.SQLite;
using System.Web;

namespace IxreDor.BusinessLogic
{
    public partial class GetChatBLL: JSObject
    {
        #region GetChatWithPagingGao  
        /// <summary>
        /// Invoked by the browser bridge with a function name and an argument array. Its only
        /// output is the script call made through pForm at the end of the try block; an exception
        /// inside that block is logged instead and no reply is sent. Callers must pass at least 30
        /// arguments, in the order read below, and none may be null, because every position is read
        /// with ToString before the try block starts.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void GetChatWithPagingGao(object sender, Chromium.Remote.Event.CfrV8HandlerExecuteEventArgs e)
        {
            // A missing or empty argument list returns at once without calling back, so the page
            // receives no result at all for that call.
            if (e.Arguments == null || ((object[])e.Arguments).Length == 0)
                return;

            // Arguments 0 and 1 must be text that Convert.ToDateTime can parse, because both
            // queries turn them into DateTime parameters for the utime and ctime comparisons.
            string beginTime = ((object[])e.Arguments)[0].ToString(); //聊天开始时间
            string endTime = ((object[])e.Arguments)[1].ToString(); //聊天结束的时间
            string userName = ((object[])e.Arguments)[2].ToString(); //访客名字
            string customerId = ((object[])e.Arguments)[3].ToString();  //访客ID
            string source = ((object[])e.Arguments)[4].ToString();   //访客来源
            string ips = ((object[])e.Arguments)[5].ToString();  //  ip地址
            string eMail = ((object[])e.Arguments)[6].ToString();  // 邮件
            string qq = ((object[])e.Arguments)[7].ToString();  //qq
            string tel = ((object[])e.Arguments)[8].ToString();  // 电话 
            string title = ((object[])e.Arguments)[9].ToString(); // 标题
            string session = ((object[])e.Arguments)[10].ToString();  //聊天会话
            string userId = ((object[])e.Arguments)[11].ToString(); // 客服id 
            string staffName = ((object[])e.Arguments)[12].ToString();
            string content = ((object[])e.Arguments)[13].ToString();  // 聊天内容
            string ip = ((object[])e.Arguments)[14].ToString(); // ip
            string address = ((object[])e.Arguments)[15].ToString();  //客户的地区信息
            string leaveWord = ((object[])e.Arguments)[16].ToString();  //是否存在留言信息
            string reqUrl = ((object[])e.Arguments)[17].ToString();  // 链接
            string orderId = ((object[])e.Arguments)[18].ToString(); // 订单号
            string mobilePhone = ((object[])e.Arguments)[19].ToString(); // 手机
            string userCompany = ((object[])e.Arguments)[20].ToString(); // 公司名
            string cusName = ((object[])e.Arguments)[21].ToString(); // 顾客名
            string cusQQ = ((object[])e.Arguments)[22].ToString(); // 顾客QQ
            string cusWechat = ((object[])e.Arguments)[23].ToString(); // 顾客微信
            string cusMail = ((object[])e.Arguments)[24].ToString(); // 邮件
            string cusTel = ((object[])e.Arguments)[25].ToString();  // 电话
            // pid is read here so that the argument positions after it stay aligned, but nothing
            // later in this method refers to it.
            string pid = ((object[])e.Arguments)[26].ToString(); // 本地服务端的ID 
            var clientId = ((object[])e.Arguments)[27].ToString();
            // pageIndex and pageSize stay strings here. They are parsed with Convert.ToInt32 only
            // when the final page is sliced, so text that is not a number fails there and is
            // logged by the catch.
            var pageIndex = ((object[])e.Arguments)[28].ToString() ?? "1";
            var pageSize = ((object[])e.Arguments)[29].ToString() ?? "15";
            // total is shared by both passes. The first loop over Chats rows adds to it, and the
            // second counting loop adds to the same variable, so the value sent back is the sum of
            // both contributions.
            int total = 0;

            // Every Chat record from every matching session is gathered here before any paging
            // happens. The page requested by the caller is cut out of this list only at the very
            // end.
            var strListChat = new List<Chat>();

            // The database paths are relative. A folder named after PublicClass.currentSiteId
            // holds the chat database, CcInfo.db and the per-session _Cat.db files.
            var dbPath = Path.Combine($"{PublicClass.currentSiteId.ToString()}", PublicClass.chatAndMsgDbFileName);

            try
            {
                var ccPath = Path.Combine($"{PublicClass.currentSiteId.ToString()}", "CcInfo.db");
                // userCompany becomes a quoted SQLite identifier and is used as a table name in
                // CcInfo.db, because table names cannot be bound as parameters. Each embedded
                // double quote is doubled, so ab"c becomes "ab""c".
                var ccTable = "\"" + userCompany.Replace("\"", "\"\"") + "\"";
                // One connection and one transaction cover both passes over Chats. The transaction
                // is committed only after the second pass finishes.
                using (var connection = new SQLiteConnection("data source=" + dbPath))
                {
                    connection.Open();
                    using (var transaction = connection.BeginTransaction())
                    {
                        var command = new SQLiteCommand(connection);
                        // The base filter keeps sessions whose utime is on or after the start and
                        // whose ctime is on or before the end, and only rows for this clientId.
                        // Optional conditions are appended after it, each as " And ...", so this
                        // WHERE clause must stay first.
                        string sql = @"select * from Chats where  utime>=@beginTime And ctime<=@endTime And clientId = @clientId";

                        // The name and customerId filters are prefix matches through LIKE with a
                        // trailing '%', so "ab" matches "abc". The remaining optional filters
                        // below are exact equality.
                        if (!string.IsNullOrEmpty(userName))
                            sql += " And name  like @name || '%'";
                        if (!string.IsNullOrEmpty(customerId))
                            sql += " And customerId like @customerId || '%'";
                        if (!string.IsNullOrEmpty(source))
                            sql += " And source=@source";
                        if (!string.IsNullOrEmpty(ips))
                            sql += " And ips=@ips";
                        if (!string.IsNullOrEmpty(eMail))
                            sql += " And eMail=@eMail";
                        if (!string.IsNullOrEmpty(qq))
                            sql += " And qq=@qq";
                        if (!string.IsNullOrEmpty(title))
                            sql += " And title=@title";
                        if (!string.IsNullOrEmpty(userId))
                            sql += " And userId=@userId";
                        if (!string.IsNullOrEmpty(reqUrl))
                            sql += " And reqUrl=@reqUrl";
                        if (!string.IsNullOrEmpty(tel))
                            sql += " And tel=@tel";

                        // ORDER BY has to be appended after every optional condition. Newest utime
                        // comes first, which sets the order of strListChat and so decides which
                        // sessions fall on the first page.
                        sql += " Order By utime desc";

                        command.CommandText = sql;
                        // An unparsable date throws a FormatException here. The catch below logs
                        // it and the page gets no reply.
                        var paramBeginTime = new SQLiteParameter("@beginTime", Convert.ToDateTime(beginTime));
                        // The end parameter is moved one day later. An end value given without a
                        // time of day parses as midnight, so a ctime later on that same day still
                        // passes: with end "D" the query compares ctime against midnight of D plus
                        // one day.
                        var paramEndTime = new SQLiteParameter("@endTime", Convert.ToDateTime(endTime).AddDays(1));
                        var paramSkip = new SQLiteParameter("@skip", (Convert.ToInt32(pageIndex) - 1) * Convert.ToInt32(pageSize));
                        var paramTake = new SQLiteParameter("@take", pageSize);
                        var paramClientId = new SQLiteParameter("@clientId", clientId);
                        command.Parameters.Add(paramBeginTime);
                        command.Parameters.Add(paramEndTime);
                        command.Parameters.Add(paramSkip);
                        command.Parameters.Add(paramTake);
                        command.Parameters.Add(paramClientId);

                        // Each parameter is added only under the same condition that appended its
                        // placeholder above. Adding a condition in one place without the other
                        // leaves the SQL and its parameters out of step.
                        if (!string.IsNullOrEmpty(userName))
                        {
                            var paramName = new SQLiteParameter("@name", userName);
                            command.Parameters.Add(paramName);
                        }
                        if (!string.IsNullOrEmpty(customerId))
                        {
                            var paramCustomerId = new SQLiteParameter("@customerId", customerId);
                            command.Parameters.Add(paramCustomerId);
                        }
                        if (!string.IsNullOrEmpty(source))
                        {
                            var paramSource = new SQLiteParameter("@source", source);
                            command.Parameters.Add(paramSource);
                        }
                        if (!string.IsNullOrEmpty(ips))
                        {
                            var paramIps = new SQLiteParameter("@ips", ips);
                            command.Parameters.Add(paramIps);
                        }
                        if (!string.IsNullOrEmpty(eMail))
                        {
                            var paramEMail = new SQLiteParameter("@eMail", eMail);
                            command.Parameters.Add(paramEMail);
                        }
                        if (!string.IsNullOrEmpty(qq))
                        {
                            var paramQQ = new SQLiteParameter("@qq", qq);
                            command.Parameters.Add(paramQQ);
                        }
                        if (!string.IsNullOrEmpty(title))
                        {
                            var paramTitle = new SQLiteParameter("@title", title);
                            command.Parameters.Add(paramTitle);
                        }
                        if (!string.IsNullOrEmpty(userId))
                        {
                            var paramUserId = new SQLiteParameter("@userId", userId);
                            command.Parameters.Add(paramUserId);
                        }
                        if (!string.IsNullOrEmpty(reqUrl))
                        {
                            var paramReqUrl = new SQLiteParameter("@reqUrl", reqUrl);
                            command.Parameters.Add(paramReqUrl);
                        }
                        if (!string.IsNullOrEmpty(tel))
                        {
                            var paramTel = new SQLiteParameter("@tel", tel);
                            command.Parameters.Add(paramTel);
                        }

                        // Each Chats row that matches is handled on its own. It either contributes
                        // Chat records and adds to total, or only adds to total.
                        using (var reader = command.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                //买家姓名、客服名字、内容为空，并且留言信息手机 
                                if (!(string.IsNullOrEmpty(cusName) && string.IsNullOrEmpty(orderId)
                                  && string.IsNullOrEmpty(cusMail) && string.IsNullOrEmpty(cusQQ)
                                  && string.IsNullOrEmpty(cusTel) && string.IsNullOrEmpty(cusWechat)
                                      && string.IsNullOrEmpty(mobilePhone)) || !string.IsNullOrEmpty(userCompany))
                                {
                                    // catDbPath is built from the session in column 0 and is
                                    // passed only to GetCatMsg for message text. The task table
                                    // itself is read from newcatDbPath, which GetCatDbName derives
                                    // from the session and visitorId.
                                    var catDbPath = Path.Combine($"{PublicClass.currentSiteId.ToString()}", reader[0].ToString() + "_Cat.db");
                                    // A new connection and transaction on CcInfo.db are opened for
                                    // every Chats row that reaches this branch, and both are
                                    // disposed before the next row is read.
                                    using (var ccConnection = new SQLiteConnection("data source=" + ccPath))
                                    {
                                        ccConnection.Open();
                                        using (var ccTransaction = ccConnection.BeginTransaction())
                                        {
                                            var ccCommand = new SQLiteCommand(ccConnection);
                                            // The table name comes from ccTable, built above.
                                            // count(1) without GROUP BY yields exactly one row
                                            // even when nothing matches, so the read loop below
                                            // runs once per Chats row whatever the count is.
                                            string ccsql = $@"Select count(1) From {ccTable} As Cc";

                                            // When the session in column 0 is not empty, the Cc
                                            // table is joined with the connect table on their cc
                                            // columns, limited to this clientId and to this
                                            // session.
                                            if (!string.IsNullOrEmpty(reader[0].ToString()))
                                            {
                                                ccsql += " INNER JOIN connect As Conn ON Cc.cc == Conn.cc and clientId = @clientId";
                                                ccsql += " where session=@session";
                                                var paramSession = new SQLiteParameter("@session", reader[0].ToString());
                                                ccCommand.Parameters.Add(paramSession);
                                                var paramCcClientId = new SQLiteParameter("@clientId", clientId);
                                                ccCommand.Parameters.Add(paramCcClientId);
                                            }
                                            // The stored name is lowercased before the prefix
                                            // match against cusName as passed, so "ab" matches a
                                            // stored "Abc".
                                            if (!string.IsNullOrEmpty(cusName))
                                            {
                                                ccsql += " And Lower(Cc.name)  like @cusName || '%'";
                                                var paramCusName = new SQLiteParameter("@cusName", cusName);
                                                ccCommand.Parameters.Add(paramCusName);
                                            }

                                            // The customer-side filters are exact equality on Cc
                                            // columns. The parameter names @eMail, @qq and @tel
                                            // are also used by the Chats query, but these belong
                                            // to ccCommand, a separate command, so they do not
                                            // clash.
                                            if (!string.IsNullOrEmpty(orderId))
                                            {
                                                ccsql += " And Cc.orderId=@orderId";
                                                var paramOrderId = new SQLiteParameter("@orderId", orderId);
                                                ccCommand.Parameters.Add(paramOrderId);
                                            }
                                            if (!string.IsNullOrEmpty(cusMail))
                                            {
                                                ccsql += " And Cc.eMail=@eMail";
                                                var paramEMail = new SQLiteParameter("@eMail", cusMail);
                                                ccCommand.Parameters.Add(paramEMail);
                                            }

                                            if (!string.IsNullOrEmpty(cusQQ))
                                            {
                                                ccsql += " And Cc.qq=@qq";
                                                var paramQQ = new SQLiteParameter("@qq", cusQQ);
                                                ccCommand.Parameters.Add(paramQQ);
                                            }
                                            if (!string.IsNullOrEmpty(cusTel))
                                            {
                                                ccsql += " And Cc.tel=@tel";
                                                var paramTel = new SQLiteParameter("@tel", cusTel);
                                                ccCommand.Parameters.Add(paramTel);
                                            }

                                            if (!string.IsNullOrEmpty(mobilePhone))
                                            {
                                                ccsql += " And Cc.mobilePhone=@mobilePhone";
                                                var paramMobilePhone = new SQLiteParameter("@mobilePhone", mobilePhone);
                                                ccCommand.Parameters.Add(paramMobilePhone);
                                            }

                                            if (!string.IsNullOrEmpty(cusWechat))
                                            {
                                                ccsql += " And Cc.weChat=@weChat";
                                                var paramWeChat = new SQLiteParameter("@weChat", cusWechat);
                                                ccCommand.Parameters.Add(paramWeChat);
                                            }

                                            // This runs the count with every appended condition
                                            // and its parameters in place.
                                            using (var ccReader = ccCommand.ExecuteReader())
                                            {
                                                while (ccReader.Read())
                                                {
                                                    // total grows by the total value of the current
                                                    // Chats row plus the total value read from the Cc
                                                    // result row.
                                                    total = total + Convert.ToInt32(reader["total"].ToString()) + Convert.ToInt32(ccReader["total"].ToString());

                                                    // Whether a _Cat.db file exists for this session and
                                                    // visitorId decides where the Chat records come
                                                    // from. With the file, there is one record per task
                                                    // row; without it, there is a single record built
                                                    // from the Chats row.
                                                    bool isCatDbFileExist = PublicClass.IsCatDbFileExist(reader[0].ToString(), reader["visitorId"].ToString());
                                                    if (isCatDbFileExist)
                                                    {
                                                        // GetCatDbName returns the base name of the database
                                                        // file, and "_Cat.db" is appended to it inside the
                                                        // site folder.
                                                        var dbName = PublicClass.GetCatDbName(reader[0].ToString(), reader["visitorId"].ToString());
                                                        var newcatDbPath = Path.Combine($"{PublicClass.currentSiteId.ToString()}", dbName + "_Cat.db");

                                                        using (var catConnection = new SQLiteConnection("data source=" + newcatDbPath))
                                                        {
                                                            catConnection.Open();
                                                            using (var catTransaction = catConnection.BeginTransaction())
                                                            {
                                                                var catCommand = new SQLiteCommand(catConnection);
                                                                // With no content filter, every task row in the file
                                                                // becomes a Chat record.
                                                                string catsql = $@"select * from task";

                                                                if (!string.IsNullOrEmpty(content))
                                                                    catsql += " where content Like '%' || @content || '%'";

                                                                catCommand.CommandText = catsql;

                                                                if (!string.IsNullOrEmpty(content))
                                                                {
                                                                    var paramContent = new SQLiteParameter("@content", content);
                                                                    catCommand.Parameters.Add(paramContent);
                                                                }

                                                                using (var catReader = catCommand.ExecuteReader())
                                                                {
                                                                    while (catReader.Read())
                                                                    {
                                                                        // Visit details such as the IP, URL, address and
                                                                        // times come from the task row. Session-level fields
                                                                        // such as customerId, name, queue data, source and
                                                                        // staffName are copied from the current Chats row,
                                                                        // so every task of one session shares them.
                                                                        var chat = new Chat();
                                                                        chat.CsId = catReader["CsID"].ToString();
                                                                        chat.Host = catReader["Host"].ToString();
                                                                        chat.Ip = catReader["IP"].ToString();
                                                                        chat.ReqUrl = catReader["ReqUrl"].ToString();
                                                                        chat.Address = catReader["Address"].ToString();
                                                                        chat.BeginTime = catReader["BeginTime"].ToString();
                                                                        chat.EMail = catReader["EMail"].ToString();
                                                                        chat.QQ = catReader["QQ"].ToString();
                                                                        chat.Tel = catReader["Tel"].ToString();
                                                                        chat.LeaveWord = catReader["LeaveWord"].ToString();
                                                                        chat.Title = catReader["Title"].ToString();
                                                                        chat.QsTime1 = catReader["QSTime1"].ToString();
                                                                        chat.JsTime1 = catReader["JSTime1"].ToString();
                                                                        chat.CsgsfTime1 = catReader["CSGSFTime1"].ToString();
                                                                        chat.CfTime = catReader["CFTime"].ToString();

                                                                        // The message text is looked up in the session-based
                                                                        // file by CsID, and a null result is stored as an
                                                                        // empty string.
                                                                        chat.Content = Common.PublicClass.GetCatMsg(catDbPath, catReader["CsID"].ToString(), "") ?? "";
                                                                        chat.CreateTime = catReader["CreateTime"].ToString();
                                                                        chat.CustomerId = reader["customerId"].ToString();
                                                                        // Column 0 of Chats is used as the session id
                                                                        // throughout this method, so the column order of
                                                                        // Chats matters.
                                                                        chat.Session = reader[0].ToString();
                                                                        chat.EndTime = reader["endTime"].ToString();
                                                                        chat.IpAddress = reader["ipaddress"].ToString();
                                                                        chat.IsJoinQueue = reader["isJoinQueue"].ToString();
                                                                        chat.Name = reader["name"].ToString();
                                                                        chat.QueueTime = reader["queueTime"].ToString();
                                                                        chat.Source = reader["source"].ToString();
                                                                        chat.StaffName = reader["staffName"].ToString();
                                                                        chat.EffectiveDuration = reader["effectiveDuration"].ToString();

                                                                        strListChat.Add(chat);
                                                                    }
                                                                }

                                                                // Only reads happened on this connection, so the
                                                                // commit just ends the transaction before the
                                                                // connection is disposed.
                                                                catTransaction.Commit();
                                                            }
                                                        }
                                                    }
                                                    else
                                                    {
                                                        // Without a _Cat.db file, one Chat record is built
                                                        // entirely from the current Chats row.
                                                        var chat = new Chat();
                                                        chat.Session = reader["customerId"].ToString();
                                                        chat.Name = reader["name"].ToString();
                                                        chat.CreateTime = reader["createTime"].ToString();
                                                        chat.CustomerId = reader["customerId"].ToString();
                                                        chat.Session = reader[0].ToString();
                                                        chat.EndTime = reader["endTime"].ToString();
                                                        chat.IpAddress = reader["ipaddress"].ToString();
                                                        chat.IsJoinQueue = reader["isJoinQueue"].ToString();
                                                        chat.QueueTime = reader["queueTime"].ToString();
                                                        chat.Source = reader["source"].ToString();
                                                        chat.StaffName = reader["staffName"].ToString();
                                                        chat.Host = reader["host"].ToString();
                                                        // The IP and ReqUrl values are read by position,
                                                        // columns 12 and 17 of the Chats row. Changing the
                                                        // column order of Chats changes which values land in
                                                        // these fields.
                                                        chat.Ip = reader[12].ToString();
                                                        chat.ReqUrl = reader[17].ToString();
                                                        chat.Address = reader["address"].ToString();
                                                        chat.BeginTime = reader["beginTime"].ToString();
                                                        chat.EMail = reader["eMail"].ToString();
                                                        chat.QQ = reader["qq"].ToString();
                                                        chat.Tel = reader["tel"].ToString();
                                                        chat.LeaveWord = reader["leaveWord"].ToString();
                                                        chat.EffectiveDuration = reader["effectiveDuration"].ToString();
                                                        chat.Title = reader["title"].ToString();

                                                        // In this branch the session id from column 0 is the
                                                        // second argument to GetCatMsg, where the other
                                                        // branch passes CsID. The result is stored as
                                                        // returned, without the empty-string fallback used
                                                        // above.
                                                        string context = PublicClass.GetCatMsg(catDbPath, reader[0].ToString(), "");

                                                        chat.Content = context;
                                                        strListChat.Add(chat);
                                                    }
                                                }

                                                // The commit ends the read-only transaction on
                                                // CcInfo.db for this Chats row.
                                                ccTransaction.Commit();
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    // With no customer-side filter and no userCompany, no other
                                    // database is opened for the row, and only its total value is
                                    // added.
                                    total += Convert.ToInt32(reader["total"].ToString());
                                }
                            }
                        }

                        // The second pass reuses the same connection and the outer transaction,
                        // after the first reader has been disposed.
                        var command2 = new SQLiteCommand(connection);

                        // count(1) returns one row holding the number of Chats rows that match.
                        // The optional conditions below follow the same ones as the first query.
                        string sql2 = @"select count(1) from Chats where  utime>=@beginTime 
                                   And ctime<=@endTime And clientId  = @clientId";

                        // Here name and customerId are compared by exact equality, while the first
                        // query matched them by prefix, so both counts can differ for the same
                        // input.
                        if (!string.IsNullOrEmpty(userName))
                        {
                            sql2 += " And name=@name ";
                        }
                        if (!string.IsNullOrEmpty(customerId))
                        {
                            sql2 += "  And customerId=@customerId ";
                        }

                        if (!string.IsNullOrEmpty(source))
                        {
                            sql2 += " And source=@source";
                        }

                        if (!string.IsNullOrEmpty(ips))
                        {
                            sql2 += " And ips=@ips";
                        }

                        if (!string.IsNullOrEmpty(eMail))
                        {
                            sql2 += " And eMail=@eMail ";
                        }
                        if (!string.IsNullOrEmpty(qq))
                        {
                            sql2 += " And qq=@qq ";
                        }
                        if (!string.IsNullOrEmpty(title))
                        {
                            sql2 += " And title=@title ";
                        }
                        if (!string.IsNullOrEmpty(userId))
                        {
                            sql2 += " And userId=@userId";
                        }
                        if (!string.IsNullOrEmpty(reqUrl))
                        {
                            sql2 += " And reqUrl=@reqUrl ";
                        }
                        if (!string.IsNullOrEmpty(tel))
                        {
                            sql2 += " And tel=@tel ";
                        }


                        command2.CommandText = sql2;
                        var paramBeginTime2 = new SQLiteParameter("@beginTime", Convert.ToDateTime(beginTime));
                        // This end parameter is not moved forward a day the way the first query's
                        // was, so the count uses the end time exactly as parsed.
                        var paramEndTime2 = new SQLiteParameter("@endTime", Convert.ToDateTime(endTime));
                        var paramClientId2 = new SQLiteParameter("@clientId", clientId);
                        command2.Parameters.Add(paramBeginTime2);
                        command2.Parameters.Add(paramEndTime2);
                        command2.Parameters.Add(paramClientId2);


                        if (!string.IsNullOrEmpty(userName))
                        {
                            var paramName = new SQLiteParameter("@name", userName);
                            command2.Parameters.Add(paramName);
                        }
                        if (!string.IsNullOrEmpty(customerId))
                        {
                            var paramCustomerId = new SQLiteParameter("@customerId", customerId);
                            command2.Parameters.Add(paramCustomerId);
                        }
                        if (!string.IsNullOrEmpty(source))
                        {
                            var paramSource = new SQLiteParameter("@source", source);
                            command2.Parameters.Add(paramSource);
                        }
                        if (!string.IsNullOrEmpty(ips))
                        {
                            var paramIps = new SQLiteParameter("@ips", ips);
                            command2.Parameters.Add(paramIps);
                        }
                        if (!string.IsNullOrEmpty(eMail))
                        {
                            var paramEMail = new SQLiteParameter("@eMail", eMail);
                            command2.Parameters.Add(paramEMail);
                        }
                        if (!string.IsNullOrEmpty(qq))
                        {
                            var paramQQ = new SQLiteParameter("@qq", qq);
                            command2.Parameters.Add(paramQQ);
                        }
                        if (!string.IsNullOrEmpty(title))
                        {
                            var paramTitle = new SQLiteParameter("@title", title);
                            command2.Parameters.Add(paramTitle);
                        }
                        if (!string.IsNullOrEmpty(userId))
                        {
                            var paramUserId = new SQLiteParameter("@userId", userId);
                            command2.Parameters.Add(paramUserId);
                        }
                        if (!string.IsNullOrEmpty(reqUrl))
                        {
                            var paramReqUrl = new SQLiteParameter("@reqUrl", reqUrl);
                            command2.Parameters.Add(paramReqUrl);
                        }
                        if (!string.IsNullOrEmpty(tel))
                        {
                            var paramTel = new SQLiteParameter("@tel", tel);
                            command2.Parameters.Add(paramTel);
                        }

                        // The count query yields one row, so this loop body runs once, with
                        // reader[0] holding the count.
                        using (var reader = command2.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                if (!(string.IsNullOrEmpty(cusName) && string.IsNullOrEmpty(orderId)
                                    && string.IsNullOrEmpty(cusMail) && string.IsNullOrEmpty(cusQQ)
                                    && string.IsNullOrEmpty(cusTel) && string.IsNullOrEmpty(cusWechat)
                                        && string.IsNullOrEmpty(mobilePhone)) || !string.IsNullOrEmpty(userCompany))
                                {

                                    // This is the same customer-side test as in the first pass.
                                    // When it holds, CcInfo.db is queried again, this time for the
                                    // rows themselves instead of a count.
                                    using (var ccConnection = new SQLiteConnection("data source=" + ccPath))
                                    {
                                        ccConnection.Open();
                                        using (var ccTransaction = ccConnection.BeginTransaction())
                                        {
                                            var ccCommand = new SQLiteCommand(ccConnection);

                                            //不能使用count函数，因为sql语句使用了内连接的形式，会出现重复的数量，所以只能查询一列判断
                                            string ccsql = $@"Select Cc.name From {ccTable} As Cc";
                                            // This is the same session join as in the first pass,
                                            // keyed here by reader[0] of the count row.
                                            if (!string.IsNullOrEmpty(reader[0].ToString()))
                                            {
                                                ccsql += "  INNER JOIN connect As Conn ON Cc.cc == Conn.cc and clientId = @clientId";
                                                ccsql += " where session=@session";
                                                var paramSession = new SQLiteParameter("@session", reader[0].ToString());
                                                ccCommand.Parameters.Add(paramSession);
                                                var paramCcClientId = new SQLiteParameter("@clientId", clientId);
                                                ccCommand.Parameters.Add(paramCcClientId);
                                            }
                                            // The filters are built the same way as in the first
                                            // pass, with parameters bound on this separate
                                            // ccCommand.
                                            if (!string.IsNullOrEmpty(cusName))
                                            {
                                                ccsql += " And Lower(Cc.name)  like @cusName || '%'";
                                                var paramCusName = new SQLiteParameter("@cusName", cusName);
                                                ccCommand.Parameters.Add(paramCusName);
                                            }

                                            if (!string.IsNullOrEmpty(orderId))
                                            {
                                                ccsql += " And Cc.orderId=@orderId";
                                                var paramOrderId = new SQLiteParameter("@orderId", orderId);
                                                ccCommand.Parameters.Add(paramOrderId);
                                            }

                                            if (!string.IsNullOrEmpty(cusMail))
                                            {
                                                ccsql += " And Cc.eMail=@eMail";
                                                var paramEMail = new SQLiteParameter("@eMail", cusMail);
                                                ccCommand.Parameters.Add(paramEMail);
                                            }
                                            if (!string.IsNullOrEmpty(cusQQ))
                                            {
                                                ccsql += " And Cc.qq=@qq";
                                                var paramQQ = new SQLiteParameter("@qq", cusQQ);
                                                ccCommand.Parameters.Add(paramQQ);
                                            }
                                            if (!string.IsNullOrEmpty(cusTel))
                                            {
                                                ccsql += " And Cc.tel=@tel";
                                                var paramTel = new SQLiteParameter("@tel", cusTel);
                                                ccCommand.Parameters.Add(paramTel);
                                            }

                                            if (!string.IsNullOrEmpty(mobilePhone))
                                            {
                                                ccsql += " And Cc.mobilePhone=@mobilePhone";
                                                var paramMobilePhone = new SQLiteParameter("@mobilePhone", mobilePhone);
                                                ccCommand.Parameters.Add(paramMobilePhone);
                                            }
                                            if (!string.IsNullOrEmpty(cusWechat))
                                            {
                                                ccsql += " And Cc.weChat=@weChat";
                                                var paramWeChat = new SQLiteParameter("@weChat", cusWechat);
                                                ccCommand.Parameters.Add(paramWeChat);
                                            }

                                            using (var ccReader = ccCommand.ExecuteReader())
                                            {
                                                // The loop runs once for each Cc row the joined
                                                // query returns, and each pass adds to total. No
                                                // matching Cc rows means nothing is added for this
                                                // count row.
                                                while (ccReader.Read())
                                                {
                                                    total = total + Convert.ToInt32(reader[0].ToString()) + Convert.ToInt32(ccReader[0].ToString());
                                                }
                                            }
                                            ccTransaction.Commit();
                                        }
                                    }
                                }
                                else
                                {
                                    // With no customer-side filter, the Chats count from this pass
                                    // is added to total.
                                    total += Convert.ToInt32(reader[0].ToString());
                                }
                            }
                        }

                        // Both passes only read data. The commit closes the outer transaction
                        // before the connection is disposed.
                        transaction.Commit();
                    }
                }
                // The page is cut from the collected list in memory: pageIndex 3 and pageSize 15
                // skip 30 records and take the next 15, records 31 to 45. A pageIndex below 1
                // gives a zero or negative skip, which LINQ treats as skipping nothing. The result
                // is serialized together with the count and paging values and sent to the script
                // function named by e.FunctionName.
                pForm.ExecuteScript($"{e.FunctionName}", $"{JsonHelper.ObjToString(new { strListChat = strListChat.Skip((Convert.ToInt32(pageIndex) - 1) * Convert.ToInt32(pageSize)).Take(Convert.ToInt32(pageSize)).ToList(), GetChatWithPagingGao_count = total.ToString(), pageIndex = pageIndex, pageSize = pageSize, isSuccess = true })}");
            }
            catch (Exception ex)
            {
                // A failure anywhere in the try block, whether a bad date, a bad number, a missing
                // column or a database error, is logged under the function name. No script call is
                // made, so the page receives no reply for this request.
                LogHelper.WriteLog($"{e.FunctionName}", ex);
            }
        }
        #endregion
    }
}
