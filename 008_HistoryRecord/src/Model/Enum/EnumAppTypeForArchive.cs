/*
 * Numbers archive app sources 1 to 17 and tags each with a Chinese display label through
 * DescriptionAttribute, which callers can read by reflection; 0 has no member, so
 * default(EnumAppTypeForArchive) names no source.
 */
using System.ComponentModel;

namespace HistoryRecord.Model.Enum
{
    public enum EnumAppTypeForArchive : int
    {
        [Description("商务通")]
        SWT = 1,

        [Description("微博")]
        WB = 2,

        [Description("百度推广")]
        BDTG = 3,

        [Description("快应用")]
        LKB = 4,

        [Description("微信小程序")]
        WKB = 5,

        [Description("百度小程序")]
        BDMA = 6,

        [Description("微信公众号")]
        WeChat = 7,

        [Description("机器人")]
        JQR = 8,

        [Description("头条小程序")]
        TouTiao = 9,

        [Description("抖音小程序")]
        DouYin = 10,

        [Description("抖音")]
        DouYinKF = 11,

        [Description("小鱼小客")]
        XiaoyuXiaoke = 12,

        [Description("头条抖音推广")]
        ByteDanceTG = 13,

        [Description("搜狗推广")]
        SouGouTG = 14,

        /// <summary>
        /// The label here is UC推广, which differs from the member name, so display text should come
        /// from the attribute.
        /// </summary>
        [Description("UC推广")]
        ALiOcpcTG = 15,

        [Description("腾讯广告")]
        QQAdvert = 16,

        [Description("360推广")]
        TG360=17,
    }
}
