/*
 * Exposes five functions to the page hosted in Chromium. Each one does its work off the calling
 * thread, then reports back by calling a named JavaScript function in the "main-iframe" frame with
 * a JSON argument. Two sync paths page comment records in by a tick value and write each batch
 * into the local SQLite table Tb_PushComment. Each batch runs as one transaction that first
 * deletes rows with the same Commentid and then inserts the new rows. One path appends from the
 * stored maximum tick; the other covers a date range and reports progress. The read paths query
 * local comments and copy a nickname from the in-memory pool onto rows whose Rank2 id is known.
 * Callbacks cast the stored parent form to HtmlUIForm, so that form must be one.
 */
using Chromium.Remote.Event;
using VellaRex.Codes.Common;
using VellaRex.Codes.Dal;
using VellaRex.Codes.Pool;
using Net.HtmlUI;
using Net.HtmlUI.ChromiumCore;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Threading;
using System.Threading.Tasks;

namespace VellaRex.Codes.Bal
{
    /// <summary>
    /// JavaScript-facing object; the names passed to AddFunction are the names the page calls, and
    /// each handler gets its arguments from CfrV8HandlerExecuteEventArgs.
    /// </summary>
    class CefAsyncPushcommentnew:JSObject
    {
        /// <summary>
        /// Kept as Object and cast to HtmlUIForm at every callback to reach the browser frame; it
        /// is set once in the constructor and only read afterwards.
        /// </summary>
        private Object m_ParentForm;

        /// <summary>
        /// Registers every page-callable function before storing the form, so a call that arrived
        /// before the assignment would find m_ParentForm null when it tries to call back.
        /// </summary>
        public CefAsyncPushcommentnew(frmMain parentForm)
        {
            AddFunction("SynPushcommentDataByTime").Execute += new CfrV8HandlerExecuteEventHandler(SynPushcommentDataByTime);
            AddFunction("SendMsgByComment").Execute += new CfrV8HandlerExecuteEventHandler(SendMsgByComment);
            AddFunction("GetSyncPushComment").Execute += new CfrV8HandlerExecuteEventHandler(GetSyncPushComment);
            AddFunction("GetRightDetial").Execute += new CfrV8HandlerExecuteEventHandler(GetRightDetial);
            AddFunction("GetPushcommentNew").Execute += new CfrV8HandlerExecuteEventHandler(GetPushcommentNew);
            this.m_ParentForm = parentForm;
        }

