/*
 * Hosts a date-range picker, a grid fed through a binding source and an embedded web browser whose
 * page markup is built once in the constructor from the shared pipe-delimited font settings. The
 * context menu handlers read the browser's MSHTML document (focused anchor, current selection,
 * body text) to enable or run copy, select-all, export and link actions. Body clicks and the Open
 * Link item both route anchor addresses through StartLink, which launches only absolute http,
 * https or mailto URIs. DocumentCompleted moves any HTML parked in the browser's Tag into the
 * loaded body and keeps exactly one Body_Click subscription on it.
 */
using SolteTro.LR.Common;
using SolteTro.LR.DS;
using System;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace SolteTro.LR.Dialog {
    public partial class Frm_SendNote : Form {
        private string noteText;
        private double progressValue = 0d;
        private IContainer components = null;
        private Label labelStart;
        private DateTimePicker dtpStart;
        private Label labelEnd;
        private DateTimePicker dtpEnd;
        private BackgroundWorker backgroundWorker;
        private StatusStrip statusStrip;
        private ToolStripStatusLabel statusLabel;
        private ToolStripProgressBar progressBar;
        private SplitContainer splitContainer;
        private DataGridView dataGridView;
        private BindingSource bindingSource;
        private Panel panelTop;
        private Button button1;
        private Button button2;
        private Button button3;
        private Timer timer;
        private MyWebBrowser webBrowser;
        private MyContextMenuStrip contextMenu;
        private ToolStripMenuItem menuCopy;
        private ToolStripMenuItem menuSelectAll;
        private ToolStripSeparator menuSeparator;
        private ToolStripMenuItem menuCopyAll;
        private ToolStripMenuItem menuExport;
        private ToolStripMenuItem menuOpenLink;
        private ToolStripMenuItem menuCopyLink;
        private OperatorNote operatorNote;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn5;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn6;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn7;

        public Frm_SendNote() {
            InitializeComponent();
            object defaultFont;
            // The shared default font is cast to Font and applied to the status strip, the context
            // menu and the form itself.
            defaultFont = LRData.DefaultFont;
            statusStrip.Font = (System.Drawing.Font)defaultFont;
            contextMenu.Font = (System.Drawing.Font)defaultFont;
            Font = (System.Drawing.Font)defaultFont;
            // The settings string is split on '|'; the template below reads indices up to 4, so a
            // string with fewer than six fields (for example "a|b", which gives 2) is replaced in
            // the shared PublicData by a default and split again.
            string[] v = ((PublicData)LRData.Data).fonts.Split('|');
            if (!(v.Length > 5))
            {
                ((PublicData)LRData.Data).fonts = "1|1|1|1|宋体|10|0|-4|0|1|0|0|16777471";
                v = ((PublicData)LRData.Data).fonts.Split('|');
            }
            // The template fills in settings fields 0, 2, 3 and 4 and the form's back color as an
            // HTML color string; the charset meta tag declares gb2312 and the X-UA-Compatible tag
            // requests IE11 document mode from the hosted browser.
            webBrowser.DocumentText = string.Concat(new string[] {
                "<!DOCTYPE html PUBLIC \"-//W3C//DTD XHTML 1.0 Transitional//EN\" \"http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd\"><html xmlns=\"http://www.w3.org/1999/xhtml\"><head><meta http-equiv=\"Content-Type\" content=\"text/html; charset=gb2312\"/><meta http-equiv=\"X-UA-Compatible\" content=\"IE=11\"/><meta http-equiv=\"Cache-Control\" content=\"no-store, no-cache, must-revalidate, max-age=0, private\"/><meta http-equiv=\"Pragma\" content=\"no-cache\"/><meta http-equiv=\"Expires\" content=\"0\"/><style type=\"text/css\">body{margin:0px}img{border:0px}\r\n.odd,.even{ font_family:\""
                , v[0], "\";font-size:", ColorTranslator.ToHtml(this.BackColor), "pt;color:Black;white-space:nowrap;}\r\n" +
                ".odd{background:", v[0], ";}\r\n" +
                ".even{background:white}\r\n" +
                "</style></head><body><div class=\"header\"><font size=\"4\">", ColorTranslator.ToHtml(this.BackColor), " （", ColorTranslator.ToHtml(this.BackColor), "）</font><br/>" +
                "<b>", v[4], "&nbsp;", v[0], "pt&nbsp;&nbsp;", v[3], "</b></div><table cellpadding=0 cellspacing=0>" +
                "<tr class=\"header\"><td width=150px></td><td width=200px>", v[2], "</td></tr>"});
            DateTime todayDateTime = DateTime.Now;
            // Start is 00:00:00.001 of today and end is the current moment, so the default range
            // covers today up to now.
            dtpStart.Value = new DateTime(todayDateTime.Year, todayDateTime.Month, todayDateTime.Day, 0, 0, 0, 1);
            dtpEnd.Value = todayDateTime;
        }

		private void contextMenu_Opening(object sender, CancelEventArgs e) {//WebBrowser右键菜单打开时
			// Before any body exists there is no DOM to inspect, so the menu is not shown at all.
			if (webBrowser.Document.Body == null)
			{
				e.Cancel = true;
				return;
			}
			mshtml.IHTMLDocument2 doc = webBrowser.Document.DomDocument as mshtml.IHTMLDocument2;
			// activeElement casts to an anchor only when focus is on a link; any other element
			// yields null, which disables both link items.
			mshtml.IHTMLAnchorElement link = doc.activeElement as mshtml.IHTMLAnchorElement;

			// A link whose href is about:blank counts as no link.
			menuOpenLink.Enabled = menuCopyLink.Enabled = ( link != null && link.href != "about:blank" );
			menuCopyAll.Enabled = menuExport.Enabled = !string.IsNullOrEmpty(webBrowser.Document.Body.InnerText);
			// An empty selection yields an empty range text, which disables Copy.
			mshtml.IHTMLTxtRange txtrg = doc.selection.createRange() as mshtml.IHTMLTxtRange;
			menuCopy.Enabled = !string.IsNullOrEmpty(txtrg.text);
			// Select All stays disabled once the selection already equals the whole body text.
			menuSelectAll.Enabled = txtrg.text != webBrowser.Document.Body.InnerText;
		}

		private void menuSelectAll_Click(object sender, EventArgs e) {
			webBrowser.Document.ExecCommand("SelectAll", false, null);
		}

		private void menuCopy_Click(object sender, EventArgs e) {
			webBrowser.Document.ExecCommand("Copy", false, null);
		}

		private void exportText_Click(object sender, EventArgs e) {//导出to文本文件
			SaveFileDialog saveFileDialog = new SaveFileDialog();
			string fileName = LRData.GetExportFileName();
			// With no current grid row the method returns before showing the dialog; otherwise the
			// suggested name is the export base name followed by the row's DrgCode.
			object row = bindingSource.Current;
			if (row == null)
			{
				return;
			}
			fileName += ((DataRowView)row)["DrgCode"].ToString();
			saveFileDialog.FileName = fileName;
			saveFileDialog.Filter = Res.GetString("SaveFileTXTFilter");
			bool executeFlag = saveFileDialog.ShowDialog() == DialogResult.OK;
			if (!executeFlag)
			{
				return;
			}
			// The chosen file is overwritten; its first line is the document title, followed by
			// the body's rendered text.
			StreamWriter sw = new StreamWriter(saveFileDialog.FileName);
			string content = webBrowser.Document.Body.OuterText;
			sw.WriteLine(webBrowser.DocumentTitle);
			sw.WriteLine(content);
			sw.Close();
		}
		/// <summary>
		/// 刷新
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void refresh_Click(object sender, EventArgs e) {
			webBrowser.Refresh();
		}

		private void menuOpenLink_Click(object sender, EventArgs e) {
			if (webBrowser.Document.Body == null)
			{
				return;
			}
			mshtml.IHTMLDocument2 doc = webBrowser.Document.DomDocument as mshtml.IHTMLDocument2;
			mshtml.IHTMLAnchorElement link = doc.activeElement as mshtml.IHTMLAnchorElement;
			if (link == null)
			{
				return;
			}
			StartLink(link.href);
		}

		private static void StartLink(string href) {
			Uri uri;
			// A relative or malformed href fails TryCreate, and schemes other than http, https and
			// mailto (such as file or javascript) are silently ignored.
			if (Uri.TryCreate(href, UriKind.Absolute, out uri)
				&& (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps || uri.Scheme == Uri.UriSchemeMailto))
			{
				// Opening the absolute URI through Process.Start hands it to the system's default
				// handler for that scheme.
				Process.Start(uri.AbsoluteUri);
			}
		}

		private void menuCopyLink_Click(object sender, EventArgs e) {
			if (webBrowser.Document.Body == null)
			{
				return;
			}
			mshtml.IHTMLDocument2 doc = webBrowser.Document.DomDocument as mshtml.IHTMLDocument2;
			mshtml.IHTMLAnchorElement link = doc.activeElement as mshtml.IHTMLAnchorElement;
			if (link == null)
			{
				return;
			}
			Clipboard.SetText(link.href);
		}
		/// <summary>
		/// WebBrowser加载完毕
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void webBrowser_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e) {
			// Tag holds HTML that was waiting for a loaded document; it is written into the body
			// once and then cleared, so a later load does not apply it again.
			bool noPendingHtml = webBrowser.Tag == null;
			if (!noPendingHtml)
			{
				webBrowser.Document.Body.InnerHtml = webBrowser.Tag.ToString();
				webBrowser.Tag = null;
			}
			// Removing before adding means repeated DocumentCompleted events leave a single
			// Body_Click handler on the body instead of stacking duplicates.
			webBrowser.Document.Body.Click -= new HtmlElementEventHandler(Body_Click);
			webBrowser.Document.Body.Click += new HtmlElementEventHandler(Body_Click);
		}
		/// <summary>
		/// 网址单击
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Body_Click(object sender, HtmlElementEventArgs e) {
			if (webBrowser.Document.Body == null)
			{
				return;
			}
			mshtml.IHTMLDocument2 doc = webBrowser.Document.DomDocument as mshtml.IHTMLDocument2;
			mshtml.IHTMLAnchorElement link = doc.activeElement as mshtml.IHTMLAnchorElement;
			if (link == null)
			{
				return;
			}
			StartLink(link.href);
			// Returning false suppresses the browser's own navigation, so a clicked link opens
			// only externally; clicks on anything other than a link keep their default behaviour.
			e.ReturnValue = false;
		}

		private string BodyHtml {
			get {
				// Callers get an empty string rather than an exception while no document body has
				// been loaded.
				if (webBrowser.Document.Body == null)
				{
					return "";
				}
				return webBrowser.Document.Body.InnerHtml;
			}
		}

    }
}
