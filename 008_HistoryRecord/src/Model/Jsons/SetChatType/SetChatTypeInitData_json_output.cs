namespace HistoryRecord.Model.Jsons.SetChatType
{
    /// <summary>
    /// 输出Json
    /// </summary>
    public class SetChatTypeInitData_json_output
    {
        /// <summary>
        /// 优质会话访客消息数
        /// </summary>
        public decimal GoodTypeVisitorMessCount { get; set; }

        /// <summary>
        /// 优质会话客服消息数
        /// </summary>
        public decimal GoodTypeServiceMessCount { get; set; }

        /// <summary>
        /// 一般会话访客消息数
        /// </summary>
        public decimal GeneralTypeVisitorMessCount { get; set; }

        /// <summary>
        /// 一般会话客服消息数
        /// </summary>
        public decimal GeneralTypeServiceMessCount { get; set; }

        /// <summary>
        /// 极优会话访客消息数
        /// </summary>
        public decimal ExcellentTypeVisitorMessCount { get; set; }

        /// <summary>
        /// 极优会话客服消息数
        /// </summary>
        public decimal ExcellentTypeServiceMessCount { get; set; }
    }
}
