using System;

namespace TalleRel.Model.Jsons.Analysis
{
    /// <summary>
    /// 消息统计 返回数据
    /// </summary>
    public class AnalysisMsg_json_output
    {
        /// <summary>
        /// Data holds the counts for one message type; Type identifies the series.
        /// </summary>
        public int[] Data { get; set; }
        /// <summary>
        /// 消息类型id
        /// </summary>
        public int Type { get; set; }

    }
}
