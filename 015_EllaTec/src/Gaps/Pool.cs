// Gap types of the part's pool (EllaTec.Codes.Pool), written from their callers: only called members.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using EllaTec.Codes.Model.Enum;
using EllaTec.Codes.Model.Mod;
using EllaTec.Codes.Common;

namespace EllaTec.Codes.Pool
{
    public class ModUserInfo
    {
        public string AccountUserID = "";
        public int LoginStatus = 1;
        public int UserPrivilege = 1;
        public DateTime LoginTime = DateTime.Now;
    }

    public class ModSystemSetting
    {
        public bool Others_Chat_VisitorInfo_IsOpend;
        public int Others_IsShowChatListToolTip = 1;
        public int Others_Friend_Rules;
        public int SessionFilter_VisitingMaxCount;
        public int SessionFilter_TerminatedMaxCount = 50;
        public int SystemParaSetting_Reminder_Color;
        public int SystemParaSetting_Double_Click_Action;
        public bool HideNoWordVisitor;
        public bool SystemParaSetting_Auto_Chat_ShowTip;
        /// <summary>Hand every new chat of a robot-authorised sign-in to the hosting robot; keep sending the knowledge base's follow-up questions.</summary>
        public bool SystemParaSetting_NewCHat_InTo_TuoGuan, SystemParaSetting_tuoguanrobot_knowledgequestionswitch;
        /// <summary>JSON of GuestsWaitTimeoutAutoReplySetting; Memory_ holds it parsed (null until the task first reads it).</summary>
        public string SystemParaSetting_GuestsWaitTimeoutAutoReply = "";
        public GuestsWaitTimeoutAutoReplySetting Memory_GuestsWaitTimeoutAutoReply;
        public bool SystemParaSetting_autoDownloadUpdatePack;
        /// <summary>Set the agent to leave after SystemParaSetting_LeaveTime idle minutes.</summary>
        public bool SystemParaSetting_CheckLeave;
        public int SystemParaSetting_LeaveTime = 30;
        /// <summary>Hand the chats of an agent left automatically for SystemParaSetting_GoPubPoolTime minutes back to the public pool.</summary>
        public bool SystemParaSetting_CheckGoPubPool;
        public int SystemParaSetting_GoPubPoolTime = 30;
        public int SystemParaSetting_Auto_Del_EndedChat;
        public int GlobalParaSetting_PageType;
        public bool SessionFilter_OnlyShowMyChat;
        public string SessionFilter_OnlyShowMyChatType = "";
        /// <summary>Comma lists of the shown app types and bound systems (AppID) of the session filter.</summary>
        public string SessionFilter_AppType = "";
        public string SessionFilter_AppID = "";
        public string SessionFilter_IgnoreWechatTtpe = "";
        public string SessionFilter_IgnoreDouyinTtpe = "";
        public string SessionFilter_IgnoreKuaishouTtpe = "";
        public bool SessionFilter_OnlyShowMessageSession;
        public string SessionFilter_IgnoreNoWordType = "";
        public bool SessionFilter_IsReferrerExist;
        /// <summary>Seconds; 0 is off.</summary>
        public int SessionFilter_VisitingTime, SessionFilter_TerminatedTime, SessionFilter_VisitMinTime, SessionFilter_VisitMaxTime;
        public string SessionFilter_IPs = "";
        /// <summary>JSON {"enabled":1,"left":{"value","val","disabled"},"right":{…}}; "" is off.</summary>
        public string SessionFilter_AdvancedFilter = "";
    }

    public class ModCurrentChatInfo
    {
        public string Clientid = "";
        public string SiteID = "";
        public string SessionID = "";
        public int Status = -1;
    }

    /// <summary>Thread-safe list behind the chat and task pools.</summary>
    public class ModPool<T>
    {
        private readonly List<T> items = new List<T>();
        public void Add(T item) { lock (items) items.Add(item); }
        public void RemoveAll(Func<T, bool> match) { lock (items) items.RemoveAll(o => match(o)); }
        public List<T> GetList() { lock (items) return items.ToList(); }
        public T GetItem(Func<T, bool> match) { lock (items) return items.FirstOrDefault(match); }
        public List<T> GetListByWhere(System.Linq.Expressions.Expression<Func<T, bool>> where) { var match = where.Compile(); lock (items) return items.Where(match).ToList(); }
        public T GetLastOrDefaultItem(Func<T, bool> match) { lock (items) return items.LastOrDefault(match); }
        public int GetCount(Func<T, bool> match) { lock (items) return items.Count(match); }
        /// <summary>Puts item in place of the first one matching (or adds it).</summary>
        public void Replace(T item, Func<T, bool> match) { lock (items) { int i = items.FindIndex(o => match(o)); if (i < 0) items.Add(item); else items[i] = item; } }
    }

    public class ModChatMsgPool : ModPool<ModChatMsgItem>
    {
        public List<ModChatMsgItem> GetNewInstanceList() => GetList();
        public bool IsContainsSearchKey(string key) => GetCount(m => m.MsgContent.Contains(key)) > 0;
        public int GetNoReadCount() => GetCount(m => m.MsgSource == EnumMsgSource.Visitor && !m.IsRead);
    }

    public class ModChatPool : ModPool<ModChatItem>
    {
        public ModChatItem GetItem(string visitorNo) => GetItem(c => c.VisitorNo == visitorNo);

        public void SetTop(string visitorNo, bool isTop)
        {
            var item = GetItem(visitorNo);
            if (item != null) item.IsTop = isTop;
        }

        public bool IsSessionIdInChat(string sessionId) => GetItem(c => c.SessionID == sessionId) != null;
        public void RemoveSessionBySessionids(List<string> sessionIds) => RemoveAll(c => sessionIds.Contains(c.SessionID));
    }

