using System.Web;

namespace SolteTro.LR
{
    /// <summary>
    /// 抖音应用消息体
    /// </summary>
    public class DouYinAppJsonBody
    {
        /// <summary>
        /// 用户信息(抖音用户，发消息的用户)
        /// </summary>
        public DouYinAppUserInfo user { get; set; }

        /// <summary>
        /// 消息
        /// </summary>
        public DouYinAppReceivedMessage msg { get; set; }
    }
}