        /// <summary>
        /// 本地同步评论数据能力
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void GetSyncPushComment(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            // A call with no argument returns without any callback, so the page gets no reply for
            // it.
            if (e.Arguments == null || e.Arguments.Length == 0)
            {
                return;
            }

            // The first argument is turned into JSON text that is later parsed for "xiaohsid" and
            // also passed whole to the local query.
            string para = ((object[])(e.Arguments))[0].ToString();
            var res = new JObject();
            // The task is started and not awaited; the only way its result reaches the page is the
            // JavaScript callback at its end.
            Task taskNew = System.Threading.Tasks.Task.Factory.StartNew(new Action(
                () =>
                {
                    string msg = "";
                    bool flag = false;
                    try
                    {
                        // Syncing runs before the read so the query sees freshly merged rows; a
                        // non-empty message means the sync failed, and throwing it skips the read
                        // and carries the message into "error".
                        msg = StartSyncPushCommentDataServer();
                        if (ConvertTo.IsNotEmpty(msg))
                        {
                            throw new Exception(msg);
                        }
                        int count;
                        // count is filled through the out parameter alongside the page of rows,
                        // and both are sent back unchanged.
                        JArray arr = DaoPushcommentnew.GetLocalPushComment(para,out count);
                        JObject newparms = ConvertTo.ToJObject(para, true);
                        string xiaohsid = (string)ConvertTo.ToObjectString(newparms["xiaohsid"]);
                        // Any exception from this lookup or the loop below lands in the catch, and
                        // the callback then carries only success and error, with no data or count.
                        PoolXiaoHSItem itemXiaoHS = AsApplication.poolXiaoHSList.Get(xiaohsid);
                        for(int j = 0; j < arr.Count; j++)
                        {
                            // Rank2 holds the id looked up in the account's KosList; for example,
                            // a row whose Rank2 matches a pool entry gains "kosnames" set to that
                            // entry's KosNickName, while any other row is left without the field.
                            string kosid = arr[j]["Rank2"].ToString();
                            var flagLastKos=itemXiaoHS.KosList.Get(kosid) ==null?false:true;
                            if (flagLastKos)
                            {
                                arr[j]["kosnames"] = itemXiaoHS.KosList.Get(kosid)?.KosNickName;
                            }
                        }
                        // data and count are added only on the success path; the page must treat
                        // both as absent when error is set.
                        res.Add("data", arr);
                        res.Add("count",count);
                    }
                    catch (Exception ex)
                    {
                        msg = ex.Message;
                    }
                    res.Add("success",flag);
                    // success and error are added after the try/catch, so both keys are present on
                    // every path that reaches the callback.
                    res.Add("error", msg);
                    ((HtmlUIForm)m_ParentForm).Chromium.Browser.GetFrame("main-iframe").ExecuteJavaScript(String.Concat("AsyncSyncPushCommentCallBack(", ConvertTo.ToObjectString(res), ")"));
                }));
        }
        /// <summary>
        /// 开始同步留资评论信息(追加模式)
        /// </summary>
        /// <returns></returns>
        private String StartSyncPushCommentDataServer()
        {
            // Empty string means the sync finished without an exception; otherwise it holds the
            // exception message, which the caller checks with IsNotEmpty.
            String returnString = "";
            try
            {
                // Starts as null so the first stored tick read on the first pass is compared
                // against no previous value.
                String Tick = null;
                // Each pass reads the stored tick and continues only if it is greater than the
                // Tick the previous pass ended on; for example, if a pass merged items up to tick
                // 150 and the store then reads 150, the loop stops. A missing dataset also ends
                // it.
                while (true)
                {
                    DataSet ds = DaoPushcommentnew.GetPushCommentTick();
                    if (ds != null && ds.Tables.Count > 0)
                    {
                        DataTable dt = ds.Tables[0];
                        string json = null;
                        if (dt.Rows.Count > 0)
                        {
                            // Only the first row of the first table is used, from its
                            // PushCommentTicks column.
                            string itemTick = (string)ConvertTo.ToObjectString(dt.Rows[0]["PushCommentTicks"]);
                            if (ConvertTo.ToLong(itemTick) > ConvertTo.ToLong(Tick))
                            {
                                Tick = itemTick;
                                json = (string)DaoPushcommentnew.GetChangeDbName(Tick);
                            }
                            else
                            {
                                break;
                            }
                        }
                        else
                        {
                            // With no stored tick, syncing starts from "0", so every record the
                            // source offers after tick zero is requested.
                            Tick = "0";
                            json = (string)DaoPushcommentnew.GetChangeDbName("0");
                        }
                        // The JSON lists the databases holding changes after Tick, each object
                        // carrying a DbName.
                        if (!String.IsNullOrEmpty(json))
                        {
                            JArray ArrayDbName = ConvertTo.ToJArray(json, false);
                            foreach (JObject item in ArrayDbName)
                            {
                                string dbName = item["DbName"].ToString();
                                JObject res = new JObject();

                                res.Add("dbName", dbName);
                                //获取有新记录的数据 
                                if (!String.IsNullOrEmpty(Tick))
                                {
                                    // A null response skips this database and moves on to the next
                                    // one in the list.
                                    JObject obj = (JObject)DaoPushcommentnew.GetChangePushCommentInfo(dbName, Tick);
                                    if (obj != null)
                                    {
                                        List<string> IntoCommand = new List<string>();
                                        List<SQLiteParameter[]> IntoParamList = new List<SQLiteParameter[]>();
                                        List<string> sessionId = new List<string>();
                                        // The batch arrives as a JSON string under
                                        // "pushcommentlist" and is parsed into an array here.
                                        JArray resJsonArray = ConvertTo.ToJArray((string)ConvertTo.ToObjectString(obj["pushcommentlist"]), true);
                                        //遍历数据并且更新到本地 
                                        foreach (JToken item1 in resJsonArray)
                                        {
                                            // This append path writes all ten Rank columns as
                                            // empty strings, so rows stored here have an empty
                                            // Rank2 and gain no nickname on read; the date-range
                                            // path fills Rank1 to Rank4.
                                            IntoParamList.Add(new SQLiteParameter[] {
                                                            new SQLiteParameter("@Commentid", ConvertTo.ToObjectString( item1["commentid"])),
                                                            new SQLiteParameter("@Note_id", ConvertTo.ToObjectString(item1["note_id"])),
                                                            new SQLiteParameter("@Cover", ConvertTo.ToObjectString(item1["cover"])),
                                                            new SQLiteParameter("@Note_title", ConvertTo.ToObjectString(item1["note_title"])),
                                                            new SQLiteParameter("@Note_author_user_id", ConvertTo.ToObjectString(item1["note_author_user_id"])),
                                                            new SQLiteParameter("@Comment_content", ConvertTo.ToObjectString(item1["comment_content"])),
                                                            new SQLiteParameter("@Comment_time", ConvertTo.ToObjectString(item1["comment_time"])),
                                                            new SQLiteParameter("@Comment_user_name", ConvertTo.ToObjectString(item1["comment_user_name"])),
                                                            new SQLiteParameter("@Comment_user_id", ConvertTo.ToObjectString(item1["comment_user_id"])),
                                                            new SQLiteParameter("@Comment_id", ConvertTo.ToObjectString(item1["comment_id"])),
                                                            new SQLiteParameter("@Uniq_id", ConvertTo.ToObjectString(item1["uniq_id"])),
                                                            new SQLiteParameter("@Reply_state", ConvertTo.ToObjectString(item1["reply_state"])),
                                                            new SQLiteParameter("@Reply_third_account_id", ConvertTo.ToObjectString(item1["reply_third_account_id"])),
                                                            new SQLiteParameter("@Tick", ConvertTo.ToObjectString(item1["Tick"])),

                                                            new SQLiteParameter("@Rank1",""),
                                                            new SQLiteParameter("@Rank2",""),
                                                            new SQLiteParameter("@Rank3",""),
                                                            new SQLiteParameter("@Rank4",""),
                                                            new SQLiteParameter("@Rank5",""),
                                                            new SQLiteParameter("@Rank6",""),
                                                            new SQLiteParameter("@Rank7",""),
                                                            new SQLiteParameter("@Rank8",""),
                                                            new SQLiteParameter("@Rank9",""),
                                                            new SQLiteParameter("@Rank10","")
                                            });
                                            // Tick moves to each item's Tick in turn; after the
                                            // batch it holds the last item's value, and it is used
                                            // both for the next database in this pass and for
                                            // AddMaxTicks.
                                            Tick = (String)ConvertTo.ToObjectString(item1["Tick"]);
                                            sessionId.Add((String)ConvertTo.ToObjectString(item1["commentid"]));
                                            // The insert text is the same for every item; only the
                                            // parameter array differs. The two lists grow in step,
                                            // so entry i of the commands matches entry i of the
                                            // parameters.
                                            IntoCommand.Add("INSERT INTO Tb_PushComment(Commentid, Note_id, Cover, Note_title, Note_author_user_id, Comment_content, Comment_time,Comment_user_name,Comment_user_id,Comment_id,Uniq_id,Reply_state,Reply_third_account_id,Tick,Rank1,Rank2,Rank3,Rank4,Rank5,Rank6,Rank7,Rank8,Rank9,Rank10) VALUES(@Commentid, @Note_id, @Cover, @Note_title, @Note_author_user_id, @Comment_content, @Comment_time,@Comment_user_name,@Comment_user_id,@Comment_id,@Uniq_id,@Reply_state,@Reply_third_account_id,@Tick,@Rank1,@Rank2,@Rank3,@Rank4,@Rank5,@Rank6,@Rank7,@Rank8,@Rank9,@Rank10);");
                                        }
                                        if (IntoCommand.Count > 0)
                                        {
                                            if (sessionId.Count > 0)
                                            {
                                                // One delete per item is built so that a record
                                                // already stored under the same Commentid is
                                                // replaced rather than duplicated.
                                                List<string> deleteCommand = new List<string>();
                                                List<SQLiteParameter[]> deleteParamList = new List<SQLiteParameter[]>();
                                                foreach (string commentId in sessionId)
                                                {
                                                    deleteCommand.Add("delete from Tb_PushComment where Commentid = @Commentid");
                                                    deleteParamList.Add(new SQLiteParameter[] { new SQLiteParameter("@Commentid", commentId) });
                                                }
                                                // Deletes are put in front of the inserts in both
                                                // lists at once, which keeps commands and parameters
                                                // aligned; for ids A and B the order becomes delete
                                                // A, delete B, insert A, insert B. If a batch
                                                // repeats one Commentid, both deletes run before
                                                // both inserts, so two rows with that id remain.
                                                IntoCommand.InsertRange(0, deleteCommand);
                                                IntoParamList.InsertRange(0, deleteParamList);
                                            }
                                            // The whole batch of deletes and inserts runs in one
                                            // transaction; a false result is logged and ends the
                                            // walk over databases for this pass.
                                            if (!SQLiteDataHelper.ExecuteSqlTran(SqlLiteUtil.GetDBPath(), IntoCommand, IntoParamList))
                                            {
                                                ErrorLog.AddLog("更新本地评论数据失败");
                                                break;
                                            }

                                        }
                                        else
                                        {
                                            // An empty batch ends the walk over databases for this
                                            // pass.
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                        // Saves the tick reached and waits 500 ms before the next pass reads the
                        // stored tick again.
                        DaoPushcommentnew.AddMaxTicks(Tick);
                        Thread.Sleep(500);
                    }
                    else
                    {
                        break;
                    }
                }
            }
            catch (Exception e)
            {
                // Any exception ends the whole sync; its message becomes the return value and is
                // also logged.
                returnString = e.Message;
                ErrorLog.AddErrorLog(e, "HistoryBLL.StartSyncDataServer");
            }
            return returnString;
        }

        /// <summary>
        /// 获取评论数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void GetPushcommentNew(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            // As elsewhere, a call without an argument gets no callback.
            if (e.Arguments == null || e.Arguments.Length == 0)
            {
                return;
            }
            string para = ((object[])(e.Arguments))[0].ToString();
            // The JSON text is handed to a thread-pool worker as its state object, and this
            // handler returns at once.
            System.Threading.ThreadPool.QueueUserWorkItem(new WaitCallback(AsyncGetPushcommentNew), para);
        }

        /// <summary>
        /// 异步获取PushCommentNew
        /// </summary>
        public void AsyncGetPushcommentNew(Object obj)
        {
            // Same query and nickname enrichment as GetSyncPushComment, but without syncing first
            // and without success or error keys. It reports through the same callback name, so the
            // page can handle both replies in one function.
            JObject res = new JObject();
            try
            {
                String param = obj.ToString();
                int count;
                JArray arr = DaoPushcommentnew.GetLocalPushComment(param, out count);
                JObject newparms = ConvertTo.ToJObject(param, true);

                // A null pool item or KosList throws inside this try. The page then gets an empty
                // object, because data and count are added only after the loop.
                string xiaohsid = (string)ConvertTo.ToObjectString(newparms["xiaohsid"]);
                PoolXiaoHSItem itemXiaoHS = AsApplication.poolXiaoHSList.Get(xiaohsid);
                for (int j = 0; j < arr.Count; j++)
                {
                    string kosid = arr[j]["Rank2"].ToString();
                    var flag1 =  itemXiaoHS.KosList.Get(kosid) != null;
                    if (flag1)
                    {
                        arr[j]["kosnames"] = itemXiaoHS.KosList.Get(kosid)?.KosNickName;
                    }
                }
                res.Add("data", arr);
                res.Add("count",count);
            }
            catch (Exception e)
            {
                // Exceptions are only logged; the callback below still runs with whatever res
                // holds.
                ErrorLog.AddErrorLog(e, "GetPushcommentNew.AsyncGetPushcommentNew");
            }
            //回调
            ((HtmlUIForm)m_ParentForm).Chromium.Browser.GetFrame("main-iframe").ExecuteJavaScript("AsyncSyncPushCommentCallBack(" + ConvertTo.ToObjectString(res) + ")");
        }

        /// <summary>
        /// 按时间同步留资数据方法
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SynPushcommentDataByTime(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            // When the shared flag is already set, the call is dropped with no callback at all.
            if(!AsApplication.SysPushcommentFlag)
            {
                // Looks up the data path for the current site and the XHS database name; an empty
                // path skips the sync and answers success straight away.
                var dataPath = (string)VellaRex.Codes.Common.PublicClass.GetTordeLioDataPath(AsApplication.Siteid, VellaRex.Codes.Common.PublicClass.XHSDBname);
                if (!String.IsNullOrEmpty(dataPath))
                {
                    // Unlike the other handlers, this one reads the argument's StringValue and
                    // parses it directly; invalid JSON throws on the calling thread.
                    string para = e.Arguments[0].StringValue.ToString();
                    JObject jsonObj = (JObject)JObject.Parse(para);
                    string times = (string)ConvertTo.ToObjectString(jsonObj["times"]);
                    // "times" must be two day strings joined by " - ". Empty pieces are dropped,
                    // and any other number of parts returns without a callback.
                    var days = ((string[])times.Split(new[] { " - " }, StringSplitOptions.RemoveEmptyEntries));
                    if (days.Length != 2) 
                    {
                        return;
                    }
                    // The flag is set inside the task, and it is cleared only after the final
                    // callback.
                    System.Threading.Tasks.Task.Factory.StartNew(new Action(() => {
                        AsApplication.SysPushcommentFlag = true;
                        // The range spans the start of the first day to 23:59:59 on the second,
                        // converted to DateTime ticks; DateTime.Parse reads the strings with the
                        // current culture.
                        PushcommentSyncDataServerZipByTime((DateTime.Parse(days[0] + " 00:00:00")).Ticks, (DateTime.Parse(days[1] + " 23:59:59")).Ticks);
                        JObject dt=new JObject();
                        dt.Add("success", true);
                        dt.Add("error", "");
                        ((HtmlUIForm)m_ParentForm).Chromium.Browser.GetFrame("main-iframe").ExecuteJavaScript("AsyncSynchroDataFuncCallBack(" + dt.ToString(Formatting.None) + ")");
                        // Clearing the flag lets the next SynPushcommentDataByTime call start a
                        // new range sync.
                        AsApplication.SysPushcommentFlag = false;
                    }));
                }
                else
                {
                    JObject res = new JObject();
                    res.Add("success",true);
                    res.Add("error", "");
                    ((HtmlUIForm)m_ParentForm).Chromium.Browser.GetFrame("main-iframe").ExecuteJavaScript("AsyncSynchroDataFuncCallBack("+ res.ToString(Formatting.None)+")");
                    // The flag is also cleared on this path, although nothing here set it.
                    AsApplication.SysPushcommentFlag = false;
                }
            }
        }

        /// <summary>
        /// 异步POST留资评论数据压缩传输（按时间同步）
        /// </summary>
        /// <returns></returns>
        private void PushcommentSyncDataServerZipByTime(long startTick,long endTick)
        {
            // Pause between batches, in milliseconds; each response may replace it through
            // "waittime", falling back to 3000.
            int waitTime = 3000;
            try
            {   long Tick =startTick;
                // Every branch of this loop ends in break, so it runs at most once; -1 ends it
                // before any request.
                while (true)
                {
                    if (Tick == -1L)
                    {
                        break;
                    }
                    // The list of databases is fetched once, for the range's start tick.
                    string json =(string)DaoPushcommentnew.GetChangeDbName(Tick.ToString());
                    int updatecount = 0;
                    int totalcount = 0;
                    if (!String.IsNullOrEmpty(json))
                    {
                        JArray ArrayDbName = ConvertTo.ToJArray(json, false);
                        // Set when a transaction fails or the range end is reached; it stops the
                        // walk over the remaining databases.
                        bool isEnd = false;
                        foreach (JObject item1 in ArrayDbName)
                        {
                            //数据库名字
                            string dbName = item1["DbName"].ToString();
                            // Pages through one database: fetch a batch from Tick, write it,
                            // report, wait, and repeat until a batch is empty, a response is null
                            // or isEnd is set.
                            while (true)
                            {
                                ErrorLog.AddLog("意向评论数据发送请求时间开始 ：" + DateTime.Now.ToString());
                                // A null response leaves this database's loop without setting
                                // isEnd, so the next database is tried.
                                JObject obj = (JObject)DaoPushcommentnew.GetChangePushcommentInfoZip(dbName, Tick.ToString());
                                ErrorLog.AddLog("意向评论发送请求时间结束 ：" + DateTime.Now.ToString());

                                if (obj != null)
                                {
                                    List<String> IntoCommand = new List<String>();
                                    List<SQLiteParameter[]> IntoParamList = new List<SQLiteParameter[]>();
                                    List<string> sessionId = new List<string>();
                                    JArray resJsonArray = ConvertTo.ToJArray((string)ConvertTo.ToObjectString(obj["pushcommentlist"]), true);
                                    // The server's "waittime" drives the pause after this batch.
                                    waitTime = ConvertTo.ToInt(obj["waittime"], 3000);
                                    //遍历数据并且更新到本地 
                                    foreach (JToken item2 in resJsonArray)
                                    {
                                        // Rank1 to Rank4 come from the record; Rank2 is the id
                                        // later matched against KosList when rows are read. Rank5
                                        // to Rank10 stay empty.
                                        IntoParamList.Add(new SQLiteParameter[] {
                                                    new SQLiteParameter("@Commentid", ConvertTo.ToObjectString( item2["commentid"])),
                                                    new SQLiteParameter("@Note_id", ConvertTo.ToObjectString(item2["note_id"])),
                                                    new SQLiteParameter("@Cover", ConvertTo.ToObjectString(item2["cover"])),
                                                    new SQLiteParameter("@Note_title", ConvertTo.ToObjectString(item2["note_title"])),
                                                    new SQLiteParameter("@Note_author_user_id", ConvertTo.ToObjectString(item2["note_author_user_id"])),
                                                    new SQLiteParameter("@Comment_content", ConvertTo.ToObjectString(item2["comment_content"])),
                                                    new SQLiteParameter("@Comment_time", ConvertTo.ToObjectString(item2["comment_time"])),
                                                    new SQLiteParameter("@Comment_user_name", ConvertTo.ToObjectString(item2["comment_user_name"])),
                                                    new SQLiteParameter("@Comment_user_id", ConvertTo.ToObjectString(item2["comment_user_id"])),
                                                    new SQLiteParameter("@Comment_id", ConvertTo.ToObjectString(item2["comment_id"])),
                                                    new SQLiteParameter("@Uniq_id", ConvertTo.ToObjectString(item2["uniq_id"])),
                                                    new SQLiteParameter("@Reply_state", ConvertTo.ToObjectString(item2["reply_state"])),
                                                    new SQLiteParameter("@Reply_third_account_id", ConvertTo.ToObjectString(item2["reply_third_account_id"])),
                                                    new SQLiteParameter("@Tick", ConvertTo.ToObjectString(item2["Tick"])),

                                                    new SQLiteParameter("@Rank1", ConvertTo.ToObjectString(item2["Rank1"])),

                                                    new SQLiteParameter("@Rank2", ConvertTo.ToObjectString(item2["Rank2"])),
                                                    new SQLiteParameter("@Rank3", ConvertTo.ToObjectString(item2["Rank3"])),
                                                    new SQLiteParameter("@Rank4", ConvertTo.ToObjectString(item2["Rank4"])),
                                                    new SQLiteParameter("@Rank5",""),
                                                    new SQLiteParameter("@Rank6",""),
                                                    new SQLiteParameter("@Rank7",""),
                                                    new SQLiteParameter("@Rank8",""),
                                                    new SQLiteParameter("@Rank9",""),
                                                    new SQLiteParameter("@Rank10",""),
                                    });
                                        // The next request resumes from the last item's tick, read
                                        // as a long.
                                        Tick = (long)ConvertTo.ToLongZero(item2["Tick"]);
                                        sessionId.Add((String)ConvertTo.ToObjectString(item2["commentid"]));
                                        IntoCommand.Add("INSERT INTO Tb_PushComment(Commentid, Note_id, Cover, Note_title, Note_author_user_id, Comment_content,Comment_time,Comment_user_name,Comment_user_id,Comment_id,Uniq_id,Reply_state,Reply_third_account_id,Tick,Rank1,Rank2,Rank3,Rank4,Rank5,Rank6,Rank7,Rank8,Rank9,Rank10) VALUES(@Commentid, @Note_id, @Cover, @Note_title, @Note_author_user_id, @Comment_content,@Comment_time,@Comment_user_name,@Comment_user_id,@Comment_id,@Uniq_id,@Reply_state,@Reply_third_account_id,@Tick,@Rank1,@Rank2,@Rank3,@Rank4,@Rank5,@Rank6,@Rank7,@Rank8,@Rank9,@Rank10);");
                                        // totalcount is declared outside the database loop, so it
                                        // keeps growing across databases and batches; batches of
                                        // 50 and then 30 report 50 and then 80.
                                        totalcount++;
                                    }
                                    // An empty batch builds no commands and leaves this database's
                                    // loop, so the next database is tried.
                                    if (IntoCommand.Count > 0)
                                    {
                                        // Same delete-before-insert layout as the append path, so
                                        // an existing row with a matching Commentid is replaced.
                                        if (sessionId.Count > 0)
                                        {
                                            List<string> deleteCommand = new List<string>();
                                            List<SQLiteParameter[]> deleteParamList = new List<SQLiteParameter[]>();
                                            foreach (string commentId in sessionId)
                                            {
                                                deleteCommand.Add("delete from Tb_PushComment where Commentid = @Commentid");
                                                deleteParamList.Add(new SQLiteParameter[] { new SQLiteParameter("@Commentid", commentId) });
                                            }
                                            IntoCommand.InsertRange(0, deleteCommand);
                                            IntoParamList.InsertRange(0, deleteParamList);
                                        }
                                        // A failed transaction stops the sync for all databases,
                                        // not just this one.
                                        if (!SQLiteDataHelper.ExecuteSqlTran(SqlLiteUtil.GetDBPath(), IntoCommand, IntoParamList))
                                        {
                                            ErrorLog.AddLog("更新本地意向评论数据失败");
                                            isEnd = true;
                                            break;
                                        }
                                        // A progress callback goes out after each stored batch,
                                        // carrying the database name and the running total.
                                        JObject jsonSuccess = new JObject();
                                        jsonSuccess.Add("success", true);
                                        jsonSuccess.Add("error", "");
                                        jsonSuccess.Add("dbname", dbName);
                                        jsonSuccess.Add("pushcommentcount", totalcount);
                                        ((HtmlUIForm)m_ParentForm).Chromium.Browser.GetFrame("main-iframe").ExecuteJavaScript("AsyncSycnPushcommentCallBack(" + jsonSuccess.ToString(Formatting.None) + ")");
                                        // Stops everything once the last stored item's tick
                                        // reaches endTick; for example, with endTick 1000 and a
                                        // batch ending at tick 1000, no further batch or database
                                        // is requested.
                                        if (resJsonArray.Count <= 0 || Tick >= endTick)
                                        {
                                            isEnd = true;
                                            break;
                                        }
                                        updatecount += resJsonArray.Count;
                                        ErrorLog.AddLog("意向评论保存留资信息完成 ：" + DateTime.Now.ToString());
                                        // Waits the server-given time before asking for the next
                                        // batch from the same database.
                                        Thread.Sleep(waitTime);
                                    }
                                    else
                                    {
                                        break;
                                    }
                                }
                                else
                                {
                                    break;
                                }
                            }
                            // Leaves the database walk when any stop condition was hit inside the
                            // paging loop.
                            if (isEnd)
                            {
                                break;
                            }
                        }
                        break;
                    }
                    else
                    {
                        break;
                    }
                }
            }
            catch (Exception e)
            {
                // Exceptions are only logged; nothing is returned, so the caller's success
                // callback follows either way.
                ErrorLog.AddErrorLog(e, "CefAsyncPushcommentnew.PushcommentSyncDataServerZipByTime");
                
            }
        }

        /// <summary>
        /// 发送留资信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SendMsgByComment(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            // As with the other handlers, a call without an argument gets no callback.
            if (e.Arguments == null || e.Arguments.Length == 0)
            {
                return;
            }
            string para = ((object[])(e.Arguments))[0].ToString();
            // The work is queued on the thread pool with the JSON text as state, so the page is
            // not blocked.
            System.Threading.ThreadPool.QueueUserWorkItem(new WaitCallback(AsyncSendMsgByComment), para);
        }

        /// <summary>
        /// Passes the page's JSON to the data layer and returns its result string. It is serialized
        /// with JsonConvert, so it reaches JavaScript as a quoted, escaped string literal; after an
        /// exception that string is empty.
        /// </summary>
        public void AsyncSendMsgByComment(Object obj)
        {
            string msg = string.Empty;
            try
            {
                String param=obj.ToString();
                msg =(string) DaoPushcommentnew.SendMsgByComment(param);
            }
            catch (Exception e)
            {
                ErrorLog.AddErrorLog(e, "CefAsyncPushcommentnew.AsyncSendMsgByComment");
            }
            ((HtmlUIForm)m_ParentForm).Chromium.Browser.GetFrame("main-iframe").ExecuteJavaScript("AsyncSendMsgByCommentCallBack(" + JsonConvert.SerializeObject(msg) + ")");
        }

        

        /// <summary>
        /// 获取意向详情
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void GetRightDetial(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            if (e.Arguments == null || e.Arguments.Length == 0)
            {
                return;
            }
            // The first argument is taken as JSON text and must contain "sid".
            string para = ((string)((object[])(e.Arguments))[0].ToString());
            var res = new JObject();
            Task taskNew = System.Threading.Tasks.Task.Factory.StartNew(new Action(
            () =>
            {
                var msg = String.Empty;
                var flag = false;
                try
                {
                    
                        // A missing "sid" key makes the indexer give null, so ToString throws; the
                        // catch turns that into success false with the exception message.
                        JObject jsonObj = VellaRex.Codes.Common.ConvertTo.ToJObject(para, true);
                        string sid = jsonObj["sid"].ToString();
                        // Loads the stored history detail for that sid and returns it under
                        // "hisdetail".
                        JArray arr = (JArray)DaoPushcommentnew.GetLocalHisdetailByCid(sid);
                        res.Add("hisdetail", arr);//返回列表数据
                        flag = true;
                    
                }
                catch (Exception e)
                {
                    msg = e.Message;
                }
                // success and error are added after the try/catch, so the page always receives
                // both; success is true only when the detail list was loaded.
                res.Add("success",flag);
                res.Add("error", msg);
                ((HtmlUIForm)m_ParentForm).Chromium.Browser.GetFrame("main-iframe").ExecuteJavaScript("AsyncGetRightDetialCallBack(" + JsonConvert.SerializeObject(res) + ")");
            }));
        }
    }
}
