// The rest of UCClientInFoPanel, the client card the task editor (TaskConfigEdit), the task run window
// (DoTaskManage) and the advanced client list (UCClientInFoAdvancedManage) place on their pages: its controls and
// layout, the values its hosts set, the loader that fills the card and the client's task list from the store, the
// save of the card's fields, and the small helpers its pieces call and no piece holds.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using CRM.Manage.DataManage;
using CRM.Models;
using WeiXin.Models;

namespace CRM.Manage.UC
{
    public partial class UCClientInFoPanel
    {
        /// <summary>The host pages that set the panel (each reloads itself after a save).</summary>
        public TaskConfigEdit CurrentTaskConfigEdit { get; set; }
        public DoTaskManage DoTaskManage { get; set; }
        public TaskConfig CurrentTaskConfig { get; set; }

        internal TextBox txtName, TelephoneBox, txtQQ, txtWeiXin, txtAddress, txtComment;
        internal ToolStripButton tsButHideTask;
        internal PictureBox picHideClientInFo;
        private ComboBox CardTypeBox, ProvinceBox, Wdf3bdus7iJ;
        private Panel TopPanel, BottomPanel;
        private DataGridView clientGrid;
        private ToolStrip pagingStrip;
        private ToolStripButton gv83MECB7oG, saveButton, cancelButton, detailButton;
        private ToolStripLabel TotalLabel, PageLabel, CountLabel, NumberLabel, PageCountLabel;
        private ToolTip SourceTip, CategoryTip;
        private ImageList IconList;

        /// <summary>The client's tasks, a page at a time.</summary>
        private readonly PagingParam PagingInfo = new PagingParam { PageIndex = 1, PageSize = 10 };
        /// <summary>The first row of the page shown, the rows on it and the rows before it.</summary>
        private int StartIndex, PageSize, Offset;

        public UCClientInFoPanel()
        {
            InitializeComponent();
            AddControlKeyDownHandler(txtName, new KeyEventHandler(OnKeyDownHandler));
            AddClickHandler(picHideClientInFo, new EventHandler(OnHideInfoRequested));
            TelephoneBox.GotFocus += HighlightTextBoxBorder;
            AddGridCellFormattingHandler(clientGrid, new DataGridViewCellFormattingEventHandler(OnGridCellFormatting));
            pagingStrip.ItemClicked += (s, e) =>
            {
                if (e.ClickedItem == gv83MECB7oG) GoToNextPage();
                else if (e.ClickedItem == saveButton) SaveClientInFo();
                else if (e.ClickedItem == cancelButton) OnCancelRequested(s, e);
                else if (e.ClickedItem == detailButton) OnDetailsRequested(s, e);
                else if (e.ClickedItem == tsButHideTask) HideTaskPanel();
            };
            AddComboSelectedIndexChangedHandler(CardTypeBox, new EventHandler(xvB3bafNAkl));
        }

