/*
 * Binds an account through a web bind page shown in an embedded browser, with a QR-code scan
 * polled from a server as a second route. The page calls this form's public JS* methods through
 * ObjectForScripting, and those methods set the outputs and DialogResult. The status-strip link
 * switches to the QR route: one fresh guid goes into the opened URL and every poll, a one-second
 * timer counts down 120 seconds, and a BackgroundWorker posts to the server and restarts itself
 * while the answer is Wait. Callers set ForceBind, ForceBindName, AdminBind and Remark before
 * showing the form and read BindID, Remark, NewBind and NickName after OK.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using System.Web;
using System.Windows.Forms;

using Zoos_Http;

using Newtonsoft.Json.Linq;
using Newtonsoft.Json;

namespace SolteTro.LR.Dialog
{
    [ComVisible(true)]
    [PermissionSet(SecurityAction.Demand, Name = "FullTrust")]
    public partial class WeChatBindFrm : Form
    {
        /// <summary>
        /// These are the values posted as "qr" by the poll. DoWork answers Error for any bindMode
        /// other than these two, so the empty initial value is rejected.
        /// </summary>
        private const string ModeNormal = "normal";
        private const string ModeForce = "force";

        /// <summary>
        /// These pieces are joined into the bind URLs. Fields inside a key's value are separated by
        /// "|", and "&amp;t=" carries DateTime.Now.Ticks so each load yields a different URL.
        /// </summary>
        private const string UrlQuery = "?";
        private const string UrlSeparator = "|";
        private const string PageBindKey = "bind=";
        private const string PageForceBindKey = "forcebind=";
        private const string TipPage = "/tip?";
        private const string AdminSuffix = "|admin";
        private const string VersionSuffix = "&ver=1";
        private const string QrBindKey = "qrbind=";
        private const string QrForceBindKey = "qrforcebind=";
        private const string TicksKey = "&t=";
        private const string PollQuery = "?t=";

        /// <summary>
        /// These tags go in element 0 of the string array DoWork returns. RunWorkerCompleted polls
        /// again on Wait and closes with OK on Complete. Every other tag switches the panel to its
        /// retry state, and element 1 is read only for Info.
        /// </summary>
        private const string ResultWait = "Wait";
        private const string ResultComplete = "Complete";
        private const string ResultMessage = "Info";
        private const string ResultHttpError = "HttpError";
        private const string ResultEmpty = "Empty";
        private const string ResultMismatch = "Mismatch";
        private const string ResultError = "Error";

        /// <summary>
        /// When true, every URL switches to the forcebind/qrforcebind keys built from
        /// ForceBindName. The poll also sends ForceBindName as wxname, and the form shows a second
        /// tip browser and stays on top.
        /// </summary>
        public bool ForceBind = false;

        public string ForceBindName = string.Empty;

        /// <summary>
        /// Filled either by JSBindSuccess from page script or by DoWork when a normal-mode poll
        /// reports success; the caller reads it after DialogResult OK.
        /// </summary>
        public long BindID = 0L;

        /// <summary>
        /// 该次绑定是否为新增
        /// </summary>
        public bool NewBind = false;

        public string NickName = string.Empty;

        /// <summary>
        /// Holds the countdown for the QR route; StartQrBind resets it to 120 and each timer tick
        /// decrements it.
        /// </summary>
        private int secondsLeft = 0;
        /// <summary>
        /// Copied from ForceBind when a QR bind starts and before the worker runs, since DoWork
        /// validates it.
        /// </summary>
        private string bindMode = string.Empty;
        /// <summary>
        /// Generated per QR attempt. The same value goes into the opened URL and each poll, and a
        /// normal-mode success is accepted only when the server echoes it back.
        /// </summary>
        private string bindGuid = string.Empty;
        /// <summary>
        /// Created lazily on the first poll and reused afterwards. Its existence is also what makes
        /// later polls sleep two seconds first.
        /// </summary>
        private wwHttp http = null;
        private IContainer components = null;
        private WebBrowser webBrowser2;
        private WebBrowser webBrowser1;
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel toolStripStatusLabel1;
        private System.Windows.Forms.Timer timer1;
        private BackgroundWorker backgroundWorker2;
        private Panel panel3;
        private LinkLabel labelExpr;
        private Label labelScan;
        private Label labelTip;
        private PictureBox picTip;
        private bool adminBind;
        private string remark;

        /// <summary>
        /// Only LoadBindPage reads this, appending "|admin" to the normal page URL; the QR URL
        /// ignores it.
        /// </summary>
        public bool AdminBind
        {
            get { return adminBind; }
            set { adminBind = value; }
        }

        /// <summary>
        /// 设置备注
        /// </summary>
        public string Remark
        {
            // Sent URL-encoded in the page URL and Base64-encoded in the QR URL, and overwritten
            // with the server's remark on a successful bind.
            get { return remark; }
            set { remark = value; }
        }


        public WeChatBindFrm()
        {        
            InitializeComponent();
            this.Font = UIHelper.GetDefaultFont();
            this.ShowInTaskbar = false;
        }

        /// <summary>
        /// Writes a DWORD under the FEATURE_BROWSER_EMULATION key in HKLM, named after the current
        /// process plus ".exe". The major version of the WebBrowser control picks the value: 9
        /// gives 9999, any other nonzero major gives 8888, and an unparsable major keeps 9999. Any
        /// failure, such as lacking rights to open the key for writing, is swallowed, so the dialog
        /// still loads.
        /// </summary>
        public void SetIEVersion()
        {
            int ieversion = 9999;
            int ownie = 8888;
            try
            {
                String exename = System.Diagnostics.Process.GetCurrentProcess().ProcessName + ".exe";
                string key = @"Software\Microsoft\Internet Explorer\MAIN\FeatureControl\FEATURE_BROWSER_EMULATION";
                Microsoft.Win32.RegistryKey reg = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(key, Microsoft.Win32.RegistryKeyPermissionCheck.ReadWriteSubTree);

                Version v = webBrowser2.Version;
                int value = ieversion;

                // Example: a control version of 11.0.9600.x splits to "11", so value becomes 8888.
                string[] vv = v.ToString().Split('.');
                int ver = 0;
                Int32.TryParse(vv[0], out ver);
                if (ver != 0)
                {
                    // 除IE9外都按IE8模式显示
                    value = ver == 9 ? ieversion : ownie;
                }

                // OpenSubKey returns null when the key is absent, and then nothing is written.
                if (reg != null)
                {
                    reg.SetValue(exename, value, Microsoft.Win32.RegistryValueKind.DWord);
                    reg.Close();
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Handlers and ObjectForScripting are set before LoadBindPage, so the first page load
        /// reaches them and page script can call the JS* methods. Force mode additionally shows the
        /// tip browser, an icon and TopMost.
        /// </summary>
        private void frmWXBind_Load(object sender, EventArgs e)
        {
            toolStripStatusLabel1.Text = LangText.BackText();
            panel3.Visible = false;

            SetIEVersion();
            this.FormBorderStyle = FormBorderStyle.FixedSingle;

            webBrowser2.ObjectForScripting = this;
            webBrowser2.DocumentCompleted += new WebBrowserDocumentCompletedEventHandler(webBrowser_DocumentCompleted);
            webBrowser1.ObjectForScripting = this;
            webBrowser1.DocumentCompleted += new WebBrowserDocumentCompletedEventHandler(webBrowser_DocumentCompleted);

            LoadBindPage();

            if (!ForceBind)
                return;

            webBrowser1.Visible = true;
            this.ShowIcon = true;
            this.Icon = AppIcons.online;
            this.TopMost = true;
        }


        /// <summary>
        /// Builds and navigates the main page URL; the JS retry callbacks also use it to reload.
        /// Normal example: oauth_url?bind=&lt;websiteid&gt;|&lt;Base64
        /// loginname&gt;|&lt;sn&gt;|&lt;encoded remark&gt;|admin&amp;ver=1&amp;t=&lt;ticks&gt;,
        /// with "|admin" only when AdminBind is set. In force mode that URL is replaced by
        /// oauth_url?forcebind=&lt;websiteid&gt;|&lt;Base64 ForceBindName&gt;&amp;t=&lt;ticks&gt;,
        /// and webBrowser1 loads the same key from the /tip page.
        /// </summary>
        private void LoadBindPage()
        {
            // Hides the QR panel in case a retry comes after the QR route was shown.
            panel3.Visible = false;

            string url = PublicData.Instance.oauth_url + UrlQuery;
            url = url + PageBindKey + Properties.Settings.Default.websiteid + UrlSeparator + CheckData.Base64Encode(Properties.Settings.Default.loginname) + UrlSeparator + PublicData.Instance.sn;
            url = url + UrlSeparator + HttpUtility.UrlEncode(Remark);
            if (AdminBind)
            {
                url = url + AdminSuffix;
            }
            url = url + VersionSuffix;

            if (ForceBind)
            {
                //强制绑定
                url = PublicData.Instance.oauth_url + UrlQuery;
                url = url + PageForceBindKey + Properties.Settings.Default.websiteid + UrlSeparator + CheckData.Base64Encode(ForceBindName);
            }

            url = url + TicksKey + DateTime.Now.Ticks.ToString();
            webBrowser2.Navigate(url);

            if (!ForceBind)
                return;

            webBrowser1.Visible = true;
            string tipUrl = PublicData.Instance.oauth_url + TipPage;
            tipUrl = tipUrl + PageForceBindKey + Properties.Settings.Default.websiteid + UrlSeparator + CheckData.Base64Encode(ForceBindName);
            tipUrl = tipUrl + TicksKey + DateTime.Now.Ticks.ToString();
            webBrowser1.Navigate(tipUrl);
        }

        /// <summary>
        /// Shared by both browsers. Only a non-empty document in webBrowser2 whose host contains
        /// open.weixin.qq.com gets hover handlers, which fade the tip window in beside this form
        /// and out again. The name compared is the Name set in InitializeComponent, and exceptions
        /// are logged, not rethrown.
        /// </summary>
        private void webBrowser_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            try
            {
                WebBrowser browser = sender as WebBrowser;

                if (browser == null || browser.Document == null || browser.Document.Body == null)
                {
                    return;
                }
                if (string.IsNullOrEmpty(browser.Document.Body.InnerHtml))
                {
                    return;
                }
                if (string.Compare(browser.Name, "webBrowser2") != 0)
                {
                    return;
                }
                if (browser.Url.Host.IndexOf("open.weixin.qq.com") <= -1)
                {
                    return;
                }

                webBrowser2.Document.Body.MouseLeave += new HtmlElementEventHandler(Body_MouseLeave);

                webBrowser2.Document.Body.MouseOver += new HtmlElementEventHandler(Body_MouseOver);
            }
            catch (System.Exception ex)
            {
                MyDeBug.debug("微信绑定出现异常：" + ex.ToString());
            }
        }

        private void Body_MouseOver(object sender, HtmlElementEventArgs e)
        {
            // Places the tip 10 pixels to the right of this form's right edge, level with its top.
            frmWXVerifyTip.Instance.Fadein(new Point(this.Location.X + this.Width + 10, this.Location.Y));
        }

        private void Body_MouseLeave(object sender, HtmlElementEventArgs e)
        {
            frmWXVerifyTip.Instance.Fadeout();
        }

        /// <summary>
        /// Reads the document's parentWindow and then its external property through late-bound
        /// reflection, then sets a zoom property on the result to 0.5. Any failure along that chain
        /// is ignored.
        /// </summary>
        private void SetZoom()
        {
            try
            {
                HtmlDocument document = webBrowser2.Document;
                object parentWindow;
                parentWindow = document.GetType().InvokeMember("parentWindow",
                    System.Reflection.BindingFlags.GetProperty,
                    null, document, null);
                object window;
                window = parentWindow.GetType().InvokeMember("external",
                    System.Reflection.BindingFlags.GetProperty,
                    null, parentWindow, null);
                window.GetType().InvokeMember("zoom",
                    System.Reflection.BindingFlags.SetProperty,
                    null, window, new object[] { 0.5 });
            }
            catch { }
        }

        /// <summary>
        /// Page script calls this through ObjectForScripting, so it must stay public and its
        /// parameter order must match the page's call. All four values arrive as strings, and isnew
        /// counts as new only when it converts to 1. Setting DialogResult closes a modally shown
        /// dialog with OK.
        /// </summary>
        public void JSBindSuccess(string bindid, string remark, string isnew, string nickname)
        {
            //扫描二维码后触发
            try
            {
                BindID = CheckData.Check_Long(bindid);
                Remark = remark;
                NewBind = CheckData.Check_Int(isnew) == 1;
                NickName = nickname;
                this.DialogResult = DialogResult.OK;
            }
            catch (System.Exception ex)
            {
                MyDeBug.debug("微信绑定出现异常：" + ex.ToString());
            }

        }

        public void JSBindCancel()
        {
            this.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Both retry callbacks rebuild the URL with new ticks through LoadBindPage.
        /// </summary>
        public void JSBindRetry()
        {
            LoadBindPage();
        }

        public void JSForceBindSuccess()
        {
            this.DialogResult = DialogResult.OK;
        }

        public void JSForceBindRetry()
        {
            LoadBindPage();
        }

        public void JSForceBindCancel()
        {
            this.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Lets the page hide the tip strip, leaving webBrowser2 to fill the form.
        /// </summary>
        public void JSForceBindHideTip()
        {
            webBrowser1.Visible = false;
        }

        /// <summary>
        /// Hides the status strip, both browsers and the tip window so the QR panel is the only
        /// visible content, then starts the QR route.
        /// </summary>
        private void toolStripStatusLabel1_Click(object sender, EventArgs e)
        {
            try
            {
                statusStrip1.Visible = false;
                webBrowser2.Visible = false;
                webBrowser1.Visible = false;

                frmWXVerifyTip.Instance.Hide();

                StartQrBind();
            }
            catch (System.Exception ex)
            {
                MyDeBug.debug("微信绑定出现异常111：" + ex.ToString());
            }

        }

        /// <summary>
        /// Generates the guid, builds the QR URL, shows the panel with a 120-second countdown, and
        /// starts the timer and the first poll before opening the URL. Format "N" gives 32 hex
        /// digits without hyphens, so the guid cannot contain the "|" separator. Normal example:
        /// oauth_url?qrbind=&lt;websiteid&gt;|&lt;Base64 loginname&gt;|&lt;sn&gt;|&lt;Base64
        /// remark&gt;|&lt;guid&gt;&amp;ver=1&amp;t=&lt;ticks&gt;; force mode uses
        /// qrforcebind=&lt;websiteid&gt;|&lt;Base64
        /// ForceBindName&gt;|&lt;guid&gt;&amp;t=&lt;ticks&gt;.
        /// </summary>
        private void StartQrBind()
        {

            try
            {
                bindGuid = Guid.NewGuid().ToString("N");

                string url;
                if (ForceBind)
                {
                    url = PublicData.Instance.oauth_url + UrlQuery;
                    url = url + QrForceBindKey + Properties.Settings.Default.websiteid + UrlSeparator + CheckData.Base64Encode(ForceBindName) + UrlSeparator + bindGuid;
                }
                else
                {
                    url = PublicData.Instance.oauth_url + UrlQuery;
                    url = url + QrBindKey + Properties.Settings.Default.websiteid + UrlSeparator + CheckData.Base64Encode(Properties.Settings.Default.loginname) + UrlSeparator + PublicData.Instance.sn;
                    url = url + UrlSeparator + CheckData.Base64Encode(Remark) + UrlSeparator + bindGuid + VersionSuffix;
                }

                url = url + TicksKey + DateTime.Now.Ticks.ToString();

                labelTip.Text = LangText.ScanTipText();
                secondsLeft = 120;
                labelScan.Text = string.Format(LangText.CountdownFormat(), secondsLeft);

                panel3.Dock = DockStyle.Fill;
                panel3.Visible = true;
                labelScan.Visible = true;
                panel3.BringToFront();

                timer1.Start();
                labelExpr.Visible = false;

                // Must be set before RunWorkerAsync, because DoWork reads it on the worker thread.
                bindMode = ForceBind ? ModeForce : ModeNormal;

                backgroundWorker2.RunWorkerAsync();
                UIHelper.OpenUrl(url);
            }
            catch (System.Exception ex)
            {
                MyDeBug.debug("微信绑定出现异常：" + ex.ToString());

            }

        }

        /// <summary>
        /// The expired-code link restarts the QR route only when no poll is running, since
        /// RunWorkerAsync throws InvalidOperationException on a busy worker.
        /// </summary>
        private void labelExpr_Click(object sender, EventArgs e)
        {
            if (!backgroundWorker2.IsBusy)
            {
                StartQrBind();
            }
        }


        /// <summary>
        /// Runs every 1000 ms. Starting from 120, the label shows 119 after the first tick and 0
        /// after the 120th. The 121st tick cancels any pending poll and closes the dialog with
        /// Cancel.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            if (secondsLeft > 0)
            {
                secondsLeft--;
                labelScan.Text = string.Format(LangText.CountdownFormat(), secondsLeft);
            }
            else
            {
                if (backgroundWorker2.IsBusy)
                {
                    backgroundWorker2.CancelAsync();
                }

                this.DialogResult = DialogResult.Cancel;
            }

        }

        /// <summary>
        /// Runs on a worker thread and makes one poll per run. The first run creates the client
        /// with no delay, and later runs sleep two seconds first, so polls come roughly every two
        /// seconds plus request time. The JSON reply maps to a result array: Error true gives Info
        /// with Result, status 0 gives Wait, status 1 gives Complete or Mismatch, status 2 gives
        /// Info with data.msg, and anything else or any exception gives Error.
        /// </summary>
        private void backgroundWorker2_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                BackgroundWorker worker = sender as BackgroundWorker;

                // Cancellation is checked only here, before the sleep and the request; a run
                // already past this point finishes its request.
                if (worker.CancellationPending)
                {
                    e.Cancel = true;
                    return;
                }

                if (http != null)
                {
                    System.Threading.Thread.Sleep(2000);
                }
                else
                {
                    http = new wwHttp();
                    http.PostMode = 2;
                    http.KeepAlive = true;
                }

                http.AddPostKey("action", "");

                if (bindMode != ModeNormal && bindMode != ModeForce)
                {
                    e.Result = new string[] { ResultError };
                    return;
                }

                http.AddPostKey("qr", bindMode);
                http.AddPostKey("wechatid", Properties.Settings.Default.websiteid);
                http.AddPostKey("wxname", ForceBind ? ForceBindName : Properties.Settings.Default.loginname);
                http.AddPostKey("guid", bindGuid);

                // The ticks in the query keep each poll URL distinct.
                string response = http.GetUrl(PublicData.Instance.oauth_url + PollQuery + DateTime.Now.Ticks.ToString());

                if (http.Error)
                {
                    MyDeBug.debug("微信绑定出现异常：" + http.ErrorMsg);
                    e.Result = new string[] { ResultHttpError };
                    return;
                }

                JObject json = JsonConvert.DeserializeObject(response) as JObject;

                if (json == null)
                {
                    e.Result = new string[] { ResultEmpty };
                    return;
                }

                if (CheckData.Check_Bool(json["Error"]))
                {
                    e.Result = new string[] { ResultMessage, json["Result"].ToString() };
                    return;
                }

                int status = CheckData.Check_Int(json["data"]["status"]);
                string guid = json["data"]["guid"].ToString();

                if (status == 0)                               //等待扫描
                {
                    e.Result = new string[] { ResultWait };
                    return;
                }

                if (status == 1)                               //成功
                {
                    // Force mode accepts success without comparing the guid.
                    if (bindMode == ModeForce)
                    {
                        e.Result = new string[] { ResultComplete };
                    }
                    else if (string.Compare(bindGuid, guid) != 0)
                    {
                        e.Result = new string[] { ResultMismatch };
                    }
                    else if (bindMode != ModeNormal)
                    {
                        e.Result = new string[] { ResultComplete };
                    }
                    else
                    {
                        // Only a normal-mode success with a matching guid copies the bind details,
                        // and these writes happen on the worker thread before RunWorkerCompleted
                        // runs. Example: a detail ISNEW of 1 sets NewBind true.
                        BindID = CheckData.Check_Long(json["data"]["detail"]["bindid"]);
                        Remark = json["data"]["detail"]["remark"].ToString();
                        NewBind = CheckData.Check_Int(json["data"]["detail"]["ISNEW"]) == 1;
                        NickName = json["data"]["detail"]["nickname"].ToString();

                        e.Result = new string[] { ResultComplete };
                    }
                    return;
                }

                if (status == 2)
                {
                    e.Result = new string[] { ResultMessage, json["data"]["msg"].ToString() };
                    return;
                }

                e.Result = new string[] { ResultError };
            }
            catch (System.Exception ex)
            {
                e.Result = new string[] { ResultError };

                MyDeBug.debug("微信绑定出现异常：" + ex.ToString());
            }
        }


        /// <summary>
        /// Runs back on the UI thread. A cancelled run, which comes from the timeout, does nothing
        /// more. Wait starts the next poll, which is how polling repeats, and Complete closes with
        /// OK using the fields DoWork filled. Every other tag stops the countdown, swaps the
        /// countdown label for the retry link and shows an error tip. Only Info adds the server
        /// message, while Mismatch, HttpError, Empty and Error get the generic tip.
        /// </summary>
        private void backgroundWorker2_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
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

                if (result[0] == ResultWait)
                {
                    backgroundWorker2.RunWorkerAsync();
                }
                else if (result[0] == ResultComplete)
                {
                    this.DialogResult = DialogResult.OK;
                }
                else
                {
                    timer1.Stop();
                    labelScan.Visible = false;
                    labelExpr.Visible = true;

                    if (result[0] == ResultMessage)
                    {
                        labelTip.Text = "绑定出错：" + result[1] + "，请重试";
                    }
                    else
                    {
                        labelTip.Text = "绑定出错，请重试";
                    }
                }
            }
            catch (System.Exception ex)
            {
                MyDeBug.debug("微信绑定出现异常：" + ex.ToString());

            }

        }


        /// <summary>
        /// Disposes the designer container, which owns timer1.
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
        /// Lays out the form: webBrowser2 fills it, webBrowser1 is a 100-pixel strip docked at the
        /// top that starts hidden, and panel3 holds the QR tip, countdown and retry link. The
        /// worker's WorkerSupportsCancellation setting is what timer1_Tick relies on when it calls
        /// CancelAsync.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.webBrowser2 = new System.Windows.Forms.WebBrowser();
            this.webBrowser1 = new System.Windows.Forms.WebBrowser();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.backgroundWorker2 = new System.ComponentModel.BackgroundWorker();
            this.panel3 = new System.Windows.Forms.Panel();
            this.labelExpr = new System.Windows.Forms.LinkLabel();
            this.labelScan = new System.Windows.Forms.Label();
            this.labelTip = new System.Windows.Forms.Label();
            this.picTip = new System.Windows.Forms.PictureBox();
            this.statusStrip1.SuspendLayout();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picTip)).BeginInit();
            this.SuspendLayout();
            // 
            // webBrowser2
            // 
            this.webBrowser2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.webBrowser2.IsWebBrowserContextMenuEnabled = false;
            this.webBrowser2.Location = new System.Drawing.Point(0, 100);
            this.webBrowser2.MinimumSize = new System.Drawing.Size(20, 20);
            this.webBrowser2.Name = "webBrowser2";
            this.webBrowser2.ScriptErrorsSuppressed = true;
            this.webBrowser2.ScrollBarsEnabled = false;
            this.webBrowser2.Size = new System.Drawing.Size(394, 505);
            this.webBrowser2.TabIndex = 0;
            this.webBrowser2.WebBrowserShortcutsEnabled = false;
            // 
            // webBrowser1
            // 
            this.webBrowser1.Dock = System.Windows.Forms.DockStyle.Top;
            this.webBrowser1.Location = new System.Drawing.Point(0, 0);
            this.webBrowser1.MinimumSize = new System.Drawing.Size(20, 20);
            this.webBrowser1.Name = "webBrowser1";
            this.webBrowser1.ScriptErrorsSuppressed = true;
            this.webBrowser1.ScrollBarsEnabled = false;
            this.webBrowser1.Size = new System.Drawing.Size(394, 100);
            this.webBrowser1.TabIndex = 3;
            this.webBrowser1.Visible = false;
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel1});
            this.statusStrip1.Location = new System.Drawing.Point(0, 580);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(394, 25);
            this.statusStrip1.TabIndex = 4;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.IsLink = true;
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(249, 20);
            this.toolStripStatusLabel1.Text = "返回";
            this.toolStripStatusLabel1.Click += new System.EventHandler(this.toolStripStatusLabel1_Click);
            // 
            // timer1
            // 
            this.timer1.Interval = 1000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // backgroundWorker2
            // 
            this.backgroundWorker2.WorkerReportsProgress = true;
            this.backgroundWorker2.WorkerSupportsCancellation = true;
            this.backgroundWorker2.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker2_DoWork);
            this.backgroundWorker2.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker2_RunWorkerCompleted);
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.Color.FromArgb(74, 74, 74);
            this.panel3.Controls.Add(this.labelExpr);
            this.panel3.Controls.Add(this.labelScan);
            this.panel3.Controls.Add(this.labelTip);
            this.panel3.Controls.Add(this.picTip);
            this.panel3.Location = new System.Drawing.Point(0, 105);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(394, 471);
            this.panel3.TabIndex = 5;
            // 
            // labelExpr
            // 
            this.labelExpr.BackColor = System.Drawing.Color.Transparent;
            this.labelExpr.DisabledLinkColor = System.Drawing.SystemColors.ControlLight;
            this.labelExpr.Font = new System.Drawing.Font("微软雅黑", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelExpr.ForeColor = System.Drawing.SystemColors.ControlLight;
            this.labelExpr.LinkColor = System.Drawing.SystemColors.ControlLight;
            this.labelExpr.Location = new System.Drawing.Point(0, 392);
            this.labelExpr.Name = "labelScan";
            this.labelExpr.Size = new System.Drawing.Size(394, 23);
            this.labelExpr.TabIndex = 3;
            this.labelExpr.TabStop = true;
            this.labelExpr.Text = "二维码失效，要重新绑定，请单击重新绑定！";
            this.labelExpr.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.labelExpr.VisitedLinkColor = System.Drawing.SystemColors.ControlLight;
            this.labelExpr.Click += new System.EventHandler(this.labelExpr_Click);
            // 
            // labelScan
            // 
            this.labelScan.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelScan.ForeColor = System.Drawing.SystemColors.ControlLight;
            this.labelScan.Location = new System.Drawing.Point(3, 345);
            this.labelScan.Name = "labelScan";
            this.labelScan.Size = new System.Drawing.Size(391, 15);
            this.labelScan.TabIndex = 2;
            this.labelScan.Text = "labelScan";
            this.labelScan.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // labelTip
            // 
            this.labelTip.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.labelTip.Font = new System.Drawing.Font("微软雅黑", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelTip.ForeColor = System.Drawing.SystemColors.ControlLight;
            this.labelTip.Location = new System.Drawing.Point(3, 238);
            this.labelTip.Name = "labelTip";
            this.labelTip.Size = new System.Drawing.Size(388, 37);
            this.labelTip.TabIndex = 1;
            this.labelTip.Text = "正在登录服务器";
            this.labelTip.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // picTip
            // 
            this.picTip.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.picTip.Image = global::SolteTro.LR.Properties.Resources.wxtip;
            this.picTip.Location = new System.Drawing.Point(142, 76);
            this.picTip.Name = "picTip";
            this.picTip.Size = new System.Drawing.Size(110, 90);
            this.picTip.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.picTip.TabIndex = 0;
            this.picTip.TabStop = false;
            // 
            // frmWXBind
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(394, 605);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.webBrowser2);
            this.Controls.Add(this.webBrowser1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmWXBind";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "微信绑定";
            this.Load += new System.EventHandler(this.frmWXBind_Load);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picTip)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
