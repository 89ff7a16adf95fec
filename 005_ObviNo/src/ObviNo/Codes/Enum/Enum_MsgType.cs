using System;

namespace ObviNo.Codes.Enum
{
    /// <summary>
    /// 消息类型
    /// </summary>
    public enum Enum_MsgType
    {
        /// <summary>
        /// 文本
        /// </summary>
        Text = 100,
        /// <summary>
        /// 图片
        /// </summary>
        Image = 101,
        /// <summary>
        /// 语音
        /// </summary>
        Voice = 102,
        /// <summary>
        /// 视频
        /// </summary>
        Video = 103,
        /// <summary>
        /// 地理位置
        /// </summary>
        Location = 104,
        /// <summary>
        /// 评价
        /// </summary>
        Evaluate = 105,
        /// <summary>
        /// 摇一摇
        /// </summary>
        Shake = 106,
        /// <summary>
        /// 图文
        /// </summary>
        ImageText = 107,
        /// <summary>
        /// 链接
        /// </summary>
        Link = 108,
        /// <summary>
        /// 订阅事件
        /// </summary>
        Subscribe = 109,
        /// <summary>
        /// 退订事件
        /// </summary>
        UnSubscribe = 110,
        /// <summary>
        /// 用户未关注时扫描二维码
        /// </summary>
        ScanQRCode = 111,
        /// <summary>
        /// 用户已关注时扫描二维码
        /// </summary>
        ScanQRCodeSubscribe = 112,
        /// <summary>
        /// 事件推送地理位置
        /// </summary>
        EventLocation = 113,
        /// <summary>
        /// 自定义菜单 - 点击菜单拉取消息Kay
        /// </summary>
        MenuClick = 114,
        /// <summary>
        /// 自定义菜单 - 点击菜单跳转连接Kay
        /// </summary>
        MenuView = 115
    }
}
