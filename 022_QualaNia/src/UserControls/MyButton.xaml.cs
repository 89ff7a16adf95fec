/*
 * Implements a clickable button as a user control that shows its state by swapping the background
 * brush of its border element. Four brushes (up, down, checked, disabled) are kept in fields. The
 * mouse handlers switch between the down brush and whatever colorMouseUp currently holds, so
 * SetEnabled, SetChecked and ButtonBackColor change the resting look by reassigning colorMouseUp.
 * Reset rebuilds all four brushes from fixed values and repaints, which discards any brush set
 * earlier through the properties. The mouseDown flag links the press handler to the release and
 * leave handlers.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace QualaNia.UserControls
{
    /// <summary>
    /// UserControl MyButton.xaml 的交互逻辑
    /// </summary>
    public partial class MyButton : UserControl
    {
        public MyButton()
        {
            InitializeComponent();  //初始化，调用系统函数

            this.mouseDown = false;
            this.bdList.Background = this.ColorMouseUp;
            this.Reset();
        }

        public void Reset()//还原初始化，
        {
            // Each brush is built with alpha 255, so all four are fully opaque, and new brush
            // instances are created on every call.
            this.ColorMouseUp = new SolidColorBrush(Color.FromArgb(255, 246, 202, 41));//鼠标弹起时的颜色

            this.ColorChecked = new SolidColorBrush(Color.FromArgb(255, 106, 160, 196));//确定

            this.ColorMouseDown = new SolidColorBrush(Color.FromArgb(255, 164, 181, 250));//鼠标按下的颜色

            this.ColorEnabled = new SolidColorBrush(Color.FromArgb(255, 77, 77, 77));

            this.bdList.Background = this.ColorMouseUp;
        }




        public void SetWidth(double width)
        {
            this.Width = width;
        }

        public void SetEnabled(bool enabled)//有效
        {
            Boolean haveColor;

            haveColor = !enabled;
            if (haveColor)
            {
                this.bdList.Background = this.ColorEnabled;//灰化无效的按钮

                this.IsEnabled = false;
                // Pointing colorMouseUp at the disabled brush means any later repaint with
                // ColorMouseUp shows the gray brush instead of the normal one.
                this.colorMouseUp = this.colorEnabled;
            }
            else
            {
                this.IsEnabled = true;
                // Re-enabling goes through Reset, so custom brushes assigned earlier are replaced
                // by the defaults.
                this.Reset();
            }

        }

        public void SetChecked(Boolean check)
        {
            Boolean haveColor;

            haveColor = !check;
            if (haveColor)
            {
                this.Reset();
            }
            else
            {
                this.bdList.Background = this.ColorChecked;
                // Storing the checked brush as the resting color makes a press and release return
                // to the checked color rather than the default.
                this.colorMouseUp = this.colorChecked;
            }


        }




        //鼠标按下
        private void ibtn_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // The flag records that the press began on this control, so the release or leave
            // handler knows to restore the resting brush.
            mouseDown = true;

            this.bdList.Background = this.ColorMouseDown;
        }

        //鼠标弹起
        private void ibtn_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // A release with no matching press here, such as a press that started elsewhere,
            // leaves the background untouched.
            if (mouseDown)
                mouseDown = false;
            else
            {
                return;//不触发
            }
            this.bdList.Background = this.ColorMouseUp;
        }

        //鼠标出界面
        private void ibtn_MouseLeave(object sender, MouseEventArgs e)
        {
            // Leaving while pressed restores the resting brush and clears the flag, so a later
            // release does nothing.
            if (mouseDown)
                mouseDown = false;
            else
            {
                return;//不触发
            }
            this.bdList.Background = this.ColorMouseUp;
        }



        //鼠标按下
        private SolidColorBrush colorMouseDown;
        public SolidColorBrush ColorMouseDown
        {
            get { return colorMouseDown; }
            set { colorMouseDown = value; }
        }

        //鼠标弹起-默认
        private SolidColorBrush colorMouseUp;
        public SolidColorBrush ColorMouseUp
        {
            get { return colorMouseUp; }
            set { colorMouseUp = value; }
        }

        //被选中
        private SolidColorBrush colorChecked;
        public SolidColorBrush ColorChecked
        {
            get { return colorChecked; }
            set { colorChecked = value; }
        }

        //不可用
        private SolidColorBrush colorEnabled;
        public SolidColorBrush ColorEnabled
        {
            get { return colorEnabled; }
            set { colorEnabled = value; }
        }




        //设置文本信息
        public string ButtonText
        {

            set { this.labContent.Content = value; }
            get { return (this.labContent.Content).ToString(); }
        }

        //设置边框颜色
        public SolidColorBrush ButtonBorderColor
        { set { this.bdList.BorderBrush = value; } }

        //设置边框宽度
        public Thickness ButtonBorderThickness
        {
            get { return bdList.BorderThickness; }
            set { bdList.BorderThickness = value; }
        }

        //设置背景颜色
        public SolidColorBrush ButtonBackColor
        {
            
            // The value also becomes the resting color, so the new background survives a press and
            // release until Reset runs.
            set { bdList.Background = value; colorMouseUp = value; }
        }

        //设置字体颜色
        public SolidColorBrush ButtonFontColor
        { set { this.labContent.Foreground = value; } }


        //设置大小,尺寸
        public double ButtonWidth
        {
            get { return this.Width; }
            // This sets both the inner border and the control itself, unlike SetWidth, which
            // changes only the control.
            set { double wid = value; this.bdList.Width = wid; this.Width = wid; }
        }

        public double ButtonHeight
        {
            get { return this.Height; }
            set { double hei = value; this.bdList.Height = hei; this.Height = hei; }
        }

        bool mouseDown;//标记鼠标按下
    }
}
