// The rest of UCClientInFoManage (the client list CRMMain opens by its type name): its controls and layout, the
// constructor that joins its pieces' handlers, the list loader (the search condition FillClientInfoGrid builds, a
// page of clients, the grid), the commands the toolbar and menu dispatch to, and the helpers its pieces call and
// no piece holds. The hidden-string lookup is a stand-in returning a marker (see LookupByIndex). The other
// version of this class (UCClientInFoManage.7.cs with UCClientInFoManage.Designer.cs, built on another screen
// framework: PreLoadUI/InitUI, m_ccmUCEdit) stays out.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using CRM.Manage.DataManage;
using CRM.Manage.UC.Module;
using CRM.Models;
using WeiXin.Models;

namespace CRM.Manage.UC
{
    public partial class UCClientInFoManage
    {
        private static class LookupTables { internal static Dictionary<string, int> NameIdTable058, NameIdTable059, NameIdTable060; }

        /// <summary>The table columns the client deletion matches the client's records by.</summary>
        private static class ClientTaskColumns { internal const string ClientUniqueCode = "ClientID"; }
        private static class MediaFLieColumns { internal const string RelationCodeNumber = "DataCode", MediaType = "DataCategory"; }
        private static class PerformanceFLieColumns { internal const string RelationCodeNumber = "RelationCode", MediaType = "DataType"; }

        private static class MBox
        {
            internal static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon) => MessageBox.Show(text, caption, buttons, icon);
        }

        private static class CLogger
        {
            internal static void WriteLog(Exception ex) => SolteTro.LR.DebugLogger.debug(ex.ToString());
        }

        private IContainer components;
        private SplitContainer MainSplitContainer, LeftSplitContainer;
        private UCDataGridView dataGrid;
        private UCPagingTools PagingTools;
        private ToolStrip MainToolStrip, SecondaryToolStrip;
        private ToolStripButton SaveButton, RefreshButton, ExportButton, PrintButton, MKScKEOW0O9;
        private ToolStripComboBox SearchFieldComboBox, SearchValueComboBox;
        private ContextMenuStrip gridMenu;
        private ToolStripMenuItem ExportMenuItem, OptionsMenuItem, HelpMenuItem, ClientMenuItem, menuItemDelete;
        private Button FirstButton, SearchButton;
        private ImageList ToolImageList;
        private TabControl detailTabs;
        private TabPage DetailTabPage, TaskTabPage;
        private UCClientInFoEdit editControl;
        private UCClientTaskInFoView taskView;
        private BackgroundWorker ExportWorker;
        private TextBox FirstTextBox, SecondTextBox, ThirdTextBox, FourthTextBox, FifthTextBox, SixthTextBox, SeventhTextBox,
            EighthTextBox, NinthTextBox, TenthTextBox, EleventhTextBox, KeywordTextBox;
        private CheckBox FirstOptionCheck, SecondOptionCheck, ThirdOptionCheck, FourthOptionCheck, FifthOptionCheck, SixthOptionCheck,
            SeventhOptionCheck, EighthOptionCheck, NinthOptionCheck, TenthOptionCheck, EleventhOptionCheck;
        private DateTimePicker FirstPeriodStartPicker, FirstPeriodEndPicker, SecondPeriodStartPicker, SecondPeriodEndPicker,
            ThirdPeriodStartPicker, ThirdPeriodEndPicker, FourthPeriodStartPicker, FourthPeriodEndPicker;
        private ComboBox FirstComboBox, SecondComboBox, ThirdComboBox, FourthComboBox, FifthComboBox;
        private RadioButton FirstRadioButton, SecondRadioButton;
        private TreeView OptionTreeView, CategoryTreeView;
        private CheckedListBox TaskTypeListBox;

        /// <summary>The clients of the page shown, by ID, and the one selected.</summary>
        private Dictionary<string, ClientInFo> clientsById = new Dictionary<string, ClientInFo>();
        private ClientInFo SelectedClient;
        private string selectedClientId;
        /// <summary>The search condition (no WHERE) and the sort the column headers pick.</summary>
        private string savedFilter = string.Empty;
        private string activePageName = string.Empty;
        private string SelectedKey;
        private bool isSelectionActive;

