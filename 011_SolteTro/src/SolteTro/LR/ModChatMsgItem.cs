using System;

namespace SolteTro.LR
{
    /// <summary>
    /// One chat message as the lead sync, the hosted robot and the auto-transfer task pass it around (and keep it
    /// as JSON). The lower-case names are the same values under the names the JSON and the older callers use.
    /// </summary>
    public class ModChatMsgItem
    {
        public string MsgID { get; set; }
        public string MsgContent { get; set; }
        public string MsgOperator { get; set; }
        public DateTime MsgTime { get; set; }
        public int MsgKind { get; set; }
        public bool IsSystemAutoMsg { get; set; }
        public CommonEnum.EnumMsgType MsgType { get; set; }
        public CommonEnum.EnumMsgSource MsgSource { get; set; }

        public string msgcontent { get { return MsgContent; } set { MsgContent = value; } }
        public CommonEnum.EnumMsgType msgtype { get { return MsgType; } set { MsgType = value; } }
        public CommonEnum.EnumMsgSource msgsource { get { return MsgSource; } set { MsgSource = value; } }
        public DateTime sendtime { get { return MsgTime; } set { MsgTime = value; } }
    }
}
