/*
 * Sets up a form with a date-range search bar and an embedded web page whose links drive actions
 * in the form. The constructor sets fonts and the icon, builds two date pickers limited to the end
 * of the current month, and inserts them into the search tool strip. LoadBrowserDocument builds
 * the page from string-table fragments, the form font name and entries of a '|'-separated font
 * setting. After each load, webBrowser_DocumentCompleted can swap in body HTML held in the
 * browser's Tag and hooks Document_Click. Document_Click acts on the clicked anchor: it may open
 * the link externally, show an IPAddFrm dialog, or check permissions and start bgWorker.
 */
using SolteTro.LR;
using SolteTro.LR.Common;

using SearchData = SolteTro.LR.Reserve.SearchData;

using System;
using System.Windows.Forms;
using System.Data;
using System.Collections;
using System.Diagnostics;
using System.Threading;
using System.Net.Mail;
using System.Drawing;
using System.Drawing.Printing;
using System.Security.Cryptography;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Management;
using System.ComponentModel;
using System.Resources;
using mshtml;
using System.Net.Sockets;
using C1.Win.C1FlexGrid;
using System.Security;
using System.Data.SQLite;
using System.Runtime.Serialization.Formatters.Soap;

using M = SolteTro.LR.Dialog;

namespace SolteTro.LR.Reserve
{
    public partial class frmReserve : Form
    {
        public bool Cancel = false;

        public string act = string.Empty;

        private String listDelimiter = string.Empty;

        private String mainOfficeCode = string.Empty;

        private DateTime fromdate;

        private DateTime todate;

        private SearchData search;

        private Hashtable changedRowList = new Hashtable();

        public DSReserve BaseData;

        /// <summary>
        /// Comes from a DSReserve instance created only for this field, separate from BaseData and
        /// DSCache.
        /// </summary>
        public System.Data.DataTable TBReserveStatus = new DSReserve().ReserveStatus;

        private Hashtable hsPrintSlipConfig = new Hashtable();

        double t = 0;

        private System.ComponentModel.IContainer components = null;
        private StatusStrip statusStrip;
        private ToolStripStatusLabel statusLabel;
        private ToolStripProgressBar statusProgressBar;
        private BackgroundWorker backgroundWorker;
        private ToolStrip toolStrip;
        private ToolStrip searchToolStrip;
        private ToolStripDropDownButton menuDropDownButton;
        private ToolStripMenuItem menuItem1;
        private ToolStripMenuItem menuItem2;
        private ToolStripMenuItem menuItem3;
        private SplitContainer splitContainer;
        private TabControl tabControl;
        private TabPage tabPage1;
        private TabPage tabPage2;
        private DataGridView dataGridView1;
        private DataGridView dataGridView2;
        private MyWebBrowser webBrowser;
        private ToolStripButton toolStripButton1;
        private ToolStripButton toolStripButton2;
        private System.Windows.Forms.Timer pollingTimer;
        private MyToolStrip myToolStrip;
        private ToolStripButton toolStripButton3;
        private ToolStripButton toolStripButton4;
        private ToolStripButton toolStripButton5;
        private ToolStripButton toolStripButton6;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripLabel toolStripLabel1;
        private ToolStripLabel toolStripLabel2;
        private ToolStripButton toolStripButton7;
        private ToolStripButton toolStripButton8;
        private ToolStripButton toolStripButton9;
        private BindingSource bindingSource1;
        private BindingSource bindingSource2;
        private ToolStripButton toolStripButton10;
        private TabPage tabPage3;
        private TabPage tabPage4;
        private TabPage tabPage5;
        private ContextMenuStrip contextMenuStrip;
        private ToolStripMenuItem contextMenuItem1;
        private ToolStripMenuItem contextMenuItem2;
        private ToolStripMenuItem contextMenuItem3;
        private DataGridViewTextBoxColumn column1;
        private DataGridViewTextBoxColumn column2;
        private DataGridViewTextBoxColumn column3;
        private DataGridViewTextBoxColumn column4;
        private DataGridViewTextBoxColumn column5;
        private DataGridViewCheckBoxColumn checkColumn1;
        private ToolStripButton toolStripButton11;
        private Label label1;
        private ToolStripButton toolStripButton12;
        private DataGridViewTextBoxColumn column6;
        private DataGridViewTextBoxColumn column7;
        private DataGridViewTextBoxColumn column8;
        private DataGridViewTextBoxColumn column9;
        private DataGridViewTextBoxColumn column10;
        private DataGridViewTextBoxColumn column11;
        private DataGridViewTextBoxColumn column12;
        private DataGridViewTextBoxColumn column13;
        private DataGridViewTextBoxColumn column14;
        private DataGridViewTextBoxColumn column15;
        private DataGridViewTextBoxColumn column16;
        private DataGridViewTextBoxColumn column17;
        private DataGridViewTextBoxColumn column18;
        private DataGridViewTextBoxColumn column19;
        private DataGridViewTextBoxColumn column20;
        private DataGridViewTextBoxColumn column21;
        private DataGridViewTextBoxColumn column22;
        private DataGridViewTextBoxColumn column23;
        private DataGridViewCheckBoxColumn checkColumn2;
        private DataGridViewTextBoxColumn column24;
        private DataGridViewTextBoxColumn column25;
        private FilterPanel filterPanel;
        private ToolStripMenuItem menuItem4;
        private ToolStripMenuItem menuItem5;
        private ToolStripMenuItem menuItem6;
        private ToolStripMenuItem menuItem7;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripMenuItem menuItem8;
        private ToolStripMenuItem menuItem9;
        private ToolStripMenuItem menuItem10;

