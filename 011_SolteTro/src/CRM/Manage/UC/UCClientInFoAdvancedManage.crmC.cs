// The rest of UCClientInFoAdvancedManage (the advanced client list: a client card per client, a page at a time,
// with category, sort and filter panes and a statistics grid), written from what its pieces call and no piece
// holds: its controls and layout, the constructor (BuildLayout joins the handlers), the list state, the condition
// the page loader reads, and small helpers. The panel cache is named clientInFoPanels in one piece and
// f2NF8WARowr in others, the search button btnQuery and loadButton: each pair is one value.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using CRM.Manage.DataManage;
using CRM.Models;
using CRM.SQLiteDataHelper;
using WeiXin.Models;

namespace CRM.Manage.UC
{
    /// <summary>A sort the list offers: its caption, the column it sorts on and the direction picked.</summary>
    public partial class FieldOrderBy
    {
        public string DisplayText { get; set; }
        public string DataBaseFieldName { get; set; }
        public OrderByType OrderByType { get; set; }
        public OrderByType FieldOrderByType { get => OrderByType; set => OrderByType = value; }
    }

    /// <summary>No sort, ascending, descending (the sort buttons show icon 8 + the value).</summary>
    public enum OrderByType { Default, ASC, DESC }

    public partial class UCClientInFoAdvancedManage
    {
        private IContainer components;
        private ImageList IconList;
        private ToolStrip mainToolStrip, actionToolStrip, bottomToolStrip;
        private ToolStripButton tsButAdd, tsButEdit, tsButDelete, toolbarButton, nLAFlJOEXIR, ExportButton, ListViewButton, PrintButton,
            exportButton, tsButFirstPage, PrevButton, NextButton, tsButLastPage;
        private ToolStripLabel lblPageCount, lblRecordCount, lblElapsed;
        private ToolStripTextBox PageNumberBox;
        private ToolStripComboBox cmbRowsPerPage;
        private ComboBox cmbSortOrder, FriendUserBox, SecondFriendUserBox, SourceCombo, SourceCombo2, StatusCombo;
        private Button btnQuery, btnCancel, ConfirmButton;
        private DataGridView clientGrid;
        private DataGridViewColumn FirstColumn, HeaderColumn;
        private SplitContainer mainSplit, ContentSplitter;
        private UCScrollFlowLayoutPanel ClientPanel;
        private FlowLayoutPanel CategoryPanel, OrderPanel;
        private TextBox EmailBox, AddressBox, NameBox, PhoneBox, CodeBox, KeywordBox, ClientBox, ContactBox, LbfFlk2LOAW;
        private CheckBox ExpiredCheck, ArchivedCheck, ActiveOnlyCheck, OverdueCheck, SelectAllCheck, PhoneCheck;
        private RadioButton DefaultRadio, AlternateRadio, MineRadio, SharedRadio, OthersRadio, AllStateRadio, StateRadio;
        private DateTimePicker StartDatePicker, EndDatePicker;
        private BackgroundWorker loadWorker;
        private Button loadButton => btnQuery;

        private PagingParam paging = new PagingParam { PageIndex = 1, PageSize = 10 };
        private int defaultPageSize = 10;
        private string searchKeyword = string.Empty;
        private string SearchText = string.Empty;
        private int sortIndex;
        private bool IsBusy;
        private ClientInFoHandler callSite;
        private CompletionSite completionSite;
        /// <summary>The next cached panel to fill, the cards and labels of the page in order, the clients read so far.</summary>
        private int currentIndex;
        private List<Control> ControlList = new List<Control>();
        private List<ClientInFo> clientInFos = new List<ClientInFo>();
        private List<ClientInFo> pageClients = new List<ClientInFo>();
        private List<UCClientInFoPanel> clientInFoPanels = new List<UCClientInFoPanel>();
        private List<UCClientInFoPanel> f2NF8WARowr { get => clientInFoPanels; set => clientInFoPanels = value; }
        private List<Label> panelLabels = new List<Label>();
        private UCClientInFoPanel InfoPanel;
        /// <summary>The row number of the last client read.</summary>
        private int currentPage;
        /// <summary>The category button picked ("" for all).</summary>
        private string SelectedTag = string.Empty;
        /// <summary>The condition the page loader reads the clients with (empty: all clients).</summary>
        private string caption = string.Empty;

