/*
 * Runs a WeChat confirmation dialog. On load, two embedded browsers show a verification page and a
 * QR code page built from SiteID and OName, and script in those pages can call the public JS*
 * methods through ObjectForScripting. If a page loads empty or throws, or the admin link is
 * clicked, the form closes with OK and TrySms set instead of a token. The status-bar link switches
 * to a fallback panel: it opens an external QR URL tagged with a fresh random GUID, starts a
 * 120-second countdown, and starts pdfThread, which polls the server and is restarted from its
 * completion handler while the poll has no outcome yet. A confirmed scan stores OAuthToken and
 * NickName and closes with OK, and an expired countdown closes with Cancel.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Zoos_Http;
using Newtonsoft.Json.Linq;

namespace SolteTro.LR.Dialog
{
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Security.Permissions.PermissionSet(System.Security.Permissions.SecurityAction.Demand, Name = "FullTrust")]
    public partial class WeChatVerifyFrm : Form
    {
        /// <summary>
        /// Owns Verify_Timer, which is created with this container, so Dispose releases the timer
        /// through it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.WebBrowser webBrowser;
        private System.Windows.Forms.WebBrowser topBrowser;
        private System.ComponentModel.BackgroundWorker pdfThread;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripSplitButton1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.PictureBox PIC;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label poweredBylbl;
        private System.Windows.Forms.Timer Verify_Timer;
        private System.Windows.Forms.LinkLabel langlbl;
        private System.Windows.Forms.LinkLabel setadmin;

        /// <summary>
        /// Verify_Timer ticks every 1000 ms, so this value is also the number of ticks before the
        /// dialog gives up.
        /// </summary>
        private const int QR_CODE_OVERTIME = 120;//秒
        /// <summary>
        /// Once set to true by JSAdminVerifry, this stays true, so every later FillCode call also
        /// appends admin=1.
        /// </summary>
        private bool adminMode = false;
        /// <summary>
        /// Counts down once per timer tick, from QR_CODE_OVERTIME to zero.
        /// </summary>
        private int iCountDown = 0;
        private string qrcode_mode = string.Empty;
        /// <summary>
        /// A new GUID is made for each ShowQrcode call and is sent both in the QR URL and in every
        /// poll, so a confirmation whose echoed random differs is not treated as success.
        /// </summary>
        private string qrcode_random = string.Empty;
        /// <summary>
        /// Created lazily on the worker thread by the first poll and then reused with KeepAlive for
        /// every later poll.
        /// </summary>
        wwHttp myhttp = null;
        public string SiteID { get; set; }
        public string OName { get; set; }
        public string OAuthToken { get; set; }
        public string NickName { get; set; }

        /// <summary>
        /// Tells the two OK outcomes apart: the SMS fallback sets this, while a success sets
        /// OAuthToken and NickName instead.
        /// </summary>
        public bool TrySms = false;

        public WeChatVerifyFrm()
        {
            this.InitializeComponent();
            // Replaces the designer font after InitializeComponent has built the controls.
            this.Font = CommonHelper.DefaultFont();
        }

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Stacks topBrowser at the top, webBrowser filling the rest, and panel1 for the fallback
        /// view, with a status strip below; panel1 only covers the browsers once ShowQrcode docks
        /// it and brings it to the front.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.webBrowser = new System.Windows.Forms.WebBrowser();
            this.topBrowser = new System.Windows.Forms.WebBrowser();
            this.pdfThread = new System.ComponentModel.BackgroundWorker();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripSplitButton1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.setadmin = new System.Windows.Forms.LinkLabel();
            this.langlbl = new System.Windows.Forms.LinkLabel();
            this.poweredBylbl = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.PIC = new System.Windows.Forms.PictureBox();
            this.Verify_Timer = new System.Windows.Forms.Timer(this.components);
            this.statusStrip1.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PIC)).BeginInit();
            this.SuspendLayout();
            // 
            // webBrowser
            // 
            this.webBrowser.Dock = System.Windows.Forms.DockStyle.Fill;
            this.webBrowser.IsWebBrowserContextMenuEnabled = false;
            this.webBrowser.Location = new System.Drawing.Point(0, 100);
            this.webBrowser.MinimumSize = new System.Drawing.Size(20, 20);
            this.webBrowser.Name = "webBrowser";
            this.webBrowser.ScriptErrorsSuppressed = true;
            this.webBrowser.ScrollBarsEnabled = false;
            this.webBrowser.Size = new System.Drawing.Size(394, 505);
            this.webBrowser.TabIndex = 1;
            this.webBrowser.WebBrowserShortcutsEnabled = false;
            // 
            // topBrowser
            // 
            this.topBrowser.Dock = System.Windows.Forms.DockStyle.Top;
            this.topBrowser.Location = new System.Drawing.Point(0, 0);
            this.topBrowser.MinimumSize = new System.Drawing.Size(20, 20);
            this.topBrowser.Name = "topBrowser";
            this.topBrowser.ScriptErrorsSuppressed = true;
            this.topBrowser.ScrollBarsEnabled = false;
            this.topBrowser.Size = new System.Drawing.Size(394, 100);
            this.topBrowser.TabIndex = 2;
            // 
            // pdfThread
            // 
            this.pdfThread.WorkerReportsProgress = true;
            this.pdfThread.WorkerSupportsCancellation = true;
            this.pdfThread.DoWork += new System.ComponentModel.DoWorkEventHandler(this.pdfThread_DoWork);
            this.pdfThread.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.pdfThread_RunWorkerCompleted);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripSplitButton1});
            this.statusStrip1.Location = new System.Drawing.Point(0, 580);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(394, 25);
            this.statusStrip1.TabIndex = 3;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // toolStripSplitButton1
            // 
            this.toolStripSplitButton1.IsLink = true;
            this.toolStripSplitButton1.Name = "toolStripSplitButton1";
            this.toolStripSplitButton1.Size = new System.Drawing.Size(249, 20);
            this.toolStripSplitButton1.Text = "如扫码异常，请点击重新扫码";
            this.toolStripSplitButton1.Click += new System.EventHandler(this.toolStripSplitButton1_Click);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.FromArgb(74, 74, 74);
            this.panel1.Controls.Add(this.setadmin);
            this.panel1.Controls.Add(this.langlbl);
            this.panel1.Controls.Add(this.poweredBylbl);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.PIC);
            this.panel1.Location = new System.Drawing.Point(0, 106);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(394, 471);
            this.panel1.TabIndex = 4;
            // 
            // setadmin
            // 
            this.setadmin.BackColor = System.Drawing.Color.Transparent;
            this.setadmin.DisabledLinkColor = System.Drawing.SystemColors.ControlLight;
            this.setadmin.Font = new System.Drawing.Font("Microsoft YaHei", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.setadmin.ForeColor = System.Drawing.SystemColors.ControlLight;
            this.setadmin.LinkColor = System.Drawing.SystemColors.ControlLight;
            this.setadmin.Location = new System.Drawing.Point(0, 441);
            this.setadmin.Name = "setadmin";
            this.setadmin.Size = new System.Drawing.Size(394, 23);
            this.setadmin.TabIndex = 4;
            this.setadmin.TabStop = true;
            this.setadmin.Text = "设置管理员微信";
            this.setadmin.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.setadmin.VisitedLinkColor = System.Drawing.SystemColors.ControlLight;
            this.setadmin.Click += new System.EventHandler(this.setadmin_Click);
            // 
            // langlbl
            // 
            this.langlbl.BackColor = System.Drawing.Color.Transparent;
            this.langlbl.DisabledLinkColor = System.Drawing.SystemColors.ControlLight;
            this.langlbl.Font = new System.Drawing.Font("Microsoft YaHei", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.langlbl.ForeColor = System.Drawing.SystemColors.ControlLight;
            this.langlbl.LinkColor = System.Drawing.SystemColors.ControlLight;
            this.langlbl.Location = new System.Drawing.Point(0, 392);
            this.langlbl.Name = "langlbl";
            this.langlbl.Size = new System.Drawing.Size(394, 23);
            this.langlbl.TabIndex = 3;
            this.langlbl.TabStop = true;
            this.langlbl.Text = "";
            this.langlbl.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.langlbl.VisitedLinkColor = System.Drawing.SystemColors.ControlLight;
            this.langlbl.Click += new System.EventHandler(this.langlbl_Click);
            // 
            // poweredBylbl
            // 
            this.poweredBylbl.Font = new System.Drawing.Font("Microsoft YaHei", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.poweredBylbl.ForeColor = System.Drawing.SystemColors.ControlLight;
            this.poweredBylbl.Location = new System.Drawing.Point(3, 345);
            this.poweredBylbl.Name = "poweredBylbl";
            this.poweredBylbl.Size = new System.Drawing.Size(391, 15);
            this.poweredBylbl.TabIndex = 2;
            this.poweredBylbl.Text = "二维码有效期：120秒";
            this.poweredBylbl.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // label1
            // 
            this.label1.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.label1.Font = new System.Drawing.Font("Microsoft YaHei", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.ForeColor = System.Drawing.SystemColors.ControlLight;
            this.label1.Location = new System.Drawing.Point(3, 238);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(388, 91);
            this.label1.TabIndex = 1;
            this.label1.Text = "请使用手机微信扫一扫，扫描二维码确认此次登录请求；\r\n如果扫码失败或二维码过期失效，请点击页面右下方的“Open in Browser”按钮，使用浏览器的扫描功能";
            this.label1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // PIC
            // 
            this.PIC.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.PIC.Image = global::SolteTro.LR.Properties.Resources.VerifyImage();
            this.PIC.Location = new System.Drawing.Point(142, 76);
            this.PIC.Name = "PIC";
            this.PIC.Size = new System.Drawing.Size(110, 90);
            this.PIC.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.PIC.TabIndex = 0;
            this.PIC.TabStop = false;
            // 
            // Verify_Timer
            // 
            this.Verify_Timer.Interval = 1000;
            this.Verify_Timer.Tick += new System.EventHandler(this.Verify_Timer_Tick);
            // 
            // frmWeChatLogin
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(394, 605);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.webBrowser);
            this.Controls.Add(this.topBrowser);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmWeChatLogin";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "";
            this.Load += new System.EventHandler(this.form_load);
            this.MouseEnter += new System.EventHandler(this.form_mouseenter);
            this.MouseLeave += new System.EventHandler(this.form_mouseleave);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.form_closing);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PIC)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private void form_load(object sender, System.EventArgs e)
        {
            this.toolStripSplitButton1.Text = LangResource.RescanTipText();
            this.ShowIcon = true;
            this.Icon = IconResources.online;
            this.TopMost = true;
            // Lets script in the page call this form's public methods as window.external; the
            // class's ComVisible attribute is required for this assignment.
            this.webBrowser.ObjectForScripting = this;
            // Both browsers share one handler, and the handler tells them apart by the sender's
            // Name.
            this.webBrowser.DocumentCompleted += new WebBrowserDocumentCompletedEventHandler(webBrowser_DocumentCompleted);
            this.topBrowser.ObjectForScripting = this;
            this.topBrowser.DocumentCompleted += new WebBrowserDocumentCompletedEventHandler(webBrowser_DocumentCompleted);
            // Navigation starts only after the handlers are attached, so the first
            // DocumentCompleted is not missed.
            FillCode();
        }

        void FillCode()
        {
            string url;
            string page;
            string[] list;

            // Hides the fallback panel and restores the top bar, so a retry from script also
            // returns to the browser view.
            panel1.Visible = false;
            topBrowser.Visible = true;
            topBrowser.Height = 96;

            url = PublicData.Instance.oauth_url + "QrcodePage.aspx";
            page = url;
            list = new string[6];
            list[0] = page;
            list[1] = "?siteid=";
            list[2] = this.SiteID;
            list[3] = "&lguid=";
            // The site name is encoded with CheckData.Base64Encode here, while JSAdminVerifry
            // encodes it with UrlEncode instead.
            list[4] = CheckData.Base64Encode(this.OName);
            list[5] = "&lguid=";
            url = string.Concat(list);
            if (this.adminMode) url = url + "&admin=1";
            url = url + "&ologintype=wx";
            // The tick stamp makes every URL unique, which keeps the browser from reusing a cached
            // copy of the page.
            url = url + "&t=" + DateTime.Now.Ticks.ToString();
            webBrowser.Navigate(url);

            url = PublicData.Instance.oauth_url + "VerifyPage.aspx";
            page = url;
            list = new string[6];
            list[0] = page;
            list[1] = "?siteid=";
            list[2] = this.SiteID;
            list[3] = "&lguid=";
            list[4] = CheckData.Base64Encode(this.OName);
            list[5] = "&lguid=";
            url = string.Concat(list);
            if (this.adminMode) url = url + "&admin=1";
            url = url + "&ologintype=wx";
            url = url + "&t=" + DateTime.Now.Ticks.ToString();
            // Both navigations are started without waiting, so the two pages load in parallel and
            // each fires its own DocumentCompleted.
            topBrowser.Navigate(url);
        }

        private void webBrowser_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            try
            {
                WebBrowser wb = sender as WebBrowser;
                // A missing document or an empty body counts as a failed page load and sends the
                // user to SMS verification, which closes the dialog.
                if (wb == null || wb.Document == null || wb.Document.Body == null || string.IsNullOrEmpty(wb.Document.Body.InnerHtml))
                {
                    UseSmsVerify();
                    return;
                }

                // Hover handlers are attached only when the main browser's host contains "file";
                // the top bar never gets them.
                if (string.Compare(wb.Name, "webBrowser") == 0 && wb.Url.Host.IndexOf("file") > -1)
                {
                    webBrowser.Document.Body.MouseEnter += new HtmlElementEventHandler(Body_MouseEnter);
                    webBrowser.Document.Body.MouseLeave += new HtmlElementEventHandler(Body_MouseLeave);
                    webBrowser.Document.Body.MouseOver += new HtmlElementEventHandler(Body_MouseOver);
                }
            }
            catch (Exception ex)
            {
                UseSmsVerify();
                MyDeBug.debug("" + ex.ToString());
            }
        }

        private void Body_MouseOver(object sender, System.Windows.Forms.HtmlElementEventArgs e)
        {
            // Places the tip 10 pixels to the right of the form's right edge, aligned with its
            // top; for example, a form at X=100 with Width=410 puts the tip at X=520.
            frmWXVerifyTip.Instance.Fadein(new Point(this.Location.X + this.Width + 10, this.Location.Y));
        }
        private void Body_MouseLeave(object sender, System.Windows.Forms.HtmlElementEventArgs e)
        {
            frmWXVerifyTip.Instance.Fadeout();
        }
        private void Body_MouseEnter(object sender, System.Windows.Forms.HtmlElementEventArgs e)
        {
        }

        //关闭窗体
        private void form_closing(object sender, FormClosingEventArgs e)
        {
            // The tip is a shared instance rather than a child of this form, so it is hidden
            // explicitly or it would stay on screen.
            frmWXVerifyTip.Instance.Hide();
            if (pdfThread.IsBusy)
            {
                // CancelAsync only raises CancellationPending; DoWork checks it at its start, so a
                // poll already in progress still finishes.
                pdfThread.CancelAsync();
            }
        }

        private void UseSmsVerify()
        {
            TrySms = true;
            // Setting DialogResult closes a form shown modally, so the caller receives OK with
            // TrySms true and no token.
            DialogResult = DialogResult.OK;
        }

        //扫描成功
        public void JSVerifySuccess(string status, string logintoken, string nickname)
        {
            // The status text is parsed with CheckData.Check_Int, and any value other than 1000 is
            // ignored, so the dialog stays open.
            int errorid = CheckData.Check_Int(status);

            if (errorid != 1000) return;

            OAuthToken = logintoken;
            NickName = nickname;
            this.DialogResult = DialogResult.OK;
        }

        public void JSVerifyRetry()
        {
            this.FillCode();
        }

        public void JSVerifry(string kind)
        {
            // One value of kind switches to SMS verification; any other value reloads both pages
            // through FillCode.
            if (string.Compare(kind, "") == 0)
            {
                UseSmsVerify();
                return;
            }

            this.adminMode = string.Compare(kind, "") == 0;
            FillCode();
        }

        public void JSAdminVerifry()
        {
            string url;
            string page;
            string[] list;

            // Only the QR page is reloaded here; topBrowser keeps its current page, and no
            // ologintype parameter is appended.
            this.adminMode = true;
            url = PublicData.Instance.oauth_url + "QrcodePage.aspx";
            page = url;
            list = new string[6];
            list[0] = page;
            list[1] = "?siteid=";
            list[2] = this.SiteID;
            list[3] = "&lguid=";
            list[4] = System.Web.HttpUtility.UrlEncode(this.OName);
            list[5] = "&lguid=";
            url = string.Concat(list);
            if (this.adminMode) url = url + "&admin=1";
            url = url + "&t=" + DateTime.Now.Ticks.ToString();
            webBrowser.Navigate(url);
        }

        public void JSVerifryError(string status)
        {
            // The error page is shown in webBrowser alone, with the status passed through
            // unencoded.
            topBrowser.Visible = false;

            string url = PublicData.Instance.oauth_url + "QrcodeError.aspx?";
            url = url + "&status=" + status;
            url = url + "&t=" + DateTime.Now.Ticks.ToString();

            webBrowser.Navigate(url);
        }

        public void JSHideTopBar()
        {
            topBrowser.Visible = false;
        }

        private void form_mouseenter(object sender, EventArgs e)
        {
        }

        private void form_mouseleave(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Switches from the embedded pages to the fallback QR flow; exceptions are only logged, so
        /// the dialog stays open.
        /// </summary>
        private void toolStripSplitButton1_Click(object sender, EventArgs e)
        {
            try
            {
                this.statusStrip1.Visible = false;
                this.webBrowser.Visible = false;
                this.topBrowser.Visible = false;
                frmWXVerifyTip.Instance.Hide();
                ShowQrcode();
            }
            catch (System.Exception ex)
            {
                MyDeBug.debug("" + ex.ToString());
            }
        }

        private void ShowQrcode()
        {
            string url;
            string page;
            string[] list;
            try
            {
                // Reset to the scan instructions because an earlier failed poll may have replaced
                // this text.
                this.label1.Text = LangResource.ScanQrcodeText();
                iCountDown = QR_CODE_OVERTIME;
                this.poweredBylbl.Text = string.Format(LangResource.QrcodeValidTimeFormat(), iCountDown);
                // Docking the panel to fill the form and bringing it to the front covers the
                // hidden browsers.
                this.panel1.Dock = DockStyle.Fill;
                this.panel1.Visible = true;
                this.poweredBylbl.Visible = true;
                this.panel1.BringToFront();
                this.Verify_Timer.Start();
                // The retry and admin links stay hidden until the poll ends with a non-success
                // outcome.
                this.setadmin.Visible = false;
                this.langlbl.Visible = false;

                qrcode_mode = "";
                qrcode_random = System.Guid.NewGuid().ToString("D");
                // The worker starts before the URL is opened; it posts qrcode_random, which has
                // just been set above.
                pdfThread.RunWorkerAsync();

                url = PublicData.Instance.oauth_url + "QrcodePage.aspx";
                page = url;
                list = new string[7];
                list[0] = page;
                list[1] = "?siteid=";
                list[2] = this.SiteID;
                list[3] = "&lguid=";
                list[4] = CheckData.Base64Encode(this.OName);
                list[5] = "&lguid=";
                // The random is appended right after the second lguid key, so the external page
                // and the poll both carry the same value.
                list[6] = qrcode_random;
                url = string.Concat(list);
                url = url + "&t=" + DateTime.Now.Ticks.ToString();
                CommonHelper.OpenQrcodeUrl(url);
            }
            catch (System.Exception ex)
            {
                MyDeBug.debug("frmWeChatLogin.QrcodeTask " + ex.ToString());
            }
        }

        private void pdfThread_DoWork(object sender, DoWorkEventArgs e)
        {
            string response;
            JObject result;
            int status;
            string token;
            string random;
            string nickname;
            string message;
            try
            {
                BackgroundWorker bw = sender as BackgroundWorker;
                // Cancellation is honoured only here, before any request is sent; this is the only
                // path that makes e.Cancelled true in the completion handler.
                if (bw.CancellationPending)
                {
                    e.Cancel = true;
                    return;
                }

                if (myhttp == null)
                {
                    myhttp = new wwHttp();
                    myhttp.PostMode = 2;
                    myhttp.KeepAlive = true;
                }
                else
                {
                    // The first poll runs at once; every later poll waits 2 seconds first, which
                    // paces the loop driven by the completion handler.
                    System.Threading.Thread.Sleep(2000);
                }

                myhttp.AddPostKey("", "");
                if (string.Compare(qrcode_mode, "") != 0)
                {
                    e.Result = new string[] { "0" };
                    return;
                }

                myhttp.AddPostKey("", "");
                myhttp.AddPostKey("", Properties.Settings.Default.websiteid);
                myhttp.AddPostKey("sitename", OName);
                myhttp.AddPostKey("random", qrcode_random);
                response = myhttp.GetUrl(PublicData.Instance.oauth_url + "" + DateTime.Now.Ticks.ToString());

                // Result codes are string arrays: -1 means the request failed, -2 means the reply
                // was not a JSON object, 2 carries a message, 1 carries the token, nickname and
                // message, 3 means a token arrived without a matching random, and 0 means no
                // outcome.
                if (myhttp.Error)
                {
                    MyDeBug.debug("pdfRecord " + myhttp.ErrorMsg);
                    e.Result = new string[] { "-1" };
                    return;
                }

                result = Newtonsoft.Json.JsonConvert.DeserializeObject(response) as JObject;
                if (result == null)
                {
                    e.Result = new string[] { "-2" };
                    return;
                }

                if (CheckData.Check_Bool(result[""]))
                {
                    e.Result = new string[] { "2", result[""].ToString() };
                    return;
                }

                status = CheckData.Check_Int(result[""][""]);
                token = result[""][""].ToString();
                random = result[""]["random"].ToString();
                nickname = result[""][""].ToString();
                message = result[""][""].ToString();

                if (status == 0)
                {
                    e.Result = new string[] { "" };
                }
                else if (status == 1)
                {
                    // Success needs both a non-empty token and an echoed random equal to the
                    // current qrcode_random; anything else falls to code 3.
                    if (!string.IsNullOrEmpty(token) && string.Compare(qrcode_random, random) == 0)
                    {
                        e.Result = new string[] { "1", token, nickname, message };
                    }
                    else
                    {
                        e.Result = new string[] { "3", token, nickname, message };
                    }
                }
                else if (status == 2)
                {
                    e.Result = new string[] { "2", message };
                }
                else
                {
                    e.Result = new string[] { "0" };
                }
            }
            catch (System.Exception ex)
            {
                // Any exception, including a missing JSON field, becomes code 0 and is logged.
                e.Result = new string[] { "0" };
                MyDeBug.debug("frmWXVerify.pdfRecord " + ex.ToString());
            }
        }

        private void pdfThread_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            string detail;
            string tip;
            if (e.Cancelled)
            {
                return;
            }
            try
            {
                string[] entry = (string[])e.Result;
                // Result is read before Error is checked; if DoWork had thrown, that read raises
                // an exception, which the catch below logs.
                if (e.Error != null)
                {
                    MyDeBug.debug(e.Error.ToString());
                    return;
                }

                if (string.Compare(entry[0], "") == 0)
                {
                    // Restarting the worker from its own completion is what keeps polling going;
                    // it runs on the UI thread after IsBusy has cleared.
                    pdfThread.RunWorkerAsync();
                    return;
                }

                if (string.Compare(entry[0], "1") == 0)
                {
                    // Holds the token and nickname from the poll result; setting DialogResult then
                    // closes the dialog.
                    this.OAuthToken = entry[1];
                    this.NickName = entry[2];
                    this.DialogResult = DialogResult.OK;
                    return;
                }

                // Every remaining code ends polling: the countdown stops and the retry link
                // appears, along with the admin link if an admin mobile is known.
                this.Verify_Timer.Stop();
                this.poweredBylbl.Visible = false;
                this.setadmin.Visible = !string.IsNullOrEmpty(PublicData.Instance.admin_mobile);
                this.langlbl.Visible = true;

                if (string.Compare(entry[0], "2") != 0)
                {
                    this.label1.Text = "";
                    return;
                }

                detail = entry[1];
                tip = "";
                if (detail == "-2")
                {
                    detail = "";
                }
                else if (detail == "" || detail == "3")
                {
                    tip = "";
                }
                else if (detail == "1")
                {
                    tip = "";
                }
                // Builds the failure message shown for code 2 from the tip and the server detail;
                // the -2, 3 and 1 detail values only change which tip or detail is used.
                this.label1.Text = string.Concat(tip, "", detail, "");
            }
            catch (System.Exception ex)
            {
                MyDeBug.debug("frmWXVerify.pdfRecord " + ex.ToString());
            }
        }

        //Timer事件处理
        private void Verify_Timer_Tick(object sender, System.EventArgs e)
        {
            // Starting from 120, the label counts down to 0 over 120 ticks, and the 121st tick
            // cancels the worker and closes with Cancel.
            if (this.iCountDown > 0)
            {
                this.iCountDown--;
                this.poweredBylbl.Text = string.Format(LangResource.QrcodeValidTimeFormat(), this.iCountDown);
            }
            else
            {
                if (pdfThread.IsBusy) pdfThread.CancelAsync();
                this.DialogResult = DialogResult.Cancel;
            }
        }

        void langlbl_Click(object sender, EventArgs e)
        {
            // Ignores clicks while a poll is running, because RunWorkerAsync on a busy worker
            // would throw.
            if (pdfThread.IsBusy) return;
            this.ShowQrcode();
        }

        void setadmin_Click(object sender, EventArgs e)
        {
            // Does the same as UseSmsVerify: closes with OK and TrySms set, and no token.
            TrySms = true;
            DialogResult = DialogResult.OK;
        }
    }
}