        public UCClientInFoManage()
        {
            InitializeComponent();
            MainToolStrip.ItemClicked += HandleMainToolStripClick;
            SecondaryToolStrip.ItemClicked += HandleToolbarAction;
            gridMenu.ItemClicked += HandleMenuItemClick;
            gridMenu.Closing += (s, e) => DisableClientMenuOnClose(s, e);
            FirstButton.Click += HandleButtonClick;
            SearchButton.Click += HandleButtonClick;
            dataGrid.CellContentClick += HandleCellContentClick;
            dataGrid.CellContentClick += OnCellContentClick;
            dataGrid.CellClick += OnCellClick;
            dataGrid.SelectionChanged += OnSelectionChanged;
            dataGrid.CellFormatting += OnCellFormatting;
            dataGrid.CellMouseDown += OnCellMouseDown;
            dataGrid.Sorted += OnLoad;
            dataGrid.KeyDown += OnPagingKeyDown;
            KeywordTextBox.KeyDown += OnEditKeyDown;
            PagingTools.PageChanged += (s, e) => RefreshDataView();
            ExportWorker.DoWork += ExportToExcel;
            ExportWorker.RunWorkerCompleted += OnWorkerCompleted;
            Load += (s, e) => { ResetFilterLists(); RefreshDataView(); };
        }

