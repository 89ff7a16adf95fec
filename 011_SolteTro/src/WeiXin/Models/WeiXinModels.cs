// The WeChat message and account records the chat client and the CRM hand around, written from their callers.
using System;

namespace WeiXin.Models
{
    public partial class PagingParam
    {
        public int PageIndex { get; set; }
        public int PageSize { get; set; }
        public int PageTotal { get; set; }
        public int RowTotal { get; set; }
    }

    /// <summary>A WeChat official account of the site.</summary>
    public class WeiXinGlobal
    {
        public string WeiXinCode { get; set; }
        public string WeiXinName { get; set; }
    }

    public class ReceiveSendMessageBase
    {
        public string ToUserID { get; set; }
        public string FromUserID { get; set; }
        public string FromUserName { get; set; }
        public MsgType MsgType { get; set; }
        public DateTime CreateTime { get; set; }
    }

    public class ReceiveSendTextMessage : ReceiveSendMessageBase
    {
        public string Content { get; set; }
    }

    public class ReceiveSendMediaMessageBase : ReceiveSendMessageBase
    {
        public string MediaId { get; set; }
    }
}
