namespace SolteTro.LR
{
    /// <summary>A Weibo private message (sixin) to send to a fan: the command, the two user ids, the type and the data.</summary>
    public class WeiboSiXinMsgModel
    {
        public string CMDType;
        public string FensiUID;
        public string WeiboUID;
        public string MsgType;
        public object MsgData;
        public string ServiceURL;
    }

    /// <summary>One message cut out of an operator's reply for a Weibo visitor: its type and content.</summary>
    public class MsgModelInfo
    {
        public string MsgType;
        public string MsgContent;
    }
}