        private void InitializeComponent()
        {
            components = new Container();
            ToolImageList = new ImageList(components);
            for (int i = 0; i < 17; i++) ToolImageList.Images.Add(new Bitmap(16, 16));
            SaveButton = new ToolStripButton { Name = "SaveButton" };
            RefreshButton = new ToolStripButton { Name = "RefreshButton" };
            ExportButton = new ToolStripButton { Name = "ExportButton" };
            PrintButton = new ToolStripButton { Name = "PrintButton" };
            MKScKEOW0O9 = new ToolStripButton { Name = "MKScKEOW0O9" };
            SearchFieldComboBox = new ToolStripComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
            SearchValueComboBox = new ToolStripComboBox();
            MainToolStrip = new ToolStrip { Dock = DockStyle.Top };
            MainToolStrip.Items.AddRange(new ToolStripItem[] { RefreshButton, SaveButton, ExportButton, PrintButton, MKScKEOW0O9, SearchFieldComboBox, SearchValueComboBox });
            SecondaryToolStrip = new ToolStrip { Dock = DockStyle.Bottom };
            ExportMenuItem = new ToolStripMenuItem { Name = "ExportMenuItem" };
            OptionsMenuItem = new ToolStripMenuItem { Name = "OptionsMenuItem" };
            HelpMenuItem = new ToolStripMenuItem { Name = "HelpMenuItem" };
            ClientMenuItem = new ToolStripMenuItem { Name = "ClientMenuItem", Visible = false };
            menuItemDelete = new ToolStripMenuItem { Name = "menuItemDelete" };
            gridMenu = new ContextMenuStrip(components);
            gridMenu.Items.AddRange(new ToolStripItem[] { ClientMenuItem, menuItemDelete, ExportMenuItem, OptionsMenuItem, HelpMenuItem });
            dataGrid = new UCDataGridView
            {
                Dock = DockStyle.Fill, AllowUserToAddRows = false, AllowUserToDeleteRows = false, ReadOnly = true, RowHeadersVisible = false,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect, AutoGenerateColumns = false, ContextMenuStrip = gridMenu
            };
            foreach (var column in new[] { "ID", "Code", "Name", "Phone", "QQ", "WeiXin", "Address", "PersonInChargeName", "CreateUserName", "CreateTime" })
                dataGrid.Columns.Add(new DataGridViewTextBoxColumn { Name = column, DataPropertyName = column, HeaderText = column });
            PagingTools = new UCPagingTools { Dock = DockStyle.Bottom };
            FirstButton = new Button { Name = "FirstButton" };
            SearchButton = new Button { Name = "SearchButton" };
            editControl = new UCClientInFoEdit { Dock = DockStyle.Fill, IsBrowse = true };
            taskView = new UCClientTaskInFoView { Dock = DockStyle.Fill };
            DetailTabPage = new TabPage();
            DetailTabPage.Controls.Add(editControl);
            TaskTabPage = new TabPage();
            TaskTabPage.Controls.Add(taskView);
            detailTabs = new TabControl { Dock = DockStyle.Fill };
            detailTabs.TabPages.AddRange(new[] { DetailTabPage, TaskTabPage });
            ExportWorker = new BackgroundWorker();
            TextBox NewText() => new TextBox();
            FirstTextBox = NewText(); SecondTextBox = NewText(); ThirdTextBox = NewText(); FourthTextBox = NewText(); FifthTextBox = NewText();
            SixthTextBox = NewText(); SeventhTextBox = NewText(); EighthTextBox = NewText(); NinthTextBox = NewText(); TenthTextBox = NewText();
            EleventhTextBox = NewText(); KeywordTextBox = NewText();
            CheckBox NewCheck() => new CheckBox();
            FirstOptionCheck = NewCheck(); SecondOptionCheck = NewCheck(); ThirdOptionCheck = NewCheck(); FourthOptionCheck = NewCheck();
            FifthOptionCheck = NewCheck(); SixthOptionCheck = NewCheck(); SeventhOptionCheck = NewCheck(); EighthOptionCheck = NewCheck();
            NinthOptionCheck = NewCheck(); TenthOptionCheck = NewCheck(); EleventhOptionCheck = NewCheck();
            DateTimePicker NewPicker() => new DateTimePicker();
            FirstPeriodStartPicker = NewPicker(); FirstPeriodEndPicker = NewPicker(); SecondPeriodStartPicker = NewPicker(); SecondPeriodEndPicker = NewPicker();
            ThirdPeriodStartPicker = NewPicker(); ThirdPeriodEndPicker = NewPicker(); FourthPeriodStartPicker = NewPicker(); FourthPeriodEndPicker = NewPicker();
            ComboBox NewCombo() => new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
            FirstComboBox = NewCombo(); SecondComboBox = NewCombo(); ThirdComboBox = NewCombo(); FourthComboBox = NewCombo(); FifthComboBox = NewCombo();
            FirstRadioButton = new RadioButton { Checked = true }; SecondRadioButton = new RadioButton();
            OptionTreeView = new TreeView { CheckBoxes = true }; CategoryTreeView = new TreeView { CheckBoxes = true };
            TaskTypeListBox = new CheckedListBox();

            var searchPanel = new FlowLayoutPanel { Dock = DockStyle.Fill, AutoScroll = true };
            searchPanel.Controls.AddRange(new Control[] { KeywordTextBox, FirstTextBox, SecondTextBox, ThirdTextBox, FourthTextBox, FifthTextBox,
                SixthTextBox, SeventhTextBox, EighthTextBox, NinthTextBox, TenthTextBox, EleventhTextBox, FirstComboBox, SecondComboBox,
                ThirdComboBox, FourthComboBox, FifthComboBox, FirstRadioButton, SecondRadioButton, FirstOptionCheck, SecondOptionCheck,
                ThirdOptionCheck, FourthOptionCheck, FifthOptionCheck, SixthOptionCheck, SeventhOptionCheck, EighthOptionCheck,
                NinthOptionCheck, TenthOptionCheck, EleventhOptionCheck, FirstPeriodStartPicker, FirstPeriodEndPicker, SecondPeriodStartPicker,
                SecondPeriodEndPicker, ThirdPeriodStartPicker, ThirdPeriodEndPicker, FourthPeriodStartPicker, FourthPeriodEndPicker,
                CategoryTreeView, OptionTreeView, TaskTypeListBox, SearchButton, FirstButton });
            LeftSplitContainer = new SplitContainer { Dock = DockStyle.Fill, Panel1Collapsed = true };
            LeftSplitContainer.Panel1.Controls.Add(searchPanel);
            LeftSplitContainer.Panel2.Controls.Add(dataGrid);
            LeftSplitContainer.Panel2.Controls.Add(PagingTools);
            MainSplitContainer = new SplitContainer { Dock = DockStyle.Fill, Orientation = Orientation.Horizontal, Panel2Collapsed = true };
            MainSplitContainer.Panel1.Controls.Add(LeftSplitContainer);
            MainSplitContainer.Panel2.Controls.Add(detailTabs);
            Controls.Add(MainSplitContainer);
            Controls.Add(SecondaryToolStrip);
            Controls.Add(MainToolStrip);
            Size = new Size(1000, 700);
        }

        public override void LoadData() => RefreshDataView();

        /// <summary>Builds the search condition, reads the page of clients it selects and shows them.</summary>
        public override void RefreshDataView()
        {
            try
            {
                FillClientInfoGrid();
                string where = savedFilter;
                string order = string.IsNullOrEmpty(activePageName) ? string.Empty : " ORDER BY " + activePageName;
                var param = PagingTools.PagingParam;
                List<ClientInFo> clients;
                using (var db = (SQLiteCRMDbContext)GetCacheDbContext())
                {
                    param.RowTotal = db.ClientInFoModel.GetCount(where);
                    param.PageTotal = db.GetPageTotal(param.PageSize, param.RowTotal);
                    if (param.PageIndex > param.PageTotal) param.PageIndex = Math.Max(1, param.PageTotal);
                    clients = db.ClientInFoModel.Get((string.IsNullOrEmpty(where) ? "" : "WHERE " + where) + order, param.PageIndex - 1, param.PageSize);
                }
                int row = param.PageSize * (param.PageIndex - 1);
                foreach (var client in clients) client.RowIndex = ++row;
                clientsById = clients.Where(c => c.ID != null).GroupBy(c => c.ID).ToDictionary(g => g.Key, g => g.First());
                dataGrid.SelectionChanged -= OnSelectionChanged;
                dataGrid.DataSource = new CRM.SQLiteDataHelper.BindingCollection<ClientInFo>(clients);
                dataGrid.SelectionChanged += OnSelectionChanged;
                PagingTools.FillData();
            }
            catch (Exception ex)
            {
                LogException(ex);
            }
        }

