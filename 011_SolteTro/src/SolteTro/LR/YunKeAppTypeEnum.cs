using Microsoft.Win32;
using Newtonsoft.Json.Linq;
using System.ComponentModel;

namespace SolteTro.LR
{
    #region YunKeAppTypeEnum：

    /// <summary>
    /// Mirrors EnumAppTypeForYunKe value for value and adds JULIANG at 0x17. Casting between the
    /// two keeps the number, so change both together. There is no 0x13 member and no zero member,
    /// so a default value names no member.
    /// </summary>
    public enum YunKeAppTypeEnum {

        /// <summary>
        /// 商务通
        /// </summary>
        [Description("商务通")]
        SWT = 0x1,

        /// <summary>
        /// 微博
        /// </summary>
        [Description("微博")]
        WB = 0x2,

        /// <summary>
        /// 百度推广
        /// </summary>
        [Description("百度推广")]
        BDTG = 0x3,

        /// <summary>
        /// 快应用
        /// </summary>
        [Description("快应用")]
        LKB = 0x4,

        /// <summary>
        /// 微信小程序
        /// </summary>
        [Description("微信小程序")]
        WKB = 0x5,

        /// <summary>
        /// 百度小程序
        /// </summary>
        [Description("百度小程序")]
        BDMA = 0x6,

        /// <summary>
        /// 微信公众号
        /// </summary>
        [Description("微信公众号")]
        WeChat = 0x7,

        /// <summary>
        /// 机器人
        /// </summary>
        [Description("机器人")]
        JQR = 0x8,

        /// <summary>
        /// 头条小程序
        /// </summary>
        [Description("头条小程序")]
        TouTiao = 0x9,

        /// <summary>
        /// 抖音小程序
        /// </summary>
        [Description("抖音小程序")]
        DouYin = 0xa,

        /// <summary>
        /// 抖音
        /// </summary>
        [Description("抖音")]
        DouYinKF = 0xb,

        /// <summary>
        /// 小鱼小客
        /// </summary>
        [Description("小鱼小客")]
        XiaoyuXiaoke = 0xc,

        /// <summary>
        /// 头条抖音推广
        /// </summary>
        [Description("头条抖音推广")]
        ByteDanceTG = 0x0d,

        /// <summary>
        /// 搜狗推广
        /// </summary>
        [Description("搜狗推广")]
        SouGouTG = 0x0e,

        /// <summary>
        /// 神马推广
        /// </summary>
        [Description("神马推广")]
        ALiOcpcTG = 0x0f,

        /// <summary>
        /// 腾讯广告
        /// </summary>
        [Description("腾讯广告")]
        QQAdvert = 0x10,

        /// <summary>
        /// 360推广
        /// </summary>
        [Description("360推广")]
        TG360 = 0x11,

        /// <summary>
        /// 腾讯客服
        /// </summary>
        [Description("腾讯客服")]
        QQKF = 0x12,

        /// <summary>
        /// 快手私信
        /// </summary>
        [Description("快手私信")]
        KUAISHOU = 0x14,

        /// <summary>
        /// 小红书私信
        /// </summary>
        [Description("小红书私信")]
        XIAOHS = 0x15,

        /// <summary>
        /// Bilibili
        /// </summary>
        [Description("Bilibili")]
        Bilibili = 0x16,

        /// <summary>
        /// 巨量引擎
        /// </summary>
        [Description("巨量引擎")]
        JULIANG = 0x17,
    }

    #endregion
}
