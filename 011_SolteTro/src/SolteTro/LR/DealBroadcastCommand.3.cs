/*
 * Splits a batch of key/value broadcast data between local handling and the broadcast server,
 * builds the JSON payload for that server, and runs three delayed data-comparison checks.
 * DealBroadcastMessageData casts its object state to a dictionary and asks SplitBroadcastParams to
 * divide it by CheckBroadcastCommand. It then hands each non-empty half to its own sender, both
 * with the action "Data". BuildBroadcastPayload turns an action and a dictionary into a JObject of
 * URL-encoded key/value pairs plus account, time and version fields, or returns null when there is
 * nothing to send. Each Run…Check method uses a lock-guarded static flag so that only one call per
 * check proceeds, waits a random 1 to 59 seconds, then snapshots a shared collection before and
 * after a refresh call. Exceptions are caught and reported through MyDeBug.debug, most of them
 * only when the matching log switch is on.
 */
using SolteTro.LR.Properties;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace SolteTro.LR
{
    public partial class DealBroadcastCommand
    {
        /// <summary>
        /// 【真正的統一檢查數據發送給廣播服務器處理指令】檢查數據
        /// </summary>
        private static void DealBroadcastMessageData(object state)
        {
            // Declared outside the try so the catch block can still serialize whatever dictionary
            // was received into its log message.
            Dictionary<string, string> htCheckData = null;

            try
            {
                // A null state returns silently, without the "no parameters" log that an empty or
                // wrongly typed state gets below.
                if (state == null)
                { return; }
                // The `as` cast yields null for any state that is not a Dictionary<string,
                // string>, so a state of the wrong type is treated like an empty one and logged as
                // having no parameters.
                htCheckData = state as Dictionary<string, string>;
                if (htCheckData == null || htCheckData.Count == 0)
                {
                    if (IsOpenDealBroadcastCommandMsgLog_Error)
                    {
                        MyDeBug.debug(string.Format("傳輸數據：{0}", "【無參數不發送】"));
                    }
                    return;
                }

                bool isSucessed = false;
                   
                Dictionary<string, string> htLocalData = null;  //htLocalData為null 或 空，則全部數據以廣播服務器處理
                Dictionary<string, string> htSendServerData = null; //htSendServerData為null 或 空，則不傳輸數據給廣播服務器

                //為true的數據以廣播指令處理，為false的數據隨表執行
                isSucessed = DealBroadcastCommand.SplitBroadcastParams(htCheckData, ref htLocalData,
                    ref htSendServerData);
                // Nothing is sent when the split reports failure or both halves are empty. Failure
                // covers the broadcast switch being off, empty input or an outer exception; both
                // halves are empty when, for example, every key was empty after Check_String.
                if (!isSucessed || ((htLocalData == null || htLocalData.Count == 0) && (htSendServerData == null || htSendServerData.Count == 0)))
                {
                    if (IsOpenDealBroadcastCommandMsgLog_Error)
                    {
                        MyDeBug.debug(string.Format("傳輸數據：{0}", "【無要傳輸的數據】"));
                    }
                    return;
                }

                // Local entries are handled before server entries. Each call receives only its own
                // half, so a key is never handed to both paths.
                if (htLocalData != null && htLocalData.Count > 0)
                {
                    DealBroadcastCommand.DealSendBroadcastCommandMsg_OnlyDealLocalData("Data", htLocalData);
                }

                if (htSendServerData != null && htSendServerData.Count > 0)
                {
                    // Only keys that CheckBroadcastCommand accepted reach the server sender; it
                    // gets the same action name "Data" as the local path.
                    DealBroadcastCommand.DealSendBroadcastCommandMsg("Data", htSendServerData);
                }
            }
            catch (Exception ex)
            {
                if (IsOpenDealBroadcastCommandMsgLog_Exception)
                {
                    string stateString = string.Empty;
                    try
                    {
                        // Serialization runs in its own try so that a failure while building the
                        // log text cannot escape the catch block; stateString then stays empty and
                        // only the exception is logged.
                        stateString = (state == null) ? string.Empty : ((htCheckData == null || htCheckData.Count == 0) ? "【廣播數據為空】" : JsonConvert.SerializeObject(htCheckData));
                    }
                    catch
                    { }
                    //監聽接收得到指令數據 發生錯誤，無法處理所有數據<br/>
                    //接收得到指令數據：{0}<br/>
                    //錯誤信息：{1}
                    MyDeBug.debug(string.Format("監聽接收得到指令數據 發生錯誤，無法處理所有數據\r\n接收得到指令數據：{0}\r\n錯誤信息：{1}",
                        stateString,
                        ex.ToString()));
                }
            }
        }

        /// <summary>
        /// 【真正的統一檢查數據發送給廣播服務器處理指令】組裝要發送的數據
        /// </summary>
        private static JObject BuildBroadcastPayload
            (object action, Dictionary<string, string> htData)
        {
            // Stays null on every early return, so a null result tells the caller there is nothing
            // to send.
            JObject jObject = null; //数据

            JArray jArrayParams = null;
            string Key;
            string Value;
            JObject jparam;
            Exception ex;

            JObject head = null;   //帳號信息

            try
            {
                // With the broadcast feature switch off, null is returned and nothing is logged.
                if (!DealBroadcastCommand.IsOpenBroadcastCommandFunc)
                { return jObject; }
                // The (string) casts throw InvalidCastException for a non-string action; the outer
                // catch logs it and null is returned. For example, " Data " is trimmed to "Data",
                // while "   " trims to "" and is rejected by the next check.
                if (!string.IsNullOrEmpty((string)action))
                { action = ((string)action).Trim(); }
                if (string.IsNullOrEmpty((string)action))
                {
                    if (DealBroadcastCommand.IsOpenDealBroadcastCommandMsgLog_Error)
                    {
                        MyDeBug.debug(string.Format("執行數據指令：{0} {1}",
                            action,
                            "處理指令逻辑 【無要處理指令】"));
                    }
                    return jObject;
                }
                // A null or empty dictionary is rejected before any JSON is created.
                if (htData == null || htData.Count == 0)
                {
                    if (DealBroadcastCommand.IsOpenDealBroadcastCommandMsgLog_Error)
                    {
                        MyDeBug.debug(string.Format("執行數據指令：{0} {1}",
                            action,
                            "【無參數不發送】"));
                    }
                    return jObject;
                }
                jArrayParams = new JArray();
                foreach (KeyValuePair<string, string> kvp in htData)
                {
                    Key = CheckData.Check_String(kvp.Key);
                    Value = CheckData.Check_String(kvp.Value);
                    // A failure on one entry is logged and only that entry is dropped; the loop
                    // goes on with the remaining pairs.
                    try
                    {
                        // Entries whose key is empty after Check_String are left out of the
                        // payload; the value alone is never sent.
                        if (string.IsNullOrEmpty(Key))
                        { continue; }
                        jparam = new JObject();
                        // Key and Value are URL-encoded with HttpUtility.UrlEncode, so "a b&c" is
                        // sent as "a+b%26c".
                        jparam.Add("Key", System.Web.HttpUtility.UrlEncode(Key));
                        jparam.Add("Value", System.Web.HttpUtility.UrlEncode(Value));
                        jArrayParams.Add(jparam);
                    }
                    catch(Exception _ex)
                    {
                        ex = _ex;
                        if (DealBroadcastCommand.IsOpenDealBroadcastCommandMsgLog_Exception)
                        {
                            //執行指令【{0}】內容數據發生錯誤 【Key={1}】【Value={2}】
                            MyDeBug.debug(string.Format("執行指令【{0}】內容數據發生錯誤 【Key={1}】【Value={2}】",
                                ex.Message,
                                Key,
                                Value));
                        }
                    }
                }
                // Reached when every key was empty or every entry threw, which leaves the array
                // empty; null is returned instead of a payload with no data.
                if (jArrayParams == null || jArrayParams.Count == 0)
                {
                    if (DealBroadcastCommand.IsOpenDealBroadcastCommandMsgLog_Error)
                    {
                        MyDeBug.debug(string.Format("執行數據指令：{0} {1}",
                            action,
                            "行數據轉為JSON對象為空 【無要處理指令】"));
                    }
                    return jObject;
                }

                // head is always added as an empty JSON object.
                head = new JObject();
                jObject = new JObject();
                // The finished shape is {"action":..., "data":[{"Key":...,"Value":...}],
                // "AccountNumber":..., "nowTime":..., "SoftwareVersion":..., "head":{}}, with the
                // action already trimmed.
                jObject.Add("action", (string)action);
                jObject.Add("data", jArrayParams);
                // The login name from application settings is URL-encoded like the data keys and
                // values.
                jObject.Add("AccountNumber", System.Web.HttpUtility.UrlEncode(SolteTro.LR.Properties.Settings.Default.loginname));
                // nowTime is the local DateTime.Now tick count (100-nanosecond units) written as a
                // decimal string, not a formatted date.
                jObject.Add("nowTime", DateTime.Now.Ticks.ToString());
                // Application.ProductVersion is lowercased before sending.
                jObject.Add("SoftwareVersion", Application.ProductVersion.ToLower());
                jObject.Add("head", head);
            }
            catch(Exception _ex)
            {
                ex = _ex;
                if (DealBroadcastCommand.IsOpenDealBroadcastCommandMsgLog_Exception)
                {
                    string HtHeold = string.Empty;
                    try
                    {
                        HtHeold = (htData == null || htData.Count == 0)
                            ? "【廣播數據為空】"
                            : JsonConvert.SerializeObject(htData);
                    }
                    catch
                    { }
                    // If the exception came during assembly, jObject holds the fields added so
                    // far, and they are serialized into the log next to the input data.
                    MyDeBug.debug(string.Format("發生錯誤\r\n指令action={0}\r\n廣播數據htHeold:{1}\r\nJsonConvert:{2}\r\nSend:{3}",

                        action,
                        HtHeold,
                        (jObject == null) ? string.Empty : JsonConvert.SerializeObject(jObject),
                        ex.Message));
                }
            }
            // If an exception is thrown after jObject has been created, the partly filled object
            // is returned here rather than null.
            return jObject;
        }

        /// <summary>
        ///  【真正的統一檢查數據發送給廣播服務器處理指令】解析數據放到【htLocalData 隨表執行】或者【htSendServerData 以廣播指令處理】
        /// </summary>
        /// <param name="htData"></param>
        /// <param name="htLocalData">隨表執行</param>
        /// <param name="htSendServerData">以廣播指令處理，為null 或 空，則不傳輸數據給廣播服務器</param>
        /// <returns></returns>
        private static bool SplitBroadcastParams
            (Dictionary<string, string> htData,
            ref Dictionary<string, string> htLocalData,
            ref Dictionary<string, string> htSendServerData)
        {
            // Becomes true only when the loop completes. A failure on one entry is logged but does
            // not make the result false; only the feature switch, empty input or an outer
            // exception do.
            bool result = false;
            // Both ref dictionaries are reset to null first, discarding whatever the caller passed
            // in. Each is created only when its first entry arrives, so an unused half stays null
            // rather than empty.
            htLocalData = null;
            htSendServerData = null;

            bool isFlag = false;
            string Key;
            string Value;
            Exception ex;

            try
            {
                if (!DealBroadcastCommand.IsOpenBroadcastCommandFunc)
                { return result; }
                // An empty or null input returns false with both halves null, which
                // DealBroadcastMessageData treats as nothing to send.
                if (htData == null || htData.Count == 0)
                { return result; }

                foreach (KeyValuePair<string, string> kvp in htData)
                {
                    Key = CheckData.Check_String(kvp.Key);
                    Value = CheckData.Check_String(kvp.Value);
                    try
                    {
                        // Entries with an empty key after Check_String go to neither half.
                        if (string.IsNullOrEmpty(Key))
                        { continue; }

                        isFlag = false;
                        // CheckBroadcastCommand with SendBroadcastCommandCheck picks the
                        // destination: true sends the pair to the server half, false keeps it in
                        // the local half.
                        isFlag = DealBroadcastCommand.CheckBroadcastCommand(Key, UseCheckParamKindEnum.SendBroadcastCommandCheck);
                        if (isFlag)
                        {
                            if (htSendServerData == null)
                            { htSendServerData = new Dictionary<string, string>(); }
                            // If two entries map to the same Key after Check_String, the one
                            // enumerated later overwrites the earlier value instead of throwing on
                            // Add.
                            if (!htSendServerData.ContainsKey(Key))
                            { htSendServerData.Add(Key, Value); }
                            else
                            { htSendServerData[Key] = Value; }
                        }
                        else
                        {
                            if (htLocalData == null)
                            { htLocalData = new Dictionary<string, string>(); }
                            // Local entries follow the same rule: they are created on first use
                            // and a later duplicate key overwrites the earlier value.
                            if (!htLocalData.ContainsKey(Key))
                            { htLocalData.Add(Key, Value); }
                            else
                            { htLocalData[Key] = Value; }
                        }
                    }
                    catch(Exception _ex)
                    {
                        // The failing entry is skipped and logged with its key and value; entries
                        // already split are kept.
                        ex = _ex;
                        if (DealBroadcastCommand.IsOpenDealBroadcastCommandMsgLog_Exception)
                        {
                            //解析參數數據發生錯誤<br/>
                            //錯誤信息：【{0}】<br/>
                            //Key=【{1}】<br/>
                            //Value=【{2}】
                            MyDeBug.debug(string.Format("解析參數數據發生錯誤\r\n錯誤信息：【{0}】\r\nKey=【{1}】\r\nValue=【{2}】",
                            ex.Message,
                            Key,
                            Value));
                        }
                    }
                }
                result = true;
            }
            catch (Exception _ex)
            {
                // An outer exception leaves result false, though any half filled before the
                // exception stays assigned to the caller's reference.
                ex = _ex;
                if (DealBroadcastCommand.IsOpenDealBroadcastCommandMsgLog_Exception)
                {
                    //解析參數數據發生錯誤<br/>
                    //錯誤信息：【{0}】
                    MyDeBug.debug(string.Format("解析參數數據發生錯誤\r\n錯誤信息：【{0}】",
                        ex.Message));
                }
            }
            return result;
        }

        /// <summary>
        /// 【資料比對 - 监测次数 - 廣播】線程
        /// </summary>
        private static void RunOwnerDomainCheck(object state)
        {
            try
            {
                #region RunOwnerDomainCheck
                // isFlag records whether this call took ownership of broadcastSwitchLoaded; only
                // the owner clears the flag afterwards and goes on to the refresh.
                bool isFlag = false;
                int ms = 0;
                try
                {
                    lock (DealBroadcastCommand.broadcastSwitchLock)
                    {
                        // A call that finds the flag already set returns here. The return passes
                        // through finally, where isFlag is false, so the owner's flag is left
                        // untouched.
                        if (DealBroadcastCommand.broadcastSwitchLoaded)
                        {
                            isFlag = false;
                            return;
                        }
                        else
                        {
                            DealBroadcastCommand.broadcastSwitchLoaded = true;
                            isFlag = true;
                        }
                    }
                    // Random.Next(1, 60) excludes 60, so the owner sleeps 1 to 59 whole seconds.
                    // Calls arriving during that wait return early instead of queuing.
                    ms = new Random().Next(1, 60);
                    if (ms <= 0)
                    {
                        ms = 1;
                    }
                    // Thread.Sleep blocks the calling thread for the whole delay.
                    Thread.Sleep(ms * 1000);
                }
                catch (System.Exception us) { }
                finally
                {
                    // The flag is cleared right after the delay and before the refresh below, so
                    // another call can begin its own delay while this one is still refreshing.
                    try
                    {
                        if (isFlag)
                        {
                            lock (DealBroadcastCommand.broadcastSwitchLock)
                            {
                                DealBroadcastCommand.broadcastSwitchLoaded = false;
                            }
                        }
                    }
                    catch (System.Exception us) { }
                }
                if (!isFlag)
                { return; }
                // Nothing is refreshed once the system is logged out, although the flag has
                // already been released.
                if (PublicData.IsLogOutSystem)
                { return; }
                #endregion

                string LocalData = string.Empty;
                string BroadcastData = string.Empty;
                // The first snapshot is taken before the refresh. A null or empty ownerdomains
                // gives count 0 and empty data text; three domains give 數量【3】 followed by their
                // JSON array.
                if (DealBroadcastCommand.IsOpenSettingCompareDataSwitch)
                {
                    int count = 0;
                    string UsernameArr = string.Empty;
                    try
                    {
                        if (PublicData.Instance.ownerdomains != null)
                        {
                            count = PublicData.Instance.ownerdomains.Length;
                            UsernameArr = JsonConvert.SerializeObject(PublicData.Instance.ownerdomains);
                        }
                        if (PublicData.Instance.ownerdomains == null || PublicData.Instance.ownerdomains.Length <= 0)
                        {
                            UsernameArr = "";
                        }
                    }
                    catch { }
                    LocalData = String.Format("Start-記憶體 - 數量【{0}】 - 數據【{1}】",
                            count, UsernameArr);
                }
                // ResetRefreshTime(true) is the refresh step placed between the two snapshots; it
                // runs whether or not comparison logging is on.
                PublicData.MsgsManager_Remoting.ResetRefreshTime(true);
                // The second snapshot is taken after the refresh, so any change it made to
                // ownerdomains shows up as a difference between the two texts.
                if (DealBroadcastCommand.IsOpenSettingCompareDataSwitch)
                {
                    int count = 0;
                    string UsernameArr = string.Empty;
                    try
                    {
                        if (PublicData.Instance.ownerdomains != null)
                        {
                            count = PublicData.Instance.ownerdomains.Length;
                            UsernameArr = JsonConvert.SerializeObject(PublicData.Instance.ownerdomains);
                        }
                        if (PublicData.Instance.ownerdomains == null || PublicData.Instance.ownerdomains.Length <= 0)
                        {
                            UsernameArr = "";
                        }
                    }
                    catch { }
                    BroadcastData = String.Format("Start-記憶體 - 數量【{0}】 - 數據【{1}】",
                            count, UsernameArr);
                }
                if (DealBroadcastCommand.IsOpenSettingCompareDataSwitch)
                {
                    // The combined text is built whenever the compare switch is on, but it is
                    // written out only when the compare log switch is also on.
                    string TextMsg = string.Format("監測記憶體【{0}】<br/>監測HTML【{1}】",
                        LocalData,
                        BroadcastData);
                    if (DealBroadcastCommand.IsOpenSettingCompareDataLog)
                    {
                        MyDeBug.debug(string.Format("RunOwnerDomainCheck 資料比對\r\n{0}", TextMsg));
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors here are logged unconditionally, without checking a log switch.
                MyDeBug.debug(string.Concat("RunOwnerDomainCheck 發生錯誤\r\n", ex.ToString()));
            }
        }

        /// <summary>
        /// 【資料比對 - 接收机器人消息数 - 本地】線程
        /// </summary>
        private static void RunInviteCountCheck(object state)
        {
            try
            {
                #region RunInviteCountCheck
                // Follows the same single-owner pattern, using the flag m8fIggaYiOw guarded by
                // dataChangedSwitchLock.
                bool isFlag = false;
                int ms = 0;
                try
                {
                    lock (DealBroadcastCommand.dataChangedSwitchLock)
                    {
                        if (DealBroadcastCommand.m8fIggaYiOw)
                        {
                            isFlag = false;
                            // A return inside the lock still runs finally, which leaves the flag
                            // alone because isFlag is false.
                            return;
                        }
                        else
                        {
                            DealBroadcastCommand.m8fIggaYiOw = true;
                            isFlag = true;
                        }
                    }
                    int min = 1;
                    int max = 60;
                    // With min 1 and an exclusive max of 60, the delay is 1 to 59 seconds.
                    Random ran = new Random();
                    //生成一定范围的随机数
                    ms = ran.Next(min, max);
                    if(ms <= 0)
                    {
                        ms = 1;
                    }
                    Thread.Sleep(ms * 1000);
                }
                catch (System.Exception us) { }
                finally
                {
                    try
                    {
                        if (isFlag)
                        {
                            lock (DealBroadcastCommand.dataChangedSwitchLock)
                            {
                                // The flag is released right after the delay, before
                                // inviteCountHandler runs.
                                DealBroadcastCommand.m8fIggaYiOw = false;
                            }
                        }
                    }
                    catch (System.Exception us) { }
                }
                if (!isFlag)
                { return; }
                if(PublicData.IsLogOutSystem)
                { return; }
                #endregion

                string local = string.Empty;
                string broadcast = string.Empty;

                // The before snapshot of PublicData.htInviteCount: a null or empty collection logs
                // count 0 and empty data text.
                if (DealBroadcastCommand.IsOpenSettingCompareDataSwitch)
                {
                    int count = 0;
                    string htInviteCount = string.Empty;
                    try
                    {
                        if (PublicData.htInviteCount != null)
                        {
                            count = PublicData.htInviteCount.Count;
                            htInviteCount = JsonConvert.SerializeObject(PublicData.htInviteCount);
                        }
                        if (PublicData.htInviteCount == null || PublicData.htInviteCount.Count <= 0)
                        {
                            htInviteCount = string.Empty;
                        }
                    }
                    catch { }
                    local = String.Format("Start-記憶體 - 數量【{0}】 - 數據【{1}】",
                            count, htInviteCount);
                }
                // inviteCountHandler is invoked with a null sender and null arguments only when it
                // has been assigned. Its effect on PublicData.htInviteCount is what the before and
                // after snapshots compare.
                if (DealBroadcastCommand.inviteCountHandler != null)
                {
                    DealBroadcastCommand.inviteCountHandler(null, null);
                }
                if (DealBroadcastCommand.IsOpenSettingCompareDataSwitch)
                {
                    int count = 0;
                    string htInviteCount = string.Empty;
                    try
                    {
                        if (PublicData.htInviteCount != null)
                        {
                            count = PublicData.htInviteCount.Count;
                            htInviteCount = JsonConvert.SerializeObject(PublicData.htInviteCount);
                        }
                        if (PublicData.htInviteCount == null || PublicData.htInviteCount.Count <= 0)
                        {
                            htInviteCount = string.Empty;
                        }
                    }
                    catch { }
                    // The after snapshot is labelled "End-HTML" to pair with the "Start-記憶體" text
                    // taken before the handler ran.
                    broadcast = String.Format("End-HTML - 數量【{0}】 - 數據【{1}】",
                            count, htInviteCount);
                }
                if (DealBroadcastCommand.IsOpenSettingCompareDataSwitch)
                {
                    string TextMsg = string.Format("監測記憶體【{0}】<br/>監測HTML【{1}】",
                        local,
                        broadcast);
                    if (DealBroadcastCommand.IsOpenSettingCompareDataLog)
                    {
                        // Written only when both the compare switch and the compare log switch are
                        // on.
                        MyDeBug.debug(string.Format("RunInviteCountCheck 資料比對\r\n{0}", TextMsg));
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are logged here regardless of the log switches.
                MyDeBug.debug(string.Concat("RunInviteCountCheck 發生錯誤\r\n", ex.ToString()));
            }
        }

        /// <summary>
        /// 【資料比對 - 人工机器人消息数 - 本地】線程
        /// </summary>
        private static void RunManualReceiveRobotChatCountCheck(object state)
        {
            try
            {
                #region RunManualReceiveRobotChatCountCheck
                // Follows the same single-owner pattern, using the flag isRunningRobotChatTask
                // guarded by MKAIgnlt0I3.
                bool isFlag = false;
                int ms = 0;
                try
                {
                    lock (DealBroadcastCommand.MKAIgnlt0I3)
                    {
                        if (DealBroadcastCommand.isRunningRobotChatTask)
                        {
                            isFlag = false;
                            return;
                        }
                        else
                        {
                            DealBroadcastCommand.isRunningRobotChatTask = true;
                            isFlag = true;
                        }
                    }
                    // The delay is 1 to 59 seconds, and calls that arrive during it are dropped.
                    ms = new Random().Next(1, 60);
                    if (ms <= 0)
                    {
                        ms = 1;
                    }
                    Thread.Sleep(ms * 1000);
                }
                catch (System.Exception us) { }
                finally
                {
                    try
                    {
                        if (isFlag)
                        {
                            lock (DealBroadcastCommand.MKAIgnlt0I3)
                            {
                                // The flag is cleared after the delay, before the refresh, so a
                                // new call can take ownership while this one is still refreshing.
                                DealBroadcastCommand.isRunningRobotChatTask = false;
                            }
                        }
                    }
                    catch (System.Exception us) { }
                }
                if (!isFlag)
                { return; }
                if (PublicData.IsLogOutSystem)
                { return; }
                #endregion

                string local = string.Empty;
                string broadcast = string.Empty;

                // The before snapshot of PublicData.htManualReceiveRobotChatCount: a null or empty
                // collection logs count 0 and empty data text.
                if (DealBroadcastCommand.IsOpenSettingCompareDataSwitch)
                {
                    int count = 0;
                    string htManualReceiveRobotChatCount = string.Empty;
                    try
                    {
                        if (PublicData.htManualReceiveRobotChatCount != null)
                        {
                            count = PublicData.htManualReceiveRobotChatCount.Count;
                            htManualReceiveRobotChatCount = JsonConvert.SerializeObject(PublicData.htManualReceiveRobotChatCount);
                        }
                        if (PublicData.htManualReceiveRobotChatCount == null || PublicData.htManualReceiveRobotChatCount.Count <= 0)
                        {
                            htManualReceiveRobotChatCount = string.Empty;
                        }
                    }
                    catch { }
                    local = String.Format("Start-記憶體 - 數量【{0}】 - 數據【{1}】",
                            count, htManualReceiveRobotChatCount);
                }
                // onRefreshCSManualReceiveRobotChatCountData is invoked with a null sender and
                // null arguments only when assigned; it is the step whose effect the two snapshots
                // compare.
                if (DealBroadcastCommand.onRefreshCSManualReceiveRobotChatCountData != null)
                {
                    DealBroadcastCommand.onRefreshCSManualReceiveRobotChatCountData(null, null);
                }
                if (DealBroadcastCommand.IsOpenSettingCompareDataSwitch)
                {
                    int count = 0;
                    string htManualReceiveRobotChatCount = string.Empty;
                    try
                    {
                        if (PublicData.htManualReceiveRobotChatCount != null)
                        {
                            count = PublicData.htManualReceiveRobotChatCount.Count;
                            htManualReceiveRobotChatCount = JsonConvert.SerializeObject(PublicData.htManualReceiveRobotChatCount);
                        }
                        if (PublicData.htManualReceiveRobotChatCount == null || PublicData.htManualReceiveRobotChatCount.Count <= 0)
                        {
                            htManualReceiveRobotChatCount = string.Empty;
                        }
                    }
                    catch { }
                    // The after snapshot uses the "End-HTML" label, so it can be matched with the
                    // before text in the log.
                    broadcast = String.Format("End-HTML - 數量【{0}】 - 數據【{1}】",
                            count, htManualReceiveRobotChatCount);
                }
                if (DealBroadcastCommand.IsOpenSettingCompareDataSwitch)
                {
                    string TextMsg = string.Format("監測記憶體【{0}】<br/>監測HTML【{1}】",
                        local,
                        broadcast);
                    if (DealBroadcastCommand.IsOpenSettingCompareDataLog)
                    {
                        // The comparison is logged only when both compare switches are on;
                        // otherwise the snapshots are built and then dropped.
                        MyDeBug.debug(string.Format("RunManualReceiveRobotChatCountCheck 資料比對\r\n{0}", TextMsg));
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are logged unconditionally, like those in the other two checks.
                MyDeBug.debug(string.Concat("RunManualReceiveRobotChatCountCheck 發生錯誤\r\n", ex.ToString()));
            }
        }
    }
}
