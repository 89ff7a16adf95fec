// Gap classes of the background tasks (Codes/Common/CommonTask*.cs), written from their callers: the start of
// the task loops, the chat server's send, the ad platforms' and robot service's message posts (outside
// services, not rebuilt: each posts to SystemPara.SWT_TG_SERVER_HOST and logs when that fails), and helpers.
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Threading;
using Newtonsoft.Json.Linq;
using EllaTec.Codes.Common;
using EllaTec.Codes.Http;
using EllaTec.Codes.Model.Mod;
using EllaTec.Codes.Pool;

namespace EllaTec.Codes.Common
{
    public partial class CommonTask
    {
        private static Timer guestsWaitTimeoutAutoReplyTimer;

        /// <summary>Starts the background tasks while IsStart: the waiting-visitor auto reply every 3 seconds, the common tick's loop and the hosting robot's loop.</summary>
        public static void InitTask(frmMain form)
        {
            MainWindow = form;
            IsStart = true;
            guestsWaitTimeoutAutoReplyTimer = new Timer(o => { if (IsStart) GuestsWaitTimeoutAutoReplyTask(o); }, null, 3000, 3000);
            StartCommonTick();
            new Thread(SwtTask_TuoguanRobot) { IsBackground = true, Name = "TuoguanRobot" }.Start();
        }

        /// <summary>Puts the changed chat back in the chat pool.</summary>
        private static void UpdateChatItem(ModChatItem chatItem) => AsApplication.ChatList.Replace(chatItem, o => o.SessionID == chatItem.SessionID);
    }

    /// <summary>Combines filters of the chat pool (And/Or of two conditions on one item).</summary>
    public static class PredicateBuilder
    {
        public static Expression<Func<T, bool>> Or<T>(this Expression<Func<T, bool>> left, Expression<Func<T, bool>> right) =>
            Expression.Lambda<Func<T, bool>>(Expression.OrElse(left.Body, Expression.Invoke(right, left.Parameters)), left.Parameters);

        public static Expression<Func<T, bool>> And<T>(this Expression<Func<T, bool>> left, Expression<Func<T, bool>> right) =>
            Expression.Lambda<Func<T, bool>>(Expression.AndAlso(left.Body, Expression.Invoke(right, left.Parameters)), left.Parameters);
    }

    /// <summary>Visitors who came through one of the site's landing pages.</summary>
    public static class LandPageManage
    {
        public static System.Collections.Generic.List<string> LandPageUrls = new System.Collections.Generic.List<string>();
        public static bool IsLandPageVisitor(ModChatItem chat) => LandPageUrls.Any(url => chat.SwtVisitorInfo.FromLink.StartsWith(url, StringComparison.OrdinalIgnoreCase));
    }

    public static class CheckDataUtil
    {
        public static string Check_String(string value) => (value ?? "").Trim();
    }

    public static partial class SendHelper
    {
        public static SendMessageItem SendMsg(ModSwtPoolSyncItem swtItem, string sessionId, string content, string msgId) => new SendMessageItem
        {
            Command = "SendMsg",
            Data = new JObject { ["siteid"] = swtItem.SiteId, ["userid"] = swtItem.UserID, ["sessionid"] = sessionId, ["content"] = content, ["msgid"] = msgId }.ToString(Newtonsoft.Json.Formatting.None)
        };
    }
}

namespace EllaTec.Codes.Dal
{
    /// <summary>Messages to the chat server over the agent socket.</summary>
    public static partial class DaoSwtServer
    {
        /// <summary>Sends an operator message of a chat; false (with the reason) when the chat server can't be reached.</summary>
        public static bool SendMsgToSwt(ModSwtPoolSyncItem swtItem, string sessionId, ref string content, object msgItem, bool isRobot, out string sendContent, out string errorMsg, out string swtMsgId)
        {
            swtMsgId = Guid.NewGuid().ToString("N");
            sendContent = content;
            errorMsg = "";
            if (AsApplication.AgentSock.SendToServer(SendHelper.SendMsg(swtItem, sessionId, content, swtMsgId).GetWebSocketData()))
                return true;
            errorMsg = "chat server not connected";
            ErrorLog.AddLog("SendMsgToSwt " + sessionId + ": " + errorMsg);
            return false;
        }
    }

