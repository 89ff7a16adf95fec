using System;
using System.Collections.Generic;

namespace HistoryRecord
{
    // Data models the code uses and no file holds; members are the ones the callers read and write.
    public class ChatWords
    {
        public string name { get; set; }
        public string TYPEINFO { get; set; }
        public string sessionId { get; set; }
        public string talkContent { get; set; }
        public DateTime talkTime { get; set; }
        public int talkContentType { get; set; }
        public string msgDirection { get; set; }
        // chatwords columns the robot-learning exports read
        public string text { get; set; }
        public DateTime amendtime { get; set; }
        public int kind { get; set; }
        public string cw_operator { get; set; }
        public int messagedirection { get; set; }
    }
    /// <summary>One message of the robot-learning export files.</summary>
    public class ChatForLearn
    {
        public string content { get; set; }
        public string time { get; set; }
        public int Source { get; set; }
        public string MsgContent { get; set; }
        public DateTime CreateTime { get; set; }
    }
    /// <summary>The robot-learning export file of one visitor: ids and the messages.</summary>
    public class ExportRobotLearn
    {
        public string saveFileDialogPath { get; set; }
        public string cid { get; set; }
        public string sid { get; set; }
        public List<ChatForLearn> chatList { get; set; } = new List<ChatForLearn>();
    }
    /// <summary>A chat row of the HTML chat export, with the visitor's name.</summary>
    public class ExportHtmlChatwordsAndVisitor
    {
        public string Text { get; set; }
        public int Kind { get; set; }
        public DateTime Amendtime { get; set; }
        public string Operator { get; set; }
        public string Cname { get; set; }
    }
    public class VisitorInfo { }
    public class BaiDuAppKey { }
    public class IPItem
    {
        public string ip_min { get; set; }
        public string ip_max { get; set; }
        public string cl { get; set; }
        public string city { get; set; }
        public string pro { get; set; }
        public string dir { get; set; }
        public string coverage { get; set; }
    }
    public class ModSwtChatKindItem
    {
        public string number { get; set; }
        public string name { get; set; }
        public int chatKindKid { get; set; }
        public int index { get; set; }
        public int ID { get; set; }
        public int IconIndex { get; set; }
        public string Name { get; set; }
        public string chatKindName { get; set; }
    }
    public class LngCategory { }
    public class HistoryChatType { }
    public class HistoryFromInfo_json_output { }
    public class MaliceVisitorAnalysis { }
    public class DetailedInformationDataListForHtml { }
    public class ChatRecordForHtml { }
    public class RightClickAnalysisMaliceVisitorModel { }
    public class ColWidth
    {
        public string name { get; set; }
        public int width { get; set; }
    }
    public class Visitor { }
}

namespace HistoryRecord.Model.Jsons
{
    public class CustomerColorType
    {
        public string name { get; set; }
        public string colorName { get; set; }
        public string typeName { get; set; }
        public string colorIndex { get; set; }
    }
}
