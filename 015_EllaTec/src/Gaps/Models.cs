// Gap members of the part's models, written from their callers (only the members the compiled code calls).
using System;
using System.Collections.Generic;
using System.Linq;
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
        public bool IsMy;
        public bool IsRead;
        public bool IsRobot;
        public string MsgOperator = "";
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

        public string ServerKind = "";
        public bool IsRemove;

        /// <summary>Served by the robot.</summary>
        public bool IsRobot() => RobotReceive == 1;

        /// <summary>The chat as the page's left tips show it.</summary>
        public Newtonsoft.Json.Linq.JObject GetJsonForSwtLeftTipChat() => new Newtonsoft.Json.Linq.JObject
        {
            ["SessionID"] = SessionID, ["SiteId"] = SiteId, ["AppID"] = AppID, ["CName"] = GetCName(), ["Status"] = (int)Status, ["AppType"] = (int)AppType
        };
        public int State;
        public DateTime StateChangeTime, FirstTime, OpenTime, VisitEndTime;
        public List<ModSwtTrackInfo> SwtTrackInfos = new List<ModSwtTrackInfo>();
        public bool IsNewVisitorAlreadyNotice;
        public bool IsChatInture;
        public int AutoTransferCount;
        public DateTime FenPeiChatTimeForAutoTransferOperator;

        public string GetCName() => SwtVisitorInfo.CName;
        public string GetIP() => SwtVisitorInfo.IP;

        /// <summary>Whether the chat may be shown (the reason for hiding it is dropped).</summary>
        public bool IsShowChat(ModSwtPoolSyncItem swtItem, bool isCheckVisitor = true, bool isSearchBoxQuery = false)
        {
            string logMsg = "";
            return IsShowChat(swtItem, ref logMsg, isCheckVisitor, isSearchBoxQuery);
        }

        /// <summary>The chat as the page's left chat list shows it.</summary>
        public Newtonsoft.Json.Linq.JObject GetJsonForSwtLeftChat(ModSwtPoolSyncItem swtItem) => new Newtonsoft.Json.Linq.JObject
        {
            ["ID"] = swtItem.ID, ["SessionID"] = SessionID, ["SiteId"] = SiteId, ["VisitorNo"] = VisitorNo, ["CName"] = GetCName(),
            ["Status"] = (int)Status, ["AppType"] = (int)AppType, ["Operator"] = Operator
        };

        /// <summary>How many visitor messages since the operator's last message have waited longer than the given seconds.</summary>
        public int IsHuiFuForNoReplyCount(int seconds)
        {
            var msgs = MsgList.GetList();
            int lastOperator = msgs.FindLastIndex(m => m.MsgSource == EnumMsgSource.Operator);
            return msgs.Skip(lastOperator + 1).Count(m => m.MsgSource == EnumMsgSource.Visitor && m.ClientSideTime.AddSeconds(seconds) < DateTime.Now);
        }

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
        public string AppID = "";
        public string AppUserId = "";
        public string SwtKey = "";
        public int State;
        public bool IsAutoLevelState;
        public DateTime AutoLevelTime;
        public bool IsShowFormError;
        public List<string> ChatlistNode_Show = new List<string>();
        public ModSwtFunctionAuthList SwtFunctionAuthList = new ModSwtFunctionAuthList();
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

        /// <summary>The sign-in as the page's left tips show it.</summary>
        public Newtonsoft.Json.Linq.JObject GetLeftTipJson() => new Newtonsoft.Json.Linq.JObject
        {
            ["ID"] = ID, ["SiteId"] = SiteId, ["UserID"] = UserID, ["State"] = State, ["StateName"] = StateName
        };
    }

    /// <summary>The site's settings by key (as the chat server sends them at sign-in); "" when unset.</summary>
    public class ModSwtSettingInfo
    {
        public Dictionary<EnumSwtSettingParaKey, string> Values = new Dictionary<EnumSwtSettingParaKey, string>();
        public string GetSwtKeySettingsInfo(EnumSwtSettingParaKey key) => Values.TryGetValue(key, out string value) ? value : "";
        /// <summary>Message-count thresholds (visitor, operator) of the chat grades, best first.</summary>
        public int HistoryChatType_JiJiaVisitor, HistoryChatType_JiJiaOperator, HistoryChatType_JiaoHaoVisitor, HistoryChatType_JiaoHaoOperator,
            HistoryChatType_YiBanVisitor, HistoryChatType_YiBanOperator;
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
        public string CName = "";
        public string AdminNote = "";
        /// <summary>The kind of source the visitor came from ("search" for a search engine).</summary>
        public string SourceType = "";
        public string Info0 = "";
        public string IP = "";
        public bool IsEmpty() => string.IsNullOrEmpty(VisitorID);
        public string AsKey() => VisitorID;
        public string GetAdminNoteWithCName() => CName + AdminNote;
    }

    /// <summary>One page of the visitor's trail.</summary>
    public class ModSwtTrackInfo
    {
        public string TrackText, Explain, PageReferrer, PageTitle, SearchKey, SearchUrl, ReferTitle;
    }

    /// <summary>The functions the sign-in is authorised for.</summary>
    public class ModSwtFunctionAuthList : List<EnumSwtFunctionAuth>
    {
        public bool IsAuth(EnumSwtFunctionAuth auth) => Contains(auth);
    }

    public class ModVisitorArchivesItem
    {
        public string VisitorID = "";
        public string Remark = "";
    }

    public class ModSwtLoginResult
    {
        public int InviteInterval;
        public int MobileInviteInterval;
        public bool IsResultOK;
        public string Result = "";
        public string ResultErrorMsg = "";
        /// <summary>Comma-wrapped list of the server kinds the sign-in serves (",1,2,").</summary>
        public string ServerKinds = "";
        public List<string> OwnerDomains = new List<string>();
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
        public string XstNotice = "";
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
    public partial class ModRobotHuaShuItem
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
    public enum EnumOperatorPurview { k13 = 13, k20 = 20, k46 = 46, k49 = 49 }
    public enum EnumOperatorState { Visiting, Free, LeaveMsg }
    public enum EnumSwtFunctionAuth { WeiBo, QuickApp, WeiXinXiaoChengXu, BaiDuXiaoChengXu, Robot, TouTiaoDouYinXiaoChengXu }
    public enum EnumSwtNoticeMsgType { NewVisitors }
    public enum EnumWechatMsgtype { text, image, voice, video, location }
    public enum EnumDouyinChatMessageType { dy_message }
    public enum EnumKuaishouChatMessageType { Text }
}
