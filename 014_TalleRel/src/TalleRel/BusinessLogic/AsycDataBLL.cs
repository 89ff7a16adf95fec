/*
 * Downloads a site's customer archives, chat sessions and messages from a remote HTTP service and
 * writes them into a local SQLite backup database, with chats and messages fetched one calendar
 * month at a time. A sync starts either from page script through the registered JSAsycHistory
 * function, which also drives loading indicators in the embedded browser, or directly through
 * AutoHistoryData. Each fetch sends the tick read back from the local table as maxtick and
 * recurses after every non-zero insert, so the service is asked again until it reports no data.
 * Database access is bracketed by LockHistoryClass enter/exit calls, and the isdowning field
 * accumulates success across all steps.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Chromium.Remote.Event;
using TalleRel.Common;
using TalleRel.Messaging;
using TalleRel.Model;
using TalleRel.Model.Jsons.AsycArchiveData;
using Net.HtmlUI;
using Net.HtmlUI.ChromiumCore;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace TalleRel.BusinessLogic
{
    public partial class AsycDataBLL : JSObject
    {
        /// <summary>
        /// Message, chat and archive buffers; both sync entry points clear all three before
        /// starting.
        /// </summary>
        private List<MsgModel> lists;
        private List<ChatModel> Chatlists;
        private List<ArchiveModel> Archivelists;
        /// <summary>
        /// Overall success flag for a sync run. Each step is combined into it with &amp;&amp;, so
        /// one failed month leaves it false for the rest of the run.
        /// </summary>
        private bool isdowning;
        /// <summary>
        /// Keeps the form so the sync can drive its Chromium browser, and exposes
        /// AsycHistory_execute to page script under the name JSAsycHistory.
        /// </summary>
        internal AsycDataBLL(frmMain parentForm)
        {
            lists = new List<MsgModel>();
            Chatlists = new List<ChatModel>();
            Archivelists = new List<ArchiveModel>();
            isdowning = true;
            Msit016X3y = parentForm;

            this.AddFunction("JSAsycHistory").Execute += new CfrV8HandlerExecuteEventHandler(AsycHistory_execute);
        }
        /// <summary>
        /// Sets up state without a form or a script binding. AsycHistory_execute needs the form,
        /// but AutoHistoryData makes no browser calls and works with this constructor.
        /// </summary>
        internal AsycDataBLL()
        {
            lists = new List<MsgModel>();
            Chatlists = new List<ChatModel>();
            Archivelists = new List<ArchiveModel>();
            isdowning = true;
        }
        /// <summary>
        /// Doubles every single quote so the value can sit inside a quoted SQL literal. For
        /// example, O'Neil becomes O''Neil. Convert.ToString turns null into an empty string, and
        /// JToken values from UpdateArchiveDocs pass through the same way.
        /// </summary>
        private static string EscapeSql(object value)
        {
            return Convert.ToString(value).Replace("'", "''");
        }
        /// <summary>
        /// Script-callable sync for the range given by the first two arguments. It syncs archives
        /// first, then chats and messages for each month, and reports "success" or "fail" back to
        /// the page.
        /// </summary>
        private async void AsycHistory_execute(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            lists.Clear();
            Chatlists.Clear();
            Archivelists.Clear();
            Msit016X3y.Chromium.ExecuteJavascript("showHistoryLoading();");
            string status = string.Empty;
            try
            {
                try
                {
                    DateTime startTime = default(DateTime);
                    DateTime endTime = default(DateTime);
                    // If the arguments are null or empty, or either date is blank, both dates stay
                    // default(DateTime). GetMonth then returns 0, so only that single default
                    // month is synced.
                    if (!(e.Arguments == null || e.Arguments.Length <= 0 || string.IsNullOrEmpty(e.Arguments[0].ToString()) || string.IsNullOrEmpty(e.Arguments[1].ToString())))
                    {
                        startTime = Convert.ToDateTime(e.Arguments[0].ToString());
                        endTime = Convert.ToDateTime(e.Arguments[1].ToString());
                    }
                    List<DateTime> months = new List<DateTime>();
                    // For example, 2022-11-15 to 2023-02-03 gives 3, and the loop adds four months
                    // (Nov, Dec, Jan, Feb), each keeping the start day. A count of zero or less,
                    // such as an end before the start, syncs only the start month.
                    int monthCount = GetMonth(startTime, endTime);
                    if (monthCount > 0)
                    {
                        for (int i = 0; i <= monthCount; i++)
                        {
                            months.Add(startTime.AddMonths(i));
                        }
                    }
                    else
                    {
                        months.Add(startTime);
                    }
                    // Archives are synced once and are not limited to the date range, so they land
                    // before the per-month chat and message work.
                    isdowning = ArchiveData();
                    foreach (DateTime month in months)
                    {
                        // The call is on the left of && so it still runs after an earlier failure.
                        // With the flag on the left, short-circuiting would skip the remaining
                        // months.
                        isdowning = ChatsData(month) && isdowning;
                        isdowning = loadMessageList(month) && isdowning;
                    }
                    status = isdowning ? "success" : "fail";
                }
                catch (Exception ex)
                {
                    MyDebug.debug("同步历史数据异常", ex);
                    status = "fail";
                }
            }
            finally
            {
                // These page calls sit in finally so the loading overlay is removed and the page
                // is told the outcome even when the sync throws. JsonConvert wraps each string as
                // a quoted JavaScript literal, e.g. historyLoaded("fail").
                Msit016X3y.Chromium.ExecuteJavascript("hideHistoryLoading();");
                Msit016X3y.Chromium.Browser.GetFrame("main").ExecuteJavaScript("historyLoaded(" + JsonConvert.SerializeObject(status) + ")");
                Msit016X3y.Chromium.Browser.GetFrame("main").ExecuteJavaScript("setHistoryStatus(" + JsonConvert.SerializeObject("0") + ")");
                Msit016X3y.Chromium.Browser.GetFrame("main").ExecuteJavaScript("refreshHistory();");
            }
        }
        /// <summary>
        /// Reads a tick for tableName scoped to one month, used as maxtick for that month's
        /// request. Returns an empty string if the query fails, and callers turn that into "0".
        /// </summary>
        private string GetMaxArchiveTick(DateTime startTime, string tableName, string dbPath)
        {
            LockHistoryClass.LockFlagEnter();
            try
            {
                SQLiteDataHelper sqlConn = SQLiteDataHelper.GetSqlServer("data source=" + dbPath);
                // The window runs from startTime's date to one month later, e.g.
                // 2023-01-01|2023-02-01. This only covers a whole month when startTime is the
                // first.
                string cmd=startTime.ToString("yyyy-MM-dd")+"|"+ startTime.AddMonths(1).ToString("yyyy-MM-dd");

                string methodname = "getmaxtickbytime";
                string mobile = sqlConn.GetQuery(tableName, methodname, cmd).ToString();
                return mobile;
            }
            catch (Exception ex)
            {
                MyDebug.debug("Load获取status失败", ex);
                return "";
            }
            finally
            {
                // The lock is released in finally so a failed query cannot leave it held for later
                // inserts.
                LockHistoryClass.LockFlagExit();
            }
        }
        /// <summary>
        /// Same query as GetMaxArchiveTick but with an empty time argument instead of a month
        /// window. The archives sync uses it because archives are not fetched per month.
        /// </summary>
        private string GetMaxTick(string tableName, string dbPath)
        {
            LockHistoryClass.LockFlagEnter();
            try
            {
                SQLiteDataHelper sqlConn = SQLiteDataHelper.GetSqlServer("data source=" + dbPath);
                string value = "";
                string methodname = "getmaxtickbytime";
                string mobile2 = sqlConn.GetQuery(tableName, methodname, value).ToString();
                return mobile2;
            }
            catch (Exception ex)
            {
                MyDebug.debug("Load获取status失败", ex);
                return "";
            }
            finally
            {
                LockHistoryClass.LockFlagExit();
            }
        }
        /// <summary>
        /// Writes all messages as a single multi-row insert into the message table. Returns the
        /// count reported by Insert, or 0 for an empty list or any exception. Callers treat 0 as
        /// the signal to stop paging.
        /// </summary>
        private int MyInsert(List<MsgModel> lists)
        {
            if (lists == null || lists.Count == 0)
            {
                return 0;
            }
            string tordeLioDataPath = PublicClass.GetTordeLioDataPath(SystemPara.Siteid, "/lrbakdata.db");
            SQLiteDataHelper sqlConn = SQLiteDataHelper.GetSqlServer("data source=" + tordeLioDataPath);

            LockHistoryClass.LockFlagEnter();
            try
            {
                StringBuilder valuesStr = new StringBuilder();
                foreach (MsgModel item in lists)
                {
                    // Ids and tick go through EscapeSql, but the text columns have their
                    // apostrophes removed instead, so stored content loses them. A null content or
                    // type field throws and lands in the catch, returning 0.
                    valuesStr.Append(
                        "("
                        + "'" + EscapeSql(item.msgid) + "'"
                        + ",'" + EscapeSql(item.sid) + "'"
                        + ",'" + EscapeSql(item.cid) + "'"
                        + ",'" + EscapeSql(item.tick) + "'"
                        + ",'" + item.createtime.Replace("'", "") + "'"
                        + ",'" + item.source.Replace("'", "") + "'"
                        + ",'" + item.msgtype.Replace("'", "") + "'"
                        + ",'" + item.content.Replace("'", "") + "'"
                        + "),");
                }
                // Each row ends with a comma, and TrimEnd removes only the last one, e.g.
                // "(…),(…)".
                int i = sqlConn.Insert("message", valuesStr.ToString().TrimEnd(','));
                return i;
            }
            catch (Exception ex)
            {

                MyDebug.debug("数据存储出错msgModel:", ex);
                return 0;
            }
            finally
            {
                LockHistoryClass.LockFlagExit();
            }
        }
        /// <summary>
        /// Builds one multi-row insert for chats plus an in('sid1','sid2',…) list of their session
        /// ids. Both are passed to Insert along with the key column name "sid".
        /// </summary>
        private int MyInsert(List<ChatModel> lists)
        {
            if (lists==null||lists.Count==0)
            {
                return 0;
            }
            string tordeLioDataPath = PublicClass.GetTordeLioDataPath(SystemPara.Siteid, "/lrbakdata.db");
            SQLiteDataHelper sqlConn = SQLiteDataHelper.GetSqlServer("data source=" + tordeLioDataPath);
            MyDebug.debug("开始插入client chat："+lists);
            LockHistoryClass.LockFlagEnter();
            try
            {
                StringBuilder valuesStr = new StringBuilder();
                StringBuilder idsStr = new StringBuilder();
                idsStr.Append("in(");
                foreach (ChatModel item in lists)
                {
                    valuesStr.Append(
                        "("
                        + "'" + EscapeSql(item.Sid) + "'"
                        + ",'" + EscapeSql(item.Tick) + "'"
                        + ",'" + EscapeSql(item.Cid) + "'"
                        + ",'" + item.CreateTime.Replace("'", "") + "'"
                        + ",'" + item.EndTime.Replace("'", "") + "'"
                        + ",'" + item.IP.Replace("'", "") + "'"
                        + ",'" + item.IPMark.Replace("'", "") + "'"
                        + ",'" + item.Trails.Replace("'", "") + "'"
                        + ",'" + EscapeSql(item.LastCustomerName) + "'"
                        + ",'" + EscapeSql(item.Nowcusname) + "'"
                        + ",'" + EscapeSql(item.CusMsgCount) + "'"
                        + ",'" + EscapeSql(item.VisMsgCount) + "'"
                        + ",'" + EscapeSql(item.Sysmsgcount) + "'"
                        + ",'" + EscapeSql(item.VisitCount) + "'"
                        + ",'" + EscapeSql(item.Ots) + "'"
                        + ",'" + EscapeSql(item.Siteid) + "'"
                         + ",'" + EscapeSql(item.Source) + "'"
                        + "),");
                    // Two chats with ids s1 and s2 produce "in('s1','s2',". After the trim and
                    // closing parenthesis this becomes "in('s1','s2')".
                    idsStr.Append("'" + EscapeSql(item.Sid) + "',");
                }
                
                int i = sqlConn.Insert("chats", valuesStr.ToString().TrimEnd(','), idsStr.ToString().TrimEnd(',') + ")", "sid");
                return i;
            }
            catch (Exception ex)
            {
                MyDebug.debug("数据存储出错chatModel:", ex);
                return 0;
            }
            finally
            {
                LockHistoryClass.LockFlagExit();
            }
        }

        /// <summary>
        /// Archive counterpart of the chat insert, keyed by customer id (cid). Nickname, WeChat
        /// code and remark have quotes stripped, while the other columns have them doubled.
        /// </summary>
        private int MyInsert(List<ArchiveModel> lists)
        {
            if (lists == null || lists.Count == 0)
            {
                return 0;
            }
            string tordeLioDataPath = PublicClass.GetTordeLioDataPath(SystemPara.Siteid, "/lrbakdata.db");
            SQLiteDataHelper sqlConn = SQLiteDataHelper.GetSqlServer("data source=" + tordeLioDataPath);

            LockHistoryClass.LockFlagEnter();
            try
            {
                StringBuilder valuesStr = new StringBuilder();
                StringBuilder idsStr = new StringBuilder();
                idsStr.Append("in(");
                foreach (ArchiveModel item in lists)
                {

                    valuesStr.Append(
                        "("
                        + "'" + EscapeSql(item.mobile) + "'"
                        + ",'" + EscapeSql(item.openid) + "'"
                        + ",'" + EscapeSql(item.cid) + "'"
                        + ",'" + EscapeSql(item.avatarurl) + "'"
                        + ",'" + EscapeSql(item.city) + "'"
                        + ",'" + EscapeSql(item.country) + "'"
                        + ",'" + EscapeSql(item.gender) + "'"
                        + ",'" + EscapeSql(item.language) + "'"
                        + ",'" + item.nickName.Replace("'", "") + "'"
                        + ",'" + EscapeSql(item.province) + "'"
                        + ",'" + EscapeSql(item.age) + "'"
                        + ",'" + EscapeSql(item.sex) + "'"
                        + ",'" + item.wechatcode.Replace("'", "") + "'"
                        + ",'" + EscapeSql(item.qq) + "'"
                        + ",'" + EscapeSql(item.groupid) + "'"
                        + ",'" + EscapeSql(item.bisval) + "'"
                        + ",'" + EscapeSql(item.tagval) + "'"
                        + ",'" + item.remark.Replace("'", "") + "'"
                        + ",'" + EscapeSql(item.createtime) + "'"
                        + ",'" + EscapeSql(item.tick) + "'"
                        + ",'" + EscapeSql(item.type) + "'"
                        + ",'" + EscapeSql(item.source) + "'"
                        + ",'" + EscapeSql(item.mark1) + "'"
                        + "),");
                    idsStr.Append("'" + EscapeSql(item.cid) + "',");
                }
                int i = sqlConn.Insert("archives", valuesStr.ToString().TrimEnd(','), idsStr.ToString().TrimEnd(',') + ")", "cid");
                return i;
            }
            catch (Exception ex)
            {

                MyDebug.debug("数据存储出错archivelist:", ex);
                return 0;
            }
            finally
            {
                LockHistoryClass.LockFlagExit();
            }
        }
        /// <summary>
        /// Counts calendar-month boundaries between two dates, ignoring days. For example,
        /// 2022-11-30 to 2023-01-01 gives 12*1 + 1 - 11 = 2. The result is negative when the end
        /// month comes before the start month.
        /// </summary>
        public int GetMonth(DateTime startTime,DateTime endTime)
        {
            try
            {
                int startyear = startTime.Year;
                int startmonth = startTime.Month;
                int endyear = endTime.Year;
                int endmonth = endTime.Month;
                int Month = 12 * (endyear - startyear) + endmonth - startmonth;

                return Month;

            }
            catch(Exception ex)
            {
                MyDebug.debug("获取历史数据月份数失败", ex);
                throw;
            }



        }
        /// <summary>
        /// Fetches up to 50000 archive records newer than the stored tick and inserts them. After
        /// each non-zero insert it calls itself again, re-reading the tick, so paging continues
        /// until the service reports nothing more. Returns true when done, false on an insert of 0
        /// or any exception.
        /// </summary>
        private bool ArchiveData()
        {
            string tordeLioDataPath = PublicClass.GetTordeLioDataPath(SystemPara.Siteid, "/lrbakdata.db");
            string timestamp = GetMaxTick("archives", tordeLioDataPath);

            AsycCustomerArchivesRequestModel para = new AsycCustomerArchivesRequestModel();
            try
            {
                para.siteid = SystemPara.Siteid;
                para.maxtick = (timestamp == "" ? "0" : timestamp);
                para.pagesize = "50000";

                string sendDataUrl = "http://api.chatservice.example/v8/api/getsiteinfoall.aspx";
                ArchiveRequestResult request_result_data = null;
                string para_data = JsonConvert.SerializeObject(para);
                string responseStr = HttpUtil.SendHttpPost(sendDataUrl, para_data, 50000);
                // Pauses half a second after each request. This spaces out the repeated calls made
                // by the recursion.
                Thread.Sleep(500);
                request_result_data = JsonConvert.DeserializeObject<ArchiveRequestResult>(responseStr);

                bool hasData;
                // A success with an empty list, or an error of "nodata", ends the paging as a
                // success. A null list or error field throws here and the method returns false.
                if (request_result_data.success && request_result_data.list.Count == 0)
                {
                    hasData = false;
                }
                else
                {
                    hasData = !request_result_data.error.Equals("nodata");
                }
                if (!hasData)
                {
                    return true;
                }
                if (this.MyInsert(request_result_data.list) != 0)
                {
                    return ArchiveData();
                }
                return false;
            }
            catch (Exception ex)
            {
                MyDebug.debug(":getsiteinfoall" , ex);
                return false;
            }
        }

        /// <summary>
        /// Pages one month of chat sessions the same way ArchiveData pages archives, using the
        /// month-scoped tick. It also refreshes archive lastchattime values from the response
        /// before inserting.
        /// </summary>
        private bool ChatsData(DateTime qdate)
        {
            string tordeLioDataPath = PublicClass.GetTordeLioDataPath(SystemPara.Siteid, "/lrbakdata.db");
            string timestamp = GetMaxArchiveTick(qdate, "chats", tordeLioDataPath);
            try
            {
                AsycDataRequestModel mo = new AsycDataRequestModel();
                mo.siteid = SystemPara.Siteid;
                mo.year = qdate.Year.ToString();
                mo.month = qdate.Month.ToString();
                mo.maxtick = (timestamp == "" ? "0" : timestamp);
                mo.pagesize = "50000";

                string responseStr = HttpUtil.SendHttpPost("http://api.chatservice.example/v8/api/getsiterecordall20220608.aspx", JsonConvert.SerializeObject(mo));
                Thread.Sleep(500);
                AsycChatDataResult result = JsonConvert.DeserializeObject<AsycChatDataResult>(responseStr);

                bool hasData;
                // "nodata" on a failed response means the month is finished. Any other failure or
                // error text still counts as data, so it goes on to the insert, which returns 0
                // for an empty or missing list and ends the month as a failure.
                if (!result.Success && result.Error == "nodata")
                {
                    hasData = false;
                }
                else if (!result.Success || result.Error != "")
                {
                    hasData = true;
                }
                else
                {
                    hasData = result.List.Count != 0;
                }
                if (!hasData)
                {
                    return true;
                }
                // The archive update runs before the chat insert and its errors are swallowed, so
                // a bad listDoc never stops chat paging.
                UpdateArchiveDocs(result.listDoc);
                if (MyInsert(result.List) != 0)
                {
                    return ChatsData(qdate);
                }
                // The field is cleared here as well as through the return value, because the
                // caller also folds the return value into it.
                isdowning = false;
                return false;
            }
            catch (Exception ex)
            {
                MyDebug.debug("获取会话记录失败", ex);
                return false;
            }
        }

        /// <summary>
        /// Joins one UPDATE per document into a single semicolon-separated batch and runs it in one
        /// call. Each sets archives.lastchattime for the matching cid. Failures are only logged.
        /// </summary>
        private void UpdateArchiveDocs(List<JObject> docs)
        {
            try
            {
                if (docs == null || docs.Count == 0)
                {
                    return;
                }
                string sql = "";
                for (int i = 0; i < docs.Count; i++)
                {
                    sql = sql + "update archives set lastchattime='" + EscapeSql(docs[i]["lastchattime"]) + "' where cid='" + EscapeSql(docs[i]["cid"]) + "';";
                }
                if (sql.Length > 0)
                {
                    string tordeLioDataPath = PublicClass.GetTordeLioDataPath(SystemPara.Siteid, "/lrbakdata.db");
                    SQLiteDataHelper sqlConn = SQLiteDataHelper.GetSqlServer("data source=" + tordeLioDataPath);
                    sqlConn.QueryExecuteNonQuery(sql);
                }
            }
            catch (Exception ex)
            {
                MyDebug.debug("更新客户档案失败", ex);
            }
        }

        /// <summary>
        /// Pages one month of messages. It maps the raw JSON's isok, error and list fields into a
        /// MessageBatch, then applies the same end-of-data rules and recursion as ChatsData.
        /// </summary>
        private bool loadMessageList(DateTime date)
        {
            string tordeLioDataPath = PublicClass.GetTordeLioDataPath(SystemPara.Siteid, "/lrbakdata.db");
            string timestamp = GetMaxArchiveTick(date, "message", tordeLioDataPath);
            try
            {
                MsgModel tempModel = null;
                JArray msgs;
                JObject para = null;
                string responseStr = "";
                AsycDataRequestModel senderModel = new AsycDataRequestModel();
                senderModel.siteid = SystemPara.Siteid;
                senderModel.year = date.Year + "";
                senderModel.month = date.Month + "";
                senderModel.maxtick = (timestamp == "" ? "0" : timestamp);
                senderModel.pagesize = "50000";

                MyDebug.debug("获取对话列表请求：" + senderModel);
                string value = JsonConvert.SerializeObject(senderModel);
                MyDebug.debug("获取对话列表请求数据：" + value);
                responseStr = HttpUtil.SendHttpPost("http://api.chatservice.example/v8/api/getsitemessage20220608.aspx", value);
                MyDebug.debug("获取对话列表responseStr：" + responseStr);
                // Waits a full second after each message request, twice the pause used for chats
                // and archives.
                Thread.Sleep(1000);

                MessageBatch batch = new MessageBatch();
                para = JObject.Parse(responseStr);
                batch.SetEnabled(Convert.ToBoolean(para["isok"]));
                batch.SetName(Convert.ToString(para["error"]));
                batch.SetMessages(new List<MsgModel>());
                // Every listed field is read with ToString, so a missing key in any message
                // throws. The month is then reported as failed without inserting anything.
                msgs = JArray.Parse(para["list"].ToString());

                for (int i = 0; i < msgs.Count; i++)
                {
                    tempModel = new MsgModel();
                    tempModel.msgid = msgs[i]["msgid"].ToString();
                    tempModel.sid = msgs[i]["sid"].ToString();
                    tempModel.cid = msgs[i]["cid"].ToString();
                    tempModel.tick = msgs[i]["tick"].ToString();
                    tempModel.createtime = msgs[i]["createtime"].ToString();
                    tempModel.source = msgs[i]["source"].ToString();
                    tempModel.msgtype = msgs[i]["msgtype"].ToString();
                    tempModel.content = msgs[i]["content"].ToString();
                    batch.GetMessages().Add(tempModel);
                }

                MyDebug.debug("获取对话条数：" + batch.GetMessages().Count);
                MyDebug.debug("获取对话是否成功：" + batch.GetEnabled());
                MyDebug.debug("获取对话错误信息：" + batch.GetName());

                bool hasData;
                if (!batch.GetEnabled() && batch.GetName() == "nodata")
                {
                    hasData = false;
                }
                else if (!batch.GetEnabled() || batch.GetName() != "")
                {
                    hasData = true;
                }
                else
                {
                    hasData = batch.GetMessages().Count != 0;
                }
                if (!hasData)
                {
                    return true;
                }
                if (MyInsert(batch.GetMessages()) != 0)
                {
                    return loadMessageList(date);
                }
                isdowning = false;
                return false;
            }
            catch (Exception ex)
            {
                MyDebug.debug("获取历史消息失败", ex);
                return false;
            }
        }

        /// <summary>
        /// Unattended sync driven by a JSON string with starttime and endtime. It returns true
        /// whenever no exception escapes, even if some months failed; the outcome of those only
        /// shows in isdowning.
        /// </summary>
        public bool AutoHistoryData(string para)
        {
            bool result;
            try
            {
                lists.Clear();
                Chatlists.Clear();
                Archivelists.Clear();

                JObject paraObj = JObject.Parse(para);
                isdowning = ArchiveData();
                // Both ends are snapped to the first of the month, and the end moves one day
                // forward first. Start 2023-01-10 and end 2023-03-31 become 2023-01-01 and
                // 2023-04-01, so GetMonth gives 3 and the loop syncs January through April.
                DateTime startTime = Convert.ToDateTime(Convert.ToDateTime(paraObj["starttime"]).ToString("yyyy-MM") + "-01");
                DateTime endTime = Convert.ToDateTime(Convert.ToDateTime(paraObj["endtime"]).AddDays(1d).ToString("yyyy-MM") + "-01");
                List<DateTime> months = new List<DateTime>();
                int monthCount = GetMonth(startTime, endTime);
                if (monthCount > 0)
                {
                    for (int i = 0; i <= monthCount; i++)
                    {
                        months.Add(startTime.AddMonths(i));
                    }
                }
                else
                {
                    months.Add(startTime);
                }
                foreach (DateTime month in months)
                {
                    isdowning = ChatsData(month) && isdowning;
                    isdowning = loadMessageList(month) && isdowning;
                }
                result = true;
            }
            catch(Exception ex)
            {
                result = false;
                MyDebug.debug("自动同步历史数据失败", ex);
            }
            return result;
        }

        /// <summary>
        /// Asks the service about the site's first record of type "3". Returns "cannotconnect" for
        /// an empty response, the service's error text when isok is false, "active" or "inactive"
        /// from that record, or "active" if anything throws.
        /// </summary>
        public static string CheckLRIDIsQickApp()
        {
            string result = "";
            try
            {
                JObject para = new JObject();
                para.Add("siteid", SystemPara.Siteid);
                para.Add("type", "3");

                string url = "http://api.chatservice.example/v8/api/getlridlist.aspx";
                string responseStr = HttpUtil.SendHttpPost(url, para.ToString(), 10000);
                if (responseStr.Length == 0)
                {
                    return "cannotconnect";
                }

                JObject queryrtn = JObject.Parse(responseStr);
                if (!Convert.ToBoolean(queryrtn["isok"].ToString()))
                {
                    result = queryrtn["error"].ToString();
                }
                else
                {
                    JArray record = JArray.Parse(queryrtn["record"].ToString());
                    // Only record[0] is checked. If its type is not "3" and it has not expired,
                    // result stays an empty string.
                    if (record[0]["type"].ToString().Equals("3"))
                    {
                        result = "active";
                    }
                    // Runs after the type check, so an expired record reports "inactive" even when
                    // its type marked it active.
                    if (Convert.ToDateTime(record[0]["expiretime"].ToString()) < DateTime.Now)
                    {
                        result = "inactive";
                    }
                }
                Thread.Sleep(500);
            }
            catch (Exception ex2)
            {
                MyDebug.debug("CheckLRIDIsQickApp", ex2);
                result = "active";
            }
            return result;
        }



    }
}
