/*
 * Runs a modal dialog that binds the stored admin mobile number by SMS verification code. Load
 * shows the number, creates a SettingsManage requester and subscribes to its asynchronous
 * callback. The send button starts a 60-second countdown on the one-second timer and sends
 * "sp_Phone_Exec". A zero "val" in the reply enables OK; otherwise the countdown is reset and a
 * localized error is shown. OK sends "sp_Phone_Bind" with the trimmed code, and on success the
 * reply's "str" becomes OAuthToken and the dialog closes with DialogResult.OK.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using LiveReception;
using System.Windows;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;

using System.Web.Services.Protocols;
using System.Linq;

namespace SolteTro.LR.Dialog
{
    /// <summary>
    /// 手机验证码绑定对话框
    /// </summary>
    public partial class WeChatSMSFrm : Form
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label labTitle;
        private System.Windows.Forms.Label labPhone;
        private System.Windows.Forms.TextBox txtPhone;
        private System.Windows.Forms.Button btnSecurity;
        private System.Windows.Forms.Label labCode;
        private System.Windows.Forms.TextBox txtCode;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Timer Tmr;
        private System.Windows.Forms.Label labPrompt;

        /// <summary>
        /// Created in the Load handler, so the button handlers rely on Load having run first.
        /// </summary>
        SettingsManage Req;

        /* 获取验证码时倒计时所用 */
        int LastTimes = 0;
        /// <summary>
        /// The font is set after InitializeComponent so it replaces the designer's font.
        /// </summary>
        public WeChatSMSFrm()
        {
            InitializeComponent();
            Req = null;
            LastTimes = 0;

            this.Font = UIManage.WindowsFont;
        }

        #region 窗体设计器生成的代码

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
            this.labTitle = new System.Windows.Forms.Label();
            this.labPhone = new System.Windows.Forms.Label();
            this.txtPhone = new System.Windows.Forms.TextBox();
            this.btnSecurity = new System.Windows.Forms.Button();
            this.labCode = new System.Windows.Forms.Label();
            this.txtCode = new System.Windows.Forms.TextBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.Tmr = new System.Windows.Forms.Timer(this.components);
            this.labPrompt = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // labTitle
            // 
            this.labTitle.AutoSize = true;
            this.labTitle.Location = new System.Drawing.Point(12, 16);
            this.labTitle.Name = "labTitle";
            this.labTitle.Size = new System.Drawing.Size(510, 30);
            this.labTitle.TabIndex = 0;
            this.labTitle.Text = "";
            // 
            // labPhone
            // 
            this.labPhone.AutoSize = true;
            this.labPhone.Location = new System.Drawing.Point(16, 71);
            this.labPhone.Name = "labPhone";
            this.labPhone.Size = new System.Drawing.Size(75, 15);
            this.labPhone.TabIndex = 1;
            this.labPhone.Text = "";
            // 
            // txtPhone
            // 
            this.txtPhone.Enabled = false;
            this.txtPhone.Location = new System.Drawing.Point(97, 67);
            this.txtPhone.Name = "txtPhone";
            this.txtPhone.Size = new System.Drawing.Size(174, 25);
            this.txtPhone.TabIndex = 3;
            // 
            // btnSecurity
            // 
            this.btnSecurity.Location = new System.Drawing.Point(278, 65);
            this.btnSecurity.Name = "btnSecurity";
            this.btnSecurity.Size = new System.Drawing.Size(120, 25);
            this.btnSecurity.TabIndex = 4;
            this.btnSecurity.Text = "";
            this.btnSecurity.UseVisualStyleBackColor = true;
            this.btnSecurity.Click += new System.EventHandler(this.btnSecurity_Click);
            // 
            // labCode
            // 
            this.labCode.AutoSize = true;
            this.labCode.Location = new System.Drawing.Point(30, 109);
            this.labCode.Name = "labCode";
            this.labCode.Size = new System.Drawing.Size(60, 15);
            this.labCode.TabIndex = 5;
            this.labCode.Text = "";
            // 
            // txtCode
            // 
            this.txtCode.Location = new System.Drawing.Point(97, 105);
            this.txtCode.MaxLength = 6;
            this.txtCode.Name = "txtCode";
            this.txtCode.Size = new System.Drawing.Size(174, 25);
            this.txtCode.TabIndex = 6;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(364, 180);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 25);
            this.btnOK.TabIndex = 7;
            this.btnOK.Text = "";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(451, 180);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 25);
            this.btnCancel.TabIndex = 8;
            this.btnCancel.Text = "";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // Tmr
            // 
            this.Tmr.Interval = 1000;
            this.Tmr.Tick += new System.EventHandler(this.Tmr_Tick);
            // 
            // labPrompt
            // 
            this.labPrompt.AutoSize = true;
            this.labPrompt.ForeColor = System.Drawing.Color.Red;
            this.labPrompt.Location = new System.Drawing.Point(278, 109);
            this.labPrompt.Name = "labPrompt";
            this.labPrompt.Size = new System.Drawing.Size(0, 15);
            this.labPrompt.TabIndex = 9;
            // 
            // frmWXSMS
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(544, 215);
            this.Controls.Add(this.labPrompt);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.txtCode);
            this.Controls.Add(this.labCode);
            this.Controls.Add(this.btnSecurity);
            this.Controls.Add(this.txtPhone);
            this.Controls.Add(this.labPhone);
            this.Controls.Add(this.labTitle);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmWXSMS";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "";
            this.Load += new System.EventHandler(this.frmWXSMS_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion


        #region 按钮触发

        /// <summary>
        /// 窗体加载
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void frmWXSMS_Load(object sender, EventArgs e)
        {
            // The designer hides the icon; it is turned on here once the form loads.
            this.ShowIcon = true;
            this.Icon = Properties.Resources.online;
            this.TopMost = true;

            // The text box is disabled and is display only: both requests send
            // PublicData.Instance.admin_mobile, not this text.
            this.txtPhone.Text = string.Format(Lang.Get("WXSMS_PhoneFormat"), PublicData.Instance.admin_mobile);
            this.btnSecurity.Text = Lang.Get("gw10586");

            Req = new SettingsManage();
            Req.AsynExecuteBack += new AsynExecuteBackHandler(Req_AsynExecuteBack);

            // OK stays disabled until a code request comes back with a zero result.
            this.btnOK.Enabled = false;
        }

        /// <summary>
        /// 发送验证码
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSecurity_Click(object sender, EventArgs e)
        {
            // Clicks are ignored while a countdown is still running, that is, while LastTimes is
            // above zero.
            if (!(LastTimes <= 0)) return;

            // For example, 60 here becomes 59 on the first tick, and the button shows the
            // remaining seconds until it reaches 0.
            LastTimes = 60;
            this.btnSecurity.Text = string.Format(Lang.Get("g010680{0}"), LastTimes);

            this.Tmr.Start();

            this.labPrompt.Text = string.Empty;
            this.labPrompt.Visible = false;
            // Disabling OK again keeps an earlier code from being submitted while a new send is
            // pending.
            this.btnOK.Enabled = false;

            // Arguments are mobile, SiteID and OName in that order; the reply arrives in
            // Req_AsynExecuteBack under the same transaction code.
            Req.AsynExecute("sp_Phone_Exec", new object[3] { PublicData.Instance.admin_mobile, SiteID, OName });
        }

        /// <summary>
        /// 绑定
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // A blank or whitespace-only code only moves focus back and sends nothing.
            if (string.IsNullOrEmpty(this.txtCode.Text.Trim()))
            {
                this.txtCode.Focus();
                return;
            }

            // OK is disabled while the bind is pending so it cannot be sent twice; a failed reply
            // enables it again.
            this.btnOK.Enabled = false;

            Req.AsynExecute("sp_Phone_Bind", new object[4] { PublicData.Instance.admin_mobile, this.txtCode.Text.Trim(), SiteID, OName });
        }

        /// <summary>
        /// Dispatches on txnCode and reads the integer "val" and the optional "str" message from
        /// the reply object.
        /// </summary>
        private void Req_AsynExecuteBack(string txnCode, object resMap, object resArray)
        {
            JObject jret = resMap as JObject;
            string msg = string.Empty;
            string prompt;
            int retVal = 0;

            if (string.Compare(txnCode, "sp_Phone_Exec") == 0)
            {
                // Zero means the code was sent; the countdown keeps running.
                retVal = CheckData.Check_Int(jret["val"]);

                if (retVal == 0)
                {
                    this.btnOK.Enabled = true;
                    return;
                }

                // Resetting the count lets the send button be clicked again at once, since the
                // timer is stopped below.
                LastTimes = 0;

                if (jret["str"] != null)
                    msg = jret["str"].ToString();

                // This generic prompt is kept unless msg matches one of the known codes below.
                prompt = string.Format(Lang.Get("gw00000007{0}{1}"), string.Concat(retVal, ":", msg));

                if (string.Compare("RebindCode", msg) == 0 || string.Compare("NoBind", msg) == 0)
                {
                    prompt = string.Format(Lang.Get("resetg3G88"), string.Concat(retVal, ":", msg));
                }
                else if (string.Compare("NotUser", msg) == 0)  //不是后台用户
                {
                    prompt = string.Format(Lang.Get("resetg3G90"), string.Concat(retVal, ":", msg));
                }
                else if (string.Compare("PhoneExists", msg) == 0) //手机号码已经存在
                {
                    prompt = string.Format(Lang.Get("resetg3G93"), string.Concat(retVal, ":", msg));
                }

                this.labPrompt.Text = prompt;
                this.labPrompt.Visible = true;
                this.btnSecurity.Text = Lang.Get("gw10586");
                this.Tmr.Stop();
            }
            else if (string.Compare(txnCode, "sp_Phone_Bind") == 0)
            {
                // Unlike the send reply, a failed bind leaves the countdown untouched.
                retVal = CheckData.Check_Int(jret["val"]);

                if (jret["str"] != null)
                    msg = jret["str"].ToString();

                //绑定验证成功
                if (retVal == 0)
                {
                    // On success the "str" field carries the token; setting DialogResult closes
                    // the modal dialog.
                    OAuthToken = msg;
                    NickName = "PublicMenu";
                    this.DialogResult = DialogResult.OK;
                    return;
                }

                this.btnOK.Enabled = true;

                // The generic bind-failure prompt is replaced when msg is a recognised code.
                prompt = string.Format(Lang.Get("resetg3G07"), string.Concat(retVal, ":", msg));

                if (string.Compare("PhoneExists", msg) == 0) //手机号码已经存在
                {
                    prompt = string.Format(Lang.Get("resetg3G096"), string.Concat(retVal, ":", msg));
                }
                else if (string.Compare("NotUser", msg) == 0 || string.Compare("NoBind", msg) == 0)
                {
                    prompt = string.Format(Lang.Get("resetg3G09"), string.Concat(retVal, ":", msg));
                }
                else if (string.Compare("RebindCode", msg) == 0)
                {
                    prompt = string.Format(Lang.Get("resetg3G88"), string.Concat(retVal, ":", msg));
                }

                this.labPrompt.Text = prompt;
                this.labPrompt.Visible = true;
            }
        }


        /// <summary>
        /// Each tick removes one second; at zero the timer stops and the button text returns to the
        /// send label.
        /// </summary>
        private void Tmr_Tick(object sender, EventArgs e)
        {
            LastTimes--;

            if (LastTimes > 0)
            {
                this.btnSecurity.Text = string.Format(Lang.Get("g010680{0}"), LastTimes);
            }
            else
            {
                this.Tmr.Stop();
                this.btnSecurity.Text = Lang.Get("gw10586");
            }
        }
        #endregion

        #region 种子属性

        /// <summary>
        /// Sent with both requests, so the caller sets SiteID and OName before showing the dialog.
        /// </summary>
        public string SiteID { get; set; }

        public string OName { get; set; }

        /// <summary>
        /// Filled only after a successful bind; NickName is then fixed to "PublicMenu".
        /// </summary>
        public string OAuthToken { get; set; }

        public string NickName { get; set; }
        #endregion

    }
}
