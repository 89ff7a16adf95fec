// The rest of UCContactInFoView that its pieces call and no piece holds: the designer's fields, the constructor
// (which joins the toolbar, grid and paging events to their handlers), the hidden-string lookup stand-in, the
// contact list load and the small wrappers its pieces call.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using CRM.Manage.DataManage;
using CRM.Models;

namespace CRM.Manage.UC.Module
{
    public partial class UCContactInFoView
    {
        private ContextMenuStrip gridMenu;
        private DataGridViewCheckBoxColumn column11;
        private DataGridViewTextBoxColumn column10;
        private DataGridViewTextBoxColumn column12;
        private DataGridViewTextBoxColumn column13;
        private DataGridViewTextBoxColumn column14;
        private DataGridViewTextBoxColumn column15;
        private DataGridViewTextBoxColumn column1;
        private DataGridViewTextBoxColumn column2;
        private DataGridViewTextBoxColumn column3;
        private DataGridViewTextBoxColumn column4;
        private DataGridViewTextBoxColumn column5;
        private DataGridViewTextBoxColumn column6;
        private DataGridViewTextBoxColumn column7;
        private DataGridViewTextBoxColumn column8;
        private DataGridViewTextBoxColumn column9;
        private ToolStrip tsTools;
        private ToolStripButton addButton;
        private ToolStripButton deleteButton2;
        private ToolStripButton deleteButton;
        private ToolStripButton saveButton;
        private ToolStripButton toolButton1;
        private ToolStripButton toolButton2;
        private ToolStripComboBox contactTypeBox;
        private ToolStripComboBox sortBox;
        private ToolStripMenuItem copyMenuItem;
        private ToolStripMenuItem deleteMenuItem2;
        private ToolStripMenuItem deleteMenuItem;
        private ToolStripMenuItem firstMenuItem;
        private ToolStripSeparator menuSeparator;
        private UCDataGridView contactGrid;
        private UCPagingTools pagingTools;
        private System.ComponentModel.IContainer components;
        private ContactInFo selectedContactInFo;
        private string searchText;
        private string contactDisplayText;
        private Dictionary<string, ContactInFo> contactInfoByKey = new Dictionary<string, ContactInFo>();
        /// <summary>Editing is locked while the host shows the contacts read-only.</summary>
        private bool canEdit => IsReadOnly;

        public ClientInFo ClientInFo { get => CurrentClientInFo; set => CurrentClientInFo = value; }

        public UCContactInFoView()
        {
            InitializeComponent();
            tsTools.ItemClicked += OnToolbarItemClicked;
            contactGrid.CellClick += OnDataGridCellClick;
            contactGrid.CellDoubleClick += OnGridSelectionChanged;
            contactGrid.SelectionChanged += OnGridLoaded;
            contactGrid.Sorted += ApplySearchFilter;
            pagingTools.KeyDown += OnPagingKeyDown;
            pagingTools.PageChanged += (s, e) => RefreshDataView();
            sortBox.SelectedIndexChanged += (s, e) => InitializeToolbar();
        }

        // Stand-in for the hidden-string lookup: returns a marker made from the id, decodes nothing.
        private static object BoxInt(int id) => "[str:" + id + "]";

        /// <summary>Lists the current client's contacts, a page at a time.</summary>
        public override void RefreshDataView()
        {
            RefreshContactSummary();
            List<ContactInFo> contacts;
            using (var db = new SQLiteCRMDbContext())
                contacts = db.ContactInFoModel.Get().Where(c => CurrentClientInFo != null && c.ClientID == CurrentClientInFo.ID).ToList();
            contactInfoByKey = contacts.ToDictionary(c => c.ID);
            var paging = pagingTools.PagingParam;
            paging.RowTotal = contacts.Count;
            pagingTools.FillData();
            contactGrid.DataSource = contacts.Skip((paging.PageIndex - 1) * paging.PageSize).Take(paging.PageSize).ToList();
            SelectContact(null);
        }

        /// <summary>New contact.</summary>
        private void HandleFirstToolbarButton()
        {
            selectedContactInFo = null;
            OpenContactEditor();
        }

        /// <summary>Deletes the selected contact.</summary>
        private void HandleSecondToolbarButton()
        {
            if (selectedContactInFo == null) return;
            using (var db = new SQLiteCRMDbContext())
            {
                db.ContactInFoModel.Remove(selectedContactInFo);
                db.SaveChanges();
            }
            CallRefreshDataView(this);
        }

        private static void CallRefreshDataView(UCViewBase view) => view.RefreshDataView();
        private static void CallOpenShowColumnSet(UCDataGridView grid) => grid.OpenShowColumnSet();
        private static void SetPagingPageIndex(WeiXin.Models.PagingParam paging, int index) => paging.PageIndex = index;

        /// <summary>Moves one page back for the first key, else one page on.</summary>
        private void CallPaging(UCPagingTools tools, object key)
        {
            var paging = tools.PagingParam;
            paging.PageIndex = Math.Max(1, Math.Min(paging.PageTotal, paging.PageIndex + (Equals(key, BoxInt(10752)) ? -1 : 1)));
            RefreshDataView();
        }

        private static object GetClientId(ClientInFo client) => client?.ID;
        private static object GetClientName(ClientInFo client) => client?.Name;
        private static void LogException(Exception ex) => SolteTro.LR.DebugLogger.debug(ex.ToString());
        private static DialogResult ShowFormDialog(Form form) => form.ShowDialog();
        private static void SetGridKeyText(UCDataGridView grid, string text) => grid.KeyText = text;
        private static void SetGridCaptionText(UCDataGridView grid, string text) => grid.CaptionText = text;
        private static void SetGridColor(DataGridView grid, Color color) => grid.GridColor = color;
        private static Color GetGridColor() => SystemColors.ControlLight;
        private static Color GetAlternatingRowColor() => Color.AliceBlue;
        private static void SetComboBoxColor(ToolStripComboBox box, Color color) => box.BackColor = color;
        private static Color GetComboBoxColor() => Color.White;
        private static Image GetToolButtonImage() => null;
    }
}
