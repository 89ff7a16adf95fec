// Gap members of the common background tick (Codes/Common/CommonTask.cs CommonTick) and of the chat filter
// (Codes/Model/Mod/ModChatItem.cs IsShowChat), written from their callers: only the called members.
// The tick's own sync jobs exist in no file of the suite and their work is unknown, so these do NOTHING
// (each is named in the report): ActionDataInfoUtil.SaveActionData/SaveLocalActionDataService,
// CommonTask.LoadUpdatePackTask/GetServiceLeavingMessageTask/SyncDouYinVideoTask/SyncFunctionData/DeleteMutipleTask/
// SyncNoticeTask, DaoBdtgServer.BaiduNMDataRefresh, DaoRobot.GetServiceKnowledgeBase, DaoAccount.LoginKuaTian,
// OpenUtil.LoadSvnOpenUrl, NoticeNewMsgUtil.NoticeMsg, EllatecWatcherUtil.SendMsgToWatcher,
// Tasks.GuestsWaitReplyTimeoutAlertTask.Tick. The customer-specific filters apply to no site here.
extern alias HistoryRecord;
using System;
using System.Threading;
using Newtonsoft.Json.Linq;
using EllaTec.Codes.Model.Enum;
using EllaTec.Codes.Model.Mod;
using EllaTec.Codes.Pool;

namespace EllaTec.Codes.Common
{
    public partial class CommonTask
    {
        private static bool isLoginChatErroryBusyTooMany;
        private static bool isNoticeSyncing;

        private static void StartCommonTick() => new Thread(CommonTick) { IsBackground = true, Name = "CommonTick" }.Start();

        private static bool isNoticeServiceState() => isNoticeSyncing;
        private static void SetSystemNoticeCacheStatus(bool isSyncing) => isNoticeSyncing = isSyncing;

        private static void LoadUpdatePackTask(object state) { }
        private static void GetServiceLeavingMessageTask(object state) { }
        private static void SyncDouYinVideoTask(object state) { }
        private static void SyncFunctionData(object state) { }
        private static void DeleteMutipleTask(object state) { }
        private static void SyncNoticeTask(object state) { }
    }

    public static partial class VersionUpdateUtil
    {
        /// <summary>Marks the update pack for download (now) when the update server has a newer version.</summary>
        public static void VerifyServiceVersion(object state)
        {
            if (VerifyNeedUpdate()) SystemPara.Version_LoadUpdateRarTime = DateTime.Now;
        }
    }

    public static class ActionDataInfoUtil
    {
        public static void SaveActionData() { }
        public static void SaveLocalActionDataService(object state) { }
    }

    public static class OpenUtil
    {
        public static void LoadSvnOpenUrl() { }
    }

    public static class NoticeNewMsgUtil
    {
        public static void NoticeMsg(frmMain form, ModSwtPoolSyncItem swtItem) { }
    }

    /// <summary>The link to the watcher process (AsApplication.ellatecWatcherUtil; nothing here creates one).</summary>
    public class EllatecWatcherUtil
    {
        public enum EnumAction { heartbeat_failure }
        public void SendMsgToWatcher(EnumAction action, JObject data) { }
    }

    /// <summary>The Baidu self-media manager of 008 (HistoryRecord.Common.XstManager), with the refresh interval the tick reads.</summary>
    public static class XstManager
    {
        /// <summary>Minutes between refreshes of the Baidu NM authorisation data.</summary>
        public static int baiduNMDataRefreshTime = 30;
        public static bool CheckIsBaiduAppMsgCenterUrl(string urlData) => HistoryRecord::HistoryRecord.Common.XstManager.CheckIsBaiduAppMsgCenterUrl(urlData);
    }

    /// <summary>The account's client settings by node and name; a setting never stored is off.</summary>
    public static class AppConfigClass
    {
        public static readonly System.Collections.Generic.Dictionary<string, string> Values = new System.Collections.Generic.Dictionary<string, string>();

        public static bool GetBooleanItemPropertyValue(string accountUserId, string name, EnumAppConfigNodeType nodeType) =>
            Values.TryGetValue(accountUserId + "/" + nodeType + "/" + name, out string value) && value.ToBool();
    }

    /// <summary>Customer-specific chat rules (DZ); no customer site is configured in this part, so they let every chat through.</summary>
    public static class DingZhiBusinessUtil
    {
        public static bool IsOnlyShowMyAndFriendlyChat(ModSwtPoolSyncItem swtItem, ModChatItem chat) => true;
    }

    public static class RENRELIXBusinessUtil
    {
        public static bool IsNotAdminShowLiKai(string siteId) => false;
        public static bool IsOnlyShowChatMyDepert(ModSwtPoolSyncItem swtItem, ModChatItem chat) => true;
    }

    public static class RENVOVIABusinessUtil
    {
        public static bool CheckPermissions(ModSwtPoolSyncItem swtItem, ModChatItem chat) => true;
    }
}

namespace EllaTec.Codes.Http
{
    /// <summary>The visitor-attribute service's port; its search API is not known, so no attribute matches.</summary>
    public class HttpPort
    {
        public bool GetVisitorAttrData(string visitorId, string key) => false;
    }
}

namespace EllaTec.Codes.Tasks
{
    public static class GuestsWaitReplyTimeoutAlertTask
    {
        public static void Tick(object state) { }
    }
}

namespace EllaTec.Codes.Dal
{
    using EllaTec.Codes.Common;

    public static partial class DaoSwtServer
    {
        /// <summary>Tells the chat server the sign-in's agent state; false when it can't be reached.</summary>
        public static bool SetOperatorState(ModSwtPoolSyncItem swtItem, EnumOperatorState state) =>
            Send("SetOperatorState", new JObject { ["siteid"] = swtItem.SiteId, ["userid"] = swtItem.UserID, ["state"] = (int)state });

        /// <summary>Hands the chats (comma-joined session ids) back to the public pool.</summary>
        public static bool SetRebackWaitInvite(ModSwtPoolSyncItem swtItem, string sessionIds, out string errorMsg)
        {
            errorMsg = Send("SetRebackWaitInvite", new JObject { ["siteid"] = swtItem.SiteId, ["userid"] = swtItem.UserID, ["sessionids"] = sessionIds }) ? "" : "chat server not connected";
            return errorMsg == "";
        }

        private static bool Send(string command, JObject data) =>
            AsApplication.AgentSock.SendToServer(new SendMessageItem { Command = command, Data = data.ToString(Newtonsoft.Json.Formatting.None) }.GetWebSocketData());
    }

    public static class DaoAccount
    {
        public static void LoginKuaTian() { }

        /// <summary>Asks the chat server to assign the chat to another agent; counts the transfer when sent.</summary>
        public static bool IsLogoutAssign(ModSwtPoolSyncItem swtItem, string sessionId)
        {
            if (!AsApplication.AgentSock.SendToServer(new SendMessageItem { Command = "LogoutAssign", Data = new JObject { ["siteid"] = swtItem.SiteId, ["userid"] = swtItem.UserID, ["sessionid"] = sessionId }.ToString(Newtonsoft.Json.Formatting.None) }.GetWebSocketData()))
                return false;
            var chat = AsApplication.ChatList.GetItem(c => c.SessionID == sessionId);
            if (chat != null) chat.AutoTransferCount++;
            return true;
        }
    }

    public static partial class DaoBdtgServer { public static void BaiduNMDataRefresh(object state) { } }
    public static partial class DaoRobot { public static void GetServiceKnowledgeBase(object state) { } }
}
