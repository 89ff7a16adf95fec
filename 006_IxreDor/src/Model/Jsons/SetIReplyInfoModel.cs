using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace IxreDor.Model.Jsons
{
    /// <summary>
    /// Every field except id is a string, so orderflg must be compared as the text "0" or "1".
    /// msgdata holds the raw order array untyped and stays null when the key is absent.
    /// </summary>
    public class SetIReplyInfoModel
    {
        /// <summary>
        /// 唯一ID
        /// </summary>
        public int id { get; set; }
        /// <summary>
        /// 消息格式类型 msgtype的JSON数组中的type
        /// </summary>
        public string content { get; set; }
        /// <summary>
        /// 消息类型，旺旺传来的原数据类型
        /// </summary>
        public string msgtype { get; set; }
        /// <summary>
        /// 回复内容类型text  img 等等
        /// </summary>
        public string contenttype { get; set; }
        /// <summary>
        /// 是否是订单，是0，否1
        /// </summary>
        public string orderflg { get; set; }
        /// <summary>
        /// 当前会话昵称
        /// </summary>
        public string name { get; set; }        
        /// <summary>
        /// 兼容历史时间，下单时间
        /// </summary>
        public string spantime { get; set; }
        /// <summary>
        /// 渠道标识
        /// </summary>
        public string siteid { get; set; }
        /// <summary>
        /// 订单列表等等票据其它原始数据
        /// </summary>
        public JArray msgdata { get; set; }
    }
}
