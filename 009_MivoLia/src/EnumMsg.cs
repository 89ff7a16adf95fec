/// <summary>
/// 消息类型 0=文本 1=图片 4=卡片（与 tb_msg.msgtype 一致）
/// </summary>
public enum EnumMsgType
{
    Text = 0,
    Image = 1,
    Card = 4
}

/// <summary>
/// 消息来源 1=访客消息 2=客服消息（与 tb_msg.msgsource 一致）
/// </summary>
public enum EnummMsgSource
{
    Visitor = 1,
    Customer = 2
}
