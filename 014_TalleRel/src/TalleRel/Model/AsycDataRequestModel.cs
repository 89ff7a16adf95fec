namespace TalleRel.Model
{
    /// <summary>
    /// 请求参数Model
    /// </summary>
    public class AsycDataRequestModel
    {

        /// <summary>
        /// 站点ID
        /// </summary>
        public string siteid { set; get; }
        /// <summary>
        /// 年
        /// </summary>
        public string year { set; get; }
        /// <summary>
        /// 月
        /// </summary>
        public string month { set; get; }
        /// <summary>
        /// 当前消息ID
        /// </summary>
        public string maxtick { set; get; }
        /// <summary>
        /// 页大小
        /// </summary>
        public string pagesize { set; get; }
    }
}
