namespace ZalneZo
{
    /// <summary>
    /// 颜色枚举
    /// </summary>
    public enum SwtColor
    {
        // 橙色类别 Orange colors
        橙色类别 = 0,

        // 粉桃红类别 Pink colors
        粉桃红类别,

        // 橄榄色类别 Olive-colors
        橄榄色类别,

        // 褐紫红色类别 Purple-red colors
        褐紫红色类别,

        // 黑色类别 Black colors
        黑色类别,

        // 红色类别 Red colors
        红色类别,

        // 黄色类别 Yellow colors
        黄色类别,

        // 灰色类别 Gray colors
        灰色类别,

        // 蓝色类别 Blue colors
        蓝色类别,

        // 绿色类别 Green colors
        绿色类别,

        // 青灰色类别 Blue-gray (Cyan-gray) colors
        青灰色类别,

        // 青色类别 Teal colors
        青色类别,

        // 深橙色类别 Dark Orange colors
        深橙色类别,

        // 深橄榄色类别 Taupe colors
        深橄榄色类别,

        // 深褐紫红类别 Dark Purple-red colors
        深褐紫红类别,

        // 深红色类别 Dark Red colors
        深红色类别,

        // 深黄色类别 Dark Yellow colors
        深黄色类别,

        // 深灰色类别 Dark Gray colors
        深灰色类别,

        // 深蓝色类别 Dark Blue colors
        深蓝色类别,

        // 深绿色类别 Dark Green colors
        深绿色类别,

        // 深青灰色类别 Dark Blue-gray (Dark Cyan-gray) colors
        深青灰色类别,

        // 深青色类别 Dark Teal colors
        深青色类别,

        // 深桃红类别 Dark Pink colors
        深桃红类别,

        // 深紫色类别 Dark Violet colors
        深紫色类别,

        // 紫色类别 Purple colors
        紫色类别,

        // 宝蓝色类别 Royal Blue colors
        宝蓝色类别,

        // 草绿色类别 Lawn Green colors
        草绿色类别,

        // 酒红色类别 Dark Crimson colors
        酒红色类别,

        // 橘色类别 Orange colors
        橘色类别,

        // 玫红色类别 Rose colors
        玫红色类别,

        // 嫩紫色类别 Tender purple color
        嫩紫色类别,

        // 深天蓝色类别 colors
        深天蓝色类别,

        // 天蓝色类别 colors
        天蓝色类别,

        // 正红色类别 colors
        正红色类别,

        // 棕色类别 Brown colors
        棕色类别,

        /// <summary>
        /// 自定义 follows 棕色类别 without an explicit value, so it takes 35, one past the last colour
        /// category. Categories run from 橙色类别 at 0 upward in declaration order, so inserting or
        /// reordering a member shifts every later value, including 自定义. Any stored or transmitted
        /// integer would then name a different colour. Add new categories just before 自定义 or give
        /// explicit values.
        /// </summary>
        自定义
    }
}
