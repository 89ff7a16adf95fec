namespace SolteTro.LR
{
    /// <summary>
    /// Message origin for 巨量引擎 chats. Visiter is 0 and Customer is 1, not in declaration order, so
    /// a default or unset value reads as Visiter.
    /// </summary>
    public enum JuLiangAppMsgSourceType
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
