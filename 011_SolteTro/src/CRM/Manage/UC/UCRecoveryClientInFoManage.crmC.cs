// The rest of UCRecoveryClientInFoManage (the client-recovery screen CRMMain opens for administrators by its type
// name): its controls and layout, the constructor that joins its pieces' handlers, the page loader its paging,
// search and refresh handlers call, and the small helpers its pieces call and no piece holds. The grid is named
// recoveryClientGrid in one piece and Xack1WeHHe in the other, the export worker exportWorker and YO4CZboud7:
// each pair is one control.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using CRM.Manage.DataManage;
using CRM.Models;
using CRM.SQLiteDataHelper;

namespace CRM.Manage.UC
{
    public partial class UCRecoveryClientInFoManage
    {
        private static class LookupTables { internal static Dictionary<string, int> NameIdTable017, NameIdTable018; }

        private SplitContainer MainSplitContainer, DetailSplitContainer;
        private DataGridView recoveryClientGrid;
        private UCPagingTools pagingTools;
        private ToolStrip toolStrip;
        private ToolStripButton AddButton, RemoveButton, refreshButton, recoverButton;
        private ToolStripMenuItem contextMenuItem;
        private ContextMenuStrip gridMenu;
        private ImageList IconImageList;
        private TreeView LabelTreeView;
        private CheckedListBox TaskTypeCheckedList;
        private TextBox NameTextBox, PhoneTextBox, CodeTextBox, FaxTextBox, EmailTextBox, SearchTextBox, AddressTextBox,
            RecoveryNoteTextBox, ContactTextBox;
        private ComboBox StatusComboBox, TypeComboBox, LevelComboBox;
        private CheckBox HasAccountCheckBox, IsActiveCheckBox, IsBlockedCheckBox, IsVipCheckBox, IsOverdueCheckBox,
            IsEnabledCheckBox, IsPriorityCheckBox, F2kvM2Lqur, IsCompletedCheckBox, IsTemporaryCheckBox;
        private DateTimePicker CreateStartPicker, CreateEndPicker, ExpireStartPicker, ExpireEndPicker, ReturnStartPicker,
            ReturnEndPicker, StartDatePicker, EndDatePicker;
        private Button queryButton;
        private BackgroundWorker exportWorker;
        private DataGridView Xack1WeHHe => recoveryClientGrid;
        private BackgroundWorker YO4CZboud7 => exportWorker;

        /// <summary>The condition the search builds (no WHERE) and the sort the column headers pick.</summary>
        private string filterText = string.Empty;
        private string fallbackFilter = string.Empty;
        private string selectedKey;
        private bool showContextMenu;
        private int savedPageIndex = 1;
        private int rowOffset;
        private CRM.Common.ExcelHelper excelExporter;
        /// <summary>The records of the page shown, by ID.</summary>
        private readonly Dictionary<string, RecoveryClientInFo> shownClients = new Dictionary<string, RecoveryClientInFo>();
        private RecoveryClientInFo selectedClient;

        public UCRecoveryClientInFoManage()
        {
            InitializeComponent();
            toolStrip.ItemClicked += HandleToolStripCommand;
            toolStrip.ItemClicked += HandleToolStripButtonClick;
            gridMenu.ItemClicked += HandleToolStripMenuClick;
            gridMenu.Closing += (s, e) => HandleClosing(s, e);
            queryButton.Click += HandleButtonClick;
            recoveryClientGrid.CellClick += HandleCellClick;
            recoveryClientGrid.CellClick += HandleGridCellClick;
            recoveryClientGrid.CellDoubleClick += HandleCellDoubleClick;
            recoveryClientGrid.CellMouseDown += dataGridViewClientInFo_CellMouseDown;
            recoveryClientGrid.SelectionChanged += HandleGridDataBound;
            recoveryClientGrid.CellFormatting += FormatGridCell;
            recoveryClientGrid.Sorted += LoadSettings;
            recoveryClientGrid.KeyDown += OnPagingKeyDown;
            SearchTextBox.KeyDown += OnSearchKeyDown;
            pagingTools.PageChanged += OnGridRefresh;
            exportWorker.DoWork += LoadRecordsInBackground;
            exportWorker.ProgressChanged += OnLoadProgressChanged;
            exportWorker.RunWorkerCompleted += OnLoadCompleted;
            Load += OnRefreshRequested;
        }

