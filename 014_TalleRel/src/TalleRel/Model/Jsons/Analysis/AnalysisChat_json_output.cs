/*
 * Chat analysis output row that pairs a session count with an hour.
 */
namespace TalleRel.Model.Jsons.Analysis
{
    public class AnalysisChat_json_output
    {
        /// <summary>
        /// 会话数
        /// </summary>
        public int CidCount { get; set; }
        public int Hour { get; set; }
    }
}
