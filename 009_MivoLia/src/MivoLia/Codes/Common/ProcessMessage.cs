namespace MivoLia.Codes.Common
{
    /// <summary>
    /// 进程传输消息
    /// </summary>
    public class ProcessMessage
    {
        /// <summary>
        /// 消息类型
        /// </summary>
        public string msgtype;
        /// <summary>
        /// 消息文本
        /// </summary>
        public string msgtext;
        /// <summary>
        /// 消息发送方
        /// </summary>
        public string sendid;
        /// <summary>
        /// 回调函数名
        /// </summary>
        public string callbackfunction;
    }
}
