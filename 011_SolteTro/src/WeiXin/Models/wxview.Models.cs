// The WeChat records WeiXinHistoryMessageView reads that no file holds, written from its callers: a stored message, an
// account's QR code, a mass message and the account settings (the message-sending address and the signed-in user).
using System;
using System.Collections.Generic;

namespace WeiXin.Models
{
    public class Message : CRM.Models.CRMEntityBase
    {
        public DateTime CreateTime { get; set; }
        public string Content { get; set; }
    }

    public class QrcodeInFo
    {
        public int SceneID { get; set; }
        public string Title { get; set; }
    }

    public class SendMassCustomMessage
    {
        public List<string> ToUserList { get; set; } = new List<string>();
        public string Content { get; set; }
    }

    public static class Global
    {
        public static string SendMessageUrl = string.Empty;
        public static string UserID = string.Empty;
    }
}
