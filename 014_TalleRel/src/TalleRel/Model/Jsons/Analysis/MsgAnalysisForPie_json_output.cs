/*
 * One pie-chart entry for message statistics: a count and its type name.
 */
namespace TalleRel.Model.Jsons.Analysis
{
    /// <summary>
    /// 统计饼图类型
    /// </summary>
    public class MsgAnalysisForPie_json_output
    {
        public int Count { get; set; }
        public string TypeName { get; set; }
    }
}
