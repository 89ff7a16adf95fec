// Gap members of the part's models, written from their callers (only the members the compiled code calls).
using System;
using System.Collections.Generic;
using EllaTec.Codes.Model.Enum;

namespace EllaTec.Codes.Model.Mod
{
    public class ModServiceCenterNoticeInfoItem
    {
        public string ID;
        public string ReceiveOperator;
        public string SendWhere;
    }
    public class ModChatMsgItem { }

    public partial class ModChatItem
    {
        public string SessionID = "";
        public string SiteId = "";
        public string VisitorNo = "";
        public string SwtGroupCode = "";
        public string AgentID = "";
        public EnumAppType AppType;
        public int ChatState;
        public bool IsTop;
        public bool MsgNotice;
        public bool IsTuoGuan;
        public DateTime LastInviteTime;
        public ModSwtVisitorInfo SwtVisitorInfo = new ModSwtVisitorInfo();
    }

    public partial class ModSwtPoolSyncItem
    {
        public string ID = "";
        public string SiteId = "";
        public string UserID = "";
        public string SN = "";
        public string SwtGroupCode = "";
        public string SwtServiceCode = "";
        public string AgentID = "";
        public string InviteOperatorID = "";
        public ModSwtLoginResult SwtLoginResult = new ModSwtLoginResult();
        public EllaTec.Codes.Pool.ModPool<ModSwtOperatorStatesItem> SwtOperatorList = new EllaTec.Codes.Pool.ModPool<ModSwtOperatorStatesItem>();
        public EllaTec.Codes.Pool.ModPool<ModSwtChatKindItem> ChatKindList = new EllaTec.Codes.Pool.ModPool<ModSwtChatKindItem>();
        public string StateName = "";
        public EllaTec.Codes.Pool.ModPool<ModServiceCenterNoticeInfoItem> ServiceCenterNoticeInfoList = new EllaTec.Codes.Pool.ModPool<ModServiceCenterNoticeInfoItem>();
        public bool IsAdmin;
        public bool M_IsFirstInitChatListIng;
        public bool M_IsLoginInitChat;
        public List<EnumOperatorPurview> OperatorPurview = new List<EnumOperatorPurview>();
    }

    public class ModSwtVisitorInfo
    {
        public string Invested = "";
        public string Hidden = "";
        public string DirFrom = "";
        public bool IsMobile;
    }

    public class ModSwtLoginResult
    {
        public int InviteInterval;
        public int MobileInviteInterval;
    }

    public class ModSwtOperatorStatesItem
    {
        public string OperatorID;
        public EnumSwtOperatorState State;
    }

    public class ModSwtChatKindItem
    {
        public string Id;
        public string Name;
    }

    public class ModBaiDuTuiGuangInfo
    {
        public int AwakeFlag;
    }
}

namespace EllaTec.Codes.Model.Enum
{
    public enum EnumMsgType { }
    public enum EnumAppType { SWT }
    public enum EnumSwtOperatorState { ONLINE, BUSY, LEAVE }
    public enum EnumFilterType { allpicture }

    /// <summary>Command ids of the page's context menu (CEF's user range starts at 26500).</summary>
    public enum EnumContextMenuType
    {
        SearchVisitor = 26500, DebugForm, CopyText, CopyLink, CopySourceLink, FriendChatTree_OpenAll, FriendChatTree_CloseAll,
        QuickReplay_OpenAll, QuickReplay_CloseAll, OnLine, Busy, Leave, Logout, RequestInternalChat, ViewFriends, FilterVisitor,
        HideNoWordVisitor, CustomInviteChat, QuickInvite, ChangeChatKind, FindVisitor, ViewVisitorInfo, ClassifyVisitor, RemoveChat,
        HideVisitor, Attack, BlackList, SendHtml, SendInvite, SendFile, TransferChat, TransfeRobotChat, TuoGuanChat, EndChat,
        DirectChat, EnforceChat, AcceptChat, AcceptTransferChat, RefuseChat, Quick_SendMsg, SetSessionTop, SetMsgNotice,
        HuanXingSession, SaveAsImage, CopyImage
    }

    /// <summary>Operator rights checked by the chat tree (double-click actions).</summary>
    public enum EnumOperatorPurview { k13 = 13, k46 = 46, k49 = 49 }
}
