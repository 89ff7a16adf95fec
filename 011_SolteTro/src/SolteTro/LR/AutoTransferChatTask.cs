/*
 * Runs a polling loop that finds visitors served by the logged-in agent who have waited too long
 * without a reply, asks the server to transfer each such chat, and then sends a notice about it.
 * InitAutoTransferChatTask waits for the settings to load and copies the wait seconds, maximum
 * transfer count and visitor type into public fields. It then turns on the global flag and enters
 * StartAutoTransferChatTask on the calling thread, which keeps looping until
 * SetGlobalDealAutoTransferChatTaskState(false) clears that flag. Each round filters a copy of the
 * visitor cache, queues one DealVisitorAutoTransferChat call per matching SID on a ManageTaskList,
 * and blocks on a shared MutipleThreadResetEvent that each call releases once.
 * DealVisitorAutoTransferChat rereads the live cache row and applies its checks. On a successful
 * transfer it rewrites the row so it stops matching, opens its chat node on the UI thread through
 * ShowChatNode and calls SendAutoTransferChatNotice.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.Design;

using SolteTro.LR.Enum;
using SolteTro.LR.MsgSend;
using SolteTro.LR.MsgReceive;

using SolteTro.LR.ThreadUtil;
using SolteTro.LR.CustomForm;

using SolteTro.LR.Skill;

using SolteTro.LR.Settings;
using SolteTro.LR.Info;
using SolteTro.LR.Manage;

namespace SolteTro.LR
{
    /// <summary>
    /// Holds the auto-transfer settings read from PublicData.LRSettings_cache, together with the
    /// flags that control the single background loop. The public fields are rewritten each time
    /// CheckIsNeedExecuteAutoTransferChatTask runs, and that happens on every usability check, so
    /// changed settings take effect in the next round or even in the middle of one.
    /// </summary>
    public class AutoTransferChatTask
    {
        /// <summary>
        /// 当前方法是否需要执行标记(通过方法获取并赋值之后，当前属性无实际意义)
        /// </summary>
        public bool IsOpenAutoTransferChatTaskFunction;
        /// <summary>
        /// 自动转接聊天任务(全局开关)
        /// </summary>
        public bool AutoTransferChatTaskSwitch;
        /// <summary>
        /// 访客首次自动转接提醒无人消息回复的等待时间(秒)
        /// </summary>
        public int AutoTransfer_ChatNoReplyAutoTransferedTime;
        /// <summary>
        /// 访客首次自动转接提醒无人消息回复的达到最大触发次数
        /// </summary>
        public int AutoTransfer_ChatNoReplyAutoTransferedCount;
        /// <summary>
        /// 访客首次自动转接提醒无人消息回复的访客类型
        /// </summary>
        public string AutoTransfer_ChatNoReplyAutoTransferedType;

        /// <summary>
        /// Lock object taken only by SetGlobalDealAutoTransferChatTaskState when it writes
        /// IsGlobalDealAutoTransferChatTask; the loop reads that flag without taking this lock.
        /// </summary>
        object PopupMsgObjSpec = new object();
        /// <summary>
        /// 全局段-新对话节点是否需要进行自动转接处理
        /// </summary>
        bool IsGlobalDealAutoTransferChatTask = false;

        /// <summary>
        /// 是否输出详细的调试日志
        /// </summary>
        bool IsWriteDetailDebugLog = false;

        /// <summary>
        /// 多线程任务完成的同步事件
        /// </summary>
        MutipleThreadResetEvent mutipleThreadResetEvent = null;

        /// <summary>
        /// 设置当前用户是否需要进行全局段自动转接处理的状态
        /// </summary>
        /// <param name="state"></param>
        public void SetGlobalDealAutoTransferChatTaskState(bool state)
        {
            // Any exception from the lock or the assignment is only logged, so a caller never sees
            // a failure from this setter.
            try
            {
                lock (PopupMsgObjSpec)
                {
                    // Setting this to false ends the while loop in StartAutoTransferChatTask
                    // before its next round, and also cuts short that loop's current sleep at its
                    // next one-second check.
                    IsGlobalDealAutoTransferChatTask = state;
                }
            }
            catch (Exception ex)
            {
                // Only the debug log records a failure; the flag keeps its previous value.
                MyDeBug.debug(string.Format("获取当前客户端设置的是否需要自动转接处理的状态报错，传入参数：state={0}，错误信息：{1}", state, ex.ToString()));
            }
        }

        /// <summary>
        /// 主窗体实例
        /// </summary>
        public MainFrm ParentMainFrmInfo { get; set; }

        /// <summary>
        /// 将相关属性初始化
        /// </summary>
        public AutoTransferChatTask()
        {
            // The form reference starts as null, so ShowChatNode does nothing until a caller
            // assigns ParentMainFrmInfo.
            ParentMainFrmInfo = null;
            // The global flag starts true here even though its field initializer is false;
            // InitAutoTransferChatTask sets it true again in any case before the loop starts.
            IsGlobalDealAutoTransferChatTask = true;
            AutoTransferChatTaskSwitch = false;
            AutoTransfer_ChatNoReplyAutoTransferedTime = 0;
            AutoTransfer_ChatNoReplyAutoTransferedCount = 0;
            AutoTransfer_ChatNoReplyAutoTransferedType = string.Empty;
            IsAutoTransferChatTaskRunning = false;
            // Length of one sleep slice in milliseconds between rounds; the loop multiplies it by
            // 1, 10 or 30 slices.
            timeoutForNextRoundReceivePrivMsg_ms = 1000;
            mutipleThreadResetEvent = null;
            IsWriteDetailDebugLog = false;
            // With this left true, the master check in CheckIsNeedExecuteAutoTransferChatTask and
            // CheckCurrentClientIsCanUseAutoTransferChat lets the rest of the logic decide.
            IsOpenAutoTransferChatTaskFunction = true;
        }


        /// <summary>
        /// 检查是否当前客户端需要执行自动转接相关处理逻辑
        /// </summary>
        /// <param name="isCheckInitConfigState">是否需要等待初始化时的参数配置生效</param>
        /// <returns>需要 OR 不需要</returns>
        public bool CheckIsNeedExecuteAutoTransferChatTask(bool isCheckInitConfigState)
        {
            // The method returns false whenever the function flag is off, an exception occurs, or
            // the configured wait time is zero or less.
            bool retValue = false;

            try
            {
                if (!IsOpenAutoTransferChatTaskFunction)
                {
                    return retValue;
                }

                // Only the startup path passes true. It then polls every 200 ms, with no timeout,
                // until PublicData.InitSettingsParamConfigState is set, so the calling thread
                // blocks for as long as the settings take to load.
                if (isCheckInitConfigState)
                {
                    while (!PublicData.InitSettingsParamConfigState)
                    {
                        Thread.Sleep(200);
                    }
                }

                // Settings are read on every call rather than cached, so a change in
                // LRSettings_cache shows up the next time any caller checks usability.
                int time = CheckData.Check_Int(PublicData.LRSettings_cache.GetPara(LrSettings_Key.AutoTransfer_ChatNoReplyAutoTransferedTime));
                int maxCount = CheckData.Check_Int(PublicData.LRSettings_cache.GetPara(LrSettings_Key.AutoTransfer_ChatNoReplyAutoTransferedCount));
                string customType = CheckData.Check_String(PublicData.LRSettings_cache.GetPara(LrSettings_Key.AutoTransfer_ChatNoReplyAutoTransferedType));

                // Negative values are clamped to zero. For example, time = -5 becomes 0, which
                // then turns the switch off below.
                if (time < 0)
                {
                    time = 0;
                }
                if (maxCount < 0)
                {
                    maxCount = 0;
                }

                // A wait time of zero disables auto transfer. With time = 120, the switch is true
                // and visitors become due 120 seconds after their timing start.
                if (time <= 0)
                {
                    AutoTransferChatTaskSwitch = false;
                    AutoTransfer_ChatNoReplyAutoTransferedTime = 0;
                }
                else
                {
                    AutoTransferChatTaskSwitch = true;
                    AutoTransfer_ChatNoReplyAutoTransferedTime = time;
                }
                // The count and type are stored even when the switch is off, so these fields can
                // hold values while the feature is disabled. A count of 0 later means there is no
                // transfer limit.
                AutoTransfer_ChatNoReplyAutoTransferedCount = maxCount;
                AutoTransfer_ChatNoReplyAutoTransferedType = customType;

                // The return value mirrors the switch; the visitor type is not checked here but in
                // CheckCurrentClientIsNeedExecuteAutoTransferChatSwitch.
                retValue = AutoTransferChatTaskSwitch;
            }
            catch (Exception ex)
            {
                retValue = false;
                MyDeBug.debug(string.Format("检查当前客户端是否需要处理会话节点CHAT消息弹出提醒逻辑报错，传入参数：isCheckInitConfigState={0}，错误信息：{1}", isCheckInitConfigState, ex.ToString()));
            }

            return retValue;
        }

        /// <summary>
        /// 检查是否当前客户端需要执行自动转接相关处理逻辑[用于运行时检测]
        /// </summary>
        /// <returns>需要 OR 不需要</returns>
        public bool CheckCurrentClientIsNeedExecuteAutoTransferChatSwitch()
        {
            // Reads only the fields set by CheckIsNeedExecuteAutoTransferChatTask and touches no
            // settings, so its result is only as fresh as the last call to that method.
            bool retValue = false;

            try
            {
                if (AutoTransferChatTaskSwitch)
                {
                    if (AutoTransfer_ChatNoReplyAutoTransferedTime > 0)
                    {
                        // All three conditions must hold: switch on, wait time above zero and a
                        // non-empty visitor type. An empty type setting alone keeps the feature
                        // off.
                        retValue = !string.IsNullOrEmpty(AutoTransfer_ChatNoReplyAutoTransferedType);
                    }
                }
            }
            catch (Exception ex)
            {
                retValue = false;
                MyDeBug.debug(string.Format("检查当前客户端是否需要处理会话节点CHAT消息弹出提醒逻辑报错，错误信息：{0}", ex.ToString()));
            }

            return retValue;
        }

        /// <summary>
        /// 检查当前访客相关信息是否属于自动转接逻辑中监视的内容
        /// </summary>
        /// <param name="drVisitor">访客信息</param>
        /// <returns>是 OR 否</returns>
        public bool CheckIsSupportAutoTransferChat(DataRow drVisitor)
        {
            // Returns false for a null row, for a row whose read throws, and for any row that
            // fails the source or agent test.
            bool retValue = false;

            string visitSessionId = string.Empty;
            string visitorSid = string.Empty;
            try
            {
                if (null != drVisitor)
                {
                    // The session id and SID are read first so that the catch block can include
                    // them in its log message.
                    visitSessionId = CheckData.Check_String(drVisitor[LrVisitorInfo_Key.VisitSessionId]);
                    visitorSid = CheckData.Check_String(drVisitor[LrVisitorInfo_Key.Sid]);
                    int visitSourceType = CheckData.Check_Int(drVisitor[LrVisitorInfo_Key.VisitSourceType]);
                    string strCustomerType = CheckData.Check_String(drVisitor[LrVisitorInfo_Key.Kefu_KefuType]);

                    // The visitor matches when its source type is anything but 6 and its serving
                    // agent field equals the logged-in user name stored in application settings.
                    if (visitSourceType != 6 && !string.IsNullOrEmpty(strCustomerType) && strCustomerType == Properties.Settings.Default.loginname)
                    {
                        retValue = true;
                    }
                }
            }
            catch (Exception ex)
            {
                retValue = false;
                MyDeBug.debug(string.Format("检查是否当前会话节点访客属于自动转接逻辑中监视的内容报错，传入参数：visitSessionId={0}，sid={1}，错误信息：{2}", visitSessionId, visitorSid, ex.ToString()));
            }

            return retValue;
        }

        /// <summary>
        /// 检查是否当前客户端需要执行自动转接相关处理逻辑
        /// </summary>
        /// <returns>需要 OR 不需要</returns>
        public bool CheckCurrentClientIsCanUseAutoTransferChat()
        {
            // Combines every gate the loop and each per-visitor call depend on: the function flag,
            // settings loaded, settings reloaded with a positive time, a non-empty type, and
            // finally the global flag.
            bool retValue = false;
            try
            {
                if (!IsOpenAutoTransferChatTaskFunction)
                {
                    return retValue;
                }

                // Unlike the startup path, this check does not wait: if the settings have not
                // finished loading it returns false straight away, and the loop backs off.
                if (!PublicData.InitSettingsParamConfigState)
                {
                    return retValue;
                }

                // Passing false skips the wait loop. The call also refreshes the public setting
                // fields as a side effect, so every usability check rereads the settings.
                bool isInitSetting = CheckIsNeedExecuteAutoTransferChatTask(false);
                if (!isInitSetting)
                {
                    return retValue;
                }

                if (!CheckCurrentClientIsNeedExecuteAutoTransferChatSwitch())
                {
                    return retValue;
                }

                // The global flag is checked last, so clearing it makes every later check return
                // false even when the settings would allow transfer.
                retValue = IsGlobalDealAutoTransferChatTask;
            }
            catch (Exception ex)
            {
                retValue = false;
                MyDeBug.debug(string.Format("检查当前会话节点进行转接信息相关处理是否全局启用报错，错误信息：{0}", ex.ToString()));
            }

            return retValue;
        }

        /// <summary>
        /// Guards the check-and-set of IsAutoTransferChatTaskRunning so that only one caller can
        /// enter the polling loop at a time.
        /// </summary>
        Object thisLockObj = new Object();

        /// <summary>
        /// 自动转接任务处理器是否正在执行
        /// </summary>
        bool IsAutoTransferChatTaskRunning = false;
        /// <summary>
        /// 初始化自动转接处理逻辑
        /// </summary>
        public void InitAutoTransferChatTask()
        {
            try
            {
                // Blocks until the settings load, then copies them into the public fields before
                // the loop reads them.
                CheckIsNeedExecuteAutoTransferChatTask(true);
                // Forces the global flag on; without it, an earlier call that set it false would
                // end the loop at once.
                SetGlobalDealAutoTransferChatTaskState(true);
                // Runs the loop on the calling thread and returns only after the global flag is
                // cleared, so callers should run this method on a background thread.
                StartAutoTransferChatTask();
            }
            catch (Exception ex)
            {
                MyDeBug.debug(string.Format("初始化弹出消息相关处理逻辑报错，错误信息：{0}", ex.ToString()));
            }
        }

        int timeoutForNextRoundReceivePrivMsg_ms = 1000;
        /// <summary>
        /// 开启自动转接任务处理器
        /// </summary>
        void StartAutoTransferChatTask()
        {
            try
            {
                // Only the first caller sets the running flag and continues; a concurrent or
                // repeated call returns here at once without starting a second loop.
                lock (thisLockObj)
                {
                    if (IsAutoTransferChatTaskRunning)
                    {
                        return;
                    }
                    IsAutoTransferChatTaskRunning = true;
                }
            }
            catch
            {
                return;
            }

            try
            {
                // Each pass of this loop is one round: load the due visitors, process them in
                // parallel, wait for all of them, then sleep.
                while (IsGlobalDealAutoTransferChatTask)
                {
                    // Records whether this round was skipped, which the finally block uses to
                    // choose a longer back-off.
                    bool isSkipForCannotUse = false;
                    try
                    {
                        try
                        {
                            if (!CheckCurrentClientIsCanUseAutoTransferChat())
                            {
                                isSkipForCannotUse = true;
                                // continue still runs the outer finally block, so a skipped round
                                // sleeps 10 slices, or 30 when the function flag is off, instead
                                // of spinning.
                                continue;
                            }

                            DataTable dtVisitor = null;
                            try
                            {
                                try
                                {
                                    #region 获取需要检查的访客数据
                                    // The cache query is tried up to four times, the first try
                                    // plus three retries, with no delay between tries. After the
                                    // fourth exception dtVisitor stays null and the round
                                    // processes nothing.
                                    int retryCount = 0;
                                    while (true)
                                    {
                                        try
                                        {
                                            string strFilter = string.Empty;
                                            // Cut-off for the timing start. With a wait time of 60
                                            // s at 10:00:00, rows whose
                                            // LastMsgSendTime_AutoTransfer is at or before
                                            // 09:59:00 are selected.
                                            DateTime dtCheckTime = DateTime.Now.AddSeconds(-AutoTransfer_ChatNoReplyAutoTransferedTime);
                                            string visitorType = AutoTransfer_ChatNoReplyAutoTransferedType;
                                            // For the VisitorType_整体 type, only visitors who have
                                            // sent at least one message are selected. Every other
                                            // type relies only on the agent and time conditions.
                                            if (visitorType == HardCodeManager.VisitorEnum.VisitorType_整体.ToString())
                                            {
                                                strFilter = string.Format("Kefu_KefuType='{0}' and VisitorMsgCount>0 and LastMsgSendTime_AutoTransfer<='{1}'", Properties.Settings.Default.loginname, dtCheckTime);
                                            }
                                            else
                                            {
                                                strFilter = string.Format("Kefu_KefuType='{0}' and LastMsgSendTime_AutoTransfer<='{1}'", Properties.Settings.Default.loginname, dtCheckTime);
                                            }

                                            if (!string.IsNullOrEmpty(strFilter))
                                            {
                                                // The filter works on a copy of the cache, and the
                                                // copy is disposed in the finally below. Each task
                                                // reloads its own live row by SID, so the copy only
                                                // supplies the list of SIDs.
                                                dtVisitor = VisitorInfoCacheManage.GetVisitorCacheDataCopyData(strFilter, string.Empty);
                                            }
                                            break;
                                        }
                                        catch
                                        {
                                            if (retryCount >= 3)
                                            {
                                                break;
                                            }
                                            retryCount++;
                                        }
                                    }
                                    #endregion

                                    // An empty or missing result skips task setup, so no reset
                                    // event is created and nothing is waited on this round.
                                    if (null != dtVisitor && null != dtVisitor.Rows && dtVisitor.Rows.Count > 0)
                                    {
                                        ManageTaskList manageTaskList = new ManageTaskList();
                                        for (int i = 0; i < dtVisitor.Rows.Count; ++i)
                                        {
                                            try
                                            {
                                                // The SID is read into a variable declared inside
                                                // the loop body, so each lambda captures its own
                                                // visitor rather than the last one; the lambda's
                                                // parameter is ignored.
                                                object objVisitorSID = dtVisitor.Rows[i][LrVisitorInfo_Key.Sid];
                                                Action<object> invokeAction = new Action<object>((param) =>
                                                {
                                                    try
                                                    {
                                                        // Exceptions are swallowed here, so one failing
                                                        // visitor cannot stop the others in the batch.
                                                        DealVisitorAutoTransferChat(objVisitorSID);
                                                    }
                                                    catch { }
                                                });
                                                manageTaskList.Tasks.Add(invokeAction);
                                            }
                                            catch { }
                                        }

                                        if (manageTaskList.Tasks.Count > 0)
                                        {
                                            manageTaskList.taskInstruction = "AutoTransferChatTask";
                                            // At most 50 worker threads are used, and fewer when
                                            // there are fewer tasks. For example, 12 queued
                                            // visitors give ThreadCount = 12.
                                            manageTaskList.ThreadCount = 50;
                                            if (manageTaskList.ThreadCount >= manageTaskList.Tasks.Count)
                                            {
                                                manageTaskList.ThreadCount = manageTaskList.Tasks.Count;
                                            }

                                            // Any event left over from an earlier round is
                                            // disposed before the shared field is replaced,
                                            // because the tasks of this round release whatever
                                            // instance the field then holds.
                                            if (null != mutipleThreadResetEvent)
                                            {
                                                mutipleThreadResetEvent.Dispose();
                                                mutipleThreadResetEvent = null;
                                            }
                                            // The event is created with one count per queued task,
                                            // matching the single ReleaseOne that each
                                            // DealVisitorAutoTransferChat call makes in its
                                            // finally block, whichever way it exits.
                                            mutipleThreadResetEvent = new MutipleThreadResetEvent(manageTaskList.Tasks.Count);

                                            #region 动态分配线程完成每一条任务的线程停顿时间
                                            // The pause after each finished task is chosen from
                                            // the thread count. For example, 40 threads give 50 ms
                                            // and 12 threads give 100 ms.
                                            int fromPerformanceSleepTime = 100;
                                            if (manageTaskList.ThreadCount > 100)
                                            {
                                                fromPerformanceSleepTime = 10;
                                            }
                                            else if (manageTaskList.ThreadCount > 70)
                                            {
                                                fromPerformanceSleepTime = 20;
                                            }
                                            else if (manageTaskList.ThreadCount > 50)
                                            {
                                                fromPerformanceSleepTime = 30;
                                            }
                                            else if (manageTaskList.ThreadCount > 30)
                                            {
                                                fromPerformanceSleepTime = 50;
                                            }
                                            else
                                            {
                                                fromPerformanceSleepTime = 100;
                                            }
                                            manageTaskList.FinishOneTaskSleepTime = fromPerformanceSleepTime;
                                            #endregion

                                            // Starts the workers; the event field must already be
                                            // set at this point, because the tasks release it.
                                            manageTaskList.StartTask();

                                            // Blocks this loop until the tasks have released the
                                            // event, so the next round cannot start while visitors
                                            // from this round are still being processed.
                                            mutipleThreadResetEvent.WaitAll();
                                        }
                                    }
                                }
                                catch { }
                            }
                            finally
                            {
                                try
                                {
                                    // The event is disposed and cleared after the wait. Release
                                    // calls made later by any task then find the field null and
                                    // skip it.
                                    if (null != mutipleThreadResetEvent)
                                    {
                                        try
                                        {
                                            mutipleThreadResetEvent.Dispose();
                                            mutipleThreadResetEvent = null;
                                        }
                                        catch { }
                                    }
                                }
                                catch { }

                                try
                                {
                                    // The filtered copy is disposed here even when the query or
                                    // the tasks threw.
                                    if (null != dtVisitor)
                                    {
                                        dtVisitor.Dispose();
                                        dtVisitor = null;
                                    }
                                }
                                catch { }
                            }
                        }
                        catch (Exception ex)
                        {
                            MyDeBug.debug(string.Format("自动转接逻辑单轮处理报错，错误信息：{0}", ex.ToString()));
                        }
                    }
                    finally
                    {
                        // No sleep happens once the global flag is cleared, so the while condition
                        // ends the loop promptly.
                        if (IsGlobalDealAutoTransferChatTask)
                        {
                            try
                            {
                                #region 休息一定的时间
                                // A non-positive slice length is reset to 1000 ms, so the sleeps
                                // below cannot run with zero or a negative length.
                                if (timeoutForNextRoundReceivePrivMsg_ms <= 0)
                                {
                                    timeoutForNextRoundReceivePrivMsg_ms = 1000;
                                }

                                int sleepRoundCount = 1;
                                // A skipped round waits 10 slices (about 10 s) when the function
                                // flag is on, and 30 slices (about 30 s) when it is off; a normal
                                // round waits one slice.
                                if (isSkipForCannotUse)
                                {
                                    sleepRoundCount = IsOpenAutoTransferChatTaskFunction ? 10 : 30;
                                }

                                for (int j = 0; j < sleepRoundCount; ++j)
                                {
                                    // The global flag is checked before every slice, so clearing
                                    // it ends a long back-off within one slice.
                                    if (!IsGlobalDealAutoTransferChatTask)
                                    {
                                        break;
                                    }

                                    Thread.Sleep(timeoutForNextRoundReceivePrivMsg_ms);

                                    // During a back-off the usability check runs after each slice
                                    // except the last, and a positive result ends the wait early.
                                    // For example, if settings finish loading after 3 s, the next
                                    // round starts after about 3 s instead of 10 s.
                                    if (isSkipForCannotUse && sleepRoundCount > 1 && j < sleepRoundCount - 1)
                                    {
                                        if (CheckCurrentClientIsCanUseAutoTransferChat())
                                        {
                                            break;
                                        }
                                    }
                                }
                                #endregion
                            }
                            catch { }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MyDeBug.debug(string.Format("弹出消息逻辑外层循环报错，错误信息：{0}", ex.ToString()));
            }
            finally
            {
                try
                {
                    lock (thisLockObj)
                    {
                        // The running flag is cleared in this finally block so that a later
                        // InitAutoTransferChatTask call can start the loop again after it exits.
                        IsAutoTransferChatTaskRunning = false;
                    }
                }
                catch { }
            }
        }


        /// <summary>
        /// 处理单一访客的自动转接逻辑
        /// </summary>
        /// <param name="a">访客SID</param>
        void DealVisitorAutoTransferChat(object a)
        {
            // Declared outside the try block so that the catch block can log them.
            string visitSessionId = string.Empty, strVisitor = string.Empty;

            try
            {
                try
                {
                    // A null or empty SID returns at once; the finally block still releases the
                    // event.
                    if (null == a)
                    {
                        return;
                    }

                    strVisitor = CheckData.Check_String(a);
                    if (string.IsNullOrEmpty(strVisitor))
                    {
                        return;
                    }

                    // The row is read again from the live cache so the checks below see state
                    // updated since the filtered copy was made, such as a reply or a transfer done
                    // elsewhere.
                    DataRow drVisitor = VisitorInfoCacheManage.GetVisitorCacheDataBySid(strVisitor);
                    if (null == drVisitor)
                    {
                        return;
                    }

                    visitSessionId = CheckData.Check_String(drVisitor[LrVisitorInfo_Key.VisitSessionId]);
                    int visitSourceType = CheckData.Check_Int(drVisitor[LrVisitorInfo_Key.VisitSourceType]);
                    string strCustomerType = CheckData.Check_String(drVisitor[LrVisitorInfo_Key.Kefu_KefuType]);
                    // Four timestamps are read so that both pairs of visitor-send and agent-reply
                    // times can be compared; the visitor counts as waiting only when each send
                    // time is at or after its reply time.
                    DateTime dtLastMsgSendTime = CheckData.Check_DateTime(drVisitor[LrVisitorInfo_Key.LastMsgSendTime]);
                    DateTime dtLastMsgSendTime_Msg = CheckData.Check_DateTime(drVisitor[LrVisitorInfo_Key.LastMsgSendTime_Msg]);
                    DateTime dtLastMsgReplyTime = CheckData.Check_DateTime(drVisitor[LrVisitorInfo_Key.LastMsgReplyTime]);
                    DateTime dtLastMsgReplyTime_Msg = CheckData.Check_DateTime(drVisitor[LrVisitorInfo_Key.LastMsgReplyTime_Msg]);
                    int visitorMsgCount = CheckData.Check_Int(drVisitor[LrVisitorInfo_Key.VisitorMsgCount]);
                    DateTime dtLastMsgSendTime_AutoTransfer = CheckData.Check_DateTime(drVisitor[LrVisitorInfo_Key.LastMsgSendTime_AutoTransfer]);

                    #region 判断当前访客符合转接逻辑
                    bool isMatchAutoTransfer = false;
                    // Only source types 5 and 8 served by the logged-in user are handled here. The
                    // timing start must be a real time that is neither MinValue nor MaxValue and
                    // no more than one day ahead.
                    if ((visitSourceType == 5 || visitSourceType == 8)
                        && !string.IsNullOrEmpty(strCustomerType)
                        && strCustomerType == Properties.Settings.Default.loginname
                        && dtLastMsgSendTime >= dtLastMsgReplyTime
                        && dtLastMsgSendTime_Msg >= dtLastMsgReplyTime_Msg
                        && dtLastMsgSendTime_AutoTransfer != DateTime.MinValue
                        && dtLastMsgSendTime_AutoTransfer != DateTime.MaxValue
                        && dtLastMsgSendTime_AutoTransfer <= DateTime.Now.AddDays(1))
                    {
                        // The visitor is due once its timing start plus the wait time has passed.
                        // For example, a start of 10:00:00 with 90 s becomes due at 10:01:30. The
                        // earlier MaxValue test keeps AddSeconds from overflowing.
                        isMatchAutoTransfer = dtLastMsgSendTime_AutoTransfer.AddSeconds(AutoTransfer_ChatNoReplyAutoTransferedTime) <= DateTime.Now;
                    }

                    if (!isMatchAutoTransfer)
                    {
                        WriteDetailDebugLog("弹出消息检测发现当前访客不符合转接的判定条件,访客SessionId【{0}】，访客SID【{1}】，访客来源类型【{2}】，接待客服【{3}】，访客最近发送消息时间【LastMsgSendTime:{4}】，访客最近发送消息时间_Msg【LastMsgSendTime_Msg:{5}】，客服最近回复时间【LastMsgReplyTime:{6}】，客服最近回复时间_Msg【LastMsgReplyTime_Msg:{7}】，访客消息数【VisitorMsgCount:{8}】，自动转接计时起点【LastMsgSendTime_AutoTransfer:{9}】",
                            visitSessionId,
                            strVisitor,
                            visitSourceType,
                            strCustomerType,
                            dtLastMsgSendTime,
                            dtLastMsgSendTime_Msg,
                            dtLastMsgReplyTime,
                            dtLastMsgReplyTime_Msg,
                            visitorMsgCount,
                            dtLastMsgSendTime_AutoTransfer);
                        return;
                    }
                    #endregion

                    // The VisitorType_整体 type also needs at least one agent message, one visitor
                    // message and a positive ClientID.
                    if (AutoTransfer_ChatNoReplyAutoTransferedType == HardCodeManager.VisitorEnum.VisitorType_整体.ToString())
                    {
                        int kefuMsgCount = CheckData.Check_Int(drVisitor[LrVisitorInfo_Key.KefuMsgCount]);
                        long clientId = CheckData.Check_Long(drVisitor[LrVisitorInfo_Key.ClientID]);
                        if (!(kefuMsgCount > 0 && visitorMsgCount > 0 && clientId > 0))
                        {
                            WriteDetailDebugLog("当前访客不符合整体类型的自动转接条件，访客SessionId【{0}】，访客SID【{1}】，客服消息数【{2}】，访客消息数【{3}】，ClientID【{4}】", visitSessionId, strVisitor, kefuMsgCount, visitorMsgCount, clientId);
                            return;
                        }
                    }

                    // The client is checked again for each visitor, because the settings or the
                    // global flag may have changed since the round began.
                    bool isCanUseAutoTransfer = CheckCurrentClientIsCanUseAutoTransferChat();
                    if (!isCanUseAutoTransfer)
                    {
                        WriteDetailDebugLog("当前客户端不可使用自动转接逻辑，访客SessionId【{0}】，访客SID【{1}】，检查结果【{2}】", visitSessionId, strVisitor, isCanUseAutoTransfer);
                        return;
                    }

                    int visitFromType = CheckData.Check_Int(drVisitor[LrVisitorInfo_Key.VisitFromType]);
                    int visitFromSubType = CheckData.Check_Int(drVisitor[LrVisitorInfo_Key.VisitFromSubType]);
                    try
                    {
                        bool isAllowKfAutoMsgCheck = true;
                        // Three combinations of source and sub-source type can each veto the
                        // transfer through their own manager checks. Any exception in this block
                        // is swallowed, and processing then goes on.
                        if (visitFromType == 2 && visitFromSubType == 2)
                        {
                            if (XstManager.IsXSTVisitor_ZNZX(drVisitor))
                            {
                                isAllowKfAutoMsgCheck = XstManager.IsAllowKFAutoMsgCheck(drVisitor);
                                if (!isAllowKfAutoMsgCheck)
                                {
                                    WriteDetailDebugLog("当前XST访客不允许客服自动消息检测，访客SessionId【{0}】，访客SID【{1}】，检查结果【{2}】", visitSessionId, strVisitor, isAllowKfAutoMsgCheck);
                                    return;
                                }
                            }
                        }
                        else if (visitFromType == 13 && visitFromSubType == 2)
                        {
                            if (UCTGManager.IsUCTGVisitorZNZX(drVisitor))
                            {
                                isAllowKfAutoMsgCheck = UCTGManager.IsAllowKFAutoMsgCheck(drVisitor);
                                if (!isAllowKfAutoMsgCheck)
                                {
                                    WriteDetailDebugLog("当前UCTG访客不允许客服自动消息检测，访客SessionId【{0}】，访客SID【{1}】，检查结果【{2}】", visitSessionId, strVisitor, isAllowKfAutoMsgCheck);
                                    return;
                                }
                            }
                        }
                        else if (visitFromType == 15 && visitFromSubType == 2)
                        {
                            if (TG360Manager.Is360TGVisitor_360ChatNew(drVisitor))
                            {
                                isAllowKfAutoMsgCheck = TG360Manager.IsAllowKFAutoMsgCheck(drVisitor);
                                if (!isAllowKfAutoMsgCheck)
                                {
                                    WriteDetailDebugLog("当前360TG访客不允许客服自动消息检测，访客SessionId【{0}】，访客SID【{1}】，检查结果【{2}】", visitSessionId, strVisitor, isAllowKfAutoMsgCheck);
                                    return;
                                }
                            }
                        }
                    }
                    catch { }

                    // The serving agent value is passed to AppHelper.IsRowSetEmpty, and a false
                    // result stops this visitor.
                    bool isCustomerTypeChecked = global::BrowserLaunch.AppHelper.IsRowSetEmpty(strCustomerType);
                    if (!isCustomerTypeChecked)
                    {
                        WriteDetailDebugLog("当前访客的接待客服检查未通过，访客SessionId【{0}】，访客SID【{1}】，检查结果【{2}】", visitSessionId, strVisitor, isCustomerTypeChecked);
                        return;
                    }

                    bool isNeedExecAutoTransfer_noLeaveMsg = false;

                    #region 判断当前访客最近一次的消息发送时间是否达到了执行阀值
                    // For a visitor with messages, the stored last message is parsed as JSON. Only
                    // a visitor, leave-message or leave-telephone source can trigger a transfer,
                    // so a last message written by the agent does not.
                    if (visitorMsgCount > 0)
                    {
                        string strVisitMessage = CheckData.Check_String(drVisitor[LrVisitorInfo_Key.Message]);
                        if (!string.IsNullOrEmpty(strVisitMessage))
                        {
                            ModChatMsgItem objVisitChat = Newtonsoft.Json.JsonConvert.DeserializeObject<ModChatMsgItem>(strVisitMessage);
                            if (null != objVisitChat)
                            {
                                if ((dtLastMsgSendTime >= dtLastMsgReplyTime && dtLastMsgSendTime_Msg >= dtLastMsgReplyTime_Msg) && (objVisitChat.MsgSource == CommonEnum.EnumMsgSource.Visitor || objVisitChat.MsgSource == CommonEnum.EnumMsgSource.LeaveMsg || objVisitChat.MsgSource == CommonEnum.EnumMsgSource.LeaveTelephone))
                                {
                                    // When the message-specific send time was never set, it falls
                                    // back to the general send time, so the threshold is still
                                    // measured from something.
                                    if (DateTime.MinValue == dtLastMsgSendTime_Msg)
                                    {
                                        dtLastMsgSendTime_Msg = dtLastMsgSendTime;
                                    }

                                    // Either the last message time or the timing start, once past
                                    // the wait time, makes the visitor due.
                                    if (dtLastMsgSendTime_Msg.AddSeconds(AutoTransfer_ChatNoReplyAutoTransferedTime) <= DateTime.Now || dtLastMsgSendTime_AutoTransfer.AddSeconds(AutoTransfer_ChatNoReplyAutoTransferedTime) <= DateTime.Now)
                                    {
                                        isNeedExecAutoTransfer_noLeaveMsg = true;
                                    }
                                }
                            }
                        }
                    }
                    else if (AutoTransfer_ChatNoReplyAutoTransferedType != HardCodeManager.VisitorEnum.VisitorType_整体.ToString())
                    {
                        if (dtLastMsgSendTime >= dtLastMsgReplyTime && dtLastMsgSendTime_Msg >= dtLastMsgReplyTime_Msg)
                        {
                            if (DateTime.MinValue == dtLastMsgSendTime_Msg)
                            {
                                dtLastMsgSendTime_Msg = dtLastMsgSendTime;
                            }

                            if (dtLastMsgSendTime_Msg.AddSeconds(AutoTransfer_ChatNoReplyAutoTransferedTime) <= DateTime.Now)
                            {
                                isNeedExecAutoTransfer_noLeaveMsg = true;
                            }
                        }
                    }
                    #endregion

                    if (!isNeedExecAutoTransfer_noLeaveMsg)
                    {
                        WriteDetailDebugLog("当前访客不符合执行访客无消息长时间等待的条件，sessionid={0}，sid={1}，result={2}", visitSessionId, strVisitor, isNeedExecAutoTransfer_noLeaveMsg);
                        return;
                    }

                    #region 判断最大触发次数
                    int visitForwardCount = CheckData.Check_Int(drVisitor[LrVisitorInfo_Key.Visit_ForwardCount]);
                    // A limit of 0 or less means no limit. With a limit of 3, a visitor forwarded
                    // 2 times goes on, while one forwarded 3 times is stopped.
                    if (!(AutoTransfer_ChatNoReplyAutoTransferedCount <= 0 || visitForwardCount < AutoTransfer_ChatNoReplyAutoTransferedCount))
                    {
                        // Stamping MaxValue makes the MaxValue test above reject this visitor from
                        // now on, so it is not re-evaluated every round.
                        VisitorInfoCacheManage.UpdateDataByOnePropertyByRow(drVisitor, LrVisitorInfo_Key.LastMsgSendTime_AutoTransfer, DateTime.MaxValue);
                        WriteDetailDebugLog("当前访客可执行访客首次进入自动转接逻辑，但当前访客的自动转接次数已达上限，sessionid={0}，sid={1}，ForwardCount={2}，MaxForwardCount={3}", visitSessionId, strVisitor, visitForwardCount, AutoTransfer_ChatNoReplyAutoTransferedCount);
                        return;
                    }
                    #endregion

                    // The server request decides everything that follows; a failure leaves the row
                    // unchanged, so the visitor is tried again in a later round.
                    bool isExecSpeedChatData = SendMsgToSwtServer.TransferChatSameSite_AutoTransfer(visitSessionId, strVisitor, strCustomerType);
                    if (isExecSpeedChatData)
                    {
                        try
                        {
                            // After a successful transfer, the row's agent is cleared, its source
                            // type is set to 10 and its timing start is set to MaxValue. The row
                            // then fails the agent, source and time tests and is not transferred
                            // twice.
                            Dictionary<string, object> dict = new Dictionary<string, object>();
                            dict.Add(LrVisitorInfo_Key.Kefu_KefuType, string.Empty);
                            dict.Add(LrVisitorInfo_Key.VisitSourceType, 10);
                            dict.Add(LrVisitorInfo_Key.LastMsgSendTime_AutoTransfer, DateTime.MaxValue);
                            VisitorInfoCacheManage.UpdateDataByPropertyByRow(drVisitor, dict);
                            // Opens the visitor's chat node on the main form; any exception from
                            // the row update or the UI call is swallowed, and the success is still
                            // logged.
                            ShowChatNode(drVisitor);
                        }
                        catch
                        {
                        }

                        WriteDetailDebugLog("当前访客自动转接请求发送成功，sessionid={0}，sid={1}", visitSessionId, strVisitor);
                    }
                    else
                    {
                        WriteDetailDebugLog("当前访客首次进入自动转接逻辑，发送转接请求失败！sessionid={0}，sid={1}", visitSessionId, strVisitor);
                        return;
                    }

                    // The notice is sent only after a successful transfer, and its result is only
                    // logged.
                    bool isSendNotice = SendAutoTransferChatNotice(visitSessionId, strVisitor, strCustomerType, drVisitor);
                    WriteDetailDebugLog("当前访客自动转接通知发送结果，sessionid={0}，sid={1}，kefu={2}，result={3}", visitSessionId, strVisitor, strCustomerType, isSendNotice);
                }
                catch (Exception ex)
                {
                    MyDeBug.debug(string.Format("进行聊天节点相关处理逻辑报错，错误信息：{0}，访客SID【{1}】,访客信息【{2}】", ex.ToString(), visitSessionId, strVisitor));
                }
            }
            finally
            {
                try
                {
                    // Exactly one release is made per call on every path, including the early
                    // returns. This keeps the count in step with the number the loop waits for; a
                    // null field, cleared after the wait, is skipped.
                    if (null != mutipleThreadResetEvent)
                    {
                        try
                        {
                            mutipleThreadResetEvent.ReleaseOne();
                        }
                        catch { }
                    }
                }
                catch { }
            }
        }

        /// <summary>
        /// 向服务端发送自动转接通知消息
        /// </summary>
        /// <param name="visitSessionId">访客SessionId</param>
        /// <param name="visitorSid">访客SID</param>
        /// <param name="kefuAccount">客服账号</param>
        /// <param name="drVisitor">指定访客</param>
        /// <returns>是否发送成功</returns>
        private bool SendAutoTransferChatNotice(string visitSessionId, string visitorSid, string kefuAccount, DataRow drVisitor)
        {
            // Returns false for an empty SID or a failed send; exceptions are logged and also give
            // false.
            bool retValue = false;

            try
            {
                if (string.IsNullOrEmpty(visitorSid))
                {
                    return retValue;
                }

                // An empty agent account falls back to the logged-in user name, so the notice
                // always names some account.
                if (string.IsNullOrEmpty(kefuAccount))
                {
                    kefuAccount = Properties.Settings.Default.loginname;
                }

                string strMsg = string.Empty;
                // The payload has the form account=<url-encoded name>. For example, the account "a
                // b" becomes "account=a+b".
                strMsg = string.Format("{0}={1}", "account", System.Web.HttpUtility.UrlEncode(kefuAccount));
                if (!string.IsNullOrEmpty(strMsg))
                {
                    // Sent as a single message through SendNegative8KindMsgToSwt, carrying both
                    // the session id and the SID.
                    retValue = SendMsgToSwtServer.SendNegative8KindMsgToSwt(visitSessionId, visitorSid, strMsg);
                }

                WriteDetailDebugLog("发送自动转接通知消息，sessionid={0}，sid={1}，kefu={2}，result={3}", visitSessionId, visitorSid, kefuAccount, retValue);
            }
            catch (Exception ex)
            {
                MyDeBug.debug(string.Format("发送自动转接通知消息报错，错误信息：{0}，sessionid={1}，sid={2}，kefu={3}", ex.ToString(), visitSessionId, visitorSid, kefuAccount));
            }

            return retValue;
        }

        /// <summary>
        /// 在主窗体中打开指定访客的对话节点
        /// </summary>
        /// <param name="drVisitor">指定访客</param>
        private void ShowChatNode(DataRow drVisitor)
        {
            // Returns silently for a null row or when no main form is set; exceptions from the
            // form call are swallowed.
            try
            {
                if (null == drVisitor)
                {
                    return;
                }
                if (null == ParentMainFrmInfo)
                {
                    return;
                }

                // Worker threads call this method, so the call is passed to the form's UI thread
                // with Invoke. There the same method runs again and takes the else branch; Invoke
                // blocks the worker until the UI call ends.
                if (ParentMainFrmInfo.InvokeRequired)
                {
                    ParentMainFrmInfo.Invoke(new VisitorRowHandler(ShowChatNode), new object[] { drVisitor });
                }
                else
                {
                    // The two false flags and the empty string are passed through to DoChatNode
                    // unchanged.
                    ParentMainFrmInfo.DoChatNode(drVisitor, false, false, string.Empty);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// 输出详细的调试日志
        /// </summary>
        private void WriteDetailDebugLog(string format, params object[] args)
        {
            try
            {
                // The constructor and the field initializer both set this switch to false, so
                // these detail messages are written only if the field is changed to true. Errors
                // while formatting are swallowed.
                if (IsWriteDetailDebugLog)
                {
                    MyDeBug.debug(string.Format(format, args));
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Signature matches ShowChatNode so it can be wrapped and marshalled through
        /// Control.Invoke.
        /// </summary>
        private delegate void VisitorRowHandler(DataRow drVisitor);

    }
}
