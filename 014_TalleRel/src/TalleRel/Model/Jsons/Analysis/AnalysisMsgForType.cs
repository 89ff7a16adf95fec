namespace TalleRel.Model.Jsons.Analysis
{
    /// <summary>
    /// 消息记录 时间段统计 部分的结构
    /// </summary>
    public class AnalysisMsgForType
    {
        /// <summary>
        /// One count per message type and hour, so a type repeats across hours.
        /// </summary>
        public int ChatType { get; set; }
        public int Hour { get; set; }
        public int Count { get; set; }
    }
}
