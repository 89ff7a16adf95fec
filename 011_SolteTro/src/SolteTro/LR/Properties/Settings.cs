// The program's user settings (SolteTro.LR.Properties.Settings), which the first commit reads everywhere but does
// not hold. Each setting is one the code uses, typed as the code reads and writes it; defaults are those the code
// shows (GuestFilter_kind -1 = unset), else empty, 0 or False.
using System.Configuration;
using System.Collections.Specialized;

namespace SolteTro.LR.Properties
{
    public sealed partial class Settings : ApplicationSettingsBase
    {
        private static Settings defaultInstance = (Settings)Synchronized(new Settings());
        public static Settings Default => defaultInstance;

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool AbnormalDisconnectionRemindSwitch { get => (bool)this["AbnormalDisconnectionRemindSwitch"]; set => this["AbnormalDisconnectionRemindSwitch"] = value; }
        [UserScopedSetting, DefaultSettingValue("")]
        public string actk { get => (string)this["actk"]; set => this["actk"] = value; }
        [UserScopedSetting, DefaultSettingValue("False")]
        public bool auto_cann_showtip { get => (bool)this["auto_cann_showtip"]; set => this["auto_cann_showtip"] = value; }
        [UserScopedSetting, DefaultSettingValue("False")]
        public bool auto_chat_showtip { get => (bool)this["auto_chat_showtip"]; set => this["auto_chat_showtip"] = value; }
        [UserScopedSetting, DefaultSettingValue("0")]
        public int auto_del_endedchat { get => (int)this["auto_del_endedchat"]; set => this["auto_del_endedchat"] = value; }
        [UserScopedSetting, DefaultSettingValue("False")]
        public bool auto_login { get => (bool)this["auto_login"]; set => this["auto_login"] = value; }
        [UserScopedSetting, DefaultSettingValue("False")]
        public bool autodownhistory { get => (bool)this["autodownhistory"]; set => this["autodownhistory"] = value; }
        [UserScopedSetting, DefaultSettingValue("False")]
        public bool AutoLogin { get => (bool)this["AutoLogin"]; set => this["AutoLogin"] = value; }
        [UserScopedSetting]
        public StringCollection BlindCarbonCopy { get => (StringCollection)this["BlindCarbonCopy"]; set => this["BlindCarbonCopy"] = value; }
        [UserScopedSetting, DefaultSettingValue("0")]
        public int Blinkkind { get => (int)this["Blinkkind"]; set => this["Blinkkind"] = value; }
        [UserScopedSetting, DefaultSettingValue("False")]
        public bool CanBlock { get => (bool)this["CanBlock"]; set => this["CanBlock"] = value; }
        [UserScopedSetting, DefaultSettingValue("")]
        public string canngroup { get => (string)this["canngroup"]; set => this["canngroup"] = value; }
        [UserScopedSetting, DefaultSettingValue("")]
        public string canntype { get => (string)this["canntype"]; set => this["canntype"] = value; }
        [UserScopedSetting, DefaultSettingValue("")]
        public string cannurlpmt { get => (string)this["cannurlpmt"]; set => this["cannurlpmt"] = value; }
        [UserScopedSetting, DefaultSettingValue("")]
        public string cannuser { get => (string)this["cannuser"]; set => this["cannuser"] = value; }
        [UserScopedSetting]
        public StringCollection CarbonCopy { get => (StringCollection)this["CarbonCopy"]; set => this["CarbonCopy"] = value; }
        [UserScopedSetting, DefaultSettingValue("")]
        public string Chart_Style { get => (string)this["Chart_Style"]; set => this["Chart_Style"] = value; }
        [UserScopedSetting, DefaultSettingValue("")]
        public string Chatkind_Best { get => (string)this["Chatkind_Best"]; set => this["Chatkind_Best"] = value; }
        [UserScopedSetting, DefaultSettingValue("")]
        public string Chatkind_Good { get => (string)this["Chatkind_Good"]; set => this["Chatkind_Good"] = value; }
        [UserScopedSetting, DefaultSettingValue("")]
        public string Chatkind_Normal { get => (string)this["Chatkind_Normal"]; set => this["Chatkind_Normal"] = value; }
        [UserScopedSetting, DefaultSettingValue("0")]
        public int ChatlistFilter { get => (int)this["ChatlistFilter"]; set => this["ChatlistFilter"] = value; }
        [UserScopedSetting]
        public StringCollection ChatlistFilter_infos { get => (StringCollection)this["ChatlistFilter_infos"]; set => this["ChatlistFilter_infos"] = value; }
        [UserScopedSetting]
        public StringCollection ChatlistFilter_tracks { get => (StringCollection)this["ChatlistFilter_tracks"]; set => this["ChatlistFilter_tracks"] = value; }
        [UserScopedSetting, DefaultSettingValue("0")]
        public int ChatlistFilterHideInvite { get => (int)this["ChatlistFilterHideInvite"]; set => this["ChatlistFilterHideInvite"] = value; }
        [UserScopedSetting, DefaultSettingValue("0")]
        public int ChatlistFilterHideNoMsg { get => (int)this["ChatlistFilterHideNoMsg"]; set => this["ChatlistFilterHideNoMsg"] = value; }
        [UserScopedSetting, DefaultSettingValue("0")]
        public int ChatlistFilterHideWeb { get => (int)this["ChatlistFilterHideWeb"]; set => this["ChatlistFilterHideWeb"] = value; }
        [UserScopedSetting, DefaultSettingValue("0")]
        public int ChatlistFilterHideWeChat { get => (int)this["ChatlistFilterHideWeChat"]; set => this["ChatlistFilterHideWeChat"] = value; }
        [UserScopedSetting, DefaultSettingValue("0")]
        public int ChatlistFilterHideWeiBo { get => (int)this["ChatlistFilterHideWeiBo"]; set => this["ChatlistFilterHideWeiBo"] = value; }
        [UserScopedSetting, DefaultSettingValue("0")]
        public int ChatlistFilterMinute { get => (int)this["ChatlistFilterMinute"]; set => this["ChatlistFilterMinute"] = value; }
        [UserScopedSetting, DefaultSettingValue("0")]
        public int ChatlistFilterShowOnlyVisit { get => (int)this["ChatlistFilterShowOnlyVisit"]; set => this["ChatlistFilterShowOnlyVisit"] = value; }
        [UserScopedSetting, DefaultSettingValue("")]
        public string ChatlistNode_Show { get => (string)this["ChatlistNode_Show"]; set => this["ChatlistNode_Show"] = value; }
        [UserScopedSetting, DefaultSettingValue("")]
        public string ChatTheme { get => (string)this["ChatTheme"]; set => this["ChatTheme"] = value; }
        [UserScopedSetting, DefaultSettingValue("False")]
        public bool ChattingOrder { get => (bool)this["ChattingOrder"]; set => this["ChattingOrder"] = value; }
        [UserScopedSetting, DefaultSettingValue("0")]
        public int ChattingOrderKind { get => (int)this["ChattingOrderKind"]; set => this["ChattingOrderKind"] = value; }
        [UserScopedSetting, DefaultSettingValue("False")]
        public bool CheckGoPubPool { get => (bool)this["CheckGoPubPool"]; set => this["CheckGoPubPool"] = value; }
        [UserScopedSetting, DefaultSettingValue("False")]
        public bool CheckLeave { get => (bool)this["CheckLeave"]; set => this["CheckLeave"] = value; }
        [UserScopedSetting, DefaultSettingValue("")]
        public string ClientDISKID { get => (string)this["ClientDISKID"]; set => this["ClientDISKID"] = value; }
        [UserScopedSetting, DefaultSettingValue("0")]
        public int ConnectionTimeout { get => (int)this["ConnectionTimeout"]; set => this["ConnectionTimeout"] = value; }
        [UserScopedSetting, DefaultSettingValue("False")]
        public bool ContainerRight { get => (bool)this["ContainerRight"]; set => this["ContainerRight"] = value; }
        [UserScopedSetting, DefaultSettingValue("")]
        public string cProxyAddress { get => (string)this["cProxyAddress"]; set => this["cProxyAddress"] = value; }
        [UserScopedSetting, DefaultSettingValue("")]
        public string cProxyDomain { get => (string)this["cProxyDomain"]; set => this["cProxyDomain"] = value; }
        [UserScopedSetting, DefaultSettingValue("")]
        public string cProxyPassword { get => (string)this["cProxyPassword"]; set => this["cProxyPassword"] = value; }
        [UserScopedSetting, DefaultSettingValue("0")]
        public int cProxyPort { get => (int)this["cProxyPort"]; set => this["cProxyPort"] = value; }
        [UserScopedSetting, DefaultSettingValue("")]
        public string cProxyUsername { get => (string)this["cProxyUsername"]; set => this["cProxyUsername"] = value; }
        [UserScopedSetting, DefaultSettingValue("0")]
        public int CSAnswerTimeOutCondition_VisitorMsgCount { get => (int)this["CSAnswerTimeOutCondition_VisitorMsgCount"]; set => this["CSAnswerTimeOutCondition_VisitorMsgCount"] = value; }
        [UserScopedSetting, DefaultSettingValue("0")]
        public int CSAnswerTimeOutConditionSwitch { get => (int)this["CSAnswerTimeOutConditionSwitch"]; set => this["CSAnswerTimeOutConditionSwitch"] = value; }
        [UserScopedSetting, DefaultSettingValue("")]
        public string deftxt { get => (string)this["deftxt"]; set => this["deftxt"] = value; }
        [UserScopedSetting, DefaultSettingValue("")]
        public string DisconnectionRemindSound { get => (string)this["DisconnectionRemindSound"]; set => this["DisconnectionRemindSound"] = value; }
        [UserScopedSetting, DefaultSettingValue("")]
        public string DisplayName { get => (string)this["DisplayName"]; set => this["DisplayName"] = value; }
        [UserScopedSetting, DefaultSettingValue("0")]
        public int double_click_act { get => (int)this["double_click_act"]; set => this["double_click_act"] = value; }
        [UserScopedSetting]
        public StringCollection EmailCcHistory { get => (StringCollection)this["EmailCcHistory"]; set => this["EmailCcHistory"] = value; }
        [UserScopedSetting]
        public StringCollection EmailToHistory { get => (StringCollection)this["EmailToHistory"]; set => this["EmailToHistory"] = value; }
        [UserScopedSetting, DefaultSettingValue("")]
        public string ExportPath { get => (string)this["ExportPath"]; set => this["ExportPath"] = value; }
        [UserScopedSetting, DefaultSettingValue("")]
        public string ExtendSearchUrl { get => (string)this["ExtendSearchUrl"]; set => this["ExtendSearchUrl"] = value; }
        [UserScopedSetting, DefaultSettingValue("False")]
        public bool fast_accept { get => (bool)this["fast_accept"]; set => this["fast_accept"] = value; }
        [UserScopedSetting, DefaultSettingValue("False")]
        public bool fast_invite { get => (bool)this["fast_invite"]; set => this["fast_invite"] = value; }
        [UserScopedSetting]
        public StringCollection fromemail { get => (StringCollection)this["fromemail"]; set => this["fromemail"] = value; }
        [UserScopedSetting, DefaultSettingValue("")]
        public string gongsibao_url_customer { get => (string)this["gongsibao_url_customer"]; set => this["gongsibao_url_customer"] = value; }
        [UserScopedSetting, DefaultSettingValue("")]
        public string gongsibao_url_login { get => (string)this["gongsibao_url_login"]; set => this["gongsibao_url_login"] = value; }
        [UserScopedSetting, DefaultSettingValue("0")]
        public int GoPubPoolTime { get => (int)this["GoPubPoolTime"]; set => this["GoPubPoolTime"] = value; }
        [UserScopedSetting, DefaultSettingValue("-1")]
        public int GuestFilter_kind { get => (int)this["GuestFilter_kind"]; set => this["GuestFilter_kind"] = value; }
        [UserScopedSetting, DefaultSettingValue("False")]
        public bool guestmsg_AutoOpen { get => (bool)this["guestmsg_AutoOpen"]; set => this["guestmsg_AutoOpen"] = value; }
        [UserScopedSetting, DefaultSettingValue("False")]
        public bool guestmsg_PlaySound { get => (bool)this["guestmsg_PlaySound"]; set => this["guestmsg_PlaySound"] = value; }
        [UserScopedSetting, DefaultSettingValue("False")]
        public bool guestmsg_robot_AutoOpen { get => (bool)this["guestmsg_robot_AutoOpen"]; set => this["guestmsg_robot_AutoOpen"] = value; }
        [UserScopedSetting, DefaultSettingValue("False")]
        public bool guestmsg_robot_PlaySound { get => (bool)this["guestmsg_robot_PlaySound"]; set => this["guestmsg_robot_PlaySound"] = value; }
        [UserScopedSetting, DefaultSettingValue("False")]
        public bool guestmsg_robot_ShowBalloon { get => (bool)this["guestmsg_robot_ShowBalloon"]; set => this["guestmsg_robot_ShowBalloon"] = value; }
        [UserScopedSetting, DefaultSettingValue("")]
        public string guestmsg_robot_Sound { get => (string)this["guestmsg_robot_Sound"]; set => this["guestmsg_robot_Sound"] = value; }
        [UserScopedSetting, DefaultSettingValue("False")]
        public bool guestmsg_ShowBalloon { get => (bool)this["guestmsg_ShowBalloon"]; set => this["guestmsg_ShowBalloon"] = value; }
        [UserScopedSetting, DefaultSettingValue("")]
        public string guestmsg_Sound { get => (string)this["guestmsg_Sound"]; set => this["guestmsg_Sound"] = value; }
        [UserScopedSetting]
        public StringCollection HasChangedXSTReportName { get => (StringCollection)this["HasChangedXSTReportName"]; set => this["HasChangedXSTReportName"] = value; }
        [UserScopedSetting, DefaultSettingValue("False")]
        public bool hideautomsg { get => (bool)this["hideautomsg"]; set => this["hideautomsg"] = value; }
        [UserScopedSetting, DefaultSettingValue("0")]
        public int HistoryDataMonth { get => (int)this["HistoryDataMonth"]; set => this["HistoryDataMonth"] = value; }
        [UserScopedSetting, DefaultSettingValue("0")]
        public int historydatamonth { get => (int)this["historydatamonth"]; set => this["historydatamonth"] = value; }
        [UserScopedSetting, DefaultSettingValue("")]
        public string HistoryPWD { get => (string)this["HistoryPWD"]; set => this["HistoryPWD"] = value; }
        [UserScopedSetting, DefaultSettingValue("")]
        public string HistoryVersion { get => (string)this["HistoryVersion"]; set => this["HistoryVersion"] = value; }
        [UserScopedSetting, DefaultSettingValue("0")]
        public int Hotkey2Key { get => (int)this["Hotkey2Key"]; set => this["Hotkey2Key"] = value; }
        [UserScopedSetting, DefaultSettingValue("0")]
        public int Hotkey2Modifiers { get => (int)this["Hotkey2Modifiers"]; set => this["Hotkey2Modifiers"] = value; }
        [UserScopedSetting, DefaultSettingValue("0")]
        public int HotkeyKey { get => (int)this["HotkeyKey"]; set => this["HotkeyKey"] = value; }
        [UserScopedSetting, DefaultSettingValue("0")]
        public int HotkeyModifiers { get => (int)this["HotkeyModifiers"]; set => this["HotkeyModifiers"] = value; }
        [UserScopedSetting, DefaultSettingValue("")]
        public string html_BackColor { get => (string)this["html_BackColor"]; set => this["html_BackColor"] = value; }
        [UserScopedSetting, DefaultSettingValue("False")]
        public bool html_Bold { get => (bool)this["html_Bold"]; set => this["html_Bold"] = value; }
        [UserScopedSetting, DefaultSettingValue("")]
        public string html_FontName { get => (string)this["html_FontName"]; set => this["html_FontName"] = value; }
        [UserScopedSetting, DefaultSettingValue("")]
        public string html_FontSize { get => (string)this["html_FontSize"]; set => this["html_FontSize"] = value; }
        [UserScopedSetting, DefaultSettingValue("")]
        public string html_ForeColor { get => (string)this["html_ForeColor"]; set => this["html_ForeColor"] = value; }
        [UserScopedSetting, DefaultSettingValue("")]
        public string html_FormatBlock { get => (string)this["html_FormatBlock"]; set => this["html_FormatBlock"] = value; }
        [UserScopedSetting, DefaultSettingValue("False")]
        public bool html_InsertOrderedList { get => (bool)this["html_InsertOrderedList"]; set => this["html_InsertOrderedList"] = value; }
        [UserScopedSetting, DefaultSettingValue("False")]
        public bool html_InsertUnorderedList { get => (bool)this["html_InsertUnorderedList"]; set => this["html_InsertUnorderedList"] = value; }
        [UserScopedSetting, DefaultSettingValue("False")]
        public bool html_Italic { get => (bool)this["html_Italic"]; set => this["html_Italic"] = value; }
        [UserScopedSetting, DefaultSettingValue("False")]
        public bool html_JustifyCenter { get => (bool)this["html_JustifyCenter"]; set => this["html_JustifyCenter"] = value; }
        [UserScopedSetting, DefaultSettingValue("False")]
        public bool html_JustifyLeft { get => (bool)this["html_JustifyLeft"]; set => this["html_JustifyLeft"] = value; }
        [UserScopedSetting, DefaultSettingValue("False")]
        public bool html_JustifyRight { get => (bool)this["html_JustifyRight"]; set => this["html_JustifyRight"] = value; }
        [UserScopedSetting, DefaultSettingValue("False")]
        public bool html_Underline { get => (bool)this["html_Underline"]; set => this["html_Underline"] = value; }
        [UserScopedSetting, DefaultSettingValue("False")]
        public bool IgnoreVisitorMsgWhenRobotResponseForAverageResponseTime { get => (bool)this["IgnoreVisitorMsgWhenRobotResponseForAverageResponseTime"]; set => this["IgnoreVisitorMsgWhenRobotResponseForAverageResponseTime"] = value; }
        [UserScopedSetting, DefaultSettingValue("False")]
        public bool IsAutoAccessInSiteTransferChat { get => (bool)this["IsAutoAccessInSiteTransferChat"]; set => this["IsAutoAccessInSiteTransferChat"] = value; }
        [UserScopedSetting, DefaultSettingValue("False")]
        public bool IsChangeHuanJieHuaShuDataWaitResult_ForPoolTaoDian { get => (bool)this["IsChangeHuanJieHuaShuDataWaitResult_ForPoolTaoDian"]; set => this["IsChangeHuanJieHuaShuDataWaitResult_ForPoolTaoDian"] = value; }
        [UserScopedSetting, DefaultSettingValue("False")]
        public bool IsChangeHuanJieHuaShuDataWaitResult_ForReOpenHuaShu { get => (bool)this["IsChangeHuanJieHuaShuDataWaitResult_ForReOpenHuaShu"]; set => this["IsChangeHuanJieHuaShuDataWaitResult_ForReOpenHuaShu"] = value; }
        [UserScopedSetting, DefaultSettingValue("False")]
        public bool IsOpenAutoShowVisitorNodeSwitch_NewChat { get => (bool)this["IsOpenAutoShowVisitorNodeSwitch_NewChat"]; set => this["IsOpenAutoShowVisitorNodeSwitch_NewChat"] = value; }
        [UserScopedSetting, DefaultSettingValue("False")]
        public bool IsOpenAutoShowVisitorNodeSwitch_NewVisitorMsg { get => (bool)this["IsOpenAutoShowVisitorNodeSwitch_NewVisitorMsg"]; set => this["IsOpenAutoShowVisitorNodeSwitch_NewVisitorMsg"] = value; }
        [UserScopedSetting, DefaultSettingValue("False")]
        public bool IsOpenDoubleClickSendQuickReplyMsg { get => (bool)this["IsOpenDoubleClickSendQuickReplyMsg"]; set => this["IsOpenDoubleClickSendQuickReplyMsg"] = value; }
        [UserScopedSetting, DefaultSettingValue("False")]
        public bool IsOpenHistoryBatchSettings { get => (bool)this["IsOpenHistoryBatchSettings"]; set => this["IsOpenHistoryBatchSettings"] = value; }
        [UserScopedSetting, DefaultSettingValue("False")]
        public bool IsShowHistoryDataRowIndex { get => (bool)this["IsShowHistoryDataRowIndex"]; set => this["IsShowHistoryDataRowIndex"] = value; }
        [UserScopedSetting, DefaultSettingValue("False")]
        public bool IsShowHistoryLink { get => (bool)this["IsShowHistoryLink"]; set => this["IsShowHistoryLink"] = value; }
        [UserScopedSetting, DefaultSettingValue("False")]
        public bool IsShowHistoryTime { get => (bool)this["IsShowHistoryTime"]; set => this["IsShowHistoryTime"] = value; }
        [UserScopedSetting, DefaultSettingValue("False")]
        public bool IsShowLeftContactLogoBeforeVisitorName { get => (bool)this["IsShowLeftContactLogoBeforeVisitorName"]; set => this["IsShowLeftContactLogoBeforeVisitorName"] = value; }
        [UserScopedSetting, DefaultSettingValue("False")]
        public bool IsShowQuDaoAgentRobotName { get => (bool)this["IsShowQuDaoAgentRobotName"]; set => this["IsShowQuDaoAgentRobotName"] = value; }
        [UserScopedSetting, DefaultSettingValue("False")]
        public bool IsTuoGuanChatUseBlinkKind { get => (bool)this["IsTuoGuanChatUseBlinkKind"]; set => this["IsTuoGuanChatUseBlinkKind"] = value; }
        [UserScopedSetting, DefaultSettingValue("False")]
        public bool IsUseBlinkByDataKind_OpenChat { get => (bool)this["IsUseBlinkByDataKind_OpenChat"]; set => this["IsUseBlinkByDataKind_OpenChat"] = value; }
        [UserScopedSetting, DefaultSettingValue("False")]
        public bool IsUseBlinkByDataKind_VisitorMsg { get => (bool)this["IsUseBlinkByDataKind_VisitorMsg"]; set => this["IsUseBlinkByDataKind_VisitorMsg"] = value; }
        [UserScopedSetting, DefaultSettingValue("")]
        public string keywordshead { get => (string)this["keywordshead"]; set => this["keywordshead"] = value; }
        [UserScopedSetting, DefaultSettingValue("")]
        public string KYJ_NickNameAndRemarkName { get => (string)this["KYJ_NickNameAndRemarkName"]; set => this["KYJ_NickNameAndRemarkName"] = value; }
        [UserScopedSetting, DefaultSettingValue("0")]
        public int KYJMenuMsg { get => (int)this["KYJMenuMsg"]; set => this["KYJMenuMsg"] = value; }
        [UserScopedSetting, DefaultSettingValue("")]
        public string Language { get => (string)this["Language"]; set => this["Language"] = value; }
        [UserScopedSetting, DefaultSettingValue("0")]
        public long LastEmailNoteTime { get => (long)this["LastEmailNoteTime"]; set => this["LastEmailNoteTime"] = value; }
        [UserScopedSetting, DefaultSettingValue("0")]
        public int LeaveChatlistFilterHideBaiduTGNotAwake { get => (int)this["LeaveChatlistFilterHideBaiduTGNotAwake"]; set => this["LeaveChatlistFilterHideBaiduTGNotAwake"] = value; }
        [UserScopedSetting, DefaultSettingValue("False")]
        public bool leavemsg_remind { get => (bool)this["leavemsg_remind"]; set => this["leavemsg_remind"] = value; }
        [UserScopedSetting, DefaultSettingValue("0")]
        public int LeaveTime { get => (int)this["LeaveTime"]; set => this["LeaveTime"] = value; }
        [UserScopedSetting, DefaultSettingValue("")]
        public string ListColorBackA { get => (string)this["ListColorBackA"]; set => this["ListColorBackA"] = value; }
        [UserScopedSetting, DefaultSettingValue("")]
        public string ListColorBackB { get => (string)this["ListColorBackB"]; set => this["ListColorBackB"] = value; }
        [UserScopedSetting, DefaultSettingValue("")]
        public string ListColorForeA { get => (string)this["ListColorForeA"]; set => this["ListColorForeA"] = value; }
        [UserScopedSetting, DefaultSettingValue("")]
        public string ListColorForeB { get => (string)this["ListColorForeB"]; set => this["ListColorForeB"] = value; }
        [UserScopedSetting, DefaultSettingValue("0")]
        public int ListColorStyle { get => (int)this["ListColorStyle"]; set => this["ListColorStyle"] = value; }
        [UserScopedSetting, DefaultSettingValue("")]
        public string ListStyle { get => (string)this["ListStyle"]; set => this["ListStyle"] = value; }
        [UserScopedSetting, DefaultSettingValue("")]
        public string lng { get => (string)this["lng"]; set => this["lng"] = value; }
        [UserScopedSetting, DefaultSettingValue("False")]
        public bool LocalOpenCSAnswerTimeOut_360TGZNZX { get => (bool)this["LocalOpenCSAnswerTimeOut_360TGZNZX"]; set => this["LocalOpenCSAnswerTimeOut_360TGZNZX"] = value; }
        [UserScopedSetting, DefaultSettingValue("False")]
        public bool LocalOpenCSAnswerTimeOut_BaiduTGZNZX { get => (bool)this["LocalOpenCSAnswerTimeOut_BaiduTGZNZX"]; set => this["LocalOpenCSAnswerTimeOut_BaiduTGZNZX"] = value; }
        [UserScopedSetting, DefaultSettingValue("False")]
        public bool LocalOpenCSAnswerTimeOut_BaiduXCX { get => (bool)this["LocalOpenCSAnswerTimeOut_BaiduXCX"]; set => this["LocalOpenCSAnswerTimeOut_BaiduXCX"] = value; }
        [UserScopedSetting, DefaultSettingValue("False")]
        public bool LocalOpenCSAnswerTimeOut_BiliBiliTGZNZX { get => (bool)this["LocalOpenCSAnswerTimeOut_BiliBiliTGZNZX"]; set => this["LocalOpenCSAnswerTimeOut_BiliBiliTGZNZX"] = value; }
        [UserScopedSetting, DefaultSettingValue("False")]
        public bool LocalOpenCSAnswerTimeOut_ByteDanceTGZNZX { get => (bool)this["LocalOpenCSAnswerTimeOut_ByteDanceTGZNZX"]; set => this["LocalOpenCSAnswerTimeOut_ByteDanceTGZNZX"] = value; }
        [UserScopedSetting, DefaultSettingValue("False")]
        public bool LocalOpenCSAnswerTimeOut_DY { get => (bool)this["LocalOpenCSAnswerTimeOut_DY"]; set => this["LocalOpenCSAnswerTimeOut_DY"] = value; }
        [UserScopedSetting, DefaultSettingValue("False")]
        public bool LocalOpenCSAnswerTimeOut_JuLiang { get => (bool)this["LocalOpenCSAnswerTimeOut_JuLiang"]; set => this["LocalOpenCSAnswerTimeOut_JuLiang"] = value; }
        [UserScopedSetting, DefaultSettingValue("False")]
        public bool LocalOpenCSAnswerTimeOut_KS { get => (bool)this["LocalOpenCSAnswerTimeOut_KS"]; set => this["LocalOpenCSAnswerTimeOut_KS"] = value; }
        [UserScopedSetting, DefaultSettingValue("False")]
        public bool LocalOpenCSAnswerTimeOut_LiuKeBao { get => (bool)this["LocalOpenCSAnswerTimeOut_LiuKeBao"]; set => this["LocalOpenCSAnswerTimeOut_LiuKeBao"] = value; }
        [UserScopedSetting, DefaultSettingValue("False")]
        public bool LocalOpenCSAnswerTimeOut_ShenMaTGZNZX { get => (bool)this["LocalOpenCSAnswerTimeOut_ShenMaTGZNZX"]; set => this["LocalOpenCSAnswerTimeOut_ShenMaTGZNZX"] = value; }
        [UserScopedSetting, DefaultSettingValue("False")]
        public bool LocalOpenCSAnswerTimeOut_SoGouTGZNZX { get => (bool)this["LocalOpenCSAnswerTimeOut_SoGouTGZNZX"]; set => this["LocalOpenCSAnswerTimeOut_SoGouTGZNZX"] = value; }
        [UserScopedSetting, DefaultSettingValue("False")]
        public bool LocalOpenCSAnswerTimeOut_SWTLandPage { get => (bool)this["LocalOpenCSAnswerTimeOut_SWTLandPage"]; set => this["LocalOpenCSAnswerTimeOut_SWTLandPage"] = value; }
        [UserScopedSetting, DefaultSettingValue("False")]
        public bool LocalOpenCSAnswerTimeOut_SWTRobotNew { get => (bool)this["LocalOpenCSAnswerTimeOut_SWTRobotNew"]; set => this["LocalOpenCSAnswerTimeOut_SWTRobotNew"] = value; }
        [UserScopedSetting, DefaultSettingValue("False")]
        public bool LocalOpenCSAnswerTimeOut_TecentTGZNZX { get => (bool)this["LocalOpenCSAnswerTimeOut_TecentTGZNZX"]; set => this["LocalOpenCSAnswerTimeOut_TecentTGZNZX"] = value; }
        [UserScopedSetting, DefaultSettingValue("False")]
        public bool LocalOpenCSAnswerTimeOut_WeiBo { get => (bool)this["LocalOpenCSAnswerTimeOut_WeiBo"]; set => this["LocalOpenCSAnswerTimeOut_WeiBo"] = value; }
        [UserScopedSetting, DefaultSettingValue("False")]
        public bool LocalOpenCSAnswerTimeOut_WeiXinXCX { get => (bool)this["LocalOpenCSAnswerTimeOut_WeiXinXCX"]; set => this["LocalOpenCSAnswerTimeOut_WeiXinXCX"] = value; }
        [UserScopedSetting, DefaultSettingValue("False")]
        public bool LocalOpenCSAnswerTimeOut_XHS { get => (bool)this["LocalOpenCSAnswerTimeOut_XHS"]; set => this["LocalOpenCSAnswerTimeOut_XHS"] = value; }
        [UserScopedSetting, DefaultSettingValue("")]
        public string login_code { get => (string)this["login_code"]; set => this["login_code"] = value; }
        [UserScopedSetting, DefaultSettingValue("")]
        public string LoginId { get => (string)this["LoginId"]; set => this["LoginId"] = value; }
        [UserScopedSetting, DefaultSettingValue("")]
        public string LoginIdPrefix { get => (string)this["LoginIdPrefix"]; set => this["LoginIdPrefix"] = value; }
        [UserScopedSetting, DefaultSettingValue("")]
        public string LoginName { get => (string)this["LoginName"]; set => this["LoginName"] = value; }
        [UserScopedSetting, DefaultSettingValue("")]
        public string loginname { get => (string)this["loginname"]; set => this["loginname"] = value; }
        [UserScopedSetting, DefaultSettingValue("")]
        public string loginstate { get => (string)this["loginstate"]; set => this["loginstate"] = value; }
        [UserScopedSetting]
        public StringCollection MaliceVisitRules { get => (StringCollection)this["MaliceVisitRules"]; set => this["MaliceVisitRules"] = value; }
        [UserScopedSetting]
        public StringCollection MaliceVisitRules1 { get => (StringCollection)this["MaliceVisitRules1"]; set => this["MaliceVisitRules1"] = value; }
        [UserScopedSetting, DefaultSettingValue("")]
        public string MonitorFilter { get => (string)this["MonitorFilter"]; set => this["MonitorFilter"] = value; }
        [UserScopedSetting, DefaultSettingValue("False")]
        public bool MonitorScroll { get => (bool)this["MonitorScroll"]; set => this["MonitorScroll"] = value; }
        [UserScopedSetting, DefaultSettingValue("False")]
        public bool MonitorShow { get => (bool)this["MonitorShow"]; set => this["MonitorShow"] = value; }
        [UserScopedSetting, DefaultSettingValue("0")]
        public int mousecapture_k { get => (int)this["mousecapture_k"]; set => this["mousecapture_k"] = value; }
        [UserScopedSetting, DefaultSettingValue("0")]
        public int mousecapture_m { get => (int)this["mousecapture_m"]; set => this["mousecapture_m"] = value; }
        [UserScopedSetting, DefaultSettingValue("0")]
        public int mousecapturekey { get => (int)this["mousecapturekey"]; set => this["mousecapturekey"] = value; }
        [UserScopedSetting, DefaultSettingValue("0")]
        public int mousecapturevalue { get => (int)this["mousecapturevalue"]; set => this["mousecapturevalue"] = value; }
        [UserScopedSetting, DefaultSettingValue("0")]
        public int mousefchat_k { get => (int)this["mousefchat_k"]; set => this["mousefchat_k"] = value; }
        [UserScopedSetting, DefaultSettingValue("0")]
        public int mousefchat_m { get => (int)this["mousefchat_m"]; set => this["mousefchat_m"] = value; }
        [UserScopedSetting, DefaultSettingValue("False")]
        public bool newchat_AutoOpen { get => (bool)this["newchat_AutoOpen"]; set => this["newchat_AutoOpen"] = value; }
        [UserScopedSetting, DefaultSettingValue("False")]
        public bool newchat_into_tuoguan { get => (bool)this["newchat_into_tuoguan"]; set => this["newchat_into_tuoguan"] = value; }
        [UserScopedSetting, DefaultSettingValue("False")]
        public bool newchat_open_into_tuoguanswitch { get => (bool)this["newchat_open_into_tuoguanswitch"]; set => this["newchat_open_into_tuoguanswitch"] = value; }
        [UserScopedSetting, DefaultSettingValue("False")]
        public bool newchat_PlaySound { get => (bool)this["newchat_PlaySound"]; set => this["newchat_PlaySound"] = value; }
        [UserScopedSetting, DefaultSettingValue("False")]
        public bool newchat_robot_AutoOpen { get => (bool)this["newchat_robot_AutoOpen"]; set => this["newchat_robot_AutoOpen"] = value; }
        [UserScopedSetting, DefaultSettingValue("False")]
        public bool newchat_robot_PlaySound { get => (bool)this["newchat_robot_PlaySound"]; set => this["newchat_robot_PlaySound"] = value; }
        [UserScopedSetting, DefaultSettingValue("False")]
        public bool newchat_robot_ShowBalloon { get => (bool)this["newchat_robot_ShowBalloon"]; set => this["newchat_robot_ShowBalloon"] = value; }
        [UserScopedSetting, DefaultSettingValue("")]
        public string newchat_robot_Sound { get => (string)this["newchat_robot_Sound"]; set => this["newchat_robot_Sound"] = value; }
        [UserScopedSetting, DefaultSettingValue("")]
        public string newchat_robottocs_Sound { get => (string)this["newchat_robottocs_Sound"]; set => this["newchat_robottocs_Sound"] = value; }
        [UserScopedSetting, DefaultSettingValue("False")]
        public bool newchat_ShowBalloon { get => (bool)this["newchat_ShowBalloon"]; set => this["newchat_ShowBalloon"] = value; }
        [UserScopedSetting, DefaultSettingValue("")]
        public string newchat_Sound { get => (string)this["newchat_Sound"]; set => this["newchat_Sound"] = value; }
        [UserScopedSetting, DefaultSettingValue("False")]
        public bool newvisitor_AutoOpen { get => (bool)this["newvisitor_AutoOpen"]; set => this["newvisitor_AutoOpen"] = value; }
        [UserScopedSetting, DefaultSettingValue("False")]
        public bool newvisitor_PlaySound { get => (bool)this["newvisitor_PlaySound"]; set => this["newvisitor_PlaySound"] = value; }
        [UserScopedSetting, DefaultSettingValue("False")]
        public bool newvisitor_ShowBalloon { get => (bool)this["newvisitor_ShowBalloon"]; set => this["newvisitor_ShowBalloon"] = value; }
        [UserScopedSetting, DefaultSettingValue("")]
        public string newvisitor_Sound { get => (string)this["newvisitor_Sound"]; set => this["newvisitor_Sound"] = value; }
        [UserScopedSetting, DefaultSettingValue("")]
        public string nordefen_url_customer { get => (string)this["nordefen_url_customer"]; set => this["nordefen_url_customer"] = value; }
        [UserScopedSetting, DefaultSettingValue("")]
        public string nordefen_url_login { get => (string)this["nordefen_url_login"]; set => this["nordefen_url_login"] = value; }
        [UserScopedSetting, DefaultSettingValue("")]
        public string Password { get => (string)this["Password"]; set => this["Password"] = value; }
        [UserScopedSetting, DefaultSettingValue("")]
        public string PendingMachineId { get => (string)this["PendingMachineId"]; set => this["PendingMachineId"] = value; }
        [UserScopedSetting, DefaultSettingValue("")]
        public string placeorder_url_one { get => (string)this["placeorder_url_one"]; set => this["placeorder_url_one"] = value; }
        [UserScopedSetting, DefaultSettingValue("")]
        public string placeorder_url_two { get => (string)this["placeorder_url_two"]; set => this["placeorder_url_two"] = value; }
        [UserScopedSetting, DefaultSettingValue("")]
        public string pwd { get => (string)this["pwd"]; set => this["pwd"] = value; }
        [UserScopedSetting, DefaultSettingValue("0")]
        public int QuickApplyExpandedNodeLevel { get => (int)this["QuickApplyExpandedNodeLevel"]; set => this["QuickApplyExpandedNodeLevel"] = value; }
        [UserScopedSetting, DefaultSettingValue("False")]
        public bool QuickApplyExpandedState { get => (bool)this["QuickApplyExpandedState"]; set => this["QuickApplyExpandedState"] = value; }
        [UserScopedSetting]
        public StringCollection RecipientHistory { get => (StringCollection)this["RecipientHistory"]; set => this["RecipientHistory"] = value; }
        [UserScopedSetting, DefaultSettingValue("False")]
        public bool RememberPassword { get => (bool)this["RememberPassword"]; set => this["RememberPassword"] = value; }
        [UserScopedSetting, DefaultSettingValue("False")]
        public bool RememberUserName { get => (bool)this["RememberUserName"]; set => this["RememberUserName"] = value; }
        [UserScopedSetting, DefaultSettingValue("False")]
        public bool save_pwd { get => (bool)this["save_pwd"]; set => this["save_pwd"] = value; }
        [UserScopedSetting, DefaultSettingValue("False")]
        public bool SaveLogin { get => (bool)this["SaveLogin"]; set => this["SaveLogin"] = value; }
        [UserScopedSetting, DefaultSettingValue("False")]
        public bool SavePassword { get => (bool)this["SavePassword"]; set => this["SavePassword"] = value; }
        [UserScopedSetting, DefaultSettingValue("False")]
        public bool scroll_all { get => (bool)this["scroll_all"]; set => this["scroll_all"] = value; }
        [UserScopedSetting]
        public StringCollection SearchLinkList { get => (StringCollection)this["SearchLinkList"]; set => this["SearchLinkList"] = value; }
        [UserScopedSetting, DefaultSettingValue("False")]
        public bool see_inputting { get => (bool)this["see_inputting"]; set => this["see_inputting"] = value; }
        [UserScopedSetting, DefaultSettingValue("0")]
        public int Send_ShortCut_kind { get => (int)this["Send_ShortCut_kind"]; set => this["Send_ShortCut_kind"] = value; }
        [UserScopedSetting, DefaultSettingValue("0")]
        public int sendmessage { get => (int)this["sendmessage"]; set => this["sendmessage"] = value; }
        [UserScopedSetting, DefaultSettingValue("0")]
        public int SendShortCutKind { get => (int)this["SendShortCutKind"]; set => this["SendShortCutKind"] = value; }
        [UserScopedSetting, DefaultSettingValue("")]
        public string ServerName { get => (string)this["ServerName"]; set => this["ServerName"] = value; }
        [UserScopedSetting, DefaultSettingValue("")]
        public string ServerType { get => (string)this["ServerType"]; set => this["ServerType"] = value; }
        [UserScopedSetting, DefaultSettingValue("0")]
        public int ShowBalloon_Timeout { get => (int)this["ShowBalloon_Timeout"]; set => this["ShowBalloon_Timeout"] = value; }
        [UserScopedSetting, DefaultSettingValue("0")]
        public int ShowBalloonTimeout { get => (int)this["ShowBalloonTimeout"]; set => this["ShowBalloonTimeout"] = value; }
        [UserScopedSetting, DefaultSettingValue("False")]
        public bool ShowToolTips { get => (bool)this["ShowToolTips"]; set => this["ShowToolTips"] = value; }
        [UserScopedSetting, DefaultSettingValue("")]
        public string Site { get => (string)this["Site"]; set => this["Site"] = value; }
        [UserScopedSetting]
        public StringCollection SiteHistory { get => (StringCollection)this["SiteHistory"]; set => this["SiteHistory"] = value; }
        [UserScopedSetting, DefaultSettingValue("")]
        public string siteid { get => (string)this["siteid"]; set => this["siteid"] = value; }
        [UserScopedSetting, DefaultSettingValue("")]
        public string SkinBackColor { get => (string)this["SkinBackColor"]; set => this["SkinBackColor"] = value; }
        [UserScopedSetting, DefaultSettingValue("")]
        public string SkinBorderColor { get => (string)this["SkinBorderColor"]; set => this["SkinBorderColor"] = value; }
        [UserScopedSetting, DefaultSettingValue("")]
        public string SkinForeColor { get => (string)this["SkinForeColor"]; set => this["SkinForeColor"] = value; }
        [UserScopedSetting, DefaultSettingValue("0")]
        public int SkinIndex { get => (int)this["SkinIndex"]; set => this["SkinIndex"] = value; }
        [UserScopedSetting, DefaultSettingValue("")]
        public string SkinTitleColor { get => (string)this["SkinTitleColor"]; set => this["SkinTitleColor"] = value; }
        [UserScopedSetting]
        public StringCollection StatCols { get => (StringCollection)this["StatCols"]; set => this["StatCols"] = value; }
        [UserScopedSetting, DefaultSettingValue("")]
        public string State { get => (string)this["State"]; set => this["State"] = value; }
        [UserScopedSetting, DefaultSettingValue("")]
        public string StateView { get => (string)this["StateView"]; set => this["StateView"] = value; }
        [UserScopedSetting]
        public StringCollection StateViews { get => (StringCollection)this["StateViews"]; set => this["StateViews"] = value; }
        [UserScopedSetting, DefaultSettingValue("")]
        public string Statname { get => (string)this["Statname"]; set => this["Statname"] = value; }
        [UserScopedSetting, DefaultSettingValue("False")]
        public bool TaskCheckOff { get => (bool)this["TaskCheckOff"]; set => this["TaskCheckOff"] = value; }
        [UserScopedSetting, DefaultSettingValue("")]
        public string timeout_Sound { get => (string)this["timeout_Sound"]; set => this["timeout_Sound"] = value; }
        [UserScopedSetting, DefaultSettingValue("")]
        public string WeChatVisitorsIdentity_string { get => (string)this["WeChatVisitorsIdentity_string"]; set => this["WeChatVisitorsIdentity_string"] = value; }
        [UserScopedSetting, DefaultSettingValue("False")]
        public bool transfer_AutoOpen { get => (bool)this["transfer_AutoOpen"]; set => this["transfer_AutoOpen"] = value; }
        [UserScopedSetting, DefaultSettingValue("False")]
        public bool transfer_PlaySound { get => (bool)this["transfer_PlaySound"]; set => this["transfer_PlaySound"] = value; }
        [UserScopedSetting, DefaultSettingValue("False")]
        public bool transfer_ShowBalloon { get => (bool)this["transfer_ShowBalloon"]; set => this["transfer_ShowBalloon"] = value; }
        [UserScopedSetting, DefaultSettingValue("")]
        public string transfer_Sound { get => (string)this["transfer_Sound"]; set => this["transfer_Sound"] = value; }
        [UserScopedSetting, DefaultSettingValue("0")]
        public int Transfer_Timeout { get => (int)this["Transfer_Timeout"]; set => this["Transfer_Timeout"] = value; }
        [UserScopedSetting, DefaultSettingValue("False")]
        public bool tuoguanrobot_cleanknowledgereplyquestionmsgswitch { get => (bool)this["tuoguanrobot_cleanknowledgereplyquestionmsgswitch"]; set => this["tuoguanrobot_cleanknowledgereplyquestionmsgswitch"] = value; }
        [UserScopedSetting, DefaultSettingValue("False")]
        public bool tuoguanrobot_huashuwaitknowledgereplythensendswitch { get => (bool)this["tuoguanrobot_huashuwaitknowledgereplythensendswitch"]; set => this["tuoguanrobot_huashuwaitknowledgereplythensendswitch"] = value; }
        [UserScopedSetting, DefaultSettingValue("False")]
        public bool tuoguanrobot_knowledgequestionmoreswitch { get => (bool)this["tuoguanrobot_knowledgequestionmoreswitch"]; set => this["tuoguanrobot_knowledgequestionmoreswitch"] = value; }
        [UserScopedSetting, DefaultSettingValue("False")]
        public bool tuoguanrobot_knowledgequestionswitch { get => (bool)this["tuoguanrobot_knowledgequestionswitch"]; set => this["tuoguanrobot_knowledgequestionswitch"] = value; }
        [UserScopedSetting, DefaultSettingValue("False")]
        public bool UseProxy { get => (bool)this["UseProxy"]; set => this["UseProxy"] = value; }
        [UserScopedSetting, DefaultSettingValue("")]
        public string UserName { get => (string)this["UserName"]; set => this["UserName"] = value; }
        [UserScopedSetting, DefaultSettingValue("")]
        public string UserPrefix { get => (string)this["UserPrefix"]; set => this["UserPrefix"] = value; }
        [UserScopedSetting, DefaultSettingValue("")]
        public string WebsiteId { get => (string)this["WebsiteId"]; set => this["WebsiteId"] = value; }
        [UserScopedSetting, DefaultSettingValue("")]
        public string websiteid { get => (string)this["websiteid"]; set => this["websiteid"] = value; }
    }
}