        private void InitializeComponent()
        {
            MainSplitContainer = new SplitContainer { Dock = DockStyle.Fill, Orientation = Orientation.Horizontal, Panel2Collapsed = true };
            DetailSplitContainer = new SplitContainer { Dock = DockStyle.Fill, Panel1Collapsed = true };
            recoveryClientGrid = new DataGridView
            {
                Dock = DockStyle.Fill, AllowUserToAddRows = false, AllowUserToDeleteRows = false, ReadOnly = true,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect, AutoGenerateColumns = false, RowHeadersVisible = false
            };
            foreach (var column in new[] { "ID", "Code", "Name", "Phone", "QQ", "WeiXin", "Address", "CreateUserName", "CreateTime", "WechatCode" })
                recoveryClientGrid.Columns.Add(new DataGridViewTextBoxColumn { Name = column, DataPropertyName = column, HeaderText = column });
            recoveryClientGrid.Columns.Add(new DataGridViewTextBoxColumn { Name = "Remark000", DataPropertyName = "Comment", HeaderText = "Comment" });
            recoveryClientGrid.Columns["WechatCode"].Visible = false;
            pagingTools = new UCPagingTools { Dock = DockStyle.Bottom };
            IconImageList = new ImageList();
            for (int i = 0; i < 17; i++) IconImageList.Images.Add(new Bitmap(16, 16));
            AddButton = new ToolStripButton { Name = "AddButton" };
            RemoveButton = new ToolStripButton { Name = "RemoveButton" };
            refreshButton = new ToolStripButton { Name = "refreshButton" };
            recoverButton = new ToolStripButton { Name = "recoverButton" };
            toolStrip = new ToolStrip { Dock = DockStyle.Top };
            toolStrip.Items.AddRange(new ToolStripItem[] { refreshButton, recoverButton, AddButton, RemoveButton });
            contextMenuItem = new ToolStripMenuItem { Name = "contextMenuItem", Visible = false };
            gridMenu = new ContextMenuStrip();
            gridMenu.Items.Add(contextMenuItem);
            recoveryClientGrid.ContextMenuStrip = gridMenu;
            LabelTreeView = new TreeView { Dock = DockStyle.Fill };
            TaskTypeCheckedList = new CheckedListBox();
            NameTextBox = new TextBox(); PhoneTextBox = new TextBox(); CodeTextBox = new TextBox(); FaxTextBox = new TextBox();
            EmailTextBox = new TextBox(); SearchTextBox = new TextBox(); AddressTextBox = new TextBox();
            RecoveryNoteTextBox = new TextBox(); ContactTextBox = new TextBox();
            StatusComboBox = NewCombo(); TypeComboBox = NewCombo(); LevelComboBox = NewCombo();
            HasAccountCheckBox = new CheckBox(); IsActiveCheckBox = new CheckBox(); IsBlockedCheckBox = new CheckBox();
            IsVipCheckBox = new CheckBox(); IsOverdueCheckBox = new CheckBox(); IsEnabledCheckBox = new CheckBox();
            IsPriorityCheckBox = new CheckBox(); F2kvM2Lqur = new CheckBox(); IsCompletedCheckBox = new CheckBox();
            IsTemporaryCheckBox = new CheckBox();
            CreateStartPicker = new DateTimePicker(); CreateEndPicker = new DateTimePicker(); ExpireStartPicker = new DateTimePicker();
            ExpireEndPicker = new DateTimePicker(); ReturnStartPicker = new DateTimePicker(); ReturnEndPicker = new DateTimePicker();
            StartDatePicker = new DateTimePicker(); EndDatePicker = new DateTimePicker();
            queryButton = new Button { Name = "queryButton" };
            exportWorker = new BackgroundWorker { WorkerReportsProgress = true };

            var searchPanel = new FlowLayoutPanel { Dock = DockStyle.Fill, AutoScroll = true };
            searchPanel.Controls.AddRange(new Control[] { SearchTextBox, NameTextBox, PhoneTextBox, CodeTextBox, FaxTextBox, EmailTextBox,
                AddressTextBox, ContactTextBox, RecoveryNoteTextBox, StatusComboBox, TypeComboBox, LevelComboBox, HasAccountCheckBox,
                IsActiveCheckBox, IsBlockedCheckBox, IsVipCheckBox, IsOverdueCheckBox, IsEnabledCheckBox, IsPriorityCheckBox, F2kvM2Lqur,
                IsCompletedCheckBox, IsTemporaryCheckBox, CreateStartPicker, CreateEndPicker, ExpireStartPicker, ExpireEndPicker,
                ReturnStartPicker, ReturnEndPicker, StartDatePicker, EndDatePicker, TaskTypeCheckedList, queryButton });
            DetailSplitContainer.Panel1.Controls.Add(searchPanel);
            DetailSplitContainer.Panel2.Controls.Add(recoveryClientGrid);
            DetailSplitContainer.Panel2.Controls.Add(pagingTools);
            MainSplitContainer.Panel1.Controls.Add(DetailSplitContainer);
            MainSplitContainer.Panel2.Controls.Add(LabelTreeView);
            Controls.Add(MainSplitContainer);
            Controls.Add(toolStrip);
            Size = new Size(900, 600);
        }

