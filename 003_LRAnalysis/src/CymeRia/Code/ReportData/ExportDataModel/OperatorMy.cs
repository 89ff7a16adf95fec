namespace CymeRia.Code.ReportData.ExportDataModel
{
    /// <summary>
    /// 质检
    /// </summary>
    public class OperatorMy
    {
        /// <summary>
        /// 客服名称
        /// </summary>
        public string oname { set; get; }
        /// <summary>
        /// 会话数
        /// </summary>
        public int talkcount { set; get; }
        /// <summary>
        /// 访客数
        /// </summary>
        public int visitorcount { set; get; }
        /// <summary>
        /// 交谈时长
        /// </summary>
        public int talktime { set; get; }
        /// <summary>
        /// 平均交谈时长
        /// </summary>
        public int conversionavg { set; get; }
        /// <summary>
        /// 平均响应时长
        /// </summary>
        public int responsetimeavg { set; get; }
    }
}
