using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace WeiXin.Config
{
    public partial class UCResponseMessageConfig : StaticMethod.UCWeiXinConfigBase
    {
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(UCResponseMessageConfig));
            this.splitContainer = new SplitContainer();
            this.editGroupBox = new GroupBox();
            this.keyCheckBox = new CheckBox();
            this.matchCheckBox = new CheckBox();
            this.nameComboBox = new ComboBox();
            this.typeComboBox = new ComboBox();
            this.tabPanel = new Panel();
            this.tabControl = new TabControl();
            this.messageTabPage = new TabPage();
            this.messagePanel = new Panel();
            this.textTabPage = new TabPage();
            this.contentTextBox = new TextBox();
            this.previewTabPage = new TabPage();
            this.previewBrowser = new WebBrowser();
            this.imageList = new ImageList(this.components);
            this.isEnabledCheck = new CheckBox();
            this.optionsLabel = new Label();
            this.sortNumber = new NumericUpDown();
            this.sortLabel = new Label();
            this.typeLabel = new Label();
            this.nameLabel = new Label();
            this.gridPanel = new Panel();
            this.configGrid = new DataGridView();
            this.column1 = new DataGridViewTextBoxColumn();
            this.column2 = new DataGridViewCheckBoxColumn();
            this.column3 = new DataGridViewCheckBoxColumn();
            this.column4 = new DataGridViewCheckBoxColumn();
            this.column5 = new DataGridViewTextBoxColumn();
            this.column6 = new DataGridViewTextBoxColumn();
            this.column7 = new DataGridViewTextBoxColumn();
            this.column8 = new DataGridViewTextBoxColumn();
            this.gridToolStrip = new ToolStrip();
            this.statusLabel = new ToolStripLabel();
            this.gridButton1 = new ToolStripButton();
            this.gridButton2 = new ToolStripButton();
            this.gridSeparator1 = new ToolStripSeparator();
            this.gridLabel1 = new ToolStripLabel();
            this.gridLabel2 = new ToolStripLabel();
            this.gridLabel3 = new ToolStripLabel();
            this.gridLabel4 = new ToolStripLabel();
            this.gridLabel5 = new ToolStripLabel();
            this.gridSeparator2 = new ToolStripSeparator();
            this.gridButton3 = new ToolStripButton();
            this.gridButton4 = new ToolStripButton();
            this.gridSeparator3 = new ToolStripSeparator();
            this.gridLabel6 = new ToolStripLabel();
            this.gridLabel7 = new ToolStripLabel();
            this.gridSeparator4 = new ToolStripSeparator();
            this.gridLabel8 = new ToolStripLabel();
            this.gridLabel9 = new ToolStripLabel();
            this.gridSeparator5 = new ToolStripSeparator();
            this.mainToolStrip = new ToolStrip();
            this.mainSeparator1 = new ToolStripSeparator();
            this.toolButton = new ToolStripButton();
            this.mainSeparator2 = new ToolStripSeparator();
            this.actionButton = new ToolStripButton();
            this.mainSeparator3 = new ToolStripSeparator();
            this.secondaryButton = new ToolStripButton();
            this.mainSeparator4 = new ToolStripSeparator();
            this.primaryButton = new ToolStripButton();
            this.mainSeparator5 = new ToolStripSeparator();
            this.filterComboBox = new ToolStripComboBox();
            this.mainSeparator6 = new ToolStripSeparator();
            this.optionButton = new ToolStripButton();
            this.mainSeparator7 = new ToolStripSeparator();
            this.modeComboBox = new ToolStripComboBox();
            this.mainSeparator8 = new ToolStripSeparator();
            this.splitContainer.Panel1.SuspendLayout();
            this.splitContainer.Panel2.SuspendLayout();
            this.splitContainer.SuspendLayout();
            this.editGroupBox.SuspendLayout();
            this.tabPanel.SuspendLayout();
            this.tabControl.SuspendLayout();
            this.messageTabPage.SuspendLayout();
            this.textTabPage.SuspendLayout();
            this.previewTabPage.SuspendLayout();
            ((ISupportInitialize)(this.sortNumber)).BeginInit();
            this.gridPanel.SuspendLayout();
            ((ISupportInitialize)(this.configGrid)).BeginInit();
            this.gridToolStrip.SuspendLayout();
            this.mainToolStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer
            // 
            this.splitContainer.Dock = DockStyle.Fill;
            this.splitContainer.FixedPanel = FixedPanel.Panel1;
            this.splitContainer.Location = new Point(0, 31);
            this.splitContainer.Name = GetValueByIndex(6342);
            this.splitContainer.Panel1.Controls.Add(this.editGroupBox);
            this.splitContainer.Panel2.Controls.Add(this.gridPanel);
            this.splitContainer.Panel2.Controls.Add(this.gridToolStrip);
            this.splitContainer.Size = new Size(800, 369);
            this.splitContainer.SplitterDistance = 301;
            this.splitContainer.TabIndex = 0;
            // 
            // editGroupBox
            // 
            this.editGroupBox.Controls.Add(this.keyCheckBox);
            this.editGroupBox.Controls.Add(this.matchCheckBox);
            this.editGroupBox.Controls.Add(this.nameComboBox);
            this.editGroupBox.Controls.Add(this.typeComboBox);
            this.editGroupBox.Controls.Add(this.tabPanel);
            this.editGroupBox.Controls.Add(this.isEnabledCheck);
            this.editGroupBox.Controls.Add(this.optionsLabel);
            this.editGroupBox.Controls.Add(this.sortNumber);
            this.editGroupBox.Controls.Add(this.sortLabel);
            this.editGroupBox.Controls.Add(this.typeLabel);
            this.editGroupBox.Controls.Add(this.nameLabel);
            this.editGroupBox.Dock = DockStyle.Fill;
            this.editGroupBox.Location = new Point(0, 0);
            this.editGroupBox.Name = GetValueByIndex(10114);
            this.editGroupBox.Size = new Size(301, 369);
            this.editGroupBox.TabIndex = 1;
            this.editGroupBox.TabStop = false;
            this.editGroupBox.Text = GetValueByIndex(275546);
            // 
            // keyCheckBox
            // 
            this.keyCheckBox.AutoSize = true;
            this.keyCheckBox.ForeColor = GetCheckBoxForeColor();
            this.keyCheckBox.Location = new Point(220, 118);
            this.keyCheckBox.Name = GetValueByIndex(275562);
            this.keyCheckBox.Size = new Size(50, 18);
            this.keyCheckBox.TabIndex = 24;
            this.keyCheckBox.Text = GetValueByIndex(275600);
            this.keyCheckBox.UseVisualStyleBackColor = true;
            this.keyCheckBox.Visible = false;
            // 
            // matchCheckBox
            // 
            this.matchCheckBox.AutoSize = true;
            this.matchCheckBox.ForeColor = GetCheckBoxForeColor();
            this.matchCheckBox.Location = new Point(126, 118);
            this.matchCheckBox.Name = GetValueByIndex(275608);
            this.matchCheckBox.Size = new Size(74, 18);
            this.matchCheckBox.TabIndex = 23;
            this.matchCheckBox.Text = GetValueByIndex(275634);
            this.matchCheckBox.UseVisualStyleBackColor = true;
            // 
            // nameComboBox
            // 
            this.nameComboBox.FormattingEnabled = true;
            this.nameComboBox.Location = new Point(81, 55);
            this.nameComboBox.Name = GetValueByIndex(275646);
            this.nameComboBox.Size = new Size(176, 22);
            this.nameComboBox.TabIndex = 22;
            // 
            // typeComboBox
            // 
            this.typeComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.typeComboBox.FormattingEnabled = true;
            this.typeComboBox.Location = new Point(81, 25);
            this.typeComboBox.Name = GetValueByIndex(275662);
            this.typeComboBox.Size = new Size(176, 22);
            this.typeComboBox.TabIndex = 21;
            // 
            // tabPanel
            // 
            this.tabPanel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.tabPanel.Controls.Add(this.tabControl);
            this.tabPanel.Location = new Point(4, 153);
            this.tabPanel.Name = GetValueByIndex(9838);
            this.tabPanel.Size = new Size(292, 213);
            this.tabPanel.TabIndex = 20;
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.messageTabPage);
            this.tabControl.Controls.Add(this.textTabPage);
            this.tabControl.Controls.Add(this.previewTabPage);
            this.tabControl.Dock = DockStyle.Fill;
            this.tabControl.ImageList = this.imageList;
            this.tabControl.ItemSize = new Size(36, 35);
            this.tabControl.Location = new Point(0, 0);
            this.tabControl.Name = GetValueByIndex(275686);
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new Size(292, 213);
            this.tabControl.TabIndex = 0;
            // 
            // messageTabPage
            // 
            this.messageTabPage.AutoScroll = true;
            this.messageTabPage.Controls.Add(this.messagePanel);
            this.messageTabPage.ImageIndex = 2;
            this.messageTabPage.Location = new Point(4, 39);
            this.messageTabPage.Name = GetValueByIndex(275708);
            this.messageTabPage.Padding = new Padding(3);
            this.messageTabPage.Size = new Size(284, 170);
            this.messageTabPage.TabIndex = 0;
            this.messageTabPage.Text = GetValueByIndex(262784);
            this.messageTabPage.UseVisualStyleBackColor = true;
            // 
            // messagePanel
            // 
            this.messagePanel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.messagePanel.AutoScroll = true;
            this.messagePanel.Location = new Point(2, 0);
            this.messagePanel.Name = GetValueByIndex(275736);
            this.messagePanel.Size = new Size(280, 167);
            this.messagePanel.TabIndex = 1;
            // 
            // textTabPage
            // 
            this.textTabPage.Controls.Add(this.contentTextBox);
            this.textTabPage.ImageIndex = 3;
            this.textTabPage.Location = new Point(4, 39);
            this.textTabPage.Name = GetValueByIndex(275764);
            this.textTabPage.Padding = new Padding(3);
            this.textTabPage.Size = new Size(284, 170);
            this.textTabPage.TabIndex = 1;
            this.textTabPage.Text = GetValueByIndex(153258);
            this.textTabPage.UseVisualStyleBackColor = true;
            // 
            // contentTextBox
            // 
            this.contentTextBox.Dock = DockStyle.Fill;
            this.contentTextBox.Location = new Point(3, 3);
            this.contentTextBox.Margin = new Padding(5);
            this.contentTextBox.Multiline = true;
            this.contentTextBox.Name = GetValueByIndex(153972);
            this.contentTextBox.ScrollBars = ScrollBars.Both;
            this.contentTextBox.Size = new Size(278, 164);
            this.contentTextBox.TabIndex = 22;
            // 
            // previewTabPage
            // 
            this.previewTabPage.Controls.Add(this.previewBrowser);
            this.previewTabPage.ImageIndex = 4;
            this.previewTabPage.Location = new Point(4, 39);
            this.previewTabPage.Name = GetValueByIndex(275786);
            this.previewTabPage.Padding = new Padding(3);
            this.previewTabPage.Size = new Size(284, 170);
            this.previewTabPage.TabIndex = 2;
            this.previewTabPage.Text = GetValueByIndex(275804);
            this.previewTabPage.UseVisualStyleBackColor = true;
            // 
            // previewBrowser
            // 
            this.previewBrowser.Dock = DockStyle.Fill;
            this.previewBrowser.Location = new Point(3, 3);
            this.previewBrowser.MinimumSize = new Size(20, 20);
            this.previewBrowser.Name = GetValueByIndex(14974);
            this.previewBrowser.Size = new Size(278, 164);
            this.previewBrowser.TabIndex = 2;
            this.previewBrowser.DocumentCompleted += new WebBrowserDocumentCompletedEventHandler(this.OnPreviewDocumentCompleted);
            // 
            // imageList
            // 
            this.imageList.ImageStream = (ImageListStreamer)resources.GetObject(GetValueByIndex(6650));
            this.imageList.TransparentColor = Color.Transparent;
            this.imageList.Images.SetKeyName(0, GetValueByIndex(6692));
            this.imageList.Images.SetKeyName(1, GetValueByIndex(6718));
            this.imageList.Images.SetKeyName(2, GetValueByIndex(6738));
            this.imageList.Images.SetKeyName(3, GetValueByIndex(6760));
            this.imageList.Images.SetKeyName(4, GetValueByIndex(6780));
            // 
            // isEnabledCheck
            // 
            this.isEnabledCheck.AutoSize = true;
            this.isEnabledCheck.Location = new Point(80, 120);
            this.isEnabledCheck.Name = GetValueByIndex(10144);
            this.isEnabledCheck.Size = new Size(15, 14);
            this.isEnabledCheck.TabIndex = 15;
            this.isEnabledCheck.UseVisualStyleBackColor = true;
            // 
            // optionsLabel
            // 
            this.optionsLabel.AutoSize = true;
            this.optionsLabel.Location = new Point(7, 119);
            this.optionsLabel.Name = GetValueByIndex(7880);
            this.optionsLabel.Size = new Size(67, 14);
            this.optionsLabel.TabIndex = 13;
            this.optionsLabel.Text = GetValueByIndex(10164);
            // 
            // sortNumber
            // 
            this.sortNumber.Location = new Point(81, 88);
            this.sortNumber.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
            this.sortNumber.Name = GetValueByIndex(10178);
            this.sortNumber.Size = new Size(86, 22);
            this.sortNumber.TabIndex = 14;
            this.sortNumber.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // sortLabel
            // 
            this.sortLabel.AutoSize = true;
            this.sortLabel.Location = new Point(29, 90);
            this.sortLabel.Name = GetValueByIndex(7914);
            this.sortLabel.Size = new Size(43, 14);
            this.sortLabel.TabIndex = 13;
            this.sortLabel.Text = GetValueByIndex(10210);
            // 
            // typeLabel
            // 
            this.typeLabel.AutoSize = true;
            this.typeLabel.Location = new Point(16, 28);
            this.typeLabel.Name = GetValueByIndex(7948);
            this.typeLabel.Size = new Size(67, 14);
            this.typeLabel.TabIndex = 0;
            this.typeLabel.Text = GetValueByIndex(275812);
            this.typeLabel.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // nameLabel
            // 
            this.nameLabel.AutoSize = true;
            this.nameLabel.Location = new Point(28, 58);
            this.nameLabel.Name = GetValueByIndex(7738);
            this.nameLabel.Size = new Size(55, 14);
            this.nameLabel.TabIndex = 0;
            this.nameLabel.Text = GetValueByIndex(275826);
            // 
            // gridPanel
            // 
            this.gridPanel.Controls.Add(this.configGrid);
            this.gridPanel.Dock = DockStyle.Fill;
            this.gridPanel.Location = new Point(0, 0);
            this.gridPanel.Name = GetValueByIndex(10326);
            this.gridPanel.Size = new Size(495, 344);
            this.gridPanel.TabIndex = 3;
            // 
            // configGrid
            // 
            this.configGrid.AllowUserToAddRows = false;
            this.configGrid.AllowUserToDeleteRows = false;
            this.configGrid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.configGrid.Columns.AddRange(new DataGridViewColumn[] {
                this.column1,
                this.column2,
                this.column3,
                this.column4,
                this.column5,
                this.column6,
                this.column7,
                this.column8});
            this.configGrid.Dock = DockStyle.Fill;
            this.configGrid.Location = new Point(0, 0);
            this.configGrid.Name = GetValueByIndex(10342);
            this.configGrid.ReadOnly = true;
            this.configGrid.RowHeadersVisible = false;
            this.configGrid.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.AutoSizeToFirstHeader;
            this.configGrid.RowTemplate.Height = 23;
            this.configGrid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.configGrid.Size = new Size(495, 344);
            this.configGrid.TabIndex = 0;
            // 
            // column1
            // 
            this.column1.DataPropertyName = GetValueByIndex(275838);
            this.column1.HeaderText = GetValueByIndex(8804);
            this.column1.Name = GetValueByIndex(10360);
            this.column1.ReadOnly = true;
            this.column1.Visible = false;
            // 
            // column2
            // 
            this.column2.DataPropertyName = GetValueByIndex(9262);
            this.column2.HeaderText = GetValueByIndex(191704);
            this.column2.Name = GetValueByIndex(207206);
            this.column2.ReadOnly = true;
            this.column2.Width = 40;
            // 
            // column3
            // 
            this.column3.DataPropertyName = GetValueByIndex(275858);
            this.column3.HeaderText = GetValueByIndex(269440);
            this.column3.Name = GetValueByIndex(275880);
            this.column3.ReadOnly = true;
            this.column3.Width = 40;
            // 
            // column4
            // 
            this.column4.DataPropertyName = GetValueByIndex(275908);
            this.column4.HeaderText = GetValueByIndex(275600);
            this.column4.Name = GetValueByIndex(275942);
            this.column4.ReadOnly = true;
            this.column4.Width = 40;
            // 
            // column5
            // 
            this.column5.DataPropertyName = GetValueByIndex(275982);
            this.column5.HeaderText = GetValueByIndex(276010);
            this.column5.Name = GetValueByIndex(276026);
            this.column5.ReadOnly = true;
            this.column5.Width = 120;
            // 
            // column6
            // 
            this.column6.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.column6.DataPropertyName = GetValueByIndex(276050);
            this.column6.HeaderText = GetValueByIndex(276084);
            this.column6.Name = GetValueByIndex(276094);
            this.column6.ReadOnly = true;
            // 
            // column7
            // 
            this.column7.DataPropertyName = GetValueByIndex(10522);
            this.column7.HeaderText = GetValueByIndex(193398);
            this.column7.Name = GetValueByIndex(10552);
            this.column7.ReadOnly = true;
            this.column7.Width = 80;
            // 
            // column8
            // 
            this.column8.DataPropertyName = GetValueByIndex(10578);
            this.column8.HeaderText = GetValueByIndex(219198);
            this.column8.Name = GetValueByIndex(10614);
            this.column8.ReadOnly = true;
            // 
            // gridToolStrip
            // 
            this.gridToolStrip.Dock = DockStyle.Bottom;
            this.gridToolStrip.Items.AddRange(new ToolStripItem[] {
                this.statusLabel,
                this.gridButton1,
                this.gridButton2,
                this.gridSeparator1,
                this.gridLabel1,
                this.gridLabel2,
                this.gridLabel3,
                this.gridLabel4,
                this.gridLabel5,
                this.gridSeparator2,
                this.gridButton3,
                this.gridButton4,
                this.gridSeparator3,
                this.gridLabel6,
                this.gridLabel7,
                this.gridSeparator4,
                this.gridLabel8,
                this.gridLabel9,
                this.gridSeparator5});
            this.gridToolStrip.Location = new Point(0, 344);
            this.gridToolStrip.Name = GetValueByIndex(10644);
            this.gridToolStrip.Size = new Size(495, 25);
            this.gridToolStrip.TabIndex = 2;
            this.gridToolStrip.Text = GetValueByIndex(10664);
            this.gridToolStrip.ItemClicked += new ToolStripItemClickedEventHandler(this.OnGridToolStripItemClicked);
            // 
            // statusLabel
            // 
            this.statusLabel.Alignment = ToolStripItemAlignment.Right;
            this.statusLabel.Name = GetValueByIndex(10688);
            this.statusLabel.Size = new Size(0, 22);
            // 
            // gridButton1
            // 
            this.gridButton1.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.gridButton1.Image = GetGridButton1Image();
            this.gridButton1.ImageTransparentColor = Color.Magenta;
            this.gridButton1.Name = GetValueByIndex(10714);
            this.gridButton1.Size = new Size(23, 22);
            this.gridButton1.Text = GetValueByIndex(10744);
            // 
            // gridButton2
            // 
            this.gridButton2.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.gridButton2.Image = GetGridButton2Image();
            this.gridButton2.ImageTransparentColor = Color.Magenta;
            this.gridButton2.Name = GetValueByIndex(10752);
            this.gridButton2.Size = new Size(23, 22);
            this.gridButton2.Text = GetValueByIndex(10778);
            // 
            // gridSeparator1
            // 
            this.gridSeparator1.Name = GetValueByIndex(4138);
            this.gridSeparator1.Size = new Size(6, 25);
            // 
            // gridLabel1
            // 
            this.gridLabel1.Name = GetValueByIndex(10788);
            this.gridLabel1.Size = new Size(20, 22);
            this.gridLabel1.Text = GetValueByIndex(10822);
            // 
            // gridLabel2
            // 
            this.gridLabel2.Name = GetValueByIndex(10828);
            this.gridLabel2.Size = new Size(15, 22);
            this.gridLabel2.Text = GetValueByIndex(10860);
            // 
            // gridLabel3
            // 
            this.gridLabel3.Name = GetValueByIndex(10866);
            this.gridLabel3.Size = new Size(37, 22);
            this.gridLabel3.Text = GetValueByIndex(10900);
            // 
            // gridLabel4
            // 
            this.gridLabel4.Name = GetValueByIndex(10910);
            this.gridLabel4.Size = new Size(15, 22);
            this.gridLabel4.Text = GetValueByIndex(10860);
            // 
            // gridLabel5
            // 
            this.gridLabel5.Name = GetValueByIndex(10942);
            this.gridLabel5.Size = new Size(20, 22);
            this.gridLabel5.Text = GetValueByIndex(10976);
            // 
            // gridSeparator2
            // 
            this.gridSeparator2.Name = GetValueByIndex(8506);
            this.gridSeparator2.Size = new Size(6, 25);
            // 
            // gridButton3
            // 
            this.gridButton3.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.gridButton3.Image = GetGridButton3Image();
            this.gridButton3.ImageTransparentColor = Color.Magenta;
            this.gridButton3.Name = GetValueByIndex(10982);
            this.gridButton3.Size = new Size(23, 22);
            this.gridButton3.Text = GetValueByIndex(11012);
            // 
            // gridButton4
            // 
            this.gridButton4.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.gridButton4.Image = GetGridButton4Image();
            this.gridButton4.ImageTransparentColor = Color.Magenta;
            this.gridButton4.Name = GetValueByIndex(11022);
            this.gridButton4.Size = new Size(23, 22);
            this.gridButton4.Text = GetValueByIndex(11052);
            // 
            // gridSeparator3
            // 
            this.gridSeparator3.Name = GetValueByIndex(11060);
            this.gridSeparator3.Size = new Size(6, 25);
            // 
            // gridLabel6
            // 
            this.gridLabel6.Name = GetValueByIndex(11102);
            this.gridLabel6.Size = new Size(15, 22);
            this.gridLabel6.Text = GetValueByIndex(6962);
            // 
            // gridLabel7
            // 
            this.gridLabel7.Name = GetValueByIndex(11132);
            this.gridLabel7.Size = new Size(20, 22);
            this.gridLabel7.Text = GetValueByIndex(11166);
            // 
            // gridSeparator4
            // 
            this.gridSeparator4.Name = GetValueByIndex(11172);
            this.gridSeparator4.Size = new Size(6, 25);
            // 
            // gridLabel8
            // 
            this.gridLabel8.Name = GetValueByIndex(11214);
            this.gridLabel8.Size = new Size(15, 22);
            this.gridLabel8.Text = GetValueByIndex(6962);
            // 
            // gridLabel9
            // 
            this.gridLabel9.Name = GetValueByIndex(11242);
            this.gridLabel9.Size = new Size(32, 22);
            this.gridLabel9.Text = GetValueByIndex(11276);
            // 
            // gridSeparator5
            // 
            this.gridSeparator5.Name = GetValueByIndex(11284);
            this.gridSeparator5.Size = new Size(6, 25);
            // 
            // mainToolStrip
            // 
            this.mainToolStrip.ImageScalingSize = new Size(24, 24);
            this.mainToolStrip.Items.AddRange(new ToolStripItem[] {
                this.mainSeparator1,
                this.toolButton,
                this.mainSeparator2,
                this.actionButton,
                this.mainSeparator3,
                this.secondaryButton,
                this.mainSeparator4,
                this.primaryButton,
                this.mainSeparator5,
                this.filterComboBox,
                this.mainSeparator6,
                this.optionButton,
                this.mainSeparator7,
                this.modeComboBox,
                this.mainSeparator8});
            this.mainToolStrip.Location = new Point(0, 0);
            this.mainToolStrip.Name = GetValueByIndex(6004);
            this.mainToolStrip.Size = new Size(800, 31);
            this.mainToolStrip.TabIndex = 0;
            this.mainToolStrip.Text = GetValueByIndex(6022);
            this.mainToolStrip.ItemClicked += new ToolStripItemClickedEventHandler(this.OnMainToolStripItemClicked);
            // 
            // mainSeparator1
            // 
            this.mainSeparator1.Name = GetValueByIndex(186758);
            this.mainSeparator1.Size = new Size(6, 31);
            // 
            // toolButton
            // 
            this.toolButton.ImageTransparentColor = Color.Magenta;
            this.toolButton.Name = GetValueByIndex(207228);
            this.toolButton.Size = new Size(60, 28);
            this.toolButton.Tag = GetValueByIndex(207264);
            this.toolButton.Text = GetValueByIndex(193836);
            // 
            // mainSeparator2
            // 
            this.mainSeparator2.Name = GetValueByIndex(207738);
            this.mainSeparator2.Size = new Size(6, 31);
            // 
            // actionButton
            // 
            this.actionButton.Image = (Image)resources.GetObject(GetValueByIndex(9708));
            this.actionButton.ImageTransparentColor = Color.Magenta;
            this.actionButton.Name = GetValueByIndex(9638);
            this.actionButton.Size = new Size(60, 28);
            this.actionButton.Text = GetValueByIndex(9740);
            // 
            // mainSeparator3
            // 
            this.mainSeparator3.Name = GetValueByIndex(207502);
            this.mainSeparator3.Size = new Size(6, 31);
            // 
            // secondaryButton
            // 
            this.secondaryButton.Image = (Image)resources.GetObject(GetValueByIndex(276110));
            this.secondaryButton.ImageTransparentColor = Color.Magenta;
            this.secondaryButton.Name = GetValueByIndex(207782);
            this.secondaryButton.Size = new Size(60, 28);
            this.secondaryButton.Tag = GetValueByIndex(207724);
            this.secondaryButton.Text = GetValueByIndex(5022);
            // 
            // mainSeparator4
            // 
            this.mainSeparator4.Name = GetValueByIndex(207680);
            this.mainSeparator4.Size = new Size(6, 31);
            // 
            // primaryButton
            // 
            this.primaryButton.Image = (Image)resources.GetObject(GetValueByIndex(9748));
            this.primaryButton.ImageTransparentColor = Color.Magenta;
            this.primaryButton.Name = GetValueByIndex(9658);
            this.primaryButton.Size = new Size(60, 28);
            this.primaryButton.Tag = GetValueByIndex(207724);
            this.primaryButton.Text = GetValueByIndex(9786);
            // 
            // mainSeparator5
            // 
            this.mainSeparator5.Name = GetValueByIndex(207278);
            this.mainSeparator5.Size = new Size(6, 31);
            // 
            // filterComboBox
            // 
            this.filterComboBox.Name = GetValueByIndex(276144);
            this.filterComboBox.Size = new Size(200, 31);
            // 
            // mainSeparator6
            // 
            this.mainSeparator6.Name = GetValueByIndex(207544);
            this.mainSeparator6.Size = new Size(6, 31);
            // 
            // optionButton
            // 
            this.optionButton.Image = (Image)resources.GetObject(GetValueByIndex(11842));
            this.optionButton.ImageTransparentColor = Color.Magenta;
            this.optionButton.Name = GetValueByIndex(11814);
            this.optionButton.Size = new Size(60, 28);
            this.optionButton.Tag = GetValueByIndex(207724);
            this.optionButton.Text = GetValueByIndex(11882);
            // 
            // mainSeparator7
            // 
            this.mainSeparator7.Name = GetValueByIndex(9962);
            this.mainSeparator7.Size = new Size(6, 31);
            // 
            // modeComboBox
            // 
            this.modeComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.modeComboBox.FlatStyle = FlatStyle.Standard;
            this.modeComboBox.Name = GetValueByIndex(276168);
            this.modeComboBox.Size = new Size(121, 31);
            // 
            // mainSeparator8
            // 
            this.mainSeparator8.Name = GetValueByIndex(186802);
            this.mainSeparator8.Size = new Size(6, 31);
            // 
            // UCResponseMessageConfig
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.AutoScroll = true;
            this.BackColor = GetControlBackColor();
            this.Controls.Add(this.splitContainer);
            this.Controls.Add(this.mainToolStrip);
            this.Name = GetValueByIndex(276196);
            this.Size = new Size(800, 400);
            this.splitContainer.Panel1.ResumeLayout(false);
            this.splitContainer.Panel2.ResumeLayout(false);
            this.splitContainer.Panel2.PerformLayout();
            this.splitContainer.ResumeLayout(false);
            this.editGroupBox.ResumeLayout(false);
            this.editGroupBox.PerformLayout();
            this.tabPanel.ResumeLayout(false);
            this.tabControl.ResumeLayout(false);
            this.messageTabPage.ResumeLayout(false);
            this.textTabPage.ResumeLayout(false);
            this.textTabPage.PerformLayout();
            this.previewTabPage.ResumeLayout(false);
            ((ISupportInitialize)(this.sortNumber)).EndInit();
            this.gridPanel.ResumeLayout(false);
            ((ISupportInitialize)(this.configGrid)).EndInit();
            this.gridToolStrip.ResumeLayout(false);
            this.gridToolStrip.PerformLayout();
            this.mainToolStrip.ResumeLayout(false);
            this.mainToolStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
