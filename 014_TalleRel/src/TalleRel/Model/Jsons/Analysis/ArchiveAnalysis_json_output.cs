/*
 * Customer statistics output row that pairs a count with an hour.
 */
namespace TalleRel.Model.Jsons.Analysis
{
    /// <summary>
    /// 客户统计
    /// </summary>
    public class ArchiveAnalysis_json_output
    {
        public int Count { get; set; }
        public int Hour { get; set; }
    }
}
