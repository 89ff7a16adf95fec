namespace IxreDor.Model
{
    /// <summary>
    /// One visitor's chat session. Every property is public and set without checks, so unset
    /// strings stay null. Times, Tick and Sysmsgcount are kept as strings and must be parsed before
    /// any arithmetic or ordering. Only the three message counts are ints, and they read 0 until
    /// assigned.
    /// </summary>
    public partial class ChatModel
    {
        /// <summary>
        /// sid标记
        /// </summary>
        public string Sid { get; set; }

        /// <summary>
        /// 状态轮询时间
        /// </summary> 
        public string Tick { get; set; }

        /// <summary>
        /// 账号id
        /// </summary>
        public string Cid { get; set; }

        /// <summary>
        /// 关键字：q=什么意思
        /// </summary>
        public string Keyword { get; set; }

        /// <summary>
        /// 创建时间
        /// </summary>
        public string CreateTime { get; set; }

        /// <summary>
        /// 截止对话时间
        /// </summary>
        public string EndTime { get; set; }

        /// <summary>
        /// 用户IP
        /// </summary>
        public string IP { get; set; }

        /// <summary>
        /// 地区
        /// </summary>
        public string IPMark { get; set; }

        /// <summary>
        /// 上次对话的客服名称
        /// </summary>
        public string LastCusName { get; set; }

        /// <summary>
        /// 当前对话客服名称
        /// </summary>
        public string NowCusName { get; set; }

        /// <summary>
        /// 轨迹
        /// </summary>
        public string Trails { get; set; }

        /// <summary>
        /// 消息数目
        /// </summary>
        public int CusMsgCount { get; set; }

        /// <summary>
        /// 消息数目
        /// </summary>
        public int VisMsgCount { get; set; }

        /// <summary>
        /// 消息数目
        /// </summary>
        public int VisCount { get; set; }

        /// <summary>
        /// 系统提示（未应答通知）
        /// </summary>
        public string Sysmsgcount { get; set; }

        /// <summary>
        /// 是否手机
        /// </summary>
        public string IsMobile { get; set; }

        public string Ots { get; set; }

        /// <summary>
        /// 站点id
        /// </summary>
        public string Siteid { get; set; }

        public string Qaid { get; set; }

        /// <summary>
        /// 推送id
        /// </summary>
        public string Pushid { get; set; }

        public string Devbrand { get; set; }

        public string mark2 { get; set; }

        /// <summary>
        /// 唯一标识客户ID
        /// </summary>
        public string lr_cid { get; set; }

        /// <summary>
        /// 唯一标识会话ID
        /// </summary>
        public string lr_sid { get; set; }

        public string mark3 { get; set; }

    }
}
