// RENTEVAN_RecordsSqlite's designer part (the repository holds none; 4.RENTEVAN_RecordsSqlite.Designer.cs holds only
// wrappers): the controls its code uses, typed as the code handles them, laid out as the code reads them (the date strip
// takes the two pickers at 2-5, the pager strip the four page links at 0-3, columnStore ends with the chooser's two
// items, the tabs in the order the transcript columns are read), and wired to the handlers its pieces hold. The grid
// lists the RENTEVAN view's Chat_ALL records, as RecordsSqliteFrm's does; the record commands (name, score, keywords,
// chat kind, classification, rebuild, columns) are on its menu.
using System.ComponentModel;
using System.Windows.Forms;
using SolteTro.LR.DS;

namespace SolteTro.LR.Dialog
{
    public partial class RENTEVAN_RecordsSqlite
    {
        private IContainer components;
        private ToolStrip searchToolStrip, dateToolStrip, pagerToolStrip;
        private StatusStrip statusStrip;
        private ToolStripStatusLabel statusLabel;
        private ToolStripProgressBar progressBar;
        private ToolStripTextBox searchTextBox, keywordTextBox;
        private ToolStripLabel dateLabel, fromLabel, toLabel;
        private ToolStripButton refreshButton, toggleButton, button2, button4, button8, button10, deleteButton, restoreButton,
            personalSettingsButton, visitButton, detailToggleButton;
        private ToolStripDropDownButton accountButton, settingsButton;
        private ToolStripSeparator visitSeparator, columnSeparator;
        private ContextMenuStrip columnStore, rowContextMenu, browserMenu;
        private ToolStripMenuItem columnsMenuItem, editNameMenuItem, scoreMenuItem, keywordsMenuItem, chatKindMenuItem, classifyMenuItem,
            rebuildMenuItem, setColumnsMenuItem, menuOpenLink, menuLinkActions, menuCopyText, menuSearchSelection, menuViewSource,
            menuImageActions, menuSave;
        private SplitContainer detailSplit, splitContainer;
        private DataGridView recordsGrid;
        private BindingSource recordsBindingSource;
        private SolteTro.LR.CustomMade.RENTEVAN_ViewDSSqlite viewDSSqlite1;
        private HistoryCacheDS historyCache;
        private TabControl mainTabs;
        private TabPage browserTabPage, localTabPage, BL13GsalQRe, visitTabPage;
        private MyWebBrowser browser;
        private HistoryReplay replayView;
        private UserControl_MyContactsHistory contactsHistory;
        private CRM.Manage.UC.UCClientInFoMainPage clientInfoPage;
        private SolteTro.LR.MaliceVisit.HistoryMaliceVisit historyVisit;
        private BackgroundWorker loadWorker;
        private Timer refreshTimer;

        // The captions are named texts the repository does not hold: markers made from the control's name.
        private static string Res(string name) => "[res:" + name + "]";

