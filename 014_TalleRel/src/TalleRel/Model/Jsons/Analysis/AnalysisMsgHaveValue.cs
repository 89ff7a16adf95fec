using System.Collections.Generic;

namespace TalleRel.Model.Jsons.Analysis
{ 
    /// <summary>
    /// 消息记录 时间段统计 保有数据
    /// </summary>
    public class AnalysisMsgHaveValue
    {
        /// <summary>
        /// The list may be null when the payload carries no data.
        /// </summary>
        public List<AnalysisMsgForType> AnalysisMsgData { get; set; }
    }
 
}
