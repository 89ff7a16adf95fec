// The rest of CRMMain (the CRM's main window: a toolbar of the functions the server permits, each opening its page
// by type name): its controls (the designer file is not in the repo: laid out here with the names and handlers its
// pieces use), the window's state and the loader, toolbar and status parts its pieces call and no piece holds.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using CRM.Common;
using CRM.Manage.UC;
using CRM.Models;
using SolteTro.LR;

namespace CRM.Manage
{
    public partial class CRMMain
    {
        private IContainer components;
        private ToolStrip MainToolStrip, HeaderStrip;
        private ToolStripButton StatusMenuItem;
        private ToolStripLabel CurrentPageLabel, TotalPageLabel, DbStatusLabel;
        private Button ActionButton;
        private Panel HeaderPanel, ContentPanel;
        private SplitContainer MainSplitter;
        private MyWebBrowser Browser;
        private ImageList ButtonImages, ButtonImages2;
        private Timer RefreshTimer;
        private BackgroundWorker loadWorker;

        /// <summary>The permitted functions by code, and the pages built ahead of time by code.</summary>
        private Dictionary<string, FuncConfig> FuncConfigMap = new Dictionary<string, FuncConfig>();
        private Dictionary<string, UCEditBase> EditPages = new Dictionary<string, UCEditBase>();
        /// <summary>The page shown, the task page among the built ones, and the code last chosen.</summary>
        private UCEditBase CurrentEdit;
        private UCTaskConfigManage TaskConfigControl;
        private string LastTarget;
        /// <summary>Prefix of the toolbar buttons' names (the function's code follows).</summary>
        private string ImageBasePath = "CRM.Manage.Statics.Images.";
        private int CurrentPage = 1, TotalPages = 1;

        /// <summary>The toolbar whose buttons carry the functions' codes (the task page writes its count on its own).</summary>
        public ToolStrip CacheMenuTools => MainToolStrip;

        /// <summary>The HTML shown in the browser (a function's page when it is no web address).</summary>
        private string Html { get => Browser.Html; set => Browser.Html = value; }

        /// <summary>The welcome page as BuildPageHtml wrote it.</summary>
        private string PageHtml => Browser.DocumentText;

        public CRMMain()
        {
            InitializeComponent();
        }

        /// <summary>The loader's pass: no prebuilt buttons and no page named (the toolbar is built from the permitted
        /// functions when it completes).</summary>
        private void OnLoadWork(object sender, DoWorkEventArgs e)
        {
            e.Result = new object[] { new List<ToolStripButton>(), string.Empty };
        }

        /// <summary>Builds the toolbar from the permitted functions and starts the status refresh.</summary>
        private void LoadToolBars()
        {
            LoadFuncButtons();
            RefreshTimer.Start();
        }

        /// <summary>Shows the page of the function with this code when the toolbar has it, and the sync's state.</summary>
        private void ShowdbStatus(string code)
        {
            if (!string.IsNullOrEmpty(code) && FuncConfigMap.ContainsKey(code)) ShowPanel(code);
            ShowSyncStatus();
        }

        private void ShowSyncStatus()
        {
            var sync = API.SyncCRMDataBaseManage;
            DbStatusLabel.Text = GetSyncStatus(sync) ? sync.CurrentSyncTableName : string.Empty;
        }

        private void OnMainToolStripItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            object tag = GetToolStripItemTag(GetClickedItem(e));
            if (tag != null) ShowPanel(tag.ToString());
        }

        private void OnFormClosing(object sender, FormClosingEventArgs e)
        {
            StopTimer(RefreshTimer);
            if (loadWorker.IsBusy) CancelWorker(loadWorker);
        }

