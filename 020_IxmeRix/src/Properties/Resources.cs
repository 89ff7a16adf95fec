using System.Drawing;

namespace IxmeRix.Properties
{
    /// <summary>
    /// 窗体用到的图片资源：空白占位图片（原图片不在仓库中）
    /// </summary>
    internal static class Resources
    {
        private static Bitmap Blank(int width, int height)
        {
            return new Bitmap(width, height);
        }

        internal static Bitmap close => Blank(16, 16);
        internal static Bitmap close1 => Blank(16, 16);
        internal static Bitmap s1_bg => Blank(350, 325);
        internal static Bitmap s1_logo => Blank(223, 65);
        internal static Bitmap s3_ok => Blank(120, 36);
        internal static Bitmap s4_fail1 => Blank(120, 36);
        internal static Bitmap s_fail => Blank(223, 65);
        internal static Bitmap s_ok => Blank(223, 65);
    }
}