        private void RefreshFormData() => RefreshDataView();
        private void ReloadData() => RefreshDataView();
        private void LoadClientList() => RefreshDataView();

        /// <summary>A search from the first page.</summary>
        private void SearchClients()
        {
            SetPageIndex(PagingTools.PagingParam, 1);
            RefreshDataView();
        }

        private void GoToPreviousPage() => PagingTools.btnPrevious_Click(this, EventArgs.Empty);
        private void GoToNextPage() => PagingTools.btnNext_Click(this, EventArgs.Empty);
        private void GoToLastPage()
        {
            SetPageIndex(PagingTools.PagingParam, Math.Max(1, PagingTools.PagingParam.PageTotal));
            RefreshDataView();
        }

        /// <summary>Left/right keys page through the list (the direction comes as text).</summary>
        private void ApplyPagingQuery(UCPagingTools paging, object direction)
        {
            if (AreStringsEqual(direction, LookupByIndex(10752))) GoToPreviousPage(); else GoToNextPage();
        }

        /// <summary>Shows the selected client in the detail pane.</summary>
        private void jXUcBqhOQn8()
        {
            SetEditCurrentClient(editControl, SelectedClient);
            editControl.CurrentOperationType = DataOperationType.Update;
            if (SelectedClient != null) LoadEditClientData(editControl);
        }

        private void apwcBPkd3ZE() => RefreshTaskView();

        /// <summary>A new client in the detail pane.</summary>
        private void NewClient()
        {
            SelectedClient = null;
            editControl.IsBrowse = false;
            editControl.CurrentClientInFo = new ClientInFo { ID = Guid.NewGuid().ToString(), CreateUserID = Global.UserID, CreateUserName = Global.UserName, CreateTime = DateTime.Now };
            editControl.CurrentOperationType = DataOperationType.Create;
            editControl.LoadData();
            SetPanel2Collapsed(MainSplitContainer, false);
        }

        private void AddNewRecord() => NewClient();

