/*
 * Runs the client's background timer loop: every three seconds, while IsStart holds, it checks
 * timestamps and busy flags in SystemPara and queues thread-pool work for saving action data,
 * update checks, sync jobs, image cleanup and notices. The list of items with M_IsLoginInitChat
 * set is read once per pass and drives the later sections: reporting login results to the main
 * window and watcher, switching operators to leave state after idle time and back, moving idle
 * sessions to the public pool, deleting cached images, filtering chats and handling chats with no
 * reply. Most timed jobs update their time or busy flag before queuing the work, so later passes
 * skip the job until it is due again. This loop never clears those busy flags itself. Each pass
 * runs inside one try block, so an exception is logged and the next pass starts after the usual
 * sleep.
 */
namespace EllaTec.Codes.Common
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using EllaTec.Codes.Dal;
    using EllaTec.Codes.Pool;
    using EllaTec.Codes.Model.Enum;
    using EllaTec.Codes.Model.Mod;
    using System.Threading;
    using System.Windows.Forms;
    using EllaTec.Controls.Common;
    using EllaTec.Codes.Tasks;
    using Newtonsoft.Json.Linq;
    using System.IO;
    public partial class CommonTask
    {
        /// <summary>
        /// Never returns while IsStart is true; it is meant to run on its own thread, because every
        /// pass blocks with Thread.Sleep and some sections sleep again per chat.
        /// </summary>
        private static void CommonTick()
        {
            // Counts passes up to 10 (see the end of the loop). While it is still 0, the
            // leaving-message load runs on the very first pass regardless of its 30-minute timer.
            int autoLoginIndex = 0;
            // These locals are declared once outside the loop and reused on every pass; none of
            // them carries meaning from one pass to the next.
            Codes.Model.Mod.ModServiceCenterNoticeInfoItem serviceNotice;
            bool serviceCenterNotice;
            List<ModChatItem> needTransferChats;
            string syncClearImgPath;
            string[] files;
            int syncClearImgIndex;
            string imgPath = "";
            bool isNotice;
            string errorMsg;
            while (true)
            {
                // The three-second wait comes before the work, so the first checks run three
                // seconds after the loop starts, and a pass that takes longer simply delays the
                // next one.
                System.Threading.Thread.Sleep(3000);
                try
                {
                    // Returning here is how the loop is stopped: clearing IsStart ends it at the
                    // start of the next pass.
                    if (!IsStart) { return; }
                    if (System.DateTime.Now > Codes.Pool.SystemPara.Save_Local_ActionTime.AddMinutes(1))
                    {
                        // The time is stamped before SaveActionData is called, so if the save
                        // throws, the next attempt still waits a full minute instead of retrying
                        // every three seconds.
                        Codes.Pool.SystemPara.Save_Local_ActionTime = System.DateTime.Now;
                        Codes.Common.ActionDataInfoUtil.SaveActionData();
                    }
                    //本地时间事件
                    if (Codes.Pool.SystemPara.Account_InsertActionTime < System.DateTime.Now)
                    {
                        // Setting the time to DateTime.MaxValue makes this check fail on every
                        // later pass, so the service is queued once until Account_InsertActionTime
                        // is set to a real time again.
                        Codes.Pool.SystemPara.Account_InsertActionTime = System.DateTime.MaxValue;//注意防止死循环
                        ThreadPool.QueueUserWorkItem(new WaitCallback(ActionDataInfoUtil.SaveLocalActionDataService), "");
                    }
                    #region 更新升级文件
                    // Both update checks below run only when the auto-download setting is on.
                    if (Codes.Pool.AsApplication.SystemSettingInfo.SystemParaSetting_autoDownloadUpdatePack)
                    {
                        if (Codes.Pool.SystemPara.Version_LoadUpdateRarTime < System.DateTime.Now && Codes.Pool.SystemPara.Version_IsLoad == false)
                        {
                            // Version_IsLoad is set before queuing so the download task is not
                            // queued again on the next three-second pass while it is still
                            // running.
                            Codes.Pool.SystemPara.Version_IsLoad = true;
                            ThreadPool.QueueUserWorkItem(new WaitCallback(LoadUpdatePackTask), "");
                        }
                        // The version check runs only when no download is in progress and no
                        // download time is scheduled (the load time is still MaxValue), and then
                        // at most once every 30 minutes.
                        if (Codes.Pool.SystemPara.Version_IsLoad == false && Codes.Pool.SystemPara.Version_LoadUpdateRarTime == System.DateTime.MaxValue && Codes.Pool.SystemPara.Version_AutoCheck.AddMinutes(30) < System.DateTime.Now)
                        {
                            Codes.Pool.SystemPara.Version_AutoCheck = System.DateTime.Now;
                            ThreadPool.QueueUserWorkItem(new WaitCallback(Codes.Common.VersionUpdateUtil.VerifyServiceVersion), "");
                        }
                    }
                    #endregion
                    //加载自动回复数量
                    if (Codes.Pool.SystemPara.GetServiceLeavingMessageTime.AddMinutes(30) < System.DateTime.Now || autoLoginIndex < 1)
                    {
                        // Stamping the time first means a slow or failing task is not queued again
                        // until 30 minutes later.
                        Codes.Pool.SystemPara.GetServiceLeavingMessageTime = System.DateTime.Now;
                        ThreadPool.QueueUserWorkItem(new WaitCallback(CommonTask.GetServiceLeavingMessageTask), "");
                    }
                    #region 百度商桥鉴权信息自动加载
                    //百度商桥鉴权信息自动加载
                    if (System.DateTime.Now > SystemPara.NMAM_last_sync_auth_time.AddMinutes(XstManager.baiduNMDataRefreshTime) && SystemPara.NMAM_is_sync_auth == false)
                    {
                        SystemPara.NMAM_is_sync_auth = true;
                        SystemPara.NMAM_last_sync_auth_time = System.DateTime.Now;
                        ThreadPool.QueueUserWorkItem(new WaitCallback(Codes.Dal.DaoBdtgServer.BaiduNMDataRefresh), "");
                    }
                    #endregion

                    #region 机器人知识库自动更新加载知识库数据
                    // Knowledge-base sync runs every 30 minutes at most; this check uses
                    // LrExtend.GetDateTime_Now rather than DateTime.Now for its clock.
                    if (Codes.Pool.SystemPara.SyncRobotKnowledgeBase_LastTime.AddMinutes(30) < LrExtend.GetDateTime_Now() && Codes.Pool.SystemPara.SyncRobotKnowledgeBase_ING == false)
                    {
                        Codes.Pool.SystemPara.SyncRobotKnowledgeBase_ING = true;
                        ThreadPool.QueueUserWorkItem(new WaitCallback(Codes.Dal.DaoRobot.GetServiceKnowledgeBase), "");
                    }
                    #endregion

                    // 抖音视频评论自动任务
                    if (Codes.Pool.SystemPara.SyncDouYinVideo_LastTime.AddMinutes(2) < LrExtend.GetDateTime_Now() && Codes.Pool.SystemPara.SyncDouYinVideo_ING == false)
                    {
                        // The busy flag is raised before queuing so that the two-minute timer
                        // cannot start a second sync while one is still running.
                        Codes.Pool.SystemPara.SyncDouYinVideo_ING = true;
                        ThreadPool.QueueUserWorkItem(new WaitCallback(SyncDouYinVideoTask), "");
                    }
                    //每天定时加载客户端功能
                    if (LrExtend.ToDateTimeFormat_YMD_String(Codes.Pool.AsApplication.UserInfo.LoginTime) != LrExtend.ToDateTimeFormat_YMD_String(LrExtend.GetDateTime_Now()))
                    {
                        // When the calendar day of LoginTime differs from today, the daily refresh
                        // runs here synchronously on this thread. Resetting LoginTime to now makes
                        // it run once per day, and resetting SyncFunctionData_Time pushes the
                        // hourly sync below back by 60 minutes.
                        SyncFunctionData(null);
                        DaoAccount.LoginKuaTian();
                        OpenUtil.LoadSvnOpenUrl();
                        Codes.Pool.AsApplication.UserInfo.LoginTime = LrExtend.GetDateTime_Now();
                        Codes.Pool.SystemPara.SyncFunctionData_Time = System.DateTime.Now;
                    }
                    // Hourly background version of the function-data sync, guarded by its busy
                    // flag so only one runs at a time.
                    if (Codes.Pool.SystemPara.SyncFunctionData_Time.AddMinutes(60) < System.DateTime.Now && Codes.Pool.SystemPara.SyncFunctionData_ING == false)
                    {
                        Codes.Pool.SystemPara.SyncFunctionData_ING = true;
                        ThreadPool.QueueUserWorkItem(new WaitCallback(SyncFunctionData), "");
                    }

                    // 清理图片任务
                    if (Codes.Pool.SystemPara.SyncClearImage_Time.AddMinutes(20) < System.DateTime.Now && Codes.Pool.SystemPara.SyncClearImage_ING == false)
                    {
                        // Image cleanup is queued at most every 20 minutes and only when no
                        // earlier cleanup is flagged as running.
                        Codes.Pool.SystemPara.SyncClearImage_ING = true;
                        ThreadPool.QueueUserWorkItem(new WaitCallback(DeleteMutipleTask), "");
                    }

                    //通知公告
                    if (Codes.Pool.SystemPara.SyncNotice_LastTime.AddMinutes(20) < LrExtend.GetDateTime_Now() && isNoticeServiceState() == false)
                    {
                        // The notice cache status is set to busy before queuing, which makes
                        // isNoticeServiceState() true and so blocks a second queued notice sync.
                        SetSystemNoticeCacheStatus(true);
                        ThreadPool.QueueUserWorkItem(new WaitCallback(SyncNoticeTask), "");
                    }


                    // Snapshot of items whose M_IsLoginInitChat is true, taken once per pass;
                    // every later section works from this list, so items that finish logging in
                    // during a pass are seen on the next one.
                    List<Codes.Model.Mod.ModSwtPoolSyncItem> onLineSwtList = AsApplication.SwtTaskList.GetListByWhere(o => o.M_IsLoginInitChat == true);
                    #region 手动登录
                    //手动登录自动初始化
                    if (onLineSwtList.Count > 0)
                    {
                        // initChatOk counts items whose result is CustomerExpless, and
                        // initChatErrorErrorOk counts items whose IsResultOK is false. Comparing
                        // each count with the list size below picks which page call is made.
                        int initChatOk = 0;
                        int initChatErrorErrorOk = 0;
                        string manyChatErrroMsg = "";
                        // Each item adds its login errors to manyChatErrroMsg, and every failed
                        // item also reports to the watcher.
                        foreach (var item in onLineSwtList)
                        {
                            if (!item.SwtLoginResult.IsResultOK)
                            {
                                initChatErrorErrorOk++;
                            }
                            //初始化成功
                            isNotice = item.SwtLoginResult.Result == "CustomerExpless";
                            // For a CustomerExpless result the assignment replaces any text
                            // collected from earlier items with this item's ResultErrorMsg.
                            if (isNotice)
                            {
                                initChatOk++;
                                manyChatErrroMsg = item.SwtLoginResult.ResultErrorMsg;
                                // The window is brought up only once per failing item:
                                // IsShowFormError stays true until a later OK result clears it,
                                // and nothing is shown if the window is already visible and not
                                // minimized.
                                if (item.IsShowFormError == false && (!MainWindow.Visible || MainWindow.WindowState == FormWindowState.Minimized))
                                {
                                    //显示界面
                                    item.IsShowFormError = true;
                                    MainWindow.ShowForm();
                                }
                            }
                            if (item.SwtLoginResult.IsResultOK)
                            {
                                // Clearing the flag on success lets a later failure of the same
                                // item bring the window up again.
                                item.IsShowFormError = false;
                            }
                            if (item.SwtLoginResult.Result == "AuthorizationFailed")
                            {
                                // The operator field in these messages is always passed as an
                                // empty string.
                                manyChatErrroMsg += string.Format("地址={0},账号ID={1},操作员={2} 鉴权未通过!;", item.SiteId, item.UserID, "");
                            }
                            if (item.SwtLoginResult.ResultErrorMsg == "TooManyUsers")
                            {
                                manyChatErrroMsg += string.Format("地址={0},账号ID={1},操作员={2} 此账号过多人登录!;", item.SiteId, item.UserID, "");
                            }
                            if (item.SwtLoginResult.Result == "NoRights")
                            {
                                manyChatErrroMsg += string.Format("地址={0},账号ID={1} 没开启客服授权，请通过客服网页回访!;", item.SiteId, item.UserID);
                            }
                            if (item.SwtLoginResult.Result == "NotPairedKey")
                            {
                                manyChatErrroMsg = manyChatErrroMsg + string.Format("地址={0},账号ID={1} 该账号非百度系统客服账号，请联系百度相关负责人进行开通!;", item.SiteId, item.UserID) + "";
                            }
                            // The watcher receives the error text gathered up to this item, not
                            // the final message for the whole list.
                            if ((!item.SwtLoginResult.IsResultOK) && AsApplication.ellatecWatcherUtil != null)
                            {
                                AsApplication.ellatecWatcherUtil.SendMsgToWatcher(EllatecWatcherUtil.EnumAction.heartbeat_failure, new JObject
                                {
                                    { "asType", 1 },
                                    { "Result", item.SwtLoginResult.Result },
                                    { "message", manyChatErrroMsg },
                                    { "enumType", "DefaultPlatform" }
                                });
                            }
                        }
                        // Only when every item in the list has the CustomerExpless result.
                        // Example: two items, both CustomerExpless and both with IsResultOK false,
                        // give openPageInit(1, message); if one of them had IsResultOK true, the
                        // first argument would be 0.
                        if (onLineSwtList.Count == initChatOk)
                        {
                            //防止弹两次
                            if (!isLoginChatErroryBusyTooMany)
                            {
                                // isLoginChatErroryBusyTooMany is shared across passes; it stays
                                // true until a pass with no error text reaches the else branch
                                // below.
                                isLoginChatErroryBusyTooMany = true;
                                MainWindow.ShowForm();
                                // Full-width commas are changed to ASCII commas, and
                                // JsonConvert.ToString wraps the text in quotes and escapes it so
                                // it can be passed as a JavaScript string argument.
                                MainWindow.ExecuteJavascript(string.Format("openPageInit({0},{1})", onLineSwtList.Count == initChatErrorErrorOk ? 1 : 0, Newtonsoft.Json.JsonConvert.ToString(manyChatErrroMsg.Replace("，", ","))));
                                manyChatErrroMsg = "";
                            }
                        }
                        else if (manyChatErrroMsg.Length > 0)
                        {
                            // The window is shown only on the first pass that has errors, but the
                            // log entry and errorTipsLoginSite call below repeat on every pass
                            // while errors remain.
                            if (!isLoginChatErroryBusyTooMany)
                            {
                                isLoginChatErroryBusyTooMany = true;
                                MainWindow.ShowForm();
                            }
                            ErrorLog.AddLog("登录客户端" + manyChatErrroMsg);
                            // The doubled braces in the format string put a literal block of
                            // braces around the JavaScript call. The first argument is 1 only when
                            // every item failed.
                            MainWindow.ExecuteJavascript(string.Format("{{ errorTipsLoginSite({0},{1}) }}", onLineSwtList.Count == initChatErrorErrorOk ? 1 : 0, Newtonsoft.Json.JsonConvert.ToString(manyChatErrroMsg)));
                        }
                        else
                        {
                            // With no error text, the flag is reset so the next failure can show
                            // the window again, and the page's error display is hidden.
                            isLoginChatErroryBusyTooMany = false;
                            MainWindow.ExecuteJavascript("errorInitHide();");
                        }
                    }
                    #endregion
                    #region 系统在线状态变更任务
                    //系统在线状态变更任务
                    if (Codes.Pool.AsApplication.SystemSettingInfo.SystemParaSetting_CheckLeave)
                    {
                        // GetCaoZuoTime gives the idle time, which is compared against the
                        // leave-time setting multiplied by 60. The notice text reports the setting
                        // in minutes, so a setting of 5 gives a limit of 300.
                        uint leaveTime = LrExtend.GetCaoZuoTime();
                        if (leaveTime > (Codes.Pool.AsApplication.SystemSettingInfo.SystemParaSetting_LeaveTime) * 60)
                        {
                            if (onLineSwtList != null)
                            {
                                foreach (var item in onLineSwtList)
                                {
                                    // The loop ends at the first item already in the LeaveMsg
                                    // state, so items after it in the list are not handled in this
                                    // pass.
                                    if (item.State == (int)EnumOperatorState.LeaveMsg)
                                    {
                                        break;
                                    }
                                    // If the server does not accept the state change, the item is
                                    // skipped and its local state and page display stay unchanged.
                                    if (Codes.Dal.DaoSwtServer.SetOperatorState(item, EnumOperatorState.LeaveMsg) == false)
                                    {
                                        continue;
                                    }
                                    // A service-center notice is sent only when an OperatorLeave
                                    // notice entry exists for this item; the JSON carries content,
                                    // title and a formatted send time.
                                    serviceNotice = DaoServiceCenter.GetModServiceCenterNotice(item, "OperatorLeave");
                                    serviceCenterNotice = serviceNotice != null;
                                    if (serviceCenterNotice)
                                    {
                                        JObject noticeJson = new JObject();
                                        noticeJson["content"] = string.Format("地址={0},账号ID={1} 已超过{2}分钟无操作,已设为离开!", item.SiteId, item.UserID, Codes.Pool.AsApplication.SystemSettingInfo.SystemParaSetting_LeaveTime);
                                        noticeJson["title"] = "离开提醒";
                                        noticeJson["time"] = LrExtend.ToDateTimeFormat_YMDHMS_String(System.DateTime.Now);
                                        DaoServiceCenter.SendTemplateMsg(item, "OperatorLeave", 1, noticeJson.ToString(Newtonsoft.Json.Formatting.None), "");
                                    }

                                    // The local pool entry is marked as LeaveMsg with the last
                                    // argument true. The return path below passes false for the
                                    // same argument.
                                    Codes.Pool.AsApplication.SwtTaskList.SetLoginState(item.SwtKey, item.UserID, (int)EnumOperatorState.LeaveMsg, true);
                                    JObject json = new JObject();
                                    json["IsUpdate"] = true;
                                    json["ID"] = item.ID;
                                    json["State"] = (int)EnumOperatorState.LeaveMsg;
                                    // The page gets two updates: one keyed by the item ID, and one
                                    // with empty elementData sent through the ExecuteJavascript
                                    // overload that takes a second argument of false.
                                    MainWindow.ExecuteJavascript("swtListUpdateState(" + json.ToString(Newtonsoft.Json.Formatting.None) + ")");
                                    json = new JObject();
                                    json["IsUpdate"] = true;
                                    json["elementData"] = "";
                                    json["State"] = (int)EnumOperatorState.LeaveMsg;
                                    string jsonstring = json.ToString(Newtonsoft.Json.Formatting.None);
                                    //保持同步
                                    MainWindow.ExecuteJavascript("swtListUpdateState(" + jsonstring + ")", false);
                                }
                            }
                        }
                        else
                        {
                            if (onLineSwtList != null)
                            {
                                foreach (var item in onLineSwtList)
                                {
                                    // When the operator is active again, only items that are in
                                    // LeaveMsg and have IsAutoLevelState set are switched back to
                                    // Free. A leave state set without IsAutoLevelState is left as
                                    // it is.
                                    if (!(item.State == (int)EnumOperatorState.LeaveMsg && item.IsAutoLevelState == true))
                                    {
                                        continue;
                                    }
                                    if (Codes.Dal.DaoSwtServer.SetOperatorState(item, EnumOperatorState.Free) == false)
                                    {
                                        continue;
                                    }
                                    // This call identifies the entry by SiteId and UserID, while
                                    // the leave path above uses SwtKey and UserID.
                                    Codes.Pool.AsApplication.SwtTaskList.SetLoginState(item.SiteId, item.UserID, (int)EnumOperatorState.Free, false);
                                    JObject json = new JObject();
                                    json["IsUpdate"] = true;
                                    json["ID"] = item.ID;
                                    json["State"] = (int)EnumOperatorState.Free;
                                    MainWindow.ExecuteJavascript("swtListUpdateState(" + json.ToString(Newtonsoft.Json.Formatting.None) + ")");
                                    json = new JObject();
                                    json["IsUpdate"] = true;
                                    json["elementData"] = "";
                                    json["State"] = (int)EnumOperatorState.Free;
                                    string jsonstring = json.ToString(Newtonsoft.Json.Formatting.None);
                                    //保持同步
                                    MainWindow.ExecuteJavascript("swtListUpdateState(" + jsonstring + ")", false);
                                }
                            }
                        }
                    }
                    #endregion
                    #region 自动离开公共会话池子
                    if (Codes.Pool.AsApplication.SystemSettingInfo.SystemParaSetting_CheckGoPubPool)
                    {
                        #region 处理超时会话加入公共会话池
                        // This section has its own try block, so a failure here is logged and the
                        // image, chat and transfer sections of the same pass still run.
                        try
                        {
                            if (onLineSwtList != null)
                            {
                                foreach (var item in onLineSwtList)
                                {
                                    ModSwtPoolSyncItem swtItem = item;
                                    // Example: with GoPubPoolTime set to 15, an item that went to
                                    // automatic leave more than 15 minutes ago qualifies.
                                    if (swtItem.State == (int)EnumOperatorState.LeaveMsg && swtItem.IsAutoLevelState == true && swtItem.AutoLevelTime.AddMinutes(Codes.Pool.AsApplication.SystemSettingInfo.SystemParaSetting_GoPubPoolTime) < LrExtend.GetDateTime_Now())
                                    {
                                        // Only chats that match the item's AppID and AppUserId,
                                        // are flagged IsChatInture and are in the Visiting state
                                        // are passed on. Their SessionIDs are joined with commas
                                        // into one call.
                                        List<Codes.Model.Mod.ModChatItem> chatItemList = AsApplication.ChatList.GetList().Where(o => o.AppID == swtItem.AppID && o.AppUserId == swtItem.AppUserId && o.IsChatInture && o.State == (int)EnumOperatorState.Visiting).ToList();
                                        if (chatItemList != null && chatItemList.Count > 0)
                                        {
                                            // A failed call only logs the error message returned
                                            // by the server; the chats stay where they are and are
                                            // tried again on the next pass while the item still
                                            // qualifies.
                                            if (Codes.Dal.DaoSwtServer.SetRebackWaitInvite(swtItem, string.Join(",", chatItemList.Select(o => o.SessionID)), out errorMsg) == false)
                                            {
                                                ErrorLog.AddLog("(离开会话池)加入公共会话池失败:" + errorMsg);
                                            }

                                        }
                                    }
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            ErrorLog.AddErrorLog(ex, "(离开会话池)处理超时会话加入公共会话池遇到错误");
                        }
                        #endregion
                    }
                    #endregion
                    #region 清理会话图片缓存
                    // Image-cache cleanup runs when ClearCacheHuaShuDateTime is more than 10
                    // minutes old; this section does not update that time.
                    if (Pool.SystemPara.ClearCacheHuaShuDateTime.AddMinutes(10) < DateTime.Now)
                    {
                        foreach (var item in onLineSwtList)
                        {
                            // The try block is per item, so a missing or locked folder for one
                            // site does not stop the cleanup for the other sites.
                            try
                            {
                                syncClearImgPath = LrExtend.ToImagePath(item.SiteId);
                                if (syncClearImgPath != null && LrExtend.IsNotEmpty(syncClearImgPath))
                                {
                                    //清理图片
                                    files = System.IO.Directory.GetFiles(syncClearImgPath);
                                    // Cached images are named by session ID. Example: "abc123.png"
                                    // loses its extension to become "abc123", and the file is
                                    // deleted unless ChatList still holds that session.
                                    for (syncClearImgIndex = 0; syncClearImgIndex < files.Length; syncClearImgIndex++)
                                    {
                                        imgPath = files[syncClearImgIndex];
                                        FileInfo file = new FileInfo(imgPath);
                                        if (file != null)
                                        {
                                            if (Codes.Pool.AsApplication.ChatList.IsSessionIdInChat(file.Name.Replace(file.Extension, "")) == false)
                                            {
                                                System.IO.File.Delete(imgPath);
                                            }
                                        }
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                ErrorLog.AddErrorLog(ex, "cleanImagecacheTask");
                            }
                        }

                    }
                    #endregion


                    // 清理已过期的会话数据  
                    List<ModChatItem> chatList = Codes.Pool.AsApplication.ChatList.GetList();
                    // The chat clean-up and filter sections need at least one logged-in item and
                    // at least one chat in the snapshot taken just above.
                    if (onLineSwtList != null && onLineSwtList.Count > 0 && chatList != null && chatList.Count > 0)
                    {
                        #region 清理已结束的聊天会话
                        if (Codes.Pool.AsApplication.SystemSettingInfo.SystemParaSetting_Auto_Del_EndedChat > 0)
                        {
                            // Example: with a setting of 30, chats in ReVisit or Terminated state
                            // whose VisitEndTime is set and more than 30 minutes old are removed.
                            // A VisitEndTime of DateTime.MinValue means the end time is unset, so
                            // those chats are kept.
                            List<string> sessionids = chatList.Where(o => (o.Status == EnumChatState.ReVisit || o.Status == EnumChatState.Terminated) && o.VisitEndTime > DateTime.MinValue && o.VisitEndTime < DateTime.Now.AddMinutes(-Codes.Pool.AsApplication.SystemSettingInfo.SystemParaSetting_Auto_Del_EndedChat)).Select(o => o.SessionID).ToList();
                            if (sessionids.Count > 0)
                            {
                                // The chats are removed from the pool first, then from the page,
                                // followed by a short pause before the filter runs.
                                Codes.Pool.AsApplication.ChatList.RemoveSessionBySessionids(sessionids);
                                MainWindow.ExecuteJavascript("removeSessionMsgElement(" + LrExtend.ToListString(sessionids) + ")");
                                System.Threading.Thread.Sleep(500);
                            }
                        }
                        #endregion
                        #region 执行会话过滤时间
                        // The session filter applies only for page type 1 and when at least one of
                        // its four limits is above zero.
                        if (Codes.Pool.AsApplication.SystemSettingInfo.GlobalParaSetting_PageType == 1 && (Codes.Pool.AsApplication.SystemSettingInfo.SessionFilter_VisitingTime > 0 || Codes.Pool.AsApplication.SystemSettingInfo.SessionFilter_TerminatedTime > 0 || Codes.Pool.AsApplication.SystemSettingInfo.SessionFilter_VisitingMaxCount > 0 || Codes.Pool.AsApplication.SystemSettingInfo.SessionFilter_TerminatedMaxCount > 0))
                        {
                            try
                            {
                                // Works on a snapshot of Terminated and Visiting chats, so chats
                                // removed during the loop are still visited.
                                List<Codes.Model.Mod.ModChatItem> chatlist = chatList.Where(o => o.Status == EnumChatState.Terminated || o.Status == EnumChatState.Visiting).ToList();
                                if (chatlist != null && chatlist.Count > 0)
                                {
                                    foreach (Codes.Model.Mod.ModChatItem chatitem in chatlist)
                                    {
                                        // The half-second pause per chat makes this loop slow: 20
                                        // chats add about 10 seconds to the pass, which delays
                                        // every section after it.
                                        System.Threading.Thread.Sleep(500);
                                        // If the matching logged-in item is not found,
                                        // FirstOrDefault passes null to IsShowChat. A chat that
                                        // should not be shown is removed from the page only, not
                                        // from ChatList.
                                        if (chatitem.IsShowChat(onLineSwtList.Where(o => o.AppID == chatitem.AppID && o.AppUserId == chatitem.AppUserId).FirstOrDefault(), true, false) == false)
                                        {
                                            MainWindow.ExecuteJavascript("removeSessionMsgElement(" + Newtonsoft.Json.JsonConvert.ToString(chatitem.SessionID) + ")");
                                            continue;
                                        }
                                        ModSwtPoolSyncItem operatorItem = Codes.Pool.AsApplication.SwtTaskList.Get(chatitem.AppID, chatitem.AppUserId);
                                        // Chats whose operator is unknown or not yet initialised
                                        // are skipped for the rest of the filter.
                                        if (operatorItem == null || operatorItem.M_IsLoginInitChat == false)
                                        {
                                            continue;
                                        }
                                        // Both counts are taken over the whole snapshot and do not
                                        // change during the loop, so they give the same result for
                                        // every chat.
                                        int size_visit = chatlist.Count(o => o.Status == EnumChatState.Visiting);
                                        int size_end = chatlist.Count(o => o.Status == EnumChatState.Terminated);
                                        // goDivOrClose is called when a limit is set and the
                                        // matching count is above zero and at or under that limit.
                                        // Example: a visiting limit of 10 with 4 visiting chats
                                        // makes the call.
                                        if ((Codes.Pool.AsApplication.SystemSettingInfo.SessionFilter_VisitingMaxCount > 0 && size_visit > 0 && Codes.Pool.AsApplication.SystemSettingInfo.SessionFilter_VisitingMaxCount >= size_visit) || (Codes.Pool.AsApplication.SystemSettingInfo.SessionFilter_TerminatedMaxCount > 0 && size_end > 0 && Codes.Pool.AsApplication.SystemSettingInfo.SessionFilter_TerminatedMaxCount >= size_end))
                                        {
                                            MainWindow.ExecuteJavascript("goDivOrClose(1," + chatitem.GetJsonForSwtLeftChat(operatorItem).ToString() + ")");
                                        }
                                        if (chatitem.Status == EnumChatState.Visiting)
                                        {
                                            //进行中的会话时间
                                            if (Codes.Pool.AsApplication.SystemSettingInfo.SessionFilter_VisitingTime > 0)
                                            {
                                                // SessionFilter_VisitingTime is added as seconds.
                                                // Example: with a value of 60, a chat whose state
                                                // changed more than a minute ago qualifies.
                                                if (chatitem.StateChangeTime.AddSeconds(Codes.Pool.AsApplication.SystemSettingInfo.SessionFilter_VisitingTime) < LrExtend.GetDateTime_Now())
                                                {
                                                    if (chatitem.IsShowChat(operatorItem, true, false))
                                                    {
                                                        // IsNewVisitorAlreadyNotice makes the new-visitor
                                                        // notice fire once per chat. It fires only for
                                                        // admins or for operators without the k20 right.
                                                        if (!chatitem.IsNewVisitorAlreadyNotice)
                                                        {
                                                            if (operatorItem.IsAdmin || !SwtPurviewUtil.CheckOperatorPurview(operatorItem, EnumOperatorPurview.k20))
                                                            {
                                                                chatitem.IsNewVisitorAlreadyNotice = true;
                                                                EllaTec.Codes.Pool.AsApplication.NoticeMsgList.Add(chatitem.SessionID, Model.Enum.EnumSwtNoticeMsgType.NewVisitors, false);
                                                                NoticeNewMsgUtil.NoticeMsg(MainWindow, operatorItem);
                                                            }
                                                        }
                                                        MainWindow.ExecuteJavascript("goDivOrClose(1," + chatitem.GetJsonForSwtLeftChat(operatorItem).ToString() + ")");
                                                        continue;
                                                    }
                                                }
                                            }
                                        }
                                        else if (chatitem.Status == EnumChatState.Terminated)
                                        {
                                            // A terminated-time of zero turns this removal off;
                                            // terminated chats are then only affected by the
                                            // max-count rule above.
                                            if (Codes.Pool.AsApplication.SystemSettingInfo.SessionFilter_TerminatedTime == 0)
                                            {
                                                continue;
                                            }
                                            // Terminated chats older than the time limit in
                                            // seconds are removed from the page but stay in
                                            // ChatList.
                                            if (chatitem.StateChangeTime.AddSeconds(Codes.Pool.AsApplication.SystemSettingInfo.SessionFilter_TerminatedTime) < System.DateTime.Now)
                                            {
                                                MainWindow.ExecuteJavascript("removeSessionMsgElement(" + Newtonsoft.Json.JsonConvert.ToString(chatitem.SessionID) + ")");
                                            }
                                        }
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                ErrorLog.AddErrorLog(ex, "会话过滤时间");
                            }

                        }
                        #endregion
                    }
                    #region 转接会话

                    // 转接长时间无回复会话
                    if (onLineSwtList != null && onLineSwtList.Count() > 0 && chatList != null && chatList.Count > 0)
                    {
                        foreach (var swtItem in onLineSwtList)
                        {
                            // Two settings come from the item's no-reply key: index 0 is the
                            // threshold passed to IsHuiFuForNoReplyCount, and index 1 is the count
                            // that the result and AutoTransferCount are compared against.
                            int[] noReplySettings = LrExtend.ToIntArray(swtItem.SwtSettingInfo.GetSwtKeySettingsInfo(EnumSwtSettingParaKey.ChatNoReplyTransferedTime), 2, new char[] { '|' });
                            int times = noReplySettings[0];
                            int convTimes = noReplySettings[1];
                            if (SystemPara.IsDebug)
                            {
                                // In debug mode the transfer count is always 3, whatever the
                                // setting says.
                                convTimes = 3;
                            }
                            // A threshold of zero or less turns automatic transfer off for this
                            // item.
                            if (times <= 0)
                            {
                                continue;
                            }
                            // Picks this item's chats whose IsHuiFuForNoReplyCount(times) result
                            // is at least convTimes.
                            needTransferChats = chatList.Where(o => o.AppID == swtItem.AppID && o.AppUserId == swtItem.AppUserId && o.IsHuiFuForNoReplyCount(times) >= convTimes).ToList();
                            if (needTransferChats != null)
                            {
                                foreach (var chatItem in needTransferChats)
                                {
                                    // Once a chat has been transferred convTimes times, its
                                    // transfer time is set far in the future and a log entry is
                                    // written for the day.
                                    if (convTimes > 0 && chatItem.AutoTransferCount >= convTimes)
                                    {
                                        //不再转接
                                        chatItem.FenPeiChatTimeForAutoTransferOperator = DateTime.Parse("2500-12-1");
                                        ErrorLog.AddLogOneDay(string.Format("超时无回复转送,次数={0},会话={1},文件={2}", convTimes, chatItem.SessionID, LrExtend.Json(chatItem)));
                                        continue;
                                    }
                                    if (DaoAccount.IsLogoutAssign(swtItem, chatItem.SessionID) == false)
                                    {
                                        // When IsLogoutAssign returns false, the chat's transfer
                                        // time is set to a time in the past.
                                        chatItem.FenPeiChatTimeForAutoTransferOperator = DateTime.Parse("1990-12-1");
                                    }
                                    // One-second pause per chat between transfer attempts, which
                                    // adds to the length of the pass.
                                    System.Threading.Thread.Sleep(1000);
                                }
                            }
                        }
                    }
                    #endregion

                    // 检查等待时间超时警报
                    System.Threading.ThreadPool.QueueUserWorkItem(new System.Threading.WaitCallback(Codes.Tasks.GuestsWaitReplyTimeoutAlertTask.Tick), "");
                }
                catch (Exception ex)
                {
                    // Any exception not caught by an inner block ends the rest of this pass; the
                    // loop goes on with the next pass after the usual sleep.
                    ErrorLog.AddErrorLog(ex, "公共定时任务遇到错误");
                }
                // The counter stops at 10 so it cannot overflow; only its first value of 0 is
                // used, in the leaving-message check.
                if (autoLoginIndex < 10)
                {
                    autoLoginIndex++;
                }
            }
        }
    }
}
