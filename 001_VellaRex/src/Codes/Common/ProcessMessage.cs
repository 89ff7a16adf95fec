using Newtonsoft.Json;

namespace VellaRex.Codes.Common
{
    public class ProcessMessage
    {
        /// <summary>
        /// 消息类型
        /// </summary>
        public string msgtype;

        /// <summary>
        /// 消息内容
        /// </summary>
        public string msgtext;

        /// <summary>
        /// 消息来源id
        /// </summary>
        public string sendid;

        /// <summary>
        /// 回调函数
        /// </summary>
        public string callbackfunction;
    }
}
