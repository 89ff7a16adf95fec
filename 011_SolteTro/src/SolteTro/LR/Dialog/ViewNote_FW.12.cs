/*
 * Supplies the note viewer form with helpers for its embedded web browser: reading the selected
 * text or link, copying, selecting all, and opening a link through the shared RestfulClient. Each
 * helper reads webBrowser1's current document and casts its DOM to MSHTML interfaces, so a
 * document must be loaded when they are called. It also holds a check for whether a child form is
 * closed, based on whether that form's window handle exists.
 */
using System;
using System.Windows.Forms;
using System.Xml;
using System.Net.Mail;
using System.Net.Mime;
using System.Security.Cryptography;
using SolteTro.LR.Properties;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.Net.NetworkInformation;
using mshtml;
using System.Web;
using NPOI.HSSF.Model;
using NPOI.HSSF.UserModel;
using NPOI.HPSF;
using NPOI.POIFS.FileSystem;
using NPOI.Util;
using NPOI.SS.Formula.Eval;
using NPOI.SS.Formula;
using NPOI.SS.Util;




namespace SolteTro.LR.Dialog
{
    /// <summary>
    /// 醫師的對話視窗
    /// </summary>
    public partial class ViewNote_FW : System.Windows.Forms.Form
    {

        #region Control

        delegate void WaitNote_FW_Dg();

        delegate void SelecClinicFn_Dg(string _ClinicID, string _Patientname, string _ServiceID, int indexValue);
                       
        #endregion



        /// <summary>
        /// Callers can assign these delegates; each takes an XML document and returns a string.
        /// </summary>
        public Func<XmlDocument, string> send_clinicstatus_xml;
        public Func<XmlDocument, string> all_login_InterNet_PHP1_xml;
        /// <summary>
        /// Shared client that OpenLink uses to open URLs.
        /// </summary>
        RestfulClient restful = new RestfulClient();
        setXML_Invoice setXML_iv = new setXML_Invoice();



        #region 利用IsHandleCreated判斷是否有子Form已經關閉

        /// <summary>
        /// 利用IsHandleCreated判斷是否有子Form已經關閉   
        /// </summary>
        private bool WindowIsClosed(Form _Form)
        {


            // A null form counts as closed, as does one whose handle was never created or has been
            // destroyed; only a live handle returns false.
            if (_Form != null && _Form.IsHandleCreated == true)
            {
                return false;
            }

            return true;
        }
        #endregion


        public ViewNote_FW()
        {
            InitializeComponent();

        }

        #region webbrowser 原生的程式碼的內容支援
        /// <summary>
        /// 取得HTML中選取的文字
        /// </summary>
        /// <returns></returns>
        private string GetHTMLSelect()
        {
            IHTMLDocument2 htmlDocument = (IHTMLDocument2)this.webBrowser1.Document.DomDocument;
            IHTMLTxtRange range = (IHTMLTxtRange)htmlDocument.selection.createRange();
            // Only the plain text of the selection is returned, not its markup.
            string html = range.text;
            return html;
        }

        /// <summary>
        /// 取得畫面中選取的網址
        /// </summary>
        /// <returns></returns>
        private string GetLinkSelect()
        {
            string text;

            IHTMLDocument2 htmlDocument = (IHTMLDocument2)this.webBrowser1.Document.DomDocument;
            IHTMLTxtRange rang = (IHTMLTxtRange)htmlDocument.selection.createRange();
            IHTMLElement _HTMLElement = (IHTMLElement)rang.parentElement();
            // When the selection sits inside an anchor, the anchor's href is returned instead of
            // the selected text; otherwise the text is returned only if it contains the configured
            // search URL or "http", and null is returned in every other case.
            if (_HTMLElement.tagName.Equals("A"))
            {
                IHTMLAnchorElement ahref = (IHTMLAnchorElement)_HTMLElement;
                return ahref.href.ToString();
            }
            else
            {
                text = rang.text;
                if (text != null && text != "" && (text.Contains(Settings.Default.ExtendSearchUrl) == true || text.Contains("http") == true))
                    return text;
            }
            return null;
        }

        /// <summary>
        /// 複製
        /// </summary>
        private void Copy()
        {
            this.webBrowser1.Document.ExecCommand("Copy", false, null);
        }
        /// <summary>
        /// 複製純文字
        /// </summary>
        private void CopyText()
        {
            this.webBrowser1.Document.ExecCommand("Copy", false, null);
        }
        /// <summary>
        /// 開啟
        /// </summary>
        private void OpenLink()
        {
            // The link comes from the element that has focus, not from the selection.
            HtmlElement _HtmlElement = this.webBrowser1.Document.ActiveElement;
            if (_HtmlElement != null)
            {
                string LinkUrl;
                LinkUrl = _HtmlElement.GetAttribute("HREF");
                if (string.IsNullOrEmpty(LinkUrl) == false)
                {
                    //有連結網址
                    if (LinkUrl != null && LinkUrl != "")
                    {
                        // The URL is wrapped on both sides by the configured deftxt setting before
                        // the RestfulClient opens it.
                        this.restful.OpenUrl(string.Concat(Settings.Default.deftxt, LinkUrl, Settings.Default.deftxt));
                    }
                }
            }
        }

        /// <summary>
        /// 全選
        /// </summary>
        private void SeleAll()
        {
            // Selects the whole page, so a following Copy takes all of it.
            this.webBrowser1.Document.ExecCommand("SelectAll", false, null);
        }
        #endregion

    }
}