        private void InitializeComponent()
        {
            IconList = new ImageList();
            for (int i = 0; i < 14; i++) IconList.Images.Add(new Bitmap(16, 16));
            txtName = new TextBox { Width = 160 };
            TelephoneBox = new TextBox { Width = 160, BorderStyle = BorderStyle.None };
            txtQQ = new TextBox { Width = 120 };
            txtWeiXin = new TextBox { Width = 120 };
            txtAddress = new TextBox { Width = 240 };
            txtComment = new TextBox { Width = 240 };
            CardTypeBox = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 120 };
            ProvinceBox = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 120 };
            Wdf3bdus7iJ = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 120 };
            picHideClientInFo = new PictureBox { Width = 16, Height = 16, Tag = string.Empty };
            SourceTip = new ToolTip();
            CategoryTip = new ToolTip();
            TopPanel = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 60 };
            TopPanel.Controls.AddRange(new Control[] { picHideClientInFo, txtName, TelephoneBox, Wdf3bdus7iJ, CardTypeBox, ProvinceBox });
            BottomPanel = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 60 };
            BottomPanel.Controls.AddRange(new Control[] { txtQQ, txtWeiXin, txtAddress, txtComment });
            clientGrid = new DataGridView
            {
                Dock = DockStyle.Fill, AllowUserToAddRows = false, AllowUserToDeleteRows = false, ReadOnly = true, RowHeadersVisible = false,
                AutoGenerateColumns = false, SelectionMode = DataGridViewSelectionMode.FullRowSelect
            };
            foreach (var column in new[] { "RowNumber", "ClientName", "TaskContent", "TaskDoType", "PlanTime", "Status", "CreateUserName" })
                clientGrid.Columns.Add(new DataGridViewTextBoxColumn { Name = column, DataPropertyName = column, HeaderText = column });
            gv83MECB7oG = new ToolStripButton { Name = "gv83MECB7oG" };
            saveButton = new ToolStripButton { Name = "saveButton" };
            cancelButton = new ToolStripButton { Name = "cancelButton" };
            detailButton = new ToolStripButton { Name = "detailButton" };
            tsButHideTask = new ToolStripButton { Name = "tsButHideTask" };
            TotalLabel = new ToolStripLabel(); PageLabel = new ToolStripLabel(); CountLabel = new ToolStripLabel();
            NumberLabel = new ToolStripLabel(); PageCountLabel = new ToolStripLabel();
            pagingStrip = new ToolStrip { Dock = DockStyle.Bottom };
            pagingStrip.Items.AddRange(new ToolStripItem[] { saveButton, cancelButton, detailButton, tsButHideTask, TotalLabel, PageLabel,
                CountLabel, NumberLabel, PageCountLabel, gv83MECB7oG });
            Controls.Add(clientGrid);
            Controls.Add(BottomPanel);
            Controls.Add(TopPanel);
            Controls.Add(pagingStrip);
            Size = new Size(640, 300);
        }

        /// <summary>Fills the card from the current client and lists its tasks from the first page.</summary>
        public override void LoadData()
        {
            var client = CurrentClientInFo;
            if (client == null) return;
            SetText(txtName, GetClientName(client));
            SetText(TelephoneBox, GetClientPhone(client));
            SetText(txtQQ, GetClientQq(client));
            SetText(txtWeiXin, GetClientWeiXin(client));
            SetText(txtAddress, GetClientAddress(client));
            SetText(txtComment, GetClientComment(client));
            FillFriendList(client.PersonInChargeName);
            FillSourceList((string)GetSourceId(client));
            FillCategoryList((string)GetCategoryId(client));
            SetControlEnabled(txtName, !IsBrowse);
            SetControlEnabled(TelephoneBox, !IsBrowse);
            SetPagingPageIndex(PagingInfo, 1);
            MVq3nouUl19();
        }

        /// <summary>Reads the page of the client's tasks and shows where the list stands.</summary>
        private void MVq3nouUl19()
        {
            var client = CurrentClientInFo;
            List<TaskConfig> tasks;
            using (var db = (SQLiteCRMDbContext)GetCachedDbContext())
            {
                tasks = db.TaskConfigModel.Get().Where(t => client != null && (t.ClientID == client.ID || (t.ClientID == null && t.ClientName == client.Name)))
                    .OrderByDescending(t => t.PlanTime).ToList();
                SetPagingPageTotal(PagingInfo, CalculatePageTotal(db, GetPagingPageSize(PagingInfo), tasks.Count));
            }
            SetPagingRowTotal(PagingInfo, tasks.Count);
            Offset = GetPagingPageSize(PagingInfo) * (GetPagingPageIndex(PagingInfo) - 1);
            var page = tasks.Skip(Offset).Take(GetPagingPageSize(PagingInfo)).ToList();
            for (int i = 0; i < page.Count; i++) page[i].RowNumber = Offset + i + 1;
            StartIndex = GetPagingPageIndex(PagingInfo);
            PageSize = GetTaskConfigListCount(page);
            SetGridAutoGenerateColumns(clientGrid, false);
            SetGridDataSource(clientGrid, page);
            // The share-shown label's number format is a hidden string (a marker here), which the label's text does not
            // parse back from: the paging display stops there and the card still shows.
            try { UpdatePagingDisplay(); }
            catch (FormatException ex) { LogException(ex); }
        }

        /// <summary>Writes the card's fields into the client and stores it; the host page reloads.</summary>
        private void SaveClientInFo()
        {
            var client = CurrentClientInFo;
            if (client == null || IsBrowse) return;
            SetClientName(client, TrimText(GetControlText(txtName)));
            SetClientPhone(client, TrimText(GetControlText(TelephoneBox)));
            SetClientQq(client, TrimText(GetControlText(txtQQ)));
            SetClientWeiXin(client, TrimText(GetControlText(txtWeiXin)));
            SetClientAddress(client, TrimText(GetControlText(txtAddress)));
            SetClientComment(client, TrimText(GetControlText(txtComment)));
            if (GetSelectedItem(ProvinceBox) is SourceInFo source) SetSourceId(client, source.ID);
            if (GetSelectedItem(CardTypeBox) is CategoryInFo category) SetCategoryId(client, category.ID);
            if (GetSelectedItem(Wdf3bdus7iJ) is string person) SetPersonInChargeName(client, person);
            SetUpdateUserId(client, GetCurrentUserId());
            SetUpdateUserName(client, GetCurrentUserName());
            SetUpdateTime(client, GetCurrentTime());
            SetClientTokenTime(client, 0);
            using (var db = (SQLiteCRMDbContext)GetCachedDbContext())
            {
                db.ClientInFoModel.Update(client);
                SaveDbChanges(db);
            }
            CRM.Common.API.SyncCRMDataBaseManage.DataBaseChange();
            if (DoTaskManage != null) ReloadTaskManageData(DoTaskManage);
            if (CurrentTaskConfigEdit != null) ReloadTaskConfigEditData(CurrentTaskConfigEdit);
        }

        /// <summary>Shows or hides the card's second row of fields.</summary>
        private void HideClientInFo()
        {
            SetControlVisible(BottomPanel, !BottomPanel.Visible);
            SetControlTag(picHideClientInFo, BottomPanel.Visible ? string.Empty : "hide");
        }

        /// <summary>Shows or hides the client's task list.</summary>
        internal void HideTaskPanel() => SetControlVisible(clientGrid, !clientGrid.Visible);

        internal void ShowTaskList(bool visible) => SetControlVisible(clientGrid, visible);

        internal void ShowClientDetails(bool visible) => SetControlVisible(BottomPanel, visible);

        /// <summary>Opens the client in the client editor window; the card reloads after a save.</summary>
        private void hL73bFoZ2uI()
        {
            if (CurrentClientInFo == null) return;
            using (var editor = new ClientInFoAdvancedEdit(new ClientInFoParam { ClientCode = CurrentClientInFo.Code, ClientName = CurrentClientInFo.Name }))
                if (ShowFormDialog(editor) == DialogResult.OK) Y3y3b3u6ycq();
        }

        /// <summary>Drops the card's unsaved edits: the stored client is shown again.</summary>
        private void Y3y3b3u6ycq()
        {
            if (CurrentClientInFo == null) return;
            CurrentClientInFo = CacheDataMange.ClientInFoManageModel.GetByID(CurrentClientInFo.ID) ?? CurrentClientInFo;
            LoadData();
        }

        /// <summary>The card takes the colour of the category picked.</summary>
        private void xvB3bafNAkl(object sender, EventArgs e)
        {
            var category = GetSelectedItem(CardTypeBox) as CategoryInFo;
            bool coloured = category != null && !IsStringNullOrEmpty(GetCategoryInFoColorValue(category));
            Color back = coloured ? ParseHtmlColor(GetCategoryInFoColorValue(category)) : GetWhiteColor();
            Color fore = coloured ? GetWhiteColor() : GetBlackColor();
            SetBackColor(TopPanel, back); SetForeColor(TopPanel, fore);
            SetBackColor(BottomPanel, back); SetForeColor(BottomPanel, fore);
        }

        private static void SetText(object control, object text) { if (control is ToolStripItem item) item.Text = (string)text; else ((Control)control).Text = (string)text; }
        private static void SetBackColor(object control, Color color) => ((Control)control).BackColor = color;
        private static void SetForeColor(object control, Color color) => ((Control)control).ForeColor = color;
        private static Color GetWhiteColor() => Color.White;
        private static Color GetBlackColor() => Color.Black;
        private static void SetImage(object item, object image) => ((ToolStripItem)item).Image = (Image)image;
        private static object GetImages(object list) => ((ImageList)list).Images;
        private static object GetItems(object combo) => ((ComboBox)combo).Items;
    }
}
