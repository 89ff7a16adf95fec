namespace SolteTro.LR
{
    /// <summary>
    /// Message content kind for 巨量引擎 chats. Values match the 快手 and 小红书 content enums one for one.
    /// </summary>
    public enum JuLiangAppMsgType
    {
        /// <summary>
        /// 纯文本
        /// </summary>
        Text = 0,

        /// <summary>
        /// 图片
        /// </summary>
        Image = 1,

        /// <summary>
        /// 语音（视频/文件类型，写链接，服务端有下载）
        /// </summary>
        Audio = 2
    }
}
