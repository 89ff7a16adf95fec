/*
 * Talks to a remote service-center HTTP endpoint for push notices: it fetches per-notice
 * configuration for a fixed set of notice IDs, checks cached configuration before a notice goes
 * out, and posts notice messages either with SN data or with an encrypted sign.
 * InitTemplateSendDataWithSN builds its request from GetNIDDataList and hands back the parsed item
 * list. CheckIsNeedSendServiceCenterNotice reads items back through ServiceCenterConfigDataCache
 * and gates SendNoticeThreadFunc_AbNormalOffline, which then calls SendTemplateMsgWithSign. All
 * three HTTP methods follow one pattern: build a compact JSON body, POST it at most twice, and
 * count only a JSON object whose result field is "ok" as success. Failures are logged through
 * MyDeBug and reported as false rather than thrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Web;
using CommonClass;
using System.Web.UI;
using System.Xml;
using System.Web.UI.WebControls;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;

namespace SolteTro.LR
{
    /// <summary>
    /// Every member is static, so the class is used without instances and its flags and times are
    /// plain public static fields shared across the process.
    /// </summary>
    public class ServiceTalleRioanage
    {
        #region 通过远程推送处理事件或消息的常量定义

        /// <summary>
        /// Each NID is an opaque identifier that is sent to the server as is. All twelve are
        /// collected by GetNIDDataList, and the timeout-leave one also drives the offline notice.
        /// </summary>
        public const string NID_LeavePhone = "3e142b48f5ae4368829807a07adab0e6";//留言提醒

        public const string NID_LeaveMsg = "70cfe8b9f3eb41f888b0ccf8feb333bc";//留言通知

        public const string NID_ChatTimeOut = "2d4f696889b9485cb09eff0e2f3a7fbc";//会话超时

        public const string NID_SettingOperatorStatusChange = "d9ed077662f640c193b9ecc0a674dc58"; //设置操作员状态变化

        public const string NID_ChatTransfer = "5718a4d4928c43d9a0b97f4ebf9f2fa5";//转接

        public const string NID_OperatorTimeOutLeave = "5841e90686e94aa184bfea8b7aa9b38b";//Opertor超时下线(在线转i人工)

        public const string NID_ShieldChat = "4ed449eea97a466fa98b445f1fbea102";//屏蔽对话

        public const string NID_OOChat = "2df09eeb8788423d9fa785ea40380216";//客户发起会话

        public const string NID_SendMinGanCi = "bb72ccb20fa341399ce207a110f5a3ca";//发送敏感词

        public const string NID_ChatToRobot = "b5ed36042ed74a50926b65b1d00856ee";//转到智能机器人

        public const string NID_RobotStudy = "6ba0a45b56a34b5cb1b91e06539b41a5";//机器人自学习

        public const string NID_ChatGetContactInfo = "ea31c39355804182857e7c81d6bc6af0";//会话接入时获取来访客户端的联系方式

        #endregion

        #region 处理客服中心远程推送消息的配置数据

        /// <summary>
        /// This value is also passed as the time-out argument of every HttpUtil.SendHttpPost call
        /// in this class, so changing it changes request time-outs too.
        /// </summary>
        public const int ServiceCenterNoticeConfigData_RefreshTimeInterval = 30;//（服务端缓存）刷新客服中心远程推送消息的配置数据间隔时间（秒）

        /// <summary>
        /// Read by CheckIsNeedSendServiceCenterNotice. When false, that check returns true for
        /// every nid without consulting the cache.
        /// </summary>
        public static bool IsOpenCheckServiceCenterNoticeConfigDataFunc = true;//是否打开检查客服中心远程推送消息的配置数据有效性的功能

        public static bool IsOpenServiceCenterNoticeConfigDataRefresh = true;//是否打开刷新客服中心远程推送消息的配置数据的功能

        /// <summary>
        /// Initialised from DateTime.Now, in local time, when the type is first initialised, so it
        /// holds that moment until something assigns it.
        /// </summary>
        public static DateTime ServiceCenterNoticeConfigData_LastRefreshTime = DateTime.Now;//最后刷新客服中心远程推送消息的配置数据的时间
        #endregion

        /// <summary>
        /// Fetches config items for all NIDs. result becomes true whenever the server answers with
        /// result "ok", even if items is missing, empty or unparsable, and in those cases
        /// listConfigData stays null, so callers must check both the return value and the list.
        /// </summary>
        public static bool InitTemplateSendDataWithSN(string getDataKind, ref List<ServiceCenterNoticeInfoItemModel> listConfigData)
        {
            bool result = false;
            // Cleared first, so a failed call never leaves the caller's earlier list in place.
            listConfigData = null;
            try
            {
                bool isTryAgain = false;
                string templateArticleListByLabelAPI = string.Format("http://{0}/api/Service.asmx/GetTemplateArticleListByLabel_Plus",
                    Properties.Settings.Default.websiteid, HttpUtility.UrlEncode(Properties.Settings.Default.loginname),
                    PublicData.Instance.GetSNInfo(), Application.ProductVersion.ToLower());

                // The guard returns false with a log entry if the list is null or empty.
                List<string> nidList = GetNIDDataList();
                if (nidList == null || nidList.Count == 0)
                {
                    MyDeBug.debug(string.Format("【远程推送消息】(getDataKind={0}）函数处理失败，参数nidList无效", getDataKind));
                    return result;
                }
                // Joined with commas and no spaces. For example, IDs A and B give "A,B", which
                // goes into the body as {"nids":"A,B"}. With the shown list this is twelve IDs and
                // eleven commas.
                string nids = string.Join(",", nidList.ToArray());

                JObject postDataItem = new JObject();
                postDataItem.Add("nids", nids);
                string postData = postDataItem.ToString(Newtonsoft.Json.Formatting.None);
                if (string.IsNullOrEmpty(postData))
                {
                    MyDeBug.debug(string.Format("【远程推送消息】(getDataKind={0}）函数处理失败，请求数据postData无效", getDataKind));
                    return result;
                }

                bool result_ref_isReqSuccess = false;
                string result_ref_statusCode = string.Empty;
                string result_ref_statsErrorMsg = string.Empty;
                string result_ref_sendUrl = string.Empty;
                // Retry loop with at most two POSTs. A failed first attempt sets isTryAgain and
                // loops again, and a failed second attempt breaks out to the log below. Success on
                // either attempt returns from inside the loop.
                while (true)
                {
                    //1、调用服务器端接口获取数据
                    string result_ref_action = string.Empty;
                    int time_out = ServiceCenterNoticeConfigData_RefreshTimeInterval;
                    // The ref outputs are reset before each attempt, so the log after the loop
                    // shows only the last attempt's values.
                    result_ref_isReqSuccess = false;
                    result_ref_statusCode = string.Empty;
                    result_ref_statsErrorMsg = string.Empty;
                    // result_ref_sendUrl holds the string returned by SendHttpPost, and it is
                    // parsed as the response body below.
                    result_ref_sendUrl = HttpUtil.SendHttpPost(templateArticleListByLabelAPI, postData, time_out, result_ref_action,
                        false, true, ref result_ref_isReqSuccess, ref result_ref_statusCode, ref result_ref_statsErrorMsg);

                    //2、解析服务器端返回的数据
                    JObject jo_dataAll = null;
                    if (!string.IsNullOrEmpty(result_ref_sendUrl))
                    {
                        try
                        {
                            // A parse failure or a non-object value throws on the cast, and the
                            // catch swallows it. jo_dataAll stays null, so the attempt counts as
                            // failed.
                            jo_dataAll = (JObject)CheckData.Check_JObject(result_ref_sendUrl);
                        }
                        catch { }
                    }

                    // Success needs a non-empty object whose result field equals "ok" by ordinal,
                    // case-sensitive comparison. Any other reply, including an error body, counts
                    // as a failed attempt.
                    if (jo_dataAll != null
                        && jo_dataAll.Count > 0
                        && jo_dataAll.Property("result") != null
                        && CheckData.Check_String(jo_dataAll["result"]) == "ok"
                        )
                    {
                        // Set before items are read, so a reply with result ok but bad or missing
                        // items still returns true.
                        result = true;//函数处理成功

                        //从服务器端返回数据中读取刷新的数据
                        if (jo_dataAll.Property("items") != null)
                        {
                            // items is taken as a string, and the code below then parses that
                            // string as a JSON array.
                            string items = CheckData.Check_String(jo_dataAll["items"]);
                            if (!string.IsNullOrEmpty(items))
                            {
                                try
                                {
                                    // Fast path that maps the whole array onto the model type in
                                    // one call.
                                    listConfigData = JsonConvert.DeserializeObject<List<ServiceCenterNoticeInfoItemModel>>(items);
                                }
                                catch
                                {
                                    //反序列化失败时，逐项解析JSON格式的数据
                                    try
                                    {
                                        // Fallback for when bulk deserialisation throws: parse the
                                        // array and copy known keys field by field, so one
                                        // malformed value does not lose every item.
                                        JArray ja_data = (JArray)CheckData.Check_JArray(items);
                                        if (ja_data != null
                                            && ja_data.Count > 0)
                                        {
                                            // listConfigData is still null here, because the
                                            // DeserializeObject call threw and never assigned it.
                                            if (listConfigData == null)
                                            {
                                                listConfigData = new List<ServiceCenterNoticeInfoItemModel>();
                                            }
                                            // The foreach casts each element to JObject. A
                                            // non-object element throws, the surrounding catch
                                            // swallows it, and the items added before it are kept.
                                            foreach (JObject jo_item in ja_data)
                                            {
                                                try
                                                {
                                                    // Keys are read case-sensitively as ID, SendWhere,
                                                    // ReceiveOperator and Param1 to Param15. The JObject
                                                    // indexer yields null for a missing key, and that
                                                    // null goes to Check_String.
                                                    ServiceCenterNoticeInfoItemModel item = new ServiceCenterNoticeInfoItemModel();
                                                    //解析从配置数据中的默认参数
                                                    item.Id = CheckData.Check_String(jo_item["ID"]);
                                                    item.SendWhere = CheckData.Check_String(jo_item["SendWhere"]);
                                                    item.ReceiveOperator = CheckData.Check_String(jo_item["ReceiveOperator"]);
                                                    item.Param1 = CheckData.Check_String(jo_item["Param1"]);
                                                    item.Param2 = CheckData.Check_String(jo_item["Param2"]);
                                                    item.Param3 = CheckData.Check_String(jo_item["Param3"]);
                                                    item.Param4 = CheckData.Check_String(jo_item["Param4"]);
                                                    item.Param5 = CheckData.Check_String(jo_item["Param5"]);
                                                    item.Param6 = CheckData.Check_String(jo_item["Param6"]);
                                                    item.Param7 = CheckData.Check_String(jo_item["Param7"]);
                                                    item.Param8 = CheckData.Check_String(jo_item["Param8"]);
                                                    item.Param9 = CheckData.Check_String(jo_item["Param9"]);
                                                    item.Param10 = CheckData.Check_String(jo_item["Param10"]);
                                                    item.Param11 = CheckData.Check_String(jo_item["Param11"]);
                                                    item.Param12 = CheckData.Check_String(jo_item["Param12"]);
                                                    item.Param13 = CheckData.Check_String(jo_item["Param13"]);
                                                    item.Param14 = CheckData.Check_String(jo_item["Param14"]);
                                                    item.Param15 = CheckData.Check_String(jo_item["Param15"]);
                                                    // Items without an Id are dropped.
                                                    // CheckIsNeedSendServiceCenterNotice would reject an
                                                    // item with an empty Id anyway.
                                                    if (!string.IsNullOrEmpty(item.Id))
                                                    {
                                                        listConfigData.Add(item);
                                                    }
                                                }
                                                catch { }
                                            }
                                        }
                                    }
                                    catch { }
                                }
                            }
                        }
                        // Returns true even when listConfigData is still null or empty.
                        return result;
                    }
                    else
                    {
                        if (isTryAgain)
                        {
                            break;
                        }
                        isTryAgain = true;
                    }
                }

                // Reached only after two failed attempts, and logs the second attempt's outputs.
                MyDeBug.debug(string.Format("【远程推送消息】(getDataKind={0}）函数执行结果,typeResult={1}，errMsg={2}，statusErrorMsg={3}，resultMsg={4}",
                    getDataKind, result_ref_isReqSuccess, result_ref_statusCode, result_ref_statsErrorMsg, result_ref_sendUrl));
            }
            catch (Exception ex)
            {
                // Unexpected exceptions are logged, and result is returned as it stands.
                MyDeBug.debug(string.Format("【远程推送消息】(getDataKind={0}）函数错误,ex={1}", getDataKind, ex.ToString()));
            }
            return result;
        }
        /// <summary>
        /// Posts one notice using the SN-style request. Returns true only when a reply object has
        /// result "ok" on the first or second attempt. Invalid input, two failed attempts or any
        /// exception give false.
        /// </summary>
        public static bool SendTemplateMsgWithSN(string nid, int sendType, string data, string operators, string cid, string sid, string apptype)
        {
            //传入数据：cid访客cid，sid访客服务ID，apptype访客客户端访客api类型（设备类型）
            bool result = false;
            string log = string.Empty;
            try
            {
                try
                {
                    // Built first, inside its own try, so every later log line, the validation
                    // failures included, carries all the arguments.
                    log = string.Format("【远程推送消息】(nid={0})函数 参数数据:sendType={1},data={2},operators={3},cid={4},sid={5},apptype={6}",
                        nid, sendType, data, operators, cid, sid, apptype);
                }
                catch { }

                // nid and data are required. operators, cid, sid and apptype are not checked.
                if (string.IsNullOrEmpty(nid))
                {
                    MyDeBug.debug(string.Format("{0}，函数处理失败，nid参数没有传入。", log));
                    return result;
                }
                if (string.IsNullOrEmpty(data))
                {
                    MyDeBug.debug(string.Format("{0}，函数处理失败，data参数没有传入。", log));
                    return result;
                }
                // Any sendType other than 0 or 1 is coerced to 0. For example, 5 or -1 is sent as
                // 0.
                if (sendType != 0 && sendType != 1)
                {
                    sendType = 0;//可选值：0直接根据nid获取配置信息进行处理,1根据data传入的内容进行发送消息
                }

                string requestUrl = string.Format("http://{0}/api/Service.asmx/SendTemplateMsg_SN",
                    Properties.Settings.Default.websiteid, HttpUtility.UrlEncode(Properties.Settings.Default.loginname),
                    PublicData.Instance.GetSNInfo(), cid, sid, apptype, Application.ProductVersion.ToLower());

                // Body shape is {"nid":...,"operators":...,"data":...,"sendType":0 or 1}. data is
                // stored as a string value, so a JSON payload in data arrives as escaped text, not
                // as a nested object.
                JObject postDataItem = new JObject();
                postDataItem.Add("nid", nid);
                postDataItem.Add("operators", operators);
                postDataItem.Add("data", data);
                postDataItem.Add("sendType", sendType);//可选值：0直接根据nid获取配置信息进行处理,1根据data传入的内容进行发送消息
                string postData = postDataItem.ToString(Newtonsoft.Json.Formatting.None);
                if (string.IsNullOrEmpty(postData))
                {
                    MyDeBug.debug(string.Format("{0}，函数处理失败，请求数据postData无效", log));
                    return result;
                }

                bool isTryAgain = false;
                bool result_ref_isReqSuccess = false;
                string result_ref_statusCode = string.Empty;
                string result_ref_statsErrorMsg = string.Empty;
                string result_ref_sendUrl = string.Empty;
                // Same two-attempt loop as InitTemplateSendDataWithSN, but success needs no
                // payload beyond result ok.
                while (true)
                {
                    //1、调用服务器端接口获取数据
                    string result_ref_action = string.Empty;
                    int time_out = ServiceCenterNoticeConfigData_RefreshTimeInterval;
                    result_ref_isReqSuccess = false;
                    result_ref_statusCode = string.Empty;
                    result_ref_statsErrorMsg = string.Empty;
                    // Uses the same 30 time-out value as the config fetch.
                    result_ref_sendUrl = HttpUtil.SendHttpPost(requestUrl, postData, time_out, result_ref_action,
                        false, true, ref result_ref_isReqSuccess, ref result_ref_statusCode, ref result_ref_statsErrorMsg);


                    //2、解析服务器端返回的数据
                    JObject jo_dataAll = null;
                    if (!string.IsNullOrEmpty(result_ref_sendUrl))
                    {
                        try
                        {
                            jo_dataAll = (JObject)CheckData.Check_JObject(result_ref_sendUrl);
                        }
                        catch { }
                    }

                    if (jo_dataAll != null
                        && jo_dataAll.Count > 0
                        && jo_dataAll.Property("result") != null
                        && CheckData.Check_String(jo_dataAll["result"]) == "ok"
                        )
                    {
                        // Returns straight from the loop on success, so the result log below is
                        // written only for failures.
                        result = true;//函数处理成功
                        return result;
                    }
                    else
                    {
                        if (isTryAgain)
                        {
                            break;
                        }
                        isTryAgain = true;
                    }
                }

                // The log string is argument {5}, so it leads the message even though it is passed
                // last.
                MyDeBug.debug(string.Format("{5}，函数执行结果,postData={0},typeResult={1}，errMsg={2}，statusErrorMsg={3}，resultMsg={4}",
                    postData, result_ref_isReqSuccess, result_ref_statusCode, result_ref_statsErrorMsg, result_ref_sendUrl, log));
            }
            catch (Exception ex)
            {
                // The exception is logged with the parameter text built earlier, which is empty if
                // building it failed.
                MyDeBug.debug(string.Format("{0}，函数错误,ex={1}", log, ex.ToString()));
            }
            return result;
        }

        /// <summary>
        /// Same flow as SendTemplateMsgWithSN, but the body also carries a sign computed from the
        /// site, login and data. SendNoticeThreadFunc_AbNormalOffline uses this variant.
        /// </summary>
        public static bool SendTemplateMsgWithSign(string nid, int sendType, string data, string operators, string cid, string sid, string apptype)
        {
            //传入数据：cid访客cid，sid访客服务ID，apptype访客客户端访客api类型（设备类型）
            bool result = false;
            string log = string.Empty;
            try
            {
                try
                {
                    log = string.Format("【远程推送消息】(nid={0})函数 参数数据:sendType={1},data={2},operators={3},cid={4},sid={5},apptype={6}",
                        nid, sendType, data, operators, cid, sid, apptype);
                }
                catch { }

                if (string.IsNullOrEmpty(nid))
                {
                    MyDeBug.debug(string.Format("{0}，函数处理失败，nid参数没有传入。", log));
                    return result;
                }
                if (string.IsNullOrEmpty(data))
                {
                    MyDeBug.debug(string.Format("{0}，函数处理失败，data参数没有传入。", log));
                    return result;
                }
                // Same coercion as SendTemplateMsgWithSN: values other than 0 and 1 become 0.
                if (sendType != 0 && sendType != 1)
                {
                    sendType = 0;//可选值：0直接根据nid获取配置信息进行处理,1根据data传入的内容进行发送消息
                }

                // Plain concatenation with no separator. For example, websiteid "w1", loginname
                // "op" and data "{}" give "w1op{}". The data put into the body below must be this
                // same string for sign to correspond to it.
                string signData = string.Format("{0}{1}{2}", Properties.Settings.Default.websiteid, Properties.Settings.Default.loginname, data);

                // The concatenated text goes to LREncrypt.Encrypt with
                // BrowserLaunch.AppHelper.DefaultSuffix as its second argument. The (string) cast
                // throws if that value is not a string, and the outer catch then logs and returns
                // false.
                string strSign = CommonClass.LREncrypt.Encrypt(signData, (string)BrowserLaunch.AppHelper.DefaultSuffix);

                // Same endpoint path as SendTemplateMsgWithSN, and the request bodies differ only
                // by the sign field.
                string requestUrl = string.Format(
                    "http://{0}/api/Service.asmx/SendTemplateMsg_SN",
                    Properties.Settings.Default.websiteid, HttpUtility.UrlEncode(Properties.Settings.Default.loginname),
                    string.Empty, cid, sid, apptype, Application.ProductVersion.ToLower());


                // Fields are written in Add order, so sign sits between operators and data in the
                // serialised body.
                JObject postDataItem = new JObject();
                postDataItem.Add("nid", nid);
                postDataItem.Add("operators", operators);
                postDataItem.Add("sign", strSign);
                postDataItem.Add("data", data);
                postDataItem.Add("sendType", sendType);//可选值：0直接根据nid获取配置信息进行处理,1根据data传入的内容进行发送消息
                string postData = postDataItem.ToString(Newtonsoft.Json.Formatting.None);
                if (string.IsNullOrEmpty(postData))
                {
                    MyDeBug.debug(string.Format("{0}，函数处理失败，请求数据postData无效", log));
                    return result;
                }


                bool isTryAgain = false;
                bool result_ref_isReqSuccess = false;
                string result_ref_statusCode = string.Empty;
                string result_ref_statsErrorMsg = string.Empty;
                string result_ref_sendUrl = string.Empty;
                // At most two POSTs, as in the other two request methods.
                while (true)
                {
                    //1、调用服务器端接口获取数据
                    string result_ref_action = string.Empty;
                    int time_out = ServiceCenterNoticeConfigData_RefreshTimeInterval;
                    result_ref_isReqSuccess = false;
                    result_ref_statusCode = string.Empty;
                    result_ref_statsErrorMsg = string.Empty;
                    result_ref_sendUrl = HttpUtil.SendHttpPost(requestUrl, postData, time_out, result_ref_action,
                        false, true, ref result_ref_isReqSuccess, ref result_ref_statusCode, ref result_ref_statsErrorMsg);


                    //2、解析服务器端返回的数据
                    JObject jo_dataAll = null;
                    if (!string.IsNullOrEmpty(result_ref_sendUrl))
                    {
                        try
                        {
                            jo_dataAll = (JObject)CheckData.Check_JObject(result_ref_sendUrl);
                        }
                        catch { }
                    }

                    if (jo_dataAll != null
                        && jo_dataAll.Count > 0
                        && jo_dataAll.Property("result") != null
                        && CheckData.Check_String(jo_dataAll["result"]) == "ok"
                        )
                    {
                        // Success returns at once, and only the failure path reaches the result
                        // log.
                        result = true;//函数处理成功
                        return result;
                    }
                    else
                    {
                        if (isTryAgain)
                        {
                            break;
                        }
                        isTryAgain = true;
                    }
                }

                // Logs postData too, so the sign that was sent can be seen in the failure entry.
                MyDeBug.debug(string.Format("{5}，函数执行结果,postData={0},typeResult={1}，errMsg={2}，statusErrorMsg={3}，resultMsg={4}",
                    postData, result_ref_isReqSuccess, result_ref_statusCode, result_ref_statsErrorMsg, result_ref_sendUrl, log));
            }
            catch (Exception ex)
            {
                MyDeBug.debug(string.Format("{0}，函数错误,ex={1}", log, ex.ToString()));
            }
            return result;
        }


        /// <summary>
        /// 根据旧登陆客户端标识获取新的登陆客户端标识
        /// </summary>
        /// <returns></returns>
        public static string ChangeOldClientAppTypeToNewClientAppType(string oldClientAppType)
        {
            // Maps a client-type label to a numeric code returned as a string. For example, "ios"
            // gives 4 and so "4". Matching is exact and case-sensitive, and an unknown label or
            // null goes to default and yields "1".
            string result = string.Empty;
            // Starts at 1, the same value the default branch sets.
            int result_i = 1;

            try
            {
                switch (oldClientAppType)
                {
                    case "pc":
                        {
                            result_i = 1;
                        }
                        break;
                    case "pcrecord":
                        {
                            result_i = 2;
                        }
                        break;
                    case "android"://Android智能手机端
                        {
                            result_i = 3;
                        }
                        break;
                    case "ios":
                        {
                            result_i = 4;
                        }
                        break;
                    case "window":
                        {
                            result_i = 5;
                        }
                        break;
                    // Placing default before other cases does not change matching in C#. It runs
                    // only when no other label matches.
                    default:
                        {
                            result_i = 1;
                        }
                        break;
                    #region 其他平台
                    case "zidingyiyun":
                        {
                            result_i = 6;
                        }
                        break;
                    case "alibaba":
                        {
                            result_i = 7;
                        }
                        break;
                    case "1688alisupplier":
                        {
                            result_i = 9;
                        }
                        break;
                    case "1688supplier":
                        {
                            result_i = 10;
                        }
                        break;
                    case "jinpan":
                        {
                            result_i = 11;
                        }
                        break;
                    case "jinpancc":
                        {
                            result_i = 12;
                        }
                        break;
                    case "gongsitongenglish":
                        {
                            result_i = 13;
                        }
                        break;
                    case "gongsitongiphone":
                        {
                            result_i = 14;
                        }
                        break;
                    case "gongsitongpc":
                        {
                            result_i = 15;
                        }
                        break;
                    case "gongsitongwindowphone":
                        {
                            result_i = 16;
                        }
                        break;
                    case "melinli":
                        {
                            result_i = 17;
                        }
                        break;
                    case "mlldns":
                        {
                            result_i = 18;
                        }
                        break;
                    // Shares code 7 with an earlier label, so code 7 does not single out one
                    // source. No label produces 8 or 19.
                    case "taobao":
                        {
                            result_i = 7;
                        }
                        break;
                    case "iccweb":
                        {
                            result_i = 20;
                        }
                        break;
                    case "android_ylt":
                        {
                            result_i = 21;
                        }
                        break;
                    case "ios_ylt":
                        {
                            result_i = 22;
                        }
                        break;
                    case "wp_ylt":
                        {
                            result_i = 23;
                        }
                        break;
                    #endregion
                }
            }
            catch { }

            // Converted after the try, so a string is produced even if the switch body threw.
            result = CheckData.Check_String(result_i);//字符串形式的值
            return result;
        }


        /// <summary>
        /// 获取定义的远程推送消息的Nid的数据集合
        /// </summary>
        /// <returns></returns>
        public static List<string> GetNIDDataList()
        {
            // A new list is made on every call, holding the twelve NID constants in declaration
            // order, so a caller can change it without affecting other callers.
            List<string> result = new List<string>();
            try
            {
                // A new NID constant needs an entry here too, or InitTemplateSendDataWithSN will
                // not ask the server for its configuration.
                result.Add(ServiceTalleRioanage.NID_LeavePhone);//留言提醒

                result.Add(ServiceTalleRioanage.NID_LeaveMsg);//留言通知

                result.Add(ServiceTalleRioanage.NID_ChatTimeOut);//会话超时

                result.Add(ServiceTalleRioanage.NID_SettingOperatorStatusChange);//设置操作员状态变化

                result.Add(ServiceTalleRioanage.NID_ChatTransfer);//转接

                result.Add(ServiceTalleRioanage.NID_OperatorTimeOutLeave);//Opertor超时下线(在线转i人工)

                result.Add(ServiceTalleRioanage.NID_ShieldChat);//屏蔽对话

                result.Add(ServiceTalleRioanage.NID_OOChat);//客户发起会话

                result.Add(ServiceTalleRioanage.NID_SendMinGanCi);//发送敏感词

                result.Add(ServiceTalleRioanage.NID_ChatToRobot);//转到智能机器人

                result.Add(ServiceTalleRioanage.NID_RobotStudy);//机器人自学习

                result.Add(ServiceTalleRioanage.NID_ChatGetContactInfo);//会话接入时获取来访客户端的联系方式
            }
            catch { }
            return result;
        }


        #region 远程推送的消息-提醒状态

        /// <summary>
        /// 根据远程推送消息的NID检查缓存的配置项是否有效，判断是否需要发送该消息
        /// </summary>
        /// <returns></returns>
        public static bool CheckIsNeedSendServiceCenterNotice(string nid)
        {
            // Defaults to false. It is true only when checking is off, or when the cached item for
            // nid has Id, ReceiveOperator and SendWhere, and SendWhere is a JSON object with a
            // non-empty version.
            bool result = false;

            try
            {
                if (IsOpenCheckServiceCenterNoticeConfigDataFunc)
                {
                    // With checking on, an empty or null nid returns false.
                    if (!string.IsNullOrEmpty(nid))
                    {
                        //获取远程推送消息处理类的配置项的指定项目的NID的缓存配置项数据
                        ServiceCenterNoticeInfoItemModel serviceCenterNoticeInfoItem = ServiceCenterConfigDataCache.GetDataByID(nid);

                        //检查数据 Start
                        if ((serviceCenterNoticeInfoItem == null || string.IsNullOrEmpty(serviceCenterNoticeInfoItem.Id))
                            || string.IsNullOrEmpty(serviceCenterNoticeInfoItem.ReceiveOperator)
                            || string.IsNullOrEmpty(serviceCenterNoticeInfoItem.SendWhere)
                            )
                        {
                            return result;//不允许被处理
                        }

                        // SendWhere must be a JSON object. For example, {"version":"2"} passes,
                        // while {} or {"version":""} returns false. A parse failure or a
                        // non-object value throws on the cast, and the outer catch returns false.
                        JObject jo_renderingData_check = (JObject)CheckData.Check_JObject(serviceCenterNoticeInfoItem.SendWhere);
                        if ((jo_renderingData_check == null || jo_renderingData_check.Count == 0)
                            || jo_renderingData_check.Property("version") == null
                            )
                        {
                            return result;//不允许被处理
                        }

                        string result_version = CheckData.Check_String(jo_renderingData_check["version"]);
                        if (string.IsNullOrEmpty(result_version))
                        {
                            return result;//不允许被处理
                        }
                        //检查数据 End
                        result = true;
                    }
                }
                else
                {
                    // With checking switched off, every call returns true, even for an empty nid.
                    result = true;
                }
            }
            catch { }
            // Any exception during the lookup or parsing ends here with false, so a broken cache
            // entry blocks the notice instead of raising.
            return result;
        }

        #endregion


        /// <summary>
        /// 处理发送异常掉线提醒的线程函数
        /// </summary>
        /// <param name="objParam"></param>
        public static void SendNoticeThreadFunc_AbNormalOffline(object objParam)
        {
            try
            {
                // Thread entry point that takes object. A null or any value that is not a
                // NoticeDataModel is ignored without logging.
                if (objParam != null)
                {
                    NoticeDataModel noticeDataModel = (objParam as NoticeDataModel);
                    if (noticeDataModel != null)
                    {
                        string dataKeyword = CheckData.Check_String(noticeDataModel.DataKeyword1);
                        string dataRemark = CheckData.Check_String(noticeDataModel.DataRemark);
                        if (string.IsNullOrEmpty(dataKeyword))
                        {
                            // An empty keyword is sent as the literal "none", so data_ID is never
                            // empty.
                            dataKeyword = "none";
                        }

                        // The notice is sent only if the cached configuration for
                        // NID_OperatorTimeOutLeave passes the check.
                        if (CheckIsNeedSendServiceCenterNotice(NID_OperatorTimeOutLeave))
                        {
                            JObject postDataItem = new JObject();
                            // Site and login joined with an underscore. For example, websiteid
                            // "w1" and loginname "op" give "w1_op".
                            postDataItem.Add("operator_from", string.Format("{0}_{1}",
                                Properties.Settings.Default.websiteid,
                                    Properties.Settings.Default.loginname
                                ));

                            postDataItem.Add("data_ID", string.Format("{0}", dataKeyword));

                            // Timestamp is local time taken when the notice is built, not when it
                            // is sent.
                            postDataItem.Add("info_time", CheckData.DateTime_ToString(DateTime.Now, CheckData.DateTimeFormatKind.longtime));

                            postDataItem.Add("unknow_data", dataRemark);
                            // The object is flattened to one compact JSON string, which becomes
                            // the data argument and so part of the signed text.
                            string postData = postDataItem.ToString(Newtonsoft.Json.Formatting.None);

                            // Sends with sendType 0, the login name as operators, and empty cid,
                            // sid and apptype. The bool result is discarded, so a failed send
                            // leaves only the log written inside SendTemplateMsgWithSign.
                            ServiceTalleRioanage.SendTemplateMsgWithSign(NID_OperatorTimeOutLeave, 0, postData, Properties.Settings.Default.loginname,
                                "", "", "");
                        }
                    }
                }
            }
            catch (System.Exception exp)
            {
                // The serialised parameter is included so the failing input can be seen in the
                // log.
                MyDeBug.debug(string.Format("【掉线-00006_异常掉线数据推送提醒】未知参数数据=(objParam={0})，异常消息={1}", 
                    CheckData.Check_String(Newtonsoft.Json.JsonConvert.SerializeObject(objParam)), exp.ToString()));
            }
        }
    }
}