    public static class DaoGuestsWaitTimeoutAutoReplyServer
    {
        /// <summary>Sends the waiting-visitor auto reply to the chat as the operator.</summary>
        public static void SendAutoReply(ModSwtPoolSyncItem swtItem, ModChatItem chatItem, string content, string strAppType)
        {
            if (DaoSwtServer.SendMsgToSwt(swtItem, chatItem.SessionID, ref content, null, false, out _, out string errorMsg, out string msgId))
            {
                chatItem.ServiceLastSendTime = DateTime.Now;
                chatItem.ServiceLastSendMsgId = msgId;
            }
            else
                ErrorLog.AddLog("GuestsWaitTimeoutAutoReply(" + strAppType + ") " + chatItem.SessionID + ": " + errorMsg);
        }
    }

    /// <summary>Posts a message to an outside platform's server; logs and returns null when that fails.</summary>
    internal static class TGServerPost
    {
        internal static string Post(string platform, string data, string action = "sendmessage")
        {
            try { return HttpUtil.SendHttpPost(SystemPara.SWT_TG_SERVER_HOST + "/api/" + platform + "/" + action, data); }
            catch (Exception ex) { ErrorLog.AddErrorLog(ex, platform + ".SendMessage"); return null; }
        }

        internal static string Json(object data) => data is JObject jo ? jo.ToString(Newtonsoft.Json.Formatting.None) : Newtonsoft.Json.JsonConvert.SerializeObject(data);
    }

    public static class DaoLkbServer { public static void SendMessage(JObject msg) => TGServerPost.Post("lkb", TGServerPost.Json(msg)); }
    public static class DaoWkbServer { public static void SendMessage(JObject msg) => TGServerPost.Post("wkb", TGServerPost.Json(msg)); }
    public static class DaoBDTTServer { public static void SendMessage(JObject msg) => TGServerPost.Post("bdtt", TGServerPost.Json(msg)); }
    public static class DaoBdmaServer { public static void SendMessage(JObject msg) => TGServerPost.Post("bdma", TGServerPost.Json(msg)); }
    public static partial class DaoBdtgServer { public static void SendMessageTask(object msg) => TGServerPost.Post("bdtg", TGServerPost.Json(msg)); }
    public static class DaoByteDanceServer { public static void SendMessageTask(object msg) => TGServerPost.Post("bytedance", TGServerPost.Json(msg)); }
    public static class DaoShenMaTGServer { public static void SendMessageTask(object msg) => TGServerPost.Post("shenma", TGServerPost.Json(msg)); }

    public static class DaoSoGouTGServer
    {
        public static void SendSwtMessageTask(object msg) => TGServerPost.Post("sogou", TGServerPost.Json(msg));
        public static void SendZnzxMessageTask(object msg) => TGServerPost.Post("sogouznzx", TGServerPost.Json(msg));
    }

    public static class DaoTencentAdvert
    {
        public static void SendMessage(ModSwtPoolSyncItem swtItem, string visitorId, string sessionId, string uid, string sid, int msgKind, string swtMsgId, string content) =>
            TGServerPost.Post("tencent", TGServerPost.Json(new JObject { ["siteid"] = swtItem.SiteId, ["loginname"] = swtItem.UserID, ["visitorid"] = visitorId, ["sessionid"] = sessionId,
                ["uid"] = uid, ["sid"] = sid, ["msgkind"] = msgKind, ["swtmsgid"] = swtMsgId, ["content"] = content }));
    }

    public static partial class DaoRobot { public static void SendRobotMsg(JObject msg) => TGServerPost.Post("robot", TGServerPost.Json(msg)); }
}
