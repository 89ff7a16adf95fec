/*
 * Shows a borderless failure window whose label text comes from the constructor argument, with the
 * logo, message and button recentred from the form size. It is dragged in two ways: WndProc
 * converts a left press on the form into a caption press, while presses on the logo and title go
 * to WindowMouseDown, which records an offset in mPoint. WindowMouseMove then uses that offset to
 * place the form under the cursor. The button image opens a fixed help web address through
 * Process.Start, and closing the window by any route ends the application.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using IxmeRix.Utilitys.FormShadow;

namespace IxmeRix
{
    public class Setup4 : Form
    {
        #region 成员属性

        private const int WM_LBUTTONDOWN = 0x201;
        private const int WM_NCLBUTTONDOWN = 0x201;
        private const int HTCAPTION = 0x0002;
        private System.ComponentModel.IContainer components;
        #endregion
        /// <summary>
        /// 解决在mono下不能移动窗体的问题
        /// </summary>
        /// <param name="m"></param>
        protected override void WndProc(ref System.Windows.Forms.Message m)
        {
            // Rewriting the press into the non-client button-down with HTCAPTION lets the system
            // drag the window as if its missing title bar were grabbed.
            if (m.Msg == WM_LBUTTONDOWN)
            {
                //移动窗体
                m.Msg = 0x00A1;
                m.LParam = IntPtr.Zero;
                m.WParam = new IntPtr(HTCAPTION);
            }
            base.WndProc(ref m);
        }
        public Setup4(string sMsg)
        {
            InitializeComponent();
            //窗体范围内都可拖动(最大化最小化关闭按钮除外)
            this.MouseMove += new MouseEventHandler(WindowMouseMove);
            this.MouseDown += new MouseEventHandler(WindowMouseDown);
            //说明:此时的PictureBox和Lable都应该绑定此Form的移动事件
            this.pBoxLogo.MouseMove += new MouseEventHandler(WindowMouseMove);
            this.pBoxLogo.MouseDown += new MouseEventHandler(WindowMouseDown);
            this.labTitle.MouseMove += new MouseEventHandler(WindowMouseMove);
            this.labTitle.MouseDown += new MouseEventHandler(WindowMouseDown);
            // The caller's message replaces the designer text before centring, so the auto-sized
            // label width matches the message.
            this.labStartSec.Text = sMsg;
            // For example, with a form 350 wide and a 64 pixel logo, the logo lands at x = (350 -
            // 64) / 2 = 143; the y values are 24, 52 and 70 percent of the height.
            this.pBoxLogo.Location = new Point((this.Width - this.pBoxLogo.Width) / 2, Convert.ToInt32(this.Height * 0.24));
            this.labStartSec.Location = new Point((this.Width - this.labStartSec.Width) / 2, Convert.ToInt32(this.Height * 0.52));
            this.pBoxStart.Location = new Point((this.Width - this.pBoxStart.Width) / 2, Convert.ToInt32(this.Height * 0.7));
            this.pBoxClose.Location = new Point(this.Width - this.pBoxClose.Width - 10, 10);
            this.StartPosition = FormStartPosition.CenterScreen;
            this.FormBorderStyle = FormBorderStyle.None;
        }
        #region 方法
        /// <summary>
        /// 此方法中可以设置窗体的移动，无边框页面可拖动
        /// </summary>
        /// <param name="sender">发送者</param>
        /// <param name="e">事件</param>
        public void WindowMouseDown(object sender, MouseEventArgs e)
        {
            // The offset is measured from the top-left corner of whichever control raised the
            // press.
            this.mPoint.X = e.X;
            this.mPoint.Y = e.Y;
        }
        /// <summary>
        /// 此方法中可以设置窗体的移动，无边框页面可拖动
        /// </summary>
        /// <param name="sender">发送者</param>
        /// <param name="e">事件</param>
        public void WindowMouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // The screen cursor position minus the stored offset gives the new form location.
                Point loaction = Control.MousePosition;
                loaction.Offset(-this.mPoint.X, -this.mPoint.Y);
                this.Location = loaction;
            }
        }
        /// <summary>
        /// 窗体标题图片鼠标离开事件
        /// </summary>
        /// <param name="sender">发送者</param>
        /// <param name="e">事件</param>
        private void pBoxClose_MouseLeave(object sender, EventArgs e)
        {
            this.pBoxClose.Image = Properties.Resources.close;
        }

        /// <summary>
        /// 窗体标题图片鼠标移动事件
        /// </summary>
        /// <param name="sender">发送者</param>
        /// <param name="e">事件</param>
        private void pBoxClose_MouseMove(object sender, MouseEventArgs e)
        {
            // Shows the hover image while the pointer is over the close button; MouseLeave puts
            // the normal image back.
            this.pBoxClose.Image = Properties.Resources.close1;
        }

        /// <summary>
        /// 窗体标题图片点击事件
        /// </summary>
        /// <param name="sender">发送者</param>
        /// <param name="e">事件</param>
        private void pBoxClose_Click(object sender, EventArgs e)
        {
            // Exit ends the application, not only this window.
            this.DialogResult = DialogResult.OK;
            Application.Exit();
        }
        #endregion

        #region 对象
        protected readonly FormShadowDecorator ShadowDecorator;
        public Point mPoint;
        private PictureBox pBoxLogo;
        private PictureBox pBoxStart;
        private PictureBox pBoxClose;
        private Label labTitle;
        private Label labStartSec;
        public Boolean hasNoClose = true;
        #endregion
        private void pBoxStart_Click(object sender, EventArgs e)
        {
            // Process.Start with a web address hands it to the system's default handler, normally
            // the browser; this window stays open.
            System.Diagnostics.Process.Start("http://helpsearch.example/Default.aspx");
        }
        /// <summary>
        /// 非按钮的点击时关闭窗体退出应用程序
        /// </summary>
        /// <param name="sender">发送者</param>
        /// <param name="e">任务</param>
        private void Setup4_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing this window also exits, so a failure window shown after a launch error ends
            // the run when dismissed.
            Application.Exit();
        }
        protected override void Dispose(bool disposing)
        {
            // components is never created in this form's InitializeComponent, so it stays null and
            // only the base disposal runs.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// This form has no timer; the constructor later moves the controls, so these locations are
        /// only initial values.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Setup4));
            this.pBoxLogo = new System.Windows.Forms.PictureBox();
            this.pBoxStart = new System.Windows.Forms.PictureBox();
            this.pBoxClose = new System.Windows.Forms.PictureBox();
            this.labTitle = new System.Windows.Forms.Label();
            this.labStartSec = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pBoxLogo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pBoxStart)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pBoxClose)).BeginInit();
            this.SuspendLayout();
            // 
            // pBoxLogo
            // 
            this.pBoxLogo.BackColor = System.Drawing.Color.Transparent;
            this.pBoxLogo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.pBoxLogo.Image = global::IxmeRix.Properties.Resources.s_fail;
            this.pBoxLogo.Location = new System.Drawing.Point(101, 72);
            this.pBoxLogo.Name = "pBoxLogo";
            this.pBoxLogo.Size = new System.Drawing.Size(64, 64);
            this.pBoxLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pBoxLogo.TabIndex = 14;
            this.pBoxLogo.TabStop = false;
            // 
            // pBoxStart
            // 
            this.pBoxStart.BackColor = System.Drawing.Color.Transparent;
            this.pBoxStart.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pBoxStart.Image = global::IxmeRix.Properties.Resources.s4_fail1;
            this.pBoxStart.Location = new System.Drawing.Point(92, 231);
            this.pBoxStart.Name = "pBoxStart";
            this.pBoxStart.Size = new System.Drawing.Size(117, 35);
            this.pBoxStart.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pBoxStart.TabIndex = 13;
            this.pBoxStart.TabStop = false;
            this.pBoxStart.Click += new System.EventHandler(this.pBoxStart_Click);
            // 
            // pBoxClose
            // 
            this.pBoxClose.BackColor = System.Drawing.Color.Transparent;
            this.pBoxClose.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pBoxClose.Image = global::IxmeRix.Properties.Resources.close;
            this.pBoxClose.Location = new System.Drawing.Point(288, 5);
            this.pBoxClose.Name = "pBoxClose";
            this.pBoxClose.Size = new System.Drawing.Size(24, 24);
            this.pBoxClose.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pBoxClose.TabIndex = 12;
            this.pBoxClose.TabStop = false;
            this.pBoxClose.Click += new System.EventHandler(this.pBoxClose_Click);
            this.pBoxClose.MouseLeave += new System.EventHandler(this.pBoxClose_MouseLeave);
            this.pBoxClose.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pBoxClose_MouseMove);
            // 
            // labTitle
            // 
            this.labTitle.AutoSize = true;
            this.labTitle.BackColor = System.Drawing.Color.Transparent;
            this.labTitle.Font = new System.Drawing.Font("微软雅黑", 9.2F, System.Drawing.FontStyle.Bold);
            this.labTitle.ForeColor = System.Drawing.Color.White;
            this.labTitle.Location = new System.Drawing.Point(12, 11);
            this.labTitle.Name = "labTitle";
            this.labTitle.Size = new System.Drawing.Size(154, 22);
            this.labTitle.TabIndex = 11;
            this.labTitle.Text = "商务通运行环境升级";
            // 
            // labStartSec
            // 
            this.labStartSec.AutoSize = true;
            this.labStartSec.BackColor = System.Drawing.Color.Transparent;
            this.labStartSec.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labStartSec.ForeColor = System.Drawing.Color.White;
            this.labStartSec.Location = new System.Drawing.Point(59, 149);
            this.labStartSec.Name = "labStartSec";
            this.labStartSec.Size = new System.Drawing.Size(232, 27);
            this.labStartSec.TabIndex = 15;
            this.labStartSec.Text = "安装成功，正在启动模块";
            // 
            // Setup4
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = global::IxmeRix.Properties.Resources.s1_bg;
            this.ClientSize = new System.Drawing.Size(350, 325);
            this.Controls.Add(this.labStartSec);
            this.Controls.Add(this.pBoxLogo);
            this.Controls.Add(this.pBoxStart);
            this.Controls.Add(this.pBoxClose);
            this.Controls.Add(this.labTitle);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "Setup4";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "商务通运行环境升级";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Setup4_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.pBoxLogo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pBoxStart)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pBoxClose)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
