/*
 * A dialog fills itself with an embedded browser and, on load, builds an HTML page that pulls
 * script files and an iframe from the auth folder under the executable's directory, then sets a
 * body fragment holding one anchor. The BodyHtml setter strips line breaks, script and iframe
 * blocks and "javascript:" text. If no body exists yet, it parks the result in the browser's Tag,
 * and DocumentCompleted writes that value once the document loads and then clears it. The click
 * handlers read the document's active anchor through mshtml and decide whether to open it
 * externally, copy text, show a modal form or let navigation go ahead.
 */
using System;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.IO;

namespace SolteTro.LR.Dialog
{
    public partial class frmWXSettingAuth : Form
    {
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Created in InitializeComponent; its Tag doubles as the slot for body HTML that waits for
        /// a loaded document.
        /// </summary>
        MyWebBrowser wxweb;

        /// <summary>
        /// Only the designer container is disposed here; the browser sits in Controls and is
        /// disposed by the base Form along with other child controls.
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
        /// Fixes the client area at 1011x744 with the browser docked to fill it, and hooks the Load
        /// handler that builds the page.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // wxweb
            this.wxweb = new MyWebBrowser();
            this.Controls.Add(this.wxweb);
            this.wxweb.Dock = DockStyle.Fill;
            this.wxweb.MinimumSize = new System.Drawing.Size(20, 20);
            this.wxweb.Location = new System.Drawing.Point(0, 0);
            this.wxweb.Name = "wxweb";
            this.wxweb.Size = new System.Drawing.Size(1011, 744);
            this.wxweb.TabIndex = 0;
            this.wxweb.FnCheckBlockEnter = null;
            //          
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(1011, 744);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "终止移动授权";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "终止移动授权";
            this.Load += new System.EventHandler(this.frmLoginByWeixin_Load);
            this.ResumeLayout(false);
        }

        public frmWXSettingAuth()
        {
            this.InitializeComponent();
            // An empty document is assigned right away so the browser has a document before the
            // real page is built on load.
            wxweb.DocumentText = "";
            wxweb.ImeMode = ImeMode.Disable;
        }

        public void buildDocumentText()
        {
            // Overwrites the shared font list with six names, because the style rules below index
            // entries 0 through 5 and a shorter list would throw IndexOutOfRangeException.
            PublicData.Instance.fonts = "宋体|黑体|楷体|仿宋|微软雅黑|Arial";
            string[] fonts = PublicData.Instance.fonts.Split('|');
            string exeDir = Application.StartupPath;
            // Separators become forward slashes so the paths work as src URLs, e.g. C:\App gives
            // C:/App/auth/index.html.
            exeDir = exeDir.Replace(System.IO.Path.DirectorySeparatorChar.ToString(), "/");
            wxweb.DocumentText =
            "<HTML><HEAD>"
            + "\r\n<script language='javascript' type='text/javascript' src='" + HtmlResource.GetJQueryPath()
            + "'></script>"
            + "\r\n<script language='javascript' type='text/javascript' src='" + HtmlResource.GetJson2Path()
            + "'></script>"
            + "\r\n<script language='javascript' type='text/javascript' src='" + exeDir
            + "/auth/js/uitools.js'></script>"
            + "\r\n<script language='javascript' type='text/javascript' src='" + exeDir
            + "/auth/js/wxfunc.js'></script>"
            + "<STYLE type=text/css>"
            + "td,li,dd,dt,dl{"
            + "font-family: " + this.Font.Name + ";font-size:14px }"
            + "input,div{"
            + "font-family: " + this.Font.Name + ";font-size:14px }"
            + "button{"
            + "font-family: " + this.Font.Name + ";font-size:14px }"
            + ".jcck{"
            + "font-family: " + this.Font.Name + "," + "'微软雅黑','宋体'," + fonts[4] + ";font-size:14px }"
            + ".ft1{"
            + "font-family: " + this.Font.Name + "," + "'微软雅黑','宋体'," + fonts[1] + ";font-size:14px }"
            + ".ft0{"
            + "font-family: " + this.Font.Name + "," + "'微软雅黑','宋体'," + fonts[0] + ";font-size:14px }"
            + ".ft3{"
            + "font-family: " + this.Font.Name + "," + "'微软雅黑','宋体'," + fonts[3] + ";font-size:14px }"
            + ".ft3red{"
            + "font-family: " + this.Font.Name + "," + fonts[3] + ";COLOR:red;font-size:14px }"
            + ".ft2{"
            + "font-family: " + this.Font.Name + "," + "'微软雅黑','宋体'," + fonts[2] + ";font-size:14px }"
            + ".ft2b{"
            + "font-family: " + this.Font.Name + "," + fonts[2] + ";font-size:14px }"
            + ".ft5{"
            + "font-family: " + this.Font.Name + "," + fonts[5] + ";font-size:14px }"
            + "</STYLE>"
            + "</HEAD>"
            + "\r\n<BODY scroll='no'><DIV  style='text-align:center;margin:0px;padding:0px;' "
            + "\r\n><iframe frameborder=0 id='authiframe' style='width:100%;height:100%;' "
            + "\r\nsrc='" + exeDir
            + "/auth/index.html'"
            + "\r\n></iframe></DIV></BODY>"
            + "</HTML>";
        }

        private void frmLoginByWeixin_Load(object sender, EventArgs e)
        {
            // DocumentText navigation finishes asynchronously, so the completion handler attached
            // next still sees this page's load.
            this.buildDocumentText();
            wxweb.DocumentCompleted += new WebBrowserDocumentCompletedEventHandler(DocumentCompleted);
            string html = "<DIV class='jcck'>";
            html = html + "<A href='about:blank#' name='hidemsg'>终止移动授权</A>";
            html = html + "</DIV>";
            BodyHtml = html;
        }

