/*
 * Runs a borderless splash form that counts down from 5 and then, or on a click of the start
 * image, hides itself and opens Setup2. A one-second timer drives the countdown text, and both
 * paths disable the timer before showing Setup2 so it opens only once. The title label, the logo
 * and the form body are wired to the same two mouse handlers, so dragging any of them moves the
 * window. Closing this form ends the whole application.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace IxmeRix
{
    public partial class Setup1 : Form
    {
        protected readonly IxmeRix.Utilitys.FormShadow.FormShadowDecorator ShadowDecorator;

        //移动无窗体的控件
        private const int WM_LBUTTONDOWN = 0x201;
        private const int WM_NCLBUTTONDOWN = 0x201;
        private const int HTCAPTION = 0x2;
        /// <summary>
        /// Grab offset saved on mouse-down and read on every drag move.
        /// </summary>
        public Point mPoint;

        /// <summary>
        /// Seconds left; each tick lowers it first, so the label shows 4, 3, 2, 1 and the fifth
        /// tick moves on.
        /// </summary>
        private int i = 5;//倒计时
        public Setup1()
        {
            InitializeComponent();
            this.MouseMove += new MouseEventHandler(WindowMouseMove);
            this.MouseDown += new MouseEventHandler(WindowMouseDown);
            labTitle.MouseMove += new MouseEventHandler(WindowMouseMove);
            labTitle.MouseDown += new MouseEventHandler(WindowMouseDown);
            pBoxLogo.MouseMove += new MouseEventHandler(WindowMouseMove);
            pBoxLogo.MouseDown += new MouseEventHandler(WindowMouseDown);

            // Relayout from the form's size; at 350x325 the logo becomes 223x65 at (63, 81).
            pBoxLogo.Size = new Size(223, Convert.ToInt32(this.Height * 0.2));
            pBoxLogo.Location = new Point((this.Width - pBoxLogo.Width) / 2, Convert.ToInt32(this.Height * 0.25));
            pBoxStart.Location = new Point((this.Width - pBoxStart.Width) / 2, Convert.ToInt32(this.Height * 0.72));
            labStartSec.Location = new Point((this.Width - labStartSec.Width) / 2, Convert.ToInt32(this.Height * 0.6));
            pBoxClose.Location = new Point(this.Width - pBoxClose.Width-10, 10);
        }

        /// <summary>
        /// 鼠标按下
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void WindowMouseDown(object sender, MouseEventArgs e)
        {
            // e.X and e.Y are relative to the control that raised the event, so the offset is
            // taken from that control's corner.
            mPoint.X = e.X;
            mPoint.Y = e.Y;
        }
        /// <summary>
        /// 鼠标移动
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void WindowMouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)//如果按下的左键，窗体跟着鼠标的位置一起移动
            {
                // Cursor screen position minus the grab offset keeps the grabbed point under the
                // cursor, e.g. grab (40,10), cursor (500,300) puts the form at (460,290).
                Point mPos = MousePosition;
                mPos.Offset(-mPoint.X, -mPoint.Y);
                Location = mPos;
            }
        }

        private void pBoxClose_MouseLeave(object sender, EventArgs e)
        {
            this.pBoxClose.Image = IxmeRix.Properties.Resources.close;
        }

        private void pBoxClose_MouseMove(object sender, MouseEventArgs e)
        {
            this.pBoxClose.Image = IxmeRix.Properties.Resources.close1;
        }

        private void pBoxClose_Click(object sender, EventArgs e)
        {
            // Exits the application rather than closing only this form.
            Application.Exit();
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            i--;
            if (i > 0)
            {
                labStartSec.Text = i + " 秒 后自动下载并安装";
            }else{
                // Hide does not raise FormClosing, so the process stays alive for Setup2.
                this.Hide();
                this.timer1.Enabled = false;
                new Setup2().Show();
            }
        }

        private void pBoxStart_Click(object sender, EventArgs e)
        {
            this.Hide();
            this.timer1.Enabled = false;
            new Setup2().Show();
        }

        private void Setup1_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Any close of this form ends the program.
            Application.Exit();
        }
    }
}