        /// <summary>A new client holding the selected client's values.</summary>
        private void CloneClient()
        {
            if (SelectedClient == null) return;
            var copy = (ClientInFo)SelectedClient.GetType().GetMethod("MemberwiseClone", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(SelectedClient, null);
            copy.ID = Guid.NewGuid().ToString();
            copy.TokenTime = 0;
            SelectedClient = null;
            editControl.IsBrowse = false;
            editControl.CurrentClientInFo = copy;
            editControl.CurrentOperationType = DataOperationType.Create;
            editControl.LoadData();
            SetPanel2Collapsed(MainSplitContainer, false);
        }

        /// <summary>Stores the client of the detail pane and reloads the list.</summary>
        private void SaveRecord()
        {
            if (SaveClientInFoEdit(editControl)) RefreshDataView();
        }

        private void DeleteClient() => SaveClients();

        /// <summary>Opens the detail pane on the selected client.</summary>
        private void ViewClient()
        {
            if (SelectedClient == null) return;
            editControl.IsBrowse = true;
            jXUcBqhOQn8();
            SetPanel2Collapsed(MainSplitContainer, false);
        }

        private void ShowSearchPanel() => SetPanel1Collapsed(LeftSplitContainer, !IsPanel1Collapsed(LeftSplitContainer));

        /// <summary>A link cell's address opens in the browser.</summary>
        private void IsValidInput(string url)
        {
            if (Uri.IsWellFormedUriString(url, UriKind.Absolute)) System.Diagnostics.Process.Start(url);
        }

        private void ResetAdditionalFilters()
        {
            FirstRadioButton.Checked = true;
            EleventhOptionCheck.Checked = false;
            TenthTextBox.Text = EleventhTextBox.Text = KeywordTextBox.Text = string.Empty;
        }

        /// <summary>Fills the search lists (an empty "any" entry first) from the stored sources, categories and task types.</summary>
        private void ResetFilterLists()
        {
            foreach (var combo in new[] { FirstComboBox, SecondComboBox, ThirdComboBox })
            {
                combo.Items.Clear();
                combo.Items.Add(string.Empty);
                combo.SelectedIndex = 0;
            }
            FourthComboBox.DisplayMember = FifthComboBox.DisplayMember = "Title";
            FourthComboBox.ValueMember = FifthComboBox.ValueMember = "ID";
            FourthComboBox.DataSource = new[] { new SourceInFo { ID = string.Empty, Title = string.Empty } }.Concat(CacheDataMange.SourceInFoManageModel.Get()).ToList();
            FifthComboBox.DataSource = new[] { new CategoryInFo { ID = string.Empty, Title = string.Empty } }.Concat(CacheDataMange.CategoryInFoManageModel.Get()).ToList();
            CategoryTreeView.Nodes.Clear();
            foreach (var label in CacheDataMange.ClientLabelConfigManageModel.GetClientLabelConfigs())
                CategoryTreeView.Nodes.Add(new TreeNode(label.Title) { Tag = label.ID });
            TaskTypeListBox.DataSource = CacheDataMange.TaskDoTypeInFoManageModel.GetTaskDoTypeList();
            TaskTypeListBox.DisplayMember = "Title";
        }

        private void ResetFilterState()
        {
            savedFilter = activePageName = string.Empty;
            SetPageIndex(PagingTools.PagingParam, 1);
        }

        private object LookupByIndex(int id) => "[str:" + id + "]";
        private void LogDebugMessage(string text) => SolteTro.LR.DebugLogger.debug(text);
        private object CheckStringData(object value) => value == null ? string.Empty : value.ToString();

        internal static object GetCacheDbContext() => new SQLiteCRMDbContext();
        internal static object GetClientId(object client) => ((ClientInFo)client).ID;
        internal static object GetClientLabelId(object label) => ((ClientLabelConfig)label).ID;
        internal static bool IsAdministrator() => Global.IsAdmin;
        internal static object GetCurrentUserId() => Global.UserID;
        internal static object ConcatTwoStrings(object a, object b) => string.Concat(a, b);
        internal static object ConcatThreeStrings(object a, object b, object c) => string.Concat(a, b, c);
        internal static bool AreStringsEqual(object a, object b) => (string)a == (string)b;
        internal static bool IsEmptyString(object text) => string.IsNullOrEmpty((string)text);
        internal static DateTime GetCurrentDateTime() => DateTime.Now;
        internal static void SetControlText(object control, object text) => ((Control)control).Text = (string)text;
        internal static void SetControlEnabled(object control, bool value) => ((Control)control).Enabled = value;
        internal static void SetUseWaitCursor(object control, bool value) => ((Control)control).UseWaitCursor = value;
        internal static void RemoveGridSelectionChangedHandler(object grid, object handler) => ((DataGridView)grid).SelectionChanged -= (EventHandler)handler;
        internal static void RemoveCellFormattingHandler(object grid, object handler) => ((DataGridView)grid).CellFormatting -= (DataGridViewCellFormattingEventHandler)handler;
        internal static void SetToolStripItemImage(object item, object image) => ((ToolStripItem)item).Image = (Image)image;
        internal static void SetToolStripItemText(object item, object text) => ((ToolStripItem)item).Text = (string)text;
        internal static void SetToolStripItemEnabled(object item, bool value) => ((ToolStripItem)item).Enabled = value;
        internal static void SetToolStripItemVisible(object item, bool value) => ((ToolStripItem)item).Visible = value;
        internal static object GetImageListImages(object list) => ((ImageList)list).Images;
        internal static object GetImageAt(object images, int index) => ((ImageList.ImageCollection)images)[index];
        internal static void SetPanel1Collapsed(object split, bool value) => ((SplitContainer)split).Panel1Collapsed = value;
        internal static void SetPanel2Collapsed(object split, bool value) => ((SplitContainer)split).Panel2Collapsed = value;
        internal static bool IsPanel1Collapsed(object split) => ((SplitContainer)split).Panel1Collapsed;
        internal static object GetTreeNodes(object tree) => ((TreeView)tree).Nodes;
        internal static object GetTreeNodeEnumerator(object nodes) => ((TreeNodeCollection)nodes).GetEnumerator();
        internal static bool MoveEnumeratorNext(object e) => ((IEnumerator)e).MoveNext();
        internal static object GetEnumeratorCurrent(object e) => ((IEnumerator)e).Current;
        internal static void DisposeObject(object o) => ((IDisposable)o).Dispose();
    }
}
