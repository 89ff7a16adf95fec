using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace IxreDor.Model.Jsons
{
    /// <summary>
    /// money is text, not a number, so parse it before any arithmetic or comparison.
    /// </summary>
    public class SetIRedPacketInfoModel
    {
        /// <summary>
        /// 消息ID
        /// </summary>
        public int id { get; set; }
        /// <summary>
        /// 红包金额
        /// </summary>
        public string money { get; set; }
        /// <summary>
        /// 红包问候语
        /// </summary>
        public string content { get; set; }
        /// <summary>
        /// 站点ID
        /// </summary>
        public string siteid { get; set; }

        public JArray msgdata { get; set; }
    }
}
