using System;
using System.Collections.Generic;

namespace WeiXin
{
    public partial class WeiXinHistoryMessageView : System.Windows.Forms.Form
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WeiXinHistoryMessageView));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.MainToolStrip = new System.Windows.Forms.ToolStrip();
            this.FilterComboBox = new System.Windows.Forms.ToolStripComboBox();
            this.qrcodeComboBox = new System.Windows.Forms.ToolStripComboBox();
            this.GroupComboBox = new System.Windows.Forms.ToolStripComboBox();
            this.periodComboBox = new System.Windows.Forms.ToolStripComboBox();
            this.typeComboBox = new System.Windows.Forms.ToolStripComboBox();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.syncButton = new System.Windows.Forms.ToolStripButton();
            this.downloadButton = new System.Windows.Forms.ToolStripButton();
            this.exportButton = new System.Windows.Forms.ToolStripButton();
            this.filterDropDownButton = new System.Windows.Forms.ToolStripDropDownButton();
            this.filterMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.filterMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.MainSplitter = new System.Windows.Forms.SplitContainer();
            this.SearchBox = new System.Windows.Forms.TextBox();
            this.extraButton = new System.Windows.Forms.Button();
            this.weixinButton = new System.Windows.Forms.Button();
            this.QueryButton = new System.Windows.Forms.Button();
            this.imageButton = new System.Windows.Forms.Button();
            this.actionButton = new System.Windows.Forms.Button();
            this.highlightCheckBox = new System.Windows.Forms.CheckBox();
            this.StartDatePicker = new System.Windows.Forms.DateTimePicker();
            this.titleLabel = new System.Windows.Forms.Label();
            this.EndDatePicker = new System.Windows.Forms.DateTimePicker();
            this.dateSeparatorLabel = new System.Windows.Forms.Label();
            this.optionCheckBox = new System.Windows.Forms.CheckBox();
            this.searchLabel = new System.Windows.Forms.Label();
            this.bodySplitter = new System.Windows.Forms.SplitContainer();
            this.headerPanel = new System.Windows.Forms.Panel();
            this.headerTitleLabel = new System.Windows.Forms.Label();
            this.headerValueLabel = new System.Windows.Forms.Label();
            this.ContentSplitter = new System.Windows.Forms.SplitContainer();
            this.MessageGrid = new System.Windows.Forms.DataGridView();
            this.column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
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
            this.clientTabControl = new System.Windows.Forms.TabControl();
            this.contentPage = new System.Windows.Forms.TabPage();
            this.contentBrowser = new System.Windows.Forms.WebBrowser();
            this.clientPage = new System.Windows.Forms.TabPage();
            this.clientInfoPage = new CRM.Manage.UC.UCClientInFoMainPage();
            this.StatusToolStrip = new System.Windows.Forms.ToolStrip();
            this.ProgressBar = new System.Windows.Forms.ToolStripProgressBar();
            this.statusLabel = new System.Windows.Forms.ToolStripLabel();
            this.firstPageButton = new System.Windows.Forms.ToolStripButton();
            this.prevPageButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.pageIndexPrefixLabel = new System.Windows.Forms.ToolStripLabel();
            this.pageIndexLabel = new System.Windows.Forms.ToolStripLabel();
            this.pageCountPrefixLabel = new System.Windows.Forms.ToolStripLabel();
            this.pageCountLabel = new System.Windows.Forms.ToolStripLabel();
            this.pageCountSuffixLabel = new System.Windows.Forms.ToolStripLabel();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.nextPageButton = new System.Windows.Forms.ToolStripButton();
            this.lastPageButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.totalCountPrefixLabel = new System.Windows.Forms.ToolStripLabel();
            this.totalCountLabel = new System.Windows.Forms.ToolStripLabel();
            this.totalCountSuffixLabel = new System.Windows.Forms.ToolStripLabel();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.elapsedTimeLabel = new System.Windows.Forms.ToolStripLabel();
            this.elapsedUnitLabel = new System.Windows.Forms.ToolStripLabel();
            this.moreDropDownButton = new System.Windows.Forms.ToolStripDropDownButton();
            this.iconImageList = new System.Windows.Forms.ImageList(this.components);
            this.ExportWorker = new System.ComponentModel.BackgroundWorker();
            this.MainToolStrip.SuspendLayout();
            this.MainSplitter.Panel1.SuspendLayout();
            this.MainSplitter.Panel2.SuspendLayout();
            this.MainSplitter.SuspendLayout();
            this.bodySplitter.Panel1.SuspendLayout();
            this.bodySplitter.Panel2.SuspendLayout();
            this.bodySplitter.SuspendLayout();
            this.headerPanel.SuspendLayout();
            this.ContentSplitter.Panel1.SuspendLayout();
            this.ContentSplitter.Panel2.SuspendLayout();
            this.ContentSplitter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.MessageGrid)).BeginInit();
            this.clientTabControl.SuspendLayout();
            this.contentPage.SuspendLayout();
            this.clientPage.SuspendLayout();
            this.StatusToolStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // MainToolStrip
            // 
            this.MainToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.MainToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.FilterComboBox,
            this.qrcodeComboBox,
            this.GroupComboBox,
            this.periodComboBox,
            this.typeComboBox,
            this.toolStripSeparator1,
            this.syncButton,
            this.downloadButton,
            this.exportButton,
            this.filterDropDownButton});
            this.MainToolStrip.Location = new System.Drawing.Point(0, 0);
            this.MainToolStrip.Name = GetResourceString(6004);
            this.MainToolStrip.Size = new System.Drawing.Size(1201, 29);
            this.MainToolStrip.TabIndex = 0;
            this.MainToolStrip.Text = GetResourceString(4814);
            // 
            // FilterComboBox
            // 
            this.FilterComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.FilterComboBox.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            this.FilterComboBox.Name = GetResourceString(6124);
            this.FilterComboBox.Padding = new System.Windows.Forms.Padding(2);
            this.FilterComboBox.Size = new System.Drawing.Size(140, 29);
            // 
            // qrcodeComboBox
            // 
            this.qrcodeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.qrcodeComboBox.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            this.qrcodeComboBox.Name = GetResourceString(547600);
            this.qrcodeComboBox.Padding = new System.Windows.Forms.Padding(2);
            this.qrcodeComboBox.Size = new System.Drawing.Size(140, 29);
            // 
            // GroupComboBox
            // 
            this.GroupComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.GroupComboBox.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            this.GroupComboBox.Name = GetResourceString(277688);
            this.GroupComboBox.Padding = new System.Windows.Forms.Padding(2);
            this.GroupComboBox.Size = new System.Drawing.Size(108, 29);
            // 
            // periodComboBox
            // 
            this.periodComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.periodComboBox.DropDownWidth = 72;
            this.periodComboBox.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            this.periodComboBox.Items.AddRange(new object[] {
            GetResourceString(547626),
            GetResourceString(547638),
            GetResourceString(420506),
            GetResourceString(420434),
            GetResourceString(420318),
            GetResourceString(547650),
            GetResourceString(547662)});
            this.periodComboBox.Name = GetResourceString(547672);
            this.periodComboBox.Padding = new System.Windows.Forms.Padding(2);
            this.periodComboBox.Size = new System.Drawing.Size(75, 29);
            // 
            // typeComboBox
            // 
            this.typeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.typeComboBox.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            this.typeComboBox.Items.AddRange(new object[] {
            GetResourceString(547708),
            GetResourceString(274968),
            GetResourceString(274976),
            GetResourceString(547720)});
            this.typeComboBox.Name = GetResourceString(547732);
            this.typeComboBox.Padding = new System.Windows.Forms.Padding(2);
            this.typeComboBox.Size = new System.Drawing.Size(75, 29);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = GetResourceString(9962);
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 29);
            // 
            // syncButton
            // 
            this.syncButton.Image = ((System.Drawing.Image)(resources.GetObject(GetResourceString(547776))));
            this.syncButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.syncButton.Name = GetResourceString(547822);
            this.syncButton.Size = new System.Drawing.Size(76, 26);
            this.syncButton.Text = GetResourceString(547856);
            // 
            // downloadButton
            // 
            this.downloadButton.Image = GetResourceOne();
            this.downloadButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.downloadButton.Name = GetResourceString(547868);
            this.downloadButton.Size = new System.Drawing.Size(76, 26);
            this.downloadButton.Text = GetResourceString(190604);
            // 
            // exportButton
            // 
            this.exportButton.Image = GetResourceTwo();
            this.exportButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.exportButton.Name = GetResourceString(547902);
            this.exportButton.Size = new System.Drawing.Size(100, 26);
            this.exportButton.Text = GetResourceString(547944);
            // 
            // filterDropDownButton
            // 
            this.filterDropDownButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.filterDropDownButton.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.filterMenuItem1,
            this.filterMenuItem2});
            this.filterDropDownButton.Image = ((System.Drawing.Image)(resources.GetObject(GetResourceString(547960))));
            this.filterDropDownButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.filterDropDownButton.Name = GetResourceString(547996);
            this.filterDropDownButton.Size = new System.Drawing.Size(93, 26);
            this.filterDropDownButton.Text = GetResourceString(548020);
            this.filterDropDownButton.DropDownItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.OnFilterMenuItemClicked);
            // 
            // filterMenuItem1
            // 
            this.filterMenuItem1.Name = GetResourceString(548036);
            this.filterMenuItem1.Size = new System.Drawing.Size(129, 22);
            this.filterMenuItem1.Text = GetResourceString(548066);
            // 
            // filterMenuItem2
            // 
            this.filterMenuItem2.Name = GetResourceString(548084);
            this.filterMenuItem2.Size = new System.Drawing.Size(129, 22);
            this.filterMenuItem2.Text = GetResourceString(548112);
            // 
            // MainSplitter
            // 
            this.MainSplitter.BackColor = System.Drawing.Color.White;
            this.MainSplitter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.MainSplitter.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.MainSplitter.Location = new System.Drawing.Point(0, 29);
            this.MainSplitter.Name = GetResourceString(188926);
            this.MainSplitter.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // MainSplitter.Panel1
            // 
            this.MainSplitter.Panel1.BackColor = System.Drawing.Color.White;
            this.MainSplitter.Panel1.Controls.Add(this.SearchBox);
            this.MainSplitter.Panel1.Controls.Add(this.extraButton);
            this.MainSplitter.Panel1.Controls.Add(this.weixinButton);
            this.MainSplitter.Panel1.Controls.Add(this.QueryButton);
            this.MainSplitter.Panel1.Controls.Add(this.imageButton);
            this.MainSplitter.Panel1.Controls.Add(this.actionButton);
            this.MainSplitter.Panel1.Controls.Add(this.highlightCheckBox);
            this.MainSplitter.Panel1.Controls.Add(this.StartDatePicker);
            this.MainSplitter.Panel1.Controls.Add(this.titleLabel);
            this.MainSplitter.Panel1.Controls.Add(this.EndDatePicker);
            this.MainSplitter.Panel1.Controls.Add(this.dateSeparatorLabel);
            this.MainSplitter.Panel1.Controls.Add(this.optionCheckBox);
            this.MainSplitter.Panel1.Controls.Add(this.searchLabel);
            // 
            // MainSplitter.Panel2
            // 
            this.MainSplitter.Panel2.Controls.Add(this.bodySplitter);
            this.MainSplitter.Panel2.Controls.Add(this.StatusToolStrip);
            this.MainSplitter.Size = new System.Drawing.Size(1201, 586);
            this.MainSplitter.SplitterDistance = 30;
            this.MainSplitter.TabIndex = 1;
            // 
            // SearchBox
            // 
            this.SearchBox.Location = new System.Drawing.Point(589, 4);
            this.SearchBox.Name = GetResourceString(548128);
            this.SearchBox.Size = new System.Drawing.Size(100, 21);
            this.SearchBox.TabIndex = 10;
            // 
            // extraButton
            // 
            this.extraButton.Location = new System.Drawing.Point(1090, 0);
            this.extraButton.Name = GetResourceString(548158);
            this.extraButton.Size = new System.Drawing.Size(99, 26);
            this.extraButton.TabIndex = 15;
            this.extraButton.Text = GetResourceString(548188);
            this.extraButton.UseVisualStyleBackColor = true;
            this.extraButton.Visible = false;
            // 
            // weixinButton
            // 
            this.weixinButton.Image = GetWeixinImage();
            this.weixinButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.weixinButton.Location = new System.Drawing.Point(1007, -1);
            this.weixinButton.Name = GetResourceString(548204);
            this.weixinButton.Size = new System.Drawing.Size(77, 26);
            this.weixinButton.TabIndex = 13;
            this.weixinButton.Text = GetResourceString(548244);
            this.weixinButton.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.weixinButton.UseVisualStyleBackColor = true;
            this.weixinButton.Visible = false;
            // 
            // QueryButton
            // 
            this.QueryButton.Location = new System.Drawing.Point(937, -1);
            this.QueryButton.Name = GetResourceString(548256);
            this.QueryButton.Size = new System.Drawing.Size(67, 26);
            this.QueryButton.TabIndex = 12;
            this.QueryButton.Text = GetResourceString(190478);
            this.QueryButton.UseVisualStyleBackColor = true;
            // 
            // imageButton
            // 
            this.imageButton.Image = GetResourceThree();
            this.imageButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.imageButton.Location = new System.Drawing.Point(691, 2);
            this.imageButton.Name = GetResourceString(548288);
            this.imageButton.Size = new System.Drawing.Size(27, 26);
            this.imageButton.TabIndex = 11;
            this.imageButton.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.imageButton.UseVisualStyleBackColor = true;
            // 
            // actionButton
            // 
            this.actionButton.Image = ((System.Drawing.Image)(resources.GetObject(GetResourceString(184684))));
            this.actionButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.actionButton.Location = new System.Drawing.Point(724, 1);
            this.actionButton.Name = GetResourceString(184720);
            this.actionButton.Size = new System.Drawing.Size(69, 26);
            this.actionButton.TabIndex = 2;
            this.actionButton.Text = GetResourceString(548322);
            this.actionButton.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.actionButton.UseVisualStyleBackColor = true;
            // 
            // highlightCheckBox
            // 
            this.highlightCheckBox.AutoSize = true;
            this.highlightCheckBox.ForeColor = System.Drawing.Color.Red;
            this.highlightCheckBox.Location = new System.Drawing.Point(871, 6);
            this.highlightCheckBox.Name = GetResourceString(190188);
            this.highlightCheckBox.Size = new System.Drawing.Size(60, 16);
            this.highlightCheckBox.TabIndex = 9;
            this.highlightCheckBox.Text = GetResourceString(548334);
            this.highlightCheckBox.UseVisualStyleBackColor = true;
            // 
            // StartDatePicker
            // 
            this.StartDatePicker.Location = new System.Drawing.Point(94, 4);
            this.StartDatePicker.Name = GetResourceString(548344);
            this.StartDatePicker.Size = new System.Drawing.Size(192, 21);
            this.StartDatePicker.TabIndex = 1;
            this.StartDatePicker.Value = new System.DateTime(2014, 4, 15, 12, 58, 0, 0);
            // 
            // titleLabel
            // 
            this.titleLabel.ImageIndex = 13;
            this.titleLabel.Location = new System.Drawing.Point(3, 0);
            this.titleLabel.Margin = new System.Windows.Forms.Padding(1);
            this.titleLabel.Name = GetResourceString(7738);
            this.titleLabel.Size = new System.Drawing.Size(94, 30);
            this.titleLabel.TabIndex = 0;
            this.titleLabel.Text = GetResourceString(548370);
            this.titleLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // EndDatePicker
            // 
            this.EndDatePicker.Location = new System.Drawing.Point(315, 4);
            this.EndDatePicker.Name = GetResourceString(548388);
            this.EndDatePicker.Size = new System.Drawing.Size(206, 21);
            this.EndDatePicker.TabIndex = 2;
            this.EndDatePicker.Value = new System.DateTime(2014, 4, 15, 12, 12, 12, 0);
            // 
            // dateSeparatorLabel
            // 
            this.dateSeparatorLabel.AutoSize = true;
            this.dateSeparatorLabel.Location = new System.Drawing.Point(292, 9);
            this.dateSeparatorLabel.Name = GetResourceString(7948);
            this.dateSeparatorLabel.Size = new System.Drawing.Size(17, 12);
            this.dateSeparatorLabel.TabIndex = 3;
            this.dateSeparatorLabel.Text = GetResourceString(548410);
            // 
            // optionCheckBox
            // 
            this.optionCheckBox.AutoSize = true;
            this.optionCheckBox.ForeColor = System.Drawing.Color.Blue;
            this.optionCheckBox.Location = new System.Drawing.Point(799, 7);
            this.optionCheckBox.Name = GetResourceString(548416);
            this.optionCheckBox.Size = new System.Drawing.Size(72, 16);
            this.optionCheckBox.TabIndex = 6;
            this.optionCheckBox.Text = GetResourceString(548446);
            this.optionCheckBox.UseVisualStyleBackColor = true;
            // 
            // searchLabel
            // 
            this.searchLabel.AutoSize = true;
            this.searchLabel.Location = new System.Drawing.Point(527, 9);
            this.searchLabel.Name = GetResourceString(7978);
            this.searchLabel.Size = new System.Drawing.Size(65, 12);
            this.searchLabel.TabIndex = 14;
            this.searchLabel.Text = GetResourceString(548458);
            // 
            // bodySplitter
            // 
            this.bodySplitter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.bodySplitter.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.bodySplitter.Location = new System.Drawing.Point(0, 0);
            this.bodySplitter.Name = GetResourceString(548472);
            this.bodySplitter.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // bodySplitter.Panel1
            // 
            this.bodySplitter.Panel1.Controls.Add(this.headerPanel);
            // 
            // bodySplitter.Panel2
            // 
            this.bodySplitter.Panel2.Controls.Add(this.ContentSplitter);
            this.bodySplitter.Size = new System.Drawing.Size(1201, 527);
            this.bodySplitter.SplitterDistance = 28;
            this.bodySplitter.TabIndex = 5;
            // 
            // headerPanel
            // 
            this.headerPanel.BackColor = System.Drawing.Color.White;
            this.headerPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.headerPanel.Controls.Add(this.headerTitleLabel);
            this.headerPanel.Controls.Add(this.headerValueLabel);
            this.headerPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.headerPanel.Location = new System.Drawing.Point(0, 2);
            this.headerPanel.Name = GetResourceString(548504);
            this.headerPanel.Size = new System.Drawing.Size(1201, 26);
            this.headerPanel.TabIndex = 13;
            // 
            // headerTitleLabel
            // 
            this.headerTitleLabel.AutoSize = true;
            this.headerTitleLabel.Location = new System.Drawing.Point(4, 4);
            this.headerTitleLabel.Name = GetResourceString(7914);
            this.headerTitleLabel.Size = new System.Drawing.Size(65, 12);
            this.headerTitleLabel.TabIndex = 10;
            this.headerTitleLabel.Text = GetResourceString(10004);
            // 
            // headerValueLabel
            // 
            this.headerValueLabel.AutoSize = true;
            this.headerValueLabel.ForeColor = System.Drawing.Color.Blue;
            this.headerValueLabel.Location = new System.Drawing.Point(75, 4);
            this.headerValueLabel.Name = GetResourceString(548534);
            this.headerValueLabel.Size = new System.Drawing.Size(53, 12);
            this.headerValueLabel.TabIndex = 11;
            this.headerValueLabel.Text = GetResourceString(548570);
            // 
            // ContentSplitter
            // 
            this.ContentSplitter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ContentSplitter.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.ContentSplitter.Location = new System.Drawing.Point(0, 0);
            this.ContentSplitter.Name = GetResourceString(189506);
            // 
            // ContentSplitter.Panel1
            // 
            this.ContentSplitter.Panel1.Controls.Add(this.MessageGrid);
            // 
            // ContentSplitter.Panel2
            // 
            this.ContentSplitter.Panel2.Controls.Add(this.clientTabControl);
            this.ContentSplitter.Size = new System.Drawing.Size(1201, 495);
            this.ContentSplitter.SplitterDistance = 586;
            this.ContentSplitter.TabIndex = 4;
            // 
            // MessageGrid
            // 
            this.MessageGrid.AllowUserToAddRows = false;
            this.MessageGrid.AllowUserToDeleteRows = false;
            this.MessageGrid.AllowUserToOrderColumns = true;
            this.MessageGrid.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.Silver;
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.Blue;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.DodgerBlue;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.White;
            this.MessageGrid.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.MessageGrid.ColumnHeadersHeight = 25;
            this.MessageGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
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
            this.column17});
            this.MessageGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.MessageGrid.Location = new System.Drawing.Point(0, 0);
            this.MessageGrid.Name = GetResourceString(548582);
            this.MessageGrid.ReadOnly = true;
            this.MessageGrid.RowHeadersVisible = false;
            this.MessageGrid.RowTemplate.Height = 23;
            this.MessageGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.MessageGrid.Size = new System.Drawing.Size(586, 495);
            this.MessageGrid.TabIndex = 0;
            // 
            // column1
            // 
            this.column1.DataPropertyName = GetResourceString(417348);
            this.column1.HeaderText = GetResourceString(417348);
            this.column1.Name = GetResourceString(548612);
            this.column1.ReadOnly = true;
            this.column1.Visible = false;
            // 
            // column2
            // 
            this.column2.DataPropertyName = GetResourceString(269852);
            this.column2.HeaderText = GetResourceString(269852);
            this.column2.Name = GetResourceString(269872);
            this.column2.ReadOnly = true;
            this.column2.Visible = false;
            // 
            // column3
            // 
            this.column3.DataPropertyName = GetResourceString(5582);
            this.column3.HeaderText = GetResourceString(5582);
            this.column3.Name = GetResourceString(548640);
            this.column3.ReadOnly = true;
            this.column3.Visible = false;
            // 
            // column4
            // 
            this.column4.DataPropertyName = GetResourceString(5558);
            this.column4.HeaderText = GetResourceString(548670);
            this.column4.Name = GetResourceString(548680);
            this.column4.ReadOnly = true;
            this.column4.Width = 150;
            // 
            // column5
            // 
            this.column5.DataPropertyName = GetResourceString(185120);
            this.column5.HeaderText = GetResourceString(185144);
            this.column5.Name = GetResourceString(185156);
            this.column5.ReadOnly = true;
            this.column5.Width = 120;
            // 
            // column6
            // 
            this.column6.DataPropertyName = GetResourceString(10522);
            this.column6.HeaderText = GetResourceString(548710);
            this.column6.Name = GetResourceString(10552);
            this.column6.ReadOnly = true;
            // 
            // column7
            // 
            this.column7.DataPropertyName = GetResourceString(548722);
            this.column7.HeaderText = GetResourceString(548748);
            this.column7.Name = GetResourceString(548760);
            this.column7.ReadOnly = true;
            this.column7.Width = 80;
            // 
            // column8
            // 
            this.column8.DataPropertyName = GetResourceString(548792);
            this.column8.HeaderText = GetResourceString(548824);
            this.column8.Name = GetResourceString(548836);
            this.column8.ReadOnly = true;
            // 
            // column9
            // 
            this.column9.DataPropertyName = GetResourceString(548862);
            this.column9.HeaderText = GetResourceString(548896);
            this.column9.Name = GetResourceString(548908);
            this.column9.ReadOnly = true;
            // 
            // column10
            // 
            this.column10.DataPropertyName = GetResourceString(547488);
            this.column10.HeaderText = GetResourceString(548948);
            this.column10.Name = GetResourceString(548960);
            this.column10.ReadOnly = true;
            // 
            // column11
            // 
            this.column11.DataPropertyName = GetResourceString(200282);
            this.column11.HeaderText = GetResourceString(548986);
            this.column11.Name = GetResourceString(549000);
            this.column11.ReadOnly = true;
            this.column11.Width = 80;
            // 
            // column12
            // 
            this.column12.DataPropertyName = GetResourceString(200324);
            this.column12.HeaderText = GetResourceString(549040);
            this.column12.Name = GetResourceString(549054);
            this.column12.ReadOnly = true;
            this.column12.Width = 80;
            // 
            // column13
            // 
            this.column13.DataPropertyName = GetResourceString(549088);
            this.column13.HeaderText = GetResourceString(549126);
            this.column13.Name = GetResourceString(549140);
            this.column13.ReadOnly = true;
            this.column13.Width = 80;
            // 
            // column14
            // 
            this.column14.DataPropertyName = GetResourceString(549170);
            this.column14.FillWeight = 80F;
            this.column14.HeaderText = GetResourceString(549198);
            this.column14.Name = GetResourceString(549210);
            this.column14.ReadOnly = true;
            this.column14.Width = 80;
            // 
            // column15
            // 
            this.column15.DataPropertyName = GetResourceString(549244);
            this.column15.HeaderText = GetResourceString(4994);
            this.column15.Name = GetResourceString(549270);
            this.column15.ReadOnly = true;
            // 
            // column16
            // 
            this.column16.DataPropertyName = GetResourceString(549302);
            this.column16.HeaderText = GetResourceString(549324);
            this.column16.Name = GetResourceString(549340);
            this.column16.ReadOnly = true;
            this.column16.Width = 130;
            // 
            // column17
            // 
            this.column17.DataPropertyName = GetResourceString(360992);
            this.column17.HeaderText = GetResourceString(549368);
            this.column17.Name = GetResourceString(549384);
            this.column17.ReadOnly = true;
            this.column17.Width = 130;
            // 
            // clientTabControl
            // 
            this.clientTabControl.Controls.Add(this.contentPage);
            this.clientTabControl.Controls.Add(this.clientPage);
            this.clientTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.clientTabControl.Location = new System.Drawing.Point(0, 0);
            this.clientTabControl.Name = GetResourceString(549408);
            this.clientTabControl.SelectedIndex = 0;
            this.clientTabControl.Size = new System.Drawing.Size(611, 495);
            this.clientTabControl.TabIndex = 0;
            // 
            // contentPage
            // 
            this.contentPage.Controls.Add(this.contentBrowser);
            this.contentPage.Location = new System.Drawing.Point(4, 22);
            this.contentPage.Name = GetResourceString(549438);
            this.contentPage.Padding = new System.Windows.Forms.Padding(3);
            this.contentPage.Size = new System.Drawing.Size(589, 416);
            this.contentPage.TabIndex = 1;
            this.contentPage.Text = GetResourceString(549470);
            this.contentPage.UseVisualStyleBackColor = true;
            // 
            // contentBrowser
            // 
            this.contentBrowser.Dock = System.Windows.Forms.DockStyle.Fill;
            this.contentBrowser.Location = new System.Drawing.Point(3, 3);
            this.contentBrowser.MinimumSize = new System.Drawing.Size(20, 20);
            this.contentBrowser.Name = GetResourceString(14974);
            this.contentBrowser.Size = new System.Drawing.Size(583, 410);
            this.contentBrowser.TabIndex = 0;
            this.contentBrowser.DocumentCompleted += new System.Windows.Forms.WebBrowserDocumentCompletedEventHandler(this.OnDocumentCompleted);
            // 
            // clientPage
            // 
            this.clientPage.Controls.Add(this.clientInfoPage);
            this.clientPage.Location = new System.Drawing.Point(4, 22);
            this.clientPage.Name = GetResourceString(549482);
            this.clientPage.Padding = new System.Windows.Forms.Padding(3);
            this.clientPage.Size = new System.Drawing.Size(603, 469);
            this.clientPage.TabIndex = 2;
            this.clientPage.Text = GetResourceString(6990);
            this.clientPage.UseVisualStyleBackColor = true;
            // 
            // clientInfoPage
            // 
            this.clientInfoPage.BackColor = System.Drawing.Color.WhiteSmoke;
            this.clientInfoPage.CacheDoTaskManage = null;
            this.clientInfoPage.CurrentClientInFo = null;
            this.clientInfoPage.CurrentOperationType = CRM.Models.DataOperationType.Create;
            this.clientInfoPage.CurrentTaskConfig = null;
            this.clientInfoPage.Font = new System.Drawing.Font(GetResourceString(8582), 9F);
            this.clientInfoPage.HistoryCacheDS = null;
            this.clientInfoPage.HtTel = null;
            this.clientInfoPage.IsMain = false;
            this.clientInfoPage.IsUseCurrentAccountForced = false;
            this.clientInfoPage.Location = new System.Drawing.Point(1, 3);
            this.clientInfoPage.Margin = new System.Windows.Forms.Padding(1);
            this.clientInfoPage.Name = GetResourceString(549510);
            this.clientInfoPage.Size = new System.Drawing.Size(627, 453);
            this.clientInfoPage.StayTime = GetResourceString(6962);
            this.clientInfoPage.TabIndex = 0;
            // 
            // StatusToolStrip
            // 
            this.StatusToolStrip.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.StatusToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ProgressBar,
            this.statusLabel,
            this.firstPageButton,
            this.prevPageButton,
            this.toolStripSeparator2,
            this.pageIndexPrefixLabel,
            this.pageIndexLabel,
            this.pageCountPrefixLabel,
            this.pageCountLabel,
            this.pageCountSuffixLabel,
            this.toolStripSeparator3,
            this.nextPageButton,
            this.lastPageButton,
            this.toolStripSeparator4,
            this.totalCountPrefixLabel,
            this.totalCountLabel,
            this.totalCountSuffixLabel,
            this.toolStripSeparator5,
            this.elapsedTimeLabel,
            this.elapsedUnitLabel,
            this.moreDropDownButton});
            this.StatusToolStrip.Location = new System.Drawing.Point(0, 527);
            this.StatusToolStrip.Name = GetResourceString(10644);
            this.StatusToolStrip.Size = new System.Drawing.Size(1201, 25);
            this.StatusToolStrip.TabIndex = 1;
            this.StatusToolStrip.Text = GetResourceString(10664);
            // 
            // ProgressBar
            // 
            this.ProgressBar.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.ProgressBar.Name = GetResourceString(549554);
            this.ProgressBar.Size = new System.Drawing.Size(150, 22);
            this.ProgressBar.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.ProgressBar.Value = 100;
            // 
            // statusLabel
            // 
            this.statusLabel.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.statusLabel.Name = GetResourceString(10688);
            this.statusLabel.Size = new System.Drawing.Size(0, 22);
            // 
            // firstPageButton
            // 
            this.firstPageButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.firstPageButton.Image = GetResourceItemA();
            this.firstPageButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.firstPageButton.Name = GetResourceString(10714);
            this.firstPageButton.Size = new System.Drawing.Size(23, 22);
            this.firstPageButton.Text = GetResourceString(10744);
            // 
            // prevPageButton
            // 
            this.prevPageButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.prevPageButton.Image = GetResourceItemB();
            this.prevPageButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.prevPageButton.Name = GetResourceString(10752);
            this.prevPageButton.Size = new System.Drawing.Size(23, 22);
            this.prevPageButton.Text = GetResourceString(10778);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = GetResourceString(4138);
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // pageIndexPrefixLabel
            // 
            this.pageIndexPrefixLabel.Name = GetResourceString(10788);
            this.pageIndexPrefixLabel.Size = new System.Drawing.Size(20, 22);
            this.pageIndexPrefixLabel.Text = GetResourceString(10822);
            // 
            // pageIndexLabel
            // 
            this.pageIndexLabel.Name = GetResourceString(10828);
            this.pageIndexLabel.Size = new System.Drawing.Size(15, 22);
            this.pageIndexLabel.Text = GetResourceString(10860);
            // 
            // pageCountPrefixLabel
            // 
            this.pageCountPrefixLabel.Name = GetResourceString(10866);
            this.pageCountPrefixLabel.Size = new System.Drawing.Size(37, 22);
            this.pageCountPrefixLabel.Text = GetResourceString(10900);
            // 
            // pageCountLabel
            // 
            this.pageCountLabel.Name = GetResourceString(10910);
            this.pageCountLabel.Size = new System.Drawing.Size(15, 22);
            this.pageCountLabel.Text = GetResourceString(10860);
            // 
            // pageCountSuffixLabel
            // 
            this.pageCountSuffixLabel.Name = GetResourceString(10942);
            this.pageCountSuffixLabel.Size = new System.Drawing.Size(20, 22);
            this.pageCountSuffixLabel.Text = GetResourceString(10976);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = GetResourceString(8506);
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 25);
            // 
            // nextPageButton
            // 
            this.nextPageButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.nextPageButton.Image = GetResourceItemC();
            this.nextPageButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.nextPageButton.Name = GetResourceString(10982);
            this.nextPageButton.Size = new System.Drawing.Size(23, 22);
            this.nextPageButton.Text = GetResourceString(11012);
            // 
            // lastPageButton
            // 
            this.lastPageButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.lastPageButton.Image = GetResourceItemD();
            this.lastPageButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.lastPageButton.Name = GetResourceString(11022);
            this.lastPageButton.Size = new System.Drawing.Size(23, 22);
            this.lastPageButton.Text = GetResourceString(11052);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = GetResourceString(11060);
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 25);
            // 
            // totalCountPrefixLabel
            // 
            this.totalCountPrefixLabel.ForeColor = System.Drawing.Color.Red;
            this.totalCountPrefixLabel.Name = GetResourceString(186722);
            this.totalCountPrefixLabel.Size = new System.Drawing.Size(20, 22);
            this.totalCountPrefixLabel.Text = GetResourceString(186608);
            // 
            // totalCountLabel
            // 
            this.totalCountLabel.ForeColor = System.Drawing.Color.Red;
            this.totalCountLabel.Name = GetResourceString(11102);
            this.totalCountLabel.Size = new System.Drawing.Size(15, 22);
            this.totalCountLabel.Text = GetResourceString(6962);
            // 
            // totalCountSuffixLabel
            // 
            this.totalCountSuffixLabel.ForeColor = System.Drawing.Color.Red;
            this.totalCountSuffixLabel.Name = GetResourceString(11132);
            this.totalCountSuffixLabel.Size = new System.Drawing.Size(44, 22);
            this.totalCountSuffixLabel.Text = GetResourceString(549578);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = GetResourceString(207414);
            this.toolStripSeparator5.Size = new System.Drawing.Size(6, 25);
            // 
            // elapsedTimeLabel
            // 
            this.elapsedTimeLabel.Name = GetResourceString(11214);
            this.elapsedTimeLabel.Size = new System.Drawing.Size(15, 22);
            this.elapsedTimeLabel.Text = GetResourceString(6962);
            this.elapsedTimeLabel.Visible = false;
            // 
            // elapsedUnitLabel
            // 
            this.elapsedUnitLabel.Name = GetResourceString(11242);
            this.elapsedUnitLabel.Size = new System.Drawing.Size(32, 22);
            this.elapsedUnitLabel.Text = GetResourceString(11276);
            this.elapsedUnitLabel.Visible = false;
            // 
            // moreDropDownButton
            // 
            this.moreDropDownButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.moreDropDownButton.ForeColor = System.Drawing.Color.Blue;
            this.moreDropDownButton.Image = ((System.Drawing.Image)(resources.GetObject(GetResourceString(549588))));
            this.moreDropDownButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.moreDropDownButton.Name = GetResourceString(549638);
            this.moreDropDownButton.Size = new System.Drawing.Size(93, 22);
            this.moreDropDownButton.Text = GetResourceString(549676);
            // 
            // iconImageList
            // 
            this.iconImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject(GetResourceString(549692))));
            this.iconImageList.TransparentColor = System.Drawing.Color.Transparent;
            if (this.iconImageList.Images.Count > 16) { // its images are not in the repo (empty .resx): no keys to name
            this.iconImageList.Images.SetKeyName(0, GetResourceString(549734));
            this.iconImageList.Images.SetKeyName(1, GetResourceString(549764));
            this.iconImageList.Images.SetKeyName(2, GetResourceString(549794));
            this.iconImageList.Images.SetKeyName(3, GetResourceString(549824));
            this.iconImageList.Images.SetKeyName(4, GetResourceString(549854));
            this.iconImageList.Images.SetKeyName(5, GetResourceString(549884));
            this.iconImageList.Images.SetKeyName(6, GetResourceString(549914));
            this.iconImageList.Images.SetKeyName(7, GetResourceString(549944));
            this.iconImageList.Images.SetKeyName(8, GetResourceString(549974));
            this.iconImageList.Images.SetKeyName(9, GetResourceString(550004));
            this.iconImageList.Images.SetKeyName(10, GetResourceString(550034));
            this.iconImageList.Images.SetKeyName(11, GetResourceString(550066));
            this.iconImageList.Images.SetKeyName(12, GetResourceString(550098));
            this.iconImageList.Images.SetKeyName(13, GetResourceString(550130));
            this.iconImageList.Images.SetKeyName(14, GetResourceString(550162));
            this.iconImageList.Images.SetKeyName(15, GetResourceString(550194));
            this.iconImageList.Images.SetKeyName(16, GetResourceString(550226)); }
            // 
            // ExportWorker
            // 
            this.ExportWorker.WorkerReportsProgress = true;
            this.ExportWorker.WorkerSupportsCancellation = true;
            this.ExportWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.RunHistoryExport);
            this.ExportWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.OnSyncCompleted);
            this.ExportWorker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.OnSyncProgressChanged);
            // 
            // WeiXinHistoryMessageView
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(1201, 615);
            this.Controls.Add(this.MainSplitter);
            this.Controls.Add(this.MainToolStrip);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = GetResourceString(550258);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = GetResourceString(274508);
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.MainToolStrip.ResumeLayout(false);
            this.MainToolStrip.PerformLayout();
            this.MainSplitter.Panel1.ResumeLayout(false);
            this.MainSplitter.Panel1.PerformLayout();
            this.MainSplitter.Panel2.ResumeLayout(false);
            this.MainSplitter.Panel2.PerformLayout();
            this.MainSplitter.ResumeLayout(false);
            this.bodySplitter.Panel1.ResumeLayout(false);
            this.bodySplitter.Panel2.ResumeLayout(false);
            this.bodySplitter.ResumeLayout(false);
            this.headerPanel.ResumeLayout(false);
            this.headerPanel.PerformLayout();
            this.ContentSplitter.Panel1.ResumeLayout(false);
            this.ContentSplitter.Panel2.ResumeLayout(false);
            this.ContentSplitter.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.MessageGrid)).EndInit();
            this.clientTabControl.ResumeLayout(false);
            this.contentPage.ResumeLayout(false);
            this.clientPage.ResumeLayout(false);
            this.StatusToolStrip.ResumeLayout(false);
            this.StatusToolStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