        private void InitializeComponent()
        {
            components = new Container();
            MainToolStrip = new ToolStrip();
            HeaderStrip = new ToolStrip();
            HeaderPanel = new Panel();
            ContentPanel = new Panel();
            MainSplitter = new SplitContainer();
            Browser = new MyWebBrowser();
            ButtonImages = new ImageList(components);
            ButtonImages2 = new ImageList(components);
            RefreshTimer = new Timer(components);
            loadWorker = new BackgroundWorker();
            ActionButton = new Button();
            MainSplitter.Panel2.SuspendLayout();
            MainSplitter.SuspendLayout();
            SuspendLayout();
            // ButtonImages (10 closed, 11 open detail) and ButtonImages2 (0 checked, 1 default, then the functions'
            // icons): the images their designer streams held are not in the repo; blank ones keep the indexes.
            for (int i = 0; i < 12; i++)
            {
                ButtonImages.Images.Add(new Bitmap(16, 16));
                ButtonImages2.Images.Add(new Bitmap(32, 32));
            }
            ButtonImages2.ImageSize = new Size(32, 32);
            // MainToolStrip: a button per permitted function, tagged with its code.
            MainToolStrip.GripStyle = ToolStripGripStyle.Hidden;
            MainToolStrip.ImageScalingSize = new Size(32, 32);
            MainToolStrip.ItemClicked += OnMainToolStripItemClicked;
            // HeaderPanel: the function's name (showing or hiding the detail), the sub-menu switch, paging and sync state.
            StatusMenuItem = new ToolStripButton { Image = ButtonImages2.Images[1] };
            StatusMenuItem.Click += (s, e) => SetSpePanel1Collapsed();
            CurrentPageLabel = new ToolStripLabel();
            TotalPageLabel = new ToolStripLabel();
            DbStatusLabel = new ToolStripLabel { Alignment = ToolStripItemAlignment.Right, ForeColor = Color.Blue };
            HeaderStrip.GripStyle = ToolStripGripStyle.Hidden;
            HeaderStrip.Dock = DockStyle.Fill;
            HeaderStrip.Items.AddRange(new ToolStripItem[] { StatusMenuItem, CurrentPageLabel, new ToolStripLabel("/"), TotalPageLabel, DbStatusLabel });
            ActionButton.Dock = DockStyle.Left;
            ActionButton.Width = 160;
            ActionButton.ImageAlign = ContentAlignment.MiddleRight;
            ActionButton.TextImageRelation = TextImageRelation.TextBeforeImage;
            ActionButton.UseVisualStyleBackColor = true;
            ActionButton.Click += (s, e) => ToggleDetailPanel();
            HeaderPanel.Dock = DockStyle.Top;
            HeaderPanel.Height = 28;
            HeaderPanel.Controls.Add(HeaderStrip);
            HeaderPanel.Controls.Add(ActionButton);
            // MainSplitter (right): the sub-menu above, the function's web page or HTML below.
            MainSplitter.Dock = DockStyle.Right;
            MainSplitter.Width = 320;
            MainSplitter.Orientation = Orientation.Horizontal;
            MainSplitter.BorderStyle = BorderStyle.FixedSingle;
            MainSplitter.Panel2.Controls.Add(Browser);
            Browser.Dock = DockStyle.Fill;
            Browser.AllowWebBrowserDrop = false;
            Browser.IsWebBrowserContextMenuEnabled = false;
            Browser.ScriptErrorsSuppressed = true;
            // ContentPanel: the page of the function chosen.
            ContentPanel.Dock = DockStyle.Fill;
            ContentPanel.BackColor = Color.White;
            RefreshTimer.Interval = 1000;
            RefreshTimer.Tick += (s, e) => ShowSyncStatus();
            loadWorker.WorkerSupportsCancellation = true;
            loadWorker.DoWork += OnLoadWork;
            loadWorker.RunWorkerCompleted += OnLoadCompleted;
            // CRMMain
            ClientSize = new Size(1000, 640);
            Controls.Add(ContentPanel);
            Controls.Add(MainSplitter);
            Controls.Add(HeaderPanel);
            Controls.Add(MainToolStrip);
            StartPosition = FormStartPosition.CenterScreen;
            Text = "CRM";
            Load += (s, e) => RunBackgroundWorker(loadWorker);
            FormClosing += OnFormClosing;
            MainSplitter.Panel2.ResumeLayout(false);
            MainSplitter.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
