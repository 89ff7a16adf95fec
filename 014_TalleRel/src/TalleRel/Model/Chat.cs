using Newtonsoft.Json;

namespace TalleRel.Model
{
    /// <summary>
    /// Summary of one chat session as exchanged with the server in JSON.
    /// </summary>
    public class Chat
    {
        public string id { get; set; }
        public string sid { set; get; }
        /// <summary>
        /// Left out of JSON in both directions, so this value never reaches or comes from the
        /// server.
        /// </summary>
        [JsonIgnore]
        public string tick { set; get; }
        /// <summary>
        /// Message counts and visit count are kept as strings and need parsing before arithmetic.
        /// </summary>
        public string cid { set; get; }
        /// <summary>
        /// 关键字
        /// </summary>
        public string keyword { set; get; }
        /// <summary>
        /// 创建时间
        /// </summary>
        public string createtime { set; get; }
        /// <summary>
        /// 结束时间
        /// 结束时间为空的时候会话还在。
        /// </summary>
        public string endtime { set; get; }
        /// <summary>
        /// IP
        /// </summary>
        public string ip { set; get; }
        /// <summary>
        /// ip拼接户籍信息
        /// </summary>
        public string ipmark { set; get; }
        /// <summary>
        /// 客户IP来源网址
        /// </summary>
        public string trails { set; get; }
        /// <summary>
        /// 历史客户名称
        /// </summary>
        [JsonIgnore]
        public string lastcusname { set; get; }
        /// <summary>
        /// 当前客户名称
        /// </summary>
        public string nowcusname { set; get; }
        /// <summary>
        /// 客户消息数量
        /// </summary>
        public string cusmsgcount { set; get; }
        /// <summary>
        /// 访客消息数量
        /// </summary>
        public string vismsgcount { set; get; }
        /// <summary>
        /// 访问次数
        /// </summary>
        public string viscount { set; get; }
    }
}
