namespace SolteTro.LR
{
    /// <summary>
    /// APP端，标识一条消息（用于在协同工作中的，跨账号的消息判定）
    /// </summary>
    public enum MsgMakTypeForAppMsg
    {
        /// <summary>
        /// 客户信息
        /// </summary>
        CustomerInfo = 0x1,

        /// <summary>
        /// 访客信息
        /// </summary>
        VisiterInfo = 0x2,
    }
}
