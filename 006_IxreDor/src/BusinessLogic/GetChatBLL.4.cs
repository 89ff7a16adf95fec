/*
 * Handles a call from the embedded Chromium page that asks for one page of chat records, filtered
 * by a date range and by optional school, class and student names. It reads the page rows from the
 * site's SQLite chat database. For each row it looks up the sender in an onlinestatus table in a
 * second database file and builds Chat objects from both readers. It then runs a count query with
 * the same filters and no paging, and calls the page's GetChatWithPaging JavaScript function with
 * the JSON list, the total and the echoed password and paging values. Failures go back through
 * Response to GetChatWithPagingCallBack, and JsStringLiteral quotes every value placed in that
 * script.
 */
using Chromium.WebBrowser;
using IxreDor.Common;
using IxreDor.Dal;
using IxreDor.Model;
using Net.HtmlUI.ChromiumCore;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace IxreDor.BusinessLogic
{
    /// <summary>
    /// JS交互方法
    /// </summary>
    public partial class GetChatBLL : JSObject
    {
        /// <summary>
        /// 获取聊天记录分页
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void GetChatWithPaging(object sender, Chromium.Remote.Event.CfrV8HandlerExecuteEventArgs e)
        {
            // Returns without calling back to the page when PublicClass.isSitePastDue is set or
            // PublicClass.isAdmin equals this fixed value, so the page gets no data and no error.
            if (PublicClass.isSitePastDue || PublicClass.isAdmin == "4121DFAE42114E8F95C9F4E929F91553")
                return;

            // The handler expects eight positional arguments: start date, end date, page index,
            // page size, school name, class name, student name and default password. With fewer it
            // returns silently.
            if (e.Arguments == null || e.Arguments.Length < 8)
                return;

            // A blank start date also ends the call silently, because it would fail the date
            // conversion below.
            if (string.IsNullOrWhiteSpace(e.Arguments[0].ToString()))
            {
                return;
            }

            // All arguments are kept as strings. Their conversion to dates and integers happens
            // inside the try block, so bad input becomes an error callback instead of an unhandled
            // exception.
            string startDate = e.Arguments[0].ToString(),
                   endDate = e.Arguments[1].ToString(),
                   pageIndex = e.Arguments[2].ToString(),
                   pageSize = e.Arguments[3].ToString(),
                   schoolName = e.Arguments[4].ToString(),
                   className = e.Arguments[5].ToString(),
                   studentName = e.Arguments[6].ToString(),
                   defaultPassword = e.Arguments[7].ToString();

            try
            {
                // Collects at least one Chat per chat row read below, plus one extra for each
                // further onlinestatus row that matches the sender.
                List<Chat> resultList = new List<Chat>();
                int totalCount = 0;
                // The chat database file name is the current site id joined directly to the shared
                // chat-and-message file name.
                string chatFileName = PublicClass.currentSiteId + PublicClass.chatAndMsgDbFileName;

                using (SQLiteConnection chatConn = new SQLiteConnection("Data Source=" + chatFileName))
                {
                    chatConn.Open();
                    // Both the page query and the count query run on this one connection inside
                    // one transaction, which is committed after the count is read.
                    using (SQLiteTransaction chatTrans = (SQLiteTransaction)chatConn.BeginTransaction(System.Data.IsolationLevel.Serializable))
                    {
                        using (SQLiteCommand chatCountsCmd = new SQLiteCommand(chatConn))
                        {
                            // The same SQL builder is called with an empty first argument here for
                            // the row query, and with "count(0)" further down for the total.
                            chatCountsCmd.CommandText = SqlStr.chatDateCountsSql("", studentName, schoolName, className);
                            SQLiteParameter startDateSqlP = new SQLiteParameter("@startDateSql", Convert.ToDateTime(startDate));
                            // The upper bound is moved to the day after the chosen end date, so
                            // records sent at any time on the end date can still fall before it.
                            SQLiteParameter endDateSqlP = new SQLiteParameter("@endDateSql", Convert.ToDateTime(endDate).AddDays(1));
                            // This is the row offset for the page: (pageIndex − 1) × pageSize. For
                            // example, page 3 with size 20 gives 40.
                            SQLiteParameter pageStartDataP = new SQLiteParameter("@pageStartData", (Convert.ToInt32(pageIndex) - 1) * Convert.ToInt32(pageSize));
                            SQLiteParameter pageSizeP = new SQLiteParameter("@pageSize", pageSize);

                            chatCountsCmd.Parameters.Add(startDateSqlP);
                            chatCountsCmd.Parameters.Add(endDateSqlP);
                            chatCountsCmd.Parameters.Add(pageStartDataP);
                            chatCountsCmd.Parameters.Add(pageSizeP);

                            // Each optional filter parameter is added only when its text is not
                            // blank, matching the names handed to chatDateCountsSql.
                            if (!string.IsNullOrWhiteSpace(schoolName))
                            {
                                SQLiteParameter schoolNameP = new SQLiteParameter("@schoolName", schoolName);
                                chatCountsCmd.Parameters.Add(schoolNameP);
                            }

                            if (!string.IsNullOrWhiteSpace(className))
                            {
                                SQLiteParameter classNameP = new SQLiteParameter("@className", className);
                                chatCountsCmd.Parameters.Add(classNameP);
                            }

                            if (!string.IsNullOrWhiteSpace(studentName))
                            {
                                SQLiteParameter studentNameP = new SQLiteParameter("@studentName", studentName);
                                chatCountsCmd.Parameters.Add(studentNameP);
                            }

                            using (SQLiteDataReader chatCountsReader = chatCountsCmd.ExecuteReader())
                            {
                                while (chatCountsReader.Read())
                                {
                                    bool hasOnlineStatus = false;
                                    // The site id is parsed as an integer and padded to four
                                    // digits, so "7" becomes "0007". A non-numeric id throws and
                                    // ends in the error callback.
                                    int siteId = Convert.ToInt32(PublicClass.currentSiteId);
                                    string studentFileName = siteId.ToString("0000") + PublicClass.chatAndMsgDbFileName;
                                    using (SQLiteConnection studentConn = new SQLiteConnection("Data Source=" + studentFileName))

                                    {
                                        studentConn.Open();
                                        using (SQLiteTransaction studentTrans = (SQLiteTransaction)studentConn.BeginTransaction(System.Data.IsolationLevel.Serializable))
                                        {
                                            using (SQLiteCommand studentNameCmd = new SQLiteCommand(studentConn))
                                            {
                                                // The where clause and its parameter are added only
                                                // when the row has a SenderKey. A blank key selects
                                                // every onlinestatus row, and each of those rows
                                                // then adds a copy of the same chat.
                                                studentNameCmd.CommandText = "SELECT chatGuid,IMLogin,ProfileName,Sex,UserKey FROM onlinestatus"
                                                    + (string.IsNullOrWhiteSpace(chatCountsReader["SenderKey"].ToString()) ? "" : " where UserKey=@userCode");
                                                if (!string.IsNullOrWhiteSpace(chatCountsReader["SenderKey"].ToString()))
                                                {
                                                    SQLiteParameter userCodeP = new SQLiteParameter("@userCode", chatCountsReader["SenderKey"].ToString());
                                                    studentNameCmd.Parameters.Add(userCodeP);
                                                }
                                                using (SQLiteDataReader studentReader = studentNameCmd.ExecuteReader())
                                                {
                                                    Chat chat;
                                                    // Each matching onlinestatus row adds its own Chat
                                                    // with the sex taken from that row, so a sender key
                                                    // found twice gives the chat twice in the list.
                                                    while (studentReader.Read())
                                                    {
                                                        chat = new Chat();
                                                        chat.id = chatCountsReader["id"].ToString();
                                                        chat.sendTime = chatCountsReader["SendTime"].ToString();
                                                        chat.receiveGuid = chatCountsReader["ReceiveGuid"].ToString();
                                                        chat.senderKey = chatCountsReader["SenderKey"].ToString();
                                                        chat.receiverKey = chatCountsReader["ReceiverKey"].ToString();
                                                        chat.contentValue = chatCountsReader["ContentValue"].ToString();
                                                        chat.schoolName = chatCountsReader["SchoolName"].ToString();
                                                        chat.sex = studentReader["Sex"].ToString();
                                                        chat.className = chatCountsReader["ClassName"].ToString();
                                                        resultList.Add(chat);
                                                        hasOnlineStatus = true;
                                                    }

                                                    // When no onlinestatus row matched, the chat is
                                                    // still added, with its sex left unset, so no chat
                                                    // row is dropped from the page.
                                                    if (!hasOnlineStatus)
                                                    {
                                                        chat = new Chat();
                                                        chat.id = chatCountsReader["id"].ToString();
                                                        chat.sendTime = chatCountsReader["SendTime"].ToString();
                                                        chat.receiveGuid = chatCountsReader["ReceiveGuid"].ToString();
                                                        chat.senderKey = chatCountsReader["SenderKey"].ToString();
                                                        chat.receiverKey = chatCountsReader["ReceiverKey"].ToString();
                                                        chat.contentValue = chatCountsReader["ContentValue"].ToString();
                                                        chat.schoolName = chatCountsReader["SchoolName"].ToString();
                                                        chat.className = chatCountsReader["ClassName"].ToString();
                                                        resultList.Add(chat);
                                                    }
                                                }
                                            }
                                            studentTrans.Commit();
                                        }
                                    }
                                }
                            }
                        }

                        // The total uses the same date and name filters without the paging
                        // parameters, so it counts every matching row, not only those on this
                        // page.
                        using (SQLiteCommand chatCountsCmd = new SQLiteCommand(chatConn))
                        {
                            chatCountsCmd.CommandText = SqlStr.chatDateCountsSql("count(0)", studentName, schoolName, className);
                            SQLiteParameter startDateSqlP = new SQLiteParameter("@startDateSql", Convert.ToDateTime(startDate));
                            SQLiteParameter endDateSqlP = new SQLiteParameter("@endDateSql", Convert.ToDateTime(endDate).AddDays(1));
                            chatCountsCmd.Parameters.Add(startDateSqlP);
                            chatCountsCmd.Parameters.Add(endDateSqlP);
                            if (!string.IsNullOrWhiteSpace(schoolName))
                            {
                                SQLiteParameter schoolNameP = new SQLiteParameter("@schoolName", schoolName);
                                chatCountsCmd.Parameters.Add(schoolNameP);
                            }

                            if (!string.IsNullOrWhiteSpace(className))
                            {
                                SQLiteParameter classNameP = new SQLiteParameter("@className", className);
                                chatCountsCmd.Parameters.Add(classNameP);
                            }

                            if (!string.IsNullOrWhiteSpace(studentName))
                            {
                                SQLiteParameter studentNameP = new SQLiteParameter("@studentName", studentName);
                                chatCountsCmd.Parameters.Add(studentNameP);
                            }

                            using (SQLiteDataReader chatCountsReader = chatCountsCmd.ExecuteReader())
                            {
                                while (chatCountsReader.Read())
                                {
                                    // The value is read through the column name "count(0)" that
                                    // the builder was given, and the loop keeps the last row read.
                                    totalCount = Convert.ToInt32(chatCountsReader["count(0)"].ToString());
                                }
                            }
                        }
                        chatTrans.Commit();
                    }
                }
                // The CefFrame that receives the result is taken from the Tag of the HostBrowser
                // that raised the call.
                CefFrame cp = (CefFrame)((HostBrowser)sender).Tag;
                // Every argument, including the numeric total, reaches JavaScript as a
                // single-quoted string literal, so the page receives the count as text.
                cp.ExecuteJavaScript($"GetChatWithPaging({JsStringLiteral(JsonArrHelper.ListToJsonArr(resultList))},{JsStringLiteral(totalCount)},{JsStringLiteral(defaultPassword)},{JsStringLiteral(pageIndex)},{JsStringLiteral(pageSize)})");
            }
            catch (Exception ex)
            {
                // Any exception from conversion, database access or script building is wrapped in
                // a PublicResponse and sent to GetChatWithPagingCallBack instead of
                // GetChatWithPaging.
                Response(sender, JObject.Parse(new PublicResponse(ex).ToString()), "GetChatWithPagingCallBack");
            }
        }

        /// <summary>
        /// 生成单引号包裹的JS字符串字面量
        /// </summary>
        private static string JsStringLiteral(object value)
        {
            // JsonConvert.ToString with a single-quote delimiter wraps the text in quotes and
            // escapes quotes and backslashes inside it, so O'Neil becomes 'O\'Neil'. A null value
            // becomes an empty string through Convert.ToString, giving ''.
            return JsonConvert.ToString(Convert.ToString(value), '\'');
        }

        /// <summary>
        /// 获取右侧学生信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private async void GetRightDetailInfo(object sender, Chromium.Remote.Event.CfrV8HandlerExecuteEventArgs e)
        {
        }
    }
}
