/*
 * Shows a borderless result window that launches the program named by App.StartProgramname,
 * passing the first two entries of App.StartParam. The launch happens two seconds after the form
 * starts or when the start image is clicked. The constructor puts the caller's message into the
 * label and recentres the controls from the form size. The window can be dragged in two ways:
 * WndProc turns a left press on the form into a caption press, and the mouse handlers move the
 * form using the offset that WindowMouseDown stores in mPoint. If the program file is missing or
 * fails to start, a Setup4 window shows the reason, and closing this form ends the application.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using IxmeRix.Utilitys.FormShadow;
using System.IO;
using System.Diagnostics;

namespace IxmeRix
{
    public class Setup3 : Form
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
            // A left press on the form's client area is rewritten into the non-client button-down
            // message with the HTCAPTION hit code, so the system runs its own caption drag for the
            // borderless window; presses on child controls go to those controls, not here.
            if (m.Msg == WM_LBUTTONDOWN)
            {
                //移动窗体
                m.Msg = 0x00A1;
                m.LParam = IntPtr.Zero;
                m.WParam = new IntPtr(HTCAPTION);
            }
            // Every message, rewritten or not, still goes to the base handler.
            base.WndProc(ref m);
        }
        public Setup3(string sMsg)
        {
            InitializeComponent();
            //窗体范围内都可拖动(最大化最小化关闭按钮除外)
            this.MouseMove += new MouseEventHandler(WindowMouseMove);
            // The form, logo and title share the same pair of handlers, so a drag can start on any
            // of them.
            this.MouseDown += new MouseEventHandler(WindowMouseDown);
            //说明:此时的PictureBox和Lable都应该绑定此Form的移动事件
            this.pBoxLogo.MouseMove += new MouseEventHandler(WindowMouseMove);
            this.pBoxLogo.MouseDown += new MouseEventHandler(WindowMouseDown);
            this.labTitle.MouseMove += new MouseEventHandler(WindowMouseMove);
            this.labTitle.MouseDown += new MouseEventHandler(WindowMouseDown);
            // Text is set before the positions below are computed so the auto-sized label is
            // centred on the width of the new message.
            this.labStartSec.Text = sMsg;
            // Each control is centred horizontally and placed at a fraction of the form height;
            // for example, with a form 350 wide and 325 high and a 64 pixel logo, x = (350 - 64) /
            // 2 = 143 and y = 325 * 0.24 = 78.
            this.pBoxLogo.Location = new Point((this.Width - this.pBoxLogo.Width) / 2, Convert.ToInt32(this.Height * 0.24));
            this.labStartSec.Location = new Point((this.Width - this.labStartSec.Width) / 2, Convert.ToInt32(this.Height * 0.52));
            // Convert.ToInt32 rounds halves to even, so 325 * 0.7 = 227.5 becomes 228.
            this.pBoxStart.Location = new Point((this.Width - this.pBoxStart.Width) / 2, Convert.ToInt32(this.Height * 0.7));
            // The close image sits 10 pixels in from the right and top edges.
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
            // Stores the press point relative to the control that raised the event;
            // WindowMouseMove subtracts it from the screen cursor position so that point stays
            // under the cursor while dragging.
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
            // Moves only while the left button is held; a move without a prior press uses whatever
            // offset mPoint last held, which is zero at start.
            if (e.Button == MouseButtons.Left)
            {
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
            // Restores the normal close image once the pointer leaves; MouseMove swaps in the
            // hover image.
            this.pBoxClose.Image = Properties.Resources.close;
        }

        /// <summary>
        /// 窗体标题图片鼠标移动事件
        /// </summary>
        /// <param name="sender">发送者</param>
        /// <param name="e">事件</param>
        private void pBoxClose_MouseMove(object sender, MouseEventArgs e)
        {
            this.pBoxClose.Image = Properties.Resources.close1;
        }

        /// <summary>
        /// 窗体标题图片点击事件
        /// </summary>
        /// <param name="sender">发送者</param>
        /// <param name="e">事件</param>
        private void pBoxClose_Click(object sender, EventArgs e)
        {
            // DialogResult OK closes the form when it is shown modally; Application.Exit then ends
            // the message loop for all forms.
            this.DialogResult = DialogResult.OK;
            Application.Exit();
        }

        /// <summary>
        /// 开始按钮点击事件
        /// </summary>
        /// <param name="sender">发送者</param>
        /// <param name="e">事件</param>
        private void pBoxStart_Click(object sender, EventArgs e)
        {
            try
            {
                // Requires App.StartParam to hold at least two entries; they are joined with one
                // space into a single argument string.
                if (!File.Exists(App.StartProgramname))
                {
                    // Replace strips every ".exe" from the name, so "tool.exe" yields "tool" in
                    // the message. The form is hidden, not closed, because closing runs
                    // Setup3_FormClosing, which would exit the application and take the new Setup4
                    // window with it.
                    new Setup4(App.StartProgramname.Replace(".exe", "") + " 模块不存在").Show();
                    this.Hide();
                }
                else
                {
                    Process.Start(App.StartProgramname, App.StartParam[0] + " " + App.StartParam[1]);
                    // Exits once the process has been started; the launched program keeps running
                    // on its own.
                    Application.Exit(); 
                }
            }
            catch (Exception exp)
            {
                // Any failure, including errors from Process.Start, is logged with the path and
                // both parameters, and the user sees the failure window while this form stays
                // open.
                App.Logers("启动模块", "path:" + App.StartProgramname + ";param:[" + App.StartParam[0] + "," + App.StartParam[1] + "]", exp);
                new Setup4(App.StartProgramname.Replace(".exe", "") + " 模块启动失败！").Show();
            }
        }

        /// <summary>
        /// 2秒时间后启动app
        /// </summary>
        /// <param name="sender">发送者</param>
        /// <param name="e">任务</param>
        private void timer1_Tick(object sender, EventArgs e)
        {
            // Disabled first so the tick runs only once, about 2000 ms after the timer starts; the
            // rest repeats the start button's logic.
            timer1.Enabled = false;
            try
            {
                if (!File.Exists(App.StartProgramname))
                {
                    new Setup4(App.StartProgramname.Replace(".exe", "") + " 模块不存在").Show();
                    this.Hide();
                }
                else
                {
                    Process.Start(App.StartProgramname, App.StartParam[0] + " " + App.StartParam[1]);
                    Application.Exit(); 
                }
            }
            catch (Exception exp)
            {
                App.Logers("启动模块", "path:" + App.StartProgramname + ";param:[" + App.StartParam[0] + "," + App.StartParam[1] + "]", exp);
                new Setup4(App.StartProgramname.Replace(".exe", "") + " 模块启动失败！").Show();
            }
        }
        /// <summary>
        /// 非按钮的点击时关闭窗体退出应用程序
        /// </summary>
        /// <param name="sender">发送者</param>
        /// <param name="e">任务</param>
        private void Setup3_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing this form by any means ends the whole application.
            Application.Exit();
        }
        #endregion

        #region 对象
        protected readonly FormShadowDecorator ShadowDecorator;
        public Point mPoint;
        private Label labTitle;
        private PictureBox pBoxClose;
        private Label labStartSec;
        private PictureBox pBoxLogo;
        private PictureBox pBoxStart;
        private Timer timer1;
        public Boolean hasNoClose = true;
        #endregion
        /// <summary>
        /// timer1 was created inside components, so disposing here also disposes the timer.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Builds the controls, wires their events and starts timer1 with a 2000 ms interval; the
        /// constructor repositions the controls after this runs, so the coordinates set here are
        /// overridden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Setup3));
            this.labTitle = new System.Windows.Forms.Label();
            this.pBoxClose = new System.Windows.Forms.PictureBox();
            this.labStartSec = new System.Windows.Forms.Label();
            this.pBoxLogo = new System.Windows.Forms.PictureBox();
            this.pBoxStart = new System.Windows.Forms.PictureBox();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.pBoxClose)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pBoxLogo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pBoxStart)).BeginInit();
            this.SuspendLayout();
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
            this.labTitle.TabIndex = 6;
            this.labTitle.Text = "商务通运行环境升级";
            // 
            // pBoxClose
            // 
            this.pBoxClose.BackColor = System.Drawing.Color.Transparent;
            this.pBoxClose.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pBoxClose.Image = global::IxmeRix.Properties.Resources.close;
            this.pBoxClose.Location = new System.Drawing.Point(293, -2);
            this.pBoxClose.Name = "pBoxClose";
            this.pBoxClose.Size = new System.Drawing.Size(24, 24);
            this.pBoxClose.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pBoxClose.TabIndex = 7;
            this.pBoxClose.TabStop = false;
            this.pBoxClose.Click += new System.EventHandler(this.pBoxClose_Click);
            this.pBoxClose.MouseLeave += new System.EventHandler(this.pBoxClose_MouseLeave);
            this.pBoxClose.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pBoxClose_MouseMove);
            // 
            // labStartSec
            // 
            this.labStartSec.AutoSize = true;
            this.labStartSec.BackColor = System.Drawing.Color.Transparent;
            this.labStartSec.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labStartSec.ForeColor = System.Drawing.Color.White;
            this.labStartSec.Location = new System.Drawing.Point(82, 155);
            this.labStartSec.Name = "labStartSec";
            this.labStartSec.Size = new System.Drawing.Size(232, 27);
            this.labStartSec.TabIndex = 10;
            this.labStartSec.Text = "安装成功，正在启动模块";
            // 
            // pBoxLogo
            // 
            this.pBoxLogo.BackColor = System.Drawing.Color.Transparent;
            this.pBoxLogo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.pBoxLogo.Image = global::IxmeRix.Properties.Resources.s_ok;
            this.pBoxLogo.Location = new System.Drawing.Point(108, 69);
            this.pBoxLogo.Name = "pBoxLogo";
            this.pBoxLogo.Size = new System.Drawing.Size(64, 64);
            this.pBoxLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pBoxLogo.TabIndex = 9;
            this.pBoxLogo.TabStop = false;
            // 
            // pBoxStart
            // 
            this.pBoxStart.BackColor = System.Drawing.Color.Transparent;
            this.pBoxStart.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pBoxStart.Image = global::IxmeRix.Properties.Resources.s3_ok;
            this.pBoxStart.Location = new System.Drawing.Point(97, 224);
            this.pBoxStart.Name = "pBoxStart";
            this.pBoxStart.Size = new System.Drawing.Size(117, 35);
            this.pBoxStart.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pBoxStart.TabIndex = 8;
            this.pBoxStart.TabStop = false;
            this.pBoxStart.Click += new System.EventHandler(this.pBoxStart_Click);
            this.pBoxStart.MouseLeave += new System.EventHandler(this.pBoxClose_MouseLeave);
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Interval = 2000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // Setup3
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
            this.Name = "Setup3";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "商务通运行环境升级";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Setup3_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.pBoxClose)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pBoxLogo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pBoxStart)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
