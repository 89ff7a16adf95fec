// Gap members of the hosting robot's loop (Codes/Common/CommonTask.2.cs SwtTask_TuoguanRobot), written from
// their callers: only the called members. The robot service (scripts, answers, the visitor's phone) is an
// outside service, not rebuilt: DaoRobot posts to SystemPara.SWT_TG_SERVER_HOST and, when that fails, logs
// and leaves the chat without a script. Handover and take-back go to the chat server over the agent socket.
using System;
using System.Collections.Generic;
using System.Threading;
using Newtonsoft.Json.Linq;
using EllaTec.Codes.Model.Enum;
using EllaTec.Codes.Model.Mod;
using EllaTec.Codes.Pool;

namespace EllaTec.Codes.Common
{
    public partial class CommonTask
    {
        /// <summary>Queues a hosted chat's robot message for sending (SendMsgToSwtTask); the robot then waits for the visitor.</summary>
        private static void SendSwtMsgTuoGuan(ModSwtPoolSyncItem swtItem, ModChatItem chatItem, string msg)
        {
            ThreadPool.QueueUserWorkItem(SendMsgToSwtTask, new ModMsgChatItem { chatItem = chatItem, swtItem = swtItem, msg = msg });
            chatItem.RobotHuaShuInfo.IsNeedVisitorMsg = true;
        }

        /// <summary>Puts the visitor's search words in a script's {0}, as the keyword greetings do.</summary>
        private static string ReplaceVariable(ModChatItem chatItem, string huaShu) => huaShu.Replace("{0}", chatItem.GetSearchKey());
    }
}

namespace EllaTec.Codes.Pool
{
    /// <summary>Keys of the data the client reports to the chat server.</summary>
    public static class HtmlKeyEnum
    {
        /// <summary>The notice shown after the chat entered hosting (a url-encoded text follows).</summary>
        public const string json_AfterEnterTG_TG = "json_AfterEnterTG_TG=";
    }
}

namespace EllaTec.Codes.Model.Enum
{
    /// <summary>The hosting robot's settings of a site.</summary>
    public enum EnumRobotSettingKey
    {
        RobotGlobalTrusteeship, TotruSteeship, ToTrusteeshipKeFuNoAnswer, ToCustomerFirstMsg, KeyWordFirstMsg, FirstMsg, DomainStrTime, NoAnswerRecv, SendImgMsg
    }
}

namespace EllaTec.Codes.Model.Mod
{
    public partial class ModRobotHuaShuItem
    {
        public enum EnumHuaShuState { Normal, Pause }
        public enum EnumHuaShuType { Default, FenZhi }

        /// <summary>False once the robot handed the chat back: it is not hosted again automatically.</summary>
        public bool IsCanAutoTuoGuanRobot = true;
        public bool IsNeedRequestHuaShu, IsXiaoneng_MobileChange, IsNeedVisitorMsg;
        public string RequestHuaShuText = "", RequestHuaShuId = "";
        public int GetHuaShuTimes;
        /// <summary>The robot service's last answer: its answers (JSON array), default and branch scripts, branch ids, and "youxiao" when the chat goes back to the agent.</summary>
        public string Answers = "", HuaShu = "", FenZhiHuaShu = "", NewFenZhiId = "", OldFenZhiId = "", NeedToCc = "";
        public List<ModRobotHuaShu_Answer> AnswerList = new List<ModRobotHuaShu_Answer>();
        public List<ModRobotHuaShu_Answer_FollowUpQuestion> FollowUpQuestions = new List<ModRobotHuaShu_Answer_FollowUpQuestion>();
        /// <summary>The script is not sent before this time.</summary>
        public DateTime SendTime;
        public EnumHuaShuType CurrentHuaShuType;
        public EnumHuaShuState HuaShuState;
        private readonly Dictionary<string, int> steps = new Dictionary<string, int>();

        public EnumHuaShuState GetCurrentHuaShuState() => HuaShuState;

        /// <summary>The last index sent of a step (-1 before any).</summary>
        public int GetCurrentIndex(EnumSendTGRobotStepType type, string key) => steps.TryGetValue(type + "/" + key, out int index) ? index : -1;
        public void SetAndRecordCurrentStepInfo(EnumSendTGRobotStepType type, string key, int index) => steps[type + "/" + key] = index;
    }

    public class ModRobotHuaShu_Answer
    {
        public string Answer = "";
        public ModRobotHuaShu_Answer_FollowUpQuestion FollowUpQuestion;
        public ModRobotHuaShu_Answer_FollowUpQuestion GetFollowUpQuestion() => FollowUpQuestion;
    }

    public class ModRobotHuaShu_Answer_FollowUpQuestion
    {
        public string Question = "";
        public DateTime SendTime;
        public DateTime GetSendTime() => SendTime;
    }

    /// <summary>A customer's own auto-reply lines: one line for each new visitor message, in order.</summary>
    public class ModRobotAutoReply
    {
        public List<string> Msgs = new List<string>();
        private int next;
        private string lastMsgId;
        public bool IsNotEmpty() => Msgs.Count > 0;

        public string GetNextAutoReplyMsg(ModChatMsgItem lastRecv)
        {
            if (lastRecv.MsgID == lastMsgId || next >= Msgs.Count) return null;
            lastMsgId = lastRecv.MsgID;
            return Msgs[next++];
        }
    }

    public partial class ModChatItem
    {
        public DateTime LastTuoGuanRobotShiftTime, FenPeiChatTimeForAutoTransferTuoGuan;
        public ModRobotAutoReply RobotAutoReply = new ModRobotAutoReply();
        public string GetSourceType() => SwtVisitorInfo.SourceType;

