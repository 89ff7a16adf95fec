namespace HistoryRecord.Model.Jsons.VisitorArchives
{
    /// <summary>
    /// Visitor profile fields, all free text with no format rules in this model.
    /// </summary>
    public class VisitorArchives
    {
        /// <summary>
        /// 姓名
        /// </summary>
        public string name { get; set; }

        /// <summary>
        /// 手机号
        /// </summary>
        public string mobile { get; set; }

        /// <summary>
        /// 微信号
        /// </summary>
        public string wxcode { get; set; }

        /// <summary>
        /// 归属客服
        /// </summary>
        public string guishuoperator { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string remark { get; set; }
    }
}
