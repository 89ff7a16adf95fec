// frmReserve's members that its pieces call and no piece holds: the layout (InitializeComponent, which no file holds),
// the pieces' obfuscated control and field names joined with the named fields of frmReserve.cs that hold the same
// controls, the helpers the pieces call under obfuscated names (written from their calls), and the small methods the
// completion handler calls. The hidden texts (status captions, the lookups by number) are markers made from their
// ids: nothing is decoded.
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace SolteTro.LR.Reserve
{
    public partial class frmReserve
    {
        private ToolStripDateTimePicker TBSearchDateStart;
        private ToolStripDateTimePicker TBSearchDateEnd;
        private ContextMenuStrip browserMenu;
        private ToolStripMenuItem s2aS5ZMl9Gv, kODS57AwbMV, qGuS5k0NPey, T2lS5jREYCR, WQAS5xagleG, Ei9S5P3Nwcw;
        /// <summary>The reason a session's target was refused, by comment (frmReserve.5).</summary>
        private Hashtable p7tS1oPBlVF = new Hashtable();
        /// <summary>The pages read for a comment, kept so a row shown again needs no request.</summary>
        private Hashtable zNPS1rmBSWe = new Hashtable();
        /// <summary>The search's condition and what it counts, handed to the worker with each page.</summary>
        private string e9CS1Rj3e9W = string.Empty;
        private string eNES13C6Pxt = string.Empty;

        private BackgroundWorker x7aSuSwtdjI => backgroundWorker;
        private BindingSource jVGSuI5vvn2 => bindingSource1;
        private BindingSource iBSSutEhvUu => bindingSource2;
        private ToolStripStatusLabel NVXSu6gphTt => statusLabel;
        private ToolStripProgressBar m3VSuqGdWpG => statusProgressBar;
        private System.Windows.Forms.Timer zp1SudD00Dj => pollingTimer;
        private MyWebBrowser rhoSukL1PSN => webBrowser;
        private TabControl NoXSuZw1FVB => tabControl;
        private TabPage UTVSuPS1HC0 => tabPage1;
        private TabPage QNJSu1DWsqB => tabPage2;
        private TabPage Tb5Suu9LfAH => tabPage3;
        private TabPage HcYSuQy5SKd => tabPage4;
        private TabPage sKLSuxH5f8w => tabPage5;
        private DataGridView Av1SuTdaMZW => dataGridView1;
        private DataGridView dgvReserve => dataGridView1;
        private DataGridView bYISuj8lt88 => dataGridView2;
        private Label nPrSuDUWelO => label1;
        private ReservePager sRBSuUXfpgv => (ReservePager)myToolStrip;
        private ToolStripDateTimePicker aDJS1waROb9 => TBSearchDateStart;
        private ToolStripDateTimePicker SS0S1liQqhr => TBSearchDateEnd;
        private ToolStripButton JqfSu4vEw0y => toolStripButton1;
        private ToolStripButton iloSuhBLsaG => toolStripButton2;
        private ToolStripButton rJRSuKm7hF4 => toolStripButton3;
        private ToolStripButton xXvSuY13wAe => toolStripButton4;
        private ToolStripButton KZgSueklYEd => toolStripButton5;
        private ToolStripButton nS2SuC6QcPa => toolStripButton6;
        private ToolStripButton l7BSuy4Yeaw => toolStripButton7;
        private ToolStripButton ayuSuWuCrLN => toolStripButton8;
        private ToolStripButton tsbTrack => toolStripButton9;
        private ToolStripButton tsbStatistics => toolStripButton10;
        private ToolStripMenuItem tLQSuBopZK2 => contextMenuItem2;
        private ToolStripMenuItem b9vSuaiXClo => contextMenuItem3;
        private SearchData bpNS1vbiq4O { get => search; set => search = value; }
        private double NDMS1pkkBwI { get => t; set => t = value; }
        private DateTime i3DS1iUrx2L { get => fromdate; set => fromdate = value; }
        private DateTime YsGS1f2Ny5a { get => todate; set => todate = value; }
        private IContainer IHfS1zN3MZE => components;
        private string siteId => PublicData.siteid;

        private void InitializeComponent()
        {
            components = new Container();
            DSCache = new DSReserve();
            // The typed tables the pieces read are made before the lists bind to them.
            DSCache.Reserve.Clear();
            DSCache._DSCache.Clear();
            // The status names the list shows are the cache's, which the states dialog (frmAppointmentState) replaces.
            TBReserveStatus = DSCache.ReserveStatus;
            statusStrip = new StatusStrip();
            statusLabel = new ToolStripStatusLabel { Spring = true, TextAlign = ContentAlignment.MiddleLeft };
            statusProgressBar = new ToolStripProgressBar { Visible = false };
            backgroundWorker = new BackgroundWorker { WorkerSupportsCancellation = true };
            toolStrip = new ToolStrip { Name = "toolStrip" };
            searchToolStrip = new ToolStrip { Name = "searchToolStrip" };
            menuDropDownButton = new ToolStripDropDownButton("[str:frmReserve.menu]");
            splitContainer = new SplitContainer { Dock = DockStyle.Fill, Orientation = Orientation.Horizontal };
            tabControl = new TabControl { Dock = DockStyle.Fill };
            tabPage1 = new TabPage("[str:frmReserve.chat]");
            tabPage2 = new TabPage("[str:frmReserve.info]");
            tabPage3 = new TabPage("[str:frmReserve.track]");
            tabPage4 = new TabPage("[str:frmReserve.statistics]");
            tabPage5 = new TabPage("[str:frmReserve.sequences]");
            dataGridView1 = new DataGridView { Dock = DockStyle.Fill, AllowUserToAddRows = false, AllowUserToDeleteRows = false, ReadOnly = true, SelectionMode = DataGridViewSelectionMode.FullRowSelect };
            dataGridView2 = new DataGridView { Dock = DockStyle.Fill, AllowUserToAddRows = false, AllowUserToDeleteRows = false, ReadOnly = true };
            webBrowser = new MyWebBrowser { Dock = DockStyle.Fill, ScriptErrorsSuppressed = true, IsWebBrowserContextMenuEnabled = false };
            pollingTimer = new System.Windows.Forms.Timer(components) { Interval = 100 };
            myToolStrip = new ReservePager { Dock = DockStyle.Bottom };
            bindingSource1 = new BindingSource(components);
            bindingSource2 = new BindingSource(components);
            label1 = new Label { Dock = DockStyle.Top, AutoSize = false, Height = 20 };
            contextMenuStrip = new ContextMenuStrip(components);
            contextMenuItem1 = new ToolStripMenuItem("[str:frmReserve.refresh]");
            contextMenuItem2 = new ToolStripMenuItem("[str:frmReserve.refreshSeq]");
            contextMenuItem3 = new ToolStripMenuItem("[str:frmReserve.delSeq]");
            menuItem10 = new ToolStripMenuItem("[str:frmReserve.del]");
            browserMenu = new ContextMenuStrip(components);
            s2aS5ZMl9Gv = new ToolStripMenuItem("[str:frmReserve.openLink]");
            kODS57AwbMV = new ToolStripMenuItem("[str:frmReserve.copyLink]");
            qGuS5k0NPey = new ToolStripMenuItem("[str:frmReserve.print]");
            T2lS5jREYCR = new ToolStripMenuItem("[str:frmReserve.saveHtml]");
            WQAS5xagleG = new ToolStripMenuItem("[str:frmReserve.copy]");
            Ei9S5P3Nwcw = new ToolStripMenuItem("[str:frmReserve.selectAll]");
            string[] buttons = { "search", "advSearch", "clear", "new", "edit", "changeStatus", "view", "delete", "track", "statistics", "close", "screenshot" };
            ToolStripButton[] made = new ToolStripButton[buttons.Length];
            for (int i = 0; i < buttons.Length; i++)
                made[i] = new ToolStripButton("[str:frmReserve." + buttons[i] + "]") { Name = buttons[i] };
            toolStripButton1 = made[0]; toolStripButton2 = made[1]; toolStripButton3 = made[2]; toolStripButton4 = made[3];
            toolStripButton5 = made[4]; toolStripButton6 = made[5]; toolStripButton7 = made[6]; toolStripButton8 = made[7];
            toolStripButton9 = made[8]; toolStripButton10 = made[9]; toolStripButton11 = made[10]; toolStripButton12 = made[11];
            toolStripButton9.CheckOnClick = toolStripButton10.CheckOnClick = true;
            menuItem1 = new ToolStripMenuItem("[str:frmReserve.department]");
            menuItem2 = new ToolStripMenuItem("[str:frmReserve.doctor]");
            menuItem3 = new ToolStripMenuItem("[str:frmReserve.disease]");
            menuItem4 = new ToolStripMenuItem("[str:frmReserve.states]");
            menuItem5 = new ToolStripMenuItem("[str:frmReserve.setting]");
            menuItem6 = new ToolStripMenuItem("[str:frmReserve.export]");
            menuItem7 = new ToolStripMenuItem("[str:frmReserve.search]");
            menuItem8 = new ToolStripMenuItem("[str:frmReserve.print]");
            toolStripSeparator2 = new ToolStripSeparator();
            toolStripLabel1 = new ToolStripLabel("[str:frmReserve.from]");
            toolStripLabel2 = new ToolStripLabel("[str:frmReserve.to]");

            ((ISupportInitialize)dataGridView1).BeginInit();
            ((ISupportInitialize)dataGridView2).BeginInit();
            SuspendLayout();

            statusStrip.Items.AddRange(new ToolStripItem[] { statusLabel, statusProgressBar });
            menuDropDownButton.DropDownItems.AddRange(new ToolStripItem[] { menuItem1, menuItem2, menuItem3, menuItem4, menuItem5, toolStripSeparator2, menuItem6, menuItem7, menuItem8 });
            toolStrip.Items.AddRange(new ToolStripItem[] { toolStripButton4, toolStripButton5, toolStripButton6, toolStripButton7, toolStripButton8, toolStripButton9, toolStripButton10, toolStripButton12, menuDropDownButton, toolStripButton11 });
            // frmReserve's constructor puts the two date pickers at 8 and 10, around the second label.
            searchToolStrip.Items.AddRange(new ToolStripItem[] { toolStripButton1, toolStripButton2, toolStripButton3, new ToolStripSeparator(), new ToolStripSeparator(), new ToolStripSeparator(), new ToolStripSeparator(), toolStripLabel1, toolStripLabel2 });
            contextMenuStrip.Items.AddRange(new ToolStripItem[] { contextMenuItem1, menuItem10, contextMenuItem2, contextMenuItem3 });
            browserMenu.Items.AddRange(new ToolStripItem[] { s2aS5ZMl9Gv, kODS57AwbMV, WQAS5xagleG, Ei9S5P3Nwcw, qGuS5k0NPey, T2lS5jREYCR });

            bindingSource1.DataSource = DSCache;
            bindingSource1.DataMember = "_DSCache";
            bindingSource2.DataSource = DSCache;
            bindingSource2.DataMember = "_DSCache";
            dataGridView1.DataSource = bindingSource1;
            dataGridView1.ContextMenuStrip = contextMenuStrip;
            dataGridView2.DataSource = bindingSource2;
            webBrowser.ContextMenuStrip = browserMenu;
            tabPage1.Controls.Add(webBrowser);
            tabPage5.Controls.Add(dataGridView2);
            tabControl.TabPages.AddRange(new[] { tabPage1, tabPage2, tabPage3, tabPage4, tabPage5 });
            splitContainer.Panel1.Controls.Add(dataGridView1);
            splitContainer.Panel1.Controls.Add(label1);
            splitContainer.Panel1.Controls.Add(myToolStrip);
            splitContainer.Panel2.Controls.Add(tabControl);

            backgroundWorker.DoWork += bgw_DoWork;
            backgroundWorker.RunWorkerCompleted += BG_WorkerCompleted;
            pollingTimer.Tick += timerProgress_Tick;
            bindingSource1.CurrentItemChanged += bindingSource1_CurrentItemChanged;
            myToolStrip.PageChanging += tspReport_Click;
            tabControl.SelectedIndexChanged += (s, e) => loadHTML();
            webBrowser.DocumentCompleted += webBrowser_DocumentCompleted;
            dataGridView1.CellFormatting += ReserveGrid_CellFormatting;
            contextMenuStrip.Opening += cmsReserve_Opening;
            browserMenu.Opening += BrowserMenu_Opening;
            toolStripButton1.Click += RefreshList_Click;
            toolStripButton2.Click += btnAdvSearch_Click;
            toolStripButton3.Click += btnClear_Click;
            toolStripButton4.Click += btnWrite_Click;
            toolStripButton5.Click += btnEdit_Click;
            toolStripButton6.Click += ChangeStatus_Click;
            toolStripButton7.Click += View_Click;
            toolStripButton8.Click += tsmnDel_Click;
            toolStripButton11.Click += btnClose_Click;
            toolStripButton12.Click += Screenshot_Click;
            menuItem1.Click += btnDepatment_Click;
            menuItem2.Click += btnDoctor_Click;
            menuItem3.Click += btnDoctor_Click_1;
            menuItem4.Click += AppointmentState_Click;
            menuItem5.Click += Setting_Click;
            menuItem6.Click += Export_Click;
            menuItem7.Click += Search_Click;
            menuItem8.Click += Print_Click;
            contextMenuItem1.Click += tsmnSaveRefresh_Click;
            menuItem10.Click += tsmnDel_Click;
            contextMenuItem2.Click += tsmnSaveRefreshSeq_Click;
            contextMenuItem3.Click += tsmnDelSeq_Click;
            s2aS5ZMl9Gv.Click += OpenLink_Click;
            kODS57AwbMV.Click += CopyLink_Click;
            qGuS5k0NPey.Click += Print_Click;
            T2lS5jREYCR.Click += SaveHtml_Click;
            Load += frmReserve_Load;

            AutoScaleMode = AutoScaleMode.None;
            ClientSize = new Size(1000, 650);
            Controls.Add(splitContainer);
            Controls.Add(searchToolStrip);
            Controls.Add(toolStrip);
            Controls.Add(statusStrip);
            Name = "frmReserve";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "[str:frmReserve.Text]";
            ((ISupportInitialize)dataGridView1).EndInit();
            ((ISupportInitialize)dataGridView2).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        private void TBSearchDate_ValueChanged(object sender, EventArgs e)
        {
            fromdate = TBSearchDateStart.Value;
            todate = TBSearchDateEnd.Value;
        }

        private void ShowProgress() => ShowBusy();
        private void HideProgress() => ShowIdle();
        private void SeeS1UNoWmG() => ShowBusy();
        private void KPlS14JVpZF() => showHTML();

        private void err_msg(string text) => MessageBox.Show(this, text, Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        private static void Err(string text) => DebugLogger.debug(text);

        /// <summary>Makes a cached reservation the current row of the list.</summary>
        private void showRow(DataRow row)
        {
            foreach (DataRowView view in bindingSource1.List)
                if (view.Row == row) { bindingSource1.Position = bindingSource1.IndexOf(view); break; }
        }

        private static void DELETE_Record(DataRow row) => row[SQL.fDELETED] = true;
        private static void DataSetMerge(DataSet target, DataSet source) => target.Merge(source);
        private static void DataSetMerge(DataTable target, DataTable source) => target.Merge(source);

        // The helpers the pieces call under obfuscated names.
        private static object yCrw5COusQ35FEAY70nA(int id) => "[str:" + id + "]";
        private static object JEBLnYOu867XkEZHglQC(int id) => "[str:" + id + "]";
        private static object TMDt0OOuVDxsbyybd9sk() => "[str:frmReserve.loading]";
        private static string JKI6ODOxMc4onwxbQPg3() => "[str:frmReserve.ready]";
        private static object sE7omiOx06RmMwAQDqsx() => "[str:frmReserve.noCondition]";
        private static string mufeVOOxS7VNNGnpKtgT() => "[str:frmReserve.searching]";
        private static void k9ILjnOuAK9J2dNhKXXD(Control control, bool wait) => control.UseWaitCursor = wait;
        private static object V9npLgOuaKURLZltZRJV(string html) => html;
        private static void TLMLcBOu6LCJ9jAhSGBt(string text) => DebugLogger.debug(text);
        private static DataTable yMalNVOxbuYB1N1AbGhF(DSReserve ds) => ds.Reserve;
        private static void rBITvGOxTbn1MkqhtoU9(DataTable target, DataTable source) => target.Merge(source);
        private static int Os0loNOxuR9NIQV4rrOf(DataTable table) => table.Rows.Count;
        private static string DEmYJZOxxc7T1nvpuBGf(int count) => count.ToString();
        private static DateTime m0xRkZOxOd3Ho1MIDICF(object value) => Convert.ToDateTime(value);
        private static void W2FB7aOxGfFp2eIx5sci(System.Windows.Forms.Timer timer) => timer.Start();
        private static void vdS8P1OxDV2OFs3XnqAW(System.Windows.Forms.Timer timer) => timer.Stop();
        private static bool AumVGQOxlNHoukJcmCvt(string text, object end) => text.EndsWith((string)end);
        private static void kLOghkOx3kWkjlZGAmXu(ReservePager pager, int page) => pager.CurrentPageIndex = page;
        private static int m4IbIVOxeJpxnQ7mmGBM(ReservePager pager) => pager.ID;
        private static int M7FvoLOxXXM4pytiHi5s(ReservePager pager) => pager.fixedGrid;
        private static object nWd9iwOJzyeU4IrDhknE() => PublicData.getInstance();
        private static bool fG3C6uOu04lfhL0Um4uI(object data) => ((PublicData)data).IsAdmin;
        private static object rMK6QaOuIF909SmVvTsT(string text, string end) => string.Concat(text, end);

        private static Zoos_Http.wwHttp setHttpPost() => new Zoos_Http.wwHttp { PostMode = (int)Zoos_Http.HttpHandler.PostModes.UrlEncoded };
    }

    public partial class DSReserve
    {
        /// <summary>The reservations the worker's answers write (DM_cReserve), keyed by reservation.</summary>
        public ReserveTable Reserve => (ReserveTable)(Tables["Reserve"] ?? Added(new ReserveTable()));
        /// <summary>The list's page of reservations, with the columns of the local store (Y_RESERVE) that frmReserve.4's
        /// export reads.</summary>
        public DataTable _DSCache => Tables["_DSCache"] ?? Added(StoreTable());

        DataTable Added(DataTable table) { Tables.Add(table); return table; }

        static DataTable StoreTable()
        {
            DataTable table = new DataTable("_DSCache");
            foreach (string name in new[] { SQL.fIDRESERVE, SQL.fCOORDERID, SQL.fSTARTTIME, "desc", "ldefine", "rdesc", "sortid", "typecode", "name", "checkday", SQL.fIDSTATUS })
                table.Columns.Add(name, name == SQL.fIDRESERVE || name == "sortid" || name == SQL.fIDSTATUS ? typeof(long) : typeof(string));
            return table;
        }

        public class ReserveTable : DataTable
        {
            public ReserveTable() : base("Reserve")
            {
                Columns.Add(SQL.fIDRESERVE, typeof(int));
                Columns.Add(SQL.fIDSTATUS, typeof(int));
                Columns.Add(SQL.fHTML, typeof(string));
                Columns.Add(SQL.fHTMLRESERVE, typeof(string));
                Columns.Add(SQL.fSTARTTIME, typeof(DateTime));
                Columns.Add(SQL.fDELETED, typeof(bool));
                Columns.Add(SQL.fPROGRAMDATE, typeof(long));
                PrimaryKey = new[] { Columns[SQL.fIDRESERVE] };
            }

            protected override DataTable CreateInstance() => new ReserveTable();
            public DataRow FindByReserveID(int id) => Rows.Find(id);
        }
    }
}
