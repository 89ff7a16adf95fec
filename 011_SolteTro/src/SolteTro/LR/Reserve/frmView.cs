/*
 * Fetches one reserve log entry from a server and shows it as HTML in an embedded browser. The
 * constructor loads an empty styled page. On Load the form shows the wait cursor, sets act and
 * hands ID and Rid to a background worker. DoWork posts the request, retrying up to three times,
 * and packs the outcome into an object array. RunWorkerCompleted clears the wait cursor and either
 * shows an error or writes the decoded markup through HtmlContent. ID and Rid must be set before
 * the form is shown, because Load reads them.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Drawing;
using System.Text.RegularExpressions;
using Newtonsoft.Json;
using Zoos_Http;
using SolteTro.LR.Common;

namespace SolteTro.LR.Reserve
{
    public partial class frmView : Form
    {
        /// <summary>
        /// Checked in DoWork before each request; when set, the worker returns {"cancel"} and the
        /// completion handler resets it to false.
        /// </summary>
        public bool Cancel = false;
        /// <summary>
        /// Selects the server action; DoWork and the completion handler only act on
        /// "reservelog/view", which Load sets.
        /// </summary>
        public string act = string.Empty;
        private string _Rid = string.Empty;
        private string _ID = string.Empty;
        public frmView()
        {
            InitializeComponent();
            this.Font = AppFont.GetDefaultFont();

            initFonts();
        }

        /// <summary>
        /// Index 0 of the argument array is the id and index 1 is the rid, matching how DoWork
        /// reads arr.
        /// </summary>
        void frmViewRefund_Load(object a, EventArgs b)
        {
            ProgresStart();
            this.act = "reservelog/view";
            backgroundWorker1.RunWorkerAsync(new object[] { ID, Rid });
        }

        /// <summary>
        /// Markup assigned before the body existed was parked in Tag; it is written once here and
        /// then cleared, so later document loads don't rewrite it.
        /// </summary>
        void webBrowser1_DocumentCompleted(object a, WebBrowserDocumentCompletedEventArgs b)
        {
            if (webBrowser1.Tag == null)
                return;

            webBrowser1.Document.Body.InnerHtml = webBrowser1.Tag.ToString();
            webBrowser1.Tag = null;
        }

        /// <summary>
        /// fonts is pipe-separated and needs at least six entries (indices 0–5); otherwise no
        /// document text is assigned. Entries map out of order: for "a|b|c|d|e|f", font_1 gets "e",
        /// font_2 gets "b" and font_8 gets bold plus "f".
        /// </summary>
        void initFonts()
        {
            string[] arrFonts = PublicData.Instance.fonts.Split('|');
            if (arrFonts.Length <= 5)
                return;

            webBrowser1.DocumentText = "<html><head>" + HtmlStyle.GetMeta() + "<style type=\"text/css\">" + HtmlStyle.GetCss()
                + "body{font-family:" + this.Font.Name + ", sans-serif;font-size:9pt;}"
                + "td{font-family:" + this.Font.Name + ", sans-serif;font-size:9pt;}"
                + ".font_1{font-family:" + this.Font.Name + ", sans-serif;" + arrFonts[4]
                + "}.font_2{font-family:" + this.Font.Name + ", sans-serif;" + arrFonts[1]
                + "}.font_3{font-family:" + this.Font.Name + ", sans-serif;" + arrFonts[0]
                + "}.font_4{font-family:" + this.Font.Name + ", sans-serif;" + arrFonts[3]
                + "}.font_5{font-family:" + this.Font.Name + ", sans-serif;font-weight:bold;" + arrFonts[3]
                + "}.font_6{font-family:" + this.Font.Name + ", sans-serif;" + arrFonts[2]
                + "}.font_7{font-family:" + this.Font.Name + ", sans-serif;font-weight:bold;" + arrFonts[2]
                + "}.font_8{font-family:" + this.Font.Name + ", sans-serif;font-weight:bold;" + arrFonts[5]
                + "}</style></head><body></body></html>";
        }
        public string ID
        {
            get { return _ID; }
            set { _ID = value; }
        }
        public string Rid
        {
            get { return _Rid; }
            set { _Rid = value; }
        }
        /// <summary>
        /// Reads back the current body markup, or an empty string while no body exists.
        /// </summary>
        public string HtmlContent
        {
            get
            {
                string strHtml;
                if (webBrowser1.Document.Body != null)
                {
                    strHtml = webBrowser1.Document.Body.InnerHtml;
                }
                else
                {
                    strHtml = "";
                }

                return strHtml;
            }
            set
            {
                // Null becomes an empty string first, since Regex.Replace throws on a null input.
                if (string.IsNullOrEmpty(value))
                {
                    value = "";
                }
                // The lazy match stops at the first "/script>", so consecutive script blocks are
                // removed one by one rather than as a single span.
                value = Regex.Replace(value, "<script.*?/script>", "");
                value = Regex.Replace(value, "<script", "<script", RegexOptions.IgnoreCase);
                value = Regex.Replace(value, "<iframe.*?/iframe>", "", RegexOptions.IgnoreCase);
                value = Regex.Replace(value, "</script>", "</script>", RegexOptions.IgnoreCase);
                value = CheckData.ReplaceHtmlOnerror(value);

                try
                {
                    // A null body means the page from initFonts hasn't finished loading, so the
                    // value waits in Tag for DocumentCompleted.
                    if (webBrowser1.Document.Body == null)
                    {
                        webBrowser1.Tag = value;
                    }
                    else
                    {
                        string strOld = webBrowser1.Document.Body.InnerHtml;
                        // When both the old and new markup are non-empty, the body is rewritten
                        // only if they differ ignoring case; if either is empty, it is assigned
                        // directly.
                        if (!string.IsNullOrEmpty(strOld) && !string.IsNullOrEmpty(value))
                        {
                            if (!strOld.Equals(value, StringComparison.OrdinalIgnoreCase))
                                webBrowser1.Document.Body.InnerHtml = value;
                        }
                        else
                        {
                            webBrowser1.Document.Body.InnerHtml = value;
                        }

                        // Setting ScrollTop to the full scroll height moves the view to the end of
                        // the content.
                        webBrowser1.Document.Body.ScrollTop = (webBrowser1.Document.Body.ScrollRectangle).Height;
                    }
                }
                catch (Exception ex)
                {

                    // Failures are only logged; the caller gets no signal that the content was not
                    // shown.
                    MyDeBug.debug("nt_ts-" + ex.ToString());
                }
            }
        }

        void btnClose_Click(object a, EventArgs b)
        {
            this.Close();
        }


        void ProgresStart()
        {
            this.UseWaitCursor = true;
        }
        void ProgreeStop()
        {
            this.UseWaitCursor = false;
        }
        /// <summary>
        /// Runs off the UI thread. Its results are {"ok", html}, {"err", message}, {"cancel"} or
        /// {status, "err"}.
        /// </summary>
        void backgroundWorker1_DoWork(object a, DoWorkEventArgs b)
        {
            BackgroundWorker bw = a as BackgroundWorker;
            StreamReader stmReader = null;
            
            try
            {
                
                var arr=(object[])b.Argument;
                wwHttp oHttp = null;
                    oHttp = new wwHttp();
                    oHttp.PostMode = 2;
                    oHttp.KeepAlive=true;

                    // tr counts failed attempts. If attempts one and two fail, tr is 1 and then 2
                    // and the loop continues; a third failure makes tr 3 and returns the client's
                    // error message. At most three requests are sent.
                    int tr = 0;
                    while (true)
                    {
                        // The "logout" key is added only from the second attempt on.
                        if (tr > 0)
                            oHttp.AddPostKey("logout", "");
                        var url = PublicData.Instance.yuyue_server + "/api.jsp";

                        oHttp.AddPostKey("action", act);
                        oHttp.AddPostKey("websiteid", Properties.Settings.Default.websiteid);

                        if (string.Compare(act, "reservelog/view") == 0)
                        {
                            oHttp.AddPostKey("id", arr[0].ToString());
                            oHttp.AddPostKey("rid", arr[1].ToString());
                        }

                        // Cancellation is checked only before each request, not while GetUrl is
                        // running.
                        if (bw.CancellationPending)
                        {
                            b.Cancel = true;
                            return;
                        }
                        if (this.Cancel)
                        {
                            b.Result = new object[] { "cancel" };
                            return;
                        }

                        string html = oHttp.GetUrl(url);

                        if (oHttp.Error)
                        {
                            tr++;
                            if (tr < 3)
                                continue;
                            b.Result = new object[] { "err", oHttp.ErrorMsg };
                            return;
                        }

                        break;
                    }

                    // The outcome is read from the JsonStatus and JsonMsg response headers; the
                    // returned body in html is not used.
                    string status = oHttp.WebResponse.Headers["JsonStatus"];
                    if (string.IsNullOrEmpty(status))
                    {
                        b.Result = new object[] { "err", "" };
                        return;
                    }
                    // Any status ending in "ok" counts as success, and the JsonMsg header is
                    // URL-decoded to recover the markup.
                    if (status.EndsWith("ok"))
                    {
                        if (string.Compare(act, "reservelog/view") == 0)
                        {
                            var result = System.Web.HttpUtility.UrlDecode(oHttp.WebResponse.Headers["JsonMsg"]);
                            b.Result = new object[] { "ok", result };
                            return;
                        }
                        b.Result = new object[] { "err", "" };
                        return;
                    }
                    // An unexpected status goes into slot 0; the completion handler treats it as
                    // an error if it ends with "err", and otherwise shows the status text itself.
                    b.Result = new object[] { status, "err" };

            }
            catch (Exception err)
            {
                // Catching here keeps b.Error null, so the completion handler reads Result instead
                // of skipping it.
                b.Result = new object[] { "err", err.Message };
                MyDeBug.debug("Error-" + err.ToString());
            }
            finally
            {
                if (stmReader != null)
                {
                    stmReader.Close();
                    stmReader = null;
                }
            }
        }
        /// <summary>
        /// Runs on the UI thread. ProgreeStop comes first, so the wait cursor is cleared even on
        /// the cancelled path.
        /// </summary>
        void backgroundWorker1_RunWorkerCompleted(object a, RunWorkerCompletedEventArgs b)
        {
            try
            {
                ProgreeStop();
                if ((b.Cancelled == true))
                {
                    return;
                }
                else if (b.Error == null)
                {
                    object[] o = (object[])b.Result;

                    // Checks run in order: any tag ending in "err", then an exact "ok", then
                    // "cancel", and finally the raw tag shown in a message box.
                    if (o[0].ToString().EndsWith("err"))
                    {
                        MessageBox.Show(MessageText.GetErrorMessage());
                    }
                    else if (o[0].ToString() == "ok")
                    {
                        if (this.act == "reservelog/view")
                        {
                            // Assigning through the property applies the script and iframe
                            // stripping before display.
                            HtmlContent = o[1].ToString();
                        }
                    }
                    else if (o[0].ToString() == "cancel")
                    {
                        this.Cancel = false;
                    }
                    else
                    {
                        MessageBox.Show(o[0].ToString());
                    }
                }
            }
            catch (Exception err)
            {
                MyDeBug.debug("Error-" + err.ToString());
            }
        }

        /// <summary>
        /// Copies the body's raw HTML markup to the clipboard, not the rendered text.
        /// </summary>
        private void MyContextMenu(object sender, EventArgs e)
        {
            string Text = webBrowser1.Document.Body.InnerHtml;
            Clipboard.SetDataObject(Text.ToString());

        }

        /// <summary>
        /// Runs three editing commands on the document in turn, and any exception is ignored.
        /// </summary>
        private void MyContextMenuOffService(object sender, EventArgs e)
        {
            try
            {
                webBrowser1.Document.ExecCommand("NewWindow", false, null);
                webBrowser1.Document.ExecCommand("Copy", false, null);
                webBrowser1.Document.ExecCommand("CopyLinkLocation", false, null);
            }
            catch
            {
            }

        }
    }
}
