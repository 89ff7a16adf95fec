namespace SolteTro.LR.Dialog
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.IO;
    using System.Runtime.CompilerServices;
    using System.Text;
    using System.Text.RegularExpressions;
    using System.Threading;
    using System.Windows.Forms;
    using SolteTro.LR.Properties;
    using SolteTro.LR.WinUI;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;
    using Zoos_Http;
    using FontProvider = hul4eVQ6XcE1Hgiqx58.cqhitEQiZo21CKuelwN;
    using LangText = KZK18UQeJseKtpCT9Fk.VWL2u5QuV8dWFeFiTkP;

    public partial class WeChatHistoryAuthFrm : Form
    {
        private ShowImageDel m_showImage;
        private ShowStateDel m_showState;
        private ShowText m_showText;
        private Thread m_DialogThread = null;
        private bool m_CanClose = false;
        private IContainer components = null;
        private TabControl tabControl1;
        private TabPage tabPage1;
        private TabPage tabPage2;
        private PictureBox picqrcode;
        private Label label2;
        private LinkLabel linkLabel1;
        private TextBox txtRedirectUrl;
        private Label label5;
        private LinkLabel linkLabel2;
        private Button btnJQCode;
        private Panel panel1;
        private Label label6;
        private Panel panel3;
        private Label lbtitle;
        private Label lbShopname;
        private Label lbtime;
        private Label lbid;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public WeChatHistoryAuthFrm()
        {
            this.InitializeComponent();
            this.m_CanClose = false;
            this.Font = FontProvider.Qh8EjJb9nPX();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AdvForm_Load(object sender, EventArgs e)
        {
            if (PublicData.Instance.loginwinkind == 0)
            {
                this.tabControl1.TabPages.Remove(this.tabPage2);
            }
            this.m_showImage = new ShowImageDel(this.ShowImage);
            this.m_showState = new ShowStateDel(this.ShowState);
            this.m_showText = new ShowText(this.ShowSPS);
            this.label2.Text = LangText.SZUSHEhfu8l();
            this.label2.ForeColor = Color.Red;
            this.picqrcode.Image = Resources.fNgGxH1mVl();
            this.linkLabel1.Visible = false;
            this.label6.Visible = false;
            this.m_DialogThread = new Thread(new ThreadStart(this.AdvThreadFun));
            this.m_DialogThread.IsBackground = true;
            this.m_DialogThread.Start();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ShowImage(byte[] bytes)
        {
            if (null != bytes)
            {
                this.picqrcode.Image = Bitmap.FromStream(new MemoryStream(bytes));
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ShowState(string state, string wx_errcode, string wx_code)
        {
            if (string.IsNullOrEmpty(state))
            {
                if (string.IsNullOrEmpty(wx_errcode))
                {
                    return;
                }
                this.picqrcode.Image = Resources.Uh7Gk4ICs6();
                if (wx_errcode == "Error")
                {
                    this.label2.Text = LangText.XTZSHmcYsOf();
                    this.label2.ForeColor = Color.Green;
                }
                if (wx_errcode == "OK")
                {
                    this.label2.ForeColor = Color.Green;
                    this.label2.Text = LangText.FaoSHUobMQI();
                }
                if (wx_errcode == "NONE")
                {
                    this.label2.ForeColor = Color.Red;
                    this.label2.Text = LangText.x8wSHYqJMkX();
                }
                return;
            }
            if (state.StartsWith("Err"))
            {
                MyDeBug.debug("微信授权出错：" + state + (string.IsNullOrEmpty(wx_errcode) ? "" : ("，" + wx_errcode)));
                this.linkLabel1.Visible = true;
                this.label2.ForeColor = Color.Red;
                this.picqrcode.Image = Resources.cY3GT7PRer();
                if (string.IsNullOrEmpty(wx_errcode))
                {
                    this.label2.Text = LangText.jIuSHksKYMd();
                }
                else if (wx_errcode == "unauthorized")
                {
                    this.label2.Text = LangText.d21SHcp56LW();
                }
                else if (wx_errcode == "expired")
                {
                    this.label2.Text = LangText.a4OSHgN8rmL();
                }
                else if (wx_errcode == "nouser")
                {
                    this.label2.Text = LangText.FZFSHx0tDq5();
                }
                else if (wx_errcode == "noshop")
                {
                    this.label2.Text = LangText.FhrSHT54rqn();
                }
                else if (wx_errcode == "timeout")
                {
                    this.label2.Text = LangText.jIuSHksKYMd();
                }
                else
                {
                    this.label2.Text = LangText.jIuSHksKYMd();
                }
            }
            if (state == "Success")
            {
                base.DialogResult = DialogResult.OK;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void WxShowDlg(string state, string wx_errcode, string wx_code)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(this.m_showState, new object[] { state, wx_errcode, wx_code });
            }
            else
            {
                this.m_showState(state, wx_errcode, wx_code);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AdvThreadFun()
        {
            try
            {
                this.m_CanClose = true;
                string baseUrl = "http://wx.platform.example";
                string str = baseUrl + "/index.php?m=wxdata&a=wxacode";
                WXOauth oauth = new WXOauth {
                    _Referer = str
                };
                byte[] bytes = oauth.SendGetRequest(str);
                string arg = Encoding.UTF8.GetString(bytes);
                string pattern = @"<img\s+[^>]*src=""(?<url>[^""]*)""[^>]*>";
                Regex regex = new Regex(pattern, RegexOptions.IgnoreCase);
                Match match = regex.Match(arg);
                string text = string.Empty;
                if (match.Success)
                {
                    text = baseUrl + match.Groups["url"].Value;
                }
                else
                {
                    this.m_CanClose = false;
                    this.WxShowDlg("ErrData", null, null);
                    return;
                }
                bytes = oauth.SendGetRequest(text);
                if (bytes != null)
                {
                    if (this.InvokeRequired)
                    {
                        this.Invoke(this.m_showImage, new object[] { bytes });
                    }
                    else
                    {
                        this.m_showImage(bytes);
                    }
                }
                else
                {
                    this.m_CanClose = false;
                    this.WxShowDlg("ErrResult", null, null);
                    return;
                }
                str = "";
                pattern = @"<a href=""(?<url>[^""]*)""";
                regex = new Regex(pattern, RegexOptions.IgnoreCase);
                match = regex.Match(arg);
                if (match.Success)
                {
                    str = match.Groups["url"].Value;
                }
                else
                {
                    this.m_CanClose = false;
                    this.WxShowDlg("ErrRedirect", null, null);
                    return;
                }
                str = str.Replace("&amp;", "&");
                string tagData = string.Empty;
                string state = string.Empty;
                string[] strArray = null;
                while (this.m_CanClose)
                {
                    try
                    {
                        bytes = oauth.SendGetRequest(str + ((tagData == "") ? "" : ("&tagData=" + tagData)), 8000);
                        arg = Encoding.UTF8.GetString(bytes);
                        strArray = arg.Split(new char[] { ';' });
                        if (strArray.Length > 1)
                        {
                            tagData = strArray[0].Split(new char[] { '=' })[1];
                            state = strArray[1].Split(new char[] { '=' })[1].Trim(new char[] { '\'' });
                        }
                    }
                    catch
                    {
                        Thread.Sleep(600);
                        continue;
                    }
                    switch (tagData)
                    {
                        case "Error":
                            this.m_CanClose = false;
                            this.WxShowDlg(null, tagData, state);
                            try
                            {
                                Zoos_Http.wwHttp oSocketHttp = new Zoos_Http.wwHttp();
                                oSocketHttp.PostMode = 2;
                                oSocketHttp.KeepAlive = true;
                                string sUrl = PublicData.Instance.oauth_url + "/index.php?m=localdata&r=griddata222";
                                sUrl = sUrl + "&t=" + DateTime.Now.Ticks.ToString();
                                oSocketHttp.AddPostKey("datatype", "authorize");
                                oSocketHttp.AddPostKey("Json", state);
                                oSocketHttp.AddPostKey("websiteid", Settings.Default.websiteid);
                                oSocketHttp.AddPostKey("loginname", Settings.Default.loginname);
                                oSocketHttp.AddPostKey("sn", PublicData.Instance.sn);
                                string sRet = oSocketHttp.GetUrl(sUrl);
                                if (oSocketHttp.Error)
                                {
                                    MyDeBug.debug("对接失败：" + oSocketHttp.ErrorMsg);
                                    this.WxShowDlg("ErrHttp", null, null);
                                    return;
                                }
                                JObject obj2 = JsonConvert.DeserializeObject(sRet) as JObject;
                                if (null == obj2)
                                {
                                    this.WxShowDlg("ErrJson", null, null);
                                    return;
                                }
                                if (CheckData.Check_Bool(obj2["Error"]))
                                {
                                    this.WxShowDlg("ErrServer", CheckData.Check_String(obj2["msg"]), null);
                                    return;
                                }
                                this.WxShowDlg("Success", null, null);
                            }
                            catch (Exception exception)
                            {
                                MyDeBug.debug("刷新token出错：126," + exception.ToString());
                            }
                            return;

                        case "OK":
                            this.WxShowDlg(null, tagData, state);
                            break;

                        case "NONE":
                            this.WxShowDlg(null, tagData, state);
                            break;

                        case "FAIL":
                        case "HAVE":
                            this.AdvThreadFun();
                            return;

                        case "HAVE-2":
                            Thread.Sleep(1000);
                            break;

                        default:
                            Thread.Sleep(1000);
                            break;
                    }
                }
            }
            catch (ThreadAbortException)
            {
            }
            catch (Exception exception)
            {
                this.m_CanClose = false;
                this.WxShowDlg("ErrException", null, null);
                MyDeBug.debug("刷新token出错：126," + exception.ToString());
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AuthorizinFun(string Json)
        {
            try
            {
                Zoos_Http.wwHttp oSocketHttp = new Zoos_Http.wwHttp();
                oSocketHttp.PostMode = 2;
                oSocketHttp.KeepAlive = true;
                oSocketHttp.HandleCookies = true;
                string sUrl = PublicData.Instance.oauth_url + "/index.php?m=localdata&r=griddata222";
                sUrl = sUrl + "&t=" + DateTime.Now.Ticks.ToString();
                oSocketHttp.AddPostKey("datatype", "getweburl");
                oSocketHttp.AddPostKey("Json", Json);
                string str = oSocketHttp.GetUrl(sUrl);
                if (oSocketHttp.Error)
                {
                    MyDeBug.debug("刷新授权错误：" + oSocketHttp.ErrorMsg);
                    this.WxShowDlg("ErrHttp", null, null);
                    return;
                }
                JObject obj2 = JsonConvert.DeserializeObject(str) as JObject;
                if (null == obj2)
                {
                    this.WxShowDlg("ErrJson", null, null);
                    return;
                }
                if (CheckData.Check_Bool(obj2["Error"]))
                {
                    this.WxShowDlg("ErrServer", CheckData.Check_String(obj2["msg"]), null);
                    return;
                }
                oSocketHttp.AddPostKey("Json2", "");
                sUrl = PublicData.Instance.oauth_url + "/index.php?m=localdata&r=griddata222";
                sUrl = sUrl + "&t=" + DateTime.Now.Ticks.ToString();
                oSocketHttp.AddPostKey("datatype", "gettoken");
                oSocketHttp.AddPostKey("websiteid", "0");
                str = oSocketHttp.GetUrl(sUrl);
                if (oSocketHttp.Error)
                {
                    MyDeBug.debug("刷新授权错误：" + oSocketHttp.ErrorMsg);
                    this.WxShowDlg("ErrHttp", null, null);
                    return;
                }
                obj2 = JsonConvert.DeserializeObject(str) as JObject;
                if (null == obj2)
                {
                    this.WxShowDlg("ErrJson", null, null);
                    return;
                }
                if (CheckData.Check_Bool(obj2["Error"]))
                {
                    this.WxShowDlg("ErrServer", CheckData.Check_String(obj2["msg"]), null);
                    return;
                }
                this.WxShowDlg("Success", null, null);
            }
            catch (Exception)
            {
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OauthFun(string Json)
        {
            try
            {
                Zoos_Http.wwHttp oSocketHttp = new Zoos_Http.wwHttp();
                oSocketHttp.PostMode = 2;
                oSocketHttp.KeepAlive = true;
                oSocketHttp.HandleCookies = true;
                string sUrl = PublicData.Instance.oauth_url + "/index.php?m=localdata&r=griddata222";
                sUrl = sUrl + "&t=" + DateTime.Now.Ticks.ToString();
                oSocketHttp.AddPostKey("datatype", "refreshtoken");
                oSocketHttp.AddPostKey("Json", Json);
                oSocketHttp.AddPostKey("kuaijie", "1");
                oSocketHttp.AddPostKey("websiteid", Settings.Default.websiteid);
                oSocketHttp.AddPostKey("loginname", Settings.Default.loginname);
                string str3 = oSocketHttp.GetUrl(sUrl);
                if (oSocketHttp.Error)
                {
                    MyDeBug.debug("刷新授权错误：" + oSocketHttp.ErrorMsg);
                    this.WxShowDlg("ErrHttp", null, null);
                    return;
                }
                JObject obj2 = JsonConvert.DeserializeObject(str3) as JObject;
                if (null == obj2)
                {
                    this.WxShowDlg("ErrJson", null, null);
                    return;
                }
                if (CheckData.Check_Bool(obj2["Error"]))
                {
                    this.WxShowDlg("ErrServer", CheckData.Check_String(obj2["msg"]), null);
                    return;
                }
                this.WxShowDlg("Success", null, null);
            }
            catch (Exception)
            {
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void linkLabel1_Click(object sender, EventArgs e)
        {
            try
            {
                this.linkLabel1.Visible = false;
                this.label2.Text = LangText.SZUSHEhfu8l();
                this.label2.ForeColor = Color.Red;
                this.picqrcode.Image = Resources.fNgGxH1mVl();
                this.m_DialogThread = null;
                this.m_DialogThread = new Thread(new ThreadStart(this.AdvThreadFun));
                this.m_DialogThread.IsBackground = true;
                this.m_DialogThread.Start();
            }
            catch (ThreadAbortException)
            {
            }
            catch (Exception exception)
            {
                MyDeBug.debug("刷新微信授权二维码出错：" + exception.ToString());
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void frmWXHistoryAuth_FormClosing(object sender, FormClosingEventArgs e)
        {
            this.m_CanClose = false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ShowSPS(string act, string state, object obj)
        {
            try
            {
                if (act != "VerifyToken")
                {
                    return;
                }
                if (state == "Success")
                {
                    base.DialogResult = DialogResult.OK;
                    return;
                }
                string text;
                if (state == "ErrResult")
                {
                    string msg = obj.ToString();
                    if ((msg == "unbound") || (msg == "notfound"))
                    {
                        text = LangText.uYFSHecZ6uS();
                    }
                    else if (msg == "invalid")
                    {
                        text = LangText.RVpSHJx3Tv5();
                    }
                    else
                    {
                        text = LangText.A4tSH4rdxqa();
                    }
                }
                else
                {
                    text = LangText.ejESHnGCIyn();
                }
                MyDeBug.debug("关联绑定结果：" + state + ":" + ((obj == null) ? "" : obj.ToString()));
                this.tabControl1.Enabled = true;
                this.btnJQCode.Enabled = true;
                this.txtRedirectUrl.Enabled = true;
                MessageBox.Show(text, LangText.jrDSHQwF9wb(), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                this.txtRedirectUrl.Text = "";
                this.txtRedirectUrl.Focus();
            }
            catch (Exception exception)
            {
                MyDeBug.debug("显示关联绑定结果出错：" + exception.ToString());
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Invoke(string act, string state, object obj)
        {
            if (this.InvokeRequired)
            {
                base.Invoke(this.m_showText, new object[] { act, state, obj });
            }
            else
            {
                this.m_showText(act, state, obj);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void btnJQCode_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(this.txtRedirectUrl.Text.Trim()))
            {
                this.txtRedirectUrl.Focus();
                return;
            }
            string[] args = new string[] { "VerifyToken", this.txtRedirectUrl.Text.Trim() };
            this.btnJQCode.Enabled = false;
            this.txtRedirectUrl.Enabled = false;
            this.tabControl1.Enabled = false;
            Thread thread = new Thread(new ParameterizedThreadStart(this.GetSPS2));
            thread.IsBackground = true;
            thread.Start(args);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void GetSPS2(object obj)
        {
            string[] strArray = (string[]) obj;
            try
            {
                if (strArray[0] == "VerifyToken")
                {
                    Zoos_Http.wwHttp oSocketHttp = new Zoos_Http.wwHttp();
                    oSocketHttp.PostMode = 2;
                    oSocketHttp.KeepAlive = false;
                    string sUrl = "http://wx.platform.example/index.php?m=localdata&r=griddata222";
                    sUrl = sUrl + "&t=" + DateTime.Now.Ticks.ToString();
                    oSocketHttp.AddPostKey("datatype", "newverifytoken");
                    oSocketHttp.AddPostKey("Json", strArray[1]);
                    oSocketHttp.AddPostKey("websiteid", Settings.Default.websiteid);
                    oSocketHttp.AddPostKey("createuser", Settings.Default.loginname);
                    oSocketHttp.AddPostKey("sn", PublicData.Instance.sn);
                    string str3 = oSocketHttp.GetUrl(sUrl);
                    if (oSocketHttp.Error)
                    {
                        this.Invoke(strArray[0], "ErrRequest", null);
                        return;
                    }
                    JObject obj3 = JsonConvert.DeserializeObject(str3) as JObject;
                    if (null == obj3)
                    {
                        this.Invoke(strArray[0], "ErrData", null);
                        return;
                    }
                    if (CheckData.Check_Bool(obj3["Error"]))
                    {
                        this.Invoke(strArray[0], "ErrResult", CheckData.Check_String(obj3["result"]));
                        return;
                    }
                    this.Invoke(strArray[0], "Success", obj3);
                }
            }
            catch (ThreadAbortException)
            {
            }
            catch (Exception exception)
            {
                MyDeBug.debug("关联绑定出错：" + exception.ToString());
                this.Invoke(strArray[0], "Err", null);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this.components != null)
                {
                    this.components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager manager = new System.ComponentModel.ComponentResourceManager(typeof(WeChatHistoryAuthFrm));
            this.tabControl1 = new TabControl();
            this.tabPage1 = new TabPage();
            this.panel1 = new Panel();
            this.label2 = new Label();
            this.linkLabel1 = new LinkLabel();
            this.picqrcode = new PictureBox();
            this.tabPage2 = new TabPage();
            this.lbtime = new Label();
            this.lbid = new Label();
            this.lbShopname = new Label();
            this.lbtitle = new Label();
            this.panel3 = new Panel();
            this.label6 = new Label();
            this.btnJQCode = new Button();
            this.linkLabel2 = new LinkLabel();
            this.txtRedirectUrl = new TextBox();
            this.label5 = new Label();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.panel1.SuspendLayout();
            ((ISupportInitialize) this.picqrcode).BeginInit();
            this.tabPage2.SuspendLayout();
            this.panel3.SuspendLayout();
            base.SuspendLayout();
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            manager.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabPage1.Controls.Add(this.panel1);
            this.tabPage1.Controls.Add(this.linkLabel1);
            this.tabPage1.Controls.Add(this.picqrcode);
            manager.ApplyResources(this.tabPage1, "tabPage1");
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.UseVisualStyleBackColor = true;
            this.panel1.Controls.Add(this.label2);
            manager.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            manager.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            manager.ApplyResources(this.linkLabel1, "linkLabel1");
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.TabStop = true;
            this.linkLabel1.Click += new EventHandler(this.linkLabel1_Click);
            manager.ApplyResources(this.picqrcode, "picqrcode");
            this.picqrcode.Name = "picqrcode";
            this.picqrcode.TabStop = false;
            this.tabPage2.Controls.Add(this.lbtime);
            this.tabPage2.Controls.Add(this.lbid);
            this.tabPage2.Controls.Add(this.lbShopname);
            this.tabPage2.Controls.Add(this.lbtitle);
            this.tabPage2.Controls.Add(this.panel3);
            this.tabPage2.Controls.Add(this.btnJQCode);
            this.tabPage2.Controls.Add(this.linkLabel2);
            this.tabPage2.Controls.Add(this.txtRedirectUrl);
            this.tabPage2.Controls.Add(this.label5);
            manager.ApplyResources(this.tabPage2, "tabPage2");
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.UseVisualStyleBackColor = true;
            manager.ApplyResources(this.lbtime, "lbtime");
            this.lbtime.ForeColor = SystemColors.ControlDarkDark;
            this.lbtime.Name = "lbtime";
            manager.ApplyResources(this.lbid, "lbid");
            this.lbid.ForeColor = SystemColors.ControlDarkDark;
            this.lbid.Name = "lbid";
            manager.ApplyResources(this.lbShopname, "lbShopname");
            this.lbShopname.ForeColor = SystemColors.ControlDarkDark;
            this.lbShopname.Name = "lbShopname";
            manager.ApplyResources(this.lbtitle, "lbtitle");
            this.lbtitle.ForeColor = SystemColors.ControlDarkDark;
            this.lbtitle.Name = "lbtitle";
            this.panel3.Controls.Add(this.label6);
            manager.ApplyResources(this.panel3, "panel3");
            this.panel3.Name = "panel3";
            manager.ApplyResources(this.label6, "label6");
            this.label6.ForeColor = Color.Red;
            this.label6.Name = "label6";
            manager.ApplyResources(this.btnJQCode, "btnJQCode");
            this.btnJQCode.Name = "btnJQCode";
            this.btnJQCode.UseVisualStyleBackColor = true;
            this.btnJQCode.Click += new EventHandler(this.btnJQCode_Click);
            manager.ApplyResources(this.linkLabel2, "linkLabel2");
            this.linkLabel2.Name = "linkLabel2";
            this.linkLabel2.TabStop = true;
            manager.ApplyResources(this.txtRedirectUrl, "txtRedirectUrl");
            this.txtRedirectUrl.Name = "txtRedirectUrl";
            manager.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            base.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.White;
            manager.ApplyResources(this, "$this");
            base.Controls.Add(this.tabControl1);
            base.FormBorderStyle = FormBorderStyle.FixedSingle;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "frmWXHistoryAuth";
            base.ShowIcon = false;
            base.ShowInTaskbar = false;
            base.Load += new EventHandler(this.AdvForm_Load);
            base.FormClosing += new FormClosingEventHandler(this.frmWXHistoryAuth_FormClosing);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.panel1.ResumeLayout(false);
            ((ISupportInitialize) this.picqrcode).EndInit();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            this.panel3.ResumeLayout(false);
            base.ResumeLayout(false);
        }

        private delegate void ShowImageDel(byte[] bytes);

        private delegate void ShowText(string act, string state, object obj);

        private delegate void ShowStateDel(string state, string wx_errcode, string wx_code);
    }
}
