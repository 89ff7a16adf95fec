using System;
using System.Collections.Generic;

namespace LRAnalysis.Code.ReportModel
{
    /// <summary>The report the page asks for (its name travels as text, e.g. "FluxDay").</summary>
    public enum ReportType
    {
        AllOperator, AllOperatorSS, BaiduQualityAccount, BaiduQualityAllOperator, BaiduQualityArea, BaiduQualityDay, BaiduQualityDetail, BaiduQualityOperatorFirst, Chat, ChatArea, ChatDay, ChatDepartment, ChatSS, ChatSource, ChatTalkPage, ChatTime, Colligate, ColligateSS, Conversations, Engine, Flux, FluxArea, FluxDay, FluxDomain, FluxSS, FluxSource, FluxTime, IntegratedArea, IntegratedDay, IntegratedDepartment, IntegratedDomain, IntegratedSource, IntegratedTime, Keyword, KeywordAnalysis, KeywordSS, OperatorFirst, OperatorFirstNew, OperatorFirstSS, OperatorInNew, OperatorQuality, OperatorTalkEvaluate, OperatorTalkMark, SeniorKeyword, SeniorKeywordSS, SourceSidkind, Visitors, VoiceDay, VoiceDomain, VoiceSource, VoiceTime, Webs
    }

    public enum TimeType { Date, Hour }

    /// <summary>Report rows as the report builders fill them (text values, as the page shows them).</summary>
    public class Visitors
    {
        public DateTime Date { get; set; }
        public string DateTimeNane { get; set; }
        public string JoinCount { get; set; }
        public string IntegralCount { get; set; }
        public string AvgOnlineCount { get; set; }
        public string MaxOnlineCount { get; set; }
        public string LoyaltyCount { get; set; }
    }

    /// <summary>One row of the integrated report: visits, visitors, page views, chats (counted by kind).</summary>
    public class Colligate
    {
        public int vc { get; set; }
        public int uv { get; set; }
        public int pv { get; set; }
        public int rc { get; set; }
        public int ic { get; set; }
        public int ec { get; set; }
        public Dictionary<string, int> sidkind { get; set; }
        public string JoinCount { get; set; }
        public string VisitorMsgCount { get; set; }
        public string ServedVisitorCount { get; set; }
        public string AvgVisitorMessage { get; set; }
        public string AvgOperatorMessage { get; set; }
        public string AvgVisitorTime { get; set; }
    }

    public class ColligateDate : Colligate
    {
        public DateTime daytime { get; set; }
        public DateTime Date { get; set; }
    }

    public class ColligateHour : Colligate
    {
        public string hour { get; set; }
        public DateTime timeScope { get; set; }
        public string TimeScope { get; set; }
    }

    public class DynamicCol
    {
        public string sidkindname { get; set; }
        public string sidkindname_show { get; set; }
        public bool check { get; set; }
        public string ColumnKey { get; set; }
        public bool IsDisplay { get; set; }
    }

    public class ChatHour
    {
        public DateTime timeScope { get; set; }
        public string TimeScope { get; set; }
        public string JoinCount { get; set; }
        public string ServedVisitorCount { get; set; }
        public string VisitorMsgCount { get; set; }
        public string OperatorMsgCount { get; set; }
        public string AvgMsgCount { get; set; }
        public string AvgVisitorTime { get; set; }
    }

    /// <summary>An operator's first-response counts for one day (the contrast row plus its date).</summary>
    public class OperatorFirst : OperatorFirstContrast
    {
        public DateTime kdate { get; set; }
    }
}