        public DSReserve DSCache;

        public frmReserve()
        {
            // Runs before the lines below, which set properties on statusStrip, myToolStrip,
            // webBrowser and searchToolStrip.
            InitializeComponent();

            System.Drawing.Font font = Constant.Font1;
            this.statusStrip.Font = font;
            this.Font = font;

            // Called after the font is assigned because LoadBrowserDocument puts this.Font.Name
            // into the page.
            this.LoadBrowserDocument();

            this.Icon = Constant.AppIcon;
            this.myToolStrip.Width = 100;

            DateTime now = DateTime.Now;
            // AddMonths keeps the day of the month where it can and otherwise clamps it, so on day
            // 31 after a 30-day month lastMonth falls on day 30.
            DateTime lastMonth = now.AddMonths(-1);
            int width = 0;

            TBSearchDateStart = new ToolStripDateTimePicker();
            TBSearchDateEnd = new ToolStripDateTimePicker();

            TBSearchDateStart.Format = DateTimePickerFormat.Custom;
            TBSearchDateEnd.Format = DateTimePickerFormat.Custom;
            TBSearchDateStart.CustomFormat = Constant.DateTimeFormat;
            TBSearchDateEnd.CustomFormat = Constant.DateTimeFormat;

            TBSearchDateEnd.ImeMode = ImeMode.Off;
            TBSearchDateStart.ImeMode = ImeMode.Off;

            //当月末を上限とする
            DateTime monthEnd = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1).AddMonths(1).AddMilliseconds(-1);
            // Worked case: in a 30-day month, the first of the next month minus 1 ms gives day 30
            // at 23:59:59.999. Both pickers share this upper limit.
            TBSearchDateEnd.MaxDate = monthEnd;
            TBSearchDateStart.MaxDate = monthEnd;

            // Attached before the initial values are assigned, so those assignments can already
            // reach TBSearchDate_ValueChanged.
            TBSearchDateStart.ValueChanged += new EventHandler(TBSearchDate_ValueChanged);
            TBSearchDateEnd.ValueChanged += new EventHandler(TBSearchDate_ValueChanged);

            // The default range starts one month back at 00:00:00.001 and ends today at 23:59:59,
            // which is always before monthEnd.
            TBSearchDateStart.Value = new DateTime(lastMonth.Year, lastMonth.Month, lastMonth.Day, 0, 0, 0, 1);
            TBSearchDateEnd.Value = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 23, 59, 59);

            // The start picker is inserted first, which shifts the later items, so the end
            // picker's index 10 counts the start picker. The strip needs at least 8 items before
            // the first insert.
            this.searchToolStrip.Items.Insert(8, TBSearchDateStart);
            this.searchToolStrip.Items.Insert(10, TBSearchDateEnd);

