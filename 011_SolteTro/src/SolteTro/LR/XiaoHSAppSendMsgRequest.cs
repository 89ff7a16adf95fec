namespace SolteTro.LR
{
    /// <summary>
    /// 小红书appsendmsg接口请求参数对象
    /// </summary>
    public class XiaoHSAppSendMsgRequest
    {
        /// <summary>
        /// Every field is reset here to its type's default, so a new request starts with no sender,
        /// receiver, text or card, an unsent state, no sensitive-word hit and message type 0.
        /// </summary>
        public XiaoHSAppSendMsgRequest()
        {
            userid = null;
            to_userid = null;
            content = null;
            oname = null;
            siteid = null;
            DeviceId = null;
            // Starts false so a request is not counted as delivered until the send succeeds,
            // because only then is it assigned to the agent.
            state = false;
            // Starts false, meaning no sensitive word was found.
            ifsechit = false;
            MessageType = 0;
            cardid = null;
            FlowId = null;
            ParticipantId = null;
        }

        /// <summary>
        /// 用户id，即对接的用户 一般是指上架人 坐席
        /// </summary>
        public string userid { get; set; }
        
        /// <summary>
        /// 发送对象用户id，即客户
        /// </summary>
        public string to_userid { get; set; }
        
        /// <summary>
        /// 发送消息内容
        /// </summary>
        public string content { get; set; }
        
        /// <summary>
        /// 坐席人姓名
        /// </summary>
        public string oname { get; set; }
        
        /// <summary>
        /// 坐席人归属门店id
        /// </summary>
        public string siteid { get; set; }
        
        /// <summary>
        /// 小红书通知id 为客户到访提供 识别到访人员
        /// </summary>
        public string DeviceId { get; set; }
        
        /// <summary>
        /// 发送状态 发送成功后才指派给坐席
        /// </summary>
        public bool state { get; set; }

        /// <summary>
        /// 是否敏感词 false表示无敏感词
        /// </summary>
        public bool ifsechit { get; set; }

        /// <summary>
        /// 消息类型
        /// </summary>
        public int MessageType { get; set; }
        
        /// <summary>
        /// 房源卡片id
        /// </summary>
        public string cardid { get; set; }

        public string FlowId { get; set; }
        
        public string ParticipantId { get; set; }
    }
}
