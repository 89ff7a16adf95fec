/*
 * Persists client host information after a randomized delay and handles incoming
 * configuration-broadcast payloads. The worker lets only one caller at a time into its delay,
 * using the shared compareSwitchLoaded flag under compareSwitchLock. After the delay it saves host
 * information, and can log the configuration item count before and after the save. Two extractor
 * methods turn a Dictionary or JObject payload into a dictionary that keeps only the keys
 * CheckBroadcastCommand accepts. The settings checker reads the stored values for those keys,
 * chosen by command kind, and hands both sides to the dictionary comparer to decide whether
 * anything changed. The dispatcher queues DealBroadcastMessageData on the thread pool with the
 * payload. Every public entry point first consults the static IsOpenBroadcastCommandFunc switch.
 */
using CSFrameWork.JsonSetting;
using RalraTixClient;
using SolteTro.LR.IPManager;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Web;

namespace SolteTro.LR
{
    /// <summary>
    /// 处理广播指令
    /// </summary>
    public partial class DealBroadcastCommand
    {
        #region 配置项变化比较功能

        /// <summary>
        /// 处理配置项加载时的相关变化功能
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void SendBroadcastCommandWorker(object state)
        {
            // Any exception from the host-info lookup, the site replacement or the save is caught
            // here and logged with only its message. Nothing is rethrown, which suits a method
            // whose signature fits WaitCallback and runs as a thread-pool or timer callback.
            try
            {
                //****************************************************************
                // 请勿删除相关的语句
                bool isLockThread = false;

                try
                {
                    #region 多线程连续执行时的延时处理功能

                    // Callers that arrive while another call holds the flag return at once and do
                    // nothing. Their return runs the finally block, but isLockThread is still
                    // false there, so they do not clear the owner's flag.
                    lock (compareSwitchLock)
                    {
                        if (compareSwitchLoaded)
                        {
                            return;
                        }

                        compareSwitchLoaded = true;
                    }

                    // Marked only after the flag is claimed inside the lock. An exception before
                    // this point therefore cannot make a non-owner reset the gate.
                    isLockThread = true;

                    // Random.Next excludes its upper bound, so the delay is 1 to 59 whole seconds.
                    // For example, a draw of 37 sleeps 37000 ms, which spreads out saves when
                    // several triggers fire close together.
                    int secondVal = new Random().Next(1, 60);

                    if (secondVal <= 0)
                    {
                        secondVal = 1;
                    }

                    // This blocks the calling thread. For the whole sleep the flag stays set, so
                    // every other call made meanwhile is absorbed into this one.
                    System.Threading.Thread.Sleep(secondVal * 1000); //休眠一段时间
                    #endregion 多线程连续执行时的延时处理功能
                }
                catch
                {
                }
                finally
                {
                    // The flag is cleared as soon as the delay ends or throws, not after the save.
                    // The gate therefore covers only the sleep, and a new call can begin its own
                    // delay while this one is still saving.
                    try
                    {
                        if (isLockThread)
                        {
                            lock (compareSwitchLock)
                            {
                                compareSwitchLoaded = false;
                            }
                        }
                    }
                    catch
                    {
                    }
                }

                // A caller that lost the gate ends here. If the sleep threw, the catch swallows
                // it, and the owner still continues to the save.
                if (!isLockThread)
                {
                    return;
                }

                // Checked after the delay, so a logout that happens during the sleep stops the
                // save.
                if (PublicData.IsLogOutSystem)
                {
                    return;
                }

                int sumCount = 0;

                string oldDataInfo = string.Empty;
                string newDataInfo = string.Empty;

                // The before count is taken only when the compare switch is on. It stays 0 when
                // SystemConfigDataForInitLoad is null or when counting throws, because that
                // exception is swallowed.
                if (IsOpenSettingCompareDataSwitch)
                {
                    sumCount = 0;

                    try
                    {
                        if (PublicData.SystemConfigDataForInitLoad != null)
                        {
                            sumCount = GetSystemDefaultConfigCount(PublicData.SystemConfigDataForInitLoad);
                        }
                    }
                    catch
                    {
                    }

                    oldDataInfo = string.Format("加载前,配置项个数:{0}", sumCount);
                }

                // ToLower makes the comparison case-insensitive, so "SiteX" also matches. That
                // site ID is then replaced with the FullSiteID of
                // SystemDefaultConfigData.NewestHostInfo before the host information is written.
                if (CustomSolteTro.GetClientFullHostInfo().FullSiteID.ToLower() == "sitex")
                {
                    CustomSolteTro.GetClientFullHostInfo().FullSiteID = SystemDefaultConfigData.NewestHostInfo.FullSiteID;
                }

                // Counting happens just before and just after this call, so the log can show
                // whether the number of configuration items changed around it.
                SystemInfoManageWS.SaveSysInfoToXmlFile(CustomSolteTro.GetClientFullHostInfo(), true);

                // This repeats the earlier counting with the same fallback to 0. For example, 120
                // items before and 125 after produce the arrow text "加载前,配置项个数:120 ->
                // 加载后,配置项个数:125".
                if (IsOpenSettingCompareDataSwitch)
                {
                    sumCount = 0;

                    try
                    {
                        if (PublicData.SystemConfigDataForInitLoad != null)
                        {
                            sumCount = GetSystemDefaultConfigCount(PublicData.SystemConfigDataForInitLoad);
                        }
                    }
                    catch
                    {
                    }

                    newDataInfo = string.Format("加载后,配置项个数:{0}", sumCount);
                }

                if (IsOpenSettingCompareDataSwitch)
                {
                    string cmdMsgInfo = string.Format("配置广播加载配置项参数前后情况 -[{0} -> {1}]", oldDataInfo, newDataInfo);
                    // The before/after message is written only when both the compare switch and
                    // the compare-log switch are on.
                    if (IsOpenSettingCompareDataLog)
                    {
                        MyDeBug.debug(cmdMsgInfo);
                    }
                }
            }
            catch (Exception ex)
            {
                MyDeBug.debug(string.Format("保存配置项时的后续处理功能异常:{0}", ex.Message.ToString()));
            }
        }