        private void InitializeComponent()
        {
            components = new Container();
            searchToolStrip = new ToolStrip();
            dateToolStrip = new ToolStrip();
            pagerToolStrip = new ToolStrip();
            statusStrip = new StatusStrip();
            statusLabel = new ToolStripStatusLabel();
            progressBar = new ToolStripProgressBar { Visible = false };
            searchTextBox = new ToolStripTextBox();
            keywordTextBox = new ToolStripTextBox { Text = "50" };
            dateLabel = new ToolStripLabel(Res("dateLabel"));
            fromLabel = new ToolStripLabel(Res("fromLabel"));
            toLabel = new ToolStripLabel(Res("toLabel"));
            refreshButton = new ToolStripButton();
            toggleButton = new ToolStripButton(Res("toggleButton")) { CheckOnClick = true };
            button2 = new ToolStripButton(Res("button2"));
            button4 = new ToolStripButton(Res("button4"));
            button8 = new ToolStripButton(Res("button8"));
            button10 = new ToolStripButton(Res("button10"));
            deleteButton = new ToolStripButton(Res("deleteButton"));
            restoreButton = new ToolStripButton(Res("restoreButton"));
            personalSettingsButton = new ToolStripButton(Res("personalSettingsButton"));
            visitButton = new ToolStripButton(Res("visitButton"));
            detailToggleButton = new ToolStripButton();
            accountButton = new ToolStripDropDownButton(Res("accountButton"));
            settingsButton = new ToolStripDropDownButton(Res("settingsButton"));
            visitSeparator = new ToolStripSeparator();
            columnSeparator = new ToolStripSeparator();
            columnStore = new ContextMenuStrip(components);
            rowContextMenu = new ContextMenuStrip(components);
            browserMenu = new ContextMenuStrip(components);
            columnsMenuItem = new ToolStripMenuItem(Res("columnsMenuItem"));
            editNameMenuItem = new ToolStripMenuItem(Res("editNameMenuItem"));
            scoreMenuItem = new ToolStripMenuItem(Res("scoreMenuItem"));
            keywordsMenuItem = new ToolStripMenuItem(Res("keywordsMenuItem"));
            chatKindMenuItem = new ToolStripMenuItem(Res("chatKindMenuItem"));
            classifyMenuItem = new ToolStripMenuItem(Res("classifyMenuItem"));
            rebuildMenuItem = new ToolStripMenuItem(Res("rebuildMenuItem"));
            setColumnsMenuItem = new ToolStripMenuItem(Res("setColumnsMenuItem"));
            menuOpenLink = new ToolStripMenuItem(Res("menuOpenLink"));
            menuLinkActions = new ToolStripMenuItem(Res("menuLinkActions"));
            menuCopyText = new ToolStripMenuItem(Res("menuCopyText"));
            menuSearchSelection = new ToolStripMenuItem(Res("menuSearchSelection"));
            menuViewSource = new ToolStripMenuItem(Res("menuViewSource"));
            menuImageActions = new ToolStripMenuItem(Res("menuImageActions"));
            menuSave = new ToolStripMenuItem(Res("menuSave"));
            detailSplit = new SplitContainer();
            splitContainer = new SplitContainer();
            recordsGrid = new DataGridView();
            recordsBindingSource = new BindingSource(components);
            viewDSSqlite1 = new SolteTro.LR.CustomMade.RENTEVAN_ViewDSSqlite();
            historyCache = new HistoryCacheDS();
            mainTabs = new TabControl();
            browserTabPage = new TabPage(Res("browserTabPage"));
            localTabPage = new TabPage(Res("localTabPage"));
            BL13GsalQRe = new TabPage(Res("BL13GsalQRe"));
            visitTabPage = new TabPage(Res("visitTabPage"));
            browser = new MyWebBrowser();
            replayView = new HistoryReplay();
            contactsHistory = new UserControl_MyContactsHistory();
            clientInfoPage = new CRM.Manage.UC.UCClientInFoMainPage();
            historyVisit = new SolteTro.LR.MaliceVisit.HistoryMaliceVisit();
            loadWorker = new BackgroundWorker { WorkerReportsProgress = true, WorkerSupportsCancellation = true };
            refreshTimer = new Timer(components) { Interval = 500 };
            detailSplit.SuspendLayout();
            splitContainer.SuspendLayout();
            ((ISupportInitialize)recordsGrid).BeginInit();
            ((ISupportInitialize)recordsBindingSource).BeginInit();
            SuspendLayout();

            // Search strip: the search box and the record commands; settingsButton opens the column views.
            searchToolStrip.Items.AddRange(new ToolStripItem[] { searchTextBox, toggleButton, accountButton, settingsButton,
                personalSettingsButton, button2, button4, button8, button10, deleteButton, restoreButton, visitSeparator, visitButton,
                detailToggleButton });
            settingsButton.DropDown = columnStore;
            columnStore.Items.AddRange(new ToolStripItem[] { columnSeparator, setColumnsMenuItem });
            setColumnsMenuItem.Click += ShowColumnChooser;
            button4.Click += EditCustomerRecord;
            button10.Click += OnSetColumnsClick;
            deleteButton.Click += OnConfirmClick;
            detailToggleButton.Click += (s, e) => detailSplit.Panel2Collapsed = !detailSplit.Panel2Collapsed;
            visitButton.Click += (s, e) => mainTabs.SelectedTab = visitTabPage;

            // Date strip: the pickers go in at 2 and 4 (or 3 and 5) in the constructor.
            dateToolStrip.Items.AddRange(new ToolStripItem[] { refreshButton, dateLabel, fromLabel, toLabel });
            refreshButton.Click += OnRefreshClicked;

            // Pager strip: the page links go in at 0-3 in the constructor; the box takes the page size.
            pagerToolStrip.Dock = DockStyle.Bottom;
            pagerToolStrip.Items.Add(keywordTextBox);
            keywordTextBox.Validating += ValidateSearchBox;

            statusStrip.Items.AddRange(new ToolStripItem[] { statusLabel, progressBar });

            // Records above, the record's pages below.
            detailSplit.Dock = DockStyle.Fill;
            detailSplit.Orientation = Orientation.Horizontal;
            detailSplit.Panel1.Controls.Add(recordsGrid);
            detailSplit.Panel2.Controls.Add(mainTabs);
            recordsGrid.Dock = DockStyle.Fill;
            recordsGrid.AllowUserToAddRows = false;
            recordsGrid.ReadOnly = false;
            recordsGrid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            recordsBindingSource.DataSource = viewDSSqlite1;
            recordsBindingSource.DataMember = "Chat_ALL";
            recordsGrid.DataSource = recordsBindingSource;
            recordsGrid.ContextMenuStrip = rowContextMenu;
            recordsGrid.CellMouseDown += RecordsGrid_CellMouseDown;
            recordsGrid.CellMouseUp += RecordsGrid_CellMouseUp;
            recordsGrid.CellClick += OnGridCellClick;
            recordsGrid.CellFormatting += FormatCellContent;
            recordsGrid.CellPainting += OnRecordsCellPainting;
            recordsGrid.Sorted += LoadSelectedRecord;
            recordsBindingSource.CurrentChanged += OnRecordSelectionChanged;
            rowContextMenu.Items.AddRange(new ToolStripItem[] { editNameMenuItem, scoreMenuItem, keywordsMenuItem, chatKindMenuItem,
                classifyMenuItem, rebuildMenuItem, columnsMenuItem });
            editNameMenuItem.Click += EditCustomerRecord;
            scoreMenuItem.Click += OnRefreshClick;
            keywordsMenuItem.Click += OnReloadClick;
            chatKindMenuItem.Click += HandleLoad;
            classifyMenuItem.Click += (s, e) => SaveClassificationChanges();
            rebuildMenuItem.Click += OnConfirmClick;
            columnsMenuItem.Click += ShowColumnChooser;

            // Tabs: the transcript (browser, with the replay below it), the local page, the client, the malice visits.
            mainTabs.Dock = DockStyle.Fill;
            mainTabs.TabPages.AddRange(new[] { browserTabPage, localTabPage, BL13GsalQRe, visitTabPage });
            mainTabs.SelectedIndexChanged += OnRecordSelectionChanged;
            browserTabPage.Controls.Add(splitContainer);
            splitContainer.Dock = DockStyle.Fill;
            splitContainer.Orientation = Orientation.Horizontal;
            splitContainer.Panel1.Controls.Add(browser);
            splitContainer.Panel2.Controls.Add(replayView);
            browser.Dock = DockStyle.Fill;
            browser.IsWebBrowserContextMenuEnabled = false;
            browser.ContextMenuStrip = browserMenu;
            replayView.Dock = DockStyle.Fill;
            localTabPage.Controls.Add(contactsHistory);
            contactsHistory.Dock = DockStyle.Fill;
            BL13GsalQRe.Controls.Add(clientInfoPage);
            visitTabPage.Controls.Add(historyVisit);
            historyVisit.Dock = DockStyle.Fill;
            browserMenu.Items.AddRange(new ToolStripItem[] { menuOpenLink, menuLinkActions, menuCopyText, menuSearchSelection,
                menuViewSource, menuImageActions, menuSave });
            browserMenu.Opening += UpdateLinkMenus;
            menuOpenLink.Click += UpdateAnchorState;
            menuLinkActions.Click += UpdateSelectionState;
            menuCopyText.Click += ExecuteBrowserCommand;
            menuSearchSelection.Click += ShowHelpMessage;
            menuViewSource.Click += SaveHtmlToFile;
            menuImageActions.Click += ReloadBrowser;
            menuSave.Click += SaveHtmlToFile;

            loadWorker.ProgressChanged += OnProgressChanged;
            loadWorker.RunWorkerCompleted += OnLoadCompleted;
            refreshTimer.Tick += (s, e) => UpdateProgress();

            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(1000, 680);
            Controls.Add(detailSplit);
            Controls.Add(pagerToolStrip);
            Controls.Add(dateToolStrip);
            Controls.Add(searchToolStrip);
            Controls.Add(statusStrip);
            Name = "RENTEVAN_RecordsSqlite";
            StartPosition = FormStartPosition.CenterScreen;
            Text = Res("RENTEVAN_RecordsSqlite");
            ((ISupportInitialize)recordsBindingSource).EndInit();
            ((ISupportInitialize)recordsGrid).EndInit();
            splitContainer.ResumeLayout(false);
            detailSplit.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null) components.Dispose();
            base.Dispose(disposing);
        }
    }
}
