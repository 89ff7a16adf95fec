/*
 * Input for the malicious analysis request: a start and end date, both kept as unparsed strings.
 */
namespace HistoryRecord.Model.Jsons.MaliciousAnalysis
{
    internal class MaliciousAnalysisColumn_json_input
    {
        /// <summary>
        /// 开始日期
        /// </summary>
        public string startDate { get; set; }

        /// <summary>
        /// 结束日期
        /// </summary>
        public string endDate { get; set; }
    }
}
