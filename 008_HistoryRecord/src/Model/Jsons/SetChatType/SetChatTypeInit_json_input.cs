namespace HistoryRecord.Model.Jsons.SetChatType
{
    /// <summary>
    /// 输入Json
    /// </summary>
    public class SetChatTypeInit_json_input
    {
        /// <summary>
        /// 优质会话访客消息数
        /// </summary>
        public int GoodTypeVisitorMessCount { get; set; }

        /// <summary>
        /// 优质会话客服消息数
        /// </summary>
        public int GoodTypeServiceMessCount { get; set; }

        /// <summary>
        /// 一般会话访客消息数
        /// </summary>
        public int GeneralTypeVisitorMessCount { get; set; }

        /// <summary>
        /// 一般会话客服消息数
        /// </summary>
        public int GeneralTypeServiceMessCount { get; set; }

        /// <summary>
        /// 极优会话访客消息数
        /// </summary>
        public int ExcellentTypeVisitorMessCount { get; set; }

        /// <summary>
        /// 极优会话客服消息数
        /// </summary>
        public int ExcellentTypeServiceMessCount { get; set; }
    }
}
