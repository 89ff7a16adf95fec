namespace SolteTro.LR
{
    /// <summary>
    /// Both enums are nested here, so callers refer to them through this class name, as in
    /// BiliBiliTGCommonEnum.BiliBiliTGMsgKindEnum.VisitorMsg. The numbers in the message kind enum
    /// are set explicitly because they describe stored messages. Renumbering an existing member
    /// would change what old records mean when they are read back. There is a gap before
    /// BaiduAIMsg, which is 100, and new kinds can take numbers inside that gap.
    /// </summary>
    public class BiliBiliTGCommonEnum
    {
        /// <summary>
        /// 有效传入企业官方客服(biliTG)储存的来访的消息种类
        /// </summary>
        public enum BiliBiliTGMsgKindEnum
        {
            /// <summary>
            /// 客服发送的消息
            /// </summary>
            CustomerMsg = 1,
            /// <summary>
            /// 系统自动发送的自动回答的消息
            /// </summary>
            SystemAutoAnswerMsg = 2,
            /// <summary>
            /// 系统自动发送的自动回复的消息
            /// </summary>
            SystemAutoReplyMsg = 3,
            /// <summary>
            /// 系统主动问候访客的消息
            /// </summary>
            SystemOpenChatMsg = 4,
            /// <summary>
            /// 系统通过"关键词自动回复"问候访客的消息
            /// </summary>
            SystemKeyWordAutoReplyMsg = 5,
            /// <summary>
            /// 访客发送的消息
            /// </summary>
            VisitorMsg = 6,
            /// <summary>
            /// 机器人自动发送的自动回复消息
            /// </summary>
            RobotAutoMsg = 7,
            /// <summary>
            /// 系统发给访客的消息
            /// </summary>
            SystemMsgToVisitor = 8,
            /// <summary>
            /// 访客信息留言
            /// </summary>
            LeavingVisitorInformation = 9,
            /// <summary>
            /// 百度AI自动发送的自动回复消息
            /// </summary>
            BaiduAIMsg = 100
        }
        /// <summary>
        /// 商谈沟通方案:消息种类(暂不存储)
        /// </summary>
        public enum BiliBiliTGMsgTypeEnum
        {
            /// <summary>
            /// 文本
            /// </summary>
            Text = 1,
            /// <summary>
            /// 图片
            /// </summary>
            Image = 2,
            /// <summary>
            /// 图文
            /// </summary>
            ImageText = 3,
            /// <summary>
            /// 产品卡片
            /// </summary>
            ASSET_CARD = 4
        }
    }
}
