/*
 * Fetches the notification templates a site and user have set up in the service center, and sends
 * template messages through it over HTTP. InitTemplateSendData posts the template IDs kept as
 * constants and stores the returned notice settings on the ModSwtPoolSyncItem. It then fires a
 * status-change notice. GetModServiceCenterNotice decides whether a stored setting is usable;
 * OperatorStateChange and SendOthersTemplate both send through SendTemplateMsg, which posts to the
 * send endpoint with a link from BuildTemplateMsgInfoUrl. The static TemplateStructureList is
 * loaded on the first link build and shared afterwards, and errors are caught and logged rather
 * than passed to callers.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using EllaTec.Codes.Common;
using EllaTec.Codes.Http;
using EllaTec.Codes.Model.Mod;

namespace EllaTec.Codes.Dal
{
    public static class DaoServiceCenter
    {
        /// <summary>
        /// Template IDs: InitTemplateSendData sends all eleven in one request, and callers pass
        /// them as nid to match notice IDs and TemplateStructureList entries.
        /// </summary>
        public const string LeavePhone = "3e142b48f5ae4368829807a07adab0e6";
        public const string LeaveMsg = "70cfe8b9f3eb41f888b0ccf8feb333bc";
        public const string ChatTimeOut = "2d4f696889b9485cb09eff0e2f3a7fbc";
        public const string SettingOperatorStatusChange = "d9ed077662f640c193b9ecc0a674dc58";
        public const string ChatTransfer = "5718a4d4928c43d9a0b97f4ebf9f2fa5";
        public const string OperatorTimeOutLeave = "5841e90686e94aa184bfea8b7aa9b38b";
        public const string ShieldChat = "4ed449eea97a466fa98b445f1fbea102";
        public const string OOChat = "2df09eeb8788423d9fa785ea40380216";
        public const string SendMinGanCi = "bb72ccb20fa341399ce207a110f5a3ca";
        public const string ChatToRobot = "b5ed36042ed74a50926b65b1d00856ee";
        public const string RobotStudy = "6ba0a45b56a34b5cb1b91e06539b41a5";

        /// <summary>
        /// 消息模板数据存储
        /// </summary>
        public static JArray TemplateStructureList;

        /// <summary>
        /// 获取服务中心中已设置的消息通知模板
        /// </summary>
        /// <param name="swtItem">Swt对象</param>
        public static void InitTemplateSendData(ModSwtPoolSyncItem swtItem)
        {
            try
            {
                string url = string.Concat("http://oot.example/index.aspx?site=", swtItem.SiteId, "&userid=", swtItem.UserID, "&sn=", swtItem.SN);
                CustomLog.AddDevLog(CustomLog.LogChannel.服务中心, "访问服务中心地址:" + url);
                // The body is camel-cased JSON with a single listdata key holding the IDs joined
                // by commas, for example "a,b".
                string sendResult = HttpUtil.SendHttpPost(url, new
                {
                    listdata = LrExtend.ToListString(new List<string> {
                   LeavePhone,
                   ChatTimeOut,
                   LeaveMsg,
                   SettingOperatorStatusChange,
                   ChatTransfer,
                   OperatorTimeOutLeave,
                   ShieldChat,
                   OOChat,
                   SendMinGanCi,
                   ChatToRobot,
                   RobotStudy
                }, ",")
                }.ToCamelCaseJsonString());
                CustomLog.AddDevLog(CustomLog.LogChannel.服务中心, "服务中心返回:" + sendResult);
                JObject jObj = LrExtend.ToJObject(sendResult, false);
                // The response is accepted only if it parses, its code is 0 and its result is
                // non-empty; anything else is logged below.
                if (jObj != null && LrExtend.ToInt(jObj["code"]) == 0 && LrExtend.IsNotEmpty(LrExtend.ToObjectString(jObj["result"])))
                {
                    // The result field holds a JSON array of notice settings as text, so it is
                    // read back as a string and deserialized again.
                    List<ModServiceCenterNoticeInfoItem> noticeList = JsonConvert.DeserializeObject<List<ModServiceCenterNoticeInfoItem>>(LrExtend.ToObjectString(jObj["result"]));
                    // An empty list returns early, and no status-change notice is sent.
                    if (noticeList == null || noticeList.Count == 0) return;
                    foreach (var item in noticeList)
                    {
                        // Items are appended to whatever the list already holds, so a second call
                        // adds the same settings again.
                        swtItem.ServiceCenterNoticeInfoList.Add(item);
                    }
                    // This runs only after the list is filled, so the status-change setting can be
                    // found; the call returns at once and the send happens on a background task.
                    OperatorStateChange(swtItem, "PROHIBITED");
                }
                else
                {
                    ErrorLog.AddLog("服务中心;返回异常-" + sendResult);
                }
            }
            catch (Exception ex)
            {
                ErrorLog.AddErrorLog(ex, "服务中心异常");
            }
        }

        /// <summary>
        /// 客服状态变更通知
        /// </summary>
        /// <param name="swtItem"></param>
        /// <param name="info">替换变量数据</param>
        public static void OperatorStateChange(ModSwtPoolSyncItem swtItem, string info)
        {
            // Fire and forget: the method returns before any HTTP request, and exceptions inside
            // the task are logged there.
            Task.Factory.StartNew(() =>
            {
                try
                {
                    // Sends only when the stored status-change setting passes the checks in
                    // GetModServiceCenterNotice.
                    var nModel = DaoServiceCenter.GetModServiceCenterNotice(swtItem, SettingOperatorStatusChange);
                    if (nModel != null)
                    {
                        // With SiteId 5, UserID 7 and info "PROHIBITED", content becomes
                        // "5-7-PROHIBITED"; pageUrl uses the current StateName in the same
                        // pattern.
                        DaoServiceCenter.SendTemplateMsg(swtItem, SettingOperatorStatusChange, 1, new
                        {
                            content = string.Concat(swtItem.SiteId, "-", swtItem.UserID, "-", info),
                            pageUrl = string.Concat(swtItem.SiteId, "-", swtItem.UserID, "-", swtItem.StateName),
                            time = LrExtend.ToDateTimeFormat_YMDHMS_String(DateTime.Now)
                        }.ToCamelCaseJsonString());
                    }
                }
                catch (Exception ex)
                {
                    ErrorLog.AddErrorLog(ex, "客服状态变更通知 " + info + " 异常！！");
                }
            });
        }

        /// <summary>
        /// 获取消息通知模式
        /// </summary>
        /// <param name="swtItem">Swt数据库同步对象</param>
        /// <returns></returns>
        public static ModServiceCenterNoticeInfoItem GetModServiceCenterNotice(ModSwtPoolSyncItem swtItem, string nid)
        {
            try
            {
                // If reading or searching the list throws, the catch below turns that into null.
                var noticeList = swtItem.ServiceCenterNoticeInfoList;
                ModServiceCenterNoticeInfoItem info = noticeList.GetItem(x => x.ID == nid);
                // A setting counts only if it has an ID and a receiving operator.
                if (LrExtend.IsNotEmpty(info?.ID) && LrExtend.IsNotEmpty(info.ReceiveOperator))
                {
                    // SendWhere must parse as a JSON object with a non-empty "lx" value, or the
                    // setting is treated as absent.
                    JObject jObj = LrExtend.ToJObject(info.SendWhere, false);
                    if (jObj != null && LrExtend.IsNotEmpty(LrExtend.ToObjectString(jObj["lx"])))
                    {
                        return info;
                    }
                }

                return null;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// 发送数据通知
        /// </summary>
        /// <param name="swtItem"></param>
        /// <param name="nid"></param>
        /// <param name="sendType">1:只发送设置中的客服客户端 2:只发送设置中的管理员客户端 3:发送给所有的客户端</param>
        /// <param name="data"></param>
        /// <param name="operators"></param>
        public static void SendTemplateMsg(ModSwtPoolSyncItem swtItem, string nid, int sendType, string data, string operators = "")
        {
            string result = "";
            try
            {
                string url = "http://oot.example/api/send.aspx?site=" + swtItem.SiteId + "&userid=" + swtItem.UserID + "&sn=" + swtItem.SN;
                {
                    // Keys are camel-cased on serialization; data is passed through unchanged as
                    // templateData.
                    var sendData = new
                    {
                        notiTempleteKey = nid,
                        operators = operators,
                        templateData = data,
                        sendType = sendType,
                        url = BuildTemplateMsgInfoUrl(nid, data)
                    }.ToCamelCaseJsonString();
                    result = HttpUtil.SendHttpPost(url, sendData);
                    ErrorLog.AddLogOneDay(string.Format("访问服务中心:{0}参数:{1}结果:{2}", url, sendData, result));
                }
                // No value is returned, so a non-zero code is only logged and callers cannot see
                // the failure.
                JObject jResult = result.ToJObject(true);
                if (LrExtend.ToInt(jResult["code"]) != 0)
                {
                    ErrorLog.AddLog("服务中心;返回异常-" + result);
                }
            }
            catch (Exception ex)
            {
                ErrorLog.AddErrorLog(ex, "服务中心;发送数据异常");
            }
        }

        /// <summary>
        /// 构建消息链接地址
        /// </summary>
        /// <param name="nid"></param>
        /// <param name="data"></param>
        /// <returns></returns>
        public static string BuildTemplateMsgInfoUrl(string nid, string data)
        {
            try
            {
                // Loaded once from the embedded JSON array and reused by later calls, since the
                // field is static.
                if (TemplateStructureList == null)
                {
                    string json = "\xabdfff19\xabe00766\xabe00a7a\xabe00d71\xabe01026\xabe01399\xabe01323\xabe018bc\xabe01498\xabe01912\xac3af028\xac3af182\xac3af189\xabe020ab\xac3af19a\xac3af1a3\xabe01b6b\xac3af1b3\xabe01b98\xac3af1ea\xabe02e82\xac3af1f5";
                    TemplateStructureList = JsonConvert.DeserializeObject<JArray>(json);
                }
                var thisT = string.Empty;
                // Picks the first entry whose nid matches; an entry with no nid throws, which the
                // catch turns into "".
                JToken item = TemplateStructureList.Where(x => x["nid"].ToString() == nid).FirstOrDefault();
                if (item != null)
                {
                    // paramsKey holds the text of a JSON object that maps names found in data to
                    // their replacements.
                    JObject o = JObject.Parse(item["paramsKey"].ToString());
                    if (o != null)
                    {
                        foreach (JProperty p in o.Properties())
                        {
                            // One particular property name is singled out, and its value is kept
                            // as thisT for the link.
                            if (p.Name == ("\xfffd01ca\xfffd020b\xfffd029f\xfffd039b\xfffd03a8\xfffd037b\xfffd038a\xfffd0405\xfffd046b\xfffd047c\xfffd04b3\xfffd048a\xfffd047a\xfffd049a\xfffd0490\xfffd052c\xfffd04e4\xfffd053c\xfffd04ef\xfffd04e7\xfffd04d7\xfffd052c\xfffd0484\xfffd04c6\xfffd047a\xfffd045e\xfffd04fc\xfffd04e7\xfffd04e9\xfffd0579\xfffd0576\xfffd05a2\xfffd04c6\xfffd04e7\xfffd04e9\xfffd054e\xfffd04c6\xfffd0561\xfffd051c\xfffd0579\xfffd0576\xfffd04f3\xfffd04f7\xfffd04e7\xfffd053a\xfffd0579\xfffd0576\xfffd0549\xfffd047a\xfffd04f2\xfffd04d8\xfffd042a\xfffd0484\xfffd0500\xfffd04c9\xfffd0579\xfffd0576\xfffd0497\xfffd0492\xfffd0472\xfffd0579\xfffd0576\xfffd048d\xfffd0484\xfffd048b\xfffd057d\xfffd0579\xfffd0576\xfffd0495\xfffd04a9\xfffd04c6\xfffd0462\xfffd0579\xfffd0576"))
                            {
                                thisT = p.Value.ToString();
                            }
                            // This is a plain substring replacement over the whole data text, keys
                            // and values alike, applied in property order. For example, a property
                            // "a" with value "b" turns {"a":"1"} into {"b":"1"}.
                            data = data.Replace(p.Name, p.Value.ToString());
                        }
                    }
                }
                // When no entry matches, data is URL-encoded unchanged.
                string url = "wxsid://wxsubscribemessage?data=" + System.Web.HttpUtility.UrlEncode(data);
                // thisT is appended as it is, without URL encoding, and only when the matching
                // entry supplied it.
                if (!string.IsNullOrEmpty(thisT))
                    url += "&thisT=" + thisT;
                return url;
            }
            catch (Exception ex)
            {
                ErrorLog.AddErrorLog(ex, "构建服务中心消息链接地址对象异常");
                // Returning "" lets SendTemplateMsg still post the message, with an empty url.
                return "";
            }
        }

        /// <summary>
        /// 发送总控发过来的模板消息
        /// </summary>
        /// <param name="swtItem"></param>
        /// <param name="nid"></param>
        /// <param name="data"></param>
        /// <param name="isTest">是否测试</param>
        public static void SendOthersTemplate(ModSwtPoolSyncItem swtItem, string nid, string data, bool isTest = false)
        {
            try
            {
                // A missing item or nid returns silently and nothing is logged.
                if (swtItem == null || LrExtend.IsEmpty(nid))
                {
                    return;
                }
                // A test send uses sendType 2 instead of 1. Unlike OperatorStateChange, no stored
                // notice setting is checked before sending.
                SendTemplateMsg(swtItem, nid, isTest ? 2 : 1, data);
            }
            catch (Exception ex)
            {
                ErrorLog.AddErrorLog(ex, "服务中心-发送模板消息异常");
            }
        }
    }
}
