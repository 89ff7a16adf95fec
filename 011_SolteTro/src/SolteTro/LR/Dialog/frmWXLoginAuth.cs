/*
 * Shows a borderless 340x340 dialog that hosts a QR-code login control and reports the outcome
 * through DialogResult. On Load it lays the QR control, the close and minimize images and the
 * message label over the form's background image, hands the QR control this form, the message
 * label, the refresh link and the WebsiteId and LoginName values set beforehand, and then starts
 * it. GoToLogin stores a token and nickname and sets DialogResult to OK. The refresh link asks the
 * control for a new code, and the close and minimize images swap pictures on hover.
 */
using System;
using System.Windows.Forms;

namespace SolteTro.LR.Dialog
{
    public class frmWXLoginAuth : Form
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label lblLoginName;
        private System.Windows.Forms.LinkLabel LinklblRenovateQRCode;
        private System.Windows.Forms.PictureBox pbClose;
        private System.Windows.Forms.PictureBox pbMinimize;
        /// <summary>
        /// Most of the login work runs in this control, which gets its references and ids in the
        /// Load handler rather than from the designer, where they are null.
        /// </summary>
        private SolteTro.LR.UserControls.QRCodeToLogin qr;
        private System.Windows.Forms.Label lblTest;
        private string nickName;
        private string logintoken;
        /// <summary>
        /// WebsiteId and LoginName must be set before the form loads, because Load copies them into
        /// the QR control only once.
        /// </summary>
        private string websiteId;
        private string loginName;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            // Both constructors set components to null and InitializeComponent never assigns it,
            // so the null check keeps this call from failing.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改此方法的内容
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmWXLoginAuth));
            this.pbClose = new System.Windows.Forms.PictureBox();
            this.lblLoginName = new System.Windows.Forms.Label();
            this.LinklblRenovateQRCode = new System.Windows.Forms.LinkLabel();
            this.pbMinimize = new System.Windows.Forms.PictureBox();
            this.lblTest = new System.Windows.Forms.Label();
            this.qr = new SolteTro.LR.UserControls.QRCodeToLogin();
            ((System.ComponentModel.ISupportInitialize)(this.pbClose)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbMinimize)).BeginInit();
            this.SuspendLayout();
            // 
            // pbClose
            // 
            this.pbClose.BackgroundImage = SolteTro.LR.Properties.Resources.Close;
            this.pbClose.Location = new System.Drawing.Point(316, 12);
            this.pbClose.Name = "pbClose";
            this.pbClose.Size = new System.Drawing.Size(12, 12);
            this.pbClose.TabIndex = 3;
            this.pbClose.TabStop = false;
            this.pbClose.MouseLeave += new System.EventHandler(this.pbClose_MouseLeave);
            this.pbClose.Click += new System.EventHandler(this.pbClose_Click);
            this.pbClose.MouseHover += new System.EventHandler(this.pbClose_MouseHover);
            // 
            // lblLoginName
            // 
            this.lblLoginName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblLoginName.ForeColor = System.Drawing.Color.DarkGray;
            this.lblLoginName.Location = new System.Drawing.Point(51, 258);
            this.lblLoginName.Name = "lblLoginName";
            this.lblLoginName.Size = new System.Drawing.Size(237, 48);
            this.lblLoginName.TabIndex = 1;
            this.lblLoginName.Text = "读取并校验配置文件";
            this.lblLoginName.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // LinklblRenovateQRCode
            // 
            this.LinklblRenovateQRCode.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.LinklblRenovateQRCode.AutoSize = true;
            this.LinklblRenovateQRCode.Location = new System.Drawing.Point(80, 320);
            this.LinklblRenovateQRCode.Name = "LinklblRenovateQRCode";
            this.LinklblRenovateQRCode.Size = new System.Drawing.Size(173, 12);
            this.LinklblRenovateQRCode.TabIndex = 2;
            this.LinklblRenovateQRCode.TabStop = true;
            this.LinklblRenovateQRCode.Text = "轮新二维码";
            this.LinklblRenovateQRCode.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.LinklblRenovateQRCode_LinkClicked);
            this.LinklblRenovateQRCode.Click += new System.EventHandler(this.LinklblRenovateQRCode_Click);
            // 
            // pbMinimize
            // 
            this.pbMinimize.BackgroundImage = SolteTro.LR.Properties.Resources.MinimizeForm;
            this.pbMinimize.Location = new System.Drawing.Point(298, 12);
            this.pbMinimize.Name = "pbMinimize";
            this.pbMinimize.Size = new System.Drawing.Size(12, 12);
            this.pbMinimize.TabIndex = 4;
            this.pbMinimize.TabStop = false;
            this.pbMinimize.Visible = false;
            this.pbMinimize.MouseLeave += new System.EventHandler(this.pbMinimize_MouseLeave);
            this.pbMinimize.Click += new System.EventHandler(this.pbMinimize_Click);
            this.pbMinimize.MouseHover += new System.EventHandler(this.pbMinimize_MouseHover);
            // 
            // lblTest
            // 
            this.lblTest.AutoSize = true;
            this.lblTest.ForeColor = System.Drawing.Color.DarkGray;
            this.lblTest.Location = new System.Drawing.Point(73, 12);
            this.lblTest.Name = "lblTest";
            this.lblTest.Size = new System.Drawing.Size(197, 12);
            this.lblTest.TabIndex = 6;
            this.lblTest.Text = "轮新二维码";
            this.lblTest.Visible = false;
            // 
            // qr
            // 
            this.qr.CurrentSize = new System.Drawing.Size(241, 216);
            this.qr.Font = new System.Drawing.Font("宋体", 9F);
            this.qr.Location = new System.Drawing.Point(56, 52);
            this.qr.LoginName = null;
            this.qr.Logintoken = null;
            this.qr.MsgLabel = null;
            this.qr.Name = "qr";
            this.qr.NickName = null;
            this.qr.QRParentForm = null;
            this.qr.RenovateLinkLabel = null;
            this.qr.ScanQRType = "Logining";
            this.qr.ScanType = 1;
            this.qr.Size = new System.Drawing.Size(230, 185);
            this.qr.TabIndex = 5;
            this.qr.WebsiteId = null;
            // 
            // frmWXLoginAuth
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.BackgroundImage = (System.Drawing.Image)resources.GetObject("$this.BackgroundImage");
            this.ClientSize = new System.Drawing.Size(340, 340);
            this.Controls.Add(this.lblTest);
            this.Controls.Add(this.qr);
            this.Controls.Add(this.pbMinimize);
            this.Controls.Add(this.pbClose);
            this.Controls.Add(this.LinklblRenovateQRCode);
            this.Controls.Add(this.lblLoginName);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "frmWXLoginAuth";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "微信登录";
            this.Load += new System.EventHandler(this.frmWXLoginAuth_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pbClose)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbMinimize)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        public string NickName
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return nickName; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { nickName = value; }
        }

        public string Logintoken
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return logintoken; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { logintoken = value; }
        }

        public string WebsiteId
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return websiteId; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { websiteId = value; }
        }

        public string LoginName
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return loginName; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { loginName = value; }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public frmWXLoginAuth()
        {
            // The font from LiveConfig is applied after InitializeComponent so that it replaces
            // the designer's settings.
            components = null;
            InitializeComponent();
            this.Font = SolteTro.LR.LiveConfig.GetFont();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public frmWXLoginAuth(string type)
        {
            components = null;
            InitializeComponent();
            this.Font = SolteTro.LR.LiveConfig.GetFont();
            // A null or empty type falls back to "Logining", which is the same value the designer
            // assigns.
            if (string.IsNullOrEmpty(type))
            {
                type = "Logining";
            }
            this.qr.ScanQRType = type;
            // Only this constructor shows lblTest. The parameterless one leaves it hidden.
            this.lblTest.Visible = true;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void frmWXLoginAuth_Load(object sender, System.EventArgs e)
        {
            // Each InitControl call reparents one control onto the form with a transparent back
            // color, so the form's background image shows through it.
            this.Icon = SolteTro.LR.LiveConfig.online;
            InitControl(qr, this);
            InitControl(pbClose, this);
            InitControl(pbMinimize, this);
            InitControl(lblLoginName, this);
            // These references must be in place before QRCodeStart, because the control is given
            // the label and link it updates, plus the form it works with.
            this.qr.QRParentForm = this;
            this.qr.MsgLabel = this.lblLoginName;
            this.qr.RenovateLinkLabel = this.LinklblRenovateQRCode;
            this.qr.WebsiteId = this.WebsiteId;
            this.qr.LoginName = this.LoginName;
            // This runs on every Load, so the code starts only once the form is first shown.
            this.qr.QRCodeStart();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void GoToLogin(string logintoken, string nickName)
        {
            this.Logintoken = logintoken;
            this.NickName = nickName;
            // Setting DialogResult on a form shown with ShowDialog closes it, and the caller can
            // then read Logintoken and NickName.
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
        }

        #region  图像子控件 透明问题，直接前端显示解决

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void InitControl(System.Windows.Forms.Control child, System.Windows.Forms.Control parent)
        {
            // Sending the parent back and bringing the child forward keeps the child on top of the
            // z-order after its Parent changes.
            parent.SendToBack();
            child.BackColor = System.Drawing.Color.Transparent;
            child.Parent = parent;
            child.BringToFront();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void LinklblRenovateQRCode_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Both this Click handler and LinkClicked are attached to the link. This one hides
                // the link and shows the message in red.
                this.LinklblRenovateQRCode.Visible = false;
                this.lblLoginName.Text = "读取并校验配置文件";
                this.lblLoginName.ForeColor = System.Drawing.Color.Red;
            }
            catch (System.Threading.ThreadAbortException)
            {
            }
            catch (Exception ex)
            {
                // Other exceptions are only written to the debug log, so a failure here never
                // reaches the user.
                MyDeBug.debug("－－－－QrPanel－－－－:" + ex.ToString());
            }
        }
        #endregion

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void pbMinimize_Click(object sender, System.EventArgs e)
        {
            // pbMinimize starts hidden, so this handler runs only if other code makes it visible.
            this.WindowState = System.Windows.Forms.FormWindowState.Minimized;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void pbClose_Click(object sender, System.EventArgs e)
        {
            // Closing without GoToLogin leaves DialogResult at its default, so a ShowDialog caller
            // does not see OK.
            this.Close();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void pbClose_MouseHover(object sender, System.EventArgs e)
        {
            // Hover and leave switch the Image property, which is drawn over the unchanging
            // BackgroundImage.
            this.pbClose.Image = SolteTro.LR.Properties.Resources.Close_OnMouseHover;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void pbClose_MouseLeave(object sender, System.EventArgs e)
        {
            this.pbClose.Image = SolteTro.LR.Properties.Resources.Close;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void pbMinimize_MouseLeave(object sender, System.EventArgs e)
        {
            // This restores the normal minimize picture, undoing the hover image set below.
            this.pbMinimize.Image = SolteTro.LR.Properties.Resources.MinimizeForm;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void pbMinimize_MouseHover(object sender, System.EventArgs e)
        {
            this.pbMinimize.Image = SolteTro.LR.Properties.Resources.MinimizeFormMouseHover;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void LinklblRenovateQRCode_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            this.lblLoginName.ForeColor = System.Drawing.Color.DarkGray;
            this.lblLoginName.Text = "轮新二维码中,请稍等";
            // The label is reset to gray waiting text before the control is asked for a new code.
            this.qr.RenovateQRCode();
        }
    }
}
