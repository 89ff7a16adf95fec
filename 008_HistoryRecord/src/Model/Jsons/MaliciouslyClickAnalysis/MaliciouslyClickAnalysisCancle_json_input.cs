namespace HistoryRecord.Model.Jsons.MaliciouslyClickAnalysis
{
    /// <summary>
    /// MaliciouslyClickAnalysis/Cancle
    /// </summary>
    internal class MaliciouslyClickAnalysisCancle_json_input
    {
        /// <summary>
        /// 攻击者
        /// </summary>
        public string idAttack { get; set; }

        /// <summary>
        /// 攻击IP
        /// </summary>
        public string ipAttack { get; set; }
    }
}
