namespace SolteTro.LR
{
    /// <summary>
    /// 小红书：消息来源
    /// </summary>
    public enum XiaoHSAppMsgSourceType
    {
        /// <summary>
        /// 客户
        /// </summary>
        Customer = 0x01,

        /// <summary>
        /// 访问者
        /// </summary>
        Visiter = 0x00,

        /// <summary>
        /// 系统
        /// </summary>
        System = 0x02
    }
}