    public class ModSwtTaskPool : ModPool<ModSwtPoolSyncItem>
    {
        public ModSwtPoolSyncItem GetItem(string swtGroupCode, string swtServiceCode) => GetItem(s => s.SwtGroupCode == swtGroupCode && s.SwtServiceCode == swtServiceCode);
        public ModSwtPoolSyncItem Get(string appId, string appUserId) => GetItem(s => s.AppID == appId && s.AppUserId == appUserId);

        /// <summary>Sets the agent state of a sign-in; isAuto marks a leave set by the idle check (and when).</summary>
        public void SetLoginState(string swtKey, string userId, int state, bool isAuto)
        {
            var item = GetItem(s => s.SwtKey == swtKey && s.UserID == userId);
            if (item == null) return;
            item.State = state;
            item.IsAutoLevelState = isAuto;
            item.AutoLevelTime = DateTime.Now;
        }
    }

    public static class AsApplication
    {
        public static ModUserInfo UserInfo;
        public static ModSystemSetting SystemSettingInfo;
        public static ModCurrentChatInfo CurrentChatInfo;
        public static ModChatPool ChatList;
        public static ModSwtTaskPool SwtTaskList;
        /// <summary>JSON of the item the page's context menu was opened on.</summary>
        public static string Menu_SystemDataInfo;
        public static ModNoticeMsgPool NoticeMsgList;
        public static EnumPageShowChatType TalkPageSearchShowType;
        public static AgentSock AgentSock;
        public static string TalkPageSearchSessionKey = "";
        /// <summary>Shielded visitors by ModSwtVisitorInfo.AsKey().</summary>
        public static Dictionary<string, string> ShieldChatList = new Dictionary<string, string>();
        /// <summary>Visitors whose live trail is subscribed, by VisitorID.</summary>
        public static Dictionary<string, string> XstVisitorRealTrackSync = new Dictionary<string, string>();
        public static ModVisitorArchivesPool VisitorArchivesList = new ModVisitorArchivesPool();
        public static Http.HttpPort HttpPort = new Http.HttpPort();
        /// <summary>The watcher process's link; none is started in this part.</summary>
        public static EllatecWatcherUtil ellatecWatcherUtil;

        /// <summary>Creates the empty pools and the default settings; false if that fails.</summary>
        public static bool Init()
        {
            UserInfo = new ModUserInfo();
            SystemSettingInfo = new ModSystemSetting();
            CurrentChatInfo = new ModCurrentChatInfo();
            ChatList = new ModChatPool();
            SwtTaskList = new ModSwtTaskPool();
            NoticeMsgList = new ModNoticeMsgPool();
            AgentSock = new AgentSock(SystemPara.AGENT_SERVER_HOST, SystemPara.AGENT_SERVER_PORT);
            return true;
        }

        /// <summary>Starts the main form's timers once the user is signed in.</summary>
        public static void StartTask(frmMain form) => form.StartTimers();

        public static void Exit()
        {
            CommonTask.IsStart = false;
            AgentSock?.Close();
            Application.Exit();
        }
    }

    public static class SystemPara
    {
        /// <summary>Server settings: they point at this machine (no server ships with the suite).</summary>
        public static string SWT_WXBIZ_SERVER_HOST = "http://localhost:8725";
        public static string SWT_NEWFILESERVER_HOST = "http://localhost:8727";
        public static string UPDATE_SERVER_HOST = "http://localhost:8725";
        public static string AGENT_SERVER_HOST = "localhost";
        public static int AGENT_SERVER_PORT = 8726;
        /// <summary>The ad platforms' and robot service's message servers (outside services; none here).</summary>
        public static string SWT_TG_SERVER_HOST = "http://localhost:8728";
        public static DateTime Account_InsertActionTime = DateTime.MaxValue;
        public static bool IsDebug;
        /// <summary>Visitors come in today (by visitor id) and pages they viewed.</summary>
        public static HashSet<string> ListVisitorTotal = new HashSet<string>();
        public static int TrackTotalCount;
        // Times and busy flags of CommonTick's jobs.
        public static DateTime Save_Local_ActionTime, GetServiceLeavingMessageTime, NMAM_last_sync_auth_time, SyncRobotKnowledgeBase_LastTime, SyncDouYinVideo_LastTime,
            SyncFunctionData_Time, SyncClearImage_Time, SyncNotice_LastTime, ClearCacheHuaShuDateTime, Version_AutoCheck;
        public static DateTime Version_LoadUpdateRarTime = DateTime.MaxValue;
        public static bool Version_IsLoad, NMAM_is_sync_auth, SyncRobotKnowledgeBase_ING, SyncDouYinVideo_ING, SyncFunctionData_ING, SyncClearImage_ING;
    }
}

namespace EllaTec.Codes.Pool
{
    public class ModVisitorArchivesPool : ModPool<ModVisitorArchivesItem>
    {
        public ModVisitorArchivesItem Get(string visitorId) => GetItem(v => v.VisitorID == visitorId);
    }

    /// <summary>Chats with a notice waiting, by session (the tray flashes while any wait).</summary>
    public class ModNoticeMsgPool
    {
        private readonly Dictionary<string, EnumSwtNoticeMsgType> items = new Dictionary<string, EnumSwtNoticeMsgType>();
        public int Count { get { lock (items) return items.Count; } }
        public void Add(string sessionId, EnumSwtNoticeMsgType type, bool isRead) { lock (items) items[sessionId] = type; }
        public bool Remove(string sessionId) { lock (items) return items.Remove(sessionId); }
    }
}
