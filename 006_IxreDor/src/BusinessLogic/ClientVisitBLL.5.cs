/*
 * Serves the embedded Chromium page's chat features: paged chat-history search, a message-count
 * total, black-list actions and the red-dot indicator. GetMessageRecordDataGao reads a JSON
 * request and builds a filtered query from it. The query runs against the site's SQLite chat file,
 * and the rows, total count and a success flag come back as one JSON string. The handlers bound to
 * the page queue named module tasks on the main form's thread list rather than doing the work
 * themselves. GetMaxTick2 reads a stored value for a table from another database file and, when
 * that value is empty, deletes the latest row of one day from the table.
 */
using System;
using System.IO;
using System.Linq;
using System.Web.UI.WebControls;
using System.Windows.Forms;
using Chromium;
using Chromium.Remote;
using Chromium.Remote.Event;
using IxreDor.Common;
using Net.HtmlUI.ChromiumCore;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Threading.Tasks;
using System.Text;
using System.Data.SQLite;
using TalleRel.Model.Jsons.SetParameter;
using System.Runtime.CompilerServices;
using System.Data.Common;
using System.Web;

namespace IxreDor.BusinessLogic
{
    /// <summary>
    /// 聊天与在线js交互模块
    /// </summary>
    public partial class ClientVisitBLL : JSObject
    {
        /// <summary>
        /// 发言记录查询
        /// </summary>
        /// <param name="para"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetMessageRecordDataGao(string para)
        {
            JArray array = new JArray();
            JObject dataobj = new JObject();
            string json = "";
            // Set true only after both queries and the commit succeed, and reported to the page as
            // "hasnext".
            bool isnext = false;
            // Replaced by the count query's result, so it stays "1" whenever that query never runs
            // or fails.
            string chatcontent = "1";//聊天记录内容
            JObject pdateobj = null;
            string res = "";
            try
            {
                // The request must be a JSON object holding all seven keys. A missing key makes
                // ToString throw, the outer catch logs it, and an empty result with hasnext false
                // is returned.
                JObject jsonobj = (JObject)JsonConvert.DeserializeObject(para);
                string username = jsonobj["searchname"].ToString();
                string suername = jsonobj["searchsername"].ToString();
                string page = jsonobj["page"].ToString();
                string type = jsonobj["type"].ToString();
                string searchcontent = jsonobj["searchcontent"].ToString();
                string isempyt = jsonobj["isempyt"].ToString();
                string searchtype = jsonobj["searchtype"].ToString();
                // The % wrappers give substring matching for LIKE. The raw values are saved here
                // because searchcontent and isempyt are overwritten with SQL fragments below.
                string searchcontentValue = "%" + searchcontent + "%";
                string isempytValue = "%" + isempyt + "%";
                // From here searchcontent holds either "" or a fixed SQL fragment. The later "!=
                // \"\"" checks depend on this to decide whether @searchcontent must be bound.
                if (searchcontent != "")
                {
                    searchcontent = "AND ChatContent LIKE @searchcontent ";
                }
                // Codes -1 and 3 pick messages containing a data-method img tag or a
                // sendGodMessage call; 1 and 5 pick image messages. -1 and 1 filter IsCustomer=1,
                // while 3 and 5 filter IsCustomer=0. Any other non-empty code becomes "", meaning
                // no type filter.
                if (searchtype != "")
                {
                    if (string.Equals(searchtype, "-1"))
                    {
                        searchtype = "AND IsCustomer=" + 1 + " AND (ChatContent LIKE '%<img data-method=\"%' or ChatContent LIKE '%sendGodMessage(%') ";
                    }
                    else if (string.Equals(searchtype, "1"))
                    {
                        searchtype = "AND IsCustomer=" + 1 + " AND (ChatContent LIKE '%<%img src%' or ChatContent LIKE '%[图片]%') ";
                    }
                    else if (string.Equals(searchtype, "3"))
                    {
                        searchtype = "AND IsCustomer=" + 0 + " AND (ChatContent LIKE '%<img data-method=\"%' or ChatContent LIKE '%sendGodMessage(%') ";
                    }
                    else if (string.Equals(searchtype, "5"))
                    {
                        searchtype = "AND IsCustomer=" + 0 + " AND (ChatContent LIKE '%<%img src%' or ChatContent LIKE '%[图片]%') ";
                    }
                    else
                    {
                        searchtype = "";
                    }
                }
                if (isempyt != "")
                {
                    // One parameter is compared against both display names and the content, so a
                    // match in any of the three keeps the row.
                    isempyt = "AND (CustomerDisplay LIKE @isempyt or SeatDisplay LIKE @isempyt or ChatContent LIKE @isempyt) ";
                }
                // The database file sits in a "ChatData" folder under a directory named after the
                // current site id.
                string id = Path.Combine(IxreDor.Common.PublicClass.currentSiteId + @"\ChatData", IxreDor.Common.PublicClass.chatAndMsgDbFileName);
                //连接数据库
                SQLiteConnection conn = new SQLiteConnection("Data Source=" + id);
                try
                {
                    conn.Open();
                    // The transaction is committed only after both reads finish. If anything
                    // throws, it is disposed without a commit.
                    SQLiteTransaction tran = conn.BeginTransaction();
                    try
                    {
                        SQLiteCommand cmd = new SQLiteCommand(conn);
                        try
                        {
                            StringBuilder sb = new StringBuilder();
                            sb.Append("SELECT ");
                            sb.Append("Id,SiteId,IsCustomer,ChatTime,Seat,ChatContent,CustomerDisplay,SeatDisplay,type_num");
                            // The WHERE clause matches the conversation in both directions:
                            // username as customer with suername as seat, or the reverse. AND
                            // binds tighter than OR, so the pair of conditions stays grouped. The
                            // optional filters are appended after it in a fixed order.
                            sb.Append(string.Concat(new string[] {
                                " From ChatDetails Where (CustomerDisplay=@username And SeatDisplay=@suername Or CustomerDisplay=@suername And SeatDisplay=@username) ",
                                searchtype, searchcontent, isempyt,
                                "ORDER BY ChatTime DESC limit @pagesize offset @page" }));
                            cmd.CommandText = sb.ToString();
                            SQLiteParameter username1 = new SQLiteParameter("@username", GetDisplayValue(username));
                            SQLiteParameter suername1 = new SQLiteParameter("@suername", GetDisplayValue(suername));
                            // "type" is the page size and "page" is zero-based. For example, page
                            // 2 with type 20 gives offset 40, which returns rows 41–60 counted
                            // from the newest ChatTime. A non-numeric value throws here.
                            SQLiteParameter pagex = new SQLiteParameter("@page", Convert.ToInt32(page) * Convert.ToInt32(type));
                            SQLiteParameter pagesize = new SQLiteParameter("@pagesize", Convert.ToInt32(type));
                            cmd.Parameters.Add(username1);
                            cmd.Parameters.Add(suername1);
                            cmd.Parameters.Add(pagex);
                            cmd.Parameters.Add(pagesize);
                            if (searchcontent != "")
                            {
                                cmd.Parameters.Add(new SQLiteParameter("@searchcontent", searchcontentValue));
                            }
                            if (isempyt != "")
                            {
                                cmd.Parameters.Add(new SQLiteParameter("@isempyt", isempytValue));
                            }
                            SQLiteDataReader reader = cmd.ExecuteReader();
                            try
                            {
                                while (reader.Read())
                                {
                                    pdateobj = new JObject();
                                    pdateobj.Add("IsCustomer", reader["IsCustomer"].ToString());
                                    pdateobj.Add("Id", reader["Id"].ToString());
                                    pdateobj.Add("Type_num", reader["Type_num"].ToString());
                                    pdateobj.Add("Seat", reader["Seat"].ToString());
                                    pdateobj.Add("SiteId", reader["SiteId"].ToString());
                                    pdateobj.Add("ChatTime", reader["ChatTime"].ToString());
                                    pdateobj.Add("ChatContent", reader["ChatContent"].ToString());
                                    pdateobj.Add("CustomerDisplay", reader["CustomerDisplay"].ToString());
                                    pdateobj.Add("SeatDisplay", reader["SeatDisplay"].ToString());
                                    array.Add(pdateobj);
                                }
                                reader.Close();
                            }
                            finally
                            {
                                if (reader != null)
                                    ((IDisposable)reader).Dispose();
                            }
                            // The command is reused for the total. Its filter fragments are the
                            // same as the page query's, but there is no ORDER BY or LIMIT, so
                            // chatcontent becomes the full number of matching rows rather than the
                            // page length.
                            cmd.CommandText = string.Format("select count(*) from ChatDetails where (CustomerDisplay=@username "
                                               + "and SeatDisplay=@suername or CustomerDisplay=@suername and SeatDisplay=@username) {0}{1}{2};", searchtype, searchcontent, isempyt);
                            SQLiteParameter username2 = new SQLiteParameter("@username", GetDisplayValue(username));
                            SQLiteParameter suername2 = new SQLiteParameter("@suername", GetDisplayValue(suername));
                            cmd.Parameters.Add(username2);
                            cmd.Parameters.Add(suername2);
                            SQLiteDataReader reader1 = cmd.ExecuteReader();
                            try
                            {
                                while (reader1.Read())
                                {
                                    // The single result column is read by its expression text,
                                    // "count(*)".
                                    chatcontent = reader1["count(*)"].ToString();
                                }
                                reader1.Close();
                            }
                            finally
                            {
                                if (reader1 != null)
                                    ((IDisposable)reader1).Dispose();
                            }
                            tran.Commit();
                            isnext = true;
                        }
                        finally
                        {
                            if (cmd != null)
                                ((IDisposable)cmd).Dispose();
                        }
                    }
                    finally
                    {
                        if (tran != null)
                            ((IDisposable)tran).Dispose();
                    }
                    conn.Close();
                }
                finally
                {
                    if (conn != null)
                        ((IDisposable)conn).Dispose();
                }
            }
            catch (Exception)
            {
                // Errors are logged and swallowed. If the failure comes during the count query,
                // the rows already read stay in the returned data while hasnext is false.
                Log4Net.WriteByLevel(Log4Net.LogLevel.Error, "查询数据出错！");
            }
            // The page always receives the same four keys, whatever the outcome. "json" is always
            // an empty string.
            dataobj.Add("hasnext", isnext);
            dataobj.Add("json", json);
            dataobj.Add("data", array);
            dataobj.Add("chatcontent", chatcontent);
            res = ((object)dataobj).ToString();
            return res;
        }
        /// <summary>
        /// 查询评论主副表的数据
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GetCommentMainSub()
        {
            JObject dataobj = new JObject();
            dataobj.Add("commentmain", GetCommentMain(GetFormSettings(GetMainForm())));
            dataobj.Add("commentsub", GetCommentSub(GetFormSettings(GetMainForm())));
            dataobj.Add("errcode", 4);
            WriteTrace("评论主副表数据查询完成");
        }
        /// <summary>
        ///查询两个日期之间 月数是多少
        /// </summary> 
        /// <param name="startTime">开始时间</param>
        /// <param name="endTime">结束时间</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int GetMonth(DateTime startTime, DateTime endTime)
        {
            try
            {
                int year = startTime.Year;
                int endYear = endTime.Year;
                int month = startTime.Month;
                int endMonth = endTime.Month;
                // Day and time are ignored, so only calendar-month boundaries count. From
                // 2023-11-15 to 2024-02-03 the result is 12*1 + (2−11) = 3. Jan 31 to Feb 1 counts
                // as 1, and a start later than the end gives a negative number.
                int result = 12 * (endYear - year) + (endMonth - month);
                return result;
            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// 每天开启软件执行一次同步历史消息
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public async System.Threading.Tasks.Task<bool> SynMessageRecordData(DateTime time, string id)
        {
            return false;
        }
        /// <summary>
        /// 获取主表、副表数据
        /// </summary>
        /// <param name="para"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public async Task<bool> SaveMessgeDaTa(string para, string id)
        {
            bool result = false;
            return result;
        }
        /// <summary>
        /// 获取web上一次请求的时间
        /// </summary>
        /// <param name="time"></param>
        /// <param name="tableName"></param>
        /// <param name="filepath"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private async Task<string> GetMaxTick2(DateTime time, string tableName, string filepath)
        {
            string fanhui = "0";
            string chatContent;
            // Reads the Time table's ChatContent value for this table name from the message-record
            // database in the site's chat folder. Whatever it yields is returned unchanged.
            DataBaseHelper.SetMessageRecordData(IxreDor.Common.PublicClass.messageRecordDbFileName, 
                IxreDor.Common.PublicClass.currentSiteId.ToString() + Path.DirectorySeparatorChar + PublicClass.chatTbSuffix, 
                "select ChatContent from Time where TableName='" + tableName + "'", 
                out chatContent, tableName, 1);
            
            fanhui = chatContent;
            // When no stored value exists, the rows holding the latest ChatTime of the day after
            // "time" are removed. For example, time on the 5th builds a prefix for the 6th in
            // personalDateFormat and deletes the newest entries that start with it. The empty
            // string is still returned.
            if (string.Equals(chatContent, ""))
            {
                try
                {
                    // tableName is concatenated into the statement text rather than bound as a
                    // parameter.
                    string deletesql = string.Format("Delete FROM " + tableName + " where ChatTime="
                        + "(SELECT MAX(ChatTime) from " + tableName + " where ChatTime like '{0}%')", time.AddDays(1).ToString(PublicClass.personalDateFormat));
                    DbHelperSQLite.ExecuteSqlTran(filepath, deletesql);
                }
                catch (Exception)
                {
                }
            }
            
            return fanhui;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        void disshowRed(object sender, CfrV8HandlerExecuteEventArgs e)
        {//红点显示/隐藏---（传值0或1）
            // The script text is assembled from fixed text, the edition id and the current red-dot
            // state from the main form's settings. It runs in the main frame of pForm's browser.
            ExecuteJavascript(GetMainFrame(GetChromium(pForm)), 
                string.Concat(new string[] { "mod:changeRed(),mod:markChangeSelect(),", PublicClass.editionid, 
                    ",", 
                    GetRedDotState(GetFormSettings(GetMainForm())).ToString(), 
                    ")" }));
        }
        /// <summary>
        /// 拉黑菜单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SaveBlackMenu(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            // The first JavaScript argument is passed through as the module parameter without
            // being parsed here.
            string param = e.Arguments[0].ToString();
            ModThreadBack mrt = new ModThreadBack();
            SetModName(mrt, "set_linkman_black_list");
            SetModParam(mrt, param);
            // The work is only queued: a ModThreadBack named "set_linkman_black_list" is added to
            // the main form's module threads.
            AddModThread(GetModThreads(GetMainForm()), mrt);
        }
        /// <summary>
        /// 添加到黑名单
        /// </summary>
        /// <param name="param"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static SetParaResultModel AddBlackMenu(string param)
        {
            try
            {
                JObject obj = new JObject();
                // A null or empty param leaves an empty object, so delay and remark are both null.
                // They are then serialized as nulls next to the current site id.
                if (!string.IsNullOrEmpty(param))
                {
                    obj = (JObject)JsonConvert.DeserializeObject(param);
                }
                string delay = (string)obj["delay"];
                string remark = (string)obj["remark"];
                var par = new { site_id = IxreDor.Common.PublicClass.currentSiteId.ToString(), delay = delay, remark = remark };
                // If the submitted result is not a SetParaResultModel, the cast throws and the
                // method returns null through the catch.
                return (SetParaResultModel)SubmitSetParameter(JsonConvert.SerializeObject(par));
            }
            catch (Exception ex)
            {
                // Callers get null on any failure, including malformed JSON, and must check for
                // it.
                Log4Net.WriteByLevel(Log4Net.LogLevel.Error, "Set linkman black list:" + ex);
                return null;
            }
        }
        //加载拉黑菜单页面
        [MethodImpl(MethodImplOptions.NoInlining)]
        void InitBlackMenuFrm(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            // Nothing is queued when the site has expired or the admin flag is "1".
            if (IxreDor.Common.PublicClass.isSitePastDue || IxreDor.Common.PublicClass.isAdmin == "1")
            {
                return;
            }
            string delay = e.Arguments[0].ToString();
            ModThreadBack mrt = new ModThreadBack();
            SetModName(mrt, "set_linkman_black_menu");
            SetModParam(mrt, delay);
            // Queues a "set_linkman_black_menu" task with the page-supplied delay value, in the
            // same way SaveBlackMenu queues its list task.
            AddModThread(GetModThreads(GetMainForm()), mrt);
        }
    }
}