        public UCClientInFoAdvancedManage()
        {
            InitializeComponent();
            LoadFriendUserCombos();
            LoadSourceCombo();
            BuildLayout();
            Load += (s, e) => ResetState();
        }

        private void InitializeComponent()
        {
            components = new Container();
            IconList = new ImageList(components);
            for (int i = 0; i < 14; i++) IconList.Images.Add(new Bitmap(16, 16));
            ToolStripButton Tool(string name) => new ToolStripButton { Name = name, Text = string.Empty };
            tsButAdd = Tool("tsButAdd"); tsButEdit = Tool("tsButEdit"); tsButDelete = Tool("tsButDelete"); toolbarButton = Tool("toolbarButton");
            nLAFlJOEXIR = Tool("nLAFlJOEXIR"); ExportButton = Tool("ExportButton"); ListViewButton = Tool("ListViewButton");
            PrintButton = Tool("PrintButton"); exportButton = Tool("exportButton");
            tsButFirstPage = Tool("tsButFirstPage"); PrevButton = Tool("PrevButton"); NextButton = Tool("NextButton"); tsButLastPage = Tool("tsButLastPage");
            lblPageCount = new ToolStripLabel(); lblRecordCount = new ToolStripLabel(); lblElapsed = new ToolStripLabel();
            PageNumberBox = new ToolStripTextBox();
            cmbRowsPerPage = new ToolStripComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
            cmbRowsPerPage.Items.AddRange(new object[] { "5", "10", "20", "50" });
            mainToolStrip = new ToolStrip { Dock = DockStyle.Top };
            mainToolStrip.Items.AddRange(new ToolStripItem[] { tsButAdd, tsButEdit, tsButDelete, toolbarButton, nLAFlJOEXIR, exportButton });
            actionToolStrip = new ToolStrip { Dock = DockStyle.Top };
            actionToolStrip.Items.AddRange(new ToolStripItem[] { ExportButton, ListViewButton, PrintButton });
            bottomToolStrip = new ToolStrip { Dock = DockStyle.Bottom };
            bottomToolStrip.Items.AddRange(new ToolStripItem[] { tsButFirstPage, PrevButton, PageNumberBox, lblPageCount, NextButton, tsButLastPage,
                cmbRowsPerPage, lblRecordCount, lblElapsed });
            ComboBox Combo() => new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
            cmbSortOrder = Combo();
            cmbSortOrder.Items.AddRange(new object[] { "0", "1", "2", "3" });
            FriendUserBox = Combo(); SecondFriendUserBox = Combo(); SourceCombo = Combo(); SourceCombo2 = Combo(); StatusCombo = Combo();
            SourceCombo2.Items.Add(string.Empty); StatusCombo.Items.Add(string.Empty);
            btnQuery = new Button { Name = "btnQuery" }; btnCancel = new Button { Name = "btnCancel" };
            clientGrid = new DataGridView { Dock = DockStyle.Fill, AllowUserToAddRows = false, ReadOnly = true, RowHeadersVisible = false, AutoGenerateColumns = false };
            FirstColumn = new DataGridViewTextBoxColumn { Name = "FirstColumn" };
            HeaderColumn = new DataGridViewTextBoxColumn { Name = "HeaderColumn" };
            clientGrid.Columns.AddRange(FirstColumn, HeaderColumn);
            TextBox Text() => new TextBox();
            EmailBox = Text(); AddressBox = Text(); NameBox = Text(); PhoneBox = Text(); CodeBox = Text(); KeywordBox = Text();
            ClientBox = Text(); ContactBox = Text(); LbfFlk2LOAW = Text();
            CheckBox Check() => new CheckBox();
            ExpiredCheck = Check(); ArchivedCheck = Check(); ActiveOnlyCheck = Check(); OverdueCheck = Check(); SelectAllCheck = Check(); PhoneCheck = Check();
            DefaultRadio = new RadioButton(); AlternateRadio = new RadioButton();
            MineRadio = new RadioButton(); SharedRadio = new RadioButton(); OthersRadio = new RadioButton();
            AllStateRadio = new RadioButton(); StateRadio = new RadioButton();
            StartDatePicker = new DateTimePicker(); EndDatePicker = new DateTimePicker();
            var filterPanel = new FlowLayoutPanel { Dock = DockStyle.Fill, AutoScroll = true };
            filterPanel.Controls.AddRange(new Control[] { ClientBox, NameBox, CodeBox, PhoneBox, EmailBox, AddressBox, ContactBox, KeywordBox,
                LbfFlk2LOAW, FriendUserBox, SecondFriendUserBox, SourceCombo, SourceCombo2, StatusCombo, cmbSortOrder, ExpiredCheck,
                ArchivedCheck, ActiveOnlyCheck, OverdueCheck, SelectAllCheck, PhoneCheck, StartDatePicker, EndDatePicker, btnQuery, btnCancel });
            var radios1 = new FlowLayoutPanel { AutoSize = true }; radios1.Controls.AddRange(new Control[] { DefaultRadio, AlternateRadio });
            var radios2 = new FlowLayoutPanel { AutoSize = true }; radios2.Controls.AddRange(new Control[] { MineRadio, SharedRadio, OthersRadio });
            var radios3 = new FlowLayoutPanel { AutoSize = true }; radios3.Controls.AddRange(new Control[] { AllStateRadio, StateRadio });
            filterPanel.Controls.AddRange(new Control[] { radios1, radios2, radios3 });
            CategoryPanel = new FlowLayoutPanel { Dock = DockStyle.Top, AutoSize = true };
            OrderPanel = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 30 };
            ClientPanel = new UCScrollFlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown, WrapContents = false };
            ContentSplitter = new SplitContainer { Dock = DockStyle.Fill };
            ContentSplitter.Panel1.Controls.Add(filterPanel);
            ContentSplitter.Panel2.Controls.Add(ClientPanel);
            ContentSplitter.Panel2.Controls.Add(OrderPanel);
            ContentSplitter.Panel2.Controls.Add(CategoryPanel);
            ContentSplitter.Panel2.Controls.Add(bottomToolStrip);
            mainSplit = new SplitContainer { Dock = DockStyle.Fill, Orientation = Orientation.Horizontal };
            mainSplit.Panel1.Controls.Add(clientGrid);
            mainSplit.Panel2.Controls.Add(ContentSplitter);
            Controls.Add(mainSplit);
            Controls.Add(actionToolStrip);
            Controls.Add(mainToolStrip);
            Size = new Size(1000, 700);
        }

        public override void LoadData() => ResetState();

        public override void RefreshDataView() => ResetState();

        /// <summary>
        /// The condition the page loader and the single-client window read the clients with: the whole client list.
        /// The filter pane's conditions are hidden strings (see RefreshClientGrid) and are not rebuilt here.
        /// </summary>
        private void BuildSearchCondition() => caption = string.Empty;

        private void OnPagingItemClicked(object sender, ToolStripItemClickedEventArgs e) => OnPagerItemClicked(sender, e);
        private void OnGridCellClick(object sender, DataGridViewCellEventArgs e) => OnClientGridCellClick(sender, e);
        private void OnGridSelectionChanged(object sender, EventArgs e)
        {
            if (clientGrid.SelectedRows.Count > 0 && clientGrid.SelectedRows[0].Cells[0].Value != null) OnClientGridClick(sender, e);
        }

        private void Si3FXv2xeel() => InitControlDock();

        /// <summary>Shows a card's task list while its hide-task caption reads "hide".</summary>
        private void HideTaskPanel2(UCClientInFoPanel panel) => panel.ShowTaskList(panel.tsButHideTask.Text != GetResourceString(533548));

        /// <summary>Shows a card's details unless its tag says they are hidden.</summary>
        private void HideClientInFo2(UCClientInFoPanel panel) => panel.ShowClientDetails(!Equals(panel.picHideClientInFo.Tag, GetResourceString(533560)));

        private static void SetCurrentClientInFo(UCClientInFoPanel panel, ClientInFo client) => panel.CurrentClientInFo = client;
        private static void LoadPanelData(UCClientInFoPanel panel) => panel.LoadData();
        private static void SetPageIndex(PagingParam p, int value) => p.PageIndex = value;
        private static void SetPageSize(PagingParam p, int value) => p.PageSize = value;
        private static void SetPageTotal(PagingParam p, int value) => p.PageTotal = value;
        private static void SetPagingRowTotal(PagingParam p, int value) => p.RowTotal = value;
        private static int GetPageIndex(PagingParam p) => p.PageIndex;
        private static int GetPageSize(PagingParam p) => p.PageSize;
        private static int GetRowTotal(PagingParam p) => p.RowTotal;
        private static int GetPageTotal3(PagingParam p) => p.PageTotal;
        private static PagingParam GetPagingParam(SingleClientInFoManage form) => form.PagingParam;
        private static void SetDefaultSql(SingleClientInFoManage form, string sql) => form.DefaultSql = sql;
        private static void LoadData2(SingleClientInFoManage form) => form.LoadData();
        private static DialogResult ShowModalDialog(Form form) => form.ShowDialog();
        private static void ShowControl(Control control) => control.Show();
        private static FormCollection GetOpenForms() => Application.OpenForms;
        private static int GetReadOnlyCount(System.Collections.ReadOnlyCollectionBase collection) => collection.Count;
        private static Form GetOpenFormAt(FormCollection forms, int index) => forms[index];
        private static bool IsCurrentUserAdmin() => Global.IsAdmin;
        private static string GetUserId() => Global.UserID;
        private static string GetFriendUsers() => Global.FriendUsers;
        private static void LogDebugMessage(string text) => SolteTro.LR.DebugLogger.debug(text);
        private static void LogException(Exception ex) => SolteTro.LR.DebugLogger.debug(ex.ToString());
        private static object GetCacheDbContext() => new SQLiteCRMDbContext();
        /// <summary>The number of clients the condition (as the page loader passes it) selects.</summary>
        private static int GetClientInFoCount(IDbSet<ClientInFo> model, string condition) => model.GetCount(condition);
        private static int CalculatePageTotal(SQLiteDbContext db, int pageSize, int rowTotal) => db.GetPageTotal(pageSize, rowTotal);
        private static void SetClientRowIndex(ClientInFo client, int row) => client.RowIndex = row;
        private static object GetCachedCategories(ICacheDataManageBase<CategoryInFo> cache) => cache.GetStatusIsTrue();
        private static object GetCachedSources(ICacheDataManageBase<SourceInFo> cache) => cache.GetStatusIsTrue();
        private static string GetCategoryColorValue(CategoryInFo category) => category.ColorValue;
        private static bool IsTextEmpty(string text) => string.IsNullOrEmpty(text);
        private static Color ParseHtmlColor(string text) => ColorTranslator.FromHtml(text);
        /// <summary>A return to the first page drops the clients read before: their memory is given back.</summary>
        private static void FlushMemoryUsage() => GC.Collect();
        private static void SetSplitContainerOption(SplitContainer split, bool value) => split.IsSplitterFixed = value;
    }
}
