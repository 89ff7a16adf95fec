/*
 * Request body for the malicious click analysis: boolean switches plus text values such as
 * adminnote, urlText, cid, ip and cidOrIp.
 */
namespace HistoryRecord.Model.Jsons.MaliciouslyClickAnalysis
{
    /// <summary>
    ///input
    /// </summary>
    public class MaliciouslyClickAnalysisColumn_json_input
    {
        public bool warn { get; set; }

        public string adminnote { get; set; }

        public bool attackVisitors { get; set; }

        public bool addurl { get; set; }

        public string urlText { get; set; }

        public bool attack { get; set; }

        public bool addwarning { get; set; }

        /// <summary>
        /// Here idAttack and ipAttack are flags; in MaliciouslyClickAnalysisCancle_json_input they
        /// are strings holding the values themselves.
        /// </summary>
        public bool idAttack { get; set; }

        public bool ipAttack { get; set; }

        public string cidOrIp { get; set; }

        public string ip { get; set; }

        public string cid { get; set; }
    }
}
