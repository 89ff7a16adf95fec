/*
 * Pulls a full copy of customer, chat and chat-message data from the main server into the local
 * store, page by page, and pushes progress text to the embedded page through the parent form's
 * setSyncDataTaskState script. The customer pass and then the chat pass each send the highest
 * LastTime stored locally as a cursor, save each returned batch through SyncDataTask, and advance
 * the cursor to the batch's highest LastTime. The chat pass also walks forward one calendar month
 * at a time. It stops when an empty page comes back for the current month. A separate V8 handler
 * hands the app-list request to a background task so the script call returns at once.
 */
namespace ObdaRa.Code
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using System.Net.NetworkInformation;
    using System.Runtime.CompilerServices;
    using System.Threading;
    using System.Threading.Tasks;
    using System.Windows.Forms;
    using System.Windows.Forms.VisualStyles;
    using Chromium;
    using Chromium.Event;
    using Chromium.Remote;
    using Chromium.Remote.Event;
    using ObdaRa;
    using ObdaRa.Code.Common;
    using Net.HtmlUI.ChromiumCore;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;

    public partial class CefAsyncSetting : JSObject
    {
        /// <summary>
        /// Returns an empty string on normal completion, or a status message when sync cannot run
        /// or fails. Each loop blocks the calling thread with Thread.Sleep between server requests.
        /// The finally block runs on every exit, including the early returns, so the "completed"
        /// status and the face-image refresh are attempted every time.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string SyncData()
        {
            // Result text; it stays empty unless an early return or a catch block sets it.
            string str = "";
            // Set only in the first branch. Because the finally block reads it,
            // UpDateAllRelationFaceImg can run only when that branch was taken.
            bool flag = false;
            string str2 = "";
            string text = "";
            string str3 = "";
            try
            {
                // The data download below is reached only when the sync task is not open and face
                // URLs and nicknames can be fetched. When the task is open, control stays in the
                // polling loop until the task closes.
                if (!IsOpenSyncDataTask())
                {
                    if (IsGetFaceUrlAndNickName())
                    {
                        flag = true;
                        SyncCurrentCustomerFaceImgUrlAndNickName("", "", "");
                        SyncCurrentKFFaceImgUrlAndNickName("");
                    }
                    else
                    {
                        flag = true;
                        str = "当前无法同步数据";
                        SyncCurrentKFFaceImgUrlAndNickName(str);
                        return str;
                    }
                }
                else
                {
                    // Polling interval in milliseconds, 1000. Nothing changes it, so each pass of
                    // the loop sleeps one second.
                    int num = 0x3e8;
                    bool flag2 = true;
                    while (true)
                    {
                        if (IsOpenSyncDataTask())
                        {
                            // On the first pass the account info is pushed unconditionally. Later
                            // passes push it only when the account, nickname or face URL differs
                            // from the values held in Config.
                            if (flag2)
                            {
                                flag2 = false;
                                bool flag3 = SyncKFAccountInfo(GetKFAccount(), GetKFNickName(), GetKFFaceImgUrl());
                                if (flag3)
                                {
                                    // The page receives the stored Config values, not the ones
                                    // just read, so it reflects what SyncKFAccountInfo accepted.
                                    m_ParentForm.InvokeScriptAsync("setSyncDataTaskState", new string[] { "0", Config.KFName, "", Config.KFNickName, "", Config.KFFaceImgUrl, "1" });
                                }
                            }
                            else if ((GetKFAccount() != Config.KFName) || (GetKFNickName() != Config.KFNickName) || (GetKFFaceImgUrl() != Config.KFFaceImgUrl))
                            {
                                bool flag3 = SyncKFAccountInfo(GetKFAccount(), GetKFNickName(), GetKFFaceImgUrl());
                                if (flag3)
                                {
                                    m_ParentForm.InvokeScriptAsync("setSyncDataTaskState", new string[] { "0", Config.KFName, "", Config.KFNickName, "", Config.KFFaceImgUrl, "1" });
                                }
                            }
                        }
                        else
                        {
                            // Closing the sync task is the only way out of this loop, and it
                            // returns syncErrorText to the caller.
                            str = syncErrorText;
                            return str;
                        }
                        if (num > 0)
                        {
                            Thread.Sleep(num);
                        }
                        else
                        {
                            Thread.Sleep(0x3e8);
                        }
                    }
                }
                // Only the first branch gets here. Each phase pushes its status both through
                // SyncCurrentCustomerFaceImgUrlAndNickName and to the page script.
                str2 = "正在清理聊天数据...";
                text = "";
                str3 = "";
                SyncCurrentCustomerFaceImgUrlAndNickName(str2, text, str3);
                m_ParentForm.InvokeScriptAsync("setSyncDataTaskState", new string[] { "0", str2, "1" });
                if (Config.IsOpenSyncDataLog)
                {
                    LogFactory.WriteLog("============>清理所有聊天封存数据中");
                }
                if (Config.IsOpenSyncDataLog)
                {
                    LogFactory.WriteLog("============>清理所有聊天封存数据,结束");
                }
                // Delay between customer-page requests. It starts at 1000 ms and drops to 300 ms
                // once a partial batch is seen.
                int num2 = 0x3e8;
                long maxTicks = 0L;
                int totalCount = 0;
                int num4 = 0;
                // The cursor starts from the newest local customer LastTime, lowered by one tick
                // so that records with exactly that time are requested again. If the local read
                // fails, a time one year ahead is used instead.
                bool getMaxLastServiceMsgTimeFlag = SyncDataTask.GetCurrentSyncCustomerDBMaxTicks_CustomerTB(ref maxTicks);
                if (!getMaxLastServiceMsgTimeFlag)
                {
                    maxTicks = DateTime.Now.AddYears(1).Ticks;
                }
                else if (maxTicks > 0L)
                {
                    maxTicks -= 1L;
                }
                str2 = "正在同步用户...";
                text = "";
                str3 = "";
                SyncCurrentCustomerFaceImgUrlAndNickName(str2, text, str3);
                m_ParentForm.InvokeScriptAsync("setSyncDataTaskState", new string[] { "0", str2, "1" });
                // Ends only when the server returns an empty SyncDataCustomer page. A failed
                // request logs the error and retries with the same cursor after the delay.
                while (true)
                {
                    JObject parameters = new JObject();
                    parameters.Add("IsGetAllData", maxTicks.ToString());
                    // The total count is requested only while totalCount is still 0. If the server
                    // reports 0, it is requested again on every page.
                    parameters.Add("IsGetTotalCount", (totalCount == 0).ToString());
                    JObject obj3 = parameters;
                    MainServerResultItem ret = MainServerApi.GetAllUserChatTaskData(obj3);
                    JObject jContent;
                    if ((ret.result == 0) && ((jContent = ret.data.ToString().ToJObject(false)) != null))
                    {
                        // The first successful response also stores the server's newest face-image
                        // times for customers and service accounts in DataCache.
                        if (totalCount == 0)
                        {
                            DataCache.UpOrInsert_SyncCustomerFaceImgMaxLastTime(jContent["CustomerFaceImgMaxLastTime"].ToString().ToJArray(true));
                            DataCache.UpOrInsert_SyncKFFaceImgMaxLastTime(jContent["KFFaceImgMaxLastTime"].ToString().ToJArray(true));
                            totalCount = jContent["TotalCount_Customer"].ToInt32();
                        }
                        int num5 = jContent["TotalCount_KFChat"].ToInt32();
                        JArray userSyncDataCustomerString = jContent["SyncDataCustomer"].ToString().ToJArray(true);
                        if (userSyncDataCustomerString.Count == 0)
                        {
                            break;
                        }
                        // Progress is clamped to the total. For example, with a total of 120 and
                        // batches of 100 and 50, the counter reads 100, then 150 clamped to 120,
                        // and shows "(120/120)".
                        num4 += userSyncDataCustomerString.Count;
                        if (num4 > totalCount)
                        {
                            num4 = totalCount;
                        }
                        str2 = "正在同步用户...";
                        text = "(" + num4 + "/" + totalCount + ")";
                        str3 = "";
                        SyncCurrentCustomerFaceImgUrlAndNickName(str2, text, str3);
                        m_ParentForm.InvokeScriptAsync("setSyncDataTaskState", new string[] { "0", str2, "", text, "1" });
                        List<tbcustomerModel> tempDBData = JsonConvert.DeserializeObject<List<tbcustomerModel>>(userSyncDataCustomerString.ToString());
                        if (tempDBData.Count == 0)
                        {
                            LogFactory.WriteLog("tempList.Count==0");
                        }
                        // If saving fails, maxTicks is left as it was, so the same page is
                        // requested again on the next pass.
                        bool dealCustomerDataFlag = SyncDataTask.DealDBData_CustomerData(tempDBData);
                        if (!dealCustomerDataFlag)
                        {
                            LogFactory.WriteLog("处理同步用户数据错误");
                        }
                        else
                        {
                            // The new cursor is the largest LastTime in the saved batch. When the
                            // server's TotalCount_KFChat equals the batch size, the cursor is
                            // lowered by one tick. Otherwise the delay drops to 300 ms and stays
                            // there for the rest of this pass.
                            maxTicks = tempDBData.Select<tbcustomerModel, long>(o => o.LastTime).Max();
                            if (num5 == userSyncDataCustomerString.Count)
                            {
                                if (maxTicks > 0L)
                                {
                                    maxTicks -= 1L;
                                }
                            }
                            else
                            {
                                num2 = 300;
                            }
                        }
                        if (Config.IsOpenSyncDataLog)
                        {
                            LogFactory.WriteLog((JsonConvert.SerializeObject(obj3, Formatting.None) + "|" + ((tempDBData == null) ? 0 : tempDBData.Count)));
                        }
                    }
                    else
                    {
                        LogFactory.WriteLog("获取同步数据接口错误:" + ret.data);
                    }
                    if (num2 > 0)
                    {
                        Thread.Sleep(num2);
                    }
                }
                if (Config.IsOpenSyncDataLog)
                {
                    LogFactory.WriteLog("==>结束同步用户数据");
                }
                if (Config.IsOpenSyncDataLog)
                {
                    LogFactory.WriteLog("==>开始同步聊天数据");
                }
                str2 = "正在同步聊天...";
                text = "";
                str3 = "";
                SyncCurrentCustomerFaceImgUrlAndNickName(str2, text, str3);
                m_ParentForm.InvokeScriptAsync("setSyncDataTaskState", new string[] { "0", str2, "1" });
                // The chat pass resets the delay to 1000 ms. It starts from the month given by
                // DataCache for now, or from the month of the newest local chat when that month is
                // later.
                num2 = 0x3e8;
                DateTime yearMonth = DataCache.GetSyncDateMonth_FullMonth(DateTime.Now);
                DateTime yearMonth_KFFaceImg = DateTime.MinValue;
                long maxTicks_Chat = 0L;
                long maxTicks_ChatMessage = 0L;
                // One call fills three values: the month of the newest local chat, the newest chat
                // LastTime and the newest message LastTime. On failure all three keep their
                // defaults: cursors 0 and the start month from DataCache.
                bool getCurrentSyncChatDBMaxTicksFlag = SyncDataTask.GetCurrentSyncChatDBMaxTicks(ref yearMonth_KFFaceImg, ref maxTicks_Chat, ref maxTicks_ChatMessage);
                if (!getCurrentSyncChatDBMaxTicksFlag)
                {
                    if (Config.IsOpenSyncDataLog)
                    {
                        LogFactory.WriteLog("==>获取本地Chat和Message数据最大Ticks及对应月");
                    }
                    LogFactory.WriteLog("获取本地Chat和MessageTicks错误");
                }
                else
                {
                    // Each cursor is lowered by one tick only when it is positive, so a zero
                    // cursor is sent to the server unchanged.
                    if (maxTicks_Chat > 0L)
                    {
                        if (yearMonth_KFFaceImg > yearMonth)
                        {
                            yearMonth = yearMonth_KFFaceImg;
                        }
                        maxTicks_Chat -= 1L;
                    }
                    if (maxTicks_ChatMessage > 0L)
                    {
                        maxTicks_ChatMessage -= 1L;
                    }
                }
                // Per-month progress. num11 and num8 count chats and messages received so far;
                // numChat and totalCount_Message hold the server totals.
                int num8 = 0;
                int numChat = 0;
                int totalCount_Message = 0;
                int num11 = 0;
                while (true)
                {
                    // Each request carries both cursors and the month being fetched, formatted by
                    // FullMonth2.
                    JObject obj6 = new JObject();
                    obj6.Add("IsGetAllDataChat", maxTicks_Chat.ToString());
                    obj6.Add("IsGetAllDataMessage", maxTicks_ChatMessage.ToString());
                    obj6.Add("GetYearMonth", yearMonth.FullMonth2().ToString());
                    JObject obj7 = obj6;
                    MainServerResultItem ret = MainServerApi.GetAllTaskChatData(obj7);
                    JObject jContent;
                    if ((ret.result == 0) && ((jContent = ret.data.ToString().ToJObject(false)) != null))
                    {
                        // Totals are captured from the first response of each month, because the
                        // month change below resets them to 0.
                        if (numChat == 0)
                        {
                            numChat = jContent["TotalCount_Chat"].ToInt32();
                        }
                        if (totalCount_Message == 0)
                        {
                            totalCount_Message = jContent["TotalCount_Message"].ToInt32();
                        }
                        str2 = "获取" + YearMonthStr(yearMonth) + "聊天数据...";
                        text = "(" + num11 + "/" + numChat + ")";
                        str3 = "(" + num8 + "/" + totalCount_Message + ")";
                        SyncCurrentCustomerFaceImgUrlAndNickName(str2, text, str3);
                        m_ParentForm.InvokeScriptAsync("setSyncDataTaskState", new string[] { "0", str2, "", text, "", str3, "1" });
                        // The raw totals from this response are compared with the batch sizes
                        // below to decide whether to lower the cursors by a tick.
                        int num12 = jContent["TotalCount_Chat"].ToInt32();
                        int num13 = jContent["TotalCount_Message"].ToInt32();
                        JArray chatSyncData = jContent["ChatSyncData"].ToString().ToJArray(true);
                        JArray messageSyncData = jContent["MessageSyncData"].ToString().ToJArray(true);
                        if ((chatSyncData == null) || (messageSyncData == null))
                        {
                            if (Config.IsOpenSyncDataLog)
                            {
                                LogFactory.WriteLog("==>idYear:" + yearMonth);
                            }
                            LogFactory.WriteLog("获取数据条数错误" + yearMonth);
                        }
                        // An empty month ends the chat pass only if it is the current month,
                        // compared by YearMonthStr. An earlier month resets both cursors and all
                        // counters and moves on one month without sleeping. For example, a start
                        // in March with no data moves to April and continues until the current
                        // month.
                        if ((chatSyncData.Count == 0) && (messageSyncData.Count == 0))
                        {
                            if (YearMonthStr(yearMonth) == YearMonthStr(DateTime.Now))
                            {
                                if (Config.IsOpenSyncDataLog)
                                {
                                    LogFactory.WriteLog("==>res_rowcount<=0,idYear:" + yearMonth);
                                }
                                break;
                            }
                            maxTicks_Chat = maxTicks_ChatMessage = 0L;
                            num8 = totalCount_Message = num11 = numChat = 0;
                            yearMonth = yearMonth.AddMonths(1);
                            continue;
                        }
                        // Chats and messages are handled independently. Either list may be empty
                        // while the other carries rows.
                        if (chatSyncData.Count() > 0)
                        {
                            List<tbchatModel> chatList = JsonConvert.DeserializeObject<List<tbchatModel>>(chatSyncData.ToString());
                            if (chatList.Count == 0)
                            {
                                if (Config.IsOpenSyncDataLog)
                                {
                                    LogFactory.WriteLog("==>tempList_Chat.Count==0,idYear:" + yearMonth);
                                }
                                LogFactory.WriteLog("处理同步聊天数据chatList.Count==0，msg:" + yearMonth);
                            }
                            num11 += chatList.Count;
                            if (num11 > numChat)
                            {
                                num11 = numChat;
                            }
                            // Every chat row is stamped with the first day of the month being
                            // fetched, regardless of its own times.
                            DateTime chatYearMonth = new DateTime(yearMonth.Year, yearMonth.Month, 1);
                            foreach (tbchatModel model in chatList)
                            {
                                model.YearMonth = chatYearMonth;
                            }
                            if (chatList.Count() > 0)
                            {
                                bool dealChatDataFlag = SyncDataTask.DealDBData_ChatData(chatList);
                                if (!dealChatDataFlag)
                                {
                                    if (Config.IsOpenSyncDataLog)
                                    {
                                        LogFactory.WriteLog("==>DealDBData_ChatData错误,idYear:" + yearMonth);
                                    }
                                    LogFactory.WriteLog("处理聊天数据错误，msg:" + yearMonth);
                                }
                                else
                                {
                                    // The chat cursor is handled the same way as the customer
                                    // cursor. It moves to the batch's newest LastTime and is
                                    // lowered by one tick when the batch size equals
                                    // TotalCount_Chat. On a failed save it stays put and the batch
                                    // is fetched again.
                                    maxTicks_Chat = chatList.Select<tbchatModel, long>(o => o.LastTime).Max();
                                    if (num12 == chatSyncData.Count)
                                    {
                                        if (maxTicks_Chat > 0L)
                                        {
                                            maxTicks_Chat -= 1L;
                                        }
                                    }
                                }
                            }
                            if (Config.IsOpenSyncDataLog)
                            {
                                LogFactory.WriteLog(("==>" + JsonConvert.SerializeObject(obj7, Formatting.None) + "|" + numChat + "|" + num11 + "|" + ((chatList == null) ? 0 : chatList.Count())));
                            }
                        }
                        // Messages follow the same steps as chats: clamp the counter, stamp the
                        // month, save, then advance maxTicks_ChatMessage.
                        if (messageSyncData.Count() > 0)
                        {
                            List<tbchatmessageModel> chatMessageList = JsonConvert.DeserializeObject<List<tbchatmessageModel>>(messageSyncData.ToString());
                            if (chatMessageList.Count == 0)
                            {
                                if (Config.IsOpenSyncDataLog)
                                {
                                    LogFactory.WriteLog("==>chatMessageList.Count==0,idYear:" + yearMonth);
                                }
                                LogFactory.WriteLog("处理聊天数据chatMessageList.Count==0，msg:" + yearMonth);
                            }
                            num8 += chatMessageList.Count;
                            if (num8 > totalCount_Message)
                            {
                                num8 = totalCount_Message;
                            }
                            DateTime messageYearMonth = new DateTime(yearMonth.Year, yearMonth.Month, 1);
                            foreach (tbchatmessageModel model2 in chatMessageList)
                            {
                                model2.YearMonth = messageYearMonth;
                            }
                            bool dealChatMessageDataFlag = SyncDataTask.DealDBData_ChatMessageData(chatMessageList);
                            if (!dealChatMessageDataFlag)
                            {
                                if (Config.IsOpenSyncDataLog)
                                {
                                    LogFactory.WriteLog("==>DealDBData_ChatMessageData错误,idYear:" + yearMonth);
                                }
                                LogFactory.WriteLog("处理聊天消息数据错误，msg:" + yearMonth);
                            }
                            else
                            {
                                maxTicks_ChatMessage = chatMessageList.Select<tbchatmessageModel, long>(o => o.LastTime).Max();
                                if (num13 == messageSyncData.Count)
                                {
                                    if (maxTicks_ChatMessage > 0L)
                                    {
                                        maxTicks_ChatMessage -= 1L;
                                    }
                                }
                            }
                            if (Config.IsOpenSyncDataLog)
                            {
                                LogFactory.WriteLog(("==>" + JsonConvert.SerializeObject(obj7, Formatting.None) + "|" + totalCount_Message + "|" + num8 + "|" + ((chatMessageList == null) ? 0 : chatMessageList.Count())));
                            }
                        }
                        // The delay drops to 300 ms only when both lists came back shorter than
                        // their totals. Once lowered, it is not raised again during this pass.
                        if ((chatSyncData.Count < num12) && (messageSyncData.Count < num13))
                        {
                            num2 = 300;
                        }
                        // Status is pushed again after the batch is saved, so the counters shown
                        // include this batch.
                        str2 = "获取" + YearMonthStr(yearMonth) + "聊天数据...";
                        text = "(" + num11 + "/" + numChat + ")";
                        str3 = "(" + num8 + "/" + totalCount_Message + ")";
                        SyncCurrentCustomerFaceImgUrlAndNickName(str2, text, str3);
                        m_ParentForm.InvokeScriptAsync("setSyncDataTaskState", new string[] { "0", str2, "", text, "", str3, "1" });
                        if (Config.IsOpenSyncDataLog)
                        {
                            LogFactory.WriteLog(string.Concat(new object[] { JsonConvert.SerializeObject(obj7, Formatting.None), "  numChat:", num11, " numChatAll:", numChat, " numMessage:", num8, " numMessageAll:", totalCount_Message }));
                        }
                    }
                    else
                    {
                        // A failed request is logged and retried with the same cursors and month
                        // after the delay.
                        LogFactory.WriteLog("获取同步数据接口错误:" + ret.ToCamelCaseJsonString());
                    }
                    if (num2 > 0)
                    {
                        Thread.Sleep(num2);
                    }
                }
                if (Config.IsOpenSyncDataLog)
                {
                    LogFactory.WriteLog("==>结束同步聊天数据");
                }
            }
            catch (RalneVel exception)
            {
                // A RalneVel exception supplies its own ErrMsg as the result. Any other exception
                // yields a generic failure text and is written to the error log.
                str = exception.ErrMsg;
            }
            catch (Exception ex)
            {
                str = "同步文件数据到本地失败";
                ErrorLog.AddErrorLog(ex, "同步文件数据到本地失败");
            }
            finally
            {
                // Each finally step has its own empty catch, so a failure pushing status or
                // logging cannot block the face-image refresh or replace the result.
                try
                {
                    str2 = "同步完成";
                    text = "";
                    str3 = "";
                    SyncCurrentCustomerFaceImgUrlAndNickName(str2, text, str3);
                    m_ParentForm.InvokeScriptAsync("setSyncDataTaskState", new string[] { "0", str2, "1" });
                }
                catch
                {
                }
                try
                {
                    if (Config.IsOpenSyncDataLog)
                    {
                        LogFactory.WriteLog($"============>DataCache.BatchEnabled = true;");
                    }
                }
                catch
                {
                }
                // The sync-task state is read again here, after the work is done, so the refresh
                // depends on the state at exit and not only at entry.
                try
                {
                    bool flag4 = flag;
                    if (flag4 && IsOpenSyncDataTask())
                    {
                        UpDateAllRelationFaceImg();
                    }
                }
                catch
                {
                }
            }
            return str;
        }

        /// <summary>
        /// V8 callback from the page. It sets nothing on e and only queues the work, so the script
        /// call returns before the app list is fetched.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void GetAppList_Execute(object sender, CfrV8HandlerExecuteEventArgs e)
        {
            // RunGetAppList runs on a task-pool thread. Any exception it throws stays inside the
            // task and does not reach this handler.
            Task.Factory.StartNew(new Action(this.RunGetAppList));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RunGetAppList()
        {
            this.GetAppList();
        }
    }
}
