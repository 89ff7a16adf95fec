using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace QualaNia
{
    /// <summary>
    /// 截图主窗口：ColorSelect 通过 myCut 设置画笔并收起调色板
    /// </summary>
    public class MainWindow : Window
    {
        public ScreenCut myCut = new ScreenCut();
    }

    /// <summary>
    /// 截图区域：画布与调色板
    /// </summary>
    public class ScreenCut
    {
        public CutCanvas myCanvas = new CutCanvas();
        public StackPanel spColors = new StackPanel();
    }

    /// <summary>
    /// 画布：当前画笔的颜色与粗细
    /// </summary>
    public class CutCanvas : Canvas
    {
        public Color PenColor { get; private set; } = Colors.Red;
        public double PenWidth { get; private set; } = 2;

        public void SetColor(Color color)
        {
            PenColor = color;
        }

        public void SetPenWidth(double width)
        {
            PenWidth = width;
        }
    }
}