        private static ComboBox NewCombo()
        {
            var combo = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
            combo.Items.Add(string.Empty);
            return combo;
        }

        public override void LoadData() => FillData();

        public override void RefreshDataView() => FillData();

        /// <summary>Loads the page the paging bar stands on.</summary>
        private void FillData() => LoadPageData();

        private void DataPaging() => LoadPageData();

        private void ResetDataBinding()
        {
            recoveryClientGrid.DataSource = null;
            LoadPageData();
        }

        /// <summary>Counts the records of the search, reads the current page and binds it to the grid.</summary>
        private void LoadPageData()
        {
            var param = pagingTools.PagingParam;
            string where = string.IsNullOrEmpty(filterText) ? null : filterText;
            List<RecoveryClientInFo> records;
            using (var db = new SQLiteCRMDbContext())
            {
                param.QueryCount = db.RecoveryClientInFoModel.Count(where);
                param.PageCount = db.GetQueryPageCount(param.PageSize, param.QueryCount);
                if (param.PageIndex > param.PageCount) param.PageIndex = Math.Max(1, param.PageCount);
                records = db.RecoveryClientInFoModel.Get(where == null ? "" : "WHERE " + where, param.PageIndex - 1, param.PageSize);
            }
            shownClients.Clear();
            rowOffset = param.PageSize * (param.PageIndex - 1);
            foreach (var item in records)
            {
                item.PageIndex = ++rowOffset;
                shownClients[item.ID] = item;
            }
            recoveryClientGrid.SelectionChanged -= HandleGridDataBound;
            recoveryClientGrid.DataSource = new BindingCollection<RecoveryClientInFo>(records);
            recoveryClientGrid.SelectionChanged += HandleGridDataBound;
            pagingTools.FillData();
        }

        /// <summary>Searches by the search box (name, code or phone) from the first page.</summary>
        private void QueryData()
        {
            string text = SearchTextBox.Text.Trim().Replace("'", "''");
            filterText = text.Length == 0 ? string.Empty : "(Name LIKE '%" + text + "%' OR Code LIKE '%" + text + "%' OR Phone LIKE '%" + text + "%')";
            pagingTools.PagingParam.PageIndex = 1;
            LoadPageData();
        }

        private void LoadRecordDetail(string key) => SelectRecord(key);

