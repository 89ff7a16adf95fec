namespace DALDELIO.Model.Chart
{
    /// <summary>
    /// Plain data holder for one chart colour; its property names become the JSON keys as they
    /// stand.
    /// </summary>
    public class SetCustomerColor_json_output
    {
        /// <summary>
        /// 颜色名称
        /// </summary>
        public string ColorName { get; set; }
        /// <summary>
        /// 颜色值
        /// </summary>
        public string ColorHexValue { get; set; }
        /// <summary>
        /// 颜色族
        /// </summary>
        public string ColorKind { get; set; }
    }
}
