namespace TalleRel.Model
{
    /// <summary>
    /// 消息
    /// </summary>
    public class MsgModel
    {
        /// <summary>
        /// 消息ID
        /// </summary>
        public string msgid { get; set; }
        /// <summary>
        /// 聊天ID
        /// </summary>
        public string sid { get; set; }
        /// <summary>
        /// 客户ID
        /// </summary>
        public string cid { get; set; }
        /// <summary>
        /// 日期星期几
        /// </summary>
        public string tick { get; set; }
        /// <summary>
        /// 创建时间
        /// </summary>
        public string createtime { get; set; }
        /// <summary>
        /// 来源 0-KF 1-CUS
        /// 0-表示来自客服，1-表示来自客户
        /// </summary>
        public string source { get; set; }
        /// <summary>
        /// 消息类型
        /// 0-文本消息，1-图片消息，2-文件消息，3-语音消息
        /// </summary>
        public string msgtype { get; set; }
        /// <summary>
        /// 消息内容
        /// </summary>
        public string content { get; set; }
    }
}
