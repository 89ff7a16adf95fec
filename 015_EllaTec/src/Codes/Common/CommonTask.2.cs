/*
 * Runs a polling loop that switches live chats into robot-hosted mode and then drives the robot's
 * messages for them. Each pass reads eligible accounts from AsApplication.SwtTaskList, builds
 * per-site timeout settings from them, and scans AsApplication.ChatList twice: first for chats not
 * yet hosted, handing them to the robot through swt_tuoguanrobot once a configured wait has run
 * out, then for hosted chats, sending opening lines, requested answers, follow-up questions,
 * fallback text and hand-backs. The two scans and successive passes share state only through each
 * chat's flags and its RobotHuaShuInfo; for example, IsNeedRequestHuaShu set in the first scan is
 * consumed by the second. The loop ends once IsStart is false and sleeps one second between
 * passes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Web;
using EllaTec.Codes.Model.Enum;
using EllaTec.Codes.Model.Mod;
using EllaTec.Codes.Pool;

namespace EllaTec.Codes.Common
{
    public partial class CommonTask
    {
        /// <summary>
        /// Blocks the calling thread until IsStart turns false, so it has to run on a thread of its
        /// own.
        /// </summary>
        private static void SwtTask_TuoguanRobot()
        {
            while (true)
            {
                // Stop is checked only at the top of a pass, so a stop request takes effect after
                // the current pass and its one-second sleep.
                if (!IsStart)
                {
                    break;
                }

                try
                {
                    var swtPoolSyncList = AsApplication.SwtTaskList;

                    // An account qualifies when it holds the Robot function right and either the
                    // system-wide setting sends new chats into hosting or the account's own
                    // global-trusteeship setting is on.
                    var easelist = swtPoolSyncList.GetListByWhere(o => (Pool.AsApplication.SystemSettingInfo.SystemParaSetting_NewCHat_InTo_TuoGuan || o.GetSettingValue_RobotGlobalTrusteeship()) && o.SwtFunctionAuthList.IsAuth(EnumSwtFunctionAuth.Robot));

                    // With no qualifying account there is nothing to scan, so the loop waits one
                    // second and retries rather than spinning.
                    if (easelist == null || easelist.Count == 0)
                    {
                        Thread.Sleep(1000);
                        continue;
                    }

                    // Only chats in these three states are considered live enough to host or
                    // answer.
                    var swtstates = new List<Model.Enum.EnumChatState> { EnumChatState.Chating, EnumChatState.Transfered, EnumChatState.Transfering };
                    // These three sources count as messages from the visitor side; an operator
                    // message is not among them.
                    var swtMsgSources = new List<Model.Enum.EnumMsgSource> { EnumMsgSource.Visitor, EnumMsgSource.LeaveMsg, EnumMsgSource.LeaveTelephone };
                    // Accounts are keyed by SiteId concatenated with UserID, and chats are matched
                    // against the same shape built from AppID and Operator.
                    var accountsTG = easelist.Select(o => o.SiteId + o.UserID).ToList();

                    // One entry per account holds the hand-over wait with no visitor message
                    // (totime), the wait for an unanswered visitor message (times) and the
                    // first-message flag; Distinct compares the anonymous values field by field,
                    // and later lookups take the first entry for a site.
                    var settings = easelist.Select(o => new { siteId = o.SiteId, totime = o.GetRobotSettingInfo(Model.Enum.EnumRobotSettingKey.TotruSteeship).ToInt(), times = o.GetRobotSettingInfo(Model.Enum.EnumRobotSettingKey.ToTrusteeshipKeFuNoAnswer).ToInt(), tokefusayhello = o.GetRobotSettingInfo(Model.Enum.EnumRobotSettingKey.ToCustomerFirstMsg).ToBool() }).Distinct().ToList();

                    // This first scan covers only chats that are not yet robot-hosted.
                    var chats = AsApplication.ChatList.GetListByWhere(o => swtstates.Contains(o.Status) && accountsTG.Contains(o.AppID + o.Operator) && !o.IsTuoGuanRobot).ToList();

                    foreach (var chatItem in chats)
                    {
                        int visitorMsgCount = chatItem.MsgList.GetCount(o => swtMsgSources.Contains(o.MsgSource));
                        // Chats with no visitor-side message yet are timed from their assignment
                        // time instead of from a message, and only while IsCanAutoTuoGuanRobot
                        // still allows it.
                        if (visitorMsgCount == 0 && chatItem.RobotHuaShuInfo.IsCanAutoTuoGuanRobot)
                        {
                            int totime = settings.Where(o => o.siteId == chatItem.SiteId).Select(o => o.totime).First();
                            // Example: totime 30 and assignment at 10:00:00 means hand-over is
                            // attempted from 10:00:31 on, provided the chat currently accepts
                            // operator messages; a totime of 0 or less turns this path off.
                            if (totime > 0 && chatItem.FenPeiChatTimeForAutoTransferTuoGuan.AddSeconds(totime) < DateTime.Now && chatItem.IsChatCanSendOperatorMessage().Item1)
                            {
                                if (Dal.DaoACT_COMMON.swt_tuoguanrobot(chatItem.AppID, chatItem.AppUserId, chatItem.Operator, chatItem.SessionID, string.Concat("tuoGuan=0&defhouse=", HttpUtility.UrlEncode(string.Format("[参数配置超时{0}秒，系统自动进入托管模块回复访客]", totime))), "", "", "", "", 99999999))
                                {
                                    // The flag is set only when the hand-over call reports
                                    // success; a failed call leaves the chat to be tried again on
                                    // the next pass.
                                    chatItem.IsTuoGuanRobot = true;
                                    string autosayhello;
                                    Dal.DaoSwtServer.SwtReceviceData(chatItem.AppID, chatItem.AppUserId, chatItem.SessionID, string.Concat(Pool.HtmlKeyEnum.json_AfterEnterTG_TG, HttpUtility.UrlEncode(string.Format("[参数配置超时{0}秒，系统自动进入托管模块回复访客]", totime))), out autosayhello);

                                    chatItem.LastTuoGuanRobotShiftTime = DateTime.Now;
                                }
                            }
                            // Whether or not hand-over happened, a chat with no visitor message
                            // skips the message-based checks below.
                            continue;
                        }

                        // The last message may come from any source; if the operator spoke last,
                        // the source checks below fail and no hand-over happens.
                        ModChatMsgItem lastmsg = chatItem.MsgList.GetList().LastOrDefault();
                        if (lastmsg == null)
                        {
                            continue;
                        }

                        int times = settings.Where(o => o.siteId == chatItem.SiteId).Select(o => o.times).First();
                        bool tokefusayhello = settings.Where(o => o.siteId == chatItem.SiteId).Select(o => o.tokefusayhello).First();
                        // The first-message setting chooses between two rules: hand over only
                        // after the visitor's very first message went unanswered, or after any
                        // unanswered visitor-side message.
                        bool needentyrtg = tokefusayhello;

                        if (needentyrtg)
                        {
                            int visitorCount = chatItem.MsgList.GetCount(p => p.MsgSource == EnumMsgSource.Visitor);
                            // Only messages whose source is exactly Visitor are counted here, so
                            // leave-message and telephone entries do not change the count of one.
                            bool isFirstVisitorMsg = tokefusayhello && visitorCount == 1;

                            // Example: times 60 and a last visitor message at 10:00:00 means
                            // hand-over from 10:01:01, but only while exactly one Visitor message
                            // exists.
                            if (isFirstVisitorMsg && times > 0 && swtMsgSources.Contains(lastmsg.MsgSource) && lastmsg.MsgTime.AddSeconds(times) < DateTime.Now && chatItem.IsChatCanSendOperatorMessage().Item1)
                            {
                                if (Dal.DaoACT_COMMON.swt_tuoguanrobot(chatItem.AppID, chatItem.AppUserId, chatItem.Operator, chatItem.SessionID, string.Concat("tuoGuan=0&defhouse=", HttpUtility.UrlEncode(string.Format("[客服未回复访客，参数配置超时{0}秒，系统自动进入托管模块回复访客]", times))), "", "", "", "", 99999999))
                                {
                                    chatItem.IsTuoGuanRobot = true;
                                    string datakey;
                                    Dal.DaoSwtServer.SwtReceviceData(chatItem.AppID, chatItem.AppUserId, chatItem.SessionID, string.Concat(Pool.HtmlKeyEnum.json_AfterEnterTG_TG, HttpUtility.UrlEncode(string.Format("[客服未回复访客，参数配置超时{0}秒，系统自动进入托管模块回复访客]", times))), out datakey);

                                    chatItem.LastTuoGuanRobotShiftTime = DateTime.Now;

                                    // The visitor's last text, stripped of HTML, is queued so the
                                    // second scan asks for a scripted answer to it; an empty text
                                    // queues nothing.
                                    if (lastmsg.MsgContent.RemoveHtmlTag().IsNotEmpty())
                                    {
                                        chatItem.RobotHuaShuInfo.IsNeedRequestHuaShu = true;
                                        chatItem.RobotHuaShuInfo.RequestHuaShuText = lastmsg.MsgContent.RemoveHtmlTag();

                                        chatItem.RobotHuaShuInfo.RequestHuaShuId = lastmsg.MsgID;
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Without the first-message rule, any visitor-side last message older
                            // than times seconds triggers hand-over.
                            if (times > 0 && swtMsgSources.Contains(lastmsg.MsgSource))
                            {
                                if (lastmsg.MsgTime.AddSeconds(times) < DateTime.Now && chatItem.IsChatCanSendOperatorMessage().Item1)
                                {
                                    if (Dal.DaoACT_COMMON.swt_tuoguanrobot(chatItem.AppID, chatItem.AppUserId, chatItem.Operator, chatItem.SessionID, string.Concat("tuoGuan=0&defhouse=", HttpUtility.UrlEncode(string.Format("[客服未回复访客，参数配置超时{0}秒，系统自动进入托管模块回复访客]", times))), "", "", "", "", 99999999))
                                    {
                                        chatItem.IsTuoGuanRobot = true;
                                        string autoreply;
                                        Dal.DaoSwtServer.SwtReceviceData(chatItem.AppID, chatItem.AppUserId, chatItem.SessionID, string.Concat(Pool.HtmlKeyEnum.json_AfterEnterTG_TG, HttpUtility.UrlEncode(string.Format("[客服未回复访客，参数配置超时{0}秒，系统自动进入托管模块回复访客]", times))), out autoreply);

                                        chatItem.LastTuoGuanRobotShiftTime = DateTime.Now;

                                        // The flag is reused here to mean that the stripped last
                                        // message has text worth asking an answer for.
                                        needentyrtg = LrExtend.IsNotEmpty(lastmsg.MsgContent.RemoveHtmlTag());

                                        if (needentyrtg)
                                        {
                                            chatItem.RobotHuaShuInfo.IsNeedRequestHuaShu = true;
                                            chatItem.RobotHuaShuInfo.RequestHuaShuText = lastmsg.MsgContent.RemoveHtmlTag();

                                            chatItem.RobotHuaShuInfo.RequestHuaShuId = lastmsg.MsgID;
                                        }
                                    }
                                }
                            }
                        }
                    }


                    // Re-read after the first scan, so chats that just switched to hosting are
                    // served in this same pass.
                    var chatsforTGRobot = AsApplication.ChatList.GetListByWhere(o => swtstates.Contains(o.Status) && accountsTG.Contains(o.AppID + o.Operator) && o.IsTuoGuanRobot).ToList();

                    foreach (var chatItem in chatsforTGRobot)
                    {
                        // Chats that cannot take operator messages right now are skipped and
                        // looked at again on the next pass.
                        if (!chatItem.IsChatCanSendOperatorMessage().Item1)
                        {
                            continue;
                        }

                        // A paused script state stops every robot action for the chat until it
                        // changes.
                        if (chatItem.RobotHuaShuInfo.GetCurrentHuaShuState() == Model.Mod.ModRobotHuaShuItem.EnumHuaShuState.Pause)
                        {
                            continue;
                        }

                        var easeitem = (from o in easelist where o.SiteId == chatItem.SiteId select o).First();
                        // A chat whose script is in the middle of sending is left alone so two
                        // sends do not overlap.
                        if (easeitem == null || chatItem.RobotHuaShuInfo.IsInputingSendMsg)
                        {
                            continue;
                        }

                        // The robot phone lookup runs on every pass until IsXiaoneng_MobileChange
                        // becomes true.
                        if (!chatItem.RobotHuaShuInfo.IsXiaoneng_MobileChange)
                        {
                            Dal.DaoRobot.GetRobotPhone(easeitem, chatItem);
                        }

                        var firMsglist = chatItem.MsgList.GetListByWhere(o => swtMsgSources.Contains(o.MsgSource));
                        // Opening lines are sent only before any visitor-side message arrives, and
                        // the stored index 999 marks the opening as finished.
                        if (firMsglist.Count == 0 && chatItem.RobotHuaShuInfo.GetCurrentIndex(Model.Enum.EnumSendTGRobotStepType.KaiChangBai, "") != 999)
                        {
                            string sayhelluKey = easeitem.GetRobotSettingInfo(Model.Enum.EnumRobotSettingKey.KeyWordFirstMsg);
                            string sayhelluContextTemp = easeitem.GetRobotSettingInfo(Model.Enum.EnumRobotSettingKey.FirstMsg);

                            var sayhelluContext = new List<string>();

                            //前端启用关键词搜索 && 关键词不等以空 && 访问来源不为搜索引擎 && 关键词语句不当以为空
                            if (chatItem.GetSearchKey().IsNotEmpty() && chatItem.GetSourceType().ToLower() != "search" && sayhelluKey.IsNotEmpty())
                            {
                                string key = chatItem.GetSearchKey();
                                // Each configured line is a format template whose {0} receives the
                                // search key; for example "Looking for {0}?" with key "shoes"
                                // becomes "Looking for shoes?".
                                sayhelluContext = sayhelluKey.Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries).Select(o => string.Format(o, key)).ToList();

                            }
                            else if (sayhelluContextTemp.IsNotEmpty())
                            {
                                // Without a usable search key, the plain opening text is split
                                // into lines on CRLF, dropping empty ones.
                                sayhelluContext = sayhelluContextTemp.Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries).ToList();
                            }

                            if (sayhelluContext.Count > 0)
                            {
                                // One opening line is sent per pass, and only while lines after
                                // the stored index remain.
                                if (chatItem.RobotHuaShuInfo.GetCurrentIndex(Model.Enum.EnumSendTGRobotStepType.KaiChangBai, "") < sayhelluContext.Count - 1)
                                {
                                    int sayhelluIndex = 0;
                                    while (sayhelluIndex < sayhelluContext.Count)
                                    {
                                        if (sayhelluIndex > chatItem.RobotHuaShuInfo.GetCurrentIndex(Model.Enum.EnumSendTGRobotStepType.KaiChangBai, ""))
                                        {
                                            chatItem.RobotHuaShuInfo.SetAndRecordCurrentStepInfo(Model.Enum.EnumSendTGRobotStepType.KaiChangBai, "", sayhelluIndex == sayhelluContext.Count - 1 ? 999 : sayhelluIndex);

                                            //发消息
                                            SendSwtMsgTuoGuan(easeitem, chatItem, sayhelluContext[sayhelluIndex]);
                                            break;
                                        }
                                        sayhelluIndex++;
                                    }
                                    break;
                                }
                            }
                        }

                        bool isnoAnswerHuiShou = false;

                        if (chatItem.RobotHuaShuInfo.IsNeedRequestHuaShu) //向小能请求话术
                        {

                            // Delay setting in seconds; ToIntZero gives 0 for an unusable value,
                            // which means no delay.
                            int softtimestrHTTP = LrExtend.ToIntZero(easeitem.GetRobotSettingInfo(EnumRobotSettingKey.DomainStrTime));


                            // The wait happens only before the first answer request for a chat,
                            // and it blocks the whole loop, so every other chat waits too; a value
                            // of 3 pauses the pass for 3000 ms.
                            if (chatItem.RobotHuaShuInfo.GetHuaShuTimes == 0 && softtimestrHTTP > 0)
                            {
                                Thread.Sleep(softtimestrHTTP * 1000);
                                ErrorLog.AddLogOneDay(string.Format("访客会话ID:{0},判断Sleep流程执行{1}秒后继续执行", chatItem.SessionID, chatItem.GetCName(), softtimestrHTTP));
                            }


                            Dal.DaoRobot.GetTuoGuanRobotHuaShu(easeitem, chatItem, chatItem.RobotHuaShuInfo.RequestHuaShuText, chatItem.RobotHuaShuInfo.RequestHuaShuId);
                            // The request counter rises and the pending flag is cleared even when
                            // no answer comes back, so the same text is not requested twice.
                            chatItem.RobotHuaShuInfo.GetHuaShuTimes = chatItem.RobotHuaShuInfo.GetHuaShuTimes + 1;
                            chatItem.RobotHuaShuInfo.IsNeedRequestHuaShu = false;
                            // When the script branch id has changed, the send time is moved a
                            // minute into the past so the reply check below passes right away.
                            chatItem.RobotHuaShuInfo.SendTime = (chatItem.RobotHuaShuInfo.NewFenZhiId != chatItem.RobotHuaShuInfo.OldFenZhiId) ? DateTime.Now.AddMinutes(-1) : chatItem.RobotHuaShuInfo.SendTime;

                            // Answers is read as a JSON array and only the first element's answer
                            // field is used; a missing, empty or unparsable answer marks the
                            // request as unanswered.
                            if (chatItem.RobotHuaShuInfo.Answers.IsNotEmpty())
                            {
                                var ja = chatItem.RobotHuaShuInfo.Answers.ToJArray(false);
                                if (ja != null && ja.Count > 0)
                                {
                                    string answer = (string)ja[0]["answer"];//查找answer
                                    if (answer != null && answer.IsNotEmpty())
                                    {
                                        SendSwtMsgTuoGuan(easeitem, chatItem, answer);

                                        if (chatItem.RobotHuaShuInfo.AnswerList != null && chatItem.RobotHuaShuInfo.AnswerList.Count > 0)
                                        {
                                            Model.Mod.ModRobotHuaShu_Answer_FollowUpQuestion followUpQuestion = chatItem.RobotHuaShuInfo.AnswerList[0].GetFollowUpQuestion();
                                            if (followUpQuestion != null)
                                            {
                                                // A follow-up question is queued only from the first
                                                // AnswerList entry and only while the system switch
                                                // for knowledge-base follow-ups is on.
                                                if (Pool.AsApplication.SystemSettingInfo.SystemParaSetting_tuoguanrobot_knowledgequestionswitch)//知识库托管继续发送追问问题开关
                                                {
                                                    chatItem.RobotHuaShuInfo.FollowUpQuestions.Add(followUpQuestion);
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // Unanswered requests let the configured no-answer text be
                                        // sent further down.
                                        isnoAnswerHuiShou = true;
                                    }
                                }
                                else
                                {
                                    isnoAnswerHuiShou = true;
                                }
                            }
                            else
                            {
                                isnoAnswerHuiShou = true;
                            }
                        }

                        if (chatItem.RobotHuaShuInfo.FollowUpQuestions != null && chatItem.RobotHuaShuInfo.FollowUpQuestions.Count > 0)
                        {
                            // A copy of the due questions is enumerated so that removing entries
                            // from the live list inside the loop is allowed.
                            var followUpQuestions = chatItem.RobotHuaShuInfo.FollowUpQuestions.Where(x => x.GetSendTime() < DateTime.Now).ToList();
                            foreach (var followUpQuestion in followUpQuestions)
                            {
                                try
                                {
                                    ErrorLog.AddLogOneDay("准备发送追问问题消息体：" + Newtonsoft.Json.JsonConvert.SerializeObject(followUpQuestion));
                                    if (chatItem.IsTuoGuanRobot)
                                    {
                                        SendSwtMsgTuoGuan(easeitem, chatItem, followUpQuestion.Question);
                                    }


                                    // A question leaves the queue once due even when the chat is
                                    // no longer hosted; if sending throws first, it stays queued
                                    // and is tried again on the next pass.
                                    chatItem.RobotHuaShuInfo.FollowUpQuestions.Remove(followUpQuestion);
                                }
                                catch (Exception ex)
                                {
                                    ErrorLog.AddErrorLog(ex, "发送追问问题失败");
                                }
                            }
                        }

                        // No scripted reply goes out until SendTime has passed or while the script
                        // waits for a visitor message.
                        if (chatItem.RobotHuaShuInfo.SendTime > DateTime.Now || chatItem.RobotHuaShuInfo.IsNeedVisitorMsg)
                        {
                            continue;
                        }

                        //回复
                        string reply = "";
                        if (LrExtend.IsNotEmpty(chatItem.RobotHuaShuInfo.FenZhiHuaShu))
                        {
                            // Branch text wins over default text; the default is used only when
                            // the branch text yields nothing, and then the branch id is cleared.
                            chatItem.RobotHuaShuInfo.CurrentHuaShuType = Model.Mod.ModRobotHuaShuItem.EnumHuaShuType.FenZhi;
                            reply = ReplaceVariable(chatItem, chatItem.RobotHuaShuInfo.FenZhiHuaShu);
                        }

                        if (LrExtend.IsEmpty(reply) && LrExtend.IsNotEmpty(chatItem.RobotHuaShuInfo.HuaShu))
                        {
                            chatItem.RobotHuaShuInfo.NewFenZhiId = "";
                            chatItem.RobotHuaShuInfo.CurrentHuaShuType = Model.Mod.ModRobotHuaShuItem.EnumHuaShuType.Default;
                            reply = ReplaceVariable(chatItem, chatItem.RobotHuaShuInfo.HuaShu);
                        }

                        // The no-answer text applies only when this pass's request failed, nothing
                        // else was chosen, and there was text to ask about.
                        if (isnoAnswerHuiShou && LrExtend.IsEmpty(reply) && LrExtend.IsNotEmpty(chatItem.RobotHuaShuInfo.RequestHuaShuText)) //当前话术未回收到话术 &&当前的索取话术并不为空 则认定原话术未回收成功发送配置好的回收话术
                        {
                            reply = easeitem.GetRobotSettingInfo(Model.Enum.EnumRobotSettingKey.NoAnswerRecv);
                            ErrorLog.AddLog(chatItem.ServerKind.ToString() + "当前话术未回收到话术,请检查参数配置是否正确 智客智能 回复话术：" + reply);
                        }

                        // At most one scripted reply is sent per chat per pass.
                        if (LrExtend.IsNotEmpty(reply))
                        {
                            SendSwtMsgTuoGuan(easeitem, chatItem, reply);
                        }

                        /*------------------------------[话术回收转发]------------------------------------------*/
                        if (chatItem.RobotHuaShuInfo.NeedToCc == "youxiao") //需要回收话术转人工
                        {

                            if (Dal.DaoACT_COMMON.swt_tuoguanrobot(chatItem.AppID, chatItem.AppUserId, chatItem.Operator, chatItem.SessionID, string.Concat("tuoGuan=0&defhouse=", HttpUtility.UrlEncode("[话术回收失败,系统已回收接待权限]")), "", "", "", "", 99999999)) //回收接待权限
                            {
                                // After a successful hand-back the no-visitor-message timeout in
                                // the first scan no longer applies to this chat, and queued
                                // follow-ups are dropped.
                                chatItem.RobotHuaShuInfo.IsCanAutoTuoGuanRobot = false;
                                Dal.DaoSwtServer.SwtReceviceData(chatItem.AppID, chatItem.AppUserId, chatItem.SessionID, "zukebie", out string sgh);  //退出托管
                                chatItem.LastTuoGuanRobotShiftTime = DateTime.Now;
                                // Clearing the marker keeps the hand-back from repeating on later
                                // passes.
                                chatItem.RobotHuaShuInfo.NeedToCc = "";
                                chatItem.RobotHuaShuInfo.FollowUpQuestions.Clear();
                            }
                        }
                        /*------------------------------[自动回复转发]------------------------------------------*/
                        if (DingZhi.KTU58395900.KTU58395900BusinessUtil.IsSiteMatch(easeitem.SiteId) && chatItem.RobotAutoReply.IsNotEmpty())
                        {
                            // Picks the latest message whose MsgSource casts to 1 or 2 and lets
                            // GetNextAutoReplyMsg decide the text from it; an empty result sends
                            // nothing.
                            ModChatMsgItem lastRecv = chatItem.MsgList.GetLastOrDefaultItem(p => (int)p.MsgSource == 1 || (int)p.MsgSource == 2);
                            if (lastRecv != null)
                            {
                                string sendText = chatItem.RobotAutoReply.GetNextAutoReplyMsg(lastRecv);
                                if (!string.IsNullOrEmpty(sendText))
                                {
                                    CustomLog.AddDevLog(CustomLog.LogChannel.托管, "RobotAutoReply转发测试:" + sendText);
                                    SendSwtMsgTuoGuan(easeitem, chatItem, sendText);
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Any exception ends the rest of the current pass for all remaining chats; it
                    // is logged and the loop carries on after the sleep.
                    ErrorLog.AddErrorLog(ex, "");
                }

                // Sets the polling rate, so waits configured in seconds can be exceeded by up to
                // about one second plus the pass's own running time.
                Thread.Sleep(1000);
            }
        }
    }
}