        /// <summary>
        /// Applies body HTML that was parked while no body existed; clearing Tag makes it one-shot,
        /// so later completion events do not write it again.
        /// </summary>
        void DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            if (wxweb.Tag == null)
            {
                return;
            }
            wxweb.Document.Body.InnerHtml = wxweb.Tag.ToString();
            wxweb.Tag = null;
        }

        /// <summary>
        /// Anchors with a real href open through LinkHelper and in-browser navigation is cancelled.
        /// Placeholder anchors act as commands by name: "copy:abc" puts "abc" on the clipboard, a
        /// name starting with "hidemsg" opens HideAutoMsgFrm modally. Clicks on anything else go
        /// ahead.
        /// </summary>
        void wxweb_Click(object sender, HtmlElementEventArgs e)
        {
            try
            {
                if (wxweb.Document.Body == null)
                {
                    return;
                }
                mshtml.IHTMLDocument2 doc = wxweb.Document.DomDocument as mshtml.IHTMLDocument2;
                mshtml.IHTMLAnchorElement ele = doc.activeElement as mshtml.IHTMLAnchorElement;
                if (null == ele)
                {
                    e.ReturnValue = true;
                    return;
                }
                // The anchor built on load has exactly "about:blank#" as its href, so it skips
                // this branch and is handled by its name "hidemsg".
                if (ele.href != "about:blank#")
                {
                    string href = ele.href;
                    LinkHelper.OpenUrl(href);
                    e.ReturnValue = false;
                    return;
                }
                if (ele.name != null && ele.name.StartsWith("copy:"))
                {
                    // Replace removes every occurrence of "copy:", not only the prefix.
                    string text = ele.name.Replace("copy:", "");
                    if (!string.IsNullOrEmpty(text))
                    {
                        Clipboard.SetDataObject(text);
                    }
                }
                else if (ele.name != null && ele.name.StartsWith("hidemsg"))
                {
                    HideAutoMsgFrm msgForm = new HideAutoMsgFrm();
                    msgForm.ShowDialog(this);
                }
                e.ReturnValue = false;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Removing before adding keeps a single Click subscription however many times completion
        /// fires.
        /// </summary>
        private void Browser_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            MyWebBrowser browser = (MyWebBrowser)sender;
            browser.Document.Body.Click -= new HtmlElementEventHandler(Browser_Click);
            browser.Document.Body.Click += new HtmlElementEventHandler(Browser_Click);
        }

        /// <summary>
        /// The checks run in order: a non-anchor or empty href lets the click through; a
        /// javascript: href lets it through; a placeholder href, or any target other than _blank,
        /// is cancelled; a remaining _blank link goes ahead.
        /// </summary>
        private void Browser_Click(object sender, HtmlElementEventArgs e)
        {
            try
            {
                MyWebBrowser browser = (MyWebBrowser)sender;
                if (browser.Document.Body == null)
                {
                    return;
                }
                mshtml.IHTMLDocument2 doc = browser.Document.DomDocument as mshtml.IHTMLDocument2;
                mshtml.IHTMLAnchorElement ele = doc.activeElement as mshtml.IHTMLAnchorElement;
                if (null == ele || string.IsNullOrEmpty(ele.href))
                {
                    e.ReturnValue = true;
                    return;
                }
                if (ele.href.StartsWith("javascript:"))
                {
                    e.ReturnValue = true;
                    return;
                }
                if (ele.href == "about:blank#" || ele.target != "_blank")
                {
                    e.ReturnValue = false;
                    return;
                }
                e.ReturnValue = true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private string BodyHtml
        {
            get
            {
                // Returns an empty string instead of failing when no body is loaded yet.
                if (wxweb.Document.Body == null)
                {
                    return "";
                }
                return wxweb.Document.Body.InnerHtml;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                // CRLFs are removed first because '.' does not match a newline without Singleline,
                // so script or iframe blocks broken across CRLF lines would escape the next two
                // patterns.
                value = Regex.Replace(value, "\r\n", "");
                value = Regex.Replace(value, "<script[^>]*?>.*?</script>", "", RegexOptions.IgnoreCase);
                value = Regex.Replace(value, "<iframe[^>]*?>.*?</iframe>", "", RegexOptions.IgnoreCase);
                value = Regex.Replace(value, "javascript:", "", RegexOptions.IgnoreCase);
                value = CheckData.ReplaceHtmlOnerror(value);
                try
                {
                    if (wxweb.Document.Body == null)
                    {
                        // Parked here until DocumentCompleted writes it into the body.
                        wxweb.Tag = value;
                        return;
                    }
                    string current = wxweb.Document.Body.InnerHtml;
                    // The write is skipped when the HTML matches the current body apart from case,
                    // e.g. "<div>a</div>" against "<DIV>a</DIV>". When either side is empty the
                    // value is always written, which also clears the body.
                    if (!string.IsNullOrEmpty(current) && !string.IsNullOrEmpty(value))
                    {
                        if (!current.Equals(value, StringComparison.OrdinalIgnoreCase))
                        {
                            wxweb.Document.Body.InnerHtml = value;
                        }
                    }
                    else
                    {
                        wxweb.Document.Body.InnerHtml = value;
                    }
                }
                catch (Exception ex)
                {
                    // Failures are logged and never raised, so the caller never sees an exception
                    // from setting the body.
                    MyDeBug.debug(ex);
                }
            }
        }
    }
}