        #endregion 配置项变化比较功能


        #region 广播指令获取与开启线程处理功能

        /// <summary>
        /// 获取当前待发送的广播指令的数据  -  通过字典输出
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Dictionary<string, string> GetWaitSendBroadcastCommandMsgDataForSwtSettingsByDictionary(Dictionary<string, string> waitGetData)
        {
            // A null return means the feature is off or the input was null or empty. An empty
            // dictionary means there was input, but CheckBroadcastCommand accepted none of its
            // keys.
            Dictionary<string, string> dicParam = null;
            try
            {
                if (!IsOpenBroadcastCommandFunc)
                {
                    return dicParam;
                }

                if (waitGetData == null || waitGetData.Count == 0)
                {
                    return dicParam;
                }

                dicParam = new Dictionary<string, string>();

                // Each entry has its own try, so a failure on one entry is logged and the loop
                // moves on. The two Check_String calls sit outside that try, so an exception there
                // reaches the outer catch, ends the loop and returns what was collected so far.
                foreach (KeyValuePair<string, string> item in waitGetData)
                {
                    string keyData = CheckData.Check_String(item.Key);
                    string valueData = CheckData.Check_String(item.Value);

                    try
                    {
                        // Entries whose key is null or empty after Check_String are skipped.
                        if (string.IsNullOrEmpty(keyData))
                        {
                            continue;
                        }

                        bool IsCommandDataCanDeal = false;

                        // Only keys that CheckBroadcastCommand accepts under GetParamDataCheck are
                        // kept; every other key is dropped from the result.
                        IsCommandDataCanDeal = CheckBroadcastCommand(keyData, UseCheckParamKindEnum.GetParamDataCheck);

                        // If two raw keys become the same string after Check_String, the later
                        // entry overwrites the earlier one through the indexer instead of causing
                        // a duplicate-key error.
                        if (IsCommandDataCanDeal)
                        {
                            //加入字典
                            if (!dicParam.ContainsKey(keyData))
                            {
                                dicParam.Add(keyData, valueData);
                            }
                            else
                            {
                                dicParam[keyData] = valueData;
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        if (IsOpenDealBroadcastCommandMsgLog_Exception)
                        {
                            MyDeBug.debug(string.Format("获取配置广播值中的一条成员时异常，原因:{0};Key:{1},Value:{2}", ex.Message, keyData, valueData));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // A failure outside the per-entry try is logged when the exception-log switch is
                // on. The partly filled dictionary, or null, is still returned.
                if (IsOpenDealBroadcastCommandMsgLog_Exception)
                {
                    MyDeBug.debug(string.Format("获取配置广播值中时异常，原因:{0}", ex.Message));
                }
            }

            return dicParam;
        }


        /// <summary>
        /// 获取当前待发送的广播指令的数据  -  通过JObject输出
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Dictionary<string, string> GetWaitSendBroadcastCommandMsgDataForSwtSettingsByJObject(JObject joWaitGetData)
        {
            // This has the same contract as the Dictionary variant: null for a disabled feature or
            // empty input, and a possibly empty dictionary otherwise.
            Dictionary<string, string> dicParam = null;
            try
            {
                if (!IsOpenBroadcastCommandFunc)
                {
                    return dicParam;
                }

                if (joWaitGetData == null || joWaitGetData.Count == 0)
                {
                    return dicParam;
                }

                // JObject.Count already counts properties. The extra Properties().Count() check
                // does not change the result for a non-empty object.
                IEnumerable<JProperty> properties = joWaitGetData.Properties();
                if (properties == null || properties.Count() == 0)
                {
                    return dicParam;
                }

                dicParam = new Dictionary<string, string>();

                foreach (JProperty item in properties)
                {
                    string keyData = CheckData.Check_String(item.Name);
                    // The property value is passed to Check_String as a JToken, so a nested object
                    // or array reaches the result as whatever string Check_String produces for it.
                    string valueData = CheckData.Check_String(item.Value);

                    try
                    {
                        if (string.IsNullOrEmpty(keyData))
                        {
                            continue;
                        }

                        bool IsCommandDataCanDeal = false;

                        IsCommandDataCanDeal = CheckBroadcastCommand(keyData, UseCheckParamKindEnum.GetParamDataCheck);

                        // Filtering and last-one-wins handling of duplicate keys match the
                        // Dictionary variant. Input in either shape yields the same kind of
                        // dictionary.
                        if (IsCommandDataCanDeal)
                        {
                            //加入字典
                            if (!dicParam.ContainsKey(keyData))
                            {
                                dicParam.Add(keyData, valueData);
                            }
                            else
                            {
                                dicParam[keyData] = valueData;
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        if (IsOpenDealBroadcastCommandMsgLog_Exception)
                        {
                            MyDeBug.debug(string.Format("获取配置广播值中的一条成员时异常，原因:{0};Key:{1},Value:{2}", ex.Message, keyData, valueData));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                if (IsOpenDealBroadcastCommandMsgLog_Exception)
                {
                    MyDeBug.debug(string.Format("获取配置广播值中时异常，原因:{0}", ex.Message));
                }
            }

            return dicParam;
        }

        /// <summary>
        /// 检测配置广播命令是否有相应的配置项数据发生变化的功能
        /// </summary>
        /// <param name="commandKind">配置广播命令类型</param>
        /// <param name="dicWaitSendBroadcastCommandMsgData">配置广播命令参数集合</param>
        /// <param name="dicSettingsParamData">输出与配置广播命令关联的配置项的数据集合</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool CheckWaitSendBroadcastCommandMsgDataChangedForSwtSettingsByDictionary(CommonEnum.CheckBroadcastCommandParamKind commandKind, Dictionary<string, string> dicWaitSendBroadcastCommandMsgData, ref Dictionary<string, string> dicSettingsParamData)
        {
            //****************************************************************
            // 当数据发生变化时，返回true;比较2个数据源
            // 1)配置广播指令数据      dicWaitSendBroadcastCommandMsgData
            // 2)当前的配置项数据      dicSettingsParamData
            //****************************************************************
            bool iscanNext = true;

            // The ref output is reset before any check. On every early return, and whenever the
            // stored data cannot be read, the caller gets null and never its own dictionary back.
            dicSettingsParamData = null;
            try
            {
                if (!IsOpenBroadcastCommandFunc)
                {
                    // With the broadcast feature off, false tells the caller there is nothing to
                    // process.
                    iscanNext = false;
                    return iscanNext;
                }

                //是否开启配置广播时进行配置项是否有变化再处理？
                if (!IsOpenDealBroadcastCommandOnlyWhenDataChangedFunc)
                {
                    // With change-only mode off, every broadcast is treated as changed, and no
                    // stored settings are read.
                    iscanNext = true;
                    return iscanNext;
                }

                if (dicWaitSendBroadcastCommandMsgData == null || dicWaitSendBroadcastCommandMsgData.Count == 0)
                {
                    // An empty or null broadcast counts as unchanged, and nothing is read.
                    iscanNext = false;
                    return iscanNext;
                }

                if (dicWaitSendBroadcastCommandMsgData != null && dicWaitSendBroadcastCommandMsgData.Count > 0)
                {
                    //是否开启配置广播时进行配置项是否有变化再处理？
                    if (IsOpenDealBroadcastCommandOnlyWhenDataChangedFunc)
                    {
                        // The broadcast keys become the list of names requested from the settings
                        // store, so only those items are fetched.
                        List<string> names = new List<string>(dicWaitSendBroadcastCommandMsgData.Keys);
                        if (names != null && names.Count > 0)
                        {
                            SettingsManage settingsManage = new SettingsManage();
                            JObject joSettingData = null;

                            switch (commandKind)
                            {
                                case CommonEnum.CheckBroadcastCommandParamKind.SwtSettingParam_Normal:
                                    {
                                        // The reply is used only when it has an ID that reads
                                        // "14965" as a string and a Params property that is a
                                        // non-empty JObject. Any other reply leaves
                                        // dicSettingsParamData null, which the comparer treats as
                                        // changed.
                                        joSettingData = settingsManage.GetSettings(names);
                                        if (joSettingData != null && joSettingData.Count > 0)
                                        {
                                            //{ID : 14965,Kind : 238, Params : { 12548 : "OtalkS", 196612 : "192.168.0.102"} }
                                            if (joSettingData.Property("ID") != null && CheckData.Check_String(joSettingData["ID"]) == "14965")
                                            {
                                                if (joSettingData.Property("Params") != null)
                                                {
                                                    JObject joConfigParams = joSettingData["Params"] as JObject;
                                                    if (joConfigParams != null && joConfigParams.Count > 0)
                                                    {
                                                        IEnumerable<JProperty> properties2 = joConfigParams.Properties();
                                                        if (properties2 != null && properties2.Count() > 0)
                                                        {
                                                            dicSettingsParamData = new Dictionary<string, string>();

                                                            foreach (JProperty item in properties2)
                                                            {
                                                                // Only keys that also appear in the broadcast are
                                                                // copied, so extra stored keys are ignored. A
                                                                // broadcast key missing from the store makes the
                                                                // counts differ. For example, broadcast {a,b}
                                                                // against stored {a} yields a changed result.
                                                                string keyData = CheckData.Check_String(item.Name);
                                                                string valueData = CheckData.Check_String(item.Value);

                                                                if (string.IsNullOrEmpty(keyData))
                                                                {
                                                                    continue;
                                                                }

                                                                //加入字典
                                                                if (dicWaitSendBroadcastCommandMsgData.ContainsKey(keyData))
                                                                {
                                                                    if (!dicSettingsParamData.ContainsKey(keyData))
                                                                    {
                                                                        dicSettingsParamData.Add(keyData, valueData);
                                                                    }
                                                                    else
                                                                    {
                                                                        dicSettingsParamData[keyData] = valueData;
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    break;
                                case CommonEnum.CheckBroadcastCommandParamKind.SwtSettingParam_Contact:
                                    {
                                        // The contact kind follows the same steps as the normal
                                        // kind, but reads through GetContack.
                                        joSettingData = settingsManage.GetContack(names);
                                        if (joSettingData != null && joSettingData.Count > 0)
                                        {
                                            //{ID : 14965,Kind : 238, Params : { 12548 : "OtalkS", 196612 : "192.168.0.102"} }
                                            if (joSettingData.Property("ID") != null && CheckData.Check_String(joSettingData["ID"]) == "14965")
                                            {
                                                if (joSettingData.Property("Params") != null)
                                                {
                                                    JObject joConfigParams = joSettingData["Params"] as JObject;
                                                    if (joConfigParams != null && joConfigParams.Count > 0)
                                                    {
                                                        IEnumerable<JProperty> properties2 = joConfigParams.Properties();
                                                        if (properties2 != null && properties2.Count() > 0)
                                                        {
                                                            dicSettingsParamData = new Dictionary<string, string>();

                                                            foreach (JProperty item in properties2)
                                                            {
                                                                string keyData = CheckData.Check_String(item.Name);
                                                                string valueData = CheckData.Check_String(item.Value);

                                                                if (string.IsNullOrEmpty(keyData))
                                                                {
                                                                    continue;
                                                                }

                                                                //加入字典
                                                                if (dicWaitSendBroadcastCommandMsgData.ContainsKey(keyData))
                                                                {
                                                                    if (!dicSettingsParamData.ContainsKey(keyData))
                                                                    {
                                                                        dicSettingsParamData.Add(keyData, valueData);
                                                                    }
                                                                    else
                                                                    {
                                                                        dicSettingsParamData[keyData] = valueData;
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    break;
                                case CommonEnum.CheckBroadcastCommandParamKind.SwtSettingParam_CustomerRecvDomainData_Update:
                                    {
                                        // The domain kind identifies one record by the pair of
                                        // values the broadcast carries under the keys "1061" and
                                        // "13660".
                                        string domainName = string.Empty;
                                        string domainIP = string.Empty;
                                        if (dicWaitSendBroadcastCommandMsgData.ContainsKey("1061"))
                                        {
                                            domainName = dicWaitSendBroadcastCommandMsgData["1061"];
                                        }
                                        if (dicWaitSendBroadcastCommandMsgData.ContainsKey("13660"))
                                        {
                                            domainIP = dicWaitSendBroadcastCommandMsgData["13660"];
                                        }

                                        // Both values must be present and non-empty. Otherwise
                                        // nothing is fetched, dicSettingsParamData stays null, and
                                        // the comparer reports the broadcast as changed.
                                        if (!string.IsNullOrEmpty(domainName) && !string.IsNullOrEmpty(domainIP))
                                        {
                                            // In this reply, Params is read as a JArray of record
                                            // objects, not as a single object. A Params that is an
                                            // object gives null here and leaves no stored data.
                                            joSettingData = settingsManage.LRCAsyn_CustomerRecvDomain_GetData();
                                            if (joSettingData != null && joSettingData.Count > 0)
                                            {
                                                //{ID : 14965,Kind : 238, Params : { 12548 : "OtalkS", 196612 : "192.168.0.102"} }
                                                if (joSettingData.Property("ID") != null && CheckData.Check_String(joSettingData["ID"]) == "14965")
                                                {
                                                    if (joSettingData.Property("Params") != null)
                                                    {
                                                        JArray jaConfigParams = joSettingData["Params"] as JArray;
                                                        if (jaConfigParams != null && jaConfigParams.Count > 0)
                                                        {
                                                            JObject joTargetDomain = null;
                                                            foreach (JToken itemParam in jaConfigParams)
                                                            {
                                                                // The direct cast throws for any array element that
                                                                // is not an object. The outer catch then logs the
                                                                // error, and the method returns true.
                                                                JObject joParamItem = (JObject)itemParam;
                                                                if (joParamItem != null && joParamItem.Count > 0)
                                                                {
                                                                    string curName = string.Empty;
                                                                    string curIP = string.Empty;

                                                                    if (joParamItem.Property("1061") != null)
                                                                    {
                                                                        curName = CheckData.Check_String(joParamItem["1061"]);
                                                                    }
                                                                    if (joParamItem.Property("13660") != null)
                                                                    {
                                                                        curIP = CheckData.Check_String(joParamItem["13660"]);
                                                                    }

                                                                    if (!string.IsNullOrEmpty(curName) && !string.IsNullOrEmpty(curIP))
                                                                    {
                                                                        // Both fields must match exactly by ordinal string
                                                                        // equality. The loop stops at the first matching
                                                                        // record, so later duplicates are never examined.
                                                                        if (curName == domainName && curIP == domainIP)
                                                                        {
                                                                            joTargetDomain = joParamItem;
                                                                            break;
                                                                        }
                                                                    }
                                                                }
                                                            }

                                                            // When no record matches the pair,
                                                            // dicSettingsParamData stays null, and the broadcast
                                                            // counts as changed.
                                                            if (joTargetDomain != null && joTargetDomain.Count > 0)
                                                            {
                                                                IEnumerable<JProperty> properties2 = joTargetDomain.Properties();
                                                                if (properties2 != null && properties2.Count() > 0)
                                                                {
                                                                    dicSettingsParamData = new Dictionary<string, string>();

                                                                    foreach (JProperty item in properties2)
                                                                    {
                                                                        string keyData = CheckData.Check_String(item.Name);
                                                                        // Only in this branch are stored values URL-decoded
                                                                        // before the comparison; broadcast values are
                                                                        // compared as given. For example, a stored "a%20b"
                                                                        // becomes "a b" and matches a broadcast "a b".
                                                                        string valueData = HttpUtility.UrlDecode(CheckData.Check_String(item.Value));

                                                                        if (string.IsNullOrEmpty(keyData))
                                                                        {
                                                                            continue;
                                                                        }

                                                                        //加入字典
                                                                        if (dicWaitSendBroadcastCommandMsgData.ContainsKey(keyData))
                                                                        {
                                                                            if (!dicSettingsParamData.ContainsKey(keyData))
                                                                            {
                                                                                dicSettingsParamData.Add(keyData, valueData);
                                                                            }
                                                                            else
                                                                            {
                                                                                dicSettingsParamData[keyData] = valueData;
                                                                            }
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    break;

                                default:
                                    {
                                        // Any kind not handled above is looked up with GetSettings
                                        // and validated the same way as the normal kind.
                                        joSettingData = settingsManage.GetSettings(names);
                                        if (joSettingData != null && joSettingData.Count > 0)
                                        {
                                            //{ID : 14965,Kind : 238, Params : { 12548 : "OtalkS", 196612 : "192.168.0.102"} }
                                            if (joSettingData.Property("ID") != null && CheckData.Check_String(joSettingData["ID"]) == "14965")
                                            {
                                                if (joSettingData.Property("Params") != null)
                                                {
                                                    JObject joConfigParams = joSettingData["Params"] as JObject;
                                                    if (joConfigParams != null && joConfigParams.Count > 0)
                                                    {
                                                        IEnumerable<JProperty> properties2 = joConfigParams.Properties();
                                                        if (properties2 != null && properties2.Count() > 0)
                                                        {
                                                            dicSettingsParamData = new Dictionary<string, string>();

                                                            foreach (JProperty item in properties2)
                                                            {
                                                                string keyData = CheckData.Check_String(item.Name);
                                                                string valueData = CheckData.Check_String(item.Value);

                                                                if (string.IsNullOrEmpty(keyData))
                                                                {
                                                                    continue;
                                                                }

                                                                //加入字典
                                                                if (dicWaitSendBroadcastCommandMsgData.ContainsKey(keyData))
                                                                {
                                                                    if (!dicSettingsParamData.ContainsKey(keyData))
                                                                    {
                                                                        dicSettingsParamData.Add(keyData, valueData);
                                                                    }
                                                                    else
                                                                    {
                                                                        dicSettingsParamData[keyData] = valueData;
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    break;
                            }

                            // The stored values are passed as the old side and the broadcast as
                            // the new side, and that comparison becomes the return value. A null
                            // stored side makes the comparer return true.
                            iscanNext = CheckWaitSendBroadcastCommandMsgDataChangedByDictionary(dicSettingsParamData, dicWaitSendBroadcastCommandMsgData);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // When an exception is caught here, iscanNext has not been set to false, so the
                // method returns true and the caller proceeds as if data changed.
                if (IsOpenDealBroadcastCommandMsgLog_Exception)
                {
                    MyDeBug.debug(string.Format("CheckWaitSendBroadcastCommandMsgDataChangedForSwtSettingsByDictionary,检测配置广播命令是否有相应的配置项数据发生变化的功能时异常!!指定的广播指令类型：{0},异常:{1}", commandKind.ToString(), ex.Message));
                }
            }

            return iscanNext;
        }



        /// <summary>
        /// 检测配置广播命令是否有相应的配置项数据发生变化的功能  -  通过字典判定处理
        /// </summary>
        /// <param name="dicWaitSendBroadcastCommandMsgDataOld">旧的广播数据</param>
        /// <param name="dicWaitSendBroadcastCommandMsgDataNew">新的广播数据</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool CheckWaitSendBroadcastCommandMsgDataChangedByDictionary(Dictionary<string, string> dicWaitSendBroadcastCommandMsgDataOld, Dictionary<string, string> dicWaitSendBroadcastCommandMsgDataNew)
        {
            //****************************************************************
            // 当数据发生变化时，返回true;比较2个数据源
            // 1)旧的广播数据
            // 2)当新的广播数据
            //****************************************************************
            bool iscanNext = true;

            try
            {
                // As in the checker, a disabled feature returns false and a disabled change-only
                // mode returns true, before either dictionary is looked at.
                if (!IsOpenBroadcastCommandFunc)
                {
                    iscanNext = false;
                    return iscanNext;
                }

                //是否开启配置广播时进行配置项是否有变化再处理？
                if (!IsOpenDealBroadcastCommandOnlyWhenDataChangedFunc)
                {
                    iscanNext = true;
                    return iscanNext;
                }

                // Nothing new to apply gives false, whatever the old side holds.
                if (dicWaitSendBroadcastCommandMsgDataNew == null || dicWaitSendBroadcastCommandMsgDataNew.Count == 0)
                {
                    iscanNext = false;
                    return iscanNext;
                }

                // A missing or empty old side gives true. This covers stored data that could not
                // be read, which is then treated as changed.
                if (dicWaitSendBroadcastCommandMsgDataOld == null || dicWaitSendBroadcastCommandMsgDataOld.Count == 0)
                {
                    iscanNext = true;
                    return iscanNext;
                }

                if (dicWaitSendBroadcastCommandMsgDataNew != null && dicWaitSendBroadcastCommandMsgDataNew.Count > 0)
                {
                    //是否开启配置广播时进行配置项是否有变化再处理？
                    if (IsOpenDealBroadcastCommandOnlyWhenDataChangedFunc)
                    {
                        if (dicWaitSendBroadcastCommandMsgDataOld != null && dicWaitSendBroadcastCommandMsgDataOld.Count > 0)
                        {
                            // Counts must be equal before values are compared. Unequal counts keep
                            // the initial true; for example, old {a:1} and new {a:1,b:2} are
                            // reported as changed.
                            if (dicWaitSendBroadcastCommandMsgDataOld.Count == dicWaitSendBroadcastCommandMsgDataNew.Count)
                            {
                                //检测到变化时跳出
                                bool haveFindChanged = false;

                                foreach (KeyValuePair<string, string> item in dicWaitSendBroadcastCommandMsgDataNew)
                                {
                                    // Each new key must exist in the old side with an equal string
                                    // value. For example, old {a:1,b:2} and new {a:1,b:3} differ
                                    // at b, so the loop breaks and the result stays true.
                                    if (dicWaitSendBroadcastCommandMsgDataOld.ContainsKey(item.Key) && dicWaitSendBroadcastCommandMsgDataOld[item.Key] == item.Value)
                                    {
                                    }
                                    else
                                    {
                                        haveFindChanged = true;
                                        if (haveFindChanged)
                                        {
                                            break;
                                        }
                                    }
                                }

                                // Only when equal counts and a full pass with no difference occur
                                // together does the method report no change, by returning false.
                                if (!haveFindChanged)
                                {
                                    iscanNext = false;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception is logged and returns the initial true, so a failed comparison lets
                // processing go ahead.
                if (IsOpenDealBroadcastCommandMsgLog_Exception)
                {
                    MyDeBug.debug(string.Format("CheckWaitSendBroadcastCommandMsgDataChangedByDictionary,检测配置广播命令是否有相应的配置项数据发生变化的功能时异常!!原因：{0}", ex.Message));
                }
            }

            return iscanNext;
        }


        /// <summary>
        /// 开启线程处理配置变化时的后续业务处理功能  -  通过字典处理
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool DealSendBroadcastCommandMsgForSwtSettingsUseThread(Dictionary<string, string> waitBroadcastCommandData)
        {
            // False is returned when the feature is off, when the input is null or empty, or when
            // queuing throws.
            bool result = false;
            try
            {
                if (!IsOpenBroadcastCommandFunc)
                {
                    return result;
                }

                // Empty input is logged under the error-log switch rather than the exception-log
                // switch, then rejected.
                if (waitBroadcastCommandData == null || waitBroadcastCommandData.Count == 0)
                {
                    //记录日志
                    if (IsOpenDealBroadcastCommandMsgLog_Error)
                    {
                        MyDeBug.debug(string.Format("DealSendBroadcastCommandMsgForSwtSettingsUseThread,开启线程处理配置变化时的后续业务处理功能  -  通过字典处理 出现异常!原因:{0}", "要处理的配置广播数据为null或空"));
                    }
                    return result;
                }

                //开启线程处理配置变化时的后续业务处理功能
                ThreadPool.QueueUserWorkItem(new WaitCallback(DealBroadcastMessageData), waitBroadcastCommandData);
                // True means only that the work item was queued. DealBroadcastMessageData runs
                // later on a pool thread and gets this same dictionary instance as its state, and
                // its outcome is not reported back to the caller.
                result = true;
            }
            catch (Exception ex)
            {
                if (IsOpenDealBroadcastCommandMsgLog_Exception)
                {
                    #region 序列化为json格式的字符串
                    // The payload is serialized to JSON for the exception log, or written as "空"
                    // when it is null or empty. A serialization failure is swallowed and leaves
                    // the text empty.
                    string strMsg = string.Empty;
                    try
                    {
                        if (string.IsNullOrEmpty(strMsg))
                        {
                            strMsg = waitBroadcastCommandData == null || waitBroadcastCommandData.Count == 0 ? "空" : JsonConvert.SerializeObject(waitBroadcastCommandData);
                        }
                    }
                    catch
                    {
                    }
                    #endregion

                    // The log line pairs the serialized payload with the exception message, so the
                    // failing broadcast can be matched to its data.
                    MyDeBug.debug(string.Format("DealSendBroadcastCommandMsgForSwtSettingsUseThread,开启线程处理配置变化时的后续业务处理功能  -  通过字典处理 出现异常!广播的数据:{0},原因：{1}", strMsg, ex.Message));
                }
            }

            return result;
        }

        #endregion 广播指令获取与开启线程处理功能
    }
}
