namespace SolteTro.LR
{
    /// <summary>
    /// 小红书：消息内容类型
    /// </summary>
    public enum XiaoHSAppMsgType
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
