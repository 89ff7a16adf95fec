using ObviNo.Codes.Enum;
using Newtonsoft.Json.Linq;
using System;
using System.Web;

namespace ObviNo.Codes.Model
{
    /// <summary>
    /// 生成图文消息的Html模型
    /// </summary>
    public class MakeChatHtmlModel
    {
        /// <summary>
        /// 0、微商城 1、意见反馈
        /// </summary>
        public int Source { get; set; }
        /// <summary>
        /// 图文消息内容
        /// </summary>
        public string Message { get; set; }
        /// <summary>
        /// 菜单公众号原始id
        /// </summary>
        public string ServiceUserName { get; set; }
        /// <summary>
        /// 消息创建时间 int 类型
        /// </summary>
        public string CreateTime { get; set; }
        /// <summary>
        /// 消息类型
        /// </summary>
        public int MsgType { get; set; }
        /// <summary>
        /// 菜单公众号id
        /// </summary>
        public string AppId { get; set; }
        /// <summary>
        /// 微信昵称
        /// </summary>
        public string NickName { get; set; }
        /// <summary>
        /// 消息id
        /// </summary>
        public string MsgId { get; set; }
        /// <summary>
        /// 得到Json对象
        /// </summary>
        /// <returns></returns>
        public JObject GetJson()
        {
            JObject item = new JObject();
            item.Add("MsgId", (string)MsgId);
            item.Add("NickName", (string)NickName);
            item.Add("CreateTime", (string)CreateTime);
            item.Add("ServiceUserName", (string)ServiceUserName);

            // UrlDecode returns null for a null Message, so the Replace below then throws.
            string reMsg = Message;
            // Decoding comes before the replace so that percent-encoded server URLs are also
            // matched and swapped.
            reMsg = HttpUtility.UrlDecode(reMsg);

            item.Add("Message", (string)reMsg.Replace(AsApplication.WechatServerUrlMoni,AsApplication.WechatServerUrl));

            item.Add("Source", (int)this.Source);
            // KeyCode is the lowercased enum name, so the value 1 gives the lowercased name of
            // member 1. A MsgType that is not a defined member gives its digits instead.
            item.Add("KeyCode", ((Enum_MsgType)MsgType).ToString().ToLower());
            return item;
        }
    }
}
