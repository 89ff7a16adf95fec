using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using QualaNia.Codes.AsApplication;

namespace QualaNia.UserControls
{
    /// <summary>
    /// ColorSelect.xaml 的交互逻辑
    /// </summary>
    public partial class ColorSelect : UserControl
    {
        MainWindow rootWindow;

        /// <summary>
        /// True only between a left press on a palette button and the matching release or the
        /// pointer leaving the control; every release handler requires it before acting.
        /// </summary>
        bool thisClick;

        /// <summary>
        /// Exposed so other code can read or reset the pending-press state; setting it true from
        /// outside lets the next release apply a choice without a press.
        /// </summary>
        public bool ThisClick
        {
            get { return thisClick; }
            set { thisClick = value; }
        }

        /// <summary>
        /// The window is kept so handlers can reach the capture canvas and the palette container
        /// through it; every handler assumes myCut and its members exist when a click completes.
        /// </summary>
        public ColorSelect(MainWindow w)
        {
            InitializeComponent();
            this.rootWindow = w;
            this.thisClick = false;

            // Each button is 20 by 20 and gets three images; the second and third paths are the
            // same for every button.
            ibtnP1.SetSize(20, 20);
            ibtnP1.SetSource("/res/iP11.png", "/res/iP12.png", "/res/iP12.png");
            ibtnP2.SetSize(20, 20);
            ibtnP2.SetSource("/res/iP21.png", "/res/iP22.png", "/res/iP22.png");
            ibtnP3.SetSize(20, 20);
            ibtnP3.SetSource("/res/iP31.png", "/res/iP32.png", "/res/iP32.png");

            ibtn1.SetSize(20, 20);
            ibtn1.SetSource("/res/i11.png", "/res/i12.png", "/res/i12.png");
            ibtn2.SetSize(20, 20);
            ibtn2.SetSource("/res/i21.png", "/res/i22.png", "/res/i22.png");
            ibtn3.SetSize(20, 20);
            ibtn3.SetSource("/res/i31.png", "/res/i32.png", "/res/i32.png");
            ibtn4.SetSize(20, 20);
            ibtn4.SetSource("/res/i41.png", "/res/i42.png", "/res/i42.png");
            ibtn5.SetSize(20, 20);
            ibtn5.SetSource("/res/i51.png", "/res/i52.png", "/res/i52.png");
            ibtn6.SetSize(20, 20);
            ibtn6.SetSource("/res/i61.png", "/res/i62.png", "/res/i62.png");
            ibtn7.SetSize(20, 20);
            ibtn7.SetSource("/res/i71.png", "/res/i72.png", "/res/i72.png");
            ibtn8.SetSize(20, 20);
            ibtn8.SetSource("/res/i81.png", "/res/i82.png", "/res/i82.png");

        }

        /// <summary>
        /// Shared by all eleven buttons, so a press on one button and release on another still
        /// counts as a click, because the flag does not record which button was pressed.
        /// </summary>
        private void ibtn_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            this.thisClick = true;
        }

        /// <summary>
        /// 设置线粗细
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ibtnP1_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // The flag is cleared before the canvas is changed, so a second release without a new
            // press does nothing.
            if (this.thisClick)
            {
                this.thisClick = false;
                rootWindow.myCut.myCanvas.SetPenWidth(1);
                // Hiding the palette is the last step and runs only on a completed click, so a
                // release without a prior press leaves it open.
                rootWindow.myCut.spColors.Visibility = Visibility.Hidden;
            }
        }

        private void ibtnP2_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (this.thisClick)
            {
                this.thisClick = false;
                rootWindow.myCut.myCanvas.SetPenWidth(2);
                rootWindow.myCut.spColors.Visibility = Visibility.Hidden;
            }

        }

        /// <summary>
        /// The three width buttons give 1, 2 and 4, so the widest doubles the middle width rather
        /// than adding one to it.
        /// </summary>
        private void ibtnP3_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (this.thisClick)
            {
                this.thisClick = false;
                rootWindow.myCut.myCanvas.SetPenWidth(4);
                rootWindow.myCut.spColors.Visibility = Visibility.Hidden;
            }
        }

        /// <summary>
        /// 设置线颜色
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ibtn1_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (this.thisClick)
            {
                this.thisClick = false;
                rootWindow.myCut.myCanvas.SetColor(MyColors.PenRed);
                rootWindow.myCut.spColors.Visibility = Visibility.Hidden;
            }
        }

        private void ibtn2_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (this.thisClick)
            {
                this.thisClick = false;
                rootWindow.myCut.myCanvas.SetColor(MyColors.PenWhite);
                rootWindow.myCut.spColors.Visibility = Visibility.Hidden;
            }
        }

        private void ibtn3_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (this.thisClick)
            {
                this.thisClick = false;
                rootWindow.myCut.myCanvas.SetColor(MyColors.PenBlack);
                rootWindow.myCut.spColors.Visibility = Visibility.Hidden;
            }
        }

        private void ibtn4_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (this.thisClick)
            {
                this.thisClick = false;
                rootWindow.myCut.myCanvas.SetColor(MyColors.PenGreen);
                rootWindow.myCut.spColors.Visibility = Visibility.Hidden;
            }
        }

        private void ibtn5_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (this.thisClick)
            {
                this.thisClick = false;
                rootWindow.myCut.myCanvas.SetColor(MyColors.PenBlue);
                rootWindow.myCut.spColors.Visibility = Visibility.Hidden;
            }
        }

        private void ibtn6_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (this.thisClick)
            {
                this.thisClick = false;
                rootWindow.myCut.myCanvas.SetColor(MyColors.PenOrange);
                rootWindow.myCut.spColors.Visibility = Visibility.Hidden;
            }
        }

        private void ibtn7_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (this.thisClick)
            {
                this.thisClick = false;
                rootWindow.myCut.myCanvas.SetColor(MyColors.PenYellow);
                rootWindow.myCut.spColors.Visibility = Visibility.Hidden;
            }
        }

        private void ibtn8_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (this.thisClick)
            {
                this.thisClick = false;
                rootWindow.myCut.myCanvas.SetColor(MyColors.PenViolet);
                rootWindow.myCut.spColors.Visibility = Visibility.Hidden;
            }
        }

        /// <summary>
        /// Leaving the palette clears a pending press, so dragging out and releasing elsewhere
        /// applies nothing and a later release over a button is ignored.
        /// </summary>
        private void UserControl_MouseLeave(object sender, MouseEventArgs e)
        {
            if (this.thisClick)
            {
                this.thisClick = false;
            }
        }

    }
}
