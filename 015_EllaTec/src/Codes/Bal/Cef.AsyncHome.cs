/*
 * Builds JSON snapshots of the chat queues and per-seat statistics for a browser page, then pushes
 * them back to that page by running JavaScript. AsyncMT turns param into a JObject and reads its
 * integer "result" selector. A switch on that selector fills a "data" entry from the shared
 * AsApplication.SwtTaskList and AsApplication.ChatList collections and the SystemPara counters.
 * After the switch, every path adds issuess, result, rCount and msg and calls
 * browser.ExecuteJavascript, so the page gets a reply even for an unknown selector or a caught
 * exception.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Linq;
using EllaTec.Codes.Common;
using EllaTec.Codes.Model.Enum;
using EllaTec.Codes.Model.Mod;
using EllaTec.Codes.Pool;

namespace EllaTec.Codes.Bal
{
    public partial class CefAsyncHome : Net.HtmlUI.ChromiumCore.JSObject
    {
        /// <summary>
        /// NoInlining keeps the JIT from folding this method into its callers, so it stays a
        /// separate frame.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void AsyncMT(object param)
        {
            // Each branch adds "data" at most once, and the shared fields are added after the
            // switch, so no key is added twice.
            JObject jsonResult = new JObject();
            // Set to true only when a branch finishes; it stays false for the default branch and
            // when an exception is caught.
            bool issuess = false;
            string msg = "";
            // Stays 0 if parsing throws before the selector is read; either way the value is
            // echoed back to the page.
            int result = 0;

            try
            {
                // The parameter is converted to a string before it is parsed, so the caller may
                // pass either a JSON string or an object that has a string form.
                JObject returnJO = LrExtend.ToJObject(LrExtend.ToObjectString(param), true);
                result = LrExtend.ToInt(returnJO["result"]);

                // Selectors 1 to 10 are handled; any other value, including 0, reaches the default
                // branch.
                switch (result)
                {
                    case 1:
                        {
                            //获取 排队列表，左侧 提示
                            List<ModSwtPoolSyncItem> listSwt = AsApplication.SwtTaskList.GetList();
                            // "data" is added only when seats exist, so an empty pool gives a
                            // reply with no "data" key but with issuess true.
                            if (listSwt != null && listSwt.Count > 0)
                            {
                                JArray jArray = new JArray();
                                foreach (ModSwtPoolSyncItem item in listSwt)
                                {
                                    jArray.Add(item.GetLeftTipJson());
                                }

                                jsonResult.Add("data", jArray);
                            }
                            issuess = true;
                        }
                        break;
                    case 2:
                        {
                            //获取 排队列表，左侧 提示
                            List<ModSwtPoolSyncItem> listSwt = AsApplication.SwtTaskList.GetList();
                            // Only chats waiting for a response and not marked removed are taken.
                            List<ModChatItem> listChat = AsApplication.ChatList.GetList().Where(o => o.Status == EnumChatState.WaitResponse && !o.IsRemove).ToList();
                            if (listChat != null && listChat.Count() > 0)
                            {
                                JArray jArray = new JArray();

                                foreach (ModChatItem item in listChat)
                                {
                                    // Each chat is paired with the first seat that has the same
                                    // SiteId; a chat is dropped if no seat matches, if that seat's
                                    // SiteId is empty, or if IsShowChat rejects it.
                                    ModSwtPoolSyncItem swtItem = listSwt.Where(o => o.SiteId == item.SiteId).FirstOrDefault();
                                    if (swtItem != null && !string.IsNullOrEmpty(swtItem.SiteId) && item.IsShowChat(swtItem))
                                    {
                                        jArray.Add(item.GetJsonForSwtLeftTipChat());
                                    }
                                }

                                // This can be an empty array when waiting chats exist but none
                                // pass the seat checks.
                                jsonResult.Add("data", jArray);
                            }
                            issuess = true;
                        }
                        break;
                    case 3:
                        {
                            //进线量 对话量
                            JObject jObj = new JObject
                            {
                                ["InLineCount"] = SystemPara.ListVisitorTotal.Count,
                                ["PVCount"] = SystemPara.TrackTotalCount
                            };
                            // IsShowChat(null) is the visibility test here, so every chat count in
                            // this branch covers visible chats that are not removed.
                            List<ModChatItem> listChat = AsApplication.ChatList.GetList().Where(o => !o.IsRemove && o.IsShowChat(null)).ToList();


                            //访客，对话数
                            jObj.Add("VisitorCount", listChat.Where(o => o.Status == EnumChatState.Chating || o.Status == EnumChatState.Transfered).Count());

                            //当前总对话数
                            jObj.Add("ChatCount", listChat.Count());

                            //总的离线数
                            jObj.Add("OffCount", listChat.Sum(o => o.MsgList.GetNoReadCount()));


                            List<ModSwtPoolSyncItem> listSwt = AsApplication.SwtTaskList.GetList();
                            int inQueueCount = 0;
                            JArray jArray = new JArray();
                            foreach (ModSwtPoolSyncItem item in listSwt)
                            {
                                // cNum counts every visible chat on the seat's site, whatever its
                                // status; it is reported as WaitRespCount and summed into
                                // InQueueCount, so seats with 2 and 3 chats give InQueueCount 5.
                                int cNum = listChat.Where(o => o.SiteId == item.SiteId).Count();//此坐席的会话数
                                inQueueCount += cNum;
                                // The per-seat OffCount only sums unread messages of chatting or
                                // transferred chats, while the top-level OffCount above sums over
                                // all visible chats.
                                JObject jsonOne = new JObject
                                {
                                    ["SiteId"] = item.SiteId,
                                    ["UserID"] = item.UserID,

                                    //在线
                                    ["OnlineCount"] = listChat.Where(o => o.SiteId == item.SiteId && (o.Status == EnumChatState.Chating || o.Status == EnumChatState.Transfered)).Count(),
                                    //正在排队
                                    ["WaitRespCount"] = cNum,
                                    //邀请
                                    ["InvitCount"] = listChat.Where(o => o.SiteId == item.SiteId && o.Status == EnumChatState.Inviting).Count(),

                                    //离线信息数
                                    ["OffCount"] = listChat.Where(o => o.SiteId == item.SiteId && (o.Status == EnumChatState.Chating || o.Status == EnumChatState.Transfered)).Sum(o => o.MsgList.GetNoReadCount())
                                };

                                jArray.Add(jsonOne);
                            }


                            jObj.Add("InQueueCount", inQueueCount);

                            jObj.Add("SiteIdArray", jArray);

                            jsonResult.Add("data", jObj);
                            issuess = true;
                        }
                        break;
                    case 4:
                        {
                            //获取 排队列表，左侧 提示

                            List<ModSwtPoolSyncItem> listSwt = AsApplication.SwtTaskList.GetList();

                            //返回 排队数 （按坐席-->状态）-->数量

                            if (listSwt != null)
                            {
                                JArray jsonList = new JArray();

                                foreach (ModSwtPoolSyncItem item in listSwt)
                                {
                                    JObject jsonOne = new JObject
                                    {
                                        ["SiteId"] = item.SiteId,
                                        ["UserID"] = item.UserID,
                                    };

                                    JArray jArray = new JArray();
                                    // For every non-empty operator name in the seat's
                                    // ChatlistNode_Show, the chats that operator is handling
                                    // (chatting or transferred, not removed, on the same site) are
                                    // counted.
                                    if (item.ChatlistNode_Show != null && item.ChatlistNode_Show.Count > 0)
                                    {
                                        foreach (string operatorName in item.ChatlistNode_Show)
                                        {
                                            if (LrExtend.IsEmpty(operatorName))
                                            {
                                                continue;
                                            }

                                            JObject jsonTip = new JObject
                                            {
                                                ["operatorName"] = operatorName
                                            };

                                            List<ModChatItem> managedChatItems = AsApplication.ChatList.GetListByWhere(o => o.Operator == operatorName && (o.Status == EnumChatState.Chating || o.Status == EnumChatState.Transfered) && !o.IsRemove).Where(o => o.SiteId == item.SiteId).ToList();

                                            // A null list from GetListByWhere is reported as 0.
                                            jsonTip.Add("num", managedChatItems != null ? managedChatItems.Count : 0);
                                            jArray.Add(jsonTip);

                                        }
                                    }


                                    // detailList is added even when it is empty, so every seat
                                    // appears in the output.
                                    jsonOne.Add("detailList", jArray);

                                    jsonList.Add(jsonOne);
                                }

                                jsonResult.Add("data", jsonList);
                            }
                            issuess = true;
                        }
                        break;
                    case 5:
                        {
                            // Only visible, non-removed chats in the inviting state are collected.
                            List<ModChatItem> waitList = AsApplication.ChatList.GetList().Where(o => o.Status == EnumChatState.Inviting && !o.IsRemove && o.IsShowChat(null)).ToList();
                            if (waitList != null && waitList.Count > 0)
                            {
                                // strAPPIDs passes the distinct AppIDs of those chats to
                                // ToListString with "|" as the separator.
                                JObject jOResult = new JObject
                                {
                                    ["count"] = waitList.Count,

                                    ["strAPPIDs"] = waitList.Select(o => o.AppID).Distinct().ToListString("|")
                                };

                                //输出内容
                                JArray jsonList = new JArray();
                                foreach (ModChatItem item in waitList)
                                {
                                    jsonList.Add(item.GetJsonForSwtLeftTipChat());
                                }

                                jOResult.Add("data", jsonList);

                                jsonResult.Add("data", jOResult);
                            }


                        }
                        // issuess is true even when no invitations exist and "data" is absent.
                        issuess = true;
                        break;
                    case 6:
                        {
                            // Seats are kept if they are admins or if CheckOperatorPurview reports
                            // they lack purview k20.
                            List<ModSwtPoolSyncItem> adminSwtList = AsApplication.SwtTaskList.GetList().Where(o => o.IsAdmin || !SwtPurviewUtil.CheckOperatorPurview(o, EnumOperatorPurview.k20)).ToList();
                            if (adminSwtList.Count() != 0)
                            {
                                var IsAdminSiteIdArr = adminSwtList.Select(o => o.SiteId).ToList();
                                // All chats on those seats' sites are included, with no status,
                                // removal or visibility filter, unlike the other branches.
                                List<ModChatItem> waitList = AsApplication.ChatList.GetList().Where(o => IsAdminSiteIdArr.Contains(o.SiteId)).ToList();
                                if (waitList != null && waitList.Count > 0)
                                {
                                    //输出内容
                                    JArray jsonList = new JArray();
                                    foreach (ModChatItem item in waitList)
                                    {
                                        jsonList.Add(item.GetJsonForSwtLeftTipChat());
                                    }
                                    JObject jOResult = new JObject
                                    {
                                        ["count"] = waitList.Count,
                                        ["strAPPIDs"] = waitList.Select(o => o.AppID).Distinct().ToListString("|"),
                                        ["data"] = jsonList
                                    };
                                    jsonResult.Add("data", jOResult);
                                }
                            }
                            else
                            {
                                // The string "-1" marks that no qualifying seat exists, which the
                                // page can tell apart from qualifying seats with no chats, where
                                // "data" is absent.
                                jsonResult.Add("data", "-1");
                            }
                        }
                        issuess = true;
                        break;
                    case 7://更新 客户侧通道数据
                        {
                            int[] nohuifang_apptype = new int[5] { 2, 4, 5, 6, 7 };
                            // Only chatting or transferred chats are kept, and chats whose
                            // AppType, cast to int, is in the excluded set are dropped.
                            List<ModChatItem> chatList = AsApplication.ChatList.GetList().Where(o => (o.Status == EnumChatState.Chating || o.Status == EnumChatState.Transfered) && !nohuifang_apptype.Contains((int)o.AppType)).ToList();
                            // ToList does not return null, so this block runs even when the list
                            // is empty, and then all counts are 0.
                            if (chatList != null)
                            {
                                JObject proJson = new JObject();
                                proJson.Add("count", chatList.Count);
                                // hfMsgCount counts every Operator message, including those whose
                                // MsgOperator is "系统", which the classification loop below leaves
                                // out.
                                proJson.Add("hfMsgCount", chatList.Sum(o => o.MsgList.GetList().Where(p => p.MsgSource == EnumMsgSource.Operator).Count()));
                                proJson.Add("OfflineCount", chatList.Sum(o => o.MsgList.GetNoReadCount()));

                                int SiteOffLine = 0;
                                int NoHuiFang = 0;
                                int NormalRespond = 0;
                                int TooLongRespond = 0;
                                foreach (ModChatItem modChatItem in chatList)
                                {
                                    // Seats are looked up by AppID and AppUserId; chats with no
                                    // seat are skipped, so the four buckets can add up to less
                                    // than count.
                                    var item = AsApplication.SwtTaskList.Get(modChatItem.AppID, modChatItem.AppUserId);
                                    if (item == null) continue;

                                    int totalVisitor = modChatItem.MsgList.GetList().Where(o => o.MsgSource == EnumMsgSource.Visitor).Count();
                                    int totalOperator = modChatItem.MsgList.GetList().Where(o => o.MsgSource == EnumMsgSource.Operator && o.MsgOperator != "系统").Count();

                                    // The thresholds are tried in order and the first match wins;
                                    // both counts must be strictly greater. With JiJia 10/10,
                                    // JiaoHao 5/5 and YiBan 2/2, a chat with 6 visitor and 4
                                    // operator messages fails the first two tests and is counted
                                    // in NormalRespond.
                                    if (totalVisitor > item.SwtSettingInfo.HistoryChatType_JiJiaVisitor && totalOperator > item.SwtSettingInfo.HistoryChatType_JiJiaOperator)
                                    {
                                        SiteOffLine++;
                                        continue;
                                    }
                                    if (totalVisitor > item.SwtSettingInfo.HistoryChatType_JiaoHaoVisitor && totalOperator > item.SwtSettingInfo.HistoryChatType_JiaoHaoOperator)
                                    {
                                        NoHuiFang++;
                                        continue;
                                    }
                                    if (totalVisitor > item.SwtSettingInfo.HistoryChatType_YiBanVisitor && totalOperator > item.SwtSettingInfo.HistoryChatType_YiBanOperator)
                                    {
                                        NormalRespond++;
                                        continue;
                                    }
                                    // Any chat that passes no test lands here, including a chat
                                    // with no messages at all.
                                    TooLongRespond++;
                                }
                                proJson.Add("SiteOffLine", SiteOffLine);
                                proJson.Add("NoHuiFang", NoHuiFang);
                                proJson.Add("NormalRespond", NormalRespond);
                                proJson.Add("TooLongRespond", TooLongRespond);
                                jsonResult.Add("data", proJson);
                            }
                        }
                        issuess = true;
                        break;
                    case 8: // 获取未处理的访客渠道类型的数量
                        {

                            // This set has one more excluded AppType value than the set in
                            // selector 7.
                            int[] nohuifang_apptype = new int[6] { 2, 4, 5, 6, 7, 9 };
                            // Chats waiting for a response are taken without the IsRemove filter
                            // that selector 2 applies.
                            List<ModChatItem> chatList = AsApplication.ChatList.GetList().Where(o => o.Status == EnumChatState.WaitResponse && !nohuifang_apptype.Contains((int)o.AppType)).ToList();
                            if (chatList != null)
                            {
                                JObject proJson = new JObject();
                                proJson.Add("count", chatList.Count);
                                // Per-channel counts cover only the listed EnumAppType values, so
                                // a chat of any other type is included in count but in no per-type
                                // field.
                                proJson.Add("weiBoCount", chatList.Where(o => o.AppType == EnumAppType.WB).Count());
                                proJson.Add("linkBaseCount", chatList.Where(o => o.AppType == EnumAppType.LKB).Count());
                                proJson.Add("KeFuYunCount", chatList.Where(o => o.AppType == EnumAppType.WKB).Count());
                                proJson.Add("BDCount", chatList.Where(o => o.AppType == EnumAppType.BDMA).Count());

                                proJson.Add("wxNum", chatList.Where(o => o.AppType == EnumAppType.WeChat).Count());//公众号
                                proJson.Add("TTCount", chatList.Where(o => o.AppType == EnumAppType.TouTiao).Count());//头条
                                proJson.Add("BDTGCount", chatList.Where(o => o.AppType == EnumAppType.BDTG).Count());
                                proJson.Add("ByteDanceTGCount", chatList.Where(o => o.AppType == EnumAppType.ByteDanceTG).Count());
                                proJson.Add("hfMsgCount", chatList.Sum(o => o.MsgList.GetList().Where(p => p.MsgSource == EnumMsgSource.Operator).Count()));
                                proJson.Add("OfflineCount", chatList.Sum(o => o.MsgList.GetNoReadCount()));
                                int SiteOffLine = 0;
                                int NoHuiFang = 0;
                                int NormalRespond = 0;
                                int TooLongRespond = 0;
                                // Uses the same ordered first-match classification as selector 7,
                                // applied to the waiting chats.
                                foreach (ModChatItem modChatItem in chatList)
                                {
                                    var item = AsApplication.SwtTaskList.Get(modChatItem.AppID, modChatItem.AppUserId);
                                    if (item == null) continue;

                                    int totalVisitor = modChatItem.MsgList.GetList().Where(o => o.MsgSource == EnumMsgSource.Visitor).Count();
                                    int totalOperator = modChatItem.MsgList.GetList().Where(o => o.MsgSource == EnumMsgSource.Operator && o.MsgOperator != "系统").Count();

                                    if (totalVisitor > item.SwtSettingInfo.HistoryChatType_JiJiaVisitor && totalOperator > item.SwtSettingInfo.HistoryChatType_JiJiaOperator)
                                    {
                                        SiteOffLine++;
                                        continue;
                                    }
                                    if (totalVisitor > item.SwtSettingInfo.HistoryChatType_JiaoHaoVisitor && totalOperator > item.SwtSettingInfo.HistoryChatType_JiaoHaoOperator)
                                    {
                                        NoHuiFang++;
                                        continue;
                                    }
                                    if (totalVisitor > item.SwtSettingInfo.HistoryChatType_YiBanVisitor && totalOperator > item.SwtSettingInfo.HistoryChatType_YiBanOperator)
                                    {
                                        NormalRespond++;
                                        continue;
                                    }
                                    TooLongRespond++;
                                }
                                proJson.Add("SiteOffLine", SiteOffLine);
                                proJson.Add("NoHuiFang", NoHuiFang);
                                proJson.Add("NormalRespond", NormalRespond);
                                proJson.Add("TooLongRespond", TooLongRespond);
                                jsonResult.Add("data", proJson);
                            }
                        }
                        issuess = true;
                        break;
                    // Reports success without adding any "data".
                    case 9:
                        issuess = true;
                        break;
                    case 10:
                        {
                            // Takes every chat for which IsRobot() is true, whatever its status or
                            // removal flag.
                            List<ModChatItem> waitList = AsApplication.ChatList.GetList().Where(o => o.IsRobot()).ToList();
                            if (waitList != null)
                            {
                                JObject proJson = new JObject
                                {
                                    ["count"] = waitList.Count
                                };

                                // msgCount counts Operator messages flagged IsRobot.
                                proJson["msgCount"] = waitList.Sum(o => o.MsgList.GetList().Where(p => p.MsgSource == EnumMsgSource.Operator && p.IsRobot).Count());
                                // hfMsgCount here counts Visitor messages, whereas in selectors 7
                                // and 8 it counts Operator messages.
                                proJson.Add("hfMsgCount", waitList.Sum(o => o.MsgList.GetList().Where(p => p.MsgSource == EnumMsgSource.Visitor).Count()));
                                jsonResult.Add("data", proJson);
                            }

                        }
                        issuess = true;
                        break;
                    default:
                        // issuess stays false and msg carries the marker text back to the page.
                        msg = "未处理";
                        break;
                }
            }
            catch (Exception ex)
            {
                // The exception text goes back to the page in msg and is logged under the tag
                // "ASyncMT"; the reply below is still sent.
                msg = ex.Message;
                ErrorLog.AddErrorLog(ex, "ASyncMT");
            }


            //共用的
            jsonResult.Add("issuess", issuess);
            jsonResult.Add("result", result);

            // rCount is the current number of seats in SwtTaskList, read again here whatever the
            // selector was.
            jsonResult.Add("rCount", AsApplication.SwtTaskList.GetList().Count);
            jsonResult.Add("msg", msg);

            // The compact JSON is placed straight after the state_chk_home text and closed with a
            // semicolon; Formatting.None keeps the script on one line.
            browser.ExecuteJavascript(state_chk_home + jsonResult.ToString(Formatting.None) + ";");

        }
    }
}