        /// <summary>Whether the agent may send in this chat now (and why not).</summary>
        public Tuple<bool, string> IsChatCanSendOperatorMessage() =>
            !IsRemove && (Status == EnumChatState.Chating || Status == EnumChatState.OoChating || Status == EnumChatState.Transfering || Status == EnumChatState.Transfered || Status == EnumChatState.RobotReception)
                ? Tuple.Create(true, "") : Tuple.Create(false, "chat not in progress");
    }

    public partial class ModSwtPoolSyncItem
    {
        /// <summary>The site's robot settings by key (as the chat server sends them at sign-in); "" when unset.</summary>
        public Dictionary<EnumRobotSettingKey, string> RobotSettingInfo = new Dictionary<EnumRobotSettingKey, string>();
        public string GetRobotSettingInfo(EnumRobotSettingKey key) => RobotSettingInfo.TryGetValue(key, out string value) ? value : "";
        public bool GetSettingValue_RobotGlobalTrusteeship() => GetRobotSettingInfo(EnumRobotSettingKey.RobotGlobalTrusteeship).ToBool();
    }
}

namespace EllaTec.Codes.DingZhi.KTU58395900
{
    /// <summary>Rules of one customer's site (DZ); no customer site is configured in this part.</summary>
    public static class KTU58395900BusinessUtil
    {
        public static bool IsSiteMatch(string siteId) => false;
    }
}

namespace EllaTec.Codes.Dal
{
    using EllaTec.Codes.Common;

    /// <summary>The chat server's common actions.</summary>
    public static class DaoACT_COMMON
    {
        /// <summary>Hands the chat to the hosting robot or back (para: "tuoGuan=…&amp;defhouse=…"); false when the chat server can't be reached.</summary>
        public static bool swt_tuoguanrobot(string appId, string appUserId, string operatorId, string sessionId, string para, string ext1, string ext2, string ext3, string ext4, int timeout) =>
            AsApplication.AgentSock.SendToServer(new SendMessageItem { Command = "swt_tuoguanrobot", Data = new JObject { ["siteid"] = appId, ["userid"] = appUserId,
                ["operator"] = operatorId, ["sessionid"] = sessionId, ["para"] = para }.ToString(Newtonsoft.Json.Formatting.None) }.GetWebSocketData());
    }

    public static partial class DaoSwtServer
    {
        /// <summary>Reports data of a chat to the chat server ("zukebie" ends hosting); false when it can't be reached.</summary>
        public static bool SwtReceviceData(string appId, string appUserId, string sessionId, string data, out string result)
        {
            result = "";
            return Send("SwtReceviceData", new JObject { ["siteid"] = appId, ["userid"] = appUserId, ["sessionid"] = sessionId, ["data"] = data });
        }
    }

    public static partial class DaoRobot
    {
        private static JObject Ask(string action, ModSwtPoolSyncItem swtItem, ModChatItem chatItem, JObject data)
        {
            data["siteid"] = swtItem.SiteId;
            data["userid"] = swtItem.UserID;
            data["sessionid"] = chatItem.SessionID;
            data["visitorid"] = chatItem.SwtVisitorInfo.VisitorID;
            return TGServerPost.Post("robot", TGServerPost.Json(data), action)?.ToJObject(false);
        }

        /// <summary>Asks the robot service for the visitor's phone, WeChat and card; done once it answered.</summary>
        public static void GetRobotPhone(ModSwtPoolSyncItem swtItem, ModChatItem chatItem)
        {
            var jo = Ask("phone", swtItem, chatItem, new JObject());
            if (jo == null) return;
            var info = chatItem.RobotHuaShuInfo;
            info.PhoneNumber = (string)jo["phone"] ?? "";
            info.WeChatNumber = (string)jo["wechat"] ?? "";
            info.WeChatCard = (string)jo["wechatcard"] ?? "";
            info.IsXiaoneng_MobileChange = true;
        }

        /// <summary>Asks the robot service for the answer and scripts to the visitor's text; a failed call leaves none.</summary>
        public static void GetTuoGuanRobotHuaShu(ModSwtPoolSyncItem swtItem, ModChatItem chatItem, string text, string msgId)
        {
            var info = chatItem.RobotHuaShuInfo;
            var jo = Ask("huashu", swtItem, chatItem, new JObject { ["text"] = text, ["msgid"] = msgId, ["fenzhiid"] = info.NewFenZhiId }) ?? new JObject();
            var answers = jo["answers"] as JArray ?? new JArray();
            info.Answers = answers.Count > 0 ? answers.ToString(Newtonsoft.Json.Formatting.None) : "";
            info.AnswerList = new List<ModRobotHuaShu_Answer>();
            foreach (var a in answers)
            {
                var f = a["followup"] as JObject;
                info.AnswerList.Add(new ModRobotHuaShu_Answer { Answer = (string)a["answer"] ?? "", FollowUpQuestion = f == null ? null :
                    new ModRobotHuaShu_Answer_FollowUpQuestion { Question = (string)f["question"] ?? "", SendTime = DateTime.Now.AddSeconds((int?)f["delay"] ?? 0) } });
            }
            info.HuaShu = (string)jo["huashu"] ?? "";
            info.FenZhiHuaShu = (string)jo["fenzhihuashu"] ?? "";
            info.OldFenZhiId = info.NewFenZhiId;
            info.NewFenZhiId = (string)jo["fenzhiid"] ?? "";
            info.NeedToCc = (string)jo["needtocc"] ?? "";
            info.HuaShuState = (bool?)jo["pause"] == true ? ModRobotHuaShuItem.EnumHuaShuState.Pause : ModRobotHuaShuItem.EnumHuaShuState.Normal;
            info.SendTime = DateTime.Now.AddSeconds((int?)jo["delay"] ?? 0);
            info.IsNeedVisitorMsg = false;
        }
    }
}
