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
        /// <summary>JSON of GuestsWaitTimeoutAutoReplySetting; Memory_ holds it parsed (null until the task first reads it).</summary>
        public string SystemParaSetting_GuestsWaitTimeoutAutoReply = "";
        public GuestsWaitTimeoutAutoReplySetting Memory_GuestsWaitTimeoutAutoReply;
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
        public List<T> GetList() { lock (items) return items.ToList(); }
        public T GetItem(Func<T, bool> match) { lock (items) return items.FirstOrDefault(match); }
        public List<T> GetListByWhere(System.Linq.Expressions.Expression<Func<T, bool>> where) { var match = where.Compile(); lock (items) return items.Where(match).ToList(); }
        public T GetLastOrDefaultItem(Func<T, bool> match) { lock (items) return items.LastOrDefault(match); }
        public int GetCount(Func<T, bool> match) { lock (items) return items.Count(match); }
        /// <summary>Puts item in place of the first one matching (or adds it).</summary>
        public void Replace(T item, Func<T, bool> match) { lock (items) { int i = items.FindIndex(o => match(o)); if (i < 0) items.Add(item); else items[i] = item; } }
    }

    public class ModChatMsgPool : ModPool<ModChatMsgItem> { }

    public class ModChatPool : ModPool<ModChatItem>
    {
        public ModChatItem GetItem(string visitorNo) => GetItem(c => c.VisitorNo == visitorNo);

        public void SetTop(string visitorNo, bool isTop)
        {
            var item = GetItem(visitorNo);
            if (item != null) item.IsTop = isTop;
        }
    }

    public class ModSwtTaskPool : ModPool<ModSwtPoolSyncItem>
    {
        public ModSwtPoolSyncItem GetItem(string swtGroupCode, string swtServiceCode) => GetItem(s => s.SwtGroupCode == swtGroupCode && s.SwtServiceCode == swtServiceCode);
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
        public static List<string> NoticeMsgList;
        public static EnumPageShowChatType TalkPageSearchShowType;
        public static AgentSock AgentSock;

        /// <summary>Creates the empty pools and the default settings; false if that fails.</summary>
        public static bool Init()
        {
            UserInfo = new ModUserInfo();
            SystemSettingInfo = new ModSystemSetting();
            CurrentChatInfo = new ModCurrentChatInfo();
            ChatList = new ModChatPool();
            SwtTaskList = new ModSwtTaskPool();
            NoticeMsgList = new List<string>();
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
    }
}