        private void SelectRecord(string key)
        {
            RecoveryClientInFo client;
            selectedClient = shownClients.TryGetValue(key ?? string.Empty, out client) ? client : null;
        }

        /// <summary>Opens the detail pane on the selected record.</summary>
        private void ShowRecordDetail()
        {
            if (selectedClient != null) SetPanel2Collapsed(MainSplitContainer, false);
        }

        /// <summary>Recovers the selected records: each goes back into the client list and leaves the recovery list.</summary>
        private void ExecuteToolButtonAction()
        {
            var chosen = recoveryClientGrid.SelectedRows.Cast<DataGridViewRow>()
                .Select(r => r.DataBoundItem as RecoveryClientInFo).Where(c => c != null).ToList();
            if (chosen.Count == 0) return;
            using (var db = new SQLiteCRMDbContext())
            {
                foreach (var item in chosen)
                {
                    var client = new ClientInFo();
                    foreach (var p in typeof(ClientInFo).GetProperties().Where(p => p.CanWrite)) p.SetValue(client, p.GetValue(item));
                    client.TokenTime = 0;
                    db.ClientInFoModel.Update(client);
                    db.RecoveryClientInFoModel.Remove(item);
                }
                db.SaveChanges();
            }
            LoadPageData();
        }

        private void AddRecord() => ExecuteToolButtonAction();

