namespace SolteTro.LR.Dialog
{
    partial class RecordsSqlite
    {
        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RecordsSqlite));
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
            this.mainSplitContainer = new System.Windows.Forms.SplitContainer();
            this.historyGridView = new System.Windows.Forms.DataGridView();
            this.column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.column3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.column4 = new System.Windows.Forms.DataGridViewLinkColumn();
            this.column5 = new System.Windows.Forms.DataGridViewLinkColumn();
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
            this.column26 = new System.Windows.Forms.DataGridViewTextBoxColumn();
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
            this.column39 = new System.Windows.Forms.DataGridViewLinkColumn();
            this.column40 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.column41 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.column42 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.column43 = new System.Windows.Forms.DataGridViewLinkColumn();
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
            this.historyBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.viewDSSqlite = new SolteTro.LR.HistoryData.ViewDSSqlite();
            this.tabPanel = new System.Windows.Forms.Panel();
            this.mainTabControl = new System.Windows.Forms.TabControl();
            this.browserTabPage = new System.Windows.Forms.TabPage();
            this.webBrowser = new MyWebBrowser();
            this.browserContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.menuItem4 = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem5 = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem6 = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem7 = new System.Windows.Forms.ToolStripMenuItem();
            this.menuSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.menuItem8 = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem9 = new System.Windows.Forms.ToolStripMenuItem();
            this.replayTabPage = new System.Windows.Forms.TabPage();
            this.replaySplitContainer = new System.Windows.Forms.SplitContainer();
            this.historyReplay = new HistoryReplay();
            this.extraTabPage1 = new System.Windows.Forms.TabPage();
            this.extraTabPage2 = new System.Windows.Forms.TabPage();
            this.clientTabPage = new System.Windows.Forms.TabPage();
            this.clientInfoMainPage = new CRM.Manage.UC.UCClientInFoMainPage();
            this.contactsHistoryControl = new UserControl_MyContactsHistory();
            this.historyTabPage = new System.Windows.Forms.TabPage();
            this.historyFeydj = new SolteTro.LR.feydj.Historyfeydj();
            this.backgroundWorker = new System.ComponentModel.BackgroundWorker();
            this.timer = new System.Windows.Forms.Timer(this.components);
            this.statusStrip = new System.Windows.Forms.StatusStrip();
            this.statusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.progressBar = new System.Windows.Forms.ToolStripProgressBar();
            this.historyCacheDS = new SolteTro.LR.DS.HistoryCacheDS();
            this.mainToolStrip = new System.Windows.Forms.ToolStrip();
            this.button10 = new System.Windows.Forms.ToolStripButton();
            this.button2 = new System.Windows.Forms.ToolStripDropDownButton();
            this.menuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.button1 = new System.Windows.Forms.ToolStripButton();
            this.button8 = new System.Windows.Forms.ToolStripButton();
            this.button5 = new System.Windows.Forms.ToolStripButton();
            this.button4 = new System.Windows.Forms.ToolStripButton();
            this.button6 = new System.Windows.Forms.ToolStripButton();
            this.button7 = new System.Windows.Forms.ToolStripButton();
            this.button3 = new System.Windows.Forms.ToolStripButton();
            this.button9 = new System.Windows.Forms.ToolStripButton();
            this.button11 = new System.Windows.Forms.ToolStripButton();
            this.button12 = new System.Windows.Forms.ToolStripButton();
            this.button13 = new System.Windows.Forms.ToolStripButton();
            this.button14 = new System.Windows.Forms.ToolStripButton();
            this.button15 = new System.Windows.Forms.ToolStripButton();
            this.button16 = new System.Windows.Forms.ToolStripButton();
            this.button17 = new System.Windows.Forms.ToolStripButton();
            this.filterToolStrip = new System.Windows.Forms.ToolStrip();
            this.toolStripComboBox1 = new System.Windows.Forms.ToolStripComboBox();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.toolStripLabel2 = new System.Windows.Forms.ToolStripLabel();
            this.toolStripLabel3 = new System.Windows.Forms.ToolStripLabel();
            this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();
            this.toolStripDropDownButton1 = new System.Windows.Forms.ToolStripDropDownButton();
            this.dropDownMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.menuItem3 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripComboBox2 = new System.Windows.Forms.ToolStripComboBox();
            this.toolStripButton2 = new System.Windows.Forms.ToolStripButton();
            this.searchToolStrip = new System.Windows.Forms.ToolStrip();
            this.toolStripLabel4 = new System.Windows.Forms.ToolStripLabel();
            this.toolStripTextBox1 = new System.Windows.Forms.ToolStripTextBox();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripLabel5 = new System.Windows.Forms.ToolStripLabel();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripTextBox2 = new System.Windows.Forms.ToolStripTextBox();
            this.messagePanel = new System.Windows.Forms.Panel();
            this.messageLabel = new System.Windows.Forms.Label();
            this.mainSplitContainer.Panel1.SuspendLayout();
            this.mainSplitContainer.Panel2.SuspendLayout();
            this.mainSplitContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.historyGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.historyBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewDSSqlite)).BeginInit();
            this.tabPanel.SuspendLayout();
            this.mainTabControl.SuspendLayout();
            this.browserTabPage.SuspendLayout();
            this.browserContextMenu.SuspendLayout();
            this.replayTabPage.SuspendLayout();
            this.replaySplitContainer.Panel2.SuspendLayout();
            this.replaySplitContainer.SuspendLayout();
            this.clientTabPage.SuspendLayout();
            this.historyTabPage.SuspendLayout();
            this.statusStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.historyCacheDS)).BeginInit();
            this.mainToolStrip.SuspendLayout();
            this.filterToolStrip.SuspendLayout();
            this.dropDownMenu.SuspendLayout();
            this.searchToolStrip.SuspendLayout();
            this.messagePanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // mainSplitContainer
            // 
            resources.ApplyResources(this.mainSplitContainer, "mainSplitContainer");
            this.mainSplitContainer.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.mainSplitContainer.Name = "mainSplitContainer";
            // 
            // mainSplitContainer.Panel1
            // 
            this.mainSplitContainer.Panel1.Controls.Add(this.historyGridView);
            // 
            // mainSplitContainer.Panel2
            // 
            this.mainSplitContainer.Panel2.Controls.Add(this.tabPanel);
            // 
            // historyGridView
            // 
            this.historyGridView.AllowUserToAddRows = false;
            this.historyGridView.AllowUserToDeleteRows = false;
            this.historyGridView.AllowUserToOrderColumns = true;
            this.historyGridView.AllowUserToResizeColumns = false;
            this.historyGridView.AllowUserToResizeRows = false;
            this.historyGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.historyGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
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
            this.column54});
            this.historyGridView.DataSource = this.historyBindingSource;
            resources.ApplyResources(this.historyGridView, "historyGridView");
            this.historyGridView.MultiSelect = false;
            this.historyGridView.Name = "historyGridView";
            this.historyGridView.ReadOnly = true;
            this.historyGridView.RowHeadersVisible = false;
            this.historyGridView.RowTemplate.Height = 23;
            this.historyGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.historyGridView.Sorted += new System.EventHandler(this.historyGridView_Sorted);
            this.historyGridView.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.historyGridView_CellContentClick);
            this.historyGridView.CellMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.historyGridView_CellMouseClick);
            this.historyGridView.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.historyGridView_CellMouseDown);
            this.historyGridView.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.historyGridView_CellFormatting);
            this.historyGridView.CellContentDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.historyGridView_CellContentDoubleClick);
            this.historyGridView.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.historyGridView_CellPainting);
            this.historyGridView.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.historyGridView_DataError);
            this.historyGridView.DataBindingComplete += new System.Windows.Forms.DataGridViewBindingCompleteEventHandler(this.historyGridView_DataBindingComplete);
            this.historyGridView.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.historyGridView_CellDoubleClick);
            // 
            // column1
            // 
            resources.ApplyResources(this.column1, "column1");
            this.column1.Name = "column1";
            this.column1.ReadOnly = true;
            // 
            // column2
            // 
            resources.ApplyResources(this.column2, "column2");
            this.column2.Name = "column2";
            this.column2.ReadOnly = true;
            // 
            // column3
            // 
            resources.ApplyResources(this.column3, "column3");
            this.column3.Name = "column3";
            this.column3.ReadOnly = true;
            // 
            // column4
            // 
            resources.ApplyResources(this.column4, "column4");
            this.column4.Name = "column4";
            this.column4.ReadOnly = true;
            this.column4.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.column4.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // column5
            // 
            resources.ApplyResources(this.column5, "column5");
            this.column5.Name = "column5";
            this.column5.ReadOnly = true;
            this.column5.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.column5.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // column6
            // 
            resources.ApplyResources(this.column6, "column6");
            this.column6.Name = "column6";
            this.column6.ReadOnly = true;
            // 
            // column7
            // 
            resources.ApplyResources(this.column7, "column7");
            this.column7.Name = "column7";
            this.column7.ReadOnly = true;
            // 
            // column8
            // 
            resources.ApplyResources(this.column8, "column8");
            this.column8.Name = "column8";
            this.column8.ReadOnly = true;
            // 
            // column9
            // 
            resources.ApplyResources(this.column9, "column9");
            this.column9.Name = "column9";
            this.column9.ReadOnly = true;
            // 
            // column10
            // 
            resources.ApplyResources(this.column10, "column10");
            this.column10.Name = "column10";
            this.column10.ReadOnly = true;
            // 
            // column11
            // 
            resources.ApplyResources(this.column11, "column11");
            this.column11.Name = "column11";
            this.column11.ReadOnly = true;
            // 
            // column12
            // 
            resources.ApplyResources(this.column12, "column12");
            this.column12.Name = "column12";
            this.column12.ReadOnly = true;
            // 
            // column13
            // 
            resources.ApplyResources(this.column13, "column13");
            this.column13.Name = "column13";
            this.column13.ReadOnly = true;
            // 
            // column14
            // 
            resources.ApplyResources(this.column14, "column14");
            this.column14.Name = "column14";
            this.column14.ReadOnly = true;
            // 
            // column15
            // 
            resources.ApplyResources(this.column15, "column15");
            this.column15.Name = "column15";
            this.column15.ReadOnly = true;
            // 
            // column16
            // 
            resources.ApplyResources(this.column16, "column16");
            this.column16.Name = "column16";
            this.column16.ReadOnly = true;
            // 
            // column17
            // 
            resources.ApplyResources(this.column17, "column17");
            this.column17.Name = "column17";
            this.column17.ReadOnly = true;
            // 
            // column18
            // 
            resources.ApplyResources(this.column18, "column18");
            this.column18.Name = "column18";
            this.column18.ReadOnly = true;
            // 
            // column19
            // 
            resources.ApplyResources(this.column19, "column19");
            this.column19.Name = "column19";
            this.column19.ReadOnly = true;
            // 
            // column20
            // 
            resources.ApplyResources(this.column20, "column20");
            this.column20.Name = "column20";
            this.column20.ReadOnly = true;
            // 
            // column21
            // 
            resources.ApplyResources(this.column21, "column21");
            this.column21.Name = "column21";
            this.column21.ReadOnly = true;
            // 
            // column22
            // 
            resources.ApplyResources(this.column22, "column22");
            this.column22.Name = "column22";
            this.column22.ReadOnly = true;
            // 
            // column23
            // 
            resources.ApplyResources(this.column23, "column23");
            this.column23.Name = "column23";
            this.column23.ReadOnly = true;
            // 
            // column24
            // 
            resources.ApplyResources(this.column24, "column24");
            this.column24.Name = "column24";
            this.column24.ReadOnly = true;
            // 
            // column25
            // 
            resources.ApplyResources(this.column25, "column25");
            this.column25.Name = "column25";
            this.column25.ReadOnly = true;
            // 
            // column26
            // 
            resources.ApplyResources(this.column26, "column26");
            this.column26.Name = "column26";
            this.column26.ReadOnly = true;
            // 
            // column27
            // 
            this.column27.DefaultCellStyle = dataGridViewCellStyle1;
            resources.ApplyResources(this.column27, "column27");
            this.column27.Name = "column27";
            this.column27.ReadOnly = true;
            // 
            // column28
            // 
            this.column28.DefaultCellStyle = dataGridViewCellStyle2;
            resources.ApplyResources(this.column28, "column28");
            this.column28.Name = "column28";
            this.column28.ReadOnly = true;
            // 
            // column29
            // 
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.column29.DefaultCellStyle = dataGridViewCellStyle3;
            resources.ApplyResources(this.column29, "column29");
            this.column29.Name = "column29";
            this.column29.ReadOnly = true;
            // 
            // column30
            // 
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.column30.DefaultCellStyle = dataGridViewCellStyle4;
            resources.ApplyResources(this.column30, "column30");
            this.column30.Name = "column30";
            this.column30.ReadOnly = true;
            // 
            // column31
            // 
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.column31.DefaultCellStyle = dataGridViewCellStyle5;
            resources.ApplyResources(this.column31, "column31");
            this.column31.Name = "column31";
            this.column31.ReadOnly = true;
            // 
            // column32
            // 
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.column32.DefaultCellStyle = dataGridViewCellStyle6;
            resources.ApplyResources(this.column32, "column32");
            this.column32.Name = "column32";
            this.column32.ReadOnly = true;
            // 
            // column33
            // 
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.column33.DefaultCellStyle = dataGridViewCellStyle7;
            resources.ApplyResources(this.column33, "column33");
            this.column33.Name = "column33";
            this.column33.ReadOnly = true;
            // 
            // column34
            // 
            resources.ApplyResources(this.column34, "column34");
            this.column34.Name = "column34";
            this.column34.ReadOnly = true;
            // 
            // column35
            // 
            resources.ApplyResources(this.column35, "column35");
            this.column35.Name = "column35";
            this.column35.ReadOnly = true;
            // 
            // column36
            // 
            resources.ApplyResources(this.column36, "column36");
            this.column36.Name = "column36";
            this.column36.ReadOnly = true;
            // 
            // column37
            // 
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.column37.DefaultCellStyle = dataGridViewCellStyle8;
            resources.ApplyResources(this.column37, "column37");
            this.column37.Name = "column37";
            this.column37.ReadOnly = true;
            // 
            // column38
            // 
            dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.column38.DefaultCellStyle = dataGridViewCellStyle9;
            resources.ApplyResources(this.column38, "column38");
            this.column38.Name = "column38";
            this.column38.ReadOnly = true;
            // 
            // column39
            // 
            resources.ApplyResources(this.column39, "column39");
            this.column39.Name = "column39";
            this.column39.ReadOnly = true;
            this.column39.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.column39.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // column40
            // 
            resources.ApplyResources(this.column40, "column40");
            this.column40.Name = "column40";
            this.column40.ReadOnly = true;
            // 
            // column41
            // 
            resources.ApplyResources(this.column41, "column41");
            this.column41.Name = "column41";
            this.column41.ReadOnly = true;
            // 
            // column42
            // 
            resources.ApplyResources(this.column42, "column42");
            this.column42.Name = "column42";
            this.column42.ReadOnly = true;
            // 
            // column43
            // 
            resources.ApplyResources(this.column43, "column43");
            this.column43.Name = "column43";
            this.column43.ReadOnly = true;
            this.column43.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.column43.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // column44
            // 
            resources.ApplyResources(this.column44, "column44");
            this.column44.Name = "column44";
            this.column44.ReadOnly = true;
            // 
            // column45
            // 
            dataGridViewCellStyle10.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.column45.DefaultCellStyle = dataGridViewCellStyle10;
            resources.ApplyResources(this.column45, "column45");
            this.column45.Name = "column45";
            this.column45.ReadOnly = true;
            // 
            // column46
            // 
            resources.ApplyResources(this.column46, "column46");
            this.column46.Name = "column46";
            this.column46.ReadOnly = true;
            // 
            // column47
            // 
            resources.ApplyResources(this.column47, "column47");
            this.column47.Name = "column47";
            this.column47.ReadOnly = true;
            // 
            // column48
            // 
            resources.ApplyResources(this.column48, "column48");
            this.column48.Name = "column48";
            this.column48.ReadOnly = true;
            // 
            // column49
            // 
            resources.ApplyResources(this.column49, "column49");
            this.column49.Name = "column49";
            this.column49.ReadOnly = true;
            this.column49.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // column50
            // 
            resources.ApplyResources(this.column50, "column50");
            this.column50.Name = "column50";
            this.column50.ReadOnly = true;
            // 
            // column51
            // 
            resources.ApplyResources(this.column51, "column51");
            this.column51.Name = "column51";
            this.column51.ReadOnly = true;
            // 
            // column52
            // 
            resources.ApplyResources(this.column52, "column52");
            this.column52.Name = "column52";
            this.column52.ReadOnly = true;
            // 
            // column53
            // 
            resources.ApplyResources(this.column53, "column53");
            this.column53.Name = "column53";
            this.column53.ReadOnly = true;
            // 
            // column54
            // 
            resources.ApplyResources(this.column54, "column54");
            this.column54.Name = "column54";
            this.column54.ReadOnly = true;
            // 
            // historyBindingSource
            // 
            this.historyBindingSource.DataMember = "QryHistory";
            this.historyBindingSource.DataSource = this.viewDSSqlite;
            this.historyBindingSource.CurrentChanged += new System.EventHandler(this.historyBindingSource_CurrentChanged);
            // 
            // viewDSSqlite
            // 
            this.viewDSSqlite.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // tabPanel
            // 
            this.tabPanel.Controls.Add(this.mainTabControl);
            resources.ApplyResources(this.tabPanel, "tabPanel");
            this.tabPanel.Name = "tabPanel";
            // 
            // mainTabControl
            // 
            this.mainTabControl.Controls.Add(this.browserTabPage);
            this.mainTabControl.Controls.Add(this.replayTabPage);
            this.mainTabControl.Controls.Add(this.extraTabPage1);
            this.mainTabControl.Controls.Add(this.extraTabPage2);
            this.mainTabControl.Controls.Add(this.clientTabPage);
            this.mainTabControl.Controls.Add(this.historyTabPage);
            resources.ApplyResources(this.mainTabControl, "mainTabControl");
            this.mainTabControl.Name = "mainTabControl";
            this.mainTabControl.SelectedIndex = 0;
            this.mainTabControl.SelectedIndexChanged += new System.EventHandler(this.mainTabControl_SelectedIndexChanged);
            // 
            // browserTabPage
            // 
            this.browserTabPage.Controls.Add(this.webBrowser);
            resources.ApplyResources(this.browserTabPage, "browserTabPage");
            this.browserTabPage.Name = "browserTabPage";
            this.browserTabPage.UseVisualStyleBackColor = true;
            // 
            // webBrowser
            // 
            this.webBrowser.AllowWebBrowserDrop = false;
            this.webBrowser.CausesValidation = false;
            this.webBrowser.ContextMenuStrip = this.browserContextMenu;
            resources.ApplyResources(this.webBrowser, "webBrowser");
            this.webBrowser.IsWebBrowserContextMenuEnabled = false;
            this.webBrowser.MinimumSize = new System.Drawing.Size(23, 25);
            this.webBrowser.Name = "webBrowser";
            this.webBrowser.ScriptErrorsSuppressed = true;
            this.webBrowser.DocumentCompleted += new System.Windows.Forms.WebBrowserDocumentCompletedEventHandler(this.webBrowser_DocumentCompleted);
            // 
            // browserContextMenu
            // 
            this.browserContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItem4,
            this.menuItem5,
            this.menuItem6,
            this.menuItem7,
            this.menuSeparator1,
            this.menuItem8,
            this.menuItem9});
            this.browserContextMenu.Name = "browserContextMenu";
            resources.ApplyResources(this.browserContextMenu, "browserContextMenu");
            this.browserContextMenu.Opening += new System.ComponentModel.CancelEventHandler(this.browserContextMenu_Opening);
            // 
            // menuItem4
            // 
            this.menuItem4.Name = "menuItem4";
            resources.ApplyResources(this.menuItem4, "menuItem4");
            this.menuItem4.Click += new System.EventHandler(this.menuItem4_Click);
            // 
            // menuItem5
            // 
            this.menuItem5.Name = "menuItem5";
            resources.ApplyResources(this.menuItem5, "menuItem5");
            this.menuItem5.Click += new System.EventHandler(this.menuItem5_Click);
            // 
            // menuItem6
            // 
            this.menuItem6.Name = "menuItem6";
            resources.ApplyResources(this.menuItem6, "menuItem6");
            this.menuItem6.Click += new System.EventHandler(this.menuItem6_Click);
            // 
            // menuItem7
            // 
            this.menuItem7.Name = "menuItem7";
            resources.ApplyResources(this.menuItem7, "menuItem7");
            this.menuItem7.Click += new System.EventHandler(this.menuItem7_Click);
            // 
            // menuSeparator1
            // 
            this.menuSeparator1.Name = "menuSeparator1";
            resources.ApplyResources(this.menuSeparator1, "menuSeparator1");
            // 
            // menuItem8
            // 
            this.menuItem8.Name = "menuItem8";
            resources.ApplyResources(this.menuItem8, "menuItem8");
            this.menuItem8.Click += new System.EventHandler(this.menuItem8_Click);
            // 
            // menuItem9
            // 
            this.menuItem9.Name = "menuItem9";
            resources.ApplyResources(this.menuItem9, "menuItem9");
            this.menuItem9.Click += new System.EventHandler(this.menuItem9_Click);
            // 
            // replayTabPage
            // 
            this.replayTabPage.Controls.Add(this.replaySplitContainer);
            resources.ApplyResources(this.replayTabPage, "replayTabPage");
            this.replayTabPage.Name = "replayTabPage";
            this.replayTabPage.UseVisualStyleBackColor = true;
            // 
            // replaySplitContainer
            // 
            resources.ApplyResources(this.replaySplitContainer, "replaySplitContainer");
            this.replaySplitContainer.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.replaySplitContainer.Name = "replaySplitContainer";
            // 
            // replaySplitContainer.Panel2
            // 
            this.replaySplitContainer.Panel2.Controls.Add(this.historyReplay);
            // 
            // historyReplay
            // 
            resources.ApplyResources(this.historyReplay, "historyReplay");
            this.historyReplay.Name = "historyReplay";
            // 
            // extraTabPage1
            // 
            resources.ApplyResources(this.extraTabPage1, "extraTabPage1");
            this.extraTabPage1.Name = "extraTabPage1";
            this.extraTabPage1.UseVisualStyleBackColor = true;
            // 
            // extraTabPage2
            // 
            resources.ApplyResources(this.extraTabPage2, "extraTabPage2");
            this.extraTabPage2.Name = "extraTabPage2";
            this.extraTabPage2.UseVisualStyleBackColor = true;
            // 
            // clientTabPage
            // 
            resources.ApplyResources(this.clientTabPage, "clientTabPage");
            this.clientTabPage.BackColor = System.Drawing.SystemColors.Control;
            this.clientTabPage.Controls.Add(this.clientInfoMainPage);
            this.clientTabPage.Controls.Add(this.contactsHistoryControl);
            this.clientTabPage.Name = "clientTabPage";
            this.clientTabPage.UseVisualStyleBackColor = true;
            // 
            // clientInfoMainPage
            // 
            this.clientInfoMainPage.OprType = CRM.Models.DataOperationType.Create;
            resources.ApplyResources(this.clientInfoMainPage, "clientInfoMainPage");
            this.clientInfoMainPage.Name = "clientInfoMainPage";
            // 
            // contactsHistoryControl
            // 
            this.contactsHistoryControl.BackColor = System.Drawing.SystemColors.InactiveCaptionText;
            resources.ApplyResources(this.contactsHistoryControl, "contactsHistoryControl");
            this.contactsHistoryControl.Name = "contactsHistoryControl";
            // 
            // historyTabPage
            // 
            resources.ApplyResources(this.historyTabPage, "historyTabPage");
            this.historyTabPage.Controls.Add(this.historyFeydj);
            this.historyTabPage.Name = "historyTabPage";
            this.historyTabPage.UseVisualStyleBackColor = true;
            // 
            // historyFeydj
            // 
            this.historyFeydj.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(241)))), ((int)(((byte)(247)))));
            resources.ApplyResources(this.historyFeydj, "historyFeydj");
            this.historyFeydj.Name = "historyFeydj";
            this.historyFeydj.OnEditGongji += new SolteTro.LR.feydj.Historyfeydj.OnEditGongjiHandler(this.historyFeydj_OnEditGongji);
            this.historyFeydj.OnGongJj += new SolteTro.LR.feydj.Historyfeydj.OnGongJjHandler(this.historyFeydj_OnGongJj);
            this.historyFeydj.OnSetRules += new SolteTro.LR.feydj.Historyfeydj.OnSetRulesHandler(this.historyFeydj_OnSetRules);
            this.historyFeydj.OnQuxiao += new SolteTro.LR.feydj.Historyfeydj.OnQuxiaoHandler(this.historyFeydj_OnQuxiao);
            // 
            // backgroundWorker
            // 
            this.backgroundWorker.WorkerReportsProgress = true;
            this.backgroundWorker.WorkerSupportsCancellation = true;
            this.backgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker_DoWork);
            this.backgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker_RunWorkerCompleted);
            this.backgroundWorker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.backgroundWorker_ProgressChanged);
            // 
            // timer
            // 
            this.timer.Interval = 400;
            this.timer.Tick += new System.EventHandler(this.timer_Tick);
            // 
            // statusStrip
            // 
            this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.statusLabel,
            this.progressBar});
            resources.ApplyResources(this.statusStrip, "statusStrip");
            this.statusStrip.Name = "statusStrip";
            this.statusStrip.SizingGrip = false;
            // 
            // statusLabel
            // 
            this.statusLabel.Name = "statusLabel";
            resources.ApplyResources(this.statusLabel, "statusLabel");
            this.statusLabel.Spring = true;
            // 
            // progressBar
            // 
            this.progressBar.Name = "progressBar";
            resources.ApplyResources(this.progressBar, "progressBar");
            this.progressBar.Value = 1;
            // 
            // historyCacheDS
            // 
            this.historyCacheDS.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // mainToolStrip
            // 
            this.mainToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.button10,
            this.button2,
            this.button1,
            this.button8,
            this.button5,
            this.button4,
            this.button6,
            this.button7,
            this.button3,
            this.button9,
            this.button11,
            this.button12,
            this.button13,
            this.button14,
            this.button15,
            this.button16,
            this.button17});
            resources.ApplyResources(this.mainToolStrip, "mainToolStrip");
            this.mainToolStrip.Name = "mainToolStrip";
            // 
            // button10
            // 
            this.button10.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.button10, "button10");
            this.button10.Name = "button10";
            this.button10.Click += new System.EventHandler(this.button10_Click);
            // 
            // button2
            // 
            this.button2.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.button2.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItem1,
            this.menuItem2});
            resources.ApplyResources(this.button2, "button2");
            this.button2.Name = "button2";
            // 
            // menuItem1
            // 
            this.menuItem1.Name = "menuItem1";
            resources.ApplyResources(this.menuItem1, "menuItem1");
            this.menuItem1.Click += new System.EventHandler(this.menuItem1_Click);
            // 
            // menuItem2
            // 
            this.menuItem2.Name = "menuItem2";
            resources.ApplyResources(this.menuItem2, "menuItem2");
            this.menuItem2.Click += new System.EventHandler(this.menuItem2_Click);
            // 
            // button1
            // 
            this.button1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.button1, "button1");
            this.button1.Name = "button1";
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // button8
            // 
            this.button8.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.button8, "button8");
            this.button8.Name = "button8";
            this.button8.Click += new System.EventHandler(this.button8_Click);
            // 
            // button5
            // 
            this.button5.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.button5, "button5");
            this.button5.Name = "button5";
            this.button5.Click += new System.EventHandler(this.button5_Click);
            // 
            // button4
            // 
            this.button4.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.button4, "button4");
            this.button4.Name = "button4";
            this.button4.Click += new System.EventHandler(this.button4_Click);
            // 
            // button6
            // 
            this.button6.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.button6, "button6");
            this.button6.Name = "button6";
            this.button6.Click += new System.EventHandler(this.button6_Click);
            // 
            // button7
            // 
            this.button7.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.button7, "button7");
            this.button7.Name = "button7";
            this.button7.Click += new System.EventHandler(this.button7_Click);
            // 
            // button3
            // 
            this.button3.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.button3, "button3");
            this.button3.Name = "button3";
            this.button3.Click += new System.EventHandler(this.button3_Click);
            // 
            // button9
            // 
            this.button9.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.button9, "button9");
            this.button9.Name = "button9";
            this.button9.Click += new System.EventHandler(this.button9_Click);
            // 
            // button11
            // 
            this.button11.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.button11, "button11");
            this.button11.Name = "button11";
            this.button11.Click += new System.EventHandler(this.button11_Click);
            // 
            // button12
            // 
            this.button12.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.button12, "button12");
            this.button12.Name = "button12";
            this.button12.Click += new System.EventHandler(this.button12_Click);
            // 
            // button13
            // 
            this.button13.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.button13, "button13");
            this.button13.Name = "button13";
            this.button13.Click += new System.EventHandler(this.button13_Click);
            // 
            // button14
            // 
            this.button14.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.button14, "button14");
            this.button14.Name = "button14";
            this.button14.Click += new System.EventHandler(this.button14_Click);
            // 
            // button15
            // 
            this.button15.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.button15, "button15");
            this.button15.Name = "button15";
            this.button15.Click += new System.EventHandler(this.button15_Click);
            // 
            // button16
            // 
            this.button16.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.button16, "button16");
            this.button16.Name = "button16";
            this.button16.Click += new System.EventHandler(this.button16_Click);
            // 
            // button17
            // 
            this.button17.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.button17, "button17");
            this.button17.Name = "button17";
            this.button17.Click += new System.EventHandler(this.button17_Click);
            // 
            // filterToolStrip
            // 
            this.filterToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.filterToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripComboBox1,
            this.toolStripLabel1,
            this.toolStripLabel2,
            this.toolStripLabel3,
            this.toolStripButton1,
            this.toolStripDropDownButton1,
            this.toolStripComboBox2,
            this.toolStripButton2});
            resources.ApplyResources(this.filterToolStrip, "filterToolStrip");
            this.filterToolStrip.Name = "filterToolStrip";
            // 
            // toolStripComboBox1
            // 
            this.toolStripComboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.toolStripComboBox1.Name = "toolStripComboBox1";
            resources.ApplyResources(this.toolStripComboBox1, "toolStripComboBox1");
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.Name = "toolStripLabel1";
            resources.ApplyResources(this.toolStripLabel1, "toolStripLabel1");
            // 
            // toolStripLabel2
            // 
            this.toolStripLabel2.Name = "toolStripLabel2";
            resources.ApplyResources(this.toolStripLabel2, "toolStripLabel2");
            // 
            // toolStripLabel3
            // 
            this.toolStripLabel3.Name = "toolStripLabel3";
            resources.ApplyResources(this.toolStripLabel3, "toolStripLabel3");
            // 
            // toolStripButton1
            // 
            this.toolStripButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.toolStripButton1, "toolStripButton1");
            this.toolStripButton1.Name = "toolStripButton1";
            this.toolStripButton1.Click += new System.EventHandler(this.toolStripButton1_Click);
            // 
            // toolStripDropDownButton1
            // 
            this.toolStripDropDownButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripDropDownButton1.DropDown = this.dropDownMenu;
            resources.ApplyResources(this.toolStripDropDownButton1, "toolStripDropDownButton1");
            this.toolStripDropDownButton1.Name = "toolStripDropDownButton1";
            // 
            // dropDownMenu
            // 
            this.dropDownMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItem3});
            this.dropDownMenu.Name = "dropDownMenu";
            this.dropDownMenu.OwnerItem = this.toolStripDropDownButton1;
            resources.ApplyResources(this.dropDownMenu, "dropDownMenu");
            // 
            // menuItem3
            // 
            this.menuItem3.Name = "menuItem3";
            resources.ApplyResources(this.menuItem3, "menuItem3");
            this.menuItem3.Click += new System.EventHandler(this.menuItem3_Click);
            // 
            // toolStripComboBox2
            // 
            this.toolStripComboBox2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.toolStripComboBox2.Name = "toolStripComboBox2";
            resources.ApplyResources(this.toolStripComboBox2, "toolStripComboBox2");
            // 
            // toolStripButton2
            // 
            this.toolStripButton2.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.toolStripButton2, "toolStripButton2");
            this.toolStripButton2.Name = "toolStripButton2";
            this.toolStripButton2.Click += new System.EventHandler(this.toolStripButton2_Click);
            // 
            // searchToolStrip
            // 
            resources.ApplyResources(this.searchToolStrip, "searchToolStrip");
            this.searchToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.searchToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabel4,
            this.toolStripTextBox1,
            this.toolStripSeparator1,
            this.toolStripLabel5,
            this.toolStripSeparator2,
            this.toolStripTextBox2});
            this.searchToolStrip.Name = "searchToolStrip";
            // 
            // toolStripLabel4
            // 
            this.toolStripLabel4.Padding = new System.Windows.Forms.Padding(20, 1, 0, 2);
            this.toolStripLabel4.Name = "toolStripLabel4";
            resources.ApplyResources(this.toolStripLabel4, "toolStripLabel4");
            // 
            // toolStripTextBox1
            // 
            this.toolStripTextBox1.Padding = new System.Windows.Forms.Padding(1, 0, 20, 0);
            this.toolStripTextBox1.Name = "toolStripTextBox1";
            resources.ApplyResources(this.toolStripTextBox1, "toolStripTextBox1");
            this.toolStripTextBox1.Validating += new System.ComponentModel.CancelEventHandler(this.toolStripTextBox1_Validating);
            this.toolStripTextBox1.TextChanged += new System.EventHandler(this.toolStripTextBox1_TextChanged);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // toolStripLabel5
            // 
            this.toolStripLabel5.Padding = new System.Windows.Forms.Padding(0, 1, 20, 2);
            this.toolStripLabel5.Name = "toolStripLabel5";
            resources.ApplyResources(this.toolStripLabel5, "toolStripLabel5");
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            // 
            // toolStripTextBox2
            // 
            this.toolStripTextBox2.Padding = new System.Windows.Forms.Padding(0, 0, 1, 0);
            this.toolStripTextBox2.Name = "toolStripTextBox2";
            resources.ApplyResources(this.toolStripTextBox2, "toolStripTextBox2");
            this.toolStripTextBox2.Validating += new System.ComponentModel.CancelEventHandler(this.toolStripTextBox2_Validating);
            this.toolStripTextBox2.Leave += new System.EventHandler(this.toolStripTextBox2_Leave);
            // 
            // messagePanel
            // 
            this.messagePanel.Controls.Add(this.messageLabel);
            resources.ApplyResources(this.messagePanel, "messagePanel");
            this.messagePanel.Name = "messagePanel";
            // 
            // messageLabel
            // 
            resources.ApplyResources(this.messageLabel, "messageLabel");
            this.messageLabel.Name = "messageLabel";
            // 
            // RecordsSqlite
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.mainSplitContainer);
            this.Controls.Add(this.messagePanel);
            this.Controls.Add(this.searchToolStrip);
            this.Controls.Add(this.filterToolStrip);
            this.Controls.Add(this.mainToolStrip);
            this.Controls.Add(this.statusStrip);
            this.KeyPreview = true;
            this.Name = "RecordsSqlite";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.RecordsSqlite_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.RecordsSqlite_FormClosing);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.RecordsSqlite_KeyDown);
            this.mainSplitContainer.Panel1.ResumeLayout(false);
            this.mainSplitContainer.Panel2.ResumeLayout(false);
            this.mainSplitContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.historyGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.historyBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewDSSqlite)).EndInit();
            this.tabPanel.ResumeLayout(false);
            this.mainTabControl.ResumeLayout(false);
            this.browserTabPage.ResumeLayout(false);
            this.browserContextMenu.ResumeLayout(false);
            this.replayTabPage.ResumeLayout(false);
            this.replaySplitContainer.Panel2.ResumeLayout(false);
            this.replaySplitContainer.ResumeLayout(false);
            this.clientTabPage.ResumeLayout(false);
            this.historyTabPage.ResumeLayout(false);
            this.statusStrip.ResumeLayout(false);
            this.statusStrip.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.historyCacheDS)).EndInit();
            this.mainToolStrip.ResumeLayout(false);
            this.mainToolStrip.PerformLayout();
            this.filterToolStrip.ResumeLayout(false);
            this.filterToolStrip.PerformLayout();
            this.dropDownMenu.ResumeLayout(false);
            this.searchToolStrip.ResumeLayout(false);
            this.searchToolStrip.PerformLayout();
            this.messagePanel.ResumeLayout(false);
            this.messagePanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.SplitContainer mainSplitContainer;
        private System.Windows.Forms.DataGridView historyGridView;
        private System.Windows.Forms.DataGridViewTextBoxColumn column1;
        private System.Windows.Forms.DataGridViewTextBoxColumn column2;
        private System.Windows.Forms.DataGridViewTextBoxColumn column3;
        private System.Windows.Forms.DataGridViewLinkColumn column4;
        private System.Windows.Forms.DataGridViewLinkColumn column5;
        private System.Windows.Forms.DataGridViewTextBoxColumn column6;
        private System.Windows.Forms.DataGridViewTextBoxColumn column7;
        private System.Windows.Forms.DataGridViewTextBoxColumn column8;
        private System.Windows.Forms.DataGridViewTextBoxColumn column9;
        private System.Windows.Forms.DataGridViewTextBoxColumn column10;
        private System.Windows.Forms.DataGridViewTextBoxColumn column11;
        private System.Windows.Forms.DataGridViewTextBoxColumn column12;
        private System.Windows.Forms.DataGridViewTextBoxColumn column13;
        private System.Windows.Forms.DataGridViewTextBoxColumn column14;
        private System.Windows.Forms.DataGridViewTextBoxColumn column15;
        private System.Windows.Forms.DataGridViewTextBoxColumn column16;
        private System.Windows.Forms.DataGridViewTextBoxColumn column17;
        private System.Windows.Forms.DataGridViewTextBoxColumn column18;
        private System.Windows.Forms.DataGridViewTextBoxColumn column19;
        private System.Windows.Forms.DataGridViewTextBoxColumn column20;
        private System.Windows.Forms.DataGridViewTextBoxColumn column21;
        private System.Windows.Forms.DataGridViewTextBoxColumn column22;
        private System.Windows.Forms.DataGridViewTextBoxColumn column23;
        private System.Windows.Forms.DataGridViewTextBoxColumn column24;
        private System.Windows.Forms.DataGridViewTextBoxColumn column25;
        private System.Windows.Forms.DataGridViewTextBoxColumn column26;
        private System.Windows.Forms.DataGridViewTextBoxColumn column27;
        private System.Windows.Forms.DataGridViewTextBoxColumn column28;
        private System.Windows.Forms.DataGridViewTextBoxColumn column29;
        private System.Windows.Forms.DataGridViewTextBoxColumn column30;
        private System.Windows.Forms.DataGridViewTextBoxColumn column31;
        private System.Windows.Forms.DataGridViewTextBoxColumn column32;
        private System.Windows.Forms.DataGridViewTextBoxColumn column33;
        private System.Windows.Forms.DataGridViewTextBoxColumn column34;
        private System.Windows.Forms.DataGridViewTextBoxColumn column35;
        private System.Windows.Forms.DataGridViewTextBoxColumn column36;
        private System.Windows.Forms.DataGridViewTextBoxColumn column37;
        private System.Windows.Forms.DataGridViewTextBoxColumn column38;
        private System.Windows.Forms.DataGridViewLinkColumn column39;
        private System.Windows.Forms.DataGridViewTextBoxColumn column40;
        private System.Windows.Forms.DataGridViewTextBoxColumn column41;
        private System.Windows.Forms.DataGridViewTextBoxColumn column42;
        private System.Windows.Forms.DataGridViewLinkColumn column43;
        private System.Windows.Forms.DataGridViewTextBoxColumn column44;
        private System.Windows.Forms.DataGridViewTextBoxColumn column45;
        private System.Windows.Forms.DataGridViewTextBoxColumn column46;
        private System.Windows.Forms.DataGridViewTextBoxColumn column47;
        private System.Windows.Forms.DataGridViewTextBoxColumn column48;
        private System.Windows.Forms.DataGridViewTextBoxColumn column49;
        private System.Windows.Forms.DataGridViewTextBoxColumn column50;
        private System.Windows.Forms.DataGridViewTextBoxColumn column51;
        private System.Windows.Forms.DataGridViewTextBoxColumn column52;
        private System.Windows.Forms.DataGridViewTextBoxColumn column53;
        private System.Windows.Forms.DataGridViewTextBoxColumn column54;
        private System.Windows.Forms.BindingSource historyBindingSource;
        private SolteTro.LR.HistoryData.ViewDSSqlite viewDSSqlite;
        private System.Windows.Forms.Panel tabPanel;
        private System.Windows.Forms.TabControl mainTabControl;
        private System.Windows.Forms.TabPage browserTabPage;
        private MyWebBrowser webBrowser;
        private System.Windows.Forms.ContextMenuStrip browserContextMenu;
        private System.Windows.Forms.ToolStripMenuItem menuItem4;
        private System.Windows.Forms.ToolStripMenuItem menuItem5;
        private System.Windows.Forms.ToolStripMenuItem menuItem6;
        private System.Windows.Forms.ToolStripMenuItem menuItem7;
        private System.Windows.Forms.ToolStripSeparator menuSeparator1;
        private System.Windows.Forms.ToolStripMenuItem menuItem8;
        private System.Windows.Forms.ToolStripMenuItem menuItem9;
        private System.Windows.Forms.TabPage replayTabPage;
        private System.Windows.Forms.SplitContainer replaySplitContainer;
        private HistoryReplay historyReplay;
        private System.Windows.Forms.TabPage extraTabPage1;
        private System.Windows.Forms.TabPage extraTabPage2;
        private System.Windows.Forms.TabPage clientTabPage;
        private CRM.Manage.UC.UCClientInFoMainPage clientInfoMainPage;
        private UserControl_MyContactsHistory contactsHistoryControl;
        private System.Windows.Forms.TabPage historyTabPage;
        private SolteTro.LR.feydj.Historyfeydj historyFeydj;
        private System.ComponentModel.BackgroundWorker backgroundWorker;
        private System.Windows.Forms.Timer timer;
        private System.Windows.Forms.StatusStrip statusStrip;
        private System.Windows.Forms.ToolStripStatusLabel statusLabel;
        private System.Windows.Forms.ToolStripProgressBar progressBar;
        private SolteTro.LR.DS.HistoryCacheDS historyCacheDS;
        private System.Windows.Forms.ToolStrip mainToolStrip;
        private System.Windows.Forms.ToolStripButton button10;
        private System.Windows.Forms.ToolStripDropDownButton button2;
        private System.Windows.Forms.ToolStripMenuItem menuItem1;
        private System.Windows.Forms.ToolStripMenuItem menuItem2;
        private System.Windows.Forms.ToolStripButton button1;
        private System.Windows.Forms.ToolStripButton button8;
        private System.Windows.Forms.ToolStripButton button5;
        private System.Windows.Forms.ToolStripButton button4;
        private System.Windows.Forms.ToolStripButton button6;
        private System.Windows.Forms.ToolStripButton button7;
        private System.Windows.Forms.ToolStripButton button3;
        private System.Windows.Forms.ToolStripButton button9;
        private System.Windows.Forms.ToolStripButton button11;
        private System.Windows.Forms.ToolStripButton button12;
        private System.Windows.Forms.ToolStripButton button13;
        private System.Windows.Forms.ToolStripButton button14;
        private System.Windows.Forms.ToolStripButton button15;
        private System.Windows.Forms.ToolStripButton button16;
        private System.Windows.Forms.ToolStripButton button17;
        private System.Windows.Forms.ToolStrip filterToolStrip;
        private System.Windows.Forms.ToolStripComboBox toolStripComboBox1;
        private System.Windows.Forms.ToolStripLabel toolStripLabel1;
        private System.Windows.Forms.ToolStripLabel toolStripLabel2;
        private System.Windows.Forms.ToolStripLabel toolStripLabel3;
        private System.Windows.Forms.ToolStripButton toolStripButton1;
        private System.Windows.Forms.ToolStripDropDownButton toolStripDropDownButton1;
        private System.Windows.Forms.ContextMenuStrip dropDownMenu;
        private System.Windows.Forms.ToolStripMenuItem menuItem3;
        private System.Windows.Forms.ToolStripComboBox toolStripComboBox2;
        private System.Windows.Forms.ToolStripButton toolStripButton2;
        private System.Windows.Forms.ToolStrip searchToolStrip;
        private System.Windows.Forms.ToolStripLabel toolStripLabel4;
        private System.Windows.Forms.ToolStripTextBox toolStripTextBox1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripLabel toolStripLabel5;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripTextBox toolStripTextBox2;
        private System.Windows.Forms.Panel messagePanel;
        private System.Windows.Forms.Label messageLabel;
    }
}
