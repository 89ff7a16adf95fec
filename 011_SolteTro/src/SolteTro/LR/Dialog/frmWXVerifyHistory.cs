/*
 * Runs a verification dialog with two ways to finish. In the first, two embedded browser panes
 * load pages built from oauth_url, the site id, the Base64 login name and the serial, and script
 * in those pages calls the public JS* methods to close the dialog, reload the panes or show an
 * error page. In the second, the status-strip link hides the panes and opens an external URL
 * carrying a fresh requestId. It also starts a 120-second countdown and a background worker that
 * polls the server with that id. The worker's completion handler reads the first element of the
 * result array and either polls again, closes with OK, or stops and shows a retry link. countdown,
 * action, requestId and http are shared between the UI thread and the worker.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Zoos_Http;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using SolteTro.LR;
using SolteTro.LR.Dialog;
using System.Runtime.InteropServices;
using System.Security.Permissions;

namespace SolteTro.LR.Dialog
{
    [ComVisibleAttribute(true)]
    [PermissionSet(SecurityAction.Demand, Name = "FullTrust")]
    public partial class frmWXVerifyHistory : Form
    {
        /// <summary>
        /// Set only by the SMS link handler, just before it closes with OK, so the caller can tell
        /// that exit apart from a verified OK.
        /// </summary>
        public bool TrySms = false;

        /// <summary>
        /// Seconds left to wait. startVerifyQuery sets it to 120 and each timer tick lowers it by
        /// one; at zero the dialog closes with Cancel.
        /// </summary>
        private int countdown = 0;
        /// <summary>
        /// Cleared at each query start and read by DoWork, which returns a one-element result
        /// without any request when it fails the comparison there.
        /// </summary>
        private string action = string.Empty;
        /// <summary>
        /// A new GUID for each query start. The same value goes into the opened URL and into every
        /// poll, so a state-1 reply can be matched to this attempt.
        /// </summary>
        private string requestId = string.Empty;
        /// <summary>
        /// Created on the first DoWork run and reused after that. Whether it already exists also
        /// decides if a poll first sleeps 2 seconds.
        /// </summary>
        private wwHttp http = null;

        private IContainer components = null;
        private WebBrowser webBrowser_Qrcode;
        private WebBrowser webBrowser_TopBar;
        private BackgroundWorker backgroundWorker1;
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel toolStripStatusLabel_logout;
        private Panel panel_Status;
        private PictureBox pictureBox_Logo;
        private Label label_Status;
        private Label label_Timer;
        private System.Windows.Forms.Timer timer_query_oauth;
        private LinkLabel linkLabel_Retry;
        private LinkLabel linkLabel_Sms;

        public frmWXVerifyHistory()
        {
            InitializeComponent();
            // Set after InitializeComponent so it replaces the font the designer code assigned.
            this.Font = UiHelper.DefaultFont();
        }

        public string SiteID { get; set; }
        public string OName { get; set; }
        public string OAuthToken { get; set; }
        public string NickName { get; set; }


        private void frmWXVerifyHistory_Load(object sender, EventArgs e)
        {
            try
            {
                toolStripStatusLabel_logout.Text = UiText.StatusText();

                this.ShowIcon = true;
                this.Icon = AppIcons.online;
                this.TopMost = true;

                // Exposes this form to page script so it can call the public JS* methods; the
                // class is marked ComVisible for this purpose.
                webBrowser_Qrcode.ObjectForScripting = this;
                webBrowser_Qrcode.DocumentCompleted += new WebBrowserDocumentCompletedEventHandler(webBrowser_DocumentCompleted);

                webBrowser_TopBar.ObjectForScripting = this;
                webBrowser_TopBar.DocumentCompleted += new WebBrowserDocumentCompletedEventHandler(webBrowser_DocumentCompleted);

                startOAuthQrcode();
            }
            catch (Exception ex)
            {
                MyDeBug.debug("【frmWXVerifyHistory_Load】" + ex.ToString());
            }
        }

        /// <summary>
        /// Reloads both panes and hides the status panel, which returns the dialog from the polling
        /// view to the browser view. The top-bar URL is the QR URL without the serial. Appending
        /// DateTime.Now.Ticks gives every navigation a distinct query string.
        /// </summary>
        private void startOAuthQrcode()
        {
            panel_Status.Visible = false;
            webBrowser_TopBar.Visible = true;
            webBrowser_TopBar.Height = 96;

            string url = ((PublicData)PublicData.Instance).oauth_url + "";
            url = url + "" + Properties.Settings.Default.websiteid
                + "" + CheckData.Base64Encode(Properties.Settings.Default.loginname)
                + "" + ((PublicData)PublicData.Instance).sn;
            url += "&t=" + DateTime.Now.Ticks.ToString();
            webBrowser_Qrcode.Navigate(url);

            url = ((PublicData)PublicData.Instance).oauth_url + "";
            url = url + "" + Properties.Settings.Default.websiteid
                + "" + CheckData.Base64Encode(Properties.Settings.Default.loginname);
            url += "&t=" + DateTime.Now.Ticks.ToString();
            webBrowser_TopBar.Navigate(url);
        }




        /// <summary>
        /// js 调用c#方法
        /// </summary>
        public void JSVerifySuccess()
        {

            // Assigning DialogResult on a modal form closes it and hands OK to the caller.
            this.DialogResult = DialogResult.OK;



        }



        /// <summary>
        /// js 调用c#方法
        /// </summary>
        public void JSVerifyRetry()
        {
            startOAuthQrcode();
        }

        /// <summary>
        /// js 调用c#方法
        /// </summary>
        public void JSVerifry(string kind)
        {


            startOAuthQrcode();

        }


        /// <summary>
        /// js 调用c#方法
        /// </summary>
        public void JSVerifryError(string status)
        {
            string url = "";

            // Hides the top bar and points the QR pane at oauth_url with the script-supplied
            // status added as a query parameter.
            webBrowser_TopBar.Visible = false;

            url = ((PublicData)PublicData.Instance).oauth_url + "";
            url = url + "?status=" + status;
            url += "&t=" + DateTime.Now.Ticks.ToString();

            webBrowser_Qrcode.Navigate(url);
        }

        public void JSHideTopBar() { webBrowser_TopBar.Visible = false; }


        private void frmWXVerifyHistory_MouseEnter(object sender, EventArgs e)
        {

        }

        private void frmWXVerifyHistory_MouseLeave(object sender, EventArgs e)
        {

        }

        private void toolStripStatusLabel_logout_Click(object sender, EventArgs e)
        {

            try
            {
                // Hides both browsers and the tip window so that only the status panel shown by
                // startVerifyQuery stays visible.
                statusStrip1.Visible = false;
                webBrowser_Qrcode.Visible = false;
                webBrowser_TopBar.Visible = false;

                frmWXVerifyTip.Instance.Hide();

                startVerifyQuery();
            }
            catch (Exception ex)
            {
                MyDeBug.debug(ex.ToString());
            }



        }

        /// <summary>
        /// The order matters: requestId must be assigned before RunWorkerAsync so the first poll
        /// sends the same id as the URL opened below. The timer starts here and is stopped only by
        /// the completion handler's failure branch; otherwise the form closes when the countdown
        /// runs out.
        /// </summary>
        private void startVerifyQuery()
        {
            try
            {
                label_Status.Text = UiText.QueryingText();

                countdown = 120;
                label_Timer.Text = string.Format(UiText.CountdownFormat(), countdown);

                panel_Status.Dock = DockStyle.Fill;
                panel_Status.Visible = true;
                label_Timer.Visible = true;
                panel_Status.BringToFront();

                timer_query_oauth.Start();

                linkLabel_Sms.Visible = false;
                linkLabel_Retry.Visible = false;

                action = "";
                requestId = Guid.NewGuid().ToString();

                // Throws if a poll is still running. linkLabel_Retry_Click checks IsBusy before
                // calling this method for that reason.
                backgroundWorker1.RunWorkerAsync();

                string url = ((PublicData)PublicData.Instance).oauth_url + "";
                url = url + "" + Properties.Settings.Default.websiteid
                    + "" + CheckData.Base64Encode(Properties.Settings.Default.loginname)
                    + "" + requestId
                    + "" + ((PublicData)PublicData.Instance).sn;
                url += "&t=" + DateTime.Now.Ticks.ToString();

                UiHelper.OpenUrl(url);
            }
            catch (Exception ex)
            {
                MyDeBug.debug(ex.ToString());
            }
        }

        /// <summary>
        /// Both browsers raise this event. Documents with no body or empty HTML are skipped, as are
        /// senders that fail the name or host check. On success, hover handlers are attached to the
        /// QR pane's body, whichever browser completed.
        /// </summary>
        void webBrowser_DocumentCompleted(object sender,
        WebBrowserDocumentCompletedEventArgs e)
        {


            try
            {

                WebBrowser sendingBrowser = sender as WebBrowser;

                if (sendingBrowser == null
                    || sendingBrowser.Document == null
                    || sendingBrowser.Document.Body == null
                    || string.IsNullOrEmpty(sendingBrowser.Document.Body.InnerHtml))
                {
                    return;
                }

                if (string.Compare(sendingBrowser.Name, "") != 0)
                {
                    return;
                }

                if (sendingBrowser.Url.Host.IndexOf("") < 0)
                {
                    return;
                }

                webBrowser_Qrcode.Document.Body.MouseEnter += new HtmlElementEventHandler(Body_MouseEnter);
                webBrowser_Qrcode.Document.Body.MouseLeave += new HtmlElementEventHandler(Body_MouseLeave);
                webBrowser_Qrcode.Document.Body.MouseOver += new HtmlElementEventHandler(Body_MouseOver);

            }
            catch (Exception ex)
            {
                MyDeBug.debug("【frmWXVerifyHistory_Load_result】" + ex.ToString());
            }
        }

        void Body_MouseLeave(object sender, HtmlElementEventArgs e)
        {
            frmWXVerifyTip frm = frmWXVerifyTip.Instance;


            frm.Fadeout();
        }

        void Body_MouseEnter(object sender, HtmlElementEventArgs e)
        {
            frmWXVerifyTip frm = frmWXVerifyTip.Instance;

            // Places the tip window 10 px to the right of the form, aligned with its top. For
            // example, a form at (100, 50) with a width of 400 puts the tip at (510, 50).
            frm.Fadein(new Point(this.Location.X + this.Width + 10, this.Location.Y));
        }

        void Body_MouseOver(object sender, HtmlElementEventArgs e)
        {

        }

        /// <summary>
        /// Hides the tip window and asks the worker to stop. DoWork checks for cancellation only at
        /// its start, so a poll already in flight still completes.
        /// </summary>
        private void FormLogin_FormClosing(object sender, FormClosingEventArgs e)
        {
            frmWXVerifyTip.Instance.Hide();
            if (backgroundWorker1.IsBusy)
            {
                backgroundWorker1.CancelAsync();
            }
        }

        /// <summary>
        /// Runs on a worker thread. The first run creates the HTTP client at once; each later run
        /// sleeps 2000 ms first, which spaces polls about 2 seconds apart plus the request time.
        /// Every exit path sets e.Result to a string array, so the completion handler always gets
        /// an array. Two-element arrays carry a server value (a flag value or a message) in the
        /// second slot.
        /// </summary>
        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                BackgroundWorker worker = sender as BackgroundWorker;

                // Cancellation is observed only here, before any sleep or request.
                if (worker.CancellationPending)
                {
                    e.Cancel = true;
                    return;
                }

                if (http == null)
                {
                    http = new wwHttp();
                    http.PostMode = 2;
                    http.KeepAlive = true;
                }
                else
                {
                    Thread.Sleep(2000);
                }

                http.AddPostKey("", "");

                if (string.Compare(action, "") != 0)
                {
                    e.Result = new string[] { "" };
                    return;
                }

                http.AddPostKey("", "");
                http.AddPostKey("", Properties.Settings.Default.websiteid);
                http.AddPostKey("", Properties.Settings.Default.loginname);
                http.AddPostKey("", requestId);

                // Ticks are appended so repeated polls do not reuse a cached response.
                string response = http.GetUrl(((PublicData)PublicData.Instance).oauth_url + "" + DateTime.Now.Ticks.ToString());

                if (http.Error)
                {
                    MyDeBug.debug(http.ErrorMsg);
                    e.Result = new string[] { "" };
                    return;
                }

                JObject json = JsonConvert.DeserializeObject(response) as JObject;
                if (json == null)
                {
                    e.Result = new string[] { "" };
                    return;
                }

                // When this flag is set, the reply's value is returned as result[1], and the
                // completion handler later uses it as a code to look up a message.
                if (CheckData.Check_Bool(json[""]))
                {
                    e.Result = new string[] { "", json[""].ToString() };
                    return;
                }

                JToken data = json[""];
                int state = CheckData.Check_Int(data[""]);
                string id = data[""].ToString();
                string message = data[""].ToString();

                // The state decides the result. State 1 splits on whether the reply's id equals
                // this attempt's requestId, and only state 2 passes the server message along.
                if (state == 0)
                {
                    e.Result = new string[] { "" };
                }
                else if (state == 1)
                {
                    if (string.Compare(requestId, id) == 0)
                    {
                        e.Result = new string[] { "" };
                    }
                    else
                    {
                        e.Result = new string[] { "" };
                    }
                }
                else if (state == 2)
                {
                    e.Result = new string[] { "", message };
                }
                else
                {
                    e.Result = new string[] { "" };
                }
            }
            catch (Exception ex)
            {
                e.Result = new string[] { "" };
                MyDeBug.debug(ex.ToString());
            }
        }

        /// <summary>
        /// Runs on the UI thread. A cancelled run does nothing further. Otherwise result[0] selects
        /// between polling again, closing with OK, and a terminal failure that stops the countdown
        /// and offers retry.
        /// </summary>
        private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Cancelled)
            {
                return;
            }

            try
            {
                string[] result = (string[])e.Result;

                if (e.Error != null)
                {
                    MyDeBug.debug(e.Error.ToString());
                    return;
                }

                if (string.Compare(result[0], "") == 0)
                {
                    // Restarting from here is allowed because the worker is no longer busy when
                    // its completed event is raised. Together with DoWork, this forms the polling
                    // loop.
                    backgroundWorker1.RunWorkerAsync();
                }
                else if (string.Compare(result[0], "") == 0)
                {
                    this.DialogResult = DialogResult.OK;
                }
                else
                {
                    timer_query_oauth.Stop();
                    label_Timer.Visible = false;
                    linkLabel_Retry.Visible = true;

                    if (string.Compare(result[0], "") == 0)
                    {
                        // Only the two-element results built in DoWork reach this branch, so
                        // result[1] exists here. A code that matches no branch leaves message at
                        // its initial value.
                        string code = result[1];
                        string message = "";

                        if (code == "")
                        {
                            message = "";
                        }
                        else if (code == "")
                        {
                            message = "";
                        }
                        else if (code == "")
                        {
                            message = "";
                        }
                        else if (code == "")
                        {
                            message = "";
                        }
                        else if (code == "")
                        {
                            message = "";
                        }
                        else if (code == "")
                        {
                            message = "";
                        }

                        label_Status.Text = message + "" + code + "";
                    }
                    else
                    {
                        label_Status.Text = "";
                    }
                }
            }
            catch (Exception ex)
            {
                MyDeBug.debug(ex.ToString());
            }
        }


        /// <summary>
        /// The designer sets the interval to 1000 ms, so this runs once per second and 120 ticks
        /// give about 2 minutes. At zero it cancels any running poll and closes the dialog with
        /// Cancel.
        /// </summary>
        private void timer_2s_Tick(object sender, EventArgs e)
        {
            if (countdown > 0)
            {
                countdown = countdown - 1;
                this.label_Timer.Text = string.Format(UiText.CountdownFormat(), countdown);
            }
            else
            {
                if (backgroundWorker1.IsBusy)
                {
                    backgroundWorker1.CancelAsync();
                }
                this.DialogResult = DialogResult.Cancel;
            }
        }

        private void linkLabel_Retry_Click(object sender, EventArgs e)
        {
            // Skipped while a poll is in flight, because RunWorkerAsync would throw on a busy
            // worker.
            if (backgroundWorker1.IsBusy == false)
            {
                startVerifyQuery();
            }
        }

        /// <summary>
        /// Wired to linkLabel_Sms in InitializeComponent. It closes with OK, as success does, but
        /// TrySms is set first so the caller can tell the two apart.
        /// </summary>
        private void backwardbutton1_Click(object sender, EventArgs e)
        {
            TrySms = true;
            this.DialogResult = DialogResult.OK;








        }

        /// <summary>
        /// Disposes the designer's component container, which owns timer_query_oauth.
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
        /// Builds the layout and wires events; the timer is registered in components so Dispose
        /// releases it. Docking runs from the last-added control to the first. So webBrowser_TopBar
        /// claims the top strip before webBrowser_Qrcode fills the rest, and panel_Status, added
        /// first, lies on top when visible.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.webBrowser_Qrcode = new System.Windows.Forms.WebBrowser();
            this.webBrowser_TopBar = new System.Windows.Forms.WebBrowser();
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel_logout = new System.Windows.Forms.ToolStripStatusLabel();
            this.panel_Status = new System.Windows.Forms.Panel();
            this.linkLabel_Sms = new System.Windows.Forms.LinkLabel();
            this.linkLabel_Retry = new System.Windows.Forms.LinkLabel();
            this.label_Timer = new System.Windows.Forms.Label();
            this.label_Status = new System.Windows.Forms.Label();
            this.pictureBox_Logo = new System.Windows.Forms.PictureBox();
            this.timer_query_oauth = new System.Windows.Forms.Timer(this.components);
            this.statusStrip1.SuspendLayout();
            this.panel_Status.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_Logo)).BeginInit();
            this.SuspendLayout();

            this.webBrowser_Qrcode.Dock = System.Windows.Forms.DockStyle.Fill;
            this.webBrowser_Qrcode.IsWebBrowserContextMenuEnabled = false;
            this.webBrowser_Qrcode.Location = new System.Drawing.Point(0, 100);
            this.webBrowser_Qrcode.MinimumSize = new System.Drawing.Size(20, 20);
            this.webBrowser_Qrcode.Name = "";
            this.webBrowser_Qrcode.ScriptErrorsSuppressed = true;
            this.webBrowser_Qrcode.ScrollBarsEnabled = false;
            this.webBrowser_Qrcode.Size = new System.Drawing.Size(394, 505);
            this.webBrowser_Qrcode.TabIndex = 1;
            this.webBrowser_Qrcode.WebBrowserShortcutsEnabled = false;

            this.webBrowser_TopBar.Dock = System.Windows.Forms.DockStyle.Top;
            this.webBrowser_TopBar.Location = new System.Drawing.Point(0, 0);
            this.webBrowser_TopBar.MinimumSize = new System.Drawing.Size(20, 20);
            this.webBrowser_TopBar.Name = "";
            this.webBrowser_TopBar.ScriptErrorsSuppressed = true;
            this.webBrowser_TopBar.ScrollBarsEnabled = false;
            this.webBrowser_TopBar.Size = new System.Drawing.Size(394, 100);
            this.webBrowser_TopBar.TabIndex = 2;

            this.backgroundWorker1.WorkerReportsProgress = true;
            this.backgroundWorker1.WorkerSupportsCancellation = true;
            this.backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker1_DoWork);
            this.backgroundWorker1.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker1_RunWorkerCompleted);

            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel_logout});
            this.statusStrip1.Location = new System.Drawing.Point(0, 580);
            this.statusStrip1.Name = "";
            this.statusStrip1.Size = new System.Drawing.Size(394, 25);
            this.statusStrip1.TabIndex = 3;
            this.statusStrip1.Text = "";

            this.toolStripStatusLabel_logout.IsLink = true;
            this.toolStripStatusLabel_logout.Name = "";
            this.toolStripStatusLabel_logout.Size = new System.Drawing.Size(249, 20);
            this.toolStripStatusLabel_logout.Text = "退出";
            this.toolStripStatusLabel_logout.Click += new System.EventHandler(this.toolStripStatusLabel_logout_Click);

            this.panel_Status.BackColor = System.Drawing.Color.FromArgb(74, 74, 74);
            this.panel_Status.Controls.Add(this.linkLabel_Sms);
            this.panel_Status.Controls.Add(this.linkLabel_Retry);
            this.panel_Status.Controls.Add(this.label_Timer);
            this.panel_Status.Controls.Add(this.label_Status);
            this.panel_Status.Controls.Add(this.pictureBox_Logo);
            this.panel_Status.Location = new System.Drawing.Point(0, 106);
            this.panel_Status.Name = "";
            this.panel_Status.Size = new System.Drawing.Size(394, 471);
            this.panel_Status.TabIndex = 4;

            this.linkLabel_Sms.BackColor = System.Drawing.Color.Transparent;
            this.linkLabel_Sms.DisabledLinkColor = System.Drawing.SystemColors.ControlLight;
            this.linkLabel_Sms.Font = new System.Drawing.Font("", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, (byte)134);
            this.linkLabel_Sms.ForeColor = System.Drawing.SystemColors.ControlLight;
            this.linkLabel_Sms.LinkColor = System.Drawing.SystemColors.ControlLight;
            this.linkLabel_Sms.Location = new System.Drawing.Point(0, 441);
            this.linkLabel_Sms.Name = "";
            this.linkLabel_Sms.Size = new System.Drawing.Size(394, 23);
            this.linkLabel_Sms.TabIndex = 4;
            this.linkLabel_Sms.TabStop = true;
            this.linkLabel_Sms.Text = "";
            this.linkLabel_Sms.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.linkLabel_Sms.VisitedLinkColor = System.Drawing.SystemColors.ControlLight;
            this.linkLabel_Sms.Click += new System.EventHandler(this.backwardbutton1_Click);

            this.linkLabel_Retry.BackColor = System.Drawing.Color.Transparent;
            this.linkLabel_Retry.DisabledLinkColor = System.Drawing.SystemColors.ControlLight;
            this.linkLabel_Retry.Font = new System.Drawing.Font("", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, (byte)134);
            this.linkLabel_Retry.ForeColor = System.Drawing.SystemColors.ControlLight;
            this.linkLabel_Retry.LinkColor = System.Drawing.SystemColors.ControlLight;
            this.linkLabel_Retry.Location = new System.Drawing.Point(0, 392);
            this.linkLabel_Retry.Name = "";
            this.linkLabel_Retry.Size = new System.Drawing.Size(394, 23);
            this.linkLabel_Retry.TabIndex = 3;
            this.linkLabel_Retry.TabStop = true;
            this.linkLabel_Retry.Text = "";
            this.linkLabel_Retry.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.linkLabel_Retry.VisitedLinkColor = System.Drawing.SystemColors.ControlLight;
            this.linkLabel_Retry.Click += new System.EventHandler(this.linkLabel_Retry_Click);

            this.label_Timer.Font = new System.Drawing.Font("", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, (byte)134);
            this.label_Timer.ForeColor = System.Drawing.SystemColors.ControlLight;
            this.label_Timer.Location = new System.Drawing.Point(3, 345);
            this.label_Timer.Name = "";
            this.label_Timer.Size = new System.Drawing.Size(391, 15);
            this.label_Timer.TabIndex = 2;
            this.label_Timer.Text = "";
            this.label_Timer.TextAlign = System.Drawing.ContentAlignment.TopCenter;

            this.label_Status.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.label_Status.Font = new System.Drawing.Font("", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, (byte)134);
            this.label_Status.ForeColor = System.Drawing.SystemColors.ControlLight;
            this.label_Status.Location = new System.Drawing.Point(3, 238);
            this.label_Status.Name = "";
            this.label_Status.Size = new System.Drawing.Size(388, 88);
            this.label_Status.TabIndex = 1;
            this.label_Status.Text = "";
            this.label_Status.TextAlign = System.Drawing.ContentAlignment.TopCenter;

            this.pictureBox_Logo.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.pictureBox_Logo.Image = Properties.Resources.VerifyLogo;
            this.pictureBox_Logo.Location = new System.Drawing.Point(142, 76);
            this.pictureBox_Logo.Name = "";
            this.pictureBox_Logo.Size = new System.Drawing.Size(110, 90);
            this.pictureBox_Logo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox_Logo.TabIndex = 0;
            this.pictureBox_Logo.TabStop = false;

            this.timer_query_oauth.Interval = 1000;
            this.timer_query_oauth.Tick += new System.EventHandler(this.timer_2s_Tick);

            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(394, 605);
            this.Controls.Add(this.panel_Status);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.webBrowser_Qrcode);
            this.Controls.Add(this.webBrowser_TopBar);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "";
            this.Load += new System.EventHandler(this.frmWXVerifyHistory_Load);
            this.MouseEnter += new System.EventHandler(this.frmWXVerifyHistory_MouseEnter);
            this.MouseLeave += new System.EventHandler(this.frmWXVerifyHistory_MouseLeave);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormLogin_FormClosing);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.panel_Status.ResumeLayout(false);
            this.panel_Status.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_Logo)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

    }





}
