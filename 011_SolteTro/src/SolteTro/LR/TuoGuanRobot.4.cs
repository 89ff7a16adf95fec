/*
 * Takes one pending hosted-robot message, checks the visitor's cached row and hosting settings,
 * and sends the text through SendMsgToSwtServer. On success it forwards a copy to a
 * channel-specific sender chosen by the row's robot_ods_Hosting value. Each forward is queued on
 * the thread pool with a Base64-encoded JObject or a typed request, so this method does not wait
 * for delivery. Nothing is sent unless both the visitor row in table Temp_TuoGuanRobotHuaShu of
 * PublicData.Instance.ods and the VisitorRobotHuaShu cache entry exist. On every path the finally
 * block can fire robotDisconnectCallback, and it clears robot_isPre in TuoGuanRobotHuaShuCache so
 * the next message can be prepared.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Resources;
using System.Threading;
using System.Windows.Forms;
using System.Web;
using System.Text.RegularExpressions;

using SolteTro;
using SolteTro.LR;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace SolteTro.LR
{
    public partial class TuoGuanRobot
    {
        //处理托管机器人待发送消息
        private void ProcessAutoMessage(object source, object robot)
        {
            // These locals are declared outside the try so the catch log and the finally cleanup
            // can read whatever was set before a failure; while UID is still empty, the finally
            // block skips the cache reset.
            string CompanyID = "", UID = "";
            ModTuoGuanRobotAutoMsg msgRobotAuto = null;
            string msg = "";
            // Defaults to true, so the disconnect callback fires unless the caller passes a value
            // that converts to false; if the conversion below throws, the catch logs it and the
            // callback still fires.
            bool RobotDisconnectByMe = true;
            try
            {
                if (robot != null)
                {
                    RobotDisconnectByMe = Convert.ToBoolean(robot);
                }
                // A null or wrong-typed source returns early, but the finally block still runs;
                // with UID still empty, only the disconnect-callback step can act.
                if (source == null) return;
                msgRobotAuto = source as ModTuoGuanRobotAutoMsg;
                if (msgRobotAuto == null || M3.IsNullOrEmpty(msgRobotAuto.UID)) return;
                UID = (string)msgRobotAuto.UID;
                // Rows.Find looks rows up by the table's primary key, so the table must be keyed
                // on the visitor UID; a missing row means the visitor was removed and nothing is
                // sent.
                DataRow drVisitorInfo = PublicData.Instance.ods.Tables["Temp_TuoGuanRobotHuaShu"].Rows.Find(UID);
                if (drVisitorInfo == null) return;//已经删除不接这个消息

                CompanyID = Convert.ToString(drVisitorInfo["VisitorCompanyID"]);
                int robot_ods_industry = Convert.ToInt32(drVisitorInfo["robot_ods_industry"]);
                bool robot_ods_trial = Convert.ToBoolean(drVisitorInfo["robot_ods_trial"]);
                // Hosting continues only when the industry is 4, 5, 7, 8 or 9 and the trial flag
                // is true. For example, industry 6 or 10 with trial true, or industry 5 with trial
                // false, all stop hosting for this UID.
                if (!(robot_ods_industry >= 4 && robot_ods_industry <= 9 && robot_ods_industry != 6) || !robot_ods_trial)
                {
                    //不符合行业或试用条件时退出托管
                    TuoGuanRobot_Stop(UID);
                    // The early return still passes through the finally block, so the callback may
                    // fire and robot_isPre is cleared for this UID unless the message's Status is
                    // 6.
                    return;
                }

                msg = (string)msgRobotAuto.Tag1;
                if (M3.IsNullOrEmpty(msg)) return;//机器人消息为空不发送
                // Status 6 messages go out only when the setting RobotNo_OneVisitorManyRobotMsg
                // exists and equals exactly "True"; a value of "true" or a missing key drops the
                // message.
                if (msgRobotAuto.Status == 6 && !(PublicData.Settings["RobotNo_OneVisitorManyRobotMsg"] != null && PublicData.Settings["RobotNo_OneVisitorManyRobotMsg"] == "True")) return;//接入中未开启该选项时不发送

                // The cache entry is needed later by VisitorRobotHuaShu_UpdateByPropertyNoRefresh;
                // if it is missing or its UID is empty, the message is dropped.
                ModVisitorRobotHuaShuItem modVisitorRobotHuaShu = (ModVisitorRobotHuaShuItem)PubCacheOperate.VisitorRobotHuaShu_Get(UID);
                if (modVisitorRobotHuaShu == null || M3.IsNullOrEmpty(modVisitorRobotHuaShu.UID)) return;//不接这个消息

                string sendMsg = msg;
                // For Status 7 the ignore marker is added only once. Only sendMsg carries it, and
                // every channel branch below uses the unprefixed msg.
                if (msgRobotAuto.Status == 7)
                {
                    if (!M3.IsNullOrEmpty(sendMsg) && !sendMsg.StartsWith("\x1A|__@IGNORE@__}"))//带忽略标记的消息不需要重复添加
                    {
                        sendMsg = "\x1A|__@IGNORE@__}" + sendMsg;
                    }
                }

                string VisitorID = UID, RobotNO = "", LongMsg = "";
                // sendMsg is passed by ref, so the server call may change it. LongMsg is received
                // but not read here, and RobotNO is URL-decoded before counting. On a false result
                // nothing is forwarded, though the finally block still runs.
                bool isSuccess = SendMsgToSwtServer.SendMsgToSwt(CompanyID, VisitorID, ref sendMsg, out LongMsg, out RobotNO);
                if (isSuccess)
                {
                    TuoGuanRobot_RecordCount(CompanyID, VisitorID, EncodeDecode.UrlDecode(RobotNO));//记录托管机器人发送信息次数
                    // The count and the cache update happen before any forwarding, so they are
                    // recorded even if a queued channel send later fails on its worker thread.
                    VisitorRobotHuaShu_UpdateByPropertyNoRefresh(modVisitorRobotHuaShu);

                    // robot_ods_Hosting selects at most one forwarding branch. Values other than
                    // 2, 3, 4, 5, 11, 12, 13 and 14 forward nothing. robot_ods_switch further
                    // gates branches 12, 13 and 14 and the final block.
                    int robot_ods_Hosting = Convert.ToInt32(drVisitorInfo["robot_ods_Hosting"]);
                    int robot_ods_switch = Convert.ToInt32(drVisitorInfo["robot_ods_switch"]);
                    if (robot_ods_Hosting == 2)
                    {
                        //JD
                        string msgToJD = Convert.ToString(drVisitorInfo["VisitorLongMsg"]);
                        // Character 26 is the same character as the '\x1A' that starts the ignore
                        // prefix. When it is present, Split takes the second segment, so
                        // "a\x1Ab\x1Ac" yields "b"; with no marker the whole VisitorLongMsg is
                        // sent.
                        int endIndex = msgToJD.IndexOf((char)26);//从结尾标记开始截取
                        if (endIndex > -1)
                        {
                            msgToJD = msgToJD.Split((char)26)[1];//截取预替换文本
                        }
                        // Every value is Base64-encoded before it is added, including the constant
                        // content_type 12. The raw hosted message goes separately as longMsg,
                        // while content carries the trimmed VisitorLongMsg.
                        JObject rt_param = new JObject();
                        rt_param.Add("company_id", EncodeDecode.b64Encode(CompanyID));
                        rt_param.Add("visitor_id", EncodeDecode.b64Encode(VisitorID));
                        rt_param.Add("visitor_uid", EncodeDecode.b64Encode(Convert.ToString(drVisitorInfo["VisitorUID"])));
                        rt_param.Add("content", EncodeDecode.b64Encode(msgToJD));
                        rt_param.Add("content_type", EncodeDecode.b64Encode(Convert.ToString(12)));
                        rt_param.Add("receive_openId", EncodeDecode.b64Encode(Convert.ToString(drVisitorInfo["ReceiveOpenID"])));
                        rt_param.Add("domain_code", EncodeDecode.b64Encode(Convert.ToString(drVisitorInfo["DomainCode"])));
                        rt_param.Add("longMsg", EncodeDecode.b64Encode(msg));
                        // The send runs later on a pool thread, so its exceptions do not reach
                        // this method's catch block.
                        ThreadPool.QueueUserWorkItem(new WaitCallback(XstManager.SendTuoGuanRobotMsg), rt_param);
                    }
                    else if (robot_ods_Hosting == 3)
                    {
                        //ZM
                        string msgToZM = msg;
                        // Each token of the form <!...> with no inner angle brackets is removed,
                        // and its inner text in square brackets replaces the "[link]" placeholder.
                        // For "see [link]<!abc>" the result is "see [!abc]". The first match
                        // consumes "[link]", so later tokens are only removed.
                        Regex regex_j = new Regex(@"<![^<>]+>");
                        if (regex_j.IsMatch(msgToZM))
                        {
                            MatchCollection mc_j = regex_j.Matches(msgToZM);
                            if (mc_j.Count > 0)
                            {
                                for (int i = 0; i < mc_j.Count; i++)
                                {
                                    string cVCardJICode = mc_j[i].Value;
                                    // A regex match always starts with "<", so IndexOf gives 0.
                                    // Substring then keeps everything after it ("!abc>"), and
                                    // Replace drops the closing bracket ("!abc").
                                    string cVCardJICodeClone = cVCardJICode.Substring(cVCardJICode.IndexOf("<") + 1, cVCardJICode.Length - cVCardJICode.IndexOf("<") - 1).Replace(">", "");
                                    string sHtmlUnCode = "[" + cVCardJICodeClone + "]";
                                    msgToZM = msgToZM.Replace(cVCardJICode, String.Empty).Replace("[link]", sHtmlUnCode);
                                }
                            }
                        }
                        // The request carries the rewritten text, with message and file type both
                        // sent as "0". The company ID comes from the LRCompanyID setting, not from
                        // the visitor row's CompanyID.
                        QuickAppSendMsgRequest quickAppSendMsgRequest = new QuickAppSendMsgRequest();
                        quickAppSendMsgRequest.sVisitorID_s = VisitorID;
                        quickAppSendMsgRequest.sMsg_s = msgToZM;
                        quickAppSendMsgRequest.nMsgLX_n = Convert.ToString(0);
                        quickAppSendMsgRequest.nFileLX_n = Convert.ToString(0);
                        quickAppSendMsgRequest.sCompanyID = PublicData.Settings["LRCompanyID"];
                        ThreadPool.QueueUserWorkItem(new WaitCallback(QuickAppManage.SendTuoGuanRobotMsg), quickAppSendMsgRequest);
                    }
                    else if (robot_ods_Hosting == 4)
                    {
                        //WB
                        string msgToWB = msg;
                        // The same token rewrite as the branch above, applied to a fresh copy of
                        // msg.
                        Regex regex_j = new Regex(@"<![^<>]+>");
                        if (regex_j.IsMatch(msgToWB))
                        {
                            MatchCollection mc_j = regex_j.Matches(msgToWB);
                            if (mc_j.Count > 0)
                            {
                                for (int i = 0; i < mc_j.Count; i++)
                                {
                                    string cVCardJICode = mc_j[i].Value;
                                    string cVCardJICodeClone = cVCardJICode.Substring(cVCardJICode.IndexOf("<") + 1, cVCardJICode.Length - cVCardJICode.IndexOf("<") - 1).Replace(">", "");
                                    string sHtmlUnCode = "[" + cVCardJICodeClone + "]";
                                    msgToWB = msgToWB.Replace(cVCardJICode, String.Empty).Replace("[link]", sHtmlUnCode);
                                }
                            }
                        }
                        WkbtinyAppSendMsgRequest wkbtinyAppSendMsgRequest = new WkbtinyAppSendMsgRequest();
                        wkbtinyAppSendMsgRequest.sVisitorID_s = VisitorID;
                        wkbtinyAppSendMsgRequest.sMsg_s = msgToWB;
                        wkbtinyAppSendMsgRequest.robotAccType = "WKB_WZDRCHAT";
                        // robotAppId is the local time to the millisecond as 17 digits, so two
                        // sends in the same millisecond get the same value.
                        wkbtinyAppSendMsgRequest.robotAppId = DateTime.Now.ToString("yyyyMMddHHmmssfff");
                        wkbtinyAppSendMsgRequest.nFileLX_n = Convert.ToString(0);
                        wkbtinyAppSendMsgRequest.sCompanyID = PublicData.Settings["LRCompanyID"];
                        ThreadPool.QueueUserWorkItem(new WaitCallback(WkbtinyAppManage.SendTuoGuanRobotMsg), wkbtinyAppSendMsgRequest);
                    }
                    else if (robot_ods_Hosting == 5)
                    {
                        //BD
                        string msgToBD = msg;
                        // The same token rewrite again. This branch builds a bdAppSendMsgRequest
                        // with the same fixed account type and timestamp app ID as the previous
                        // branch.
                        Regex regex_j = new Regex(@"<![^<>]+>");
                        if (regex_j.IsMatch(msgToBD))
                        {
                            MatchCollection mc_j = regex_j.Matches(msgToBD);
                            if (mc_j.Count > 0)
                            {
                                for (int i = 0; i < mc_j.Count; i++)
                                {
                                    string cVCardJICode = mc_j[i].Value;
                                    string cVCardJICodeClone = cVCardJICode.Substring(cVCardJICode.IndexOf("<") + 1, cVCardJICode.Length - cVCardJICode.IndexOf("<") - 1).Replace(">", "");
                                    string sHtmlUnCode = "[" + cVCardJICodeClone + "]";
                                    msgToBD = msgToBD.Replace(cVCardJICode, String.Empty).Replace("[link]", sHtmlUnCode);
                                }
                            }
                        }
                        bdAppSendMsgRequest bdAppSendMsgRequest = new bdAppSendMsgRequest();
                        bdAppSendMsgRequest.sVisitorID_s = VisitorID;
                        bdAppSendMsgRequest.sMsg_s = msgToBD;
                        bdAppSendMsgRequest.robotAccType = "WKB_WZDRCHAT";
                        bdAppSendMsgRequest.robotAppId = DateTime.Now.ToString("yyyyMMddHHmmssfff");
                        bdAppSendMsgRequest.nFileLX_n = Convert.ToString(0);
                        bdAppSendMsgRequest.sCompanyID = PublicData.Settings["LRCompanyID"];
                        ThreadPool.QueueUserWorkItem(new WaitCallback(BdAppManage.SendTuoGuanRobotMsg), bdAppSendMsgRequest);
                    }
                    else if (robot_ods_Hosting == 11)
                    {
                        //HMF
                        string VisitorExtInfo = Convert.ToString(drVisitorInfo["VisitorExtInfo"]);
                        // VisitorExtInfo must hold JSON for ModByteDanceTGInfo; a parse error
                        // throws into the catch block. An empty CurrentVisitorRecvMsgId means
                        // nothing is forwarded.
                        if (!M3.IsNullOrEmpty(VisitorExtInfo))
                        {
                            ModByteDanceTGInfo modByteDance = JsonConvert.DeserializeObject<ModByteDanceTGInfo>(VisitorExtInfo);
                            if (modByteDance != null && !M3.IsNullOrEmpty(modByteDance.CurrentVisitorRecvMsgId))
                            {
                                string siteTenantKey = (string)modByteDance.CurrentVisitorRecvOpenId;
                                string tenantKey = (string)modByteDance.TenantKey;
                                string shortId = (string)modByteDance.ShortId;

                                // The visitor's own open ID, tenant key and short ID are kept only
                                // when CurrentVisitorRecvIsReal is true and the open ID is
                                // non-empty; otherwise all three are replaced from settings.
                                if (!(modByteDance.CurrentVisitorRecvIsReal && !M3.IsNullOrEmpty(siteTenantKey)))
                                {
                                    siteTenantKey = (string)PublicData.Settings["LRCompanyID"];
                                    tenantKey = (string)PublicData.LRSettings_cache[10015];
                                    shortId = (string)PublicData.LRSettings_cache[10014];

                                    // The short ID falls back from cache key 10014 to key 10013,
                                    // and the tenant key from cache key 10015 to LRCompanyID, so
                                    // each stays empty only if its last source is empty too.
                                    if (M3.IsNullOrEmpty(shortId))
                                    {
                                        shortId = (string)PublicData.LRSettings_cache[10013];
                                    }
                                    if (M3.IsNullOrEmpty(tenantKey))
                                    {
                                        tenantKey = (string)PublicData.Settings["LRCompanyID"];
                                    }
                                }

                                JObject rt_param = new JObject();
                                rt_param.Add("company_id", EncodeDecode.b64Encode(CompanyID));
                                rt_param.Add("visitor_id", EncodeDecode.b64Encode(VisitorID));
                                // appId is filled from CurrentVisitorRecvMsgId and openId from
                                // Creator, both read from the deserialized VisitorExtInfo.
                                rt_param.Add("appId", EncodeDecode.b64Encode((string)modByteDance.CurrentVisitorRecvMsgId));
                                rt_param.Add("openId", EncodeDecode.b64Encode((string)modByteDance.Creator));
                                rt_param.Add("siteTenantKey", EncodeDecode.b64Encode(siteTenantKey));
                                rt_param.Add("tenant_key", EncodeDecode.b64Encode(tenantKey));
                                rt_param.Add("short_id", EncodeDecode.b64Encode(shortId));
                                rt_param.Add("receive_openId", EncodeDecode.b64Encode(Convert.ToString(drVisitorInfo["ReceiveOpenID"])));
                                rt_param.Add("visitor_uid", EncodeDecode.b64Encode(Convert.ToString(drVisitorInfo["VisitorUID"])));
                                rt_param.Add("content_type", EncodeDecode.b64Encode(Convert.ToString(12)));
                                rt_param.Add("content", EncodeDecode.b64Encode(msg));
                                ThreadPool.QueueUserWorkItem(new WaitCallback(SolteTro.LR.ByteDanceTGManage.PostSendWebMsgRobot), rt_param);

                            }
                        }
                    }
                    else if (robot_ods_Hosting == 12)
                    {
                        //搜狗
                        if (robot_ods_switch == 2)
                        {
                            // With switch 2 the message is posted as rich text with robot_msg_type
                            // 1; any other switch value takes the FAQ callback path with goods
                            // details and robot_msg_type 0.
                            JObject rt_param = new JObject();
                            rt_param.Add("company_id", EncodeDecode.b64Encode(CompanyID));
                            rt_param.Add("visitor_id", EncodeDecode.b64Encode(VisitorID));
                            rt_param.Add("user_id", EncodeDecode.b64Encode(Convert.ToString(drVisitorInfo["SiteUserID"])));
                            rt_param.Add("robot_msg_type", EncodeDecode.b64Encode(Convert.ToString(1)));
                            rt_param.Add("robot_answer_type", EncodeDecode.b64Encode(Convert.ToString(7)));
                            rt_param.Add("robot_appid", EncodeDecode.b64Encode(string.Empty));
                            rt_param.Add("content", EncodeDecode.b64Encode(msg));
                            ThreadPool.QueueUserWorkItem(new WaitCallback(SoGouTGManage.PostRichTextMsg), rt_param);
                        }
                        else
                        {
                            //拆出截取链接
                            string sStore = "";
                            string sItem = "";
                            string sUrl = "";
                            // Here VisitorExtInfo is treated as a '|'-separated record. After
                            // RemoveUrl, fields 9, 10 and 11 become store, goods name and goods
                            // URL. A record of exactly 10 fields fills only the store, and an
                            // empty one leaves all three empty.
                            string msgToSoGou = Convert.ToString(drVisitorInfo["VisitorExtInfo"]);
                            msgToSoGou = RemoveUrl(msgToSoGou);

                            if (!M3.IsNullOrEmpty(msgToSoGou))
                            {
                                string[] GoodsArr = msgToSoGou.Split('|');
                                if (GoodsArr != null && GoodsArr.Length > 0)
                                {
                                    if (GoodsArr.Length > 9)
                                    {
                                        sStore = RemoveUrl(GoodsArr[9]);
                                    }
                                    if (GoodsArr.Length > 10)
                                    {
                                        sItem = RemoveUrl(GoodsArr[10]);
                                    }
                                    if (GoodsArr.Length > 11)
                                    {
                                        sUrl = RemoveUrl(GoodsArr[11]);
                                    }
                                }
                            }

                            JObject rt_param = new JObject();
                            rt_param.Add("company_id", EncodeDecode.b64Encode(CompanyID));
                            rt_param.Add("visitor_id", EncodeDecode.b64Encode(VisitorID));
                            rt_param.Add("content", EncodeDecode.b64Encode(msg));
                            rt_param.Add("robot_msg_type", EncodeDecode.b64Encode(Convert.ToString(0)));
                            rt_param.Add("robot_answer_type", EncodeDecode.b64Encode(Convert.ToString(7)));
                            rt_param.Add("goods_store", EncodeDecode.b64Encode(sStore));
                            rt_param.Add("goods_name", EncodeDecode.b64Encode(sItem));
                            rt_param.Add("goods_url", EncodeDecode.b64Encode(sUrl));
                            ThreadPool.QueueUserWorkItem(new WaitCallback(SoGouTGManage.InformCallbackFAQ), rt_param);
                        }
                    }
                    else if (robot_ods_Hosting == 13)
                    {
                        //UC
                        if (robot_ods_switch == 2)
                        {
                            // Only switch 2 forwards here. The visitor UID comes from VisitormyUID
                            // and the site user from SiteUserID, with robot_msg_type 1 and an
                            // empty app ID.
                            JObject rt_param = new JObject();
                            rt_param.Add("company_id", EncodeDecode.b64Encode(CompanyID));
                            rt_param.Add("visitor_id", EncodeDecode.b64Encode(VisitorID));
                            rt_param.Add("visitor_uid", EncodeDecode.b64Encode(Convert.ToString(drVisitorInfo["VisitormyUID"])));
                            rt_param.Add("siteuser_id", EncodeDecode.b64Encode(Convert.ToString(drVisitorInfo["SiteUserID"])));
                            rt_param.Add("robot_msg_type", EncodeDecode.b64Encode(Convert.ToString(1)));
                            rt_param.Add("robot_answer_type", EncodeDecode.b64Encode(Convert.ToString(7)));
                            rt_param.Add("robot_appid", EncodeDecode.b64Encode(string.Empty));
                            rt_param.Add("content", EncodeDecode.b64Encode(msg));
                            ThreadPool.QueueUserWorkItem(new WaitCallback(UCTGManager.Post), rt_param);
                        }
                    }
                    else if (robot_ods_Hosting == 14)
                    {
                        //腾讯广告
                        if (robot_ods_switch == 2)
                        {
                            // Only switch 2 forwards here. VisitormyUID is sent as unionid and
                            // SiteUserID as accountid, with no robot_msg_type field.
                            JObject rt_param = new JObject();
                            rt_param.Add("company_id", EncodeDecode.b64Encode(CompanyID));
                            rt_param.Add("visitor_id", EncodeDecode.b64Encode(VisitorID));
                            rt_param.Add("unionid", EncodeDecode.b64Encode(Convert.ToString(drVisitorInfo["VisitormyUID"])));
                            rt_param.Add("accountid", EncodeDecode.b64Encode(Convert.ToString(drVisitorInfo["SiteUserID"])));
                            rt_param.Add("robot_answer_type", EncodeDecode.b64Encode(Convert.ToString(7)));
                            rt_param.Add("robot_appid", EncodeDecode.b64Encode(string.Empty));
                            rt_param.Add("content", EncodeDecode.b64Encode(msg));
                            ThreadPool.QueueUserWorkItem(new WaitCallback(TXAdvertTGManager.Post), rt_param);
                        }
                    }

                    // Runs in addition to any branch above, for rows whose account type is
                    // WKB_WZDRCHAT and whose switch is 0; branches 12, 13 and 14 are not
                    // forwarding at that switch value.
                    if (drVisitorInfo != null && Convert.ToString(drVisitorInfo["robot_ods_AccType"]) == "WKB_WZDRCHAT" && robot_ods_switch == 0)
                    {
                        var msgRequest = new RobotManage.RobotMsgRequest();
                        msgRequest.SERVER_SWT = VisitorID;
                        msgRequest.content = msg;
                        // The scope follows the Status 7 handling above: Status 7 messages use the
                        // WeiXin scope, and all others use the TuoGuan scope.
                        if (msgRobotAuto.Status == 7)
                        {
                            msgRequest.robotVScope = "MsgVScope_WeiXin";
                        }
                        else
                        {
                            msgRequest.robotVScope = "MsgVScope_TuoGuan";
                        }
                        msgRequest.clientLFlag = "WB-RL"; //客户端标识
                        msgRequest.IsKeyWordsTuoGuan = false;
                        msgRequest.UID_s = PublicData.Settings["LRCompanyID"];
                        ThreadPool.QueueUserWorkItem(new WaitCallback(RobotManage.SendTuoGuanRobotMsg), msgRequest);
                    }
                }
            }
            catch (Exception ex)
            {
                // The log includes whatever CompanyID, UID and msg held when the exception
                // occurred, so empty values show how far processing got.
                SoftReg.WriteClentErr(PubMultiLangOperate.GetLanguageText("FormLROrderList", "TuoGuanRobot.PreSendMsgRobot.Catch") + "; ErrorMsg:" + ex.ToString() + ", sCompanyID:" + CompanyID + ", sVisitorID:" + UID + ", msg1:" + msg);
            }
            finally
            {
                // Each cleanup step has its own try, so a throwing callback cannot stop the
                // robot_isPre reset below.
                try
                {
                    if (RobotDisconnectByMe)
                    {
                        if (robotDisconnectCallback != null)
                        {
                            try
                            {
                                robotDisconnectCallback.Invoke();//通知断开机器人
                            }
                            catch
                            {

                            }
                        }
                    }
                }
                catch
                {

                }
                try
                {
                    if (!M3.IsNullOrEmpty(UID))
                    {
                        // Messages with Status 6 leave robot_isPre untouched; every other status
                        // clears it once a UID was read, even after an early return or an
                        // exception.
                        if (msgRobotAuto == null || msgRobotAuto.Status != 6)
                        {
                            //退回未回复
                            Dictionary<string, object> htUpdate = new Dictionary<string, object>();
                            htUpdate.Add("robot_isPre", false);//正在确定下一条，防止重复发送
                            TuoGuanRobotHuaShuCache.TuoGuanRobotHuaShuCache_UpdateByProperty(UID, htUpdate);
                        }
                    }
                }
                catch
                {

                }
            }
        }
    }
}