        /// <summary>Removes the selected records from the recovery list for good.</summary>
        private void DeleteRecord()
        {
            var chosen = recoveryClientGrid.SelectedRows.Cast<DataGridViewRow>()
                .Select(r => r.DataBoundItem as RecoveryClientInFo).Where(c => c != null).ToList();
            if (chosen.Count == 0) return;
            if (ShowMessageBox(ResolveObjectByIndex(197156), ResolveObjectByIndex(197174), MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes) return;
            using (var db = new SQLiteCRMDbContext())
            {
                foreach (var item in chosen) db.RecoveryClientInFoModel.Remove(item);
                db.SaveChanges();
            }
            LoadPageData();
        }

        /// <summary>Starts the export from the first page.</summary>
        private void BuildRecoveryClientSummary() => pagingTools.PagingParam.PageIndex = 1;

        private void t3aibxpkFl() => GetClientGroup();

        private void GMRiMtXErM() => filterText = fallbackFilter = string.Empty;

        private static object ResolveObjectByIndex(int id) => "[str:" + id + "]";
        private static void RefreshEditView(object editor) => ((UCEditBase)editor).RefreshDataView();
        private static void SetPageIndex(object paging, int value) => ((WeiXin.Models.PagingParam)paging).PageIndex = value;
        private static int GetPagingPageIndex(object paging) => ((WeiXin.Models.PagingParam)paging).PageIndex;
        private static object GetGridRows(object grid) => ((DataGridView)grid).Rows;
        private static int GetGridRowCount(object rows) => ((DataGridViewRowCollection)rows).Count;
        private static object GetGridRowAt(object rows, int index) => ((DataGridViewRowCollection)rows)[index];
        private static object GetRowCells(object row) => ((DataGridViewRow)row).Cells;
        private static object GetCellByColumnName(object cells, object name) => ((DataGridViewCellCollection)cells)[(string)name];
        private static object GetCellValue(object cell) => ((DataGridViewCell)cell).Value;
        private static int GetCellEventRowIndex(object e) => ((DataGridViewCellEventArgs)e).RowIndex;
        private static object GetSelectedRows(object grid) => ((DataGridView)grid).SelectedRows;
        private static object GetSelectedRowAt(object rows, int index) => ((DataGridViewSelectedRowCollection)rows)[index];
        private static int GetBaseCollectionCount(object collection) => ((BaseCollection)collection).Count;
        private static object GetSortedColumn(object grid) => ((DataGridView)grid).SortedColumn;
        private static object GetColumnDataPropertyName(object column) => ((DataGridViewColumn)column).DataPropertyName;
        private static void RemoveGridSelectionChanged(object grid, object handler) => ((DataGridView)grid).SelectionChanged -= (EventHandler)handler;
        private static void RemoveGridCellFormatting(object grid, object handler) => ((DataGridView)grid).CellFormatting -= (DataGridViewCellFormattingEventHandler)handler;
        private static DialogResult ShowMessageBox(object text, object caption, MessageBoxButtons buttons, MessageBoxIcon icon) => MessageBox.Show((string)text, (string)caption, buttons, icon);
        private static void SetFileDialogFilter(object dialog, object filter) => ((FileDialog)dialog).Filter = (string)filter;
        private static void SetFileDialogFileName(object dialog, object name) => ((FileDialog)dialog).FileName = (string)name;
        private static object GetFileDialogFileName(object dialog) => ((FileDialog)dialog).FileName;
        private static void SetOverwritePrompt(object dialog, bool value) => ((SaveFileDialog)dialog).OverwritePrompt = value;
        private static DialogResult ShowCommonDialog(object dialog) => ((CommonDialog)dialog).ShowDialog();
        /// <summary>The export file filter (Excel workbooks).</summary>
        private static object GetSharedDefaultValue() => "Excel (*.xls)|*.xls";
        private static object ConcatTwoStrings(object a, object b) => string.Concat(a, b);
        private static object ConcatThreeStrings(object a, object b, object c) => string.Concat(a, b, c);
        private static DateTime GetCurrentTime() => DateTime.Now;
        private static void SetControlUseWaitCursor(object control, bool value) => ((Control)control).UseWaitCursor = value;
        private static void SetControlEnabled(object control, bool value) => ((Control)control).Enabled = value;
        private static void SetToolStripImage(object item, object image) => ((ToolStripItem)item).Image = (Image)image;
        private static void SetToolStripItemText(object item, object text) => ((ToolStripItem)item).Text = (string)text;
        private static void SetToolStripVisible(object item, bool value) => ((ToolStripItem)item).Visible = value;
        private static object GetImageListImages(object list) => ((ImageList)list).Images;
        private static object GetImageCollectionItem(object images, int index) => ((ImageList.ImageCollection)images)[index];
        private static void SetPanel1Collapsed(object split, bool value) => ((SplitContainer)split).Panel1Collapsed = value;
        private static void SetPanel2Collapsed(object split, bool value) => ((SplitContainer)split).Panel2Collapsed = value;
        private static bool IsSplitPanel2Collapsed(object split) => ((SplitContainer)split).Panel2Collapsed;
        private static bool IsWorkerBusy(object worker) => ((BackgroundWorker)worker).IsBusy;
        private static void RunWorkerAsync2(object worker) => ((BackgroundWorker)worker).RunWorkerAsync();
        private static void LogException(object ex) => SolteTro.LR.DebugLogger.debug(ex.ToString());
        private static object GetClickedToolItem(object e) => ((ToolStripItemClickedEventArgs)e).ClickedItem;
        private static object GetToolStripItemName(object item) => ((ToolStripItem)item).Name;
        private static object GetControlName(object control) => ((Control)control).Name;
        private static bool AreStringsEqual(object a, object b) => (string)a == (string)b;
        private static bool IsStringNotEqual(object a, object b) => (string)a != (string)b;
        private static bool IsNullOrEmptyString(object text) => string.IsNullOrEmpty((string)text);
        private static void SetClipboardData(object text) => Clipboard.SetDataObject(text);
        private static void StartProcess(object path) => Process.Start((string)path);
        private static object GetSaveFilePath(object exporter) => ((CRM.Common.ExcelHelper)exporter).FilePath;

        /// <summary>Message and error boxes of the screen.</summary>
        private static class ucDialog
        {
            internal static void ExceptionBox(Exception ex) { LogException(ex); MessageBox.Show(ex.Message); }
            internal static DialogResult ShowMessageBox(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon) => MessageBox.Show(text, caption, buttons, icon);
        }

        /// <summary>Opens a link cell's address.</summary>
        private static class ActionHelper
        {
            internal static void ExecuteAction(string url) => Process.Start(url);
        }
    }
}
