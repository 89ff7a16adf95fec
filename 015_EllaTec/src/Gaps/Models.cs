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
    public class ModChatMsgItem
    {
        public string MsgID = "";
        public string MsgContent = "";
        public EnumMsgSource MsgSource;
        public DateTime MsgTime;
        public DateTime ClientSideTime;
    }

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
        public EnumChatState Status;
        public string AppID = "";
        public string AppUserId = "";
        public string Operator = "";
        public string Operators = "";
        public int RobotReceive;
        public bool IsTuoGuanRobot;
        public DateTime ChatTransferTime;
        public DateTime ServiceLastSendTime;
        public string ServiceLastSendMsgId = "";
        public string LastGuestsWaitTimeoutAutoReply_VisitorMsgId = "";
        public EllaTec.Codes.Pool.ModChatMsgPool MsgList = new EllaTec.Codes.Pool.ModChatMsgPool();
        public ModBaiDuTuiGuangInfo BaiduTuiGuangInfo = new ModBaiDuTuiGuangInfo();
        public ModByteDanceTuiGuangInfo ByteDanceTuiGuangInfo = new ModByteDanceTuiGuangInfo();
        public ModSoGouTGInfo SoGouTGInfo = new ModSoGouTGInfo();
        public ModShenMaTGInfo ShenMaTGInfo = new ModShenMaTGInfo();
        public ModTencentTGInfo TencentTGInfo = new ModTencentTGInfo();
        public ModTG360Info TG360Info = new ModTG360Info();
        public ModRobotHuaShuItem RobotHuaShuInfo = new ModRobotHuaShuItem();

        /// <summary>The search words the visitor came with.</summary>
        public string GetSearchKey() => SwtVisitorInfo.SearchKey;

        /// <summary>True when the chat is served by the operator signed in on its site.</summary>
        public bool IsChatWithMe() => EllaTec.Codes.Pool.AsApplication.SwtTaskList.GetItem(s => s.SiteId == SiteId && s.UserID == Operator) != null;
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
        public ModSwtSettingInfo SwtSettingInfo = new ModSwtSettingInfo();
        public string GetSwtKeySettingsInfo(EnumSwtSettingParaKey key) => SwtSettingInfo.GetSwtKeySettingsInfo(key);
    }

    /// <summary>The site's settings by key (as the chat server sends them at sign-in); "" when unset.</summary>
    public class ModSwtSettingInfo
    {
        public Dictionary<EnumSwtSettingParaKey, string> Values = new Dictionary<EnumSwtSettingParaKey, string>();
        public string GetSwtKeySettingsInfo(EnumSwtSettingParaKey key) => Values.TryGetValue(key, out string value) ? value : "";
    }

    public class ModSwtVisitorInfo
    {
        public string Invested = "";
        public string Hidden = "";
        public string DirFrom = "";
        public bool IsMobile;
        public string VisitorID = "";
        public string SearchKey = "";
        public string FromLink = "";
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
        public EnumBdtgSourceType SourceType;
        public string Xst = "";
        public string BaiduUID = "";
    }

    public class ModByteDanceTuiGuangInfo
    {
        public string ByteDanceCID = "", ByteDanceSID = "";
        public bool CurrentVisitorRecvIsReal;
        public string CurrentVisitorRecvCSID = "", CurrentVisitorRecvCSNickName = "", CurrentVisitorRecvCSAvatarUrl = "";
    }

    public class ModSoGouTGInfo
    {
        public EnumSoGouTG.EnumSoGouTGSourceType SourceType;
        public string SoGou_P = "", SoGou_VID = "", SoGou_UID = "", SoGouZNZXSGSid = "";
    }

    public class ModShenMaTGInfo
    {
        public EnumShenMaTG.EnumShenMaTGSourceType SourceType;
        public string ShenMaZNZXSGUid = "", ShenMaZNZXSGSid = "";
    }

    public class ModTencentTGInfo
    {
        public EnumTencentTG.EnumTencentTGSourceType SourceType;
        public string TencentZNZXSGUid = "", TencentZNZXSGSid = "";
    }

    public class ModTG360Info
    {
        public EnumTG360SourceType SourceType;
        public bool IsSwtSource() => SourceType == EnumTG360SourceType.Chat_Swt;
        public bool IsLkbSource() => SourceType == EnumTG360SourceType.Chat_Lkb;
    }

    /// <summary>The hosting robot's state of a chat (what it may send next).</summary>
    public class ModRobotHuaShuItem
    {
        public bool IsInputingSendMsg;
        public string PhoneNumber = "", WeChatNumber = "", WeChatCard = "";
    }

    /// <summary>A robot reply queued for sending (SendMsgToSwtTask).</summary>
    public class ModMsgChatItem
    {
        public ModChatItem chatItem;
        public ModSwtPoolSyncItem swtItem;
        public string msg;
    }

    /// <summary>Which sources get the waiting-visitor auto reply (the JSON of SystemParaSetting_GuestsWaitTimeoutAutoReply).</summary>
    public class GuestsWaitTimeoutAutoReplySetting
    {
        public bool BaiDuTG_ZNZX, BDMA, ByteDanceTG, KSTG_ZNZX, LKB, QuanJing, Robot, ShenMaTG_ZNZX, SouGouTG_ZNZX, WeiBo, WKB, _360TG_ZNZX, LandingPage;
    }

    /// <summary>A message for the ShenMa (Ali) ad platform.</summary>
    public class ShenMaTGMsg
    {
        public string siteid, loginname, visitorid, sessionid, aliuid, alisid, msgtype, msgkind, swtmsgid, content;
    }
}

namespace EllaTec.Codes.Model.Enum
{
    public enum EnumMsgType { }
    public enum EnumAppType { SWT, WeChat, LKB, WKB, BDMA, WB, WeiBo, BDTG, BaiDuTG_ZNZX, ByteDanceTG, SouGouTG, SouGouTG_ZNZX, ShenMaTG_ZNZX, ALiOcpcTG, QQAdvert, QuanJing, TG360, TouTiao, DouYin, DouYinKF, KUAISHOU, QQKF, JQR, XiaoyuXiaoke }
    public enum EnumChatState { Visiting = 1, Inviting, WaitResponse, OoChating, Chating, Transfering, RobotReception, Transfered, Terminated, ReVisit }
    public enum EnumSwtSettingParaKey { AutoAnswer3, AutoAnswer3_Time, ChatNoReplyTransferedTime, CurrentUserFriendlyName, CurrentUserHeadImageSet, CurrentUserHeadImageDefault }
    public enum EnumTG360SourceType { Chat_Swt, Chat_360ZNZX, Chat_Lkb }

    /// <summary>Source types of the ad platforms' chats: 0 = through the chat server, 1 = the platform's own consulting (ZNZX).</summary>
    public static class EnumBDTG
    {
        /// <summary>The BDTG source type under the name the robot code uses (EnumBdtgSourceType).</summary>
        public static class EnumBDTGSourceType { public const EnumBdtgSourceType Chat_Swt = EnumBdtgSourceType.Swt; }
    }
    public static class EnumSoGouTG { public enum EnumSoGouTGSourceType { Chat_Swt, Chat_SoGouZNZX } }
    public static class EnumShenMaTG { public enum EnumShenMaTGSourceType { Chat_Swt, Chat_ShenMaZNZX } }
    public static class EnumTencentTG { public enum EnumTencentTGSourceType { Chat_Swt, Chat_TencentZNZX } }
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
