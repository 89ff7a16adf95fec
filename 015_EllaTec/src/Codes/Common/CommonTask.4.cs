/*
 * Sends one outgoing chat message and relays it to the platform the chat came from. The method
 * takes a ModMsgChatItem, marks its robot as typing and fills the chat's phone number, WeChat
 * number and WeChat card into the text. It then sends the text through DaoSwtServer.SendMsgToSwt.
 * Only when that send succeeds does it clear the transfer time, store the chat item, forward a
 * payload shaped for the chat's AppType and, for some sources, echo the text to the robot service.
 * The typing flag set at the start is cleared before the method returns.
 */
using Newtonsoft.Json.Linq;
using System;
using System.Diagnostics;
using System.Linq;
using System.Management;
using System.Runtime.InteropServices;
using System.Runtime.Remoting.Messaging;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Text.RegularExpressions;
using System.Threading;
using EllaTec.Codes.Dal;
using EllaTec.Codes.Model;
using EllaTec.Codes.Model.Enum;
using EllaTec.Codes.Model.Mod;

namespace EllaTec.Codes.Common
{
    public partial class CommonTask
    {
        /// <summary>
        /// Takes object rather than ModMsgChatItem, which matches the WaitCallback signature used
        /// with ThreadPool.QueueUserWorkItem. Any argument that is not a ModMsgChatItem makes the
        /// cast below throw InvalidCastException.
        /// </summary>
        public static void SendMsgToSwtTask(object obj)
        {
           
            ModMsgChatItem modMsgChatItem = (ModMsgChatItem)obj;
            var stopwatch = new Stopwatch();
            stopwatch.Start();

            int yanshi = 0;
            // The typing flag stays true for the whole send. It is reset on the early delay exit
            // and again at the very end.
            modMsgChatItem.chatItem.RobotHuaShuInfo.IsInputingSendMsg = true;
            bool flag = yanshi > 0;
            if (flag)
            {
                stopwatch.Start();
                Thread.Sleep(yanshi);
                stopwatch.Stop();
                // After a delay, only a hosted robot goes on to send. Otherwise the elapsed
                // seconds and the message are logged and the message is dropped.
                if (!modMsgChatItem.chatItem.IsTuoGuanRobot)
                {
                    CustomLog.AddDevLog(CustomLog.LogChannel.托管, "机器人延时发言：" + stopwatch.Elapsed.TotalSeconds + "," + modMsgChatItem.msg);
                    modMsgChatItem.chatItem.RobotHuaShuInfo.IsInputingSendMsg = false;
                    return;
                }
            }

            var chatItem = modMsgChatItem.chatItem;
            var swtItem = modMsgChatItem.swtItem;

            // Replacements work on a local copy of the text. A token is replaced only when its
            // value is not empty, so the token stays in the text when the value is missing.
            string content = modMsgChatItem.msg;
            if (LrExtend.IsNotEmpty(chatItem.RobotHuaShuInfo.PhoneNumber))
            {
                content = content.Replace("key_433610", chatItem.RobotHuaShuInfo.PhoneNumber);
            }
            if (LrExtend.IsNotEmpty(chatItem.RobotHuaShuInfo.WeChatNumber))
            {
                content = content.Replace("key_433638", chatItem.RobotHuaShuInfo.WeChatNumber);
            }
            // If the chat has no WeChat card, the matched token is removed without regard to case.
            // Otherwise it becomes the checked card string followed by a fixed key.
            if (content.Contains("key_433672"))
            {
                if (string.IsNullOrEmpty(chatItem.RobotHuaShuInfo.WeChatCard))
                {
                    content = Regex.Replace(content, "key_433708", string.Empty, RegexOptions.IgnoreCase);
                }
                else
                {
                    string card = string.Format("{0}{1}", CheckDataUtil.Check_String(chatItem.RobotHuaShuInfo.WeChatCard), "key_299034");
                    content = Regex.Replace(content, "key_433708", card, RegexOptions.IgnoreCase);
                }
            }

            string sendContent;
            string errorMsg;
            string swtMsgId;
            // content is passed by ref, so the server call may rewrite it, and every payload below
            // uses the rewritten text. sendContent and swtMsgId come back from the same call. When
            // the call returns false, nothing is forwarded or stored and only the typing flag is
            // reset.
            if (DaoSwtServer.SendMsgToSwt(swtItem, chatItem.SessionID, ref content, null, true, out sendContent, out errorMsg, out swtMsgId))
            {
                // DateTime.MaxValue is the latest time the type can hold. UpdateChatItem stores
                // the change together with the rest of the chat item.
                chatItem.ChatTransferTime = DateTime.MaxValue;
                UpdateChatItem(chatItem);

                // At most one branch of this chain runs for a given AppType. The LKB, WKB,
                // TouTiao/DouYin and BDMA payloads, and the Tencent call, are sent on this thread.
                // BDTG, ByteDanceTG, SouGouTG and ALiOcpcTG payloads are queued on the thread
                // pool, so this method returns without waiting for them. SWT has no branch here
                // and only reaches the robot step.
                if (chatItem.AppType == EnumAppType.LKB)
                {
                    // The LKB payload differs from the WKB one: key_24532 is "0" instead of "1",
                    // and it has neither a GUID nor a friendly name.
                    JObject lkbMsg = new JObject
                    {
                        ["key_5806"] = swtItem.SiteId,
                        ["key_4298"] = chatItem.SessionID,
                        ["key_16292"] = content,
                        ["key_24532"] = 0.ToString(),
                        ["key_13294"] = 0.ToString(),
                        ["key_421778"] = swtItem.UserID,
                        ["key_16748"] = chatItem.SwtVisitorInfo.VisitorID
                    };
                    DaoLkbServer.SendMessage(lkbMsg);
                }
                else if (chatItem.AppType == EnumAppType.WKB)
                {
                    // Guid.ToString("N") gives 32 hex digits with no hyphens, and each send gets a
                    // fresh value.
                    JObject wkbMsg = new JObject
                    {
                        ["key_5806"] = swtItem.SiteId,
                        ["key_4298"] = chatItem.SessionID,
                        ["key_16292"] = content,
                        ["key_24532"] = 1.ToString(),
                        ["key_65840"] = Guid.NewGuid().ToString("N"),
                        ["key_13294"] = 0.ToString(),
                        ["key_421778"] = swtItem.UserID,
                        ["key_16748"] = chatItem.SwtVisitorInfo.VisitorID,
                        ["key_421836"] = swtItem.SwtSettingInfo.GetSwtKeySettingsInfo(EnumSwtSettingParaKey.CurrentUserFriendlyName)
                    };
                    DaoWkbServer.SendMessage(wkbMsg);
                }
                else if (chatItem.AppType == EnumAppType.TouTiao || chatItem.AppType == EnumAppType.DouYin)
                {
                    // One branch serves both apps, and key_234878 tells them apart: TouTiao sends
                    // 0 and DouYin sends 1.
                    JObject bdttMsg = new JObject
                    {
                        ["key_5806"] = swtItem.SiteId,
                        ["key_4298"] = chatItem.SessionID,
                        ["key_16748"] = chatItem.SwtVisitorInfo.VisitorID,
                        ["key_234878"] = chatItem.AppType == EnumAppType.TouTiao ? 0 : 1,
                        ["key_16292"] = content,
                        ["key_24532"] = 1.ToString(),
                        ["key_65840"] = Guid.NewGuid().ToString("N"),
                        ["key_421778"] = swtItem.UserID,
                        ["key_13294"] = 0.ToString()
                    };
                    DaoBDTTServer.SendMessage(bdttMsg);
                }
                else if (chatItem.AppType == EnumAppType.BDMA)
                {
                    JObject bdmaMsg = new JObject
                    {
                        ["key_5806"] = swtItem.SiteId,
                        ["key_4298"] = chatItem.SessionID,
                        ["key_16748"] = chatItem.SwtVisitorInfo.VisitorID,
                        ["key_16292"] = content,
                        ["key_24532"] = 1.ToString(),
                        ["key_65840"] = Guid.NewGuid().ToString("N"),
                        ["key_13294"] = 0.ToString(),
                        ["key_421778"] = swtItem.UserID
                    };
                    DaoBdmaServer.SendMessage(bdmaMsg);
                }
                else if (chatItem.AppType == EnumAppType.BDTG)
                {
                    // The server-returned sendContent is used when it is not empty. Otherwise the
                    // text falls back to content, for example when sendContent is null.
                    string bdtgContent = string.IsNullOrEmpty(sendContent) ? content : sendContent;
                    JObject bdtgMsg = new JObject
                    {
                        ["key_22342"] = bdtgContent,
                        ["key_5806"] = chatItem.AppID,
                        ["key_24908"] = chatItem.SwtVisitorInfo.VisitorID,
                        ["key_9838"] = chatItem.SessionID,
                        ["key_27324"] = chatItem.BaiduTuiGuangInfo.Xst,
                        ["key_4368"] = (int)chatItem.Status,
                        ["key_16382"] = chatItem.Operators,
                        ["key_50870"] = 12,
                        ["key_81886"] = chatItem.BaiduTuiGuangInfo.BaiduUID,
                        ["key_49940"] = swtItem.UserID,
                        ["key_4352"] = chatItem.AppUserId,
                        ["key_81906"] = swtMsgId,
                        ["key_79198"] = string.Empty
                    };
                    ThreadPool.QueueUserWorkItem(DaoBdtgServer.SendMessageTask, bdtgMsg);
                }
                else if (chatItem.AppType == EnumAppType.ByteDanceTG)
                {
                    string byteDanceContent = string.IsNullOrEmpty(sendContent) ? content : sendContent;
                    // The recorded customer-service identity is used as it stands only when
                    // CurrentVisitorRecvIsReal is true and its ID is not empty. For example, a
                    // real visitor with an empty ID still falls back to the current user.
                    string csId = chatItem.ByteDanceTuiGuangInfo.CurrentVisitorRecvCSID;
                    string csNickName = chatItem.ByteDanceTuiGuangInfo.CurrentVisitorRecvCSNickName;
                    string csAvatarUrl = chatItem.ByteDanceTuiGuangInfo.CurrentVisitorRecvCSAvatarUrl;
                    // In the fallback, the ID becomes the current user, and the nickname becomes
                    // the friendly name, or the UserID if that is empty. The avatar becomes the
                    // head image set, or the default head image if that is empty.
                    if (!chatItem.ByteDanceTuiGuangInfo.CurrentVisitorRecvIsReal || string.IsNullOrEmpty(csId))
                    {
                        csId = swtItem.UserID;
                        if (swtItem != null)
                        {
                            csNickName = swtItem.SwtSettingInfo.GetSwtKeySettingsInfo(EnumSwtSettingParaKey.CurrentUserFriendlyName);
                            csAvatarUrl = swtItem.SwtSettingInfo.GetSwtKeySettingsInfo(EnumSwtSettingParaKey.CurrentUserHeadImageSet);
                            if (string.IsNullOrEmpty(csAvatarUrl))
                            {
                                csAvatarUrl = swtItem.SwtSettingInfo.GetSwtKeySettingsInfo(EnumSwtSettingParaKey.CurrentUserHeadImageDefault);
                            }
                        }
                        if (string.IsNullOrEmpty(csNickName))
                        {
                            csNickName = swtItem.UserID;
                        }
                    }
                    JObject byteDanceMsg = new JObject
                    {
                        ["key_5806"] = chatItem.AppID,
                        ["key_50614"] = chatItem.SwtVisitorInfo.VisitorID,
                        ["key_50642"] = chatItem.SessionID,
                        ["key_50670"] = chatItem.ByteDanceTuiGuangInfo.ByteDanceCID,
                        ["key_50710"] = chatItem.ByteDanceTuiGuangInfo.ByteDanceSID,
                        ["key_50750"] = csId,
                        ["key_50774"] = csNickName,
                        ["key_50810"] = csAvatarUrl,
                        ["key_50848"] = (int)chatItem.Status,
                        ["key_16382"] = chatItem.Operators,
                        ["key_50870"] = 12,
                        ["key_49940"] = swtItem.UserID,
                        ["key_4352"] = chatItem.AppUserId,
                        ["key_66114"] = byteDanceContent
                    };
                    ThreadPool.QueueUserWorkItem(DaoByteDanceServer.SendMessageTask, byteDanceMsg);
                }
                else if (chatItem.AppType == EnumAppType.SouGouTG)
                {
                    string soGouContent = string.IsNullOrEmpty(sendContent) ? content : sendContent;
                    // SoGou chats split by source type, and each source goes to its own queued
                    // handler. Chat_Swt carries the P, VID and UID values with key_13294 set to 0.
                    // Chat_SoGouZNZX carries the Sid and swtMsgId with key_13294 set to 1. Any
                    // other source type forwards nothing.
                    if (chatItem.SoGouTGInfo.SourceType == EnumSoGouTG.EnumSoGouTGSourceType.Chat_Swt)
                    {
                        JObject soGouMsg = new JObject
                        {
                            ["key_5806"] = chatItem.AppID,
                            ["key_24908"] = chatItem.SwtVisitorInfo.VisitorID,
                            ["key_9838"] = chatItem.SessionID,
                            ["key_22342"] = soGouContent,
                            ["key_13294"] = 0,
                            ["key_50870"] = 7,
                            ["key_81926"] = chatItem.SoGouTGInfo.SoGou_P,
                            ["key_81938"] = chatItem.SoGouTGInfo.SoGou_VID,
                            ["key_81954"] = chatItem.SoGouTGInfo.SoGou_UID,
                            ["key_49940"] = swtItem.UserID,
                            ["key_4352"] = chatItem.AppUserId
                        };
                        ThreadPool.QueueUserWorkItem(DaoSoGouTGServer.SendSwtMessageTask, soGouMsg);
                    }
                    else if (chatItem.SoGouTGInfo.SourceType == EnumSoGouTG.EnumSoGouTGSourceType.Chat_SoGouZNZX)
                    {
                        JObject soGouMsg = new JObject
                        {
                            ["key_5806"] = chatItem.AppID,
                            ["key_24908"] = chatItem.SwtVisitorInfo.VisitorID,
                            ["key_9838"] = chatItem.SessionID,
                            ["key_50120"] = LrExtend.ToObjectString(chatItem.SoGouTGInfo.SoGouZNZXSGSid),
                            ["key_13294"] = 1,
                            ["key_50870"] = 7,
                            ["key_81906"] = swtMsgId,
                            ["key_22342"] = soGouContent,
                            ["key_49940"] = swtItem.UserID,
                            ["key_4352"] = chatItem.AppUserId
                        };
                        ThreadPool.QueueUserWorkItem(DaoSoGouTGServer.SendZnzxMessageTask, soGouMsg);
                    }
                }
                else if (chatItem.AppType == EnumAppType.ALiOcpcTG)
                {
                    string shenMaContent = string.IsNullOrEmpty(sendContent) ? content : sendContent;
                    // For ALiOcpcTG, only the ShenMa ZNZX source is forwarded, and it uses a typed
                    // ShenMaTGMsg rather than a JObject. msgtype and msgkind are sent as the
                    // strings "1" and "7".
                    if (chatItem.ShenMaTGInfo.SourceType == EnumShenMaTG.EnumShenMaTGSourceType.Chat_ShenMaZNZX)
                    {
                        ShenMaTGMsg shenMaMsg = new ShenMaTGMsg
                        {
                            siteid = chatItem.AppID,
                            loginname = swtItem.UserID,
                            visitorid = chatItem.SwtVisitorInfo.VisitorID,
                            sessionid = chatItem.SessionID,
                            aliuid = chatItem.ShenMaTGInfo.ShenMaZNZXSGUid,
                            alisid = chatItem.ShenMaTGInfo.ShenMaZNZXSGSid,
                            msgtype = 1.ToString(),
                            msgkind = 7.ToString(),
                            swtmsgid = swtMsgId,
                            content = shenMaContent
                        };
                        ThreadPool.QueueUserWorkItem(DaoShenMaTGServer.SendMessageTask, shenMaMsg);
                    }
                }
                else if (chatItem.AppType == EnumAppType.QQAdvert && chatItem.TencentTGInfo.SourceType == EnumTencentTG.EnumTencentTGSourceType.Chat_TencentZNZX)
                {
                    // Tencent is forwarded only for the ZNZX source and receives content, not
                    // sendContent, along with the fixed value 7 and swtMsgId.
                    DaoTencentAdvert.SendMessage(swtItem, chatItem.SwtVisitorInfo.VisitorID, chatItem.SessionID, chatItem.TencentTGInfo.TencentZNZXSGUid, chatItem.TencentTGInfo.TencentZNZXSGSid, 7, swtMsgId, content);
                }

                // The robot is echoed only when RobotReceive is 1, the chat's source is in the
                // list below and LandPageManage does not report a land-page visitor. LKB, WKB,
                // TouTiao, DouYin and ByteDanceTG chats never reach the robot. For ALiOcpcTG, the
                // condition is the reverse of the forwarding branch: every source except ShenMa
                // ZNZX is echoed.
                bool notifyRobot = false;
                if (chatItem.RobotReceive == 1)
                {
                    // For example, a SouGouTG chat with source Chat_Swt and RobotReceive 1
                    // notifies the robot unless it is a land-page visitor. The same chat with
                    // source Chat_SoGouZNZX does not.
                    if (chatItem.AppType == EnumAppType.SWT
                        || chatItem.AppType == EnumAppType.BDMA
                        || (chatItem.AppType == EnumAppType.BDTG && chatItem.BaiduTuiGuangInfo.SourceType == EnumBDTG.EnumBDTGSourceType.Chat_Swt)
                        || (chatItem.AppType == EnumAppType.SouGouTG && chatItem.SoGouTGInfo.SourceType == EnumSoGouTG.EnumSoGouTGSourceType.Chat_Swt)
                        || (chatItem.AppType == EnumAppType.QQAdvert && chatItem.TencentTGInfo.SourceType == EnumTencentTG.EnumTencentTGSourceType.Chat_Swt)
                        || (chatItem.AppType == EnumAppType.ALiOcpcTG && chatItem.ShenMaTGInfo.SourceType != EnumShenMaTG.EnumShenMaTGSourceType.Chat_ShenMaZNZX)
                        || (chatItem.AppType == EnumAppType.TG360 && chatItem.TG360Info.IsSwtSource())
                        || (chatItem.AppType == EnumAppType.TG360 && chatItem.TG360Info.IsLkbSource()))
                    {
                        notifyRobot = !LandPageManage.IsLandPageVisitor(chatItem);
                    }
                }
                if (notifyRobot)
                {
                    // The robot payload carries the text as it stands after the server call, plus
                    // fixed values: 4 for key_24532, 0 for key_13294, false for key_90460 and -1
                    // for key_90508.
                    JObject robotMsg = new JObject
                    {
                        ["key_5806"] = chatItem.AppID,
                        ["key_4298"] = chatItem.SessionID,
                        ["key_16292"] = content,
                        ["key_24532"] = 4,
                        ["key_13294"] = 0,
                        ["key_90460"] = false,
                        ["key_90488"] = swtItem.UserID,
                        ["key_90508"] = -1
                    };
                    DaoRobot.SendRobotMsg(robotMsg);
                }
            }

            // This runs after both a successful and a failed server send, so the typing flag is
            // cleared in either case.
            modMsgChatItem.chatItem.RobotHuaShuInfo.IsInputingSendMsg = false;
        }
    }
}
