/*
 * Shows a borderless 400x550 tip window with a background image at a given screen point, and hides
 * it on request, on mouse entry or on close. One shared instance is created on first access.
 * Closing is cancelled and turned into hiding, so that instance stays usable. A timer tick handler
 * steps opacity by 0.1 toward 1 or 0, depending on the act field.
 */
using System;
using System.Windows.Forms;
namespace LRSystemConfig
{
    public class WeChatVerifyTipFrm : Form
    {
        /// <summary>
        /// Holds the current fade step: "fadein", "fadeout" or empty. The tick handler changes
        /// opacity only for the first two.
        /// </summary>
        string act = string.Empty;
        private static WeChatVerifyTipFrm _instance;
        private System.ComponentModel.IContainer components = null;
        private Timer timer1;
        /// <summary>
        /// Creates the form on the first read and returns the same object on every later read.
        /// </summary>
        public static WeChatVerifyTipFrm Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new WeChatVerifyTipFrm();
                }
                return _instance;
            }
        }
        /// <summary>
        /// 淡进显示
        /// </summary>
        /// <param name="p">屏幕中显示的坐标</param>
        public void Fadein(System.Drawing.Point p)
        {
            // A disposed form cannot be shown again, so the call does nothing.
            if (this.IsDisposed)
            {
                return;
            }
            this.Show();
            this.Location = p;
            if (string.Compare(act, "fadein") != 0)
            {
                act = "fadein";
            }
        }
        /// <summary>
        /// 淡出关闭
        /// </summary>
        public void Fadeout()
        {
            if (!this.IsDisposed)
            {
                this.Hide();
            }
        }
        public WeChatVerifyTipFrm()
        {
            InitializeComponent();
            this.Hide();
        }
        private void frmWXVerifyTip_Load(object sender, EventArgs e)
        {
        }
        private void frmWXVerifyTip_FormClosing(object sender, FormClosingEventArgs e)
        {
            act = string.Empty;
            if (this.Visible)
            {
                this.Visible = false;
            }
            // Cancelling the close keeps a user close from disposing the shared instance; the form
            // is only hidden and act is cleared.
            e.Cancel = true;
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            if (string.Compare(act, "fadein") == 0)
            {
                // Each tick adds 0.1, so starting from 0.5 the form reaches full opacity after
                // about five ticks. The next tick then clamps it to 1, stops the timer and clears
                // act.
                if (this.Opacity < 1d)
                {
                    this.Opacity = this.Opacity + 0.1;
                }
                else
                {
                    this.Opacity = 1d;
                    timer1.Stop();
                    act = string.Empty;
                }
            }
            else if (string.Compare(act, "fadeout") == 0)
            {
                if (this.Opacity > 0d)
                {
                    this.Opacity = this.Opacity - 0.1;
                }
                else
                {
                    this.Opacity = 0d;
                    timer1.Stop();
                    act = string.Empty;
                }
            }
        }

        private void frmWXVerifyTip_MouseEnter(object sender, EventArgs e)
        {
            // Hovering over the tip hides it at once, without fading.
            this.Hide();
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WeChatVerifyTipFrm));
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackgroundImage = (System.Drawing.Image)resources.GetObject("$this.BackgroundImage");
            this.ClientSize = new System.Drawing.Size(400, 550);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "WeChatVerifyTipFrm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "frmWXVerifyTip";
            this.TransparencyKey = System.Drawing.Color.FromArgb(198, 198, 198);
            this.UseWaitCursor = true;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmWXVerifyTip_FormClosing);
            this.Load += new System.EventHandler(this.frmWXVerifyTip_Load);
            this.MouseEnter += new System.EventHandler(this.frmWXVerifyTip_MouseEnter);
            this.ResumeLayout(false);
        }
    }
}
