using System.Windows.Media;

namespace QualaNia.Codes.AsApplication
{
    /// <summary>
    /// Pen colours are mutable statics, so a change here affects every later use; the whiteboard
    /// pen and the white pen start as the same colour.
    /// </summary>
    public class MyColors
    {
        /// <summary>
        /// 白色磨砂画笔
        /// </summary>
        public static Color PenBlackboard = Colors.White;
        /// <summary>
        /// 黑色画笔
        /// </summary>
        public static Color PenBlack = Colors.Black;
        /// <summary>
        /// 红色画笔
        /// </summary>
        public static Color PenRed = Colors.Red;
        /// <summary>
        /// 橙色画笔
        /// </summary>
        public static Color PenOrange = Colors.Orange;
        /// <summary>
        /// 黄色画笔
        /// </summary>
        public static Color PenYellow = Colors.Yellow;
        /// <summary>
        /// 绿色画笔
        /// </summary>
        public static Color PenGreen = Colors.Green;
        /// <summary>
        /// 蓝色画笔
        /// </summary>
        public static Color PenBlue = Colors.Blue;
        /// <summary>
        /// 白色画笔
        /// </summary>
        public static Color PenWhite = Colors.White;
        /// <summary>
        /// 紫色画笔
        /// </summary>
        public static Color PenViolet = Colors.Violet;
    }
}