            // int.Parse throws if the configured width is not an integer. Only the width changes;
            // each picker keeps its own height.
            width = int.Parse(Constant.DatePickerWidth);
            TBSearchDateStart.Size = new System.Drawing.Size(width, TBSearchDateStart.Height);
            TBSearchDateEnd.Size = new System.Drawing.Size(width, TBSearchDateEnd.Height);
        }

        /// <summary>
        /// 説明ページ表示
        /// </summary>
        private void LoadBrowserDocument()
        {
            // The page reads fonts[0] through fonts[5], so a setting with five or fewer parts
            // skips rendering and the browser keeps its current document.
            string[] fonts = ((PublicData)Global.dataSetting).fonts.Split(new char[] { '|' });
            if (fonts.Length <= 5)
            {
                return;
            }

            string fontName = this.Font.Name;

            // Each font entry follows the same string-table fragment, and fonts[2] and fonts[3]
            // appear twice. Setting DocumentText starts a load that ends in
            // webBrowser_DocumentCompleted.
            this.webBrowser.DocumentText = string.Concat(new string[]
            {
                StringTable.Get(13118), Constant.BrowserHeader,
                StringTable.Get(13678), Constant.BrowserStyle,
                StringTable.Get(13780), fontName,
                StringTable.Get(14160), fontName,
                StringTable.Get(14342), fontName,
                StringTable.Get(14486), fontName,
                StringTable.Get(14572), fonts[4],
                StringTable.Get(14626), fontName,
                StringTable.Get(14572), fonts[1],
                StringTable.Get(14696), fontName,
                StringTable.Get(14572), fonts[0],
                StringTable.Get(14758), fontName,
                StringTable.Get(14572), fonts[3],
                StringTable.Get(14824), fontName,
                StringTable.Get(14572), fonts[2],
                StringTable.Get(14882), fontName,
                StringTable.Get(14572), fonts[3],
                StringTable.Get(14950), fontName,
                StringTable.Get(14572), fonts[2],
                StringTable.Get(15010), fontName,
                StringTable.Get(15066), fonts[5],
                StringTable.Get(15118)
            });
        }

        private void webBrowser_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            // Tag holds body HTML waiting to be shown. It is cleared after use so later loads do
            // not apply it again.
            if (this.webBrowser.Tag != null)
            {
                this.webBrowser.Document.Body.InnerHtml = this.webBrowser.Tag.ToString();
                this.webBrowser.Tag = null;
            }

            // Removing the handler before adding it stops repeated completions on the same body
            // from running Document_Click twice per click.
            this.webBrowser.Document.Body.Click -= new HtmlElementEventHandler(Document_Click);
            this.webBrowser.Document.Body.Click += new HtmlElementEventHandler(Document_Click);
        }

        private void Document_Click(object sender, HtmlElementEventArgs e)
        {
            if (this.webBrowser.Document.Body == null)
            {
                return;
            }

            // The clicked element is read through the mshtml DOM interface as the document's
            // active element. Any element that is not an anchor gives null here.
            mshtml.IHTMLDocument2 doc = this.webBrowser.Document.DomDocument as mshtml.IHTMLDocument2;
            mshtml.IHTMLAnchorElement anchor = doc.activeElement as mshtml.IHTMLAnchorElement;
            if (anchor == null)
            {
                // For clicks that do not land on an anchor, returning true leaves the browser's
                // default handling in place.
                e.ReturnValue = true;
                return;
            }

            // Matching links open through the shell. The method then goes on to the name checks
            // below rather than returning.
            if (anchor.href.StartsWith(StringTable.Get(69066)))
            {
                Process.Start(anchor.href);
            }

            // The name comparison ignores case, and the current user's text must also contain a
            // string-table value before the element lookup is done.
            if (anchor.name != null
                && string.Compare(anchor.name, StringTable.Get(119252), true) == 0
                && Global.CurrentUser.ToString().Contains(StringTable.Get(63752)))
            {
                HtmlElement element = this.webBrowser.Document.GetElementById(StringTable.Get(119274));
                if (element != null)
                {
                    string text = "";
                    text = element.InnerText;
                    // The dialog opens only when the element has visible text. That text fills
                    // textBox1, and textBox2 is cleared.
                    if (!string.IsNullOrEmpty(text))
                    {
                        M.IPAddFrm dialog = new M.IPAddFrm();
                        dialog.textBox1.Text = text;
                        dialog.textBox2.Text = "";
                        dialog.ShowDialog();
                    }
                }
            }
            else if (anchor.name != null && anchor.name.StartsWith(StringTable.Get(119290)))
            {
                // Replace removes every occurrence of the prefix, not only the leading one. Worked
                // case: prefix + "12_abc" becomes "12_abc", splits into ["12", "abc"], and calls
                // bgWorker(12, "abc", 1).
                string value = anchor.name.Replace(StringTable.Get(119290), "");
                if (!string.IsNullOrEmpty(value))
                {
                    string[] parts = value.Split(new char[] { '_' }, StringSplitOptions.RemoveEmptyEntries);
                    // Names with fewer than two non-empty parts do nothing. Parts after the second
                    // are ignored, and int.Parse throws if the first part is not an integer.
                    if (parts.Length > 1)
                    {
                        // The permission integer is cast to the operatorkind flags enum so single
                        // bits can be tested.
                        M.SetOperatorFrm.operatorkind kind = (M.SetOperatorFrm.operatorkind)((PublicData)Global.dataSetting).quanxianint;

                        //権限チェック
                        if (!((PublicData)Global.dataSetting).IsAdmin && (kind & M.SetOperatorFrm.operatorkind.k54) == 0)
                        {
                            MessageBox.Show(Constant.MsgNoAuthority);
                        }
                        else
                        {
                            bgWorker(int.Parse(parts[0]), parts[1], 1);
                        }
                    }
                }
            }

            // For every anchor click that reaches this line, false cancels the browser's default
            // action, so the control does not navigate away from the page.
            e.ReturnValue = false;
        }
    }
}
