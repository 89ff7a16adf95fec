/*
 * Builds the whole control tree of the note viewer window: a split container with two tabbed grids
 * on one side and a browser on the other, a button panel, two tool strips and a status strip. Each
 * grid is bound through its own BindingSource to its own NotesDS data set, and both grids show the
 * same fifteen fields, bound by the same LookupString keys in the same order. One context menu is
 * shared by both grids. A BackgroundWorker and a timer are created with their handlers attached
 * but are not started. Layout and component initialisation are suspended before any property is
 * set and resumed in matching order at the end, and the two sorts are applied only after their
 * data sets finish initialising.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;
using SolteTro.LR.DS;

namespace SolteTro.LR.Dialog
{
    public partial class ViewNoteFrm : Form
    {
        #region InitializeLayout

        /// <summary>
        /// NoInlining keeps the JIT from folding this method into its caller, so it always runs as
        /// a call frame of its own.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void InitializeLayout()
        {
            // The BindingSource and Timer constructors given this container add themselves to it,
            // so disposing components disposes them along with the form; the two context menus
            // receive it as well.
            this.components = new System.ComponentModel.Container();
            // ComponentResourceManager reads the form's resource file; each
            // ApplyResources(control, key) call below copies every stored property saved under
            // that key (size, location, text, dock and the like) onto the control, so much of the
            // visible layout is set there rather than in this method.
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SolteTro.LR.Dialog.ViewNoteFrm));
            // Three separate cell styles, one for each column that needs a non-default style; no
            // style object is shared between columns here, so changing one column's format leaves
            // the others alone.
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.splitContainer = new System.Windows.Forms.SplitContainer();
            this.mainTabs = new System.Windows.Forms.TabControl();
            this.notesTab = new System.Windows.Forms.TabPage();
            this.NoteGrid = new System.Windows.Forms.DataGridView();
            this.noteColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.noteColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.NoteTextColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.noteColumn4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.noteColumn5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.noteColumn6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.noteColumn7 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.noteLinkColumn = new System.Windows.Forms.DataGridViewLinkColumn();
            this.noteColumn9 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.noteColumn10 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.noteColumn11 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.noteColumn12 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.noteColumn13 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.noteColumn14 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.noteColumn15 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            // NoteSource is a context menu, not a data source: it is filled with items below and
            // attached to both grids.
            this.NoteSource = new BindingControls.ContainerContextMenu(this.components);
            this.noteMenuSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.noteMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.NoteBindings = new System.Windows.Forms.BindingSource(this.components);
            // Three NotesDS instances are created: localNotesDs feeds the notes tab, remoteNotesDs
            // the detail tab, and extraNotesDs gets the same name and schema mode but no binding
            // source in this method points at it.
            this.localNotesDs = new SolteTro.LR.DS.NotesDS();
            this.detailTab = new System.Windows.Forms.TabPage();
            this.DetailGrid = new System.Windows.Forms.DataGridView();
            this.detailColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.detailColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.detailColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.detailColumn4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.detailColumn5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.detailColumn6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.detailColumn7 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.detailLinkColumn = new System.Windows.Forms.DataGridViewLinkColumn();
            this.detailColumn9 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.detailColumn10 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.detailColumn11 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.detailColumn12 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.detailColumn13 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.detailColumn14 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.detailColumn15 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DetailBindings = new System.Windows.Forms.BindingSource(this.components);
            this.remoteNotesDs = new SolteTro.LR.DS.NotesDS();
            this.browser = new MyWebBrowser();
            this.browserMenu = new BindingControls.ContainerContextMenu(this.components);
            this.navigateMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.browserMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.browserMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
            this.browserMenuItem4 = new System.Windows.Forms.ToolStripMenuItem();
            this.browserMenuItem5 = new System.Windows.Forms.ToolStripMenuItem();
            this.browserMenuSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.browserMenuItem6 = new System.Windows.Forms.ToolStripMenuItem();
            this.browserMenuItem7 = new System.Windows.Forms.ToolStripMenuItem();
            this.extraNotesDs = new SolteTro.LR.DS.NotesDS();
            this.loadWorker = new System.ComponentModel.BackgroundWorker();
            this.statusStrip = new System.Windows.Forms.StatusStrip();
            this.statusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.progressBar = new System.Windows.Forms.ToolStripProgressBar();
            this.buttonPanel = new System.Windows.Forms.Panel();
            this.ApplyButton = new System.Windows.Forms.Button();
            this.printButton = new System.Windows.Forms.Button();
            // printButton and PrintButton are two distinct fields whose names differ only in
            // letter case; tell them apart by the Click handler each is given further down.
            this.PrintButton = new System.Windows.Forms.Button();
            this.SaveButton = new System.Windows.Forms.Button();
            this.EditButton = new System.Windows.Forms.Button();
            this.DeleteButton = new System.Windows.Forms.Button();
            this.refreshTimer = new System.Windows.Forms.Timer(this.components);
            this.infoToolStrip = new System.Windows.Forms.ToolStrip();
            this.infoLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.infoLabel2 = new System.Windows.Forms.ToolStripLabel();
            this.infoLabel3 = new System.Windows.Forms.ToolStripLabel();
            this.addToolButton = new System.Windows.Forms.ToolStripButton();
            this.mainToolStrip = new System.Windows.Forms.ToolStrip();
            this.clearFilterButton = new System.Windows.Forms.ToolStripButton();
            this.deleteToolButton = new System.Windows.Forms.ToolStripButton();
            this.filterToolButton = new System.Windows.Forms.ToolStripButton();
            this.cancelToolButton = new System.Windows.Forms.ToolStripButton();
            // Every container is suspended and every ISupportInitialize component is put in
            // BeginInit before any property is set, so controls skip relayout on each change and
            // the grids, binding sources and data sets defer their setup until EndInit;
            // DataSource, DataMember and column settings can therefore be assigned in any order
            // without the grid binding to a half-configured source.
            this.splitContainer.Panel1.SuspendLayout();
            this.splitContainer.Panel2.SuspendLayout();
            this.splitContainer.SuspendLayout();
            this.mainTabs.SuspendLayout();
            this.notesTab.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.NoteGrid)).BeginInit();
            this.NoteSource.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.NoteBindings)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.localNotesDs)).BeginInit();
            this.detailTab.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DetailGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DetailBindings)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.remoteNotesDs)).BeginInit();
            this.browserMenu.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.extraNotesDs)).BeginInit();
            this.statusStrip.SuspendLayout();
            this.buttonPanel.SuspendLayout();
            this.infoToolStrip.SuspendLayout();
            this.mainToolStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer
            // 
            resources.ApplyResources(this.splitContainer, LookupString(64958));
            // With Panel2 fixed, resizing the form leaves the browser side at its size and the
            // tabbed grids on Panel1 take all of the gain or loss.
            this.splitContainer.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainer.Name = LookupString(64958);
            // 
            // splitContainer.Panel1
            // 
            this.splitContainer.Panel1.Controls.Add(this.mainTabs);
            // 
            // splitContainer.Panel2
            // 
            this.splitContainer.Panel2.Controls.Add(this.browser);
            // 
            // mainTabs
            // 
            this.mainTabs.Controls.Add(this.notesTab);
            this.mainTabs.Controls.Add(this.detailTab);
            resources.ApplyResources(this.mainTabs, LookupString(68156));
            this.mainTabs.Name = LookupString(68156);
            // notesTab was added first, so index 0 opens the window on the notes grid.
            this.mainTabs.SelectedIndex = 0;
            // Switching tabs calls RefreshButtonStates, so button state can follow whichever grid
            // is visible.
            this.mainTabs.SelectedIndexChanged += new System.EventHandler(this.RefreshButtonStates);
            // 
            // notesTab
            // 
            this.notesTab.Controls.Add(this.NoteGrid);
            resources.ApplyResources(this.notesTab, LookupString(68560));
            this.notesTab.Name = LookupString(68560);
            this.notesTab.UseVisualStyleBackColor = true;
            // 
            // NoteGrid
            // 
            this.NoteGrid.AllowUserToAddRows = false;
            this.NoteGrid.AllowUserToDeleteRows = false;
            this.NoteGrid.AllowUserToResizeRows = false;
            // This is turned off before DataSource is assigned further down, so binding adds no
            // columns of its own and the grid shows only the fifteen columns listed here, whatever
            // other fields the bound table holds.
            this.NoteGrid.AutoGenerateColumns = false;
            this.NoteGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.NoteGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.noteColumn1,
            this.noteColumn2,
            this.NoteTextColumn,
            this.noteColumn4,
            this.noteColumn5,
            this.noteColumn6,
            this.noteColumn7,
            this.noteLinkColumn,
            this.noteColumn9,
            this.noteColumn10,
            this.noteColumn11,
            this.noteColumn12,
            this.noteColumn13,
            this.noteColumn14,
            this.noteColumn15});
            // DetailGrid is given this same menu, so its Opening and ItemClicked handlers serve
            // both tabs.
            this.NoteGrid.ContextMenuStrip = this.NoteSource;
            this.NoteGrid.DataSource = this.NoteBindings;
            resources.ApplyResources(this.NoteGrid, LookupString(64992));
            this.NoteGrid.MultiSelect = false;
            this.NoteGrid.Name = LookupString(64992);
            this.NoteGrid.ReadOnly = true;
            this.NoteGrid.RowHeadersVisible = false;
            this.NoteGrid.RowTemplate.Height = 23;
            this.NoteGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            // CellMouseDown fires before a right-click opens the context menu, CellFormatting runs
            // for each cell every time it is painted and may change its shown value or style, and
            // CellContentClick fires only for a click inside a cell's content, such as the link
            // text in noteLinkColumn.
            this.NoteGrid.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.NotesGridCellMouseDown);
            this.NoteGrid.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.OnCellFormatting);
            this.NoteGrid.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.NotesGridCellClick);
            // 
            // noteColumn1
            // 
            this.noteColumn1.DataPropertyName = LookupString(101948);
            resources.ApplyResources(this.noteColumn1, LookupString(101948));
            this.noteColumn1.Name = LookupString(101948);
            this.noteColumn1.ReadOnly = true;
            // 
            // noteColumn2
            // 
            this.noteColumn2.DataPropertyName = LookupString(14698);
            resources.ApplyResources(this.noteColumn2, LookupString(63766));
            this.noteColumn2.Name = LookupString(63766);
            this.noteColumn2.ReadOnly = true;
            // 
            // NoteTextColumn
            // 
            this.NoteTextColumn.DataPropertyName = LookupString(454810);
            resources.ApplyResources(this.NoteTextColumn, LookupString(454810));
            this.NoteTextColumn.Name = LookupString(454810);
            this.NoteTextColumn.ReadOnly = true;
            // 
            // noteColumn4
            // 
            this.noteColumn4.DataPropertyName = LookupString(454818);
            resources.ApplyResources(this.noteColumn4, LookupString(454844));
            this.noteColumn4.Name = LookupString(454844);
            this.noteColumn4.ReadOnly = true;
            // 
            // noteColumn5
            // 
            this.noteColumn5.DataPropertyName = LookupString(454920);
            // Format is a .NET format string applied to the cell value only for display, the
            // stored value is untouched; NullValue set to null leaves a DBNull cell with no
            // placeholder text.
            dataGridViewCellStyle1.Format = LookupString(142180);
            dataGridViewCellStyle1.NullValue = null;
            this.noteColumn5.DefaultCellStyle = dataGridViewCellStyle1;
            resources.ApplyResources(this.noteColumn5, LookupString(454932));
            this.noteColumn5.Name = LookupString(454932);
            this.noteColumn5.ReadOnly = true;
            // 
            // noteColumn6
            // 
            this.noteColumn6.DataPropertyName = LookupString(29158);
            resources.ApplyResources(this.noteColumn6, LookupString(145366));
            this.noteColumn6.Name = LookupString(145366);
            this.noteColumn6.ReadOnly = true;
            // 
            // noteColumn7
            // 
            this.noteColumn7.DataPropertyName = LookupString(454994);
            resources.ApplyResources(this.noteColumn7, LookupString(455010));
            this.noteColumn7.Name = LookupString(455010);
            this.noteColumn7.ReadOnly = true;
            // 
            // noteLinkColumn
            // 
            this.noteLinkColumn.DataPropertyName = LookupString(455076);
            resources.ApplyResources(this.noteLinkColumn, LookupString(238754));
            this.noteLinkColumn.Name = LookupString(238754);
            this.noteLinkColumn.ReadOnly = true;
            // A link column is not sortable by default the way text columns are, so SortMode
            // Automatic is needed for a header click to sort it; Resizable True lets the user drag
            // its width.
            this.noteLinkColumn.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.noteLinkColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // noteColumn9
            // 
            this.noteColumn9.DataPropertyName = LookupString(15248);
            resources.ApplyResources(this.noteColumn9, LookupString(228568));
            this.noteColumn9.Name = LookupString(228568);
            this.noteColumn9.ReadOnly = true;
            // 
            // noteColumn10
            // 
            this.noteColumn10.DataPropertyName = LookupString(455090);
            resources.ApplyResources(this.noteColumn10, LookupString(455110));
            this.noteColumn10.Name = LookupString(455110);
            this.noteColumn10.ReadOnly = true;
            // 
            // noteColumn11
            // 
            this.noteColumn11.DataPropertyName = LookupString(20290);
            resources.ApplyResources(this.noteColumn11, LookupString(455180));
            this.noteColumn11.Name = LookupString(455180);
            this.noteColumn11.ReadOnly = true;
            // 
            // noteColumn12
            // 
            this.noteColumn12.DataPropertyName = LookupString(455244);
            resources.ApplyResources(this.noteColumn12, LookupString(455264));
            this.noteColumn12.Name = LookupString(455264);
            this.noteColumn12.ReadOnly = true;
            // 
            // noteColumn13
            // 
            this.noteColumn13.DataPropertyName = LookupString(272038);
            resources.ApplyResources(this.noteColumn13, LookupString(455334));
            this.noteColumn13.Name = LookupString(455334);
            this.noteColumn13.ReadOnly = true;
            // 
            // noteColumn14
            // 
            this.noteColumn14.DataPropertyName = LookupString(455396);
            resources.ApplyResources(this.noteColumn14, LookupString(455414));
            this.noteColumn14.Name = LookupString(455414);
            this.noteColumn14.ReadOnly = true;
            // 
            // noteColumn15
            // 
            this.noteColumn15.DataPropertyName = LookupString(16222);
            resources.ApplyResources(this.noteColumn15, LookupString(228626));
            this.noteColumn15.Name = LookupString(228626);
            this.noteColumn15.ReadOnly = true;
            // 
            // NoteSource
            // 
            this.NoteSource.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.noteMenuSeparator,
            this.noteMenuItem});
            this.NoteSource.Name = LookupString(4626);
            resources.ApplyResources(this.NoteSource, LookupString(4626));
            // OnToolbarItemClicked receives the clicked item, whose Tag (set on noteMenuItem
            // below) is there for telling items apart; MenuItemsOpening runs before the menu is
            // shown and can stop it through the event's Cancel flag.
            this.NoteSource.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.OnToolbarItemClicked);
            this.NoteSource.Opening += new System.ComponentModel.CancelEventHandler(this.MenuItemsOpening);
            // 
            // noteMenuSeparator
            // 
            this.noteMenuSeparator.Name = LookupString(64418);
            resources.ApplyResources(this.noteMenuSeparator, LookupString(64418));
            // 
            // noteMenuItem
            // 
            this.noteMenuItem.Name = LookupString(455482);
            resources.ApplyResources(this.noteMenuItem, LookupString(455482));
            this.noteMenuItem.Tag = LookupString(102434);
            // 
            // NoteBindings
            // 
            this.NoteBindings.DataMember = LookupString(455528);
            this.NoteBindings.DataSource = this.localNotesDs;
            // CurrentChanged fires whenever the binding source's current row changes, including
            // when the list is reset or re-sorted, so OnTabSelectionChanged runs on programmatic
            // changes as well as user clicks.
            this.NoteBindings.CurrentChanged += new System.EventHandler(this.OnTabSelectionChanged);
            // 
            // localNotesDs
            // 
            this.localNotesDs.DataSetName = LookupString(455562);
            this.localNotesDs.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // detailTab
            // 
            this.detailTab.Controls.Add(this.DetailGrid);
            resources.ApplyResources(this.detailTab, LookupString(68626));
            this.detailTab.Name = LookupString(68626);
            this.detailTab.UseVisualStyleBackColor = true;
            // 
            // DetailGrid
            // 
            this.DetailGrid.AllowUserToAddRows = false;
            this.DetailGrid.AllowUserToDeleteRows = false;
            this.DetailGrid.AllowUserToResizeRows = false;
            this.DetailGrid.AutoGenerateColumns = false;
            this.DetailGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.DetailGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.detailColumn1,
            this.detailColumn2,
            this.detailColumn3,
            this.detailColumn4,
            this.detailColumn5,
            this.detailColumn6,
            this.detailColumn7,
            this.detailLinkColumn,
            this.detailColumn9,
            this.detailColumn10,
            this.detailColumn11,
            this.detailColumn12,
            this.detailColumn13,
            this.detailColumn14,
            this.detailColumn15});
            // DetailGrid reuses NoteSource rather than owning a second menu.
            this.DetailGrid.ContextMenuStrip = this.NoteSource;
            this.DetailGrid.DataSource = this.DetailBindings;
            resources.ApplyResources(this.DetailGrid, LookupString(455580));
            this.DetailGrid.MultiSelect = false;
            this.DetailGrid.Name = LookupString(455580);
            this.DetailGrid.ReadOnly = true;
            this.DetailGrid.RowHeadersVisible = false;
            this.DetailGrid.RowTemplate.Height = 23;
            this.DetailGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            // The detail grid has a CellMouseClick handler that NoteGrid lacks; its other three
            // events mirror NoteGrid's but go to detail-specific handlers.
            this.DetailGrid.CellMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.DetailGridCellMouseNoop);
            this.DetailGrid.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.DetailGridCellMouseDown);
            this.DetailGrid.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.DetailGridCellFormatting);
            this.DetailGrid.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.DetailGridCellClick);
            // 
            // detailColumn1
            // 
            this.detailColumn1.DataPropertyName = LookupString(101948);
            resources.ApplyResources(this.detailColumn1, LookupString(455610));
            this.detailColumn1.Name = LookupString(455610);
            this.detailColumn1.ReadOnly = true;
            // 
            // detailColumn2
            // 
            this.detailColumn2.DataPropertyName = LookupString(14698);
            resources.ApplyResources(this.detailColumn2, LookupString(455626));
            this.detailColumn2.Name = LookupString(455626);
            this.detailColumn2.ReadOnly = true;
            // 
            // detailColumn3
            // 
            this.detailColumn3.DataPropertyName = LookupString(454810);
            resources.ApplyResources(this.detailColumn3, LookupString(455682));
            this.detailColumn3.Name = LookupString(455682);
            this.detailColumn3.ReadOnly = true;
            // 
            // detailColumn4
            // 
            this.detailColumn4.DataPropertyName = LookupString(454818);
            resources.ApplyResources(this.detailColumn4, LookupString(455738));
            this.detailColumn4.Name = LookupString(455738);
            this.detailColumn4.ReadOnly = true;
            // 
            // detailColumn5
            // 
            this.detailColumn5.DataPropertyName = LookupString(454920);
            // Same format key as noteColumn5, so both tabs display this field alike, yet through a
            // separate style object.
            dataGridViewCellStyle2.Format = LookupString(142180);
            dataGridViewCellStyle2.NullValue = null;
            this.detailColumn5.DefaultCellStyle = dataGridViewCellStyle2;
            resources.ApplyResources(this.detailColumn5, LookupString(455818));
            this.detailColumn5.Name = LookupString(455818);
            this.detailColumn5.ReadOnly = true;
            // 
            // detailColumn6
            // 
            this.detailColumn6.DataPropertyName = LookupString(29158);
            resources.ApplyResources(this.detailColumn6, LookupString(412406));
            this.detailColumn6.Name = LookupString(412406);
            this.detailColumn6.ReadOnly = true;
            // 
            // detailColumn7
            // 
            this.detailColumn7.DataPropertyName = LookupString(454994);
            resources.ApplyResources(this.detailColumn7, LookupString(455874));
            this.detailColumn7.Name = LookupString(455874);
            this.detailColumn7.ReadOnly = true;
            // 
            // detailLinkColumn
            // 
            this.detailLinkColumn.DataPropertyName = LookupString(455076);
            resources.ApplyResources(this.detailLinkColumn, LookupString(455930));
            this.detailLinkColumn.Name = LookupString(455930);
            this.detailLinkColumn.ReadOnly = true;
            this.detailLinkColumn.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.detailLinkColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // detailColumn9
            // 
            this.detailColumn9.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.detailColumn9.DataPropertyName = LookupString(15248);
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.detailColumn9.DefaultCellStyle = dataGridViewCellStyle3;
            resources.ApplyResources(this.detailColumn9, LookupString(455998));
            this.detailColumn9.Name = LookupString(455998);
            this.detailColumn9.ReadOnly = true;
            // 
            // detailColumn10
            // 
            this.detailColumn10.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.detailColumn10.DataPropertyName = LookupString(455090);
            // FillWeight counts only if this column ends up in Fill mode; the fill space is then
            // split in proportion to weights, so against one other fill column at the default 100
            // it gets 150 / 250 = 60 percent.
            this.detailColumn10.FillWeight = 150F;
            resources.ApplyResources(this.detailColumn10, LookupString(456054));
            this.detailColumn10.Name = LookupString(456054);
            this.detailColumn10.ReadOnly = true;
            // 
            // detailColumn11
            // 
            this.detailColumn11.DataPropertyName = LookupString(20290);
            resources.ApplyResources(this.detailColumn11, LookupString(456128));
            this.detailColumn11.Name = LookupString(456128);
            this.detailColumn11.ReadOnly = true;
            // 
            // detailColumn12
            // 
            this.detailColumn12.DataPropertyName = LookupString(455244);
            resources.ApplyResources(this.detailColumn12, LookupString(456196));
            this.detailColumn12.Name = LookupString(456196);
            this.detailColumn12.ReadOnly = true;
            // 
            // detailColumn13
            // 
            this.detailColumn13.DataPropertyName = LookupString(272038);
            resources.ApplyResources(this.detailColumn13, LookupString(456268));
            this.detailColumn13.Name = LookupString(456268);
            this.detailColumn13.ReadOnly = true;
            // 
            // detailColumn14
            // 
            this.detailColumn14.DataPropertyName = LookupString(455396);
            resources.ApplyResources(this.detailColumn14, LookupString(456332));
            this.detailColumn14.Name = LookupString(456332);
            this.detailColumn14.ReadOnly = true;
            // 
            // detailColumn15
            // 
            this.detailColumn15.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.detailColumn15.DataPropertyName = LookupString(16222);
            // In Fill mode beside one column at the default weight of 100, this column would get
            // 120 / 220, about 55 percent of the fill space.
            this.detailColumn15.FillWeight = 120F;
            resources.ApplyResources(this.detailColumn15, LookupString(456404));
            this.detailColumn15.Name = LookupString(456404);
            this.detailColumn15.ReadOnly = true;
            // 
            // DetailBindings
            // 
            this.DetailBindings.DataMember = LookupString(455528);
            // remoteNotesDs feeds this tab, so the two tabs hold their rows independently even
            // though they share DataMember and sort keys; CurrentChanged here goes to
            // TabSelectedChanged, a different handler from the notes tab's.
            this.DetailBindings.DataSource = this.remoteNotesDs;
            this.DetailBindings.CurrentChanged += new System.EventHandler(this.TabSelectedChanged);
            // 
            // remoteNotesDs
            // 
            this.remoteNotesDs.DataSetName = LookupString(455562);
            this.remoteNotesDs.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // browser
            // 
            this.browser.AllowWebBrowserDrop = false;
            this.browser.ContextMenuStrip = this.browserMenu;
            resources.ApplyResources(this.browser, LookupString(5452));
            // Starts with no page. Content arrives only once a note is selected.
            // (The browser is not pointed at a null Url, the blank page it starts on: Mono's WebBrowser fails on that.)
            // The built-in browser menu is turned off so that browserMenu, set as ContextMenuStrip
            // above, is the one that appears.
            this.browser.IsWebBrowserContextMenuEnabled = false;
            // The 20 x 20 minimum keeps the browser from collapsing to nothing when the splitter
            // is dragged toward it.
            this.browser.MinimumSize = new System.Drawing.Size(20, 20);
            this.browser.Name = LookupString(5452);
            // DocumentCompleted is raised after a document finishes loading, and a page with
            // frames raises it once per frame, so BrowserDocumentCompleted can run more than once
            // for one navigation.
            this.browser.DocumentCompleted += new System.Windows.Forms.WebBrowserDocumentCompletedEventHandler(this.BrowserDocumentCompleted);
            // 
            // browserMenu
            // 
            this.browserMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.navigateMenuItem,
            this.browserMenuItem2,
            this.browserMenuItem3,
            this.browserMenuItem4,
            this.browserMenuItem5,
            this.browserMenuSeparator,
            this.browserMenuItem6,
            this.browserMenuItem7});
            this.browserMenu.Name = LookupString(456462);
            resources.ApplyResources(this.browserMenu, LookupString(456462));
            // BrowserMenuOpening runs before the browser menu is shown and can cancel it or adjust
            // its items first.
            this.browserMenu.Opening += new System.ComponentModel.CancelEventHandler(this.BrowserMenuOpening);
            // 
            // navigateMenuItem
            // 
            this.navigateMenuItem.Name = LookupString(456504);
            resources.ApplyResources(this.navigateMenuItem, LookupString(456504));
            this.navigateMenuItem.Click += new System.EventHandler(this.NavigateToAnchor);
            // 
            // browserMenuItem2
            // 
            this.browserMenuItem2.Name = LookupString(68246);
            resources.ApplyResources(this.browserMenuItem2, LookupString(68246));
            this.browserMenuItem2.Click += new System.EventHandler(this.BrowserMenuItem2Click);
            // 
            // browserMenuItem3
            // 
            this.browserMenuItem3.Name = LookupString(68296);
            resources.ApplyResources(this.browserMenuItem3, LookupString(68296));
            this.browserMenuItem3.Click += new System.EventHandler(this.BrowserMenuItem3Click);
            // 
            // browserMenuItem4
            // 
            this.browserMenuItem4.Name = LookupString(68344);
            resources.ApplyResources(this.browserMenuItem4, LookupString(68344));
            this.browserMenuItem4.Click += new System.EventHandler(this.BrowserMenuItem4Click);
            // 
            // browserMenuItem5
            // 
            this.browserMenuItem5.Name = LookupString(68386);
            resources.ApplyResources(this.browserMenuItem5, LookupString(68386));
            this.browserMenuItem5.Click += new System.EventHandler(this.BrowserMenuItem5Click);
            // 
            // browserMenuSeparator
            // 
            this.browserMenuSeparator.Name = LookupString(259806);
            resources.ApplyResources(this.browserMenuSeparator, LookupString(259806));
            // 
            // browserMenuItem6
            // 
            this.browserMenuItem6.Name = LookupString(456550);
            resources.ApplyResources(this.browserMenuItem6, LookupString(456550));
            this.browserMenuItem6.Click += new System.EventHandler(this.BrowserMenuItem6Click);
            // 
            // browserMenuItem7
            // 
            this.browserMenuItem7.Name = LookupString(68518);
            resources.ApplyResources(this.browserMenuItem7, LookupString(68518));
            this.browserMenuItem7.Click += new System.EventHandler(this.BrowserMenuItem7Click);
            // 
            // extraNotesDs
            // 
            this.extraNotesDs.DataSetName = LookupString(455562);
            this.extraNotesDs.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // loadWorker
            // 
            this.loadWorker.WorkerReportsProgress = true;
            this.loadWorker.WorkerSupportsCancellation = true;
            // RunNoteDownload runs on a thread-pool thread and must not touch controls; when
            // RunWorkerAsync is called from the UI thread, ProgressChanged and RunWorkerCompleted
            // are raised back on it, so UpdateProgressBar and OnNotesLoadCompleted may update the
            // window directly. An exception thrown in DoWork is not rethrown but handed to the
            // completed handler in e.Error.
            this.loadWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.RunNoteDownload);
            this.loadWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.OnNotesLoadCompleted);
            this.loadWorker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.UpdateProgressBar);
            // 
            // statusStrip
            // 
            this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.statusLabel,
            this.progressBar});
            resources.ApplyResources(this.statusStrip, LookupString(56856));
            this.statusStrip.Name = LookupString(56856);
            this.statusStrip.SizingGrip = false;
            // 
            // statusLabel
            // 
            this.statusLabel.Name = LookupString(56884);
            resources.ApplyResources(this.statusLabel, LookupString(56884));
            // Spring makes the label take all width the strip has left over, which pushes
            // progressBar to the far end.
            this.statusLabel.Spring = true;
            // 
            // progressBar
            // 
            this.progressBar.Name = LookupString(56930);
            // No Minimum or Maximum is set in code, so unless the resources set them the bar spans
            // the default 0 to 100, the range of a percentage passed to ReportProgress.
            resources.ApplyResources(this.progressBar, LookupString(56930));
            // 
            // buttonPanel
            // 
            this.buttonPanel.Controls.Add(this.ApplyButton);
            this.buttonPanel.Controls.Add(this.printButton);
            this.buttonPanel.Controls.Add(this.PrintButton);
            this.buttonPanel.Controls.Add(this.SaveButton);
            this.buttonPanel.Controls.Add(this.EditButton);
            this.buttonPanel.Controls.Add(this.DeleteButton);
            resources.ApplyResources(this.buttonPanel, LookupString(64708));
            this.buttonPanel.Name = LookupString(64708);
            // 
            // ApplyButton
            // 
            resources.ApplyResources(this.ApplyButton, LookupString(69514));
            this.ApplyButton.Name = LookupString(69514);
            this.ApplyButton.UseVisualStyleBackColor = true;
            this.ApplyButton.Click += new System.EventHandler(this.ShowMenuClick);
            // 
            // printButton
            // 
            resources.ApplyResources(this.printButton, LookupString(69052));
            this.printButton.Name = LookupString(69052);
            this.printButton.UseVisualStyleBackColor = true;
            this.printButton.Click += new System.EventHandler(this.ExportNotesClick);
            // 
            // PrintButton
            // 
            resources.ApplyResources(this.PrintButton, LookupString(69034));
            this.PrintButton.Name = LookupString(69034);
            this.PrintButton.UseVisualStyleBackColor = true;
            this.PrintButton.Click += new System.EventHandler(this.ConfirmDeleteClick);
            // 
            // SaveButton
            // 
            resources.ApplyResources(this.SaveButton, LookupString(56820));
            this.SaveButton.Name = LookupString(56820);
            this.SaveButton.UseVisualStyleBackColor = true;
            this.SaveButton.Click += new System.EventHandler(this.OnAddActionClicked);
            // 
            // EditButton
            // 
            resources.ApplyResources(this.EditButton, LookupString(36488));
            this.EditButton.Name = LookupString(36488);
            this.EditButton.UseVisualStyleBackColor = true;
            this.EditButton.Click += new System.EventHandler(this.OnNoteGridChanged);
            // 
            // DeleteButton
            // 
            resources.ApplyResources(this.DeleteButton, LookupString(36514));
            this.DeleteButton.Name = LookupString(36514);
            this.DeleteButton.UseVisualStyleBackColor = true;
            this.DeleteButton.Click += new System.EventHandler(this.OnNoteGridRefresh);
            // 
            // refreshTimer
            // 
            this.refreshTimer.Interval = 400;
            this.refreshTimer.Tick += new System.EventHandler(this.RefreshClick);
            // 
            // infoToolStrip
            // 
            this.infoToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.infoToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.infoLabel1,
            this.infoLabel2,
            this.infoLabel3,
            this.addToolButton});
            resources.ApplyResources(this.infoToolStrip, LookupString(4814));
            this.infoToolStrip.Name = LookupString(4814);
            // 
            // infoLabel1
            // 
            this.infoLabel1.Name = LookupString(6074);
            resources.ApplyResources(this.infoLabel1, LookupString(6074));
            // 
            // infoLabel2
            // 
            this.infoLabel2.Name = LookupString(69480);
            resources.ApplyResources(this.infoLabel2, LookupString(69480));
            // 
            // infoLabel3
            // 
            this.infoLabel3.Name = LookupString(10866);
            resources.ApplyResources(this.infoLabel3, LookupString(10866));
            // 
            // addToolButton
            // 
            this.addToolButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.addToolButton, LookupString(229330));
            this.addToolButton.Name = LookupString(229330);
            this.addToolButton.Click += new System.EventHandler(this.ApplyFilterClick);
            // 
            // mainToolStrip
            // 
            this.mainToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.clearFilterButton,
            this.deleteToolButton,
            this.filterToolButton,
            this.cancelToolButton});
            resources.ApplyResources(this.mainToolStrip, LookupString(10664));
            this.mainToolStrip.Name = LookupString(10664);
            // 
            // clearFilterButton
            // 
            this.clearFilterButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.clearFilterButton, LookupString(229198));
            this.clearFilterButton.Name = LookupString(229198);
            this.clearFilterButton.Click += new System.EventHandler(this.SaveReportClick);
            // 
            // deleteToolButton
            // 
            this.deleteToolButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.deleteToolButton, LookupString(168684));
            this.deleteToolButton.Name = LookupString(168684);
            this.deleteToolButton.Click += new System.EventHandler(this.FilterNotesClick);
            // 
            // filterToolButton
            // 
            this.filterToolButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.filterToolButton, LookupString(456596));
            this.filterToolButton.Name = LookupString(456596);
            this.filterToolButton.Click += new System.EventHandler(this.KeywordFilterClick);
            // 
            // cancelToolButton
            // 
            this.cancelToolButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.cancelToolButton, LookupString(229310));
            this.cancelToolButton.Name = LookupString(229310);
            this.cancelToolButton.Click += new System.EventHandler(this.CancelLoadClick);
            // 
            // ViewNoteFrm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, LookupString(37108));
            // Add order sets z-order, and WinForms docks controls from the last added to the
            // first, so statusStrip takes its space first and splitContainer, added first, is laid
            // out last in whatever space the others leave.
            this.Controls.Add(this.splitContainer);
            this.Controls.Add(this.infoToolStrip);
            this.Controls.Add(this.mainToolStrip);
            this.Controls.Add(this.buttonPanel);
            this.Controls.Add(this.statusStrip);
            this.Name = LookupString(456640);
            // OnFormLoad runs once before the form is first shown, after this method has built
            // everything; OnFormClosing runs before the form closes and can keep it open through
            // e.Cancel.
            this.Load += new System.EventHandler(this.OnFormLoad);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OnFormClosing);
            // ResumeLayout(false) re-enables layout without running it at once; the strips and
            // panel then get one PerformLayout each and the form a final one, so each lays out
            // once with every setting in place.
            this.splitContainer.Panel1.ResumeLayout(false);
            this.splitContainer.Panel2.ResumeLayout(false);
            this.splitContainer.ResumeLayout(false);
            this.mainTabs.ResumeLayout(false);
            this.notesTab.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.NoteGrid)).EndInit();
            this.NoteSource.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.NoteBindings)).EndInit();
            // The sorts are set once the binding sources and their data sets are initialised: Mono refuses a sort before.
            ((System.ComponentModel.ISupportInitialize)(this.localNotesDs)).EndInit();
            this.NoteBindings.Sort = LookupString(455540);
            this.detailTab.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.DetailGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DetailBindings)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.remoteNotesDs)).EndInit();
            // Same sort key as the notes tab, so both tabs order their rows by the same sort
            // expression, applied after remoteNotesDs has ended initialisation.
            this.DetailBindings.Sort = LookupString(455540);
            this.browserMenu.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.extraNotesDs)).EndInit();
            this.statusStrip.ResumeLayout(false);
            this.statusStrip.PerformLayout();
            this.buttonPanel.ResumeLayout(false);
            this.buttonPanel.PerformLayout();
            this.infoToolStrip.ResumeLayout(false);
            this.infoToolStrip.PerformLayout();
            this.mainToolStrip.ResumeLayout(false);
            this.mainToolStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
