/*
 * Applies a broadcast command message to the running client's settings. The message text loses its
 * first character and must then parse as a JSON object with a yl_cmd name and an args array. Each
 * element of args is a JObject with broadcastParam and broadcastParamValue fields, and each of
 * those also loses a leading character. For the setting command, fixed names and names scoped by
 * company or operator update PublicData, AppHelper and the LRSettings_cache store. Some fixed
 * names instead queue thread-pool work or raise refresh events. For the robotsetting command, a
 * property of tuoGuanRobotManage is set by name through reflection. Flags collected over all
 * elements then trigger one recomputation of derived task state, and static switches decide which
 * outcomes are logged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using SolteTro.LR;
using iTalk;
using SolteTro.LR.DAL;
using System.Windows.Forms;
using System.Threading;
using CSkin;
using System.Reflection;
using BrowserLaunch;

namespace SolteTro.LR
{
    /// <summary>
    /// 客户端处理广播命令
    /// </summary>
    public partial class DealBroadcastCommand
    {
        /// <summary>
        /// 接收到广播命令消息处理
        /// </summary>
        /// <param name="isBroadcastCommand"></param>
        /// <param name="msgContent"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static Boolean DealReceiveBroadcastCommandMsg(Boolean isBroadcastCommand, String msgContent)
        {
            // Starts false and stays false on every early return and on any exception that reaches
            // the outer catch. It becomes true only after the whole argument loop and the
            // follow-up recomputation have run. A caller therefore sees true even when some or all
            // individual arguments were rejected, skipped or threw inside the per-argument catch.
            // So the return value reports that the envelope was processed, not that any setting
            // changed.
            Boolean result = false;

            try
            {
                // Master switch for the feature. When IsOpenBroadcastCommandFunc is off, the
                // message is ignored, nothing is logged and false is returned, so no setting below
                // can change. This gate is checked before any parsing, which means even malformed
                // messages are silently dropped while the feature is off.
                if (!IsOpenBroadcastCommandFunc)
                {
                    return result;
                }

                #region 对数据进行处理
                // A copy is worked on so that msgContent itself stays untouched and can be quoted
                // verbatim in every log line below, including the success and exception logs.
                String receiveBroadcastCommand_msgContent = msgContent;
                if (!String.IsNullOrWhiteSpace(receiveBroadcastCommand_msgContent))
                {
                    // The JSON is read from the second character on, so the first character is
                    // discarded unchecked. For example, a message of the form "x{...}" is parsed
                    // as "{...}". A message that is only one character long becomes empty here and
                    // is rejected by the following blank check.
                    receiveBroadcastCommand_msgContent = receiveBroadcastCommand_msgContent.Substring(1);
                }

                // Covers two cases at once: msgContent that was null or blank, for which the
                // previous step was skipped, and a message that held a single character, which
                // became empty after stripping. Both are logged only if the error-log switch is
                // on, and both return false before any JSON work is done.
                if (String.IsNullOrWhiteSpace(receiveBroadcastCommand_msgContent))
                {
                    if (IsOpenDealBroadcastCommandMsgLog_Error)
                    {
                        DealBroadcastCommandMsgLog($"DealReceiveBroadcastCommandMsg【{isBroadcastCommand}】 receiveBroadcastCommand_msgContent【{msgContent}】 无内容。");
                    }

                    return result;
                }
                #endregion

                // Deserializing to JObject gives null for the literal null and throws for text
                // that is not a JSON object, such as an array or malformed text. The throw is
                // handled by the outer catch, which also returns false. An empty object {} parses
                // but is rejected by the Count test, so at least one property must be present.
                JObject receiveBroadcastCommand_JObject = JsonConvert.DeserializeObject<JObject>(receiveBroadcastCommand_msgContent);
                if (receiveBroadcastCommand_JObject == null || receiveBroadcastCommand_JObject.Count == 0)
                {
                    if (IsOpenDealBroadcastCommandMsgLog_Error)
                    {
                        DealBroadcastCommandMsgLog($"DealReceiveBroadcastCommandMsg【{isBroadcastCommand}】 receiveBroadcastCommand_msgContent【{msgContent}】 无法正常解析为json字符串。");
                    }

                    return result;
                }

                // Every extracted field defaults to an empty string, so a missing key leaves it
                // empty instead of null. This lets the IsNullOrWhiteSpace checks further down
                // treat absent keys and blank keys the same way.
                String receiveBroadcastCommand_Yl_Cmd = String.Empty;

                String receiveBroadcastCommand_Args = String.Empty;

                String receiveBroadcastCommand_AdminId = String.Empty;

                String receiveBroadcastCommand_Args_Key = String.Empty;

                String receiveBroadcastCommand_Args_Value = String.Empty;

                JObject receiveBroadcastCommand_BaiduMapInfo = null;
                if (receiveBroadcastCommand_JObject["yl_cmd"] != null)
                {
                    // The command name is lowercased so the switch below matches
                    // case-insensitively. For example, "Setting" and "SETTING" both reach the
                    // setting case, and "RobotSetting" reaches robotsetting.
                    receiveBroadcastCommand_Yl_Cmd = receiveBroadcastCommand_JObject["yl_cmd"].ToString().ToLower();
                }

                if (receiveBroadcastCommand_JObject["args"] != null)
                {
                    // JToken.ToString gives the raw text for a string token and indented JSON for
                    // an array token. So args may arrive either as a nested JSON array or as a
                    // string holding one, and both forms are parsed again into a JArray further
                    // down.
                    receiveBroadcastCommand_Args = receiveBroadcastCommand_JObject["args"].ToString();
                }

                if (receiveBroadcastCommand_JObject["admin_id"] != null)
                {
                    // Substring(1) drops one leading character. If admin_id is present but its
                    // text is empty, Substring throws, and the outer catch then abandons the whole
                    // message with false.
                    receiveBroadcastCommand_AdminId = receiveBroadcastCommand_JObject["admin_id"].ToString().Substring(1);
                }

                if (receiveBroadcastCommand_JObject["args_key"] != null)
                {
                    receiveBroadcastCommand_Args_Key = receiveBroadcastCommand_JObject["args_key"].ToString();
                }

                if (receiveBroadcastCommand_JObject["args_value"] != null)
                {
                    // Same stripping as admin_id. An args_value whose text is empty throws here
                    // and ends the message through the outer catch before any argument is
                    // processed.
                    receiveBroadcastCommand_Args_Value = receiveBroadcastCommand_JObject["args_value"].ToString().Substring(1);
                }

                if (receiveBroadcastCommand_JObject["BaiduMapInfo"] != null)
                {
                    // The BaiduMapInfo token is turned back into JSON text and parsed again, and
                    // the result is cast to JObject. A value that does not yield a JSON object
                    // makes the cast throw, and the outer catch ends the message.
                    receiveBroadcastCommand_BaiduMapInfo = (JObject)JsonConvert.DeserializeObject(receiveBroadcastCommand_JObject["BaiduMapInfo"].ToString());
                }

                // Without a command name there is nothing to dispatch on. The message is logged
                // and rejected before any setting is touched, even if args is well formed.
                if (String.IsNullOrWhiteSpace(receiveBroadcastCommand_Yl_Cmd))
                {
                    if (IsOpenDealBroadcastCommandMsgLog_Error)
                    {
                        DealBroadcastCommandMsgLog($"DealReceiveBroadcastCommandMsg【{isBroadcastCommand}】 receiveBroadcastCommand_msgContent【{msgContent}】 receiveBroadcastCommand_Yl_Cmd is null or empty。");
                    }

                    return result;
                }

                // An absent or blank args field is rejected the same way. At this point yl_cmd is
                // known to be present, so only the argument list is missing.
                if (String.IsNullOrWhiteSpace(receiveBroadcastCommand_Args))
                {
                    if (IsOpenDealBroadcastCommandMsgLog_Error)
                    {
                        DealBroadcastCommandMsgLog($"DealReceiveBroadcastCommandMsg【{isBroadcastCommand}】 receiveBroadcastCommand_msgContent【{msgContent}】 receiveBroadcastCommand_Args is null or empty。");
                    }

                    return result;
                }

                // The cast to JArray throws if args holds a JSON object or a scalar instead of an
                // array. That exception skips the loop and returns false through the outer catch.
                // An empty array [] is logged and rejected by the Count check that follows.
                JArray args_jsonArray = (JArray)JsonConvert.DeserializeObject(receiveBroadcastCommand_Args);
                if (args_jsonArray == null || args_jsonArray.Count == 0)
                {
                    if (IsOpenDealBroadcastCommandMsgLog_Error)
                    {
                        DealBroadcastCommandMsgLog($"DealReceiveBroadcastCommandMsg【{isBroadcastCommand}】 receiveBroadcastCommand_msgContent【{msgContent}】 args_jsonArray is null or empty。");
                    }

                    return result;
                }
                if (args_jsonArray != null && args_jsonArray.Count > 0)
                {
                    // Both ids are computed once per message and reused by every argument. The
                    // operator id decides whether a targeted command (checkcommit,
                    // resetcommitdatainfo, resetrobotinfo) applies to this client and forms the
                    // prefix of operator-scoped names. The company id is embedded in every scoped
                    // name matched further down. Both are lowercased because
                    // broadcastParamValueTick is lowercased too, so the comparisons are
                    // case-insensitive.
                    String currentOperatorIdLower = PublicData.GetCurrentOperator().OperatorId.ToString().Trim().ToLower();//当前客服编号，用于判断命令是否针对本机
                    String currentCompanyIdLower = PublicData.GetCurrentOperator().CompanyId.ToString().ToLower();//当前客服所属编号，用于拼接本地参数名
                    // These flags and counters live outside the loop, so they build up over all
                    // arguments of one message. The matching recomputation after the loop
                    // therefore runs once per message, however many arguments raised its flag.
                    // Each flag is only ever set to true inside the loop, never reset.
                    Boolean isAutoTransferChatSettingChanged = false;
                    Boolean isCSAnswerTimeOutSettingChanged = false;
                    Boolean isAutoTransferChatTaskChanged = false;
                    Boolean isChatEndCountDownChanged = false;
                    Int32 autoTransferChatNoReplyAutoTransferedTimeInfo = 0;
                    Int32 autoTransferChatNoReplyAutoTransferedCountInfo = 0;
                    String autoTransferChatNoReplyAutoTransferedTypeInfo = String.Empty;

                    // The foreach casts each array element to JObject. A non-object element, such
                    // as a number or a string, throws before the per-argument try is entered. The
                    // outer catch then ends the whole message, so the remaining elements are not
                    // processed and no recomputation runs.
                    foreach (JObject jobject_args in args_jsonArray)
                    {
                        // Null or empty objects are skipped silently, with no log line and no
                        // effect on the result.
                        if (jobject_args == null || jobject_args.Count == 0)
                        {
                            continue;
                        }

                        #region 对广播命令执行操作
                        // Declared outside the try so the per-argument catch can still include the
                        // name and value in its log line when an exception happens part-way
                        // through.
                        String broadcastParam = String.Empty;

                        String broadcastParamValueTick = String.Empty;

                        String broadcastParamValue = String.Empty;

                        try
                        {
                            #region 对数据进行处理
                            if (jobject_args["broadcastParam"] != null)
                            {
                                // The name and the value each lose one leading character. A name
                                // whose text is empty makes Substring throw. The per-argument
                                // catch reports it and the loop moves on to the next element. A
                                // missing broadcastParamValue key leaves the value empty, which
                                // several cases below treat as a meaningful input.
                                broadcastParam = jobject_args["broadcastParam"].ToString().Substring(1);

                                // broadcastParamValueTick is the lowercased name used for every
                                // match below. broadcastParam keeps the sender's casing and is
                                // used for the reflection lookup in robotsetting and in log lines.
                                // Example: "RobotName_ABC" gives "robotname_abc".
                                broadcastParamValueTick = broadcastParam.ToLower();
                            }

                            if (jobject_args["broadcastParamValue"] != null)
                            {
                                broadcastParamValue = jobject_args["broadcastParamValue"].ToString().Substring(1);
                            }

                            // A nameless argument cannot match any setting. It is logged and the
                            // loop continues with the next element, so one bad element does not
                            // stop the others.
                            if (String.IsNullOrWhiteSpace(broadcastParam))
                            {
                                if (IsOpenDealBroadcastCommandMsgLog_Error)
                                {
                                    DealBroadcastCommandMsgLog($"DealReceiveBroadcastCommandMsg【{isBroadcastCommand}】 receiveBroadcastCommand_msgContent【{msgContent}】 broadcastParam is null or empty。broadcastParam【{broadcastParam}】 broadcastParamValue【{broadcastParamValue}】");
                                }

                                continue;
                            }
                            #endregion

                            // beforeValue and afterValue are filled only when
                            // IsOpenSettingCompareDataSwitch is on and are written as one compare
                            // line after the switch. isDealBroadcastParam records whether a
                            // handler applied the argument. In the scoped-name chain it decides
                            // whether the not-supported line is written.
                            String beforeValue = String.Empty;
                            String afterValue = String.Empty;
                            Boolean isDealBroadcastParam = false;

                            // Dispatches on the lowercased command. The setting command changes
                            // client state through fixed names or through company- and
                            // operator-scoped names. The robotsetting command writes a property of
                            // tuoGuanRobotManage by name. Any other command is only logged, once
                            // per argument.
                            switch (receiveBroadcastCommand_Yl_Cmd)
                            {
                                case "setting":
                                    {
                                        #region //动作程序,修改参数
                                        // isMatchedParam is true only when CheckParam accepts the
                                        // name and the inner switch has a case for it. In every
                                        // other case the chain of scoped names below is tried
                                        // instead. A name that matched a fixed case is never also
                                        // tried against the scoped chain.
                                        Boolean isMatchedParam = false;
                                        // CheckParam, called with the ReceiveBroadcastCommandCheck
                                        // kind, must accept the lowercased name before the
                                        // fixed-name switch is consulted. A rejected name goes
                                        // straight to the scoped-name chain, which is where every
                                        // company- or operator-suffixed name is handled.
                                        if (CheckData.CheckParam(broadcastParamValueTick, UseCheckParamKindEnum.ReceiveBroadcastCommandCheck))
                                        {
                                            isMatchedParam = true;
                                            switch (broadcastParamValueTick)
                                            {
                                                case "robotglobaltrusteeship":
                                                    {
                                                        #region //机器人全局托管
                                                        // Most cases follow one pattern. They take a
                                                        // snapshot of the old value when compare logging is
                                                        // on, set isDealBroadcastParam, apply the change,
                                                        // then take a snapshot of the new value for the
                                                        // compare line written after the switch.
                                                        if (IsOpenSettingCompareDataSwitch)
                                                        {
                                                            beforeValue = $"{broadcastParamValueTick}【{PublicData.tuoGuanRobotManage.RobotGlobalTrusteeship}】";
                                                        }

                                                        isDealBroadcastParam = true;
                                                        // Convert.ToBoolean accepts "true" or "false" in any
                                                        // casing and throws for anything else. The property
                                                        // is assigned before SaveLRSettings, so a bad value
                                                        // throws into the per-argument catch with neither
                                                        // the in-memory flag nor setting 10017 changed. The
                                                        // raw text, not the parsed bool, is what gets saved.
                                                        PublicData.tuoGuanRobotManage.RobotGlobalTrusteeship = Convert.ToBoolean(broadcastParamValue);
                                                        PublicData.LRSettings_cache.SaveLRSettings(10017, broadcastParamValue);

                                                        if (IsOpenSettingCompareDataSwitch)
                                                        {
                                                            afterValue = $"{broadcastParamValueTick}【{PublicData.tuoGuanRobotManage.RobotGlobalTrusteeship}】";
                                                        }
                                                        break;
                                                        #endregion
                                                    }
                                                case "robothtserverurl":
                                                    {
                                                        #region //机器人内部连接机器人服务器地址
                                                        if (IsOpenSettingCompareDataSwitch)
                                                        {
                                                            // Both snapshots read setting 10013 back from the
                                                            // cache, so the compare line shows what is stored
                                                            // after the prefix rule rather than what was
                                                            // received.
                                                            String settingValue = (String)PublicData.LRSettings_cache.GetLRSettings(10013);
                                                            beforeValue = $"{broadcastParamValueTick}【{settingValue}】";
                                                        }

                                                        isDealBroadcastParam = true;

                                                        string BroadcastParam = broadcastParamValue;

                                                        if (!String.IsNullOrWhiteSpace(BroadcastParam))
                                                        {
                                                            if (!BroadcastParam.ToLower().Contains("ixraria"))
                                                            {
                                                                BroadcastParam = $"{PublicData.Instance.serverurl}{BroadcastParam}";
                                                            }
                                                        }

                                                        PublicData.LRSettings_cache.SaveLRSettings(10013, BroadcastParam);

                                                        if (IsOpenSettingCompareDataSwitch)
                                                        {
                                                            String settingValue = (String)PublicData.LRSettings_cache.GetLRSettings(10013);
                                                            afterValue = $"{broadcastParamValueTick}【{settingValue}】";
                                                        }
                                                        break;
                                                        #endregion
                                                    }
                                                case "kehuownbaidutranslatedata":
                                                    {
                                                        #region //客户自己的百度翻译账号数据
                                                        // When IsUseKeHuOwnBaiduTranslateFunc is off, the
                                                        // dictionary is left untouched and
                                                        // isDealBroadcastParam stays false. Because the name
                                                        // was matched as a fixed case, no not-supported line
                                                        // is written either. The compare line then shows
                                                        // empty before and after values.
                                                        if (PublicData.IsUseKeHuOwnBaiduTranslateFunc)
                                                        {
                                                            // The try/finally makes sure the after-snapshot is
                                                            // taken even when parsing fails. The inner empty
                                                            // catch swallows every error, so a malformed value
                                                            // never reaches the per-argument catch and leaves
                                                            // whatever pairs were added before the failure.
                                                            try
                                                            {
                                                                try
                                                                {
                                                                    #region 修改前数据
                                                                    if (IsOpenSettingCompareDataSwitch)
                                                                    {
                                                                        int dic_KeHuOwnBaiduTranslateData_Count = 0;
                                                                        String dic_KeHuOwnBaiduTranslateData_store = String.Empty;
                                                                        try
                                                                        {
                                                                            // Count and JSON are read inside their own empty
                                                                            // catch. A serialization failure only leaves the
                                                                            // snapshot at 0 and empty and does not abort the
                                                                            // update that follows.
                                                                            if (PublicData.dicKeHuOwnBaiduTranslateData != null && PublicData.dicKeHuOwnBaiduTranslateData.Count > 0)
                                                                            {
                                                                                dic_KeHuOwnBaiduTranslateData_Count = PublicData.dicKeHuOwnBaiduTranslateData.Count;
                                                                                dic_KeHuOwnBaiduTranslateData_store = PublicData.dicKeHuOwnBaiduTranslateData.ToJson();
                                                                            }
                                                                        }
                                                                        catch { }
                                                                        beforeValue = $"客户自己的百度翻译账号数据【{dic_KeHuOwnBaiduTranslateData_Count}】 【{dic_KeHuOwnBaiduTranslateData_store}】";
                                                                    }
                                                                    #endregion

                                                                    isDealBroadcastParam = true;

                                                                    #region 修改参数
                                                                    // The dictionary is created if missing and always
                                                                    // emptied before parsing, so each message replaces
                                                                    // the full set of pairs instead of merging into it.
                                                                    // An empty or blank value therefore leaves an empty
                                                                    // dictionary.
                                                                    if (PublicData.dicKeHuOwnBaiduTranslateData == null)
                                                                    {
                                                                        PublicData.dicKeHuOwnBaiduTranslateData = new Dictionary<string, string>();
                                                                    }

                                                                    if (PublicData.dicKeHuOwnBaiduTranslateData.Count > 0)
                                                                    {
                                                                        PublicData.dicKeHuOwnBaiduTranslateData.Clear();
                                                                    }

                                                                    if (!String.IsNullOrWhiteSpace(broadcastParamValue))
                                                                    {
                                                                        // The value is a list of key,value pairs separated
                                                                        // by '|'. Example: " a , b |c,d|e" yields a→b and
                                                                        // c→d. "e" has no second part and adds nothing.
                                                                        // Empty segments, such as those between "||", are
                                                                        // dropped by RemoveEmptyEntries before the loop sees
                                                                        // them.
                                                                        string[] broadcastParamValue2Array = broadcastParamValue.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
                                                                        if (broadcastParamValue2Array != null && broadcastParamValue2Array.Length > 0)
                                                                        {
                                                                            foreach (string broadcastParamValue2 in broadcastParamValue2Array)
                                                                            {
                                                                                if (!String.IsNullOrWhiteSpace(broadcastParamValue2))
                                                                                {
                                                                                    string[] broadcastParamValue2_split = broadcastParamValue2.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                                                                                    // Only the first two comma parts are used, and
                                                                                    // anything after a second comma is ignored.
                                                                                    // RemoveEmptyEntries also drops empty parts, so ",b"
                                                                                    // yields one part and adds nothing.
                                                                                    if (broadcastParamValue2_split != null && broadcastParamValue2_split.Length > 1)
                                                                                    {
                                                                                        string dicKey = broadcastParamValue2_split[0];
                                                                                        string dicValue = broadcastParamValue2_split[1];

                                                                                        if (!String.IsNullOrWhiteSpace(dicKey))
                                                                                        {
                                                                                            // Trim removes leading and trailing spaces, CR, LF
                                                                                            // and tabs. The Replace chain then removes those
                                                                                            // characters inside the text too, so "ab c" becomes
                                                                                            // "abc" and a key split across lines is joined.
                                                                                            dicKey = dicKey.Trim(" \r\n\t".ToCharArray());
                                                                                            dicKey = dicKey.Replace("\r", "").Replace("\n", "").Replace("\t", "").Replace(" ", "");
                                                                                        }
                                                                                        if (!String.IsNullOrWhiteSpace(dicValue))
                                                                                        {
                                                                                            dicValue = dicValue.Trim(" \r\n\t".ToCharArray());
                                                                                            dicValue = dicValue.Replace("\r", "").Replace("\n", "").Replace("\t", "").Replace(" ", "");
                                                                                        }

                                                                                        // A pair is stored only if both sides are still
                                                                                        // non-blank after cleaning. A repeated key
                                                                                        // overwrites the earlier value, so for "k,1|k,2" the
                                                                                        // dictionary ends with k→2.
                                                                                        if (!String.IsNullOrWhiteSpace(dicKey) && !String.IsNullOrWhiteSpace(dicValue))
                                                                                        {
                                                                                            if (PublicData.dicKeHuOwnBaiduTranslateData.ContainsKey(dicKey))
                                                                                            {
                                                                                                PublicData.dicKeHuOwnBaiduTranslateData[dicKey] = dicValue;
                                                                                            }
                                                                                            else
                                                                                            {
                                                                                                PublicData.dicKeHuOwnBaiduTranslateData.Add(dicKey, dicValue);
                                                                                            }
                                                                                        }
                                                                                    }
                                                                                }
                                                                            }
                                                                        }
                                                                    }
                                                                    #endregion
                                                                }
                                                                catch { }
                                                            }
                                                            finally
                                                            {
                                                                #region 修改后数据
                                                                // The after-snapshot sits in the finally so that it
                                                                // records the dictionary as the parse left it,
                                                                // including a partially filled one after an error.
                                                                if (IsOpenSettingCompareDataSwitch)
                                                                {
                                                                    int dic_KeHuOwnBaiduTranslateData_Count = 0;
                                                                    String dic_KeHuOwnBaiduTranslateData_store = String.Empty;
                                                                    try
                                                                    {
                                                                        if (PublicData.dicKeHuOwnBaiduTranslateData != null && PublicData.dicKeHuOwnBaiduTranslateData.Count > 0)
                                                                        {
                                                                            dic_KeHuOwnBaiduTranslateData_Count = PublicData.dicKeHuOwnBaiduTranslateData.Count;
                                                                            dic_KeHuOwnBaiduTranslateData_store = PublicData.dicKeHuOwnBaiduTranslateData.ToJson();
                                                                        }
                                                                    }
                                                                    catch { }
                                                                    afterValue = $"客户自己的百度翻译账号数据【{dic_KeHuOwnBaiduTranslateData_Count}】 【{dic_KeHuOwnBaiduTranslateData_store}】";
                                                                }
                                                                #endregion
                                                            }
                                                        }

                                                        break;
                                                        #endregion
                                                    }
                                                case "autoanswerrobottrusteeship":
                                                    {
                                                        #region //自动应答机器人托管
                                                        if (IsOpenSettingCompareDataSwitch)
                                                        {
                                                            beforeValue = $"{broadcastParamValueTick}【{AppHelper.AutoAnswerRobotTrusteeship}】";
                                                        }

                                                        isDealBroadcastParam = true;
                                                        // An empty value becomes "00", so the Substring(1)
                                                        // that follows yields "0" and the setting becomes 0
                                                        // instead of throwing. The already stripped value
                                                        // loses one more leading character here: "01"
                                                        // becomes "1", which gives 1. A non-numeric
                                                        // remainder throws into the per-argument catch with
                                                        // the setting unchanged.
                                                        if (String.IsNullOrWhiteSpace(broadcastParamValue))
                                                        {
                                                            broadcastParamValue = "00";
                                                        }
                                                        AppHelper.AutoAnswerRobotTrusteeship = Convert.ToInt32(broadcastParamValue.Substring(1));
                                                        // Raised only after the new value is stored, so a
                                                        // failed conversion leaves the flag as it was. The
                                                        // CRM address case raises the same flag.
                                                        PublicData.IsBroadcastCommandResetCommitDataInfo = true;

                                                        if (IsOpenSettingCompareDataSwitch)
                                                        {
                                                            afterValue = $"{broadcastParamValueTick}【{AppHelper.AutoAnswerRobotTrusteeship}】";
                                                        }
                                                        break;
                                                        #endregion
                                                    }
                                                case "crmcustomerinfourl":
                                                    {
                                                        #region //CRM用户信息查询地址
                                                        if (IsOpenSettingCompareDataSwitch)
                                                        {
                                                            beforeValue = $"{broadcastParamValueTick}【{CRM.Manage.UC.UCClientInFoMainPage.RevURL}】";
                                                        }

                                                        isDealBroadcastParam = true;

                                                        // The already stripped value loses another leading
                                                        // character before it becomes the CRM query address.
                                                        // An empty value makes Substring(1) throw into the
                                                        // per-argument catch, which leaves RevURL and the
                                                        // reset flag unchanged.
                                                        CRM.Manage.UC.UCClientInFoMainPage.RevURL = broadcastParamValue.Substring(1);
                                                        PublicData.IsBroadcastCommandResetCommitDataInfo = true;

                                                        if (IsOpenSettingCompareDataSwitch)
                                                        {
                                                            afterValue = $"{broadcastParamValueTick}【{CRM.Manage.UC.UCClientInFoMainPage.RevURL}】";
                                                        }
                                                        break;
                                                        #endregion
                                                    }
                                                case "checkcommit":
                                                    {
                                                        #region //后台检查，命令为空或指定当前客服时执行
                                                        if (IsOpenSettingCompareDataSwitch)
                                                        {
                                                            beforeValue = "开始处理。";
                                                        }

                                                        // Targeted command. An empty value addresses every
                                                        // client. Otherwise it runs only where the value
                                                        // equals this client's operator id, compared after
                                                        // lowercasing both sides. The work is queued on the
                                                        // thread pool, so this method returns without
                                                        // waiting for it. The before and after texts only
                                                        // record that the case was reached.
                                                        if (String.IsNullOrWhiteSpace(broadcastParamValue) || broadcastParamValue.ToLower() == currentOperatorIdLower)
                                                        {
                                                            isDealBroadcastParam = true;
                                                            ThreadPool.QueueUserWorkItem(new WaitCallback(RunOwnerDomainCheck), null);
                                                        }

                                                        if (IsOpenSettingCompareDataSwitch)
                                                        {
                                                            afterValue = "处理结束。";
                                                        }
                                                        break;
                                                        #endregion
                                                    }
                                                case "adminmobile":
                                                    {
                                                        #region //获取到管理员手机号
                                                        if (IsOpenSettingCompareDataSwitch)
                                                        {
                                                            beforeValue = $"{broadcastParamValueTick}【{PublicData.Instance.admin_mobile}】";
                                                        }

                                                        isDealBroadcastParam = true;

                                                        // The administrator number is masked before it is
                                                        // kept, so the full value is never stored in
                                                        // PublicData.Instance.admin_mobile when it has 11 or
                                                        // more characters.
                                                        String adminMobile = broadcastParamValue;
                                                        if (!String.IsNullOrWhiteSpace(adminMobile))
                                                        {
                                                            if (adminMobile.Length >= 11)
                                                            {
                                                                // Keeps the first three characters, inserts four
                                                                // asterisks, then keeps characters 7 to 10. Example:
                                                                // "12345678901" becomes "123****8901". Anything past
                                                                // the eleventh character is dropped. Values shorter
                                                                // than 11 characters, including empty ones, are
                                                                // stored unmasked.
                                                                adminMobile = $"{adminMobile.Substring(0, 3)}****{adminMobile.Substring(7, 4)}";
                                                            }
                                                        }

                                                        PublicData.Instance.admin_mobile = adminMobile;

                                                        if (IsOpenSettingCompareDataSwitch)
                                                        {
                                                            afterValue = $"{broadcastParamValueTick}【{PublicData.Instance.admin_mobile}】";
                                                        }
                                                        break;
                                                        #endregion
                                                    }
                                                case "quanxiamachinetype":
                                                    {
                                                        #region //重新设置当前机器的权限
                                                        if (IsOpenSettingCompareDataSwitch)
                                                        {
                                                            // The snapshots pair the chatkindstr text with the
                                                            // row count of the TargetChatKind table, so the
                                                            // compare line shows both the stored source string
                                                            // and the number of rows it produced. A missing list
                                                            // or table counts as 0.
                                                            int beforeValue_Count = 0;
                                                            if (PublicData.Instance.QuanxianEntityList != null && PublicData.Instance.QuanxianEntityList.TargetChatKind != null)
                                                            {
                                                                beforeValue_Count = CheckData.ToInt(PublicData.Instance.QuanxianEntityList.TargetChatKind.Rows.Count);
                                                            }
                                                            beforeValue = $"{broadcastParamValueTick}【{PublicData.chatkindstr}】 【{beforeValue_Count}】";
                                                        }

                                                        isDealBroadcastParam = true;

                                                        // The value is handed over as received, and any
                                                        // parsing happens inside SetTargetChatKind. The
                                                        // snapshots show its effect through chatkindstr and
                                                        // the table rows.
                                                        PublicData.Instance.SetTargetChatKind(broadcastParamValue);

                                                        if (IsOpenSettingCompareDataSwitch)
                                                        {
                                                            int afterValue_Count = 0;
                                                            if (PublicData.Instance.QuanxianEntityList != null && PublicData.Instance.QuanxianEntityList.TargetChatKind != null)
                                                            {
                                                                afterValue_Count = CheckData.ToInt(PublicData.Instance.QuanxianEntityList.TargetChatKind.Rows.Count);
                                                            }
                                                            afterValue = $"{broadcastParamValueTick}【{PublicData.chatkindstr}】 【{afterValue_Count}】";
                                                        }
                                                        break;
                                                        #endregion
                                                    }
                                                case "initnotifyset":
                                                    {
                                                        #region //通知模块参数设置
                                                        if (IsOpenSettingCompareDataSwitch)
                                                        {
                                                            beforeValue = $"访客响应提示【{PublicData.Instance.NoticeVisitorTimeout}】,声音提示【{PublicData.Instance.NoticeSound}】,弹出窗口提示【{PublicData.Instance.NoticePopmain}】";
                                                        }

                                                        isDealBroadcastParam = true;

                                                        // The whole value goes to InitNotifySet. The
                                                        // snapshots read the three notification fields shown
                                                        // around it, which lets the compare line show
                                                        // whether the call changed any of them.
                                                        PublicData.Instance.InitNotifySet(broadcastParamValue);

                                                        if (IsOpenSettingCompareDataSwitch)
                                                        {
                                                            afterValue = $"访客响应提示【{PublicData.Instance.NoticeVisitorTimeout}】,声音提示【{PublicData.Instance.NoticeSound}】,弹出窗口提示【{PublicData.Instance.NoticePopmain}】";
                                                        }
                                                        break;
                                                        #endregion
                                                    }
                                                case "wtmax":
                                                    {
                                                        #region //访客对话时间
                                                        if (IsOpenSettingCompareDataSwitch)
                                                        {
                                                            beforeValue = $"{broadcastParamValueTick}【{PublicData.Instance.WTMax}】";
                                                        }

                                                        isDealBroadcastParam = true;

                                                        // Convert.ToInt32 throws FormatException for an
                                                        // empty or non-numeric value. isDealBroadcastParam
                                                        // is already true at that point, but the
                                                        // per-argument catch reports the error and WTMax
                                                        // keeps its old value. The other integer cases below
                                                        // behave the same way on bad input.
                                                        PublicData.Instance.WTMax = Convert.ToInt32(broadcastParamValue);

                                                        if (IsOpenSettingCompareDataSwitch)
                                                        {
                                                            afterValue = $"{broadcastParamValueTick}【{PublicData.Instance.WTMax}】";
                                                        }
                                                        break;
                                                        #endregion
                                                    }
                                                case "inviteinterval":
                                                    {
                                                        #region //邀请间隔时间
                                                        if (IsOpenSettingCompareDataSwitch)
                                                        {
                                                            beforeValue = $"{broadcastParamValueTick}【{PublicData.Instance.InviteInterval}】";
                                                        }

                                                        isDealBroadcastParam = true;

                                                        // The received interval goes into the static
                                                        // PublicData.InviteInterval_AutoMessage. Non-numeric
                                                        // text throws into the per-argument catch, leaving
                                                        // the old value in place.
                                                        PublicData.InviteInterval_AutoMessage = Convert.ToInt32(broadcastParamValue);

                                                        if (IsOpenSettingCompareDataSwitch)
                                                        {
                                                            afterValue = $"{broadcastParamValueTick}【{PublicData.Instance.InviteInterval}】";
                                                        }
                                                        break;
                                                        #endregion
                                                    }
                                                case "mmeslength":
                                                    {
                                                        #region //文本信息最大输入文字数
                                                        if (IsOpenSettingCompareDataSwitch)
                                                        {
                                                            beforeValue = $"{broadcastParamValueTick}【{PublicData.Instance.MMesLength}】";
                                                        }

                                                        isDealBroadcastParam = true;

                                                        // Same integer rule: whitespace around digits is
                                                        // accepted, and anything else throws before
                                                        // MMesLength is touched.
                                                        PublicData.Instance.MMesLength = Convert.ToInt32(broadcastParamValue);

                                                        if (IsOpenSettingCompareDataSwitch)
                                                        {
                                                            afterValue = $"{broadcastParamValueTick}【{PublicData.Instance.MMesLength}】";
                                                        }
                                                        break;
                                                        #endregion
                                                    }
                                                case "mwtmax":
                                                    {
                                                        #region //多方坐席的超时服务时间
                                                        if (IsOpenSettingCompareDataSwitch)
                                                        {
                                                            beforeValue = $"{broadcastParamValueTick}【{PublicData.Instance.MWTMax}】";
                                                        }

                                                        isDealBroadcastParam = true;

                                                        // Stored as an integer. An empty value throws rather
                                                        // than becoming 0.
                                                        PublicData.Instance.MWTMax = Convert.ToInt32(broadcastParamValue);

                                                        if (IsOpenSettingCompareDataSwitch)
                                                        {
                                                            afterValue = $"{broadcastParamValueTick}【{PublicData.Instance.MWTMax}】";
                                                        }
                                                        break;
                                                        #endregion
                                                    }
                                                case "cityrelocationdata":
                                                    {
                                                        #region //禁止或转接地点的数据
                                                        if (IsOpenSettingCompareDataSwitch)
                                                        {
                                                            // The snapshots combine strCityRelocationData with
                                                            // the row count of the CityRelocation table. A
                                                            // missing data set or table counts as 0 rows.
                                                            int beforeValue_Count = 0;
                                                            if (PublicData.Instance.DSCityRelocation != null && PublicData.Instance.DSCityRelocation.CityRelocation != null)
                                                            {
                                                                beforeValue_Count = CheckData.ToInt(PublicData.Instance.DSCityRelocation.CityRelocation.Rows.Count);
                                                            }
                                                            beforeValue = $"{broadcastParamValueTick}【{PublicData.Instance.strCityRelocationData}】 【{beforeValue_Count}】";
                                                        }

                                                        isDealBroadcastParam = true;

                                                        // The raw value is parsed inside
                                                        // SetCityRelocationData, and the count snapshot
                                                        // shows how many rows resulted.
                                                        PublicData.Instance.SetCityRelocationData(broadcastParamValue);

                                                        if (IsOpenSettingCompareDataSwitch)
                                                        {
                                                            int afterValue_Count = 0;
                                                            if (PublicData.Instance.DSCityRelocation != null && PublicData.Instance.DSCityRelocation.CityRelocation != null)
                                                            {
                                                                afterValue_Count = CheckData.ToInt(PublicData.Instance.DSCityRelocation.CityRelocation.Rows.Count);
                                                            }
                                                            afterValue = $"{broadcastParamValueTick}【{PublicData.Instance.strCityRelocationData}】 【{afterValue_Count}】";
                                                        }
                                                        break;
                                                        #endregion
                                                    }
                                                case "keywordsdata":
                                                    {
                                                        #region //关键字数据
                                                        if (IsOpenSettingCompareDataSwitch)
                                                        {
                                                            int beforeValue_Count = 0;
                                                            if (PublicData.Instance.keywordds != null && PublicData.Instance.keywordds.KeyWord != null)
                                                            {
                                                                beforeValue_Count = CheckData.ToInt(PublicData.Instance.keywordds.KeyWord.Rows.Count);
                                                            }
                                                            beforeValue = $"{broadcastParamValueTick}【{PublicData.Instance.strKeywordsData}】 【{beforeValue_Count}】";
                                                        }

                                                        isDealBroadcastParam = true;

                                                        // StringToSet turns the value into a data set, which
                                                        // is cast to KeyWordDS and replaces keywordds as a
                                                        // whole. A result of another type makes the cast
                                                        // throw into the per-argument catch, which keeps the
                                                        // old keyword data.
                                                        PublicData.Instance.keywordds = (SolteTro.LR.DS.KeyWordDS)CheckData.StringToSet(broadcastParamValue);

                                                        if (IsOpenSettingCompareDataSwitch)
                                                        {
                                                            int afterValue_Count = 0;
                                                            if (PublicData.Instance.keywordds != null && PublicData.Instance.keywordds.KeyWord != null)
                                                            {
                                                                afterValue_Count = CheckData.ToInt(PublicData.Instance.keywordds.KeyWord.Rows.Count);
                                                            }
                                                            afterValue = $"{broadcastParamValueTick}【{PublicData.Instance.strKeywordsData}】 【{afterValue_Count}】";
                                                        }
                                                        break;
                                                        #endregion
                                                    }
                                                case "baiduappkeylist":
                                                    {
                                                        #region //百度应用Key数据列表
                                                        if (IsOpenSettingCompareDataSwitch)
                                                        {
                                                            int beforeValue_Count = 0;
                                                            String beforeValue_Json = String.Empty;
                                                            try
                                                            {
                                                                // The snapshot reads the list inside an empty catch,
                                                                // so a serialization failure only blanks the compare
                                                                // text.
                                                                if (PublicData.baiDuAppKeyList != null)
                                                                {
                                                                    beforeValue_Count = PublicData.baiDuAppKeyList.Count;
                                                                    beforeValue_Json = PublicData.baiDuAppKeyList.ToJson();
                                                                }
                                                            }
                                                            catch { }
                                                            beforeValue = $"{broadcastParamValueTick}【{beforeValue_Json}】 【{beforeValue_Count}】";
                                                        }

                                                        isDealBroadcastParam = true;

                                                        // The list is replaced as a whole: created when
                                                        // missing, cleared otherwise, then refilled. An
                                                        // empty value therefore leaves an empty list instead
                                                        // of keeping the old keys.
                                                        if (PublicData.baiDuAppKeyList == null)
                                                        {
                                                            PublicData.baiDuAppKeyList = new List<BaiDuAppKey>();
                                                        }
                                                        else
                                                        {
                                                            PublicData.baiDuAppKeyList.Clear();
                                                        }

                                                        if (!String.IsNullOrWhiteSpace(broadcastParamValue))
                                                        {
                                                            // Trim('|') removes separators at both ends, and
                                                            // Split('|') keeps empty inner segments, which the
                                                            // blank test then skips. Example:
                                                            // "|id1,k1||id2,k2,x|" gives two entries, (id1,k1)
                                                            // and (id2,k2), and ignores the third part x. Unlike
                                                            // the translate-data case, no whitespace is removed
                                                            // and duplicate app ids are all kept.
                                                            String[] baiDuAppKeyDataArray = broadcastParamValue.Trim('|').Split('|');
                                                            if (baiDuAppKeyDataArray != null && baiDuAppKeyDataArray.Length > 0)
                                                            {
                                                                foreach (String baiDuAppKeyData in baiDuAppKeyDataArray)
                                                                {
                                                                    // Each entry has its own empty catch, so one bad
                                                                    // entry cannot stop the rest of the list from
                                                                    // loading.
                                                                    try
                                                                    {
                                                                        if (!String.IsNullOrWhiteSpace(baiDuAppKeyData))
                                                                        {
                                                                            String[] baiDuAppKeyDataSplit = baiDuAppKeyData.Split(',');
                                                                            if (baiDuAppKeyDataSplit != null && (baiDuAppKeyDataSplit.Length > 1))
                                                                            {
                                                                                String appId = baiDuAppKeyDataSplit[0];
                                                                                String secretKey = baiDuAppKeyDataSplit[1];

                                                                                // Both parts must be non-blank. An entry like "id,"
                                                                                // splits into "id" and "", passes the length test,
                                                                                // and is then dropped here.
                                                                                if (!String.IsNullOrWhiteSpace(appId) && !String.IsNullOrWhiteSpace(secretKey))
                                                                                {
                                                                                    BaiDuAppKey baiDuAppKeyValue = new BaiDuAppKey();
                                                                                    baiDuAppKeyValue.AppId = appId;
                                                                                    baiDuAppKeyValue.SecretKey = secretKey;
                                                                                    PublicData.baiDuAppKeyList.Add(baiDuAppKeyValue);
                                                                                }
                                                                            }
                                                                        }
                                                                    }
                                                                    catch { }
                                                                }
                                                            }
                                                        }

                                                        if (IsOpenSettingCompareDataSwitch)
                                                        {
                                                            int afterValue_Count = 0;
                                                            String afterValue_Json = String.Empty;
                                                            try
                                                            {
                                                                if (PublicData.baiDuAppKeyList != null)
                                                                {
                                                                    afterValue_Count = PublicData.baiDuAppKeyList.Count;
                                                                    afterValue_Json = PublicData.baiDuAppKeyList.ToJson();
                                                                }
                                                            }
                                                            catch { }
                                                            afterValue = $"{broadcastParamValueTick}【{afterValue_Json}】 【{afterValue_Count}】";
                                                        }
                                                        break;
                                                        #endregion
                                                    }
                                                case "resetcommitdatainfo":
                                                    {
                                                        #region //后台检查，命令为空或指定当前客服时执行
                                                        if (IsOpenSettingCompareDataSwitch)
                                                        {
                                                            beforeValue = "开始处理。";
                                                        }

                                                        // Same targeting rule as checkcommit. An empty value
                                                        // runs on every client, and a value equal to this
                                                        // client's lowercased operator id runs only here.
                                                        // RunInviteCountCheck is queued on the thread pool,
                                                        // so this method does not wait for it.
                                                        if (String.IsNullOrWhiteSpace(broadcastParamValue) || broadcastParamValue.ToLower() == currentOperatorIdLower)
                                                        {
                                                            isDealBroadcastParam = true;
                                                            ThreadPool.QueueUserWorkItem(new WaitCallback(RunInviteCountCheck), null);
                                                        }

                                                        if (IsOpenSettingCompareDataSwitch)
                                                        {
                                                            afterValue = "处理结束。";
                                                        }
                                                        break;
                                                        #endregion
                                                    }
                                                case "resetrobotinfo":
                                                    {
                                                        #region //后台检查，命令为空或指定当前客服时执行
                                                        if (IsOpenSettingCompareDataSwitch)
                                                        {
                                                            beforeValue = "开始处理。";
                                                        }

                                                        // Same targeting rule again, this time queuing
                                                        // BroadcastCommandResetRobotInfo. Clients not
                                                        // addressed leave isDealBroadcastParam false, but
                                                        // write no not-supported line because the name
                                                        // matched.
                                                        if (String.IsNullOrWhiteSpace(broadcastParamValue) || broadcastParamValue.ToLower() == currentOperatorIdLower)
                                                        {
                                                            isDealBroadcastParam = true;
                                                            ThreadPool.QueueUserWorkItem(new WaitCallback(BroadcastCommandResetRobotInfo), null);
                                                        }

                                                        if (IsOpenSettingCompareDataSwitch)
                                                        {
                                                            afterValue = "处理结束。";
                                                        }
                                                        break;
                                                        #endregion
                                                    }
                                                case "resetlrcomponentdata":
                                                    {
                                                        #region //后台发送广播命令
                                                        if (IsOpenSettingCompareDataSwitch)
                                                        {
                                                            beforeValue = "开始处理。";
                                                        }

                                                        // Unlike the targeted cases above, this one ignores
                                                        // the value and queues SendBroadcastCommandWorker on
                                                        // every client that receives the message.
                                                        isDealBroadcastParam = true;
                                                        ThreadPool.QueueUserWorkItem(new WaitCallback(SendBroadcastCommandWorker), null);

                                                        if (IsOpenSettingCompareDataSwitch)
                                                        {
                                                            afterValue = "处理结束。";
                                                        }
                                                        break;
                                                        #endregion
                                                    }
                                                case "setlixianxinxijieshouhef":
                                                    {
                                                        #region //客服权限、服务类型、上传文件大小、好友数据变更
                                                        // isDealBroadcastParam is set only when the list
                                                        // holds an entry for this operator. An empty value,
                                                        // an empty list or no matching entry leaves it
                                                        // false. Because the name was matched, nothing is
                                                        // logged as unsupported in those cases.
                                                        if (!String.IsNullOrWhiteSpace(broadcastParamValue))
                                                        {
                                                            OperatorChangedBroadcastCommandModel currentOperatorChanged = null;
                                                            // The value loses a further leading character, and
                                                            // the rest is parsed as a JSON array of
                                                            // operator-change entries. Invalid JSON throws into
                                                            // the per-argument catch before any field is
                                                            // changed.
                                                            String operatorChangedJson = broadcastParamValue.Substring(1);
                                                            if (!String.IsNullOrWhiteSpace(operatorChangedJson))
                                                            {
                                                                List<OperatorChangedBroadcastCommandModel> operatorChangedList = JsonConvert.DeserializeObject<List<OperatorChangedBroadcastCommandModel>>(operatorChangedJson);
                                                                if (operatorChangedList != null && operatorChangedList.Count > 0)
                                                                {
                                                                    foreach (OperatorChangedBroadcastCommandModel operatorChanged in operatorChangedList)
                                                                    {
                                                                        try
                                                                        {
                                                                            // The first entry whose OperatorId equals the
                                                                            // current operator id under == ends the search, so
                                                                            // later entries for the same operator are ignored.
                                                                            // This comparison does not lowercase, unlike the
                                                                            // targeted cases that use currentOperatorIdLower.
                                                                            // Each check has its own empty catch, so a failing
                                                                            // entry is just skipped.
                                                                            if (operatorChanged != null && !String.IsNullOrWhiteSpace(operatorChanged.OperatorId) && operatorChanged.OperatorId == PublicData.GetCurrentOperator().OperatorId)
                                                                            {
                                                                                currentOperatorChanged = operatorChanged;
                                                                                break;
                                                                            }
                                                                        }
                                                                        catch { }
                                                                    }
                                                                }
                                                            }

                                                            // The match is checked again before anything is
                                                            // applied, so a search that found nothing skips the
                                                            // whole block, including the before snapshot.
                                                            if (currentOperatorChanged != null && !String.IsNullOrWhiteSpace(currentOperatorChanged.OperatorId) && currentOperatorChanged.OperatorId == PublicData.GetCurrentOperator().OperatorId)
                                                            {
                                                                if (IsOpenSettingCompareDataSwitch)
                                                                {
                                                                    beforeValue = $"当前的值【{PublicData.Instance.quanxianint} {PublicData.Instance.serverkinds} {PublicData.Instance.uploadfilemaxsize} {PublicData.Instance.friends}】";
                                                                }

                                                                isDealBroadcastParam = true;

                                                                // Three separate flags collect what needs
                                                                // refreshing, so each event below is raised at most
                                                                // once even when several fields changed together.
                                                                Boolean IsNeedRebuildChatNode = false; //是否需要重建会话节点
                                                                Boolean IsNeedRebuildQuickReplyData = false; //是否需要重建快捷回复数据
                                                                Boolean IsNeedQuanXianChanged = false; //是否需要通知权限变更

                                                                try
                                                                {
                                                                    // A negative QuanXian leaves the permission
                                                                    // unchanged. A different non-negative value is
                                                                    // applied and requests both a chat-node rebuild and
                                                                    // the permission-changed event.
                                                                    if (currentOperatorChanged.QuanXian >= 0 && currentOperatorChanged.QuanXian != PublicData.Instance.quanxianint)
                                                                    {
                                                                        PublicData.Instance.quanxianint = currentOperatorChanged.QuanXian;
                                                                        IsNeedRebuildChatNode = true;
                                                                        IsNeedQuanXianChanged = true;
                                                                    }
                                                                }
                                                                catch { }

                                                                try
                                                                {
                                                                    // The current operator id is made part of the
                                                                    // friends list. Examples with operator id 7: "12,34"
                                                                    // becomes "7,12,34", an empty list becomes "7", and
                                                                    // exactly "7" stays "7". Full-width commas are then
                                                                    // turned into ASCII ones, so "7，12" becomes "7,12".
                                                                    String friendsValue = currentOperatorChanged.Friends;
                                                                    if (!String.IsNullOrWhiteSpace(friendsValue))
                                                                    {
                                                                        if (friendsValue != Convert.ToString(PublicData.GetCurrentOperator().OperatorId))
                                                                        {
                                                                            friendsValue = $"{PublicData.GetCurrentOperator().OperatorId},{friendsValue}";
                                                                        }
                                                                    }
                                                                    else
                                                                    {
                                                                        friendsValue = Convert.ToString(PublicData.GetCurrentOperator().OperatorId);
                                                                    }

                                                                    if (!String.IsNullOrWhiteSpace(friendsValue))
                                                                    {
                                                                        friendsValue = friendsValue.Replace("，", ",");
                                                                    }

                                                                    // Only when the normalized list differs from the
                                                                    // stored one is it replaced. A change requests both
                                                                    // a chat-node rebuild and a quick-reply rebuild.
                                                                    if (friendsValue != PublicData.Instance.friends)
                                                                    {
                                                                        PublicData.Instance.friends = friendsValue;
                                                                        IsNeedRebuildChatNode = true;
                                                                        IsNeedRebuildQuickReplyData = true;
                                                                    }
                                                                }
                                                                catch { }

                                                                try
                                                                {
                                                                    // Compared with != and applied without a range
                                                                    // check. A change requests only a chat-node rebuild.
                                                                    if (currentOperatorChanged.ServerKinds != PublicData.Instance.serverkinds)
                                                                    {
                                                                        PublicData.Instance.serverkinds = currentOperatorChanged.ServerKinds;
                                                                        IsNeedRebuildChatNode = true;
                                                                    }
                                                                }
                                                                catch { }

                                                                try
                                                                {
                                                                    // Negative sizes are ignored. This change sets no
                                                                    // refresh flag, so only the stored limit moves.
                                                                    if (currentOperatorChanged.UploadFileMaxSize >= 0 && currentOperatorChanged.UploadFileMaxSize != PublicData.Instance.uploadfilemaxsize)
                                                                    {
                                                                        PublicData.Instance.uploadfilemaxsize = currentOperatorChanged.UploadFileMaxSize;
                                                                    }
                                                                }
                                                                catch { }

                                                                try
                                                                {
                                                                    // Events are raised in a fixed order: permission
                                                                    // change first, then chat-node rebuild, then
                                                                    // quick-reply rebuild. Each gets null sender and
                                                                    // arguments, and each sits in its own try, so a
                                                                    // failing subscriber does not stop the next event.
                                                                    if (IsNeedQuanXianChanged)
                                                                    {
                                                                        if (onRefreshOperatorDataOperatorQuanXianChanged != null)
                                                                        {
                                                                            onRefreshOperatorDataOperatorQuanXianChanged(null, null);
                                                                        }
                                                                    }
                                                                }
                                                                catch { }

                                                                try
                                                                {
                                                                    if (IsNeedRebuildChatNode)
                                                                    {
                                                                        // dialogResult is fixed to Yes and no dialog is
                                                                        // shown. The rebuild event therefore fires whenever
                                                                        // IsNeedRebuildChatNode is true and a handler is
                                                                        // attached.
                                                                        DialogResult dialogResult = DialogResult.Yes;
                                                                        if (dialogResult == DialogResult.Yes)
                                                                        {
                                                                            if (onRefreshOperatorDataRebuildChatNode != null)
                                                                            {
                                                                                onRefreshOperatorDataRebuildChatNode(null, null);
                                                                            }
                                                                        }
                                                                    }
                                                                }
                                                                catch { }

                                                                try
                                                                {
                                                                    if (IsNeedRebuildQuickReplyData)
                                                                    {
                                                                        if (onRefreshOperatorDataRebuildQuickReplyData != null)
                                                                        {
                                                                            onRefreshOperatorDataRebuildQuickReplyData(null, null);
                                                                        }
                                                                    }
                                                                }
                                                                catch { }

                                                                if (IsOpenSettingCompareDataSwitch)
                                                                {
                                                                    afterValue = $"当前的值【{PublicData.Instance.quanxianint} {PublicData.Instance.serverkinds} {PublicData.Instance.uploadfilemaxsize} {PublicData.Instance.friends}】。IsNeedRebuildChatNode【{IsNeedRebuildChatNode}】。IsNeedQuanXianChanged【{IsNeedQuanXianChanged}】。IsNeedRebuildQuickReplyData【{IsNeedRebuildQuickReplyData}】。";
                                                                }
                                                            }
                                                        }
                                                        break;
                                                        #endregion
                                                    }
                                                case "quickreplypublicchanged":
                                                    {
                                                        #region //公共快捷回复数据变更
                                                        if (!String.IsNullOrWhiteSpace(broadcastParamValue))
                                                        {
                                                            QuickReplyChangedBroadcastCommandModel quickReplyChanged = null;
                                                            // Another leading character is removed, and the rest
                                                            // is parsed as a single change object. Invalid JSON
                                                            // throws into the per-argument catch.
                                                            String quickReplyChangedJson = broadcastParamValue.Substring(1);
                                                            if (!String.IsNullOrWhiteSpace(quickReplyChangedJson))
                                                            {
                                                                quickReplyChanged = JsonConvert.DeserializeObject<QuickReplyChangedBroadcastCommandModel>(quickReplyChangedJson);
                                                            }

                                                            // Only changes of type "public" with a non-blank
                                                            // language and modifier are handled. A payload of
                                                            // any other type reaching this case is ignored,
                                                            // leaving isDealBroadcastParam false, without a
                                                            // not-supported line.
                                                            if (quickReplyChanged != null && !String.IsNullOrWhiteSpace(quickReplyChanged.Lng) && !String.IsNullOrWhiteSpace(quickReplyChanged.Type) && quickReplyChanged.Type == "public" && !String.IsNullOrWhiteSpace(quickReplyChanged.ModifyOperatorId))
                                                            {
                                                                if (IsOpenSettingCompareDataSwitch)
                                                                {
                                                                    beforeValue = $"当前快捷回复【{PublicData.Instance.CurrentMainFrmChooseQuickReply_Type}】【{PublicData.Instance.CurrentMainFrmChooseQuickReply_Lng}】【{PublicData.Instance.CurrentMainFrmChooseQuickReply_Operator}】";
                                                                }

                                                                isDealBroadcastParam = true;

                                                                Boolean IsNeedRefreshQuickReplyData = false;
                                                                // A refresh is requested only when all four
                                                                // conditions hold: the main form shows the same
                                                                // type; it shows the same language; the operator it
                                                                // shows is the public quick-reply operator; and the
                                                                // change came from a different operator. The
                                                                // operator who made the edit is therefore not
                                                                // refreshed by their own broadcast.
                                                                if (quickReplyChanged.Type == PublicData.Instance.CurrentMainFrmChooseQuickReply_Type && quickReplyChanged.Lng == PublicData.Instance.CurrentMainFrmChooseQuickReply_Lng && PublicData.Instance.CurrentMainFrmChooseQuickReply_Operator == PublicData.GetPublicQuickReplyOperator() && quickReplyChanged.ModifyOperatorId != PublicData.GetCurrentOperator().OperatorId)
                                                                {
                                                                    IsNeedRefreshQuickReplyData = true;
                                                                }

                                                                if (IsNeedRefreshQuickReplyData)
                                                                {
                                                                    if (onRefreshOperatorDataRefreshQuickReplyDataPublic != null)
                                                                    {
                                                                        onRefreshOperatorDataRefreshQuickReplyDataPublic(null, null);
                                                                    }
                                                                }

                                                                if (IsOpenSettingCompareDataSwitch)
                                                                {
                                                                    afterValue = $"当前快捷回复【{PublicData.Instance.CurrentMainFrmChooseQuickReply_Type}】【{PublicData.Instance.CurrentMainFrmChooseQuickReply_Lng}】【{PublicData.Instance.CurrentMainFrmChooseQuickReply_Operator}】 IsNeedRefreshQuickReplyData【{IsNeedRefreshQuickReplyData}】";
                                                                }
                                                            }
                                                        }
                                                        break;
                                                        #endregion
                                                    }
                                                case "quickreplyprivatechanged":
                                                    {
                                                        #region //私有快捷回复数据变更
                                                        if (!String.IsNullOrWhiteSpace(broadcastParamValue))
                                                        {
                                                            QuickReplyChangedBroadcastCommandModel quickReplyChanged = null;
                                                            // Same stripping and parsing as the public case.
                                                            // Here the payload must be of type "private" and
                                                            // name the operator whose list changed.
                                                            String quickReplyChangedJson = broadcastParamValue.Substring(1);
                                                            if (!String.IsNullOrWhiteSpace(quickReplyChangedJson))
                                                            {
                                                                quickReplyChanged = JsonConvert.DeserializeObject<QuickReplyChangedBroadcastCommandModel>(quickReplyChangedJson);
                                                            }

                                                            if (quickReplyChanged != null && !String.IsNullOrWhiteSpace(quickReplyChanged.Lng) && !String.IsNullOrWhiteSpace(quickReplyChanged.Type) && quickReplyChanged.Type == "private" && !String.IsNullOrWhiteSpace(quickReplyChanged.OperatorId))
                                                            {
                                                                if (IsOpenSettingCompareDataSwitch)
                                                                {
                                                                    beforeValue = $"当前快捷回复【{PublicData.Instance.CurrentMainFrmChooseQuickReply_Type}】【{PublicData.Instance.CurrentMainFrmChooseQuickReply_Lng}】【{PublicData.Instance.CurrentMainFrmChooseQuickReply_Operator}】";
                                                                }

                                                                isDealBroadcastParam = true;

                                                                Boolean IsNeedRefreshQuickReplyData = false;
                                                                // A refresh happens only when the displayed type and
                                                                // language match and the displayed list belongs to
                                                                // the changed operator, and that operator is not the
                                                                // current one. So a change to another operator's
                                                                // private list reaches only clients currently
                                                                // viewing that list.
                                                                if (quickReplyChanged.Type == PublicData.Instance.CurrentMainFrmChooseQuickReply_Type && quickReplyChanged.Lng == PublicData.Instance.CurrentMainFrmChooseQuickReply_Lng && quickReplyChanged.OperatorId == PublicData.Instance.CurrentMainFrmChooseQuickReply_Operator && quickReplyChanged.OperatorId != PublicData.GetCurrentOperator().OperatorId)
                                                                {
                                                                    IsNeedRefreshQuickReplyData = true;
                                                                }

                                                                if (IsNeedRefreshQuickReplyData)
                                                                {
                                                                    if (onRefreshOperatorDataRefreshQuickReplyDataPrivate != null)
                                                                    {
                                                                        onRefreshOperatorDataRefreshQuickReplyDataPrivate(null, null);
                                                                    }
                                                                }

                                                                if (IsOpenSettingCompareDataSwitch)
                                                                {
                                                                    afterValue = $"当前快捷回复【{PublicData.Instance.CurrentMainFrmChooseQuickReply_Type}】【{PublicData.Instance.CurrentMainFrmChooseQuickReply_Lng}】【{PublicData.Instance.CurrentMainFrmChooseQuickReply_Operator}】 IsNeedRefreshQuickReplyData【{IsNeedRefreshQuickReplyData}】";
                                                                }
                                                            }
                                                        }
                                                        break;
                                                        #endregion
                                                    }
                                                case "autotransfer_chatnoreplyautotransferednoticeinfo":
                                                    {
                                                        #region //自动转接会话提醒信息
                                                        if (IsOpenSettingCompareDataSwitch)
                                                        {
                                                            String settingValue = (String)PublicData.LRSettings_cache.GetLRSettings(10029);
                                                            beforeValue = $"{broadcastParamValueTick}【{settingValue}】";
                                                        }

                                                        isDealBroadcastParam = true;
                                                        // Both notice texts are saved exactly as received,
                                                        // with no trimming or validation. An empty value
                                                        // clears the stored text.
                                                        PublicData.LRSettings_cache.SaveLRSettings(10029, broadcastParamValue);

                                                        if (IsOpenSettingCompareDataSwitch)
                                                        {
                                                            String settingValue = (String)PublicData.LRSettings_cache.GetLRSettings(10029);
                                                            afterValue = $"{broadcastParamValueTick}【{settingValue}】";
                                                        }
                                                        break;
                                                        #endregion
                                                    }
                                                case "autotransfer_chatnoreplyautotransferedtovisitornoticeinfo":
                                                    {
                                                        #region //自动转接会话给访客的提示信息
                                                        if (IsOpenSettingCompareDataSwitch)
                                                        {
                                                            String settingValue = (String)PublicData.LRSettings_cache.GetLRSettings(10030);
                                                            beforeValue = $"{broadcastParamValueTick}【{settingValue}】";
                                                        }

                                                        isDealBroadcastParam = true;
                                                        PublicData.LRSettings_cache.SaveLRSettings(10030, broadcastParamValue);

                                                        if (IsOpenSettingCompareDataSwitch)
                                                        {
                                                            String settingValue = (String)PublicData.LRSettings_cache.GetLRSettings(10030);
                                                            afterValue = $"{broadcastParamValueTick}【{settingValue}】";
                                                        }
                                                        break;
                                                        #endregion
                                                    }
                                                case "setautotransfer_chatnoreplyautotransferedtimecount":
                                                    {
                                                        #region //设置自动转接会话的时间和次数
                                                        if (IsOpenSettingCompareDataSwitch)
                                                        {
                                                            String setAutoTransferChatNoReplyAutoTransferedTimeInfo = (String)PublicData.LRSettings_cache.GetLRSettings(10031);
                                                            String setAutoTransferChatNoReplyAutoTransferedCountInfo = (String)PublicData.LRSettings_cache.GetLRSettings(10032);
                                                            beforeValue = $"时间_次数【{setAutoTransferChatNoReplyAutoTransferedTimeInfo}_{setAutoTransferChatNoReplyAutoTransferedCountInfo}】";
                                                        }

                                                        isDealBroadcastParam = true;
                                                        // The task flag is set before parsing, so the task
                                                        // recomputation after the loop runs even when the
                                                        // value is malformed.
                                                        isAutoTransferChatTaskChanged = true;
                                                        // Reset before parsing so that values from an
                                                        // earlier argument of the same message cannot leak
                                                        // into this one.
                                                        autoTransferChatNoReplyAutoTransferedTimeInfo = 0;
                                                        autoTransferChatNoReplyAutoTransferedCountInfo = 0;

                                                        try
                                                        {
                                                            if (!String.IsNullOrWhiteSpace(broadcastParamValue))
                                                            {
                                                                // The value is "time|count". Examples: "30|2" stores
                                                                // 30 and 2; "45" stores 45 and 0; "-5|3" stores 0
                                                                // and 3. A non-numeric part throws into the empty
                                                                // catch, which leaves that part and any later part
                                                                // at 0. Both settings are then saved, so the stored
                                                                // values are never negative.
                                                                String[] autoTransferChatNoReplyAutoTransferedTimeAndCountInfoArray = broadcastParamValue.Split('|');
                                                                if (autoTransferChatNoReplyAutoTransferedTimeAndCountInfoArray != null && autoTransferChatNoReplyAutoTransferedTimeAndCountInfoArray.Length > 0)
                                                                {
                                                                    if (autoTransferChatNoReplyAutoTransferedTimeAndCountInfoArray.Length > 0)
                                                                    {
                                                                        autoTransferChatNoReplyAutoTransferedTimeInfo = Convert.ToInt32(autoTransferChatNoReplyAutoTransferedTimeAndCountInfoArray[0].Trim());
                                                                        if (autoTransferChatNoReplyAutoTransferedTimeInfo < 0)
                                                                        {
                                                                            autoTransferChatNoReplyAutoTransferedTimeInfo = 0;
                                                                        }
                                                                    }

                                                                    if (autoTransferChatNoReplyAutoTransferedTimeAndCountInfoArray.Length > 1)
                                                                    {
                                                                        autoTransferChatNoReplyAutoTransferedCountInfo = Convert.ToInt32(autoTransferChatNoReplyAutoTransferedTimeAndCountInfoArray[1].Trim());
                                                                        if (autoTransferChatNoReplyAutoTransferedCountInfo < 0)
                                                                        {
                                                                            autoTransferChatNoReplyAutoTransferedCountInfo = 0;
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                        catch { }

                                                        PublicData.LRSettings_cache.SaveLRSettings(10031, autoTransferChatNoReplyAutoTransferedTimeInfo.ToString());
                                                        PublicData.LRSettings_cache.SaveLRSettings(10032, autoTransferChatNoReplyAutoTransferedCountInfo.ToString());

                                                        if (IsOpenSettingCompareDataSwitch)
                                                        {
                                                            String setAutoTransferChatNoReplyAutoTransferedTimeInfo = (String)PublicData.LRSettings_cache.GetLRSettings(10031);
                                                            String setAutoTransferChatNoReplyAutoTransferedCountInfo = (String)PublicData.LRSettings_cache.GetLRSettings(10032);
                                                            afterValue = $"时间_次数【{setAutoTransferChatNoReplyAutoTransferedTimeInfo}_{setAutoTransferChatNoReplyAutoTransferedCountInfo}】";
                                                        }
                                                        break;
                                                        #endregion
                                                    }
                                                case "setautotransfer_chatnoreplyautotransferedtype":
                                                    {
                                                        #region //设置自动转接会话的类型
                                                        if (IsOpenSettingCompareDataSwitch)
                                                        {
                                                            String settingValue = (String)PublicData.LRSettings_cache.GetLRSettings(10033);
                                                            beforeValue = $"{broadcastParamValueTick}【{settingValue}】";
                                                        }

                                                        isDealBroadcastParam = true;
                                                        isAutoTransferChatTaskChanged = true;
                                                        // Convert.ToInt32 followed by ToString normalizes
                                                        // the type, so " 02" is stored as "2". A non-numeric
                                                        // value throws before the save.
                                                        // isAutoTransferChatTaskChanged is already true by
                                                        // then, so the task is still rebuilt from the
                                                        // previously stored type.
                                                        autoTransferChatNoReplyAutoTransferedTypeInfo = Convert.ToInt32(broadcastParamValue).ToString();
                                                        PublicData.LRSettings_cache.SaveLRSettings(10033, autoTransferChatNoReplyAutoTransferedTypeInfo);

                                                        if (IsOpenSettingCompareDataSwitch)
                                                        {
                                                            String settingValue = (String)PublicData.LRSettings_cache.GetLRSettings(10033);
                                                            afterValue = $"{broadcastParamValueTick}【{settingValue}】";
                                                        }
                                                        break;
                                                        #endregion
                                                    }
                                                case "tencentmapkey":
                                                    {
                                                        #region //电脑端接口调用地图API Key值
                                                        // The three map-key cases apply only when
                                                        // IsOpen_BaiduMapInfo returns true. Otherwise the
                                                        // value is dropped silently. Each case sets
                                                        // IsNeedInitControlDataForCustomade_PBT56518394
                                                        // before saving, and stores the value raw, so an
                                                        // empty value clears the key.
                                                        if (PublicData.IsOpen_BaiduMapInfo())
                                                        {
                                                            if (IsOpenSettingCompareDataSwitch)
                                                            {
                                                                String settingValue = (String)PublicData.LRSettings_cache.GetLRSettings(10026);
                                                                beforeValue = $"{broadcastParamValueTick}【{settingValue}】";
                                                            }

                                                            isDealBroadcastParam = true;
                                                            PublicData.Instance.IsNeedInitControlDataForCustomade_PBT56518394 = true;
                                                            PublicData.LRSettings_cache.SaveLRSettings(10026, broadcastParamValue);

                                                            if (IsOpenSettingCompareDataSwitch)
                                                            {
                                                                String settingValue = (String)PublicData.LRSettings_cache.GetLRSettings(10026);
                                                                afterValue = $"{broadcastParamValueTick}【{settingValue}】";
                                                            }
                                                        }

                                                        break;
                                                        #endregion
                                                    }
                                                case "tencentmapsecretkey":
                                                    {
                                                        #region //电脑端接口调用地图API SecretKey值
                                                        if (PublicData.IsOpen_BaiduMapInfo())
                                                        {
                                                            if (IsOpenSettingCompareDataSwitch)
                                                            {
                                                                String settingValue = (String)PublicData.LRSettings_cache.GetLRSettings(10027);
                                                                beforeValue = $"{broadcastParamValueTick}【{settingValue}】";
                                                            }

                                                            isDealBroadcastParam = true;
                                                            PublicData.Instance.IsNeedInitControlDataForCustomade_PBT56518394 = true;
                                                            PublicData.LRSettings_cache.SaveLRSettings(10027, broadcastParamValue);

                                                            if (IsOpenSettingCompareDataSwitch)
                                                            {
                                                                String settingValue = (String)PublicData.LRSettings_cache.GetLRSettings(10027);
                                                                afterValue = $"{broadcastParamValueTick}【{settingValue}】";
                                                            }
                                                        }

                                                        break;
                                                        #endregion
                                                    }
                                                case "tencenthotspotmapsky":
                                                    {
                                                        #region //设置热点地图SKY
                                                        if (PublicData.IsOpen_BaiduMapInfo())
                                                        {
                                                            if (IsOpenSettingCompareDataSwitch)
                                                            {
                                                                String settingValue = (String)PublicData.LRSettings_cache.GetLRSettings(10028);
                                                                beforeValue = $"{broadcastParamValueTick}【{settingValue}】";
                                                            }

                                                            isDealBroadcastParam = true;
                                                            PublicData.Instance.IsNeedInitControlDataForCustomade_PBT56518394 = true;
                                                            PublicData.LRSettings_cache.SaveLRSettings(10028, broadcastParamValue);

                                                            if (IsOpenSettingCompareDataSwitch)
                                                            {
                                                                String settingValue = (String)PublicData.LRSettings_cache.GetLRSettings(10028);
                                                                afterValue = $"{broadcastParamValueTick}【{settingValue}】";
                                                            }
                                                        }

                                                        break;
                                                        #endregion
                                                    }
                                                // An unknown fixed name clears isMatchedParam, which
                                                // hands the argument to the scoped-name chain below.
                                                default:
                                                    {
                                                        isMatchedParam = false;
                                                        break;
                                                    }
                                            }
                                        }

                                        // Scoped names carry the lowercased company id, and some
                                        // also carry the operator id as a prefix. One broadcast
                                        // can thus hold settings for many companies or operators,
                                        // and each client applies only its own. Example with
                                        // company id "c9": "robotname_c9" matches, while
                                        // "robotname_d1" matches nothing and is logged as
                                        // unsupported.
                                        if (!isMatchedParam)
                                        {
                                            #region //按当前客服区分的本地参数
                                            // The substring test groups the two auto-transfer
                                            // names. A name containing "autotransferchattask" that
                                            // matches neither exact form ends the chain without
                                            // applying anything, and is reported as unsupported.
                                            if (broadcastParamValueTick.Contains("autotransferchattask"))
                                            {
                                                if (broadcastParamValueTick == $"autotransferchattasktime_{currentCompanyIdLower}".ToLower())
                                                {
                                                    if (IsOpenSettingCompareDataSwitch)
                                                    {
                                                        String settingValue = (String)PublicData.LRSettings_cache.GetLRSettings(10016);
                                                        beforeValue = $"{broadcastParamValueTick}【{settingValue}】";
                                                    }

                                                    isDealBroadcastParam = true;
                                                    // The flag is set before the conversion. A
                                                    // non-numeric time therefore throws without saving
                                                    // setting 10016, yet the switch in setting 10001 is
                                                    // still recomputed after the loop. The conversion
                                                    // also normalizes the stored text, so "060" is saved
                                                    // as "60".
                                                    isAutoTransferChatSettingChanged = true;
                                                    PublicData.LRSettings_cache.SaveLRSettings(10016, Convert.ToInt32(broadcastParamValue).ToString());

                                                    if (IsOpenSettingCompareDataSwitch)
                                                    {
                                                        String settingValue = (String)PublicData.LRSettings_cache.GetLRSettings(10016);
                                                        afterValue = $"{broadcastParamValueTick}【{settingValue}】";
                                                    }
                                                }
                                                else if (broadcastParamValueTick == $"autotransferchattaskmsg_{currentCompanyIdLower}".ToLower())
                                                {
                                                    if (IsOpenSettingCompareDataSwitch)
                                                    {
                                                        String settingValue = (String)PublicData.LRSettings_cache.GetLRSettings(10002);
                                                        beforeValue = $"{broadcastParamValueTick}【{settingValue}】";
                                                    }

                                                    isDealBroadcastParam = true;
                                                    isAutoTransferChatSettingChanged = true;
                                                    // The message text is stored raw. An empty message
                                                    // later makes the recomputed switch in setting 10001
                                                    // "0" even with a positive time.
                                                    PublicData.LRSettings_cache.SaveLRSettings(10002, broadcastParamValue);

                                                    if (IsOpenSettingCompareDataSwitch)
                                                    {
                                                        String settingValue = (String)PublicData.LRSettings_cache.GetLRSettings(10002);
                                                        afterValue = $"{broadcastParamValueTick}【{settingValue}】";
                                                    }
                                                }
                                            }
                                            else if (broadcastParamValueTick == $"setlrclientcontrolcontainhtmlapimoredomainnameline_{currentCompanyIdLower}".ToLower())
                                            {
                                                if (IsOpenSettingCompareDataSwitch)
                                                {
                                                    String settingValue = (String)PublicData.LRSettings_cache.GetLRSettings(10020);
                                                    beforeValue = $"{broadcastParamValueTick}【{settingValue}】";
                                                }

                                                isDealBroadcastParam = true;
                                                // The two domain-line values here are stored raw,
                                                // with no prefix or URL check.
                                                PublicData.LRSettings_cache.SaveLRSettings(10020, broadcastParamValue);

                                                if (IsOpenSettingCompareDataSwitch)
                                                {
                                                    String settingValue = (String)PublicData.LRSettings_cache.GetLRSettings(10020);
                                                    afterValue = $"{broadcastParamValueTick}【{settingValue}】";
                                                }
                                            }
                                            else if (broadcastParamValueTick == $"setlrclientcontrolmp3moredomainnameline_{currentCompanyIdLower}".ToLower())
                                            {
                                                if (IsOpenSettingCompareDataSwitch)
                                                {
                                                    String settingValue = (String)PublicData.LRSettings_cache.GetLRSettings(10021);
                                                    beforeValue = $"{broadcastParamValueTick}【{settingValue}】";
                                                }

                                                isDealBroadcastParam = true;
                                                PublicData.LRSettings_cache.SaveLRSettings(10021, broadcastParamValue);

                                                if (IsOpenSettingCompareDataSwitch)
                                                {
                                                    String settingValue = (String)PublicData.LRSettings_cache.GetLRSettings(10021);
                                                    afterValue = $"{broadcastParamValueTick}【{settingValue}】";
                                                }
                                            }
                                            else if (broadcastParamValueTick == $"setisusebaiduapiwebpage_{currentCompanyIdLower}".ToLower())
                                            {
                                                if (IsOpenSettingCompareDataSwitch)
                                                {
                                                    String settingValue = (String)PublicData.LRSettings_cache.GetLRSettings(10022);
                                                    beforeValue = $"{broadcastParamValueTick}【{settingValue}】";
                                                }

                                                isDealBroadcastParam = true;
                                                String SetIsUseBaiduApiWebpage = broadcastParamValue;
                                                if (!String.IsNullOrWhiteSpace(SetIsUseBaiduApiWebpage))
                                                {
                                                    String setIsUseBaiduApiWebpageLower = SetIsUseBaiduApiWebpage.ToLower();
                                                    if (!(setIsUseBaiduApiWebpageLower.Contains("http://") || setIsUseBaiduApiWebpageLower.Contains("https://")))
                                                    {
                                                        SetIsUseBaiduApiWebpage = String.Empty;
                                                    }
                                                }
                                                PublicData.LRSettings_cache.SaveLRSettings(10022, SetIsUseBaiduApiWebpage);

                                                if (IsOpenSettingCompareDataSwitch)
                                                {
                                                    String settingValue = (String)PublicData.LRSettings_cache.GetLRSettings(10022);
                                                    afterValue = $"{broadcastParamValueTick}【{settingValue}】";
                                                }
                                            }
                                            else if (broadcastParamValueTick == $"{currentOperatorIdLower}_setisusebaidutranslatedomainnameline_{currentCompanyIdLower}".ToLower())
                                            {
                                                if (IsOpenSettingCompareDataSwitch)
                                                {
                                                    String settingValue = (String)PublicData.LRSettings_cache.GetLRSettings(10014);
                                                    beforeValue = $"{broadcastParamValueTick}【{settingValue}】";
                                                }

                                                isDealBroadcastParam = true;
                                                String isUseBaiduTranslateDomainName = broadcastParamValue;
                                                if (!String.IsNullOrWhiteSpace(isUseBaiduTranslateDomainName))
                                                {
                                                    // Same prefix rule as robothtserverurl. A non-empty
                                                    // value without "ixraria" gets
                                                    // PublicData.Instance.serverurl in front, and an
                                                    // empty value clears setting 10014.
                                                    if (!isUseBaiduTranslateDomainName.ToLower().Contains("ixraria"))
                                                    {
                                                        isUseBaiduTranslateDomainName = $"{PublicData.Instance.serverurl}{isUseBaiduTranslateDomainName}";
                                                    }
                                                }
                                                PublicData.LRSettings_cache.SaveLRSettings(10014, isUseBaiduTranslateDomainName);

                                                if (IsOpenSettingCompareDataSwitch)
                                                {
                                                    String settingValue = (String)PublicData.LRSettings_cache.GetLRSettings(10014);
                                                    afterValue = $"{broadcastParamValueTick}【{settingValue}】";
                                                }
                                            }
                                            else if (broadcastParamValueTick == $"{currentOperatorIdLower}_tuoguancheckgroupsettingtitlesname_2_{currentCompanyIdLower}".ToLower())
                                            {
                                                #region //客服在线离线组接待的标题
                                                // The titles for groups 2 and 7 use separate names
                                                // and separate settings, 10023 and 10024. Both are
                                                // operator-scoped and stored raw.
                                                if (IsOpenSettingCompareDataSwitch)
                                                {
                                                    String setCheckGroupSettingTitlesnameInfo = (String)PublicData.LRSettings_cache.GetLRSettings(10023);
                                                    beforeValue = $"{broadcastParamValueTick}【{setCheckGroupSettingTitlesnameInfo}】";
                                                }

                                                isDealBroadcastParam = true;
                                                PublicData.LRSettings_cache.SaveLRSettings(10023, broadcastParamValue);

                                                if (IsOpenSettingCompareDataSwitch)
                                                {
                                                    String setCheckGroupSettingTitlesnameInfo = (String)PublicData.LRSettings_cache.GetLRSettings(10023);
                                                    afterValue = $"{broadcastParamValueTick}【{setCheckGroupSettingTitlesnameInfo}】";
                                                }
                                                #endregion
                                            }
                                            else if (broadcastParamValueTick == $"{currentOperatorIdLower}_tuoguancheckgroupsettingtitlesname_7_{currentCompanyIdLower}".ToLower())
                                            {
                                                #region //客服在线离线组接待的标题
                                                if (IsOpenSettingCompareDataSwitch)
                                                {
                                                    String setCheckGroupSettingTitlesnameInfo = (String)PublicData.LRSettings_cache.GetLRSettings(10024);
                                                    beforeValue = $"{broadcastParamValueTick}【{setCheckGroupSettingTitlesnameInfo}】";
                                                }

                                                isDealBroadcastParam = true;
                                                PublicData.LRSettings_cache.SaveLRSettings(10024, broadcastParamValue);

                                                if (IsOpenSettingCompareDataSwitch)
                                                {
                                                    String setCheckGroupSettingTitlesnameInfo = (String)PublicData.LRSettings_cache.GetLRSettings(10024);
                                                    afterValue = $"{broadcastParamValueTick}【{setCheckGroupSettingTitlesnameInfo}】";
                                                }
                                                #endregion
                                            }
                                            else if (broadcastParamValueTick == $"{currentOperatorIdLower}_setbaiduapiprivatewebpage_{currentCompanyIdLower}".ToLower())
                                            {
                                                if (IsOpenSettingCompareDataSwitch)
                                                {
                                                    String settingValue = (String)PublicData.LRSettings_cache.GetLRSettings(10025);
                                                    beforeValue = $"{broadcastParamValueTick}【{settingValue}】";
                                                }

                                                isDealBroadcastParam = true;
                                                String setBaiduApiPrivateWebpage = broadcastParamValue;
                                                if (!String.IsNullOrWhiteSpace(setBaiduApiPrivateWebpage))
                                                {
                                                    String setBaiduApiPrivateWebpageLower = setBaiduApiPrivateWebpage.ToLower();
                                                    // Same URL rule as the public page, applied to the
                                                    // operator-scoped setting 10025. A value without an
                                                    // http or https scheme is stored as empty.
                                                    if (!(setBaiduApiPrivateWebpageLower.Contains("http://") || setBaiduApiPrivateWebpageLower.Contains("https://")))
                                                    {
                                                        setBaiduApiPrivateWebpage = String.Empty;
                                                    }
                                                }
                                                PublicData.LRSettings_cache.SaveLRSettings(10025, setBaiduApiPrivateWebpage);

                                                if (IsOpenSettingCompareDataSwitch)
                                                {
                                                    String settingValue = (String)PublicData.LRSettings_cache.GetLRSettings(10025);
                                                    afterValue = $"{broadcastParamValueTick}【{settingValue}】";
                                                }
                                            }
                                            else if (broadcastParamValueTick == $"{currentOperatorIdLower}_setisuseownbaidutranslatedomainnameline_{currentCompanyIdLower}".ToLower())
                                            {
                                                if (IsOpenSettingCompareDataSwitch)
                                                {
                                                    String settingValue = (String)PublicData.LRSettings_cache.GetLRSettings(10015);
                                                    beforeValue = $"{broadcastParamValueTick}【{settingValue}】";
                                                }

                                                isDealBroadcastParam = true;
                                                // Stored raw in setting 10015. This name only
                                                // matches on the operator's own client.
                                                PublicData.LRSettings_cache.SaveLRSettings(10015, broadcastParamValue);

                                                if (IsOpenSettingCompareDataSwitch)
                                                {
                                                    String settingValue = (String)PublicData.LRSettings_cache.GetLRSettings(10015);
                                                    afterValue = $"{broadcastParamValueTick}【{settingValue}】";
                                                }
                                            }
                                            else if (broadcastParamValueTick == $"setbaiduapipublicdomainnameline_{currentCompanyIdLower}".ToLower())
                                            {
                                                if (IsOpenSettingCompareDataSwitch)
                                                {
                                                    String settingValue = (String)PublicData.LRSettings_cache.GetLRSettings(10011);
                                                    beforeValue = $"{broadcastParamValueTick}【{settingValue}】";
                                                }

                                                isDealBroadcastParam = true;
                                                // Company-scoped and stored raw in setting 10011,
                                                // with no URL check.
                                                PublicData.LRSettings_cache.SaveLRSettings(10011, broadcastParamValue);

                                                if (IsOpenSettingCompareDataSwitch)
                                                {
                                                    String settingValue = (String)PublicData.LRSettings_cache.GetLRSettings(10011);
                                                    afterValue = $"{broadcastParamValueTick}【{settingValue}】";
                                                }
                                            }
                                            else if (broadcastParamValueTick.Contains("chatnoreply"))
                                            {
                                                if (broadcastParamValueTick == $"autotransfer_chatnoreplyautotransferedtime_{currentCompanyIdLower}".ToLower())
                                                {
                                                    #region //超时未回复的时间间隔
                                                    if (IsOpenSettingCompareDataSwitch)
                                                    {
                                                        String settingValue = (String)PublicData.LRSettings_cache.GetLRSettings(10018);
                                                        beforeValue = $"{broadcastParamValueTick}【{settingValue}】";
                                                    }

                                                    isDealBroadcastParam = true;
                                                    // Setting the flag first means the reply-timeout
                                                    // task is recomputed after the loop even if the
                                                    // interval text is not a number. The save, however,
                                                    // is skipped in that case.
                                                    isCSAnswerTimeOutSettingChanged = true;
                                                    PublicData.LRSettings_cache.SaveLRSettings(10018, Convert.ToInt32(broadcastParamValue).ToString());

                                                    if (IsOpenSettingCompareDataSwitch)
                                                    {
                                                        String settingValue = (String)PublicData.LRSettings_cache.GetLRSettings(10018);
                                                        afterValue = $"{broadcastParamValueTick}【{settingValue}】";
                                                    }
                                                    #endregion
                                                }
                                                else if (broadcastParamValueTick == $"autotransfer_chatnoreplyautotransferedmsginfo_{currentCompanyIdLower}".ToLower())
                                                {
                                                    #region //超时未回复的提醒信息
                                                    if (IsOpenSettingCompareDataSwitch)
                                                    {
                                                        String settingValue = (String)PublicData.LRSettings_cache.GetLRSettings(10019);
                                                        beforeValue = $"{broadcastParamValueTick}【{settingValue}】";
                                                    }

                                                    isDealBroadcastParam = true;
                                                    // The reminder text is stored raw. The recomputation
                                                    // after the loop turns the task off when this text
                                                    // has neither visible text nor a usable image.
                                                    isCSAnswerTimeOutSettingChanged = true;
                                                    PublicData.LRSettings_cache.SaveLRSettings(10019, broadcastParamValue);

                                                    if (IsOpenSettingCompareDataSwitch)
                                                    {
                                                        String settingValue = (String)PublicData.LRSettings_cache.GetLRSettings(10019);
                                                        afterValue = $"{broadcastParamValueTick}【{settingValue}】";
                                                    }
                                                    #endregion
                                                }
                                            }
                                            else if (broadcastParamValueTick == $"robotname_{currentCompanyIdLower}".ToLower())
                                            {
                                                if (IsOpenSettingCompareDataSwitch)
                                                {
                                                    beforeValue = $"{broadcastParamValueTick}【{PublicData.Instance.robotname}】";
                                                }

                                                isDealBroadcastParam = true;
                                                // The robot name is replaced as received, so an
                                                // empty value blanks it.
                                                PublicData.Instance.robotname = broadcastParamValue;

                                                if (IsOpenSettingCompareDataSwitch)
                                                {
                                                    afterValue = $"{broadcastParamValueTick}【{PublicData.Instance.robotname}】";
                                                }
                                            }
                                            else if (broadcastParamValueTick == $"chatend_on_{currentCompanyIdLower}".ToLower())
                                            {
                                                if (IsOpenSettingCompareDataSwitch)
                                                {
                                                    beforeValue = $"{broadcastParamValueTick}【{PublicData.Instance.chatend_on}】";
                                                }

                                                isDealBroadcastParam = true;
                                                // Both chat-end names raise
                                                // isChatEndCountDownChanged, so the timer state is
                                                // recomputed after the loop. Convert.ToBoolean
                                                // throws for anything but true or false, which
                                                // leaves chatend_on unchanged while the
                                                // recomputation still runs.
                                                isChatEndCountDownChanged = true;
                                                PublicData.Instance.chatend_on = Convert.ToBoolean(broadcastParamValue);

                                                if (IsOpenSettingCompareDataSwitch)
                                                {
                                                    afterValue = $"{broadcastParamValueTick}【{PublicData.Instance.chatend_on}】";
                                                }
                                            }
                                            else if (broadcastParamValueTick == $"chatendtime_{currentCompanyIdLower}".ToLower())
                                            {
                                                if (IsOpenSettingCompareDataSwitch)
                                                {
                                                    beforeValue = $"{broadcastParamValueTick}【{PublicData.Instance.chatendtime}】";
                                                }

                                                isDealBroadcastParam = true;
                                                isChatEndCountDownChanged = true;
                                                // An empty or non-numeric time throws and keeps the
                                                // old chatendtime. The flag set just before still
                                                // triggers the timer recomputation.
                                                PublicData.Instance.chatendtime = Convert.ToInt32(broadcastParamValue);

                                                if (IsOpenSettingCompareDataSwitch)
                                                {
                                                    afterValue = $"{broadcastParamValueTick}【{PublicData.Instance.chatendtime}】";
                                                }
                                            }
                                            else if (broadcastParamValueTick == $"autoinputallowaccessinfo_{currentCompanyIdLower}".ToLower())
                                            {
                                                if (IsOpenSettingCompareDataSwitch)
                                                {
                                                    beforeValue = $"{broadcastParamValueTick}【{AppHelper.IsOpenAutoInputAllowAccessInfo}】";
                                                }

                                                isDealBroadcastParam = true;
                                                // Parsed with Convert.ToBoolean like chatend_on.
                                                // This value has no follow-up recomputation.
                                                AppHelper.IsOpenAutoInputAllowAccessInfo = Convert.ToBoolean(broadcastParamValue);

                                                if (IsOpenSettingCompareDataSwitch)
                                                {
                                                    afterValue = $"{broadcastParamValueTick}【{AppHelper.IsOpenAutoInputAllowAccessInfo}】";
                                                }
                                            }

                                            // Reached only for names rejected by the fixed-name
                                            // switch and by every scoped name. Names that matched
                                            // a fixed case but were skipped by an inner condition
                                            // never get here.
                                            if (!isDealBroadcastParam)
                                            {
                                                if (IsOpenDealBroadcastCommandMsgLog_NotSupport)
                                                {
                                                    DealBroadcastCommandMsgLog($"DealReceiveBroadcastCommandMsg 【{isBroadcastCommand}】 receiveBroadcastCommand_msgContent【{msgContent}】 不支持的广播参数 broadcastParam_key【{broadcastParam}】 broadcastParamValue_value【{broadcastParamValue}】 receiveBroadcastCommand_Yl_Cmd【{receiveBroadcastCommand_Yl_Cmd}】");
                                                }
                                            }
                                            #endregion
                                        }
                                        break;
                                        #endregion
                                    }
                                case "robotsetting":
                                    {
                                        #region //机器人配置管理基本信息
                                        // robotsetting arguments are ignored entirely, without
                                        // logging, when
                                        // IsOpenBroadcastCommandFunc_Receive_RobotSetting is off.
                                        if (IsOpenBroadcastCommandFunc_Receive_RobotSetting)
                                        {
                                            if (IsOpenSettingCompareDataSwitch)
                                            {
                                                beforeValue = (String)PublicData.GetRobotSettingValue(broadcastParam);
                                            }

                                            // Reflection checks that tuoGuanRobotManage has a
                                            // public instance property with this name, ignoring
                                            // case, before SetRobotSettingValue writes it.
                                            // "robotname" and "RobotName" therefore reach the same
                                            // property, and unknown names are logged instead of
                                            // written.
                                            if (PublicData.tuoGuanRobotManage.GetType().GetProperty(broadcastParam, BindingFlags.IgnoreCase | BindingFlags.Public | BindingFlags.Instance) != null)
                                            {
                                                isDealBroadcastParam = true;
                                                PublicData.SetRobotSettingValue(broadcastParam, broadcastParamValue);
                                            }
                                            else
                                            {
                                                if (IsOpenDealBroadcastCommandMsgLog_NotSupport)
                                                {
                                                    DealBroadcastCommandMsgLog($"DealReceiveBroadcastCommandMsg 【{isBroadcastCommand}】 receiveBroadcastCommand_msgContent【{msgContent}】 不支持的广播参数 broadcastParam_key【{broadcastParam}】 broadcastParamValue_value【{broadcastParamValue}】 receiveBroadcastCommand_Yl_Cmd【{receiveBroadcastCommand_Yl_Cmd}】");
                                                }
                                            }

                                            if (IsOpenSettingCompareDataSwitch)
                                            {
                                                afterValue = (String)PublicData.GetRobotSettingValue(broadcastParam);
                                            }
                                        }
                                        break;
                                        #endregion
                                    }
                                default:
                                    {
                                        #region 以后增添的新的广播操作，可以先进行记录
                                        // An unknown command is logged once per argument element,
                                        // so a message with three arguments writes three lines.
                                        if (IsOpenDealBroadcastCommandMsgLog_NotSupport)
                                        {
                                            DealBroadcastCommandMsgLog($"DealReceiveBroadcastCommandMsg 【{isBroadcastCommand}】 receiveBroadcastCommand_msgContent【{msgContent}】 不支持的广播命令 broadcastParam_key【{broadcastParam}】 broadcastParamValue_value【{broadcastParamValue}】 receiveBroadcastCommand_Yl_Cmd【{receiveBroadcastCommand_Yl_Cmd}】");
                                        }
                                        break;
                                        #endregion
                                    }
                            }

                            #region 可以在这里看到日志，比较修改前后的值
                            // The compare line needs both switches. IsOpenSettingCompareDataSwitch
                            // fills the snapshots, and IsOpenSettingCompareDataLog writes them
                            // out. With only the first on, the snapshots are computed but
                            // discarded.
                            if (IsOpenSettingCompareDataSwitch)
                            {
                                String compareDataValue = $"receiveBroadcastCommand_Yl_Cmd【{receiveBroadcastCommand_Yl_Cmd}】 broadcastParam【{broadcastParam}】 broadcastParamValue【{broadcastParamValue}】 isDealBroadcastParam【{isDealBroadcastParam}】 beforeValue【{beforeValue}】 afterValue【{afterValue}】";
                                if (IsOpenSettingCompareDataLog)
                                {
                                    DealBroadcastCommandMsgLog($"DealReceiveBroadcastCommandMsg【{isBroadcastCommand}】 比较数据【{compareDataValue}】");
                                }
                            }
                            #endregion
                        }
                        catch (Exception ex)
                        {
                            // An error inside one argument is logged and swallowed, so the loop
                            // continues with the next element. It does not change result, which
                            // can still become true.
                            if (IsOpenDealBroadcastCommandMsgLog_Exception)
                            {
                                DealBroadcastCommandMsgLog($"DealReceiveBroadcastCommandMsg 【{isBroadcastCommand}】 receiveBroadcastCommand_msgContent【{msgContent}】 Exception【{ex.Message}】 broadcastParam【{broadcastParam}】 broadcastParamValue【{broadcastParamValue}】");
                            }
                        }
                        #endregion
                    }

                    #region 参数变更后，重新计算相关的任务设置
                    // The four recomputations form an else-if chain checked in this order, so only
                    // the first raised flag is acted on per message. For example, a message that
                    // changes both the auto-transfer time and chatendtime recomputes only setting
                    // 10001.
                    if (isAutoTransferChatSettingChanged)
                    {
                        String beforeValue = String.Empty;
                        String afterValue = String.Empty;
                        try
                        {
                            if (IsOpenSettingCompareDataSwitch)
                            {
                                String settingValue = (String)PublicData.LRSettings_cache.GetLRSettings(10001);
                                beforeValue = $"10001【{settingValue}】";
                            }

                            String autoTransferChatSwitchValue = String.Empty;
                            // Setting 10001 becomes "1" when the stored time is positive and the
                            // stored message is not blank, and "0" otherwise. Examples: time "60"
                            // with message "hi" gives "1"; time "0" or an empty message gives "0".
                            // Reading both from the cache lets a message that changed only one of
                            // them combine it with the other's stored value.
                            Int32 autoTransferChatTime = Convert.ToInt32(PublicData.LRSettings_cache.GetLRSettings(10016));
                            String autoTransferChatMsg = (String)PublicData.LRSettings_cache.GetLRSettings(10002);
                            if (autoTransferChatTime > 0 && !String.IsNullOrWhiteSpace(autoTransferChatMsg))
                            {
                                autoTransferChatSwitchValue = "1";
                            }
                            else
                            {
                                autoTransferChatSwitchValue = "0";
                            }
                            PublicData.LRSettings_cache.SaveLRSettings(10001, autoTransferChatSwitchValue);

                            if (IsOpenSettingCompareDataSwitch)
                            {
                                String settingValue = (String)PublicData.LRSettings_cache.GetLRSettings(10001);
                                afterValue = $"10001【{settingValue}】";
                            }

                            if (IsOpenSettingCompareDataSwitch)
                            {
                                String compareDataValue = $"receiveBroadcastCommand_Yl_Cmd【{receiveBroadcastCommand_Yl_Cmd}】 isAutoTransferChatSettingChanged【{isAutoTransferChatSettingChanged}】 beforeValue【{beforeValue}】 afterValue【{afterValue}】 自动转接会话设置";
                                if (IsOpenSettingCompareDataLog)
                                {
                                    DealBroadcastCommandMsgLog($"DealReceiveBroadcastCommandMsg【{isBroadcastCommand}】 比较数据【{compareDataValue}】");
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            if (IsOpenDealBroadcastCommandMsgLog_Exception)
                            {
                                DealBroadcastCommandMsgLog($"DealReceiveBroadcastCommandMsg 【{isBroadcastCommand}】 receiveBroadcastCommand_msgContent【{msgContent}】 Exception【{ex.Message}】 isAutoTransferChatSettingChanged【{isAutoTransferChatSettingChanged}】 自动转接会话设置");
                            }
                        }
                    }
                    else if (isCSAnswerTimeOutSettingChanged)
                    {
                        String beforeValue = String.Empty;
                        String afterValue = String.Empty;
                        try
                        {
                            if (IsOpenSettingCompareDataSwitch)
                            {
                                beforeValue = $"{PublicData.csAnswerTimeOutTask.CSAnswerTimeOutTaskSwitch}_{PublicData.csAnswerTimeOutTask.CSAnswerTimeOutTimeInterval}_{PublicData.csAnswerTimeOutTask.CSAnswerTimeOutAutoMsgInfo}";
                            }

                            // The interval and the reminder are read back from the cache rather
                            // than from the loop, so earlier stored values fill in whichever one
                            // this message did not send.
                            Int32 csAnswerTimeOutTimeInterval = Convert.ToInt32(PublicData.LRSettings_cache.GetLRSettings(10018));
                            String csAnswerTimeOutAutoMsgInfo = (String)PublicData.LRSettings_cache.GetLRSettings(10019);
                            // A positive interval is kept only if the reminder has visible text
                            // after RemoveHtml, or at least one image found by
                            // GetHtmlImageUrlListNoFaceUrl. Example: "<p> </p>" has no text and no
                            // image, so the interval drops to 0 and the task is switched off.
                            if (csAnswerTimeOutTimeInterval > 0)
                            {
                                String csAnswerTimeOutAutoMsgText = CheckData.RemoveHtml(csAnswerTimeOutAutoMsgInfo);
                                if (String.IsNullOrWhiteSpace(csAnswerTimeOutAutoMsgText))
                                {
                                    List<String> csAnswerTimeOutAutoMsgImageList = CheckData.GetHtmlImageUrlListNoFaceUrl(csAnswerTimeOutAutoMsgInfo);
                                    if (csAnswerTimeOutAutoMsgImageList == null || csAnswerTimeOutAutoMsgImageList.Count == 0)
                                    {
                                        csAnswerTimeOutTimeInterval = 0;
                                    }
                                }
                            }

                            // Either the task is enabled with the stored interval and reminder, or
                            // it is disabled with both cleared. After this step it does not hold a
                            // positive interval together with an empty reminder.
                            if (csAnswerTimeOutTimeInterval > 0)
                            {
                                PublicData.csAnswerTimeOutTask.CSAnswerTimeOutTaskSwitch = true;
                                PublicData.csAnswerTimeOutTask.CSAnswerTimeOutTimeInterval = csAnswerTimeOutTimeInterval;
                                PublicData.csAnswerTimeOutTask.CSAnswerTimeOutAutoMsgInfo = csAnswerTimeOutAutoMsgInfo;
                            }
                            else
                            {
                                PublicData.csAnswerTimeOutTask.CSAnswerTimeOutTaskSwitch = false;
                                PublicData.csAnswerTimeOutTask.CSAnswerTimeOutTimeInterval = 0;
                                PublicData.csAnswerTimeOutTask.CSAnswerTimeOutAutoMsgInfo = String.Empty;
                            }

                            if (IsOpenSettingCompareDataSwitch)
                            {
                                afterValue = $"{PublicData.csAnswerTimeOutTask.CSAnswerTimeOutTaskSwitch}_{PublicData.csAnswerTimeOutTask.CSAnswerTimeOutTimeInterval}_{PublicData.csAnswerTimeOutTask.CSAnswerTimeOutAutoMsgInfo}";
                            }

                            if (IsOpenSettingCompareDataSwitch)
                            {
                                String compareDataValue = $"receiveBroadcastCommand_Yl_Cmd【{receiveBroadcastCommand_Yl_Cmd}】 isCSAnswerTimeOutSettingChanged【{isCSAnswerTimeOutSettingChanged}】 beforeValue【{beforeValue}】 afterValue【{afterValue}】 超时未回复提醒设置";
                                if (IsOpenSettingCompareDataLog)
                                {
                                    DealBroadcastCommandMsgLog($"DealReceiveBroadcastCommandMsg【{isBroadcastCommand}】 比较数据【{compareDataValue}】");
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            if (IsOpenDealBroadcastCommandMsgLog_Exception)
                            {
                                DealBroadcastCommandMsgLog($"DealReceiveBroadcastCommandMsg 【{isBroadcastCommand}】 receiveBroadcastCommand_msgContent【{msgContent}】 Exception【{ex.Message}】 isCSAnswerTimeOutSettingChanged【{isCSAnswerTimeOutSettingChanged}】 超时未回复提醒设置");
                            }
                        }
                    }
                    else if (isAutoTransferChatTaskChanged)
                    {
                        String beforeValue = String.Empty;
                        String afterValue = String.Empty;
                        try
                        {
                            if (IsOpenSettingCompareDataSwitch)
                            {
                                beforeValue = $"{PublicData.autoTransferChatTask.AutoTransferChatTaskSwitch}_{PublicData.autoTransferChatTask.AutoTransfer_ChatNoReplyAutoTransferedTime}_{PublicData.autoTransferChatTask.AutoTransfer_ChatNoReplyAutoTransferedCount}_{PublicData.autoTransferChatTask.AutoTransfer_ChatNoReplyAutoTransferedType}";
                            }

                            // The values are read again from the cache instead of the loop locals.
                            // So a message that changed only the type still applies the stored
                            // time and count. A null setting 10033 makes ToString throw into the
                            // catch below, which leaves the task unchanged.
                            autoTransferChatNoReplyAutoTransferedTimeInfo = Convert.ToInt32(PublicData.LRSettings_cache.GetLRSettings(10031));
                            autoTransferChatNoReplyAutoTransferedCountInfo = Convert.ToInt32(PublicData.LRSettings_cache.GetLRSettings(10032));
                            autoTransferChatNoReplyAutoTransferedTypeInfo = PublicData.LRSettings_cache.GetLRSettings(10033).ToString();

                            if (autoTransferChatNoReplyAutoTransferedTimeInfo < 0)
                            {
                                autoTransferChatNoReplyAutoTransferedTimeInfo = 0;
                            }

                            if (autoTransferChatNoReplyAutoTransferedCountInfo < 0)
                            {
                                autoTransferChatNoReplyAutoTransferedCountInfo = 0;
                            }

                            // Only a positive time turns the task on. The count and type are
                            // copied in both branches, so a disabled task still keeps them.
                            if (autoTransferChatNoReplyAutoTransferedTimeInfo > 0)
                            {
                                PublicData.autoTransferChatTask.AutoTransferChatTaskSwitch = true;
                                PublicData.autoTransferChatTask.AutoTransfer_ChatNoReplyAutoTransferedTime = autoTransferChatNoReplyAutoTransferedTimeInfo;
                                PublicData.autoTransferChatTask.AutoTransfer_ChatNoReplyAutoTransferedCount = autoTransferChatNoReplyAutoTransferedCountInfo;
                                PublicData.autoTransferChatTask.AutoTransfer_ChatNoReplyAutoTransferedType = autoTransferChatNoReplyAutoTransferedTypeInfo;
                            }
                            else
                            {
                                PublicData.autoTransferChatTask.AutoTransferChatTaskSwitch = false;
                                PublicData.autoTransferChatTask.AutoTransfer_ChatNoReplyAutoTransferedTime = 0;
                                PublicData.autoTransferChatTask.AutoTransfer_ChatNoReplyAutoTransferedCount = autoTransferChatNoReplyAutoTransferedCountInfo;
                                PublicData.autoTransferChatTask.AutoTransfer_ChatNoReplyAutoTransferedType = autoTransferChatNoReplyAutoTransferedTypeInfo;
                            }

                            if (IsOpenSettingCompareDataSwitch)
                            {
                                afterValue = $"{PublicData.autoTransferChatTask.AutoTransferChatTaskSwitch}_{PublicData.autoTransferChatTask.AutoTransfer_ChatNoReplyAutoTransferedTime}_{PublicData.autoTransferChatTask.AutoTransfer_ChatNoReplyAutoTransferedCount}_{PublicData.autoTransferChatTask.AutoTransfer_ChatNoReplyAutoTransferedType}";
                            }

                            if (IsOpenSettingCompareDataSwitch)
                            {
                                String compareDataValue = $"receiveBroadcastCommand_Yl_Cmd【{receiveBroadcastCommand_Yl_Cmd}】 isAutoTransferChatTaskChanged【{isAutoTransferChatTaskChanged}】 beforeValue【{beforeValue}】 afterValue【{afterValue}】 自动转接会话任务设置";
                                if (IsOpenSettingCompareDataLog)
                                {
                                    DealBroadcastCommandMsgLog($"DealReceiveBroadcastCommandMsg【{isBroadcastCommand}】 比较数据【{compareDataValue}】");
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            if (IsOpenDealBroadcastCommandMsgLog_Exception)
                            {
                                DealBroadcastCommandMsgLog($"DealReceiveBroadcastCommandMsg 【{isBroadcastCommand}】 receiveBroadcastCommand_msgContent【{msgContent}】 Exception【{ex.Message}】 isAutoTransferChatTaskChanged【{isAutoTransferChatTaskChanged}】 自动转接会话任务设置");
                            }
                        }
                    }
                    else if (isChatEndCountDownChanged)
                    {
                        String beforeValue = String.Empty;
                        String afterValue = String.Empty;
                        try
                        {
                            if (IsOpenSettingCompareDataSwitch)
                            {
                                beforeValue = $"ChatEndCountDownTimeTimerState【{PublicData.Instance.ChatEndCountDownTimeTimerState}】";
                            }

                            // The countdown timer runs only when chat end is on and the time is
                            // positive. For example, chatend_on true with chatendtime 0 gives
                            // false. The refresh event is raised whether or not the state changed.
                            PublicData.Instance.ChatEndCountDownTimeTimerState = PublicData.Instance.chatend_on && PublicData.Instance.chatendtime > 0;
                            if (onRefreshChatEndCountDownData != null)
                            {
                                onRefreshChatEndCountDownData(null, null);
                            }

                            if (IsOpenSettingCompareDataSwitch)
                            {
                                afterValue = $"ChatEndCountDownTimeTimerState【{PublicData.Instance.ChatEndCountDownTimeTimerState}】";
                            }

                            if (IsOpenSettingCompareDataSwitch)
                            {
                                String compareDataValue = $"receiveBroadcastCommand_Yl_Cmd【{receiveBroadcastCommand_Yl_Cmd}】 isChatEndCountDownChanged【{isChatEndCountDownChanged}】 beforeValue【{beforeValue}】 afterValue【{afterValue}】 会话结束倒计时设置";
                                if (IsOpenSettingCompareDataLog)
                                {
                                    DealBroadcastCommandMsgLog($"DealReceiveBroadcastCommandMsg【{isBroadcastCommand}】 比较数据【{compareDataValue}】");
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            if (IsOpenDealBroadcastCommandMsgLog_Exception)
                            {
                                DealBroadcastCommandMsgLog($"DealReceiveBroadcastCommandMsg 【{isBroadcastCommand}】 receiveBroadcastCommand_msgContent【{msgContent}】 Exception【{ex.Message}】 isChatEndCountDownChanged【{isChatEndCountDownChanged}】 会话结束倒计时设置");
                            }
                        }
                    }
                    #endregion
                }

                // Reached after every argument was attempted. Failures inside single arguments
                // have already been logged and do not turn the result false.
                result = true;

                if (IsOpenDealBroadcastCommandMsgLog_Success)
                {
                    DealBroadcastCommandMsgLog($"DealReceiveBroadcastCommandMsg 【{isBroadcastCommand}】 receiveBroadcastCommand_msgContent【{msgContent}】 result【{result}】");
                }
            }
            catch (Exception ex)
            {
                // Catches failures outside the per-argument try, such as a non-object array
                // element or a bad cast of args. It logs them when the exception switch is on and
                // leaves result false.
                if (IsOpenDealBroadcastCommandMsgLog_Exception)
                {
                    DealBroadcastCommandMsgLog($"DealReceiveBroadcastCommandMsg 【{isBroadcastCommand}】 receiveBroadcastCommand_msgContent【{msgContent}】 Exception【{ex.Message}】");
                }
            }

            return result;
        }
    }
}
