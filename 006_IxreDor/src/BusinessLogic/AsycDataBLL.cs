/*
 * Downloads archive, chat and message records from a remote service page by page, keeps them in
 * in-memory buffers, and writes them to a local SQLite store through SQLiteHelper, whose calls run
 * on thread-pool threads via Task.Run. Each remote request is made on the main form's UI thread
 * through Invoke on the static pForm, passing text obtained by running a script in the form's
 * browser. Progress goes to the form's loading dialog (frmMain._load). The three fetch loops run
 * only when the "nulltick" setting is empty or 0. Static helpers query other endpoints with
 * cookies taken from a script call and store what they read in PublicClass fields. pForm must hold
 * a frmMain before any fetch method runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Chromium.Remote.Event;
using IxreDor.Common;
using IxreDor.Model;
using IxreDor.Model.Jsons;
using TalleRel.Model.Jsons.AsycArchiveData;
using Net.HtmlUI.ChromiumCore;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq; // 导入
using Newtonsoft.Json.Serialization;

namespace IxreDor.BusinessLogic
{
   partial class AsycDataBLL:JSObject
    {
        #region ////////实例///////////
        /// <summary>
        /// 缓存消息列表
        /// </summary>
        private List<MsgModel> allMsgList;

        /// <summary>
        /// 缓存会话和通知列表
        /// </summary>
        private List<ChatModel> allChatList;

        /// <summary>
        /// 缓存归档列表
        /// </summary>
        private List<ArchiveModel> allArchiveList;

        /// <summary>
        /// 子线程中的窗口句柄，不需要创建，因为可能是跨线程操作，不可创建
        /// </summary>
        public static Object pForm;
        /// <summary>
        /// 线程是否结束
        /// </summary>
        private bool asycState;
        #endregion

        #region /////初始化////////
        /// <summary>
        /// Keeps the form in the static pForm, so every instance shares the form passed most
        /// recently, and registers two handlers on JSRegistedObject under the names GetHistoryData
        /// and GetCommentData so page script can call them.
        /// </summary>
        internal AsycDataBLL(frmMain parentForm)
        {
            pForm = parentForm;
            allMsgList = new List<MsgModel>();
            allChatList = new List<ChatModel>();
            asycState = true;
            allArchiveList = new List<ArchiveModel>(); 
            this.JSRegistMethed(JSRegistedObject, "GetHistoryData", new CfrV8HandlerExecuteEventHandler(GetHistoryData));
            this.JSRegistMethed(JSRegistedObject, "GetCommentData", new CfrV8HandlerExecuteEventHandler(GetCommentData));
        }

        /// <summary>
        /// Leaves pForm and the script registrations untouched; methods that cast pForm to frmMain
        /// rely on the form-taking constructor having run earlier.
        /// </summary>
        internal AsycDataBLL()
        {
            allMsgList = new List<MsgModel>(); 
            asycState = true; 
            allChatList = new List<ChatModel>();
            allArchiveList = new List<ArchiveModel>(); 
        } 
        #endregion

        #region ////获取新的tick
        /// <summary>
        /// 获取月で最大タイム
        /// </summary>
        /// <param name="tableName">テブル名</param>
        /// <param name="time">日時</param>
        /// <returns></returns>
       private async Task<string> GetMaxTick( DateTime time, string tableName, string filepath)
       {   
                // The "0" is always replaced by the awaited query result before it is returned.
                string ticks = "0";
                // The query runs on a thread-pool thread through Task.Run,
                // so the awaiting thread is not held during the database read.
                ticks = await Task.Run(() => SQLiteHelper.GetMaxTickByNameandTimeandMod(tableName, time, filepath));
                return ticks;
        }


       /// <summary>
       /// Overload without a date: asks SQLiteHelper for the largest tick of tableName in the
       /// database file at filepath.
       /// </summary>
       private async Task<string> GetMaxTick(string tableName, string filepath)
       {
           string ticks = "0";
           ticks = await Task.Run(() => SQLiteHelper.GetMaxTickByName(tableName, filepath));
           return ticks;
       }
       #endregion

        #region ////保存消息列表
        private async Task<int> SaveMsgData(List<MsgModel> msgDataList)
        {
            // Hands the whole list to SQLiteHelper.MsgSendLocalDB in one call and returns its int
            // result.
            return await Task.Run(() => SQLiteHelper.MsgSendLocalDB(msgDataList));
        }
        #endregion 

        #region 获取月差
        /// <summary>
        /// 判断两个DateTime相差月份
        /// </summary>
        /// <param name="startTime">开始时间</param>
        /// <param name="endTime">结束时间</param>
        /// <returns>月份差</returns>
        public int GetMonth(DateTime startTime, DateTime endTime)
        {
            try
            {
                // Only year and month are used, so the day and time of either argument have no
                // effect.
                int year = startTime.Year;
               int oldmon = startTime.Month;
              int curyear = endTime.Year;
              int curmon = endTime.Month;
              // Start in month 11 of year Y and end in month 2 of Y+1 gives 12*1 + (2 - 11) = 3;
              // an end earlier than the start gives a negative count.
              int mon = 12 * (curyear - year) + (curmon - oldmon);
              return mon;
             }
             catch(Exception)
             {
                 throw;
             }
        }
        #endregion

        #region //////与存储列表方法///////
        #region ////NPush_Archive////
        
        /// <summary>
        /// 存储归档信息已保证数据的完整性
        /// </summary>
        /// <param name="archive"></param>
        /// <returns></returns>
        private async Task<int> SaveArchiveData(ArchiveModel archive)
        {

            // Writes one fetched archive page, passed whole to SQLiteHelper.WriteArchiveMsgData.
            return await Task.Run(() => SQLiteHelper.WriteArchiveMsgData(archive));
        }

        /// <summary>
        /// Passes one archive page to SQLiteHelper.UpdateArchiveData on a pool thread and returns
        /// its int result.
        /// </summary>
        private async Task<int> UpdateArchiveData(ArchiveModel archiveData)
        {

            return await Task.Run(() => SQLiteHelper.UpdateArchiveData(archiveData));
        }

        #endregion
        #region ////NPush_Comment////
        /// <summary>
        /// 存储会话和通知信息已
        /// </summary>
        /// <param name="chatDataList"></param>
        /// <returns></returns>
        private async Task<int> SaveChatData(List<ChatModel> chatDataList )
        {
            // Writes the given chat items in a single SQLiteHelper.WriteCommentData call.
            return await Task.Run(() => SQLiteHelper.WriteCommentData(chatDataList));
        }


        #endregion
        #endregion

        #region ///AddMOdule///
        //抓取归档数据
        /// <summary>
        /// 抓取归档数据
        /// </summary>
        /// <param name="countclient"></param>
        /// <returns></returns>
        private async Task<bool> GetArchiveData(float countclient)
        {
            // Any exception in the body, including a non-numeric "nulltick" setting, ends the
            // method with false.
            try
            {
                frmMain fmmain = (frmMain)pForm;
     

                #region ////获取归档数据

                Boolean existData = true;
                // A null or empty setting counts as 0; other text goes through int.Parse.
                string nulltick = ConfigHelper.GetConfigInt("nulltick");
                int nulltickc = 0;
                if (nulltick != null && nulltick != "")
                {
                    nulltickc = int.Parse(nulltick);
                }
                // Returns true without fetching when the setting is nonzero; after a completed
                // fetch the method returns false.
                if (nulltickc == 0)
                {
                    frmMain._load.Message("正在更新归档数据(1)");//加载中
                    // Cursor sent with each request; it changes only in the flush branch, becoming
                    // the time of the last buffered page, so each request between flushes sends
                    // the same value.
                    double dt_Now = 0;
                    while (existData)
                    {
                        // The limit counts pages (ArchiveModel objects), not the records inside
                        // them.
                        if (allArchiveList.Count < 100 )
                        {
                            ArchiveModel archives = new ArchiveModel(); 
                            // Runs on the UI thread; .Result blocks that thread until the browser
                            // returns the script value that is sent with the request.
                            fmmain.Invoke(new Action(() =>
                            {
                                archives = HttpSynDataNew.PostSysDataJson_archive(dt_Now, DynamicConvert.DynamicParse(fmmain.JSSocket.ExecuteJavascriptWithResultAsync("LrCrypto.PostSid()").Result).ToString());
                            }));

                            // Leaves the loop at once; pages already buffered stay in
                            // allArchiveList.
                            if (archives == null)
                            {
                                break;
                            }


                            // A page whose list is null ends the loop after this pass.
                            if (archives.list != null)
                            {
                                allArchiveList.Add(archives);

                            }
                            else
                            {
                                //没有开会消息 退出
                                existData = false;
                            }
                        }
                        else//归档数据
                        {
                            //最后一页了，保存执行再退出
                            foreach (ArchiveModel archive in allArchiveList.ToList())
                            {
                                // Pages are written one at a time, each awaited in turn; ToList
                                // iterates over a snapshot of the buffer.
                                await SaveArchiveData(archive);
                            }

                            //更新轮循时间
                            dt_Now = allArchiveList.Last().time; //取最后一天继续轮循

                            //清空消息列表
                            allArchiveList.Clear();
                        }
                    } 

                    // Closes the loading dialog once the loop ends by either break or existData
                    // becoming false.
                    frmMain._load.CloseLoad();

                    return false;
                }
                else
                {
                    return true;
                }
                #endregion
            }
            catch (Exception e)
            { 
                return false;
            }   
        }



        #region ////对话——遍历所有月份

        /// <summary>
        /// countchat is a running item count kept as float, so the percentage division below is
        /// floating point; countchatnum is the expected total. There is no try/catch, so exceptions
        /// reach the caller, and on every path that finishes the result is true.
        /// </summary>
        private async Task<bool> GetChatData(DateTime time, float countchat, int countchatnum)
        {
            frmMain fmmain = (frmMain)pForm;
            #region ////获取会话和通知列表
            // Same gate as the archive fetch: a null or empty setting means 0, other text is
            // parsed, and any nonzero value skips the whole fetch.
            string nulltick = ConfigHelper.GetConfigInt("nulltick");
            int nulltickc = 0;
            if (nulltick != null && nulltick != "")
            {
                nulltickc = int.Parse(nulltick);
            }
            if (nulltickc == 0)
            {
                Boolean existData = true;
                // Fixed starting cursor; after each page it becomes the time of that page's last
                // item.
                double dt_Now_comment = 1416211120954.90;
                while (existData)
                {
                    // Unlike the archive buffer, this limit counts individual chat items.
                    if (allChatList.Count < 100 && existData == true)
                    {
                        ChatModel.ChatListModel chats = new ChatModel.ChatListModel();
                        fmmain.Invoke(new Action(() =>
                        {
                            // The response is assigned inside the UI-thread delegate; Invoke waits
                            // for it to finish before the null check below.
                            chats = HttpSynDataNew.PostSysDataJson_Chat(dt_Now_comment, DynamicConvert.DynamicParse(fmmain.JSSocket.ExecuteJavascriptWithResultAsync("LrCrypto.PostSid()").Result).ToString());
                        }));
                        if (chats == null)
                        {
                            // A null response stops the loop without saving what is buffered.
                            break;
                        }
                        //未处理数据
                        if (chats.list != null)
                        {
                            //计算当前月份总共多少天（类似总共有多少页）
                            int days = HttpSynData.GetMonthTotalDay(time.Month);
                            // Percentage = floor(countchat / countchatnum / days * 100), capped at
                            // 100; e.g. 150 items, total 10, 30 days gives 150/10/30*100 = 50.
                            Double countchatpercentage;
                            // On the first page the count is raised before items are added and
                            // reported; in both branches countchat also gets one extra increment,
                            // e.g. a first page of 20 items moves it 0 -> 20 -> 21.
                            if (countchat == 0)
                            {
                                countchat = countchat + chats.list.Count;
                                //显示百分比
                                countchatpercentage = Math.Floor(Double.Parse((countchat / countchatnum / days * 100).ToString())) >= 100 ? 100 : Math.Floor(Double.Parse((countchat / countchatnum / days * 100).ToString()));
                                frmMain._load.ChangeStatuLabel("Downloading comment data(" + countchatpercentage + "%)...");//加载中
                                foreach (var item in chats.list)
                                {
                                    allChatList.Add(item);
                                }

                                // The floored percentage has no fraction, so its text parses as an
                                // Int32 between 0 and 100.
                                frmMain._load.progressBar1.Value = Int32.Parse(countchatpercentage.ToString());
                                countchat++;
                            }
                            else
                            {
                                countchat = countchat + chats.list.Count;
                                foreach (var item in chats.list)
                                {
                                    allChatList.Add(item);
                                }
                                //显示百分比
                                countchatpercentage = Math.Floor(Double.Parse((countchat / countchatnum / days * 100).ToString())) >= 100 ? 100 : Math.Floor(Double.Parse((countchat / countchatnum / days * 100).ToString()));
                                frmMain._load.ChangeStatuLabel("Downloading comment data(" + countchatpercentage + "%)...");//加载中
                                frmMain._load.progressBar1.Value = Int32.Parse(countchatpercentage.ToString());
                                countchat++;
                            }
                            // Advances the cursor and the current month to the last item of this
                            // page, which feeds the next request and the month-gap check.
                            dt_Now_comment = chats.list.Last().time;
                            time = CommonHelper.Timestamp(chats.list.Last().time);

                            // At 100% the buffer is written and the loop ends; allChatList is not
                            // cleared on this path.
                            if (int.Parse(countchatpercentage.ToString()) == 100)
                            {
                                await SaveChatData(allChatList.ToList());
                                existData = false;
                                break;
                            }
                            //两个日期相差月份
                            int month = GetMonth(DateTime.Parse(time.ToLongDateString()), DateTime.Now); 
                            #region /////foreach（获取月份天数）
                            // Catch-up pass: one round per month of gap, stopping once countchat
                            // reaches countchatnum.
                            if (month >= 1)
                            {
                                for (int i = 1; i <= month; i++)
                                {  
                                        #region ////获取月份天数
                                        if (countchat < countchatnum)
                                        {
                                            //月从小到大
                                            for (int j = 1; j <= HttpSynData.GetMonthTotalDay(time.Month); j++)
                                            {
                                                // Every catch-up request sends a cursor of 0, not
                                                // the advancing cursor.
                                                double dt_Nows = 0; 

                                                ChatModel.ChatListModel chat = new ChatModel.ChatListModel();
                                                fmmain.Invoke(new Action(() =>
                                                {
                                                    chat = HttpSynDataNew.PostSysDataJson_Chat(dt_Nows, DynamicConvert.DynamicParse(fmmain.JSSocket.ExecuteJavascriptWithResultAsync("LrCrypto.PostSid()").Result).ToString());
                                                }));
                                                if (chat == null)
                                                {
                                                    // This break and the one for an empty list leave
                                                    // only the day loop; the month loop continues.
                                                    break;
                                                }
                                                if (chat.list != null)
                                                {
                                                    countchat = countchat + chat.list.Count;
                                                    Double countchatpercentage1 = Math.Floor(Double.Parse((countchat / countchatnum / days * 100).ToString())) >= 100 ? 100 : Math.Floor(Double.Parse((countchat / countchatnum / days * 100).ToString()));
                                                    frmMain._load.ChangeStatuLabel("Downloading comment data(" + countchatpercentage1 + "%)...");
                                                    frmMain._load.progressBar1.Value = Int32.Parse(countchatpercentage1.ToString());
                                                    foreach (var item in chat.list)
                                                    {
                                                        allChatList.Add(item);
                                                    }
    
                                                    //开会消息
                                                    time = DateTime.Now.AddDays(-1);
                                                }
                                                else
                                                {
                                                    break;
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // Leaves the month loop once the expected total is
                                            // reached.
                                            break;
                                        }

                                        #endregion

                                }
                            }
                            #endregion

                        }
                        else
                        {
                            // A page with no list means the end: buffered items are written, the
                            // buffer cleared and the loop left.
                            await SaveChatData(allChatList.ToList());
                            allChatList.Clear();
                            break; 
                        }
                    }
                    else if (allChatList.Count >= 100 && existData == true)
                    {
                        //保存
                        await SaveChatData(allChatList.ToList());
                        // Flushes a full buffer, then the loop fetches again with the current
                        // cursor.
                        allChatList.Clear(); 
                    }
                    else
                    { 
                        break; 
                    }
                }
            }

            #endregion
            return true;
        }

        #endregion



        #region ////遍历月份

        /// <summary>
        /// A null tempticknew skips all work. Messages are only buffered in allMsgList; this method
        /// never calls SaveMsgData. It always returns true, and exceptions reach the caller.
        /// </summary>
        private async Task<bool> GetMsgData(DateTime time, string tempticknew, float countmsg, int countmsgnum) 
        {
            frmMain fmmain = (frmMain)pForm;
            #region ////获取消息列表
            //初始化加载



            Boolean existData = true;
            // Within the null check, the "nulltick" gate is the same as in the other fetches.
            if (tempticknew != null)
            {
                string nulltick = ConfigHelper.GetConfigInt("nulltick");
                int nulltickc = 0;
                if (nulltick != null && nulltick != "")
                {
                    nulltickc = int.Parse(nulltick);
                }
                if (nulltickc == 0)
                {
                    if (countmsg == 0)
                    {

                        frmMain._load.Message("Downloading message data (0%)");//加载中
                    }
                    MsgModel.MsgListModel msgs = new MsgModel.MsgListModel();


                    // tempticknew must be numeric text or Double.Parse throws, even though
                    // countMsgNum is 0 here, so the value is replaced by the fixed constant just
                    // below.
                    double dt_Now = Double.Parse(tempticknew);
                    double countMsgNum = 0;
                    if (countMsgNum == 0)
                    {
                        dt_Now = 1415800320000.00;
                    }
                    while (existData)
                    {
                        // Fetches one page on the UI thread, blocking there on the script result
                        // that is sent with the request.
                        fmmain.Invoke(new Action(() =>
                        {
                            msgs = HttpSynDataNew.PostSysDataJson_Message(dt_Now, DynamicConvert.DynamicParse(fmmain.JSSocket.ExecuteJavascriptWithResultAsync("LrCrypto.PostSid()").Result).ToString());
                        }));

                        //未处理数据
                        if (msgs.list != null)
                        {
                            countMsgNum = Convert.ToDouble(msgs.list.Count);
                            countmsg = countmsg + msgs.list.Count;
                            int msgcount = HttpSynData.GetMonthMessageCount(time, fmmain.httpheader);

                            // Day count comes from the month number only.
                            int days = HttpSynData.GetMonthTotalDay(time.Month);
                            //显示百分比
                            Double countmsgpercentage = Math.Floor(Double.Parse((countmsg / countmsgnum / days * 100).ToString())) >= 100 ? 100 : Math.Floor(Double.Parse((countmsg / countmsgnum / days * 100).ToString()));
                            frmMain._load.ChangeStatuLabel("Downloading message data(" + countmsgpercentage + "%)...");

                            // Floored values split into three bands: 0–90 adds the page and moves
                            // time to its last item; 91–99 adds the page without moving time; 100
                            // goes to the catch-up branch. In the first two bands dt_Now is not
                            // changed, so the next request resends the same cursor.
                            if (countmsgpercentage < 91)
                            {
                                foreach (var item in msgs.list)
                                {
                                    allMsgList.Add(item);
                                } 
                                //当前时间
                                time = CommonHelper.Timestamp(msgs.list.Last().time);
                            }
                            else if (countmsgpercentage > 90 && countmsgpercentage < 100)
                            {

                                if (countmsgpercentage < 100)
                                    foreach (var item in msgs.list)
                                    {
                                        allMsgList.Add(item);
                                    } 
                            }
                            else
                            {

                                // At 100% this page's items are not buffered; only the cursor
                                // moves to its last item, and the outer loop keeps fetching until
                                // a page arrives with no list.
                                dt_Now = msgs.list.Last().time; //取最后一天继续轮循
                                //两个日期相差月份
                                int month = GetMonth(DateTime.Parse(time.ToLongDateString()), DateTime.Now);
                                #region /////foreach（获取月份天数）
                                if (month >= 1)
                                {
                                    for (int i = 1; i <= month; i++)
                                    { 
                                        #region ////获取月份天数 
                                        // Catch-up runs per month of gap while countmsg is below
                                        // countmsgnum, requesting pages with a cursor of 0.
                                        if (countmsg < countmsgnum)
                                        {
                                            //月从小到大
                                            for (int j = 1; j <= HttpSynData.GetMonthTotalDay(time.Month); j++)
                                            {
                                                double dt_Nows = 0;
                                                MsgModel.MsgListModel msg = new MsgModel.MsgListModel();
                                                fmmain.Invoke(new Action(() =>
                                                {
                                                    msg = HttpSynDataNew.PostSysDataJson_Message(dt_Nows, DynamicConvert.DynamicParse(fmmain.JSSocket.ExecuteJavascriptWithResultAsync("LrCrypto.PostSid()").Result).ToString());
                                                }));
                                                if (msg.list != null)
                                                {
                                                    countmsg = countmsg + msg.list.Count;
                                                    Double countmsgpercentage1 = Math.Floor(Double.Parse((countmsg / countmsgnum / days * 100).ToString())) >= 100 ? 100 : Math.Floor(Double.Parse((countmsg / countmsgnum / days * 100).ToString()));
                                                    frmMain._load.ChangeStatuLabel("Downloading message data(" + countmsgpercentage1 + "%)...");//加载中
                                                    // Same three bands as above; 100% adds the page and
                                                    // then leaves the day loop.
                                                    if (countmsgpercentage1 < 91)
                                                    {
                                                        foreach (var item in msg.list)
                                                        {
                                                            allMsgList.Add(item);
                                                        }
 
                                                        //开会消息
                                                        time = DateTime.Now.AddDays(-1);
                                                    }
                                                    else if (countmsgpercentage1 > 90 && countmsgpercentage1 < 100)
                                                    {
                                                        foreach (var item in msg.list)
                                                        {
                                                            allMsgList.Add(item);
                                                        }
                                                    }
                                                    else
                                                    {
                                                        foreach (var item in msg.list)
                                                        {
                                                            allMsgList.Add(item);
                                                        } 
                                                        break;
                                                    }

                                                }
                                                else
                                                {
                                                    break;
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // The expected total has been reached, so the month
                                            // loop ends.
                                            break;
                                        }
                                        #endregion                                  
                                    }
                                }
                                #endregion

                            }

                        }
                        else
                        {  
                            //没有开会消息 退出
                            existData = false;
                            // A page with no list ends the outer loop; buffered messages remain in
                            // allMsgList.
                            break; 
                        }
                    }
                }

            }
            #endregion
            return true;
        }
 
        #endregion

        #endregion

        /// <summary>
        /// resulttype is set to 0 and not changed. Returns "issue" when the paydue flag is true,
        /// the raw data text for a non-manager phoneid, an empty string for the manager path or
        /// when there is no data, and a fixed JSON object on any exception. It also sets several
        /// PublicClass fields.
        /// </summary>
        public static string CheckLRIDIsQickApp(out int resulttype)
        {
            string str = "";
            string result;
            resulttype = 0;
            try
            {
                Array array = PublicClass.CallJSMethodArray(HttpWebRequest.JsObjList());
                string cookies;
                // Uses the first element of the script result as cookies unless it is the text
                // "0"; in that case it uses the second.
                if ((string)array.GetValue(0) != "0")
                {
                    cookies = (string)array.GetValue(0);
                }
                else
                {
                    cookies = (string)array.GetValue(1);
                }
                System.Net.HttpWebResponse obj = HttpWebRequest.GetExistHttpResponseNew(ConfigHelper.GetXylAppUrl(), PublicClass.httpheader, PublicClass.restype, cookies);
                string jsonresult = HttpWebRequest.GetResponseString(obj);
                JObject jo;
                if (!string.IsNullOrWhiteSpace(jsonresult))
                {
                    jo = JsonConvert.DeserializeObject<JObject>(jsonresult);
                     // A missing editionid or paydue property, or a paydue value that is not
                     // true/false text, throws and lands in the catch.
                     PublicClass.editionid = jo["editionid"].ToString();
                    PublicClass.isSitePastDue = bool.Parse(jo["paydue"].ToString());
                    bool issue = PublicClass.isSitePastDue;
                    if (issue)
                    {
                        return "issue";
                    }
                    JObject xylappjo;
                    string quickapprs;
                    if (jo.Property("data") != null)
                    {
                        xylappjo = JsonConvert.DeserializeObject<JObject>(jo["data"].ToString());
                        // The result of PublicClass.isSysManager for the phoneid decides which of
                        // the two branches runs.
                        bool isexecutenext = PublicClass.isSysManager(jo["phoneid"].ToString());
                        if (isexecutenext)
                        {
                            // The apppara text goes through TorvoNo.DeString with appclient.tk and
                            // 0, and the resulting text must be JSON holding quickpara, editionid
                            // and isShowXylDiv; editionid replaces the value set above.
                            quickapprs = TorvoNo.DeString(xylappjo["apppara"].ToString(), PublicClass.appclient.tk, 0);
                            JObject quickappjo = JsonConvert.DeserializeObject<JObject>(quickapprs);
                            PublicClass.quickpara = quickappjo["quickpara"].ToString();
                            PublicClass.editionid = quickappjo["editionid"].ToString();
                            PublicClass.isShowXylDiv = quickappjo["isShowXylDiv"].ToString();
                        }
                        else
                        {
                            // For this path the raw data text becomes the return value and
                            // quickpara is fixed at "2".
                            str = jo["data"].ToString();
                            PublicClass.quickpara = "2";
                        }
                    }
                    else
                    {
                        str = "";
                        PublicClass.quickpara = "2";
                    }
                }
                else
                {
                    str = "";
                }
            }
            catch (Exception ex)
            {
                TorvoNo.WriteLog("查询移动端是否登录出错", ex);
                // On failure the error is logged and a fixed JSON object literal is returned:
                // resultno "0", isauth "1" and an empty data array.
                str = "{\"resultno\":\"0\",\"resulterr\":\"\",\"isauth\":\"1\",\"data\":[]}";
            }
            result = str;
            return result;
        }

        /// <summary>
        /// Reads the domain endpoint with cookies and stores the derived URL in
        /// PublicClass.xylDoMainUrl. It is set to empty when the reply is blank or has no protocol
        /// property, and left unchanged when an exception is logged.
        /// </summary>
        public static void GetXylDoMainUrl()
        {
            try
            {
                Array array = HttpWebRequest.JsObjList();
                // Always takes the first element of the script result as cookies; unlike the check
                // above, there is no fallback to the second element.
                string cookies = (string)PublicClass.CallJSMethodArray(array).GetValue(0);

                System.Net.HttpWebResponse obj = HttpWebRequest.GetExistHttpResponseNew(ConfigHelper.GetXylDomainUrl(), PublicClass.httpheader, PublicClass.restype, cookies);
                string jsonresult = HttpWebRequest.GetResponseString(obj);
                // A null response string throws here and is caught and logged below.
                if (jsonresult.Trim() != "")
                {
                    JObject jo = JsonConvert.DeserializeObject<JObject>(jsonresult);
                    if (jo.Property("protocol") != null)
                    {
                        string[] protocols = new string[]
						{
							"protocol"
						};
                        // The protocol value passes through GetValid, then SubstringX with start 0
                        // and the key "protocol".
                        PublicClass.xylDoMainUrl = PublicClass.SubstringX(PublicClass.GetValid(jo["protocol"].ToString()), 0, protocols[0]).ToString();
                    }
                    else
                    {
                        PublicClass.xylDoMainUrl = "";
                    }
                }
                else
                {
                    PublicClass.xylDoMainUrl = "";
                }
            }
            catch (Exception ex)
            {
                TorvoNo.WriteLog("获取协作域名出现异常", ex);
            }
        }

        /// <summary>
        /// The lambda given to Invoke is async, so Invoke returns once the lambda reaches its first
        /// await that is not already complete. This method can therefore return before the save,
        /// CloseLoad and the delay have run.
        /// </summary>
        public async Task<bool> SynMessageRecordData(DateTime time)
        {
            frmMain _frm = (frmMain)pForm;
            bool result = true;
            _frm.Invoke(new Action(async () =>
            {
                //更换加载信息人数
                frmMain._load.ChangeStatuLabel(Const.TEAMMATES_LIST_FRESH);
                // Blocks the UI thread on the script result that is passed with the request for
                // the pushed message list.
                MessageModel message = HttpSynDataNew.GetPushMesslistJson(time, DynamicConvert.DynamicParse(_frm.JSSocket.ExecuteJavascriptWithResultAsync("LrCrypto.PostSid()").Result).ToString());
                // Saves only when a reply exists with a nonzero Pointtime and a non-null list; the
                // loading dialog is closed in every case.
                if (message != null && message.Pointtime != 0 && message.list != null)
                {
                    //存储消息集合
                    await SaveMsgData(message.list);
                    //加载完成之后，淡出加载
                }
                //长方体加载
                frmMain._load.CloseLoad();
                // Nothing follows the delay inside the lambda, so it only postpones the lambda's
                // own completion by 2 seconds.
                await Task.Delay(TimeSpan.FromMilliseconds(2000));

            }));

            // result is never changed, so the method always yields true, produced on a pool
            // thread.
            return await Task.Run(() => result);
        }
    }
}
