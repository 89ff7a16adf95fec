using System.Windows.Media;

namespace QualaNia.Codes
{
    /// <summary>
    /// Static settings shared across the app; the screen sizes are read once at type
    /// initialisation, so later resolution changes are not picked up.
    /// </summary>
    public class Configs
    {
        /// <summary>
        /// 切图的路径
        /// </summary>
        public static string SaveCutImgPath = "";
        /// <summary>
        /// 宽度
        /// </summary>
        public static readonly double WindowFullWidth = System.Windows.SystemParameters.PrimaryScreenWidth;
        /// <summary>
        /// 高度
        /// </summary>
        public static readonly double WindowFullHeight = System.Windows.SystemParameters.PrimaryScreenHeight;
        /// <summary>
        /// 遮罩层颜色
        /// </summary>
        public static readonly Brush MaskWindowBackground = new SolidColorBrush(Color.FromArgb(180, 0, 0, 0));
        /// <summary>
        /// 调试用的遮罩层颜色
        /// </summary>
        public static readonly Brush MaskWindowBackgroundTest = new SolidColorBrush(Color.FromArgb(120, 0, 41, 66));
    }
}
