/*
 * Runs a WeChat binding dialog in two ways. By default an embedded browser loads the OAuth
 * authorize page, and page script reports the result by calling the public JS* methods, because
 * the form is the browser's scripting object. If the user clicks the status-strip link, the
 * browser is hidden, the authorize URL opens in an external browser, a 120-second countdown
 * starts, and a BackgroundWorker polls ClientCheck.ashx until the server confirms or an error
 * stops the loop. Both paths fill BindID, Remark, NewBind and NickName and end by setting
 * DialogResult, which closes the form when it is shown with ShowDialog.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Web;
using System.Windows.Forms;
using Microsoft.Win32;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Runtime.InteropServices;
using System.Security.Permissions;

namespace LRSystemConfig
{
    /// <summary>
    /// ComVisible is required because WebBrowser.ObjectForScripting rejects an object whose class
    /// is not COM-visible, and Load assigns this form to it.
    /// </summary>
    [ComVisible(true), PermissionSet(SecurityAction.Demand, Name = "FullTrust")]
    public class WeChatBindFrm : Form
    {
        public WeChatBindFrm()
        {
            InitializeComponent();
            ShowInTaskbar = false;
            // The browser is built here rather than in InitializeComponent, so it is added to
            // Controls after mainPanel and statusStrip1; Load hides mainPanel so the browser is
            // what shows.
            ShowWebBrowser();
        }

        public bool AdminBind { get; set; }
        /// <summary>
        /// Sent in the state parameter of both authorize URLs and overwritten with the server's
        /// value when a bind succeeds.
        /// </summary>
        public string Remark { get; set; }

        private void ShowWebBrowser()
        {
            webBrowser = new WebBrowser();
            webBrowser.Size = new System.Drawing.Size(378, 578);
            webBrowser.TabIndex = 1;
            webBrowser.MinimumSize = new Size(20, 20);
            webBrowser.Dock = DockStyle.Fill;
            webBrowser.IsWebBrowserContextMenuEnabled = false;
            webBrowser.Location = new System.Drawing.Point(0, 0);
            this.webBrowser.ScriptErrorsSuppressed = true;
            webBrowser.ScrollBarsEnabled = false;
            webBrowser.WebBrowserShortcutsEnabled = false;
            webBrowser.Name = "webBrowser";
            this.Controls.Add(this.webBrowser);
        }

        /// <summary>
        /// Writes a DWORD named after this process's exe (for example "LRSystemConfig.exe") under
        /// the HKLM browser-emulation key. The value comes from the embedded browser's major
        /// version: 9 gives ieVersion, any other non-zero number gives ieCoreVersion, and an
        /// unparsable or zero version keeps ieVersion. Opening the key for writing can fail without
        /// admin rights, and every exception is swallowed, so on failure the browser keeps its
        /// defaults.
        /// </summary>
        public void SetIEVersion()
        {
            int ieVersion = 9999;
            int ieCoreVersion = 8888;

            try
            {
                string fileName = System.Diagnostics.Process.GetCurrentProcess().ProcessName + ".exe";
                RegistryKey rk = null;
                rk = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"Software\Microsoft\Internet Explorer\Main\FeatureControl\FEATURE_BROWSER_EMULATION",
                    Microsoft.Win32.RegistryKeyPermissionCheck.ReadWriteSubTree);
                var version = this.webBrowser.Version;
                int regValue = ieVersion;
                string[] versions = version.ToString().Split('.');
                int ieRegValue = 0;
                int.TryParse(versions[0], out ieRegValue);
                if (ieRegValue != 0)
                {
                    bool hasIERegValue = ieRegValue == 9;
                    if (hasIERegValue)
                    {
                        regValue = ieVersion;
                    }
                    else
                    {
                        regValue = ieCoreVersion;
                    }
                }
                bool hasRegKey = rk != null;
                if (hasRegKey)
                {
                    rk.SetValue(fileName, regValue, RegistryValueKind.DWord);
                    rk.Close();
                }
            }
            catch
            {
                // ignored
            }
        }

        /// <summary>
        /// Registry setup and the DocumentCompleted hook are done before WXBind navigates, so the
        /// first page load is already handled.
        /// </summary>
        private void WeChatBindFrm_Load( object sender, EventArgs e )
        {
            mainPanel.Visible = false;
            SetIEVersion();
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            // Exposes the public JS* methods of this form to page script through window.external.
            webBrowser.ObjectForScripting = this;
            webBrowser.DocumentCompleted += new WebBrowserDocumentCompletedEventHandler(webBrowser_DocumentCompleted);
            WXBind();
        }

        /// <summary>
        /// Builds the state from underscore-joined parts: SITEID, Base64 of USERID, SN, the
        /// URL-encoded Remark, "_admin" only when ISADMIN is exactly "true", and a closing "_b64".
        /// The _t tick count makes each navigated URL distinct, and JSBindRetry and
        /// JSForceBindRetry reload through here.
        /// </summary>
        private void WXBind()
        {
            mainPanel.Visible = false;
            string url = SystemPara.OAuth_URL + "API/Authorize.aspx?";

            url += "state=lr_wx_bind_" + PeldaRio.SITEID + "_" + CheckData.Base64Encode( PeldaRio.USERID ) + "_" + PeldaRio.SN;

            url += "_" + HttpUtility.UrlEncode( Remark );
            if ( PeldaRio.ISADMIN == "true" )
            {
                url += "_admin";
            }
            url += "_b64";
            url = url + "&_t=" + DateTime.Now.Ticks.ToString();
            webBrowser.Navigate( url );
        }

        /// <summary>
        /// Returns early while the body is missing or empty. Once a page from open.weixin.qq.com
        /// loads, it hooks body hover events so the tip form appears beside this window.
        /// </summary>
        private void webBrowser_DocumentCompleted( object sender, WebBrowserDocumentCompletedEventArgs e )
        {
            try
            {
                WebBrowser web = sender as WebBrowser;

                if (web == null || web.Document == null || web.Document.Body == null || string.IsNullOrEmpty( web.Document.Body.InnerHtml ))
                {
                    return;
                }

                if ( string.Compare( web.Name , "webBrowser" ) == 0 && web.Url.Host.IndexOf( "open.weixin.qq.com" ) > -1 )
                {
                    webBrowser.Document.Body.MouseLeave += new HtmlElementEventHandler( Body_MouseLeave );
                    webBrowser.Document.Body.MouseOver += new HtmlElementEventHandler( Body_MouseOver );
                }
            }
            catch ( Exception ex )
            {
                MyDeBug.debug( "WeChatBindFrm-webBrowser_DocumentCompleted:" + ex.ToString() );
            }
        }
        private void Body_MouseOver( object sender, HtmlElementEventArgs e )
        {
            // Puts the tip 10 pixels right of this form's right edge, level with its top.
            WeChatVerifyTipFrm.Instance.Fadein( new Point( Location.X + this.Width + 10 , Location.Y ) );
        }

        private void Body_MouseLeave( object sender, HtmlElementEventArgs e )
        {
            WeChatVerifyTipFrm.Instance.Fadeout();
        }
        
        /// <summary>
        /// Compares only the host of the current page with the host of SystemPara.OAuth_URL,
        /// ignoring case. It returns false when nothing is loaded or OAuth_URL is not an absolute
        /// URI, so the success callbacks are ignored in those cases.
        /// </summary>
        private bool IsPageFromOAuthHost()
        {
            Uri current = webBrowser.Url;
            Uri oauth;
            if ( current == null || !Uri.TryCreate( SystemPara.OAuth_URL , UriKind.Absolute , out oauth ) )
            {
                return false;
            }
            return string.Equals( current.Host , oauth.Host , StringComparison.OrdinalIgnoreCase );
        }

        /// <summary>
        /// Called from page script with string arguments. bindid is converted by Check_Long, and
        /// isnew counts as a new bind only when Check_Int gives 1. A call from a page on another
        /// host changes nothing.
        /// </summary>
        public void JSBindSuccess( string bindid , string remark , string isnew , string nickname )
        {
            try
            {
                if ( !IsPageFromOAuthHost() )
                {
                    return;
                }
                this.BindID = CheckData.Check_Long( bindid );
                this.Remark = remark;
                this.NewBind = CheckData.Check_Int( isnew ) == 1;
                this.NickName = nickname;
                this.DialogResult = DialogResult.OK;
            }
            catch ( Exception e )
            {
                MyDeBug.debug( "WeChatBindFrm-BindSuccess:" + e.ToString() );
            }
        }

        public void JSBindCancel()
        {
            this.DialogResult = DialogResult.Cancel;
        }
        
        public void JSBindRetry()
        {
            WXBind();
        }

        public void JSForceBindSuccess()
        {
            if ( !IsPageFromOAuthHost() )
            {
                return;
            }
            this.DialogResult = DialogResult.OK;
        }

        public void JSForceBindRetry()
        {
            WXBind();
        }

        public void JSForceBindCancel()
        {
            this.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Switches to the external-browser path by hiding the embedded browser and status strip
        /// and closing the tip form, then starts the polling flow.
        /// </summary>
        private void tsslLink_Click(object sender , EventArgs e)
        {
            try
            {
                this.statusStrip1.Visible = this.webBrowser.Visible = false;
                WeChatVerifyTipFrm.Instance.Hide();
                BeginBindCheck();
            }
            catch ( Exception ex )
            {
                MyDeBug.debug( "frmWXVerify-tsslLink_Click:" + ex.ToString() );
            }
        }

        /// <summary>
        /// Each attempt gets a new 32-hex-digit code that goes into the state and is later matched
        /// against the server's reply. In force mode the whole URL is rebuilt with the
        /// pageforcebind state, which carries ForceBindName instead of USERID, SN and Remark and
        /// has no "_b64" suffix. The worker is started before the external browser opens, and the
        /// 120-second count is reset on every retry.
        /// </summary>
        private void BeginBindCheck()
        {
            try
            {
                currentcode = Guid.NewGuid().ToString("n");
                string url = SystemPara.OAuth_URL + "API/Authorize.aspx?";
                url += "state=lr_wx_pagebind_" + PeldaRio.SITEID + "_" + CheckData.Base64Encode(PeldaRio.USERID) +
                       "_" + PeldaRio.SN;
                url = url + "_" + CheckData.Base64Encode(this.Remark) + "_" + currentcode + "_b64";
                if (ForceBind)
                {
                    url = SystemPara.OAuth_URL + "API/Authorize.aspx?";
                    url += "state=lr_wx_pageforcebind_" + PeldaRio.SITEID + "_" + CheckData.Base64Encode(ForceBindName) +
                           "_" + currentcode;
                }
                url = url + "&_t=" + DateTime.Now.Ticks.ToString();

                this.labTip.Text = "正在浏览器中完成微信扫码登录...";

                count = 120;

                this.labTimeTip.Text = string.Format("请在{0}秒内完成扫码", count);

                this.mainPanel.Dock = DockStyle.Fill;
                this.mainPanel.Visible = true;
                labTimeTip.Visible = true;
                mainPanel.BringToFront();
                this.timeCount.Start();
                this.linkRetry.Visible = false;

                if (!ForceBind)
                {
                    act = "bindcheck";
                }
                else
                {
                    act = "forcebindcheck";
                }

                this.bgw.RunWorkerAsync();
                OpenUrlUtil.OpenURL(url);
            }
            catch (Exception ex)
            {
                MyDeBug.debug("frmWXBind-BeginBindCheck:" + ex.ToString());
            }
        }

        /// <summary>
        /// RunWorkerAsync throws InvalidOperationException while the worker is busy, so a retry is
        /// ignored until the current poll has finished.
        /// </summary>
        private void linkRetry_Click(object sender , EventArgs e)
        {
            if ( this.bgw.IsBusy )
            {
                return;
            }
            BeginBindCheck();
        }

        /// <summary>
        /// Ticks every 1000 ms. Starting from 120, the label shows 119 after the first tick; after
        /// 120 ticks count is 0, and the next tick cancels any running poll and closes the dialog
        /// as Cancel.
        /// </summary>
        private void timeCount_Tick( object sender , EventArgs e )
        {
            if ( count <= 0 )
            {
                if ( bgw.IsBusy )
                {
                    this.bgw.CancelAsync();
                }
                this.DialogResult = DialogResult.Cancel;
                return;
            }
            count--;
            this.labTimeTip.Text = string.Format( "请在{0}秒内完成扫码" , count );
        }

        /// <summary>
        /// One poll per run. The first run creates loHttp and posts at once, and later runs sleep 2
        /// seconds first, which sets the polling interval. The reply becomes a code for the
        /// completion handler: "1003" not confirmed yet, "1005" confirmed, "1006" with a server
        /// message, and other codes for transport, parse or code-mismatch failures.
        /// </summary>
        private void bgw_DoWork( object sender , DoWorkEventArgs e )
        {
            try
            {
                BackgroundWorker bgw = sender as BackgroundWorker;

                if ( bgw.CancellationPending )
                {
                    e.Cancel = true;
                    return;
                }
                if ( loHttp == null )
                {
                    loHttp = new HttpHandler();
                    loHttp.PostMode = 2;
                    loHttp.KeepAlive = true;
                }
                else
                {
                    System.Threading.Thread.Sleep( 2000 );
                }
                this.loHttp.AddPostKey( "RESET" , "" );
                // Both "bindcheck" and "forcebindcheck" contain this text, so this branch runs
                // only when act was never set by BeginBindCheck.
                if ( act.IndexOf( "bindcheck" ) <= -1 )
                {
                    e.Result = new string[] { "err" };
                    return;
                }

                this.loHttp.AddPostKey( "act" , act );
                this.loHttp.AddPostKey( "siteid" , PeldaRio.SITEID );
                this.loHttp.AddPostKey( "oname" , ForceBind ? ForceBindName : PeldaRio.USERID );
                this.loHttp.AddPostKey( "code" , currentcode );
                string res = (string)this.loHttp.GetUrl( SystemPara.OAuth_URL + "API/ClientCheck.ashx?_t=" + DateTime.Now.Ticks.ToString() );
                if ( loHttp.Error )
                {
                    MyDeBug.debug( "frmWXBind-bgw_DoWork:ErrorMsg=" + loHttp.ErrorMsg );
                    e.Result = new string[] { "1001" };
                    return;
                }

                JObject jObject = JsonConvert.DeserializeObject( res ) as JObject;
                if ( jObject == null )
                {
                    e.Result = new string[] { "1002" };
                    return;
                }

                if ( CheckData.Check_Bool( jObject[ "IsError" ] ) )
                {
                    e.Result = new string[] { "1006" , jObject[ "Message" ].ToString() };
                    return;
                }

                int checkok = CheckData.Check_Int( jObject[ "Data" ][ "checkok" ] );
                string code = jObject[ "Data" ][ "code" ].ToString();

                if ( checkok == 0 )
                {
                    e.Result = new string[] { "1003" };
                }
                else if ( checkok == 1 )
                {
                    // A force bind is accepted without checking the code. A normal bind must echo
                    // currentcode exactly, and only then are the bind details copied from
                    // Data.other.
                    if ( string.Compare( act , "forcebindcheck" ) == 0 )
                    {
                        e.Result = new string[] { "1005" };
                    }
                    else if ( string.Compare( currentcode , code ) != 0 )
                    {
                        e.Result = new string[] { "1004" };
                    }
                    else
                    {
                        if ( string.Compare( act , "bindcheck" ) == 0 )
                        {
                            this.BindID = CheckData.Check_Long( jObject[ "Data" ][ "other" ][ "id" ] );
                            Remark = jObject[ "Data" ][ "other" ][ "remark" ].ToString();
                            NewBind = CheckData.Check_Int( jObject[ "Data" ][ "other" ][ "isnew" ] ) == 1;
                            NickName = jObject[ "Data" ][ "other" ][ "nickname" ].ToString();
                        }
                        e.Result = new string[] { "1005" };
                    }
                }
                else if ( checkok == 2 )
                {
                    e.Result = new string[] { "1006" , jObject[ "Data" ][ "error" ].ToString() };
                }
                else
                {
                    e.Result = new string[] { "err" };
                }
            }
            catch ( System.Exception ex )
            {
                e.Result = new string[] { "err" };
                MyDeBug.debug( "frmWXBind-bgw_DoWork:" + ex.ToString() );
            }
        }

        /// <summary>
        /// A cancelled run, which the timer causes after its countdown, does nothing. "1003"
        /// restarts the worker, which is allowed here because IsBusy is already false when this
        /// event is raised, so polling continues until another code or the timeout.
        /// </summary>
        private void bgw_RunWorkerCompleted( object sender , RunWorkerCompletedEventArgs e )
        {
            if ( e.Cancelled )
            {
                return;
            }
            try
            {
                string[] err = (string[])e.Result;

                if ( e.Error != null )
                {
                    MyDeBug.debug( e.Error.ToString() );
                    return;
                }

                bool isErr1003 = string.Compare( err[ 0 ] , "1003" ) == 0;
                if ( isErr1003 )
                {
                    this.bgw.RunWorkerAsync();
                    return;
                }

                bool isErr1005 = string.Compare( err[ 0 ] , "1005" ) == 0;
                if ( isErr1005 )
                {
                    // The dialog result is set first, and a share setting whose key is built from
                    // the URL-encoded USERID is then saved. A null reply or a code other than "0"
                    // only changes the tip text.
                    this.DialogResult = DialogResult.OK;

                    JObject resJson = null;
                    SettingsManage settingsManage = new SettingsManage();
                    JObject shareSetting = new JObject();
                    shareSetting.Add( "opm_" + HttpUtility.UrlEncode( PeldaRio.USERID ) + "_ecsq_share" , "1" );
                    resJson = (JObject)settingsManage.SaveSettings( shareSetting );
                    if ( resJson == null || resJson[ "code" ].ToString() != "0" )
                    {
                        labTip.Text = "抱歉，绑定失败，请重试！请联系运营商";
                    }
                    return;
                }

                // Any other code ends the loop: the countdown stops and the retry link appears.
                // Only "1006" carries a second element, which is shown as the error code.
                timeCount.Stop();
                labTimeTip.Visible = false;
                linkRetry.Visible = true;

                bool needBroad = string.Compare( err[ 0 ] , "1006" ) == 0;
                if ( needBroad )
                {
                    labTip.Text = "抱歉，登录验证失败，请重试！\r\n错误码：[" + err[ 1 ] + "]";
                }
                else
                {
                    labTip.Text = "抱歉，登录验证失败，请重试！\r\n多次重试仍出现该提示请联系服务商！";
                }
            }
            catch (Exception ex)
            {
                MyDeBug.debug("frmWXBind-bgw_RunWorkerCompleted:" + ex.ToString());
            }

        }

        /// <summary>
        /// components holds timeCount, because the timer was created with this.components, so the
        /// timer is disposed here.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if ( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components = null;
        private System.ComponentModel.BackgroundWorker bgw;
        private Panel mainPanel;
        private Label labTimeTip;
        private PictureBox picIcon;
        private LinkLabel linkRetry;
        private Label labTip;
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel tsslLink;
        private Timer timeCount;

        /// <summary>
        /// bgw must support cancellation because the timeout tick calls CancelAsync. The 60-second
        /// text on labTimeTip is replaced by the count set in BeginBindCheck.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WeChatBindFrm));
            this.bgw = new System.ComponentModel.BackgroundWorker();
            this.mainPanel = new System.Windows.Forms.Panel();
            this.linkRetry = new System.Windows.Forms.LinkLabel();
            this.labTip = new System.Windows.Forms.Label();
            this.labTimeTip = new System.Windows.Forms.Label();
            this.picIcon = new System.Windows.Forms.PictureBox();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.tsslLink = new System.Windows.Forms.ToolStripStatusLabel();
            this.timeCount = new System.Windows.Forms.Timer(this.components);
            this.mainPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picIcon)).BeginInit();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // bgw
            // 
            this.bgw.WorkerReportsProgress = true;
            this.bgw.WorkerSupportsCancellation = true;
            this.bgw.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgw_DoWork);
            this.bgw.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgw_RunWorkerCompleted);
            // 
            // mainPanel
            // 
            this.mainPanel.BackColor = System.Drawing.Color.FromArgb(74, 74, 74);
            this.mainPanel.Controls.Add(this.linkRetry);
            this.mainPanel.Controls.Add(this.labTip);
            this.mainPanel.Controls.Add(this.labTimeTip);
            this.mainPanel.Controls.Add(this.picIcon);
            this.mainPanel.Location = new System.Drawing.Point(0, 0);
            this.mainPanel.Name = "mainPanel";
            this.mainPanel.Size = new System.Drawing.Size(379, 554);
            this.mainPanel.TabIndex = 5;
            // 
            // linkRetry
            // 
            this.linkRetry.BackColor = System.Drawing.Color.Transparent;
            this.linkRetry.DisabledLinkColor = System.Drawing.SystemColors.ControlLight;
            this.linkRetry.Font = new System.Drawing.Font("宋体", 11F, System.Drawing.FontStyle.Bold);
            this.linkRetry.ForeColor = System.Drawing.SystemColors.ControlLight;
            this.linkRetry.LinkArea = new System.Windows.Forms.LinkArea(0, 2);
            this.linkRetry.LinkColor = System.Drawing.SystemColors.ControlLight;
            this.linkRetry.Location = new System.Drawing.Point(0, 392);
            this.linkRetry.Name = "linkRetry";
            this.linkRetry.Size = new System.Drawing.Size(376, 23);
            this.linkRetry.TabIndex = 3;
            this.linkRetry.TabStop = true;
            this.linkRetry.Text = "重试";
            this.linkRetry.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.linkRetry.VisitedLinkColor = System.Drawing.SystemColors.ControlLight;
            this.linkRetry.Click += new System.EventHandler(this.linkRetry_Click);
            // 
            // labTip
            // 
            this.labTip.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.labTip.Font = new System.Drawing.Font("宋体", 11F, System.Drawing.FontStyle.Bold);
            this.labTip.ForeColor = System.Drawing.SystemColors.ControlLight;
            this.labTip.Location = new System.Drawing.Point(3, 238);
            this.labTip.Name = "labTip";
            this.labTip.Size = new System.Drawing.Size(376, 37);
            this.labTip.TabIndex = 1;
            this.labTip.Text = "正在浏览器中完成微信扫码登录...";
            this.labTip.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // labTimeTip
            // 
            this.labTimeTip.BackColor = System.Drawing.Color.FromArgb(74, 74, 74);
            this.labTimeTip.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold);
            this.labTimeTip.ForeColor = System.Drawing.SystemColors.ControlLight;
            this.labTimeTip.Location = new System.Drawing.Point(3, 345);
            this.labTimeTip.Name = "labTimeTip";
            this.labTimeTip.Size = new System.Drawing.Size(376, 15);
            this.labTimeTip.TabIndex = 2;
            this.labTimeTip.Text = "请在60秒内完成扫码";
            this.labTimeTip.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // picIcon
            // 
            this.picIcon.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.picIcon.Image = ((System.Drawing.Image)(resources.GetObject("picIcon.Image")));
            this.picIcon.Location = new System.Drawing.Point(142, 76);
            this.picIcon.Name = "picIcon";
            this.picIcon.Size = new System.Drawing.Size(110, 90);
            this.picIcon.SizeMode = PictureBoxSizeMode.AutoSize;
            this.picIcon.TabIndex = 0;
            this.picIcon.TabStop = false;
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsslLink});
            this.statusStrip1.Location = new System.Drawing.Point(0, 557);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(378, 22);
            this.statusStrip1.TabIndex = 4;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // tsslLink
            // 
            this.tsslLink.IsLink = true;
            this.tsslLink.Name = "tsslLink";
            this.tsslLink.Size = new System.Drawing.Size(200, 17);
            this.tsslLink.Text = "如果扫码或显示异常，请点击此处！";
            this.tsslLink.Click += new EventHandler(this.tsslLink_Click);
            // 
            // timeCount
            // 
            this.timeCount.Interval = 1000;
            this.timeCount.Tick += new System.EventHandler(this.timeCount_Tick);
            // 
            // WeChatBindFrm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(378, 579);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.mainPanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "WeChatBindFrm";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "微信绑定";
            this.Load += new System.EventHandler(this.WeChatBindFrm_Load);
            this.mainPanel.ResumeLayout(false);
            this.mainPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picIcon)).EndInit();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
        /// <summary>
        /// Set by the caller to switch BeginBindCheck and the poll to the force-bind state, action
        /// and name.
        /// </summary>
        public bool ForceBind = false;
        public string ForceBindName = string.Empty;
        private WebBrowser webBrowser;
        public bool NewBind = false;
        public long BindID = 0;
        public string NickName = string.Empty;
        /// <summary>
        /// Seconds left in the external-browser countdown; BeginBindCheck sets it to 120 and the
        /// timer counts it down.
        /// </summary>
        private int count = 0;
        /// <summary>
        /// The action posted to ClientCheck.ashx, either "bindcheck" or "forcebindcheck", chosen by
        /// ForceBind.
        /// </summary>
        private string act = string.Empty;
        /// <summary>
        /// The per-attempt code placed in the state and compared with the code returned by the
        /// server.
        /// </summary>
        private string currentcode = string.Empty;
        /// <summary>
        /// Created on the first poll and reused afterwards; once it exists, each later poll waits 2
        /// seconds before posting.
        /// </summary>
        private HttpHandler loHttp = null;
    }
}
