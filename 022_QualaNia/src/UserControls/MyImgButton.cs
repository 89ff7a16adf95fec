using System;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Imaging;

namespace QualaNia.UserControls
{
    /// <summary>
    /// 图片按钮：常态、鼠标经过、按下三张图片
    /// </summary>
    public class MyImgButton : UserControl
    {
        private readonly Image image = new Image();
        private BitmapImage normal, hover, pressed;

        public MyImgButton()
        {
            Content = image;
            MouseEnter += (s, e) => image.Source = hover;
            MouseLeave += (s, e) => image.Source = normal;
            PreviewMouseLeftButtonDown += (s, e) => image.Source = pressed;
            PreviewMouseLeftButtonUp += (s, e) => image.Source = hover;
        }

        public void SetSize(double width, double height)
        {
            Width = width;
            Height = height;
        }

        public void SetSource(string normalPath, string hoverPath, string pressedPath)
        {
            normal = new BitmapImage(new Uri(normalPath, UriKind.Relative));
            hover = new BitmapImage(new Uri(hoverPath, UriKind.Relative));
            pressed = new BitmapImage(new Uri(pressedPath, UriKind.Relative));
            image.Source = normal;
        }
    }
}
