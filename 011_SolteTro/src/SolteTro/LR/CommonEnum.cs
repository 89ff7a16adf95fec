// Enum hosts that MainFrm's code names and no file holds (written from its callers: only the members it uses).
namespace SolteTro.LR
{
    public static class CommonEnum
    {
        public enum RobotSettingParamKeyEnum { firstmsg, keywordfirstmsg, tocustomerfirstmsg, noanswerrecv, totrusteeship, totrusteeshipkefunoanswer, fenzhicount, domainstrtime }
        public enum AudioType { voicePackageVisitor, voicePackageService }
        public enum EnumDateTimeFormat { DateTime, Date, Time, ShortDate, ShortTime, DateXie, DateTimeXie, MonthAndDayAndTime, MonthAndDayAndTimeNoSecond }
        public enum EnumMsgSource { Visitor, Operator, LeaveMsg, LeaveTelephone }
        public enum EnumMsgType { None, Text }
        public enum EnumTuoGuanRobotAutoMsgKind { KaiChangBaiResponse, HuaShuJuBenResponse, KnowledgeResponse, ChatGPTKnowledgeResponse, NoAnswerResponse }
        public enum EnumSendTGRobotStepType { KaiChangBai, GetPhone, PhoneObtained, XinXiCaiJi }
        public enum EnumTGRobotHuaShuJuBenType { DefaultHuaShu, FenZhiHuaShu }
        public enum CheckBroadcastCommandParamKind { SwtSettingParam_Normal, SwtSettingParam_Contact, SwtSettingParam_CustomerRecvDomainData_Update }
        public enum UpdateVisitorCachePropertyCumulativeIncreaseTypeEnum { Int, Long, Decimal, Double, String }
    }
    public static class SoGouCommonEnum
    {
        public enum SoGouMsgKindEnum { SystemAutoAnswerMsg, SystemAutoReplyMsg }
        public enum SoGouMarkKindEnum { CustomerMark, ChatMark }
    }
    public static class UCTGCommonEnum
    {
        public enum UCTGMsgKindForZNZX { SystemAutoAnswerMsg, SystemAutoReplyMsg }
        public enum UCTGMarkKindForZNZX { CustomerMark, ChatMark }
    }
    public static class BaiduCommonEnum
    {
        public enum BaiduMsgKindEnum { SystemAutoAnswerMsg }
        public enum BaiduMarkKindEnum { CustomerMark, ChatMark }
        public enum BaiduInviteKindEnum { }
    }
    public static class TXAdvertTGCommonEnum { public enum TXAdvertTGMsgKindEnum { SystemAutoAnswerMsg } }
    public static class ByteDanceCommonEnum { public enum EnumByteDanceMsgKind { SystemAutoAnswerMsg } public enum EnumByteDanceSourceType { } }
    /// <summary>A request queued for the background HTTP workers: command, session and chat ids, message kind and the command's data.</summary>
    internal partial struct HttpRequestPM
    {
        public string cmd;
        public string sid;
        public string cid;
        public string msgkind;
        public object otherdata;
    }
}
namespace SolteTro.LR.Dialog
{
    public enum NoticeType { Chat, LeaveMsg }
    public class ChatType
    {
        public int ChatTypeID;
        public string ChatTypeName;
    }
}
