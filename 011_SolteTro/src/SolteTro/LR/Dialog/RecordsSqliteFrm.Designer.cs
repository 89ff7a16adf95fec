namespace SolteTro.LR.Dialog
{
    public partial class RecordsSqliteFrm
    {
        private void InitializeComponents()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RecordsSqliteFrm));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle10 = new System.Windows.Forms.DataGridViewCellStyle();
            this.gridSplitContainer = new System.Windows.Forms.SplitContainer();
            this.recordsGrid = new System.Windows.Forms.DataGridView();
            this.column1 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.column3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.column4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.column5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.column6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.column7 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.column8 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.column9 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.column10 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.column11 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.column12 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.column13 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.column14 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.column15 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.column16 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.column17 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.column18 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.column19 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.column20 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.column21 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.column22 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.column23 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.column24 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.column25 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.column26 = new System.Windows.Forms.DataGridViewLinkColumn();
            this.column27 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.column28 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.column29 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.column30 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.column31 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.column32 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.column33 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.column34 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.column35 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.column36 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.column37 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.column38 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.column39 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.column40 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.column41 = new System.Windows.Forms.DataGridViewLinkColumn();
            this.column42 = new System.Windows.Forms.DataGridViewLinkColumn();
            this.column43 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.column44 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.column45 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.column46 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.column47 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.column48 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.column49 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.column50 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.column51 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.column52 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.column53 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.column54 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.column55 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.column56 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.column57 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.column58 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.column59 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.column60 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.column61 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.column62 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.column63 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.column64 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.column65 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.column66 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.column67 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.column68 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.column69 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.column70 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.column71 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.column72 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.column73 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.column74 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.column75 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.column76 = new System.Windows.Forms.DataGridViewLinkColumn();
            this.column77 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.column78 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.column79 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.column80 = new System.Windows.Forms.DataGridViewLinkColumn();
            this.column81 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.column82 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.column83 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.column84 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.column85 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.column86 = new System.Windows.Forms.DataGridViewLinkColumn();
            this.column87 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.column88 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.column89 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.column90 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.column91 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.column92 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.column93 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.column94 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.column95 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.column96 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.recordsBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.viewDSSqlite1 = new SolteTro.LR.CustomMade.RENTEVAN_ViewDSSqlite();
            this.tabPanel = new System.Windows.Forms.Panel();
            this.mainTabControl = new System.Windows.Forms.TabControl();
            this.browserTabPage = new System.Windows.Forms.TabPage();
            this.browser = new MyWebBrowser();
            this.browserContextMenu = new BindingControls.ContainerContextMenu(this.components);
            this.linkMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openLinkMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.copyTextMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.selectionMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.saveMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.reloadMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.replayTabPage = new System.Windows.Forms.TabPage();
            this.splitContainer = new System.Windows.Forms.SplitContainer();
            this.replayView = new HistoryReplay();
            this.extraTabPage = new System.Windows.Forms.TabPage();
            this.spareTabPage = new System.Windows.Forms.TabPage();
            this.recordsTabPage = new System.Windows.Forms.TabPage();
            this.clientInfoPage = new CRM.Manage.UC.UCClientInFoMainPage();
            this.contactsHistory = new UserControl_MyContactsHistory();
            this.visitTabPage = new System.Windows.Forms.TabPage();
            this.maliceVisit = new SolteTro.LR.MaliceVisit.HistoryMaliceVisit();
            this.dataLoadWorker = new System.ComponentModel.BackgroundWorker();
            this.busyTimer = new System.Windows.Forms.Timer(this.components);
            this.statusStrip = new System.Windows.Forms.StatusStrip();
            this.statusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.progressBar = new System.Windows.Forms.ToolStripProgressBar();
            this.historyCacheData = new SolteTro.LR.DS.HistoryCacheDS();
            this.actionToolStrip = new System.Windows.Forms.ToolStrip();
            this.button10 = new System.Windows.Forms.ToolStripButton();
            this.button2 = new System.Windows.Forms.ToolStripDropDownButton();
            this.dropDownMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.dropDownMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.button1 = new System.Windows.Forms.ToolStripButton();
            this.columnsButton = new System.Windows.Forms.ToolStripButton();
            this.button8 = new System.Windows.Forms.ToolStripButton();
            this.chatKindButton = new System.Windows.Forms.ToolStripButton();
            this.button4 = new System.Windows.Forms.ToolStripButton();
            this.button5 = new System.Windows.Forms.ToolStripButton();
            this.filterButton = new System.Windows.Forms.ToolStripButton();
            this.queryStatusButton = new System.Windows.Forms.ToolStripButton();
            this.scoreButton = new System.Windows.Forms.ToolStripButton();
            this.button6 = new System.Windows.Forms.ToolStripButton();
            this.button7 = new System.Windows.Forms.ToolStripButton();
            this.button9 = new System.Windows.Forms.ToolStripButton();
            this.button13 = new System.Windows.Forms.ToolStripButton();
            this.button11 = new System.Windows.Forms.ToolStripButton();
            this.button3 = new System.Windows.Forms.ToolStripButton();
            this.button12 = new System.Windows.Forms.ToolStripButton();
            this.waitButton = new System.Windows.Forms.ToolStripButton();
            this.queryToolStrip = new System.Windows.Forms.ToolStrip();
            this.comboBox1 = new System.Windows.Forms.ToolStripComboBox();
            this.label1 = new System.Windows.Forms.ToolStripLabel();
            this.label2 = new System.Windows.Forms.ToolStripLabel();
            this.label3 = new System.Windows.Forms.ToolStripLabel();
            this.button14 = new System.Windows.Forms.ToolStripButton();
            this.dropDownButton1 = new System.Windows.Forms.ToolStripDropDownButton();
            this.dropDownMenu = new BindingControls.ContainerContextMenu(this.components);
            this.dropDownMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
            this.comboBox2 = new System.Windows.Forms.ToolStripComboBox();
            this.button15 = new System.Windows.Forms.ToolStripButton();
            this.button16 = new System.Windows.Forms.ToolStripButton();
            this.pagingToolStrip = new System.Windows.Forms.ToolStrip();
            this.label4 = new System.Windows.Forms.ToolStripLabel();
            this.pageLinkBox = new System.Windows.Forms.ToolStripTextBox();
            this.label5 = new System.Windows.Forms.ToolStripLabel();
            this.separator1 = new System.Windows.Forms.ToolStripSeparator();
            this.label6 = new System.Windows.Forms.ToolStripLabel();
            this.separator2 = new System.Windows.Forms.ToolStripSeparator();
            this.label7 = new System.Windows.Forms.ToolStripLabel();
            this.searchTextBox = new System.Windows.Forms.ToolStripTextBox();
            this.label8 = new System.Windows.Forms.ToolStripLabel();
            this.refreshButton = new System.Windows.Forms.ToolStripButton();
            this.messagePanel = new System.Windows.Forms.Panel();
            this.messageLabel = new System.Windows.Forms.Label();
            this.gridContextMenu = new BindingControls.ContainerContextMenu(this.components);
            this.gridMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.gridMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.gridSplitContainer.Panel1.SuspendLayout();
            this.gridSplitContainer.Panel2.SuspendLayout();
            this.gridSplitContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.recordsGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.recordsBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewDSSqlite1)).BeginInit();
            this.tabPanel.SuspendLayout();
            this.mainTabControl.SuspendLayout();
            this.browserTabPage.SuspendLayout();
            this.browserContextMenu.SuspendLayout();
            this.replayTabPage.SuspendLayout();
            this.splitContainer.Panel2.SuspendLayout();
            this.splitContainer.SuspendLayout();
            this.recordsTabPage.SuspendLayout();
            this.visitTabPage.SuspendLayout();
            this.statusStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.historyCacheData)).BeginInit();
            this.actionToolStrip.SuspendLayout();
            this.queryToolStrip.SuspendLayout();
            this.dropDownMenu.SuspendLayout();
            this.pagingToolStrip.SuspendLayout();
            this.messagePanel.SuspendLayout();
            this.gridContextMenu.SuspendLayout();
            this.SuspendLayout();
            resources.ApplyResources(this.gridSplitContainer, "gridSplitContainer");
            this.gridSplitContainer.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.gridSplitContainer.Name = "gridSplitContainer";
            this.gridSplitContainer.Panel1.Controls.Add(this.recordsGrid);
            this.gridSplitContainer.Panel2.Controls.Add(this.tabPanel);
            this.recordsGrid.AllowUserToAddRows = false;
            this.recordsGrid.AllowUserToDeleteRows = false;
            this.recordsGrid.AllowUserToOrderColumns = true;
            this.recordsGrid.AllowUserToResizeColumns = false;
            this.recordsGrid.AllowUserToResizeRows = false;
            this.recordsGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.recordsGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.column1,
            this.column2,
            this.column3,
            this.column4,
            this.column5,
            this.column6,
            this.column7,
            this.column8,
            this.column9,
            this.column10,
            this.column11,
            this.column12,
            this.column13,
            this.column14,
            this.column15,
            this.column16,
            this.column17,
            this.column18,
            this.column19,
            this.column20,
            this.column21,
            this.column22,
            this.column23,
            this.column24,
            this.column25,
            this.column26,
            this.column27,
            this.column28,
            this.column29,
            this.column30,
            this.column31,
            this.column32,
            this.column33,
            this.column34,
            this.column35,
            this.column36,
            this.column37,
            this.column38,
            this.column39,
            this.column40,
            this.column41,
            this.column42,
            this.column43,
            this.column44,
            this.column45,
            this.column46,
            this.column47,
            this.column48,
            this.column49,
            this.column50,
            this.column51,
            this.column52,
            this.column53,
            this.column54,
            this.column55,
            this.column56,
            this.column57,
            this.column58,
            this.column59,
            this.column60,
            this.column61,
            this.column62,
            this.column63,
            this.column64,
            this.column65,
            this.column66,
            this.column67,
            this.column68,
            this.column69,
            this.column70,
            this.column71,
            this.column72,
            this.column73,
            this.column74,
            this.column75,
            this.column76,
            this.column77,
            this.column78,
            this.column79,
            this.column80,
            this.column81,
            this.column82,
            this.column83,
            this.column84,
            this.column85,
            this.column86,
            this.column87,
            this.column88,
            this.column89,
            this.column90,
            this.column91,
            this.column92,
            this.column93,
            this.column94,
            this.column95,
            this.column96});
            this.recordsGrid.DataSource = this.recordsBindingSource;
            resources.ApplyResources(this.recordsGrid, "recordsGrid");
            this.recordsGrid.MultiSelect = false;
            this.recordsGrid.Name = "recordsGrid";
            this.recordsGrid.ReadOnly = true;
            this.recordsGrid.RowHeadersVisible = false;
            this.recordsGrid.RowTemplate.Height = 23;
            this.recordsGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.recordsGrid.CellMouseDoubleClick += this.RecordsGridCellMouseDoubleClick;
            this.recordsGrid.CellMouseClick += this.RecordsGridCellMouseClick;
            this.recordsGrid.Sorted += this.ReloadRecords;
            this.recordsGrid.CellContentClick += this.RecordsGridCellContentClick;
            this.recordsGrid.CellMouseDown += this.OnRecordCellMouseDown;
            this.recordsGrid.CellMouseUp += this.OnRecordCellMouseUp;
            this.recordsGrid.CellFormatting += this.FormatGridCell;
            this.recordsGrid.CellEnter += this.RecordsGridCellEnter;
            this.recordsGrid.CellPainting += this.RecordsGridCellPainting;
            this.recordsGrid.DataError += this.RecordsGridDataError;
            this.recordsGrid.DataBindingComplete += this.RecordsGridDataBindingComplete;
            this.recordsGrid.SelectionChanged += this.RecordsGridSelectionChanged;
            this.recordsGrid.RowStateChanged += this.RecordsGridRowStateChanged;
            this.recordsGrid.CellDoubleClick += this.RecordsGridCellDoubleClick;
            this.column1.FalseValue = "";
            resources.ApplyResources(this.column1, "column1");
            this.column1.Name = "column1";
            this.column1.ReadOnly = true;
            this.column1.TrueValue = "";
            this.column2.DataPropertyName = "";
            resources.ApplyResources(this.column2, "column2");
            this.column2.Name = "column2";
            this.column2.ReadOnly = true;
            this.column3.DataPropertyName = "column3";
            resources.ApplyResources(this.column3, "column3");
            this.column3.Name = "column3";
            this.column3.ReadOnly = true;
            this.column4.DataPropertyName = "column4";
            resources.ApplyResources(this.column4, "column4");
            this.column4.Name = "column4";
            this.column4.ReadOnly = true;
            this.column5.DataPropertyName = "column5";
            resources.ApplyResources(this.column5, "column5");
            this.column5.Name = "column5";
            this.column5.ReadOnly = true;
            this.column6.DataPropertyName = "column6";
            resources.ApplyResources(this.column6, "column6");
            this.column6.Name = "column6";
            this.column6.ReadOnly = true;
            this.column7.DataPropertyName = "column7";
            resources.ApplyResources(this.column7, "column7");
            this.column7.Name = "column7";
            this.column7.ReadOnly = true;
            this.column8.DataPropertyName = "column8";
            resources.ApplyResources(this.column8, "column8");
            this.column8.Name = "column8";
            this.column8.ReadOnly = true;
            this.column9.DataPropertyName = "column9";
            resources.ApplyResources(this.column9, "column9");
            this.column9.Name = "column9";
            this.column9.ReadOnly = true;
            this.column10.DataPropertyName = "column10";
            resources.ApplyResources(this.column10, "column10");
            this.column10.Name = "column10";
            this.column10.ReadOnly = true;
            this.column11.DataPropertyName = "column11";
            resources.ApplyResources(this.column11, "column11");
            this.column11.Name = "column11";
            this.column11.ReadOnly = true;
            this.column12.DataPropertyName = "column12";
            resources.ApplyResources(this.column12, "column12");
            this.column12.Name = "column12";
            this.column12.ReadOnly = true;
            this.column13.DataPropertyName = "column13";
            resources.ApplyResources(this.column13, "column13");
            this.column13.Name = "column13";
            this.column13.ReadOnly = true;
            this.column14.DataPropertyName = "column14";
            resources.ApplyResources(this.column14, "column14");
            this.column14.Name = "column14";
            this.column14.ReadOnly = true;
            this.column15.DataPropertyName = "column15";
            resources.ApplyResources(this.column15, "column15");
            this.column15.Name = "column15";
            this.column15.ReadOnly = true;
            this.column16.DataPropertyName = "column16";
            resources.ApplyResources(this.column16, "column16");
            this.column16.Name = "column16";
            this.column16.ReadOnly = true;
            this.column17.DataPropertyName = "column17";
            resources.ApplyResources(this.column17, "column17");
            this.column17.Name = "column17";
            this.column17.ReadOnly = true;
            this.column18.DataPropertyName = "column18";
            resources.ApplyResources(this.column18, "column18");
            this.column18.Name = "column18";
            this.column18.ReadOnly = true;
            this.column19.DataPropertyName = "column19";
            resources.ApplyResources(this.column19, "column19");
            this.column19.Name = "column19";
            this.column19.ReadOnly = true;
            this.column20.DataPropertyName = "column20";
            resources.ApplyResources(this.column20, "column20");
            this.column20.Name = "column20";
            this.column20.ReadOnly = true;
            this.column21.DataPropertyName = "column21";
            resources.ApplyResources(this.column21, "column21");
            this.column21.Name = "column21";
            this.column21.ReadOnly = true;
            this.column22.DataPropertyName = "column22";
            resources.ApplyResources(this.column22, "column22");
            this.column22.Name = "column22";
            this.column22.ReadOnly = true;
            this.column23.DataPropertyName = "column23";
            resources.ApplyResources(this.column23, "column23");
            this.column23.Name = "column23";
            this.column23.ReadOnly = true;
            this.column24.DataPropertyName = "column24";
            resources.ApplyResources(this.column24, "column24");
            this.column24.Name = "column24";
            this.column24.ReadOnly = true;
            this.column25.DataPropertyName = "column25";
            resources.ApplyResources(this.column25, "column25");
            this.column25.Name = "column25";
            this.column25.ReadOnly = true;
            this.column26.DataPropertyName = "column26";
            resources.ApplyResources(this.column26, "column26");
            this.column26.Name = "column26";
            this.column26.ReadOnly = true;
            this.column26.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.column26.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.column27.DataPropertyName = "column27";
            resources.ApplyResources(this.column27, "column27");
            this.column27.Name = "column27";
            this.column27.ReadOnly = true;
            this.column28.DataPropertyName = "column28";
            resources.ApplyResources(this.column28, "column28");
            this.column28.Name = "column28";
            this.column28.ReadOnly = true;
            this.column29.DataPropertyName = "column29";
            resources.ApplyResources(this.column29, "column29");
            this.column29.Name = "column29";
            this.column29.ReadOnly = true;
            this.column30.DataPropertyName = "column30";
            resources.ApplyResources(this.column30, "column30");
            this.column30.Name = "column30";
            this.column30.ReadOnly = true;
            this.column31.DataPropertyName = "column31";
            resources.ApplyResources(this.column31, "column31");
            this.column31.Name = "column31";
            this.column31.ReadOnly = true;
            this.column32.DataPropertyName = "column32";
            resources.ApplyResources(this.column32, "column32");
            this.column32.Name = "column32";
            this.column32.ReadOnly = true;
            this.column33.DataPropertyName = "column33";
            resources.ApplyResources(this.column33, "column33");
            this.column33.Name = "column33";
            this.column33.ReadOnly = true;
            this.column34.DataPropertyName = "column34";
            resources.ApplyResources(this.column34, "column34");
            this.column34.Name = "column34";
            this.column34.ReadOnly = true;
            this.column35.DataPropertyName = "column35";
            resources.ApplyResources(this.column35, "column35");
            this.column35.Name = "column35";
            this.column35.ReadOnly = true;
            this.column36.DataPropertyName = "column36";
            resources.ApplyResources(this.column36, "column36");
            this.column36.Name = "column36";
            this.column36.ReadOnly = true;
            this.column37.DataPropertyName = "column37";
            resources.ApplyResources(this.column37, "column37");
            this.column37.Name = "column37";
            this.column37.ReadOnly = true;
            this.column38.DataPropertyName = "column38";
            resources.ApplyResources(this.column38, "column38");
            this.column38.Name = "column38";
            this.column38.ReadOnly = true;
            this.column39.DataPropertyName = "";
            resources.ApplyResources(this.column39, "column39");
            this.column39.Name = "column39";
            this.column39.ReadOnly = true;
            this.column40.DataPropertyName = "";
            resources.ApplyResources(this.column40, "column40");
            this.column40.Name = "column40";
            this.column40.ReadOnly = true;
            this.column41.DataPropertyName = "";
            resources.ApplyResources(this.column41, "column41");
            this.column41.Name = "column41";
            this.column41.ReadOnly = true;
            this.column41.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.column41.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.column42.DataPropertyName = "";
            resources.ApplyResources(this.column42, "column42");
            this.column42.Name = "column42";
            this.column42.ReadOnly = true;
            this.column42.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.column42.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.column43.DataPropertyName = "";
            resources.ApplyResources(this.column43, "column43");
            this.column43.Name = "column43";
            this.column43.ReadOnly = true;
            this.column44.DataPropertyName = "";
            resources.ApplyResources(this.column44, "column44");
            this.column44.Name = "column44";
            this.column44.ReadOnly = true;
            this.column45.DataPropertyName = "";
            resources.ApplyResources(this.column45, "column45");
            this.column45.Name = "column45";
            this.column45.ReadOnly = true;
            this.column46.DataPropertyName = "";
            resources.ApplyResources(this.column46, "column46");
            this.column46.Name = "column46";
            this.column46.ReadOnly = true;
            this.column47.DataPropertyName = "";
            resources.ApplyResources(this.column47, "column47");
            this.column47.Name = "column47";
            this.column47.ReadOnly = true;
            this.column48.DataPropertyName = "";
            resources.ApplyResources(this.column48, "column48");
            this.column48.Name = "column48";
            this.column48.ReadOnly = true;
            this.column49.DataPropertyName = "";
            resources.ApplyResources(this.column49, "column49");
            this.column49.Name = "column49";
            this.column49.ReadOnly = true;
            this.column50.DataPropertyName = "";
            resources.ApplyResources(this.column50, "column50");
            this.column50.Name = "column50";
            this.column50.ReadOnly = true;
            this.column51.DataPropertyName = "";
            resources.ApplyResources(this.column51, "column51");
            this.column51.Name = "column51";
            this.column51.ReadOnly = true;
            this.column52.DataPropertyName = "";
            resources.ApplyResources(this.column52, "column52");
            this.column52.Name = "column52";
            this.column52.ReadOnly = true;
            this.column53.DataPropertyName = "";
            resources.ApplyResources(this.column53, "column53");
            this.column53.Name = "column53";
            this.column53.ReadOnly = true;
            this.column54.DataPropertyName = "";
            resources.ApplyResources(this.column54, "column54");
            this.column54.Name = "column54";
            this.column54.ReadOnly = true;
            this.column55.DataPropertyName = "";
            resources.ApplyResources(this.column55, "column55");
            this.column55.Name = "column55";
            this.column55.ReadOnly = true;
            this.column56.DataPropertyName = "";
            resources.ApplyResources(this.column56, "column56");
            this.column56.Name = "column56";
            this.column56.ReadOnly = true;
            this.column57.DataPropertyName = "";
            resources.ApplyResources(this.column57, "column57");
            this.column57.Name = "column57";
            this.column57.ReadOnly = true;
            this.column58.DataPropertyName = "";
            resources.ApplyResources(this.column58, "column58");
            this.column58.Name = "column58";
            this.column58.ReadOnly = true;
            this.column59.DataPropertyName = "";
            resources.ApplyResources(this.column59, "column59");
            this.column59.Name = "column59";
            this.column59.ReadOnly = true;
            this.column60.DataPropertyName = "";
            resources.ApplyResources(this.column60, "column60");
            this.column60.Name = "column60";
            this.column60.ReadOnly = true;
            this.column61.DataPropertyName = "";
            resources.ApplyResources(this.column61, "column61");
            this.column61.Name = "column61";
            this.column61.ReadOnly = true;
            this.column62.DataPropertyName = "";
            resources.ApplyResources(this.column62, "column62");
            this.column62.Name = "column62";
            this.column62.ReadOnly = true;
            this.column63.DataPropertyName = "";
            resources.ApplyResources(this.column63, "column63");
            this.column63.Name = "column63";
            this.column63.ReadOnly = true;
            this.column64.DataPropertyName = "";
            dataGridViewCellStyle1.Format = "";
            this.column64.DefaultCellStyle = dataGridViewCellStyle1;
            resources.ApplyResources(this.column64, "column64");
            this.column64.Name = "column64";
            this.column64.ReadOnly = true;
            this.column65.DataPropertyName = "";
            dataGridViewCellStyle2.Format = "";
            this.column65.DefaultCellStyle = dataGridViewCellStyle2;
            resources.ApplyResources(this.column65, "column65");
            this.column65.Name = "column65";
            this.column65.ReadOnly = true;
            this.column66.DataPropertyName = "";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.column66.DefaultCellStyle = dataGridViewCellStyle3;
            resources.ApplyResources(this.column66, "column66");
            this.column66.Name = "column66";
            this.column66.ReadOnly = true;
            this.column67.DataPropertyName = "";
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.column67.DefaultCellStyle = dataGridViewCellStyle4;
            resources.ApplyResources(this.column67, "column67");
            this.column67.Name = "column67";
            this.column67.ReadOnly = true;
            this.column68.DataPropertyName = "";
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.column68.DefaultCellStyle = dataGridViewCellStyle5;
            resources.ApplyResources(this.column68, "column68");
            this.column68.Name = "column68";
            this.column68.ReadOnly = true;
            this.column69.DataPropertyName = "";
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.column69.DefaultCellStyle = dataGridViewCellStyle6;
            resources.ApplyResources(this.column69, "column69");
            this.column69.Name = "column69";
            this.column69.ReadOnly = true;
            this.column70.DataPropertyName = "";
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.column70.DefaultCellStyle = dataGridViewCellStyle7;
            resources.ApplyResources(this.column70, "column70");
            this.column70.Name = "column70";
            this.column70.ReadOnly = true;
            this.column71.DataPropertyName = "";
            resources.ApplyResources(this.column71, "column71");
            this.column71.Name = "column71";
            this.column71.ReadOnly = true;
            this.column72.DataPropertyName = "";
            resources.ApplyResources(this.column72, "column72");
            this.column72.Name = "column72";
            this.column72.ReadOnly = true;
            this.column73.DataPropertyName = "";
            resources.ApplyResources(this.column73, "column73");
            this.column73.Name = "column73";
            this.column73.ReadOnly = true;
            this.column74.DataPropertyName = "";
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.column74.DefaultCellStyle = dataGridViewCellStyle8;
            resources.ApplyResources(this.column74, "column74");
            this.column74.Name = "column74";
            this.column74.ReadOnly = true;
            this.column75.DataPropertyName = "";
            dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.column75.DefaultCellStyle = dataGridViewCellStyle9;
            resources.ApplyResources(this.column75, "column75");
            this.column75.Name = "column75";
            this.column75.ReadOnly = true;
            this.column76.DataPropertyName = "";
            resources.ApplyResources(this.column76, "column76");
            this.column76.Name = "column76";
            this.column76.ReadOnly = true;
            this.column76.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.column76.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.column77.DataPropertyName = "";
            resources.ApplyResources(this.column77, "column77");
            this.column77.Name = "column77";
            this.column77.ReadOnly = true;
            this.column78.DataPropertyName = "";
            resources.ApplyResources(this.column78, "column78");
            this.column78.Name = "column78";
            this.column78.ReadOnly = true;
            this.column79.DataPropertyName = "";
            resources.ApplyResources(this.column79, "column79");
            this.column79.Name = "column79";
            this.column79.ReadOnly = true;
            this.column80.DataPropertyName = "";
            resources.ApplyResources(this.column80, "column80");
            this.column80.Name = "column80";
            this.column80.ReadOnly = true;
            this.column80.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.column80.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.column81.DataPropertyName = "";
            resources.ApplyResources(this.column81, "column81");
            this.column81.Name = "column81";
            this.column81.ReadOnly = true;
            this.column82.DataPropertyName = "";
            dataGridViewCellStyle10.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.column82.DefaultCellStyle = dataGridViewCellStyle10;
            resources.ApplyResources(this.column82, "column82");
            this.column82.Name = "column82";
            this.column82.ReadOnly = true;
            this.column83.DataPropertyName = "";
            resources.ApplyResources(this.column83, "column83");
            this.column83.Name = "column83";
            this.column83.ReadOnly = true;
            this.column84.DataPropertyName = "";
            resources.ApplyResources(this.column84, "column84");
            this.column84.Name = "column84";
            this.column84.ReadOnly = true;
            this.column85.DataPropertyName = "";
            resources.ApplyResources(this.column85, "column85");
            this.column85.Name = "column85";
            this.column85.ReadOnly = true;
            this.column86.DataPropertyName = "";
            resources.ApplyResources(this.column86, "column86");
            this.column86.Name = "column86";
            this.column86.ReadOnly = true;
            this.column86.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.column86.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.column87.DataPropertyName = "";
            resources.ApplyResources(this.column87, "column87");
            this.column87.Name = "column87";
            this.column87.ReadOnly = true;
            this.column88.DataPropertyName = "";
            resources.ApplyResources(this.column88, "column88");
            this.column88.Name = "column88";
            this.column88.ReadOnly = true;
            this.column89.DataPropertyName = "";
            resources.ApplyResources(this.column89, "column89");
            this.column89.Name = "column89";
            this.column89.ReadOnly = true;
            this.column90.DataPropertyName = "";
            resources.ApplyResources(this.column90, "column90");
            this.column90.Name = "column90";
            this.column90.ReadOnly = true;
            this.column91.DataPropertyName = "";
            resources.ApplyResources(this.column91, "column91");
            this.column91.Name = "column91";
            this.column91.ReadOnly = true;
            this.column92.DataPropertyName = "column92";
            resources.ApplyResources(this.column92, "column92");
            this.column92.Name = "column92";
            this.column92.ReadOnly = true;
            this.column93.DataPropertyName = "";
            resources.ApplyResources(this.column93, "column93");
            this.column93.Name = "column93";
            this.column93.ReadOnly = true;
            this.column94.DataPropertyName = "";
            resources.ApplyResources(this.column94, "column94");
            this.column94.Name = "column94";
            this.column94.ReadOnly = true;
            this.column95.DataPropertyName = "";
            resources.ApplyResources(this.column95, "column95");
            this.column95.Name = "column95";
            this.column95.ReadOnly = true;
            this.column96.DataPropertyName = "";
            resources.ApplyResources(this.column96, "column96");
            this.column96.Name = "column96";
            this.column96.ReadOnly = true;
            this.recordsBindingSource.DataMember = "";
            this.recordsBindingSource.DataSource = this.viewDSSqlite1;
            this.recordsBindingSource.Sort = "";
            this.recordsBindingSource.CurrentChanged += this.RefreshVisitView;
            this.viewDSSqlite1.DataSetName = "RENTEVAN_ViewDSSqlite";
            this.viewDSSqlite1.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            this.tabPanel.Controls.Add(this.mainTabControl);
            resources.ApplyResources(this.tabPanel, "tabPanel");
            this.tabPanel.Name = "tabPanel";
            this.mainTabControl.Controls.Add(this.browserTabPage);
            this.mainTabControl.Controls.Add(this.replayTabPage);
            this.mainTabControl.Controls.Add(this.extraTabPage);
            this.mainTabControl.Controls.Add(this.spareTabPage);
            this.mainTabControl.Controls.Add(this.recordsTabPage);
            this.mainTabControl.Controls.Add(this.visitTabPage);
            resources.ApplyResources(this.mainTabControl, "mainTabControl");
            this.mainTabControl.Name = "mainTabControl";
            this.mainTabControl.SelectedIndex = 0;
            this.mainTabControl.SelectedIndexChanged += this.MainTabControlSelectedIndexChanged;
            this.browserTabPage.Controls.Add(this.browser);
            this.browserTabPage.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this.browserTabPage, "browserTabPage");
            this.browserTabPage.Name = "browserTabPage";
            this.browserTabPage.UseVisualStyleBackColor = true;
            this.browser.AllowWebBrowserDrop = false;
            this.browser.CausesValidation = false;
            this.browser.ContextMenuStrip = this.browserContextMenu;
            resources.ApplyResources(this.browser, "browser");
            this.browser.Html = null;
            this.browser.IsWebBrowserContextMenuEnabled = false;
            this.browser.MinimumSize = new System.Drawing.Size(23, 25);
            this.browser.Name = "browser";
            this.browser.ScriptErrorsSuppressed = true;
            this.browser.DocumentCompleted += this.BrowserDocumentCompleted;
            this.browserContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.linkMenuItem,
            this.openLinkMenuItem,
            this.copyTextMenuItem,
            this.selectionMenuItem,
            this.menuSeparator,
            this.saveMenuItem,
            this.reloadMenuItem});
            this.browserContextMenu.Name = "browserContextMenu";
            resources.ApplyResources(this.browserContextMenu, "browserContextMenu");
            this.browserContextMenu.Opening += this.HandleFormClosing;
            this.linkMenuItem.Name = "linkMenuItem";
            resources.ApplyResources(this.linkMenuItem, "linkMenuItem");
            this.linkMenuItem.Click += this.UpdateLinkState;
            this.openLinkMenuItem.Name = "openLinkMenuItem";
            resources.ApplyResources(this.openLinkMenuItem, "openLinkMenuItem");
            this.openLinkMenuItem.Click += this.ProcessSelectedLink;
            this.copyTextMenuItem.Name = "copyTextMenuItem";
            resources.ApplyResources(this.copyTextMenuItem, "copyTextMenuItem");
            this.copyTextMenuItem.Click += this.HandleSecondaryActionClick;
            this.selectionMenuItem.Name = "selectionMenuItem";
            resources.ApplyResources(this.selectionMenuItem, "selectionMenuItem");
            this.selectionMenuItem.Click += this.HandleRecordActionClick;
            this.menuSeparator.Name = "menuSeparator";
            resources.ApplyResources(this.menuSeparator, "menuSeparator");
            this.saveMenuItem.Name = "saveMenuItem";
            resources.ApplyResources(this.saveMenuItem, "saveMenuItem");
            this.saveMenuItem.Click += this.ExportRecordsToFile;
            this.reloadMenuItem.Name = "reloadMenuItem";
            resources.ApplyResources(this.reloadMenuItem, "reloadMenuItem");
            this.reloadMenuItem.Click += this.HandleReloadClick;
            this.replayTabPage.Controls.Add(this.splitContainer);
            resources.ApplyResources(this.replayTabPage, "replayTabPage");
            this.replayTabPage.Name = "replayTabPage";
            this.replayTabPage.UseVisualStyleBackColor = true;
            resources.ApplyResources(this.splitContainer, "splitContainer");
            this.splitContainer.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainer.Name = "splitContainer";
            this.splitContainer.Panel2.Controls.Add(this.replayView);
            this.replayView.BackColor = System.Drawing.Color.WhiteSmoke;
            this.replayView.BeginTime = new System.DateTime(0L);
            resources.ApplyResources(this.replayView, "replayView");
            this.replayView.EndTime = new System.DateTime(0L);
            this.replayView.RecordId = 0;
            this.replayView.Name = "replayView";
            resources.ApplyResources(this.extraTabPage, "extraTabPage");
            this.extraTabPage.Name = "extraTabPage";
            this.extraTabPage.UseVisualStyleBackColor = true;
            resources.ApplyResources(this.spareTabPage, "spareTabPage");
            this.spareTabPage.Name = "spareTabPage";
            this.spareTabPage.UseVisualStyleBackColor = true;
            resources.ApplyResources(this.recordsTabPage, "recordsTabPage");
            this.recordsTabPage.BackColor = System.Drawing.SystemColors.Window;
            this.recordsTabPage.Controls.Add(this.clientInfoPage);
            this.recordsTabPage.Controls.Add(this.contactsHistory);
            this.recordsTabPage.Name = "recordsTabPage";
            this.recordsTabPage.UseVisualStyleBackColor = true;
            this.clientInfoPage.BackColor = System.Drawing.Color.White;
            this.clientInfoPage.CurrentClientInFo = null;
            this.clientInfoPage.CurrentOperationType = CRM.Models.DataOperationType.Create;
            resources.ApplyResources(this.clientInfoPage, "clientInfoPage");
            this.clientInfoPage.Name = "clientInfoPage";
            this.clientInfoPage.StayTime = "";
            this.contactsHistory.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.contactsHistory, "contactsHistory");
            this.contactsHistory.Name = "contactsHistory";
            resources.ApplyResources(this.visitTabPage, "visitTabPage");
            this.visitTabPage.Controls.Add(this.maliceVisit);
            this.visitTabPage.Name = "visitTabPage";
            this.visitTabPage.UseVisualStyleBackColor = true;
            this.maliceVisit.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(241)))), ((int)(((byte)(247)))));
            this.maliceVisit.btnGongjiEnable = true;
            this.maliceVisit.btnQuxiaoEnable = true;
            this.maliceVisit.btnSetRulesEnable = true;
            this.maliceVisit.btnUpdateEnable = true;
            resources.ApplyResources(this.maliceVisit, "maliceVisit");
            this.maliceVisit.Html = null;
            this.maliceVisit.Name = "maliceVisit";
            this.maliceVisit.rbCIDChecked = true;
            this.maliceVisit.rbIPChecked = false;
            this.maliceVisit.txbCIDOrIPText = "";
            this.maliceVisit.OnEditGongji += new SolteTro.LR.MaliceVisit.HistoryMaliceVisit.OnEditGongjiHandler(this.MaliceVisitEditGongji);
            this.maliceVisit.OnGongJj += new SolteTro.LR.MaliceVisit.HistoryMaliceVisit.OnGongJjHandler(this.MaliceVisitGongji);
            this.maliceVisit.OnSetRules += new SolteTro.LR.MaliceVisit.HistoryMaliceVisit.OnSetRulesHandler(this.MaliceVisitSetRules);
            this.maliceVisit.OnQuxiao += new SolteTro.LR.MaliceVisit.HistoryMaliceVisit.OnQuxiaoHandler(this.MaliceVisitQuxiao);
            this.dataLoadWorker.WorkerReportsProgress = true;
            this.dataLoadWorker.WorkerSupportsCancellation = true;
            this.dataLoadWorker.DoWork += this.ProcessBackgroundCommand;
            this.dataLoadWorker.RunWorkerCompleted += this.DataLoadWorkerCompleted;
            this.dataLoadWorker.ProgressChanged += this.OnWorkerProgressChanged;
            this.busyTimer.Interval = 400;
            this.busyTimer.Tick += this.BusyTimerTick;
            this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.statusLabel,
            this.progressBar});
            resources.ApplyResources(this.statusStrip, "statusStrip");
            this.statusStrip.Name = "statusStrip";
            this.statusStrip.SizingGrip = false;
            this.statusLabel.Name = "statusLabel";
            resources.ApplyResources(this.statusLabel, "statusLabel");
            this.statusLabel.Spring = true;
            this.progressBar.Name = "progressBar";
            resources.ApplyResources(this.progressBar, "progressBar");
            this.progressBar.Step = 1;
            this.historyCacheData.DataSetName = "HistoryCacheDS";
            this.historyCacheData.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            this.actionToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.button10,
            this.button2,
            this.button1,
            this.columnsButton,
            this.button8,
            this.chatKindButton,
            this.button4,
            this.button5,
            this.filterButton,
            this.queryStatusButton,
            this.scoreButton,
            this.button6,
            this.button7,
            this.button9,
            this.button13,
            this.button11,
            this.button3,
            this.button12,
            this.waitButton});
            resources.ApplyResources(this.actionToolStrip, "actionToolStrip");
            this.actionToolStrip.Name = "actionToolStrip";
            this.button10.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.button10, "button10");
            this.button10.Name = "button10";
            this.button10.Click += this.Button10Click;
            this.button2.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.button2.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.dropDownMenuItem1,
            this.dropDownMenuItem2});
            resources.ApplyResources(this.button2, "button2");
            this.button2.Name = "button2";
            this.dropDownMenuItem1.Name = "dropDownMenuItem1";
            resources.ApplyResources(this.dropDownMenuItem1, "dropDownMenuItem1");
            this.dropDownMenuItem1.Click += this.DropDownMenuItem1Click;
            this.dropDownMenuItem2.Name = "dropDownMenuItem2";
            resources.ApplyResources(this.dropDownMenuItem2, "dropDownMenuItem2");
            this.dropDownMenuItem2.Click += this.DropDownMenuItem2Click;
            this.button1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.button1, "button1");
            this.button1.Name = "button1";
            this.button1.Click += this.Button1Click;
            this.columnsButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.columnsButton, "columnsButton");
            this.columnsButton.Name = "columnsButton";
            this.columnsButton.Click += this.ConfigureColumns;
            this.button8.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.button8, "button8");
            this.button8.Name = "button8";
            this.button8.Click += this.ExportSelectedRecords;
            this.chatKindButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.chatKindButton, "chatKindButton");
            this.chatKindButton.Name = "chatKindButton";
            this.chatKindButton.Click += this.ApplyChatKindUpdates;
            this.button4.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.button4, "button4");
            this.button4.Name = "button4";
            this.button4.Click += this.EditRecordClick;
            this.button5.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.button5.ForeColor = System.Drawing.Color.Red;
            resources.ApplyResources(this.button5, "button5");
            this.button5.Name = "button5";
            this.button5.Click += this.Button5Click;
            this.filterButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.filterButton, "filterButton");
            this.filterButton.Name = "filterButton";
            this.filterButton.Click += this.OnFilterButtonClick;
            this.queryStatusButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.queryStatusButton, "queryStatusButton");
            this.queryStatusButton.Name = "queryStatusButton";
            this.queryStatusButton.Click += this.OnQueryStatusChanged;
            this.scoreButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.scoreButton.ForeColor = System.Drawing.Color.Red;
            resources.ApplyResources(this.scoreButton, "scoreButton");
            this.scoreButton.Name = "scoreButton";
            this.scoreButton.Click += this.OpenScoreDialog;
            this.button6.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.button6.ForeColor = System.Drawing.Color.Red;
            resources.ApplyResources(this.button6, "button6");
            this.button6.Name = "button6";
            this.button6.Click += this.Button6Click;
            this.button7.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.button7, "button7");
            this.button7.Name = "button7";
            this.button7.Click += this.Button7Click;
            this.button9.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.button9.ForeColor = System.Drawing.Color.Red;
            resources.ApplyResources(this.button9, "button9");
            this.button9.Name = "button9";
            this.button9.Click += this.Button9Click;
            this.button13.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.button13, "button13");
            this.button13.Name = "button13";
            this.button13.Click += this.NoOpClick;
            this.button11.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.button11, "button11");
            this.button11.Name = "button11";
            this.button11.Click += this.Button11Click;
            this.button3.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.button3, "button3");
            this.button3.Name = "button3";
            this.button3.Click += this.ConfirmAndExport;
            this.button12.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.button12, "button12");
            this.button12.Name = "button12";
            this.button12.Click += this.Button12Click;
            this.waitButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.waitButton, "waitButton");
            this.waitButton.Name = "waitButton";
            this.waitButton.Click += this.WaitForWorkerIdle;
            this.queryToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.queryToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.comboBox1,
            this.label1,
            this.label2,
            this.label3,
            this.button14,
            this.dropDownButton1,
            this.comboBox2,
            this.button15,
            this.button16});
            resources.ApplyResources(this.queryToolStrip, "queryToolStrip");
            this.queryToolStrip.Name = "queryToolStrip";
            this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox1.Name = "comboBox1";
            resources.ApplyResources(this.comboBox1, "comboBox1");
            this.label1.Name = "label1";
            resources.ApplyResources(this.label1, "label1");
            this.label2.Name = "label2";
            resources.ApplyResources(this.label2, "label2");
            this.label3.Name = "label3";
            resources.ApplyResources(this.label3, "label3");
            this.button14.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.button14, "button14");
            this.button14.Name = "button14";
            this.button14.Click += this.Button14Click;
            this.dropDownButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.dropDownButton1.DropDown = this.dropDownMenu;
            resources.ApplyResources(this.dropDownButton1, "dropDownButton1");
            this.dropDownButton1.Name = "dropDownButton1";
            this.dropDownMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.dropDownMenuItem3});
            this.dropDownMenu.Name = "dropDownMenu";
            this.dropDownMenu.OwnerItem = this.dropDownButton1;
            resources.ApplyResources(this.dropDownMenu, "dropDownMenu");
            this.dropDownMenuItem3.Name = "dropDownMenuItem3";
            resources.ApplyResources(this.dropDownMenuItem3, "dropDownMenuItem3");
            this.dropDownMenuItem3.Click += this.DropDownMenuItem3Click;
            this.comboBox2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox2.Name = "comboBox2";
            resources.ApplyResources(this.comboBox2, "comboBox2");
            this.button15.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.button15.ForeColor = System.Drawing.Color.Blue;
            resources.ApplyResources(this.button15, "button15");
            this.button15.Name = "button15";
            this.button15.Click += this.Button15Click;
            this.button16.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.button16, "button16");
            this.button16.Name = "button16";
            this.button16.Click += this.Button16Click;
            resources.ApplyResources(this.pagingToolStrip, "pagingToolStrip");
            this.pagingToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.pagingToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.label4,
            this.pageLinkBox,
            this.label5,
            this.separator1,
            this.label6,
            this.separator2,
            this.label7,
            this.searchTextBox,
            this.label8,
            this.refreshButton});
            this.pagingToolStrip.Name = "pagingToolStrip";
            this.label4.Margin = new System.Windows.Forms.Padding(20, 1, 0, 2);
            this.label4.Name = "label4";
            resources.ApplyResources(this.label4, "label4");
            this.pageLinkBox.Margin = new System.Windows.Forms.Padding(1, 0, 0, 0);
            this.pageLinkBox.Name = "pageLinkBox";
            resources.ApplyResources(this.pageLinkBox, "pageLinkBox");
            this.pageLinkBox.Validating += this.PageLinkBoxValidating;
            this.pageLinkBox.Validated += this.PageLinkBoxValidated;
            this.label5.Margin = new System.Windows.Forms.Padding(1, 1, 10, 2);
            this.label5.Name = "label5";
            resources.ApplyResources(this.label5, "label5");
            this.separator1.Name = "separator1";
            resources.ApplyResources(this.separator1, "separator1");
            this.label6.Margin = new System.Windows.Forms.Padding(10, 1, 10, 2);
            this.label6.Name = "label6";
            resources.ApplyResources(this.label6, "label6");
            this.separator2.Name = "separator2";
            resources.ApplyResources(this.separator2, "separator2");
            this.label7.Margin = new System.Windows.Forms.Padding(5, 1, 1, 2);
            this.label7.Name = "label7";
            resources.ApplyResources(this.label7, "label7");
            this.searchTextBox.Name = "searchTextBox";
            resources.ApplyResources(this.searchTextBox, "searchTextBox");
            this.searchTextBox.Validating += this.ValidateSearchText;
            this.searchTextBox.TextChanged += this.SearchTextBoxTextChanged;
            this.label8.Margin = new System.Windows.Forms.Padding(1, 1, 10, 2);
            this.label8.Name = "label8";
            resources.ApplyResources(this.label8, "label8");
            this.refreshButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.refreshButton.ForeColor = System.Drawing.Color.Blue;
            resources.ApplyResources(this.refreshButton, "refreshButton");
            this.refreshButton.Margin = new System.Windows.Forms.Padding(5, 2, 10, 2);
            this.refreshButton.Name = "refreshButton";
            this.refreshButton.Click += this.RefreshButtonClick;
            this.messagePanel.Controls.Add(this.messageLabel);
            resources.ApplyResources(this.messagePanel, "messagePanel");
            this.messagePanel.Name = "messagePanel";
            resources.ApplyResources(this.messageLabel, "messageLabel");
            this.messageLabel.ForeColor = System.Drawing.Color.Blue;
            this.messageLabel.Name = "messageLabel";
            this.gridContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.gridMenuItem1,
            this.gridMenuItem2});
            this.gridContextMenu.Name = "gridContextMenu";
            resources.ApplyResources(this.gridContextMenu, "gridContextMenu");
            this.gridContextMenu.Opening += this.GridContextMenuOpening;
            this.gridMenuItem1.Name = "gridMenuItem1";
            resources.ApplyResources(this.gridMenuItem1, "gridMenuItem1");
            this.gridMenuItem1.Click += this.GridMenuItem1Click;
            this.gridMenuItem2.Name = "gridMenuItem2";
            resources.ApplyResources(this.gridMenuItem2, "gridMenuItem2");
            this.gridMenuItem2.Click += this.Button1Click;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.gridSplitContainer);
            this.Controls.Add(this.messagePanel);
            this.Controls.Add(this.pagingToolStrip);
            this.Controls.Add(this.queryToolStrip);
            this.Controls.Add(this.actionToolStrip);
            this.Controls.Add(this.statusStrip);
            this.KeyPreview = true;
            this.Name = "RecordsSqliteFrm";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += this.RecordsSqliteFrmLoad;
            this.FormClosing += this.RecordsSqliteFrmFormClosing;
            this.KeyDown += this.RecordsSqliteFrmKeyDown;
            this.gridSplitContainer.Panel1.ResumeLayout(false);
            this.gridSplitContainer.Panel2.ResumeLayout(false);
            this.gridSplitContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.recordsGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.recordsBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewDSSqlite1)).EndInit();
            this.tabPanel.ResumeLayout(false);
            this.mainTabControl.ResumeLayout(false);
            this.browserTabPage.ResumeLayout(false);
            this.browserContextMenu.ResumeLayout(false);
            this.replayTabPage.ResumeLayout(false);
            this.splitContainer.Panel2.ResumeLayout(false);
            this.splitContainer.ResumeLayout(false);
            this.recordsTabPage.ResumeLayout(false);
            this.visitTabPage.ResumeLayout(false);
            this.statusStrip.ResumeLayout(false);
            this.statusStrip.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.historyCacheData)).EndInit();
            this.actionToolStrip.ResumeLayout(false);
            this.actionToolStrip.PerformLayout();
            this.queryToolStrip.ResumeLayout(false);
            this.queryToolStrip.PerformLayout();
            this.dropDownMenu.ResumeLayout(false);
            this.pagingToolStrip.ResumeLayout(false);
            this.pagingToolStrip.PerformLayout();
            this.messagePanel.ResumeLayout(false);
            this.messagePanel.PerformLayout();
            this.gridContextMenu.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
