namespace SolteTro.LR.IPManager
{
    partial class IPManagerFrm
    {
        private void InitializeComponent()
        {
            this.components = new global::System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new global::System.ComponentModel.ComponentResourceManager(typeof(global::SolteTro.LR.IPManager.IPManagerFrm));
            global::System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new global::System.Windows.Forms.DataGridViewCellStyle();
            global::System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new global::System.Windows.Forms.DataGridViewCellStyle();
            global::System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new global::System.Windows.Forms.DataGridViewCellStyle();
            this.sStatusStrip = new global::System.Windows.Forms.StatusStrip();
            this.statusLabel = new global::System.Windows.Forms.ToolStripStatusLabel();
            this.progressBar = new global::System.Windows.Forms.ToolStripProgressBar();
            this.toolStrip3 = new global::System.Windows.Forms.ToolStrip();
            this.createDropDownButton = new global::System.Windows.Forms.ToolStripDropDownButton();
            this.tsmi_CreateAll = new global::System.Windows.Forms.ToolStripMenuItem();
            this.tsmi_CreateLocal = new global::System.Windows.Forms.ToolStripMenuItem();
            this.tssb_UpList = new global::System.Windows.Forms.ToolStripButton();
            this.saveButton = new global::System.Windows.Forms.ToolStripButton();
            this.closeToolStripButton = new global::System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new global::System.Windows.Forms.ToolStripSeparator();
            this.branchLabel = new global::System.Windows.Forms.ToolStripLabel();
            this.tssCb = new global::System.Windows.Forms.ToolStripComboBox();
            this.tsInfo = new global::System.Windows.Forms.ToolStripLabel();
            this.filterTextBox = new global::System.Windows.Forms.ToolStripTextBox();
            this.refreshButton = new global::System.Windows.Forms.ToolStripButton();
            this.dataWorker = new global::System.ComponentModel.BackgroundWorker();
            this.ipGrid = new global::System.Windows.Forms.DataGridView();
            this.colStd = new global::System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colCname = new global::System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colIpWeb = new global::System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colIpLocal = new global::System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDLink = new global::System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colNote = new global::System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colLocal = new global::System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colIsMe = new global::System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colActived = new global::System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colError = new global::System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colCreatedTime = new global::System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colUpdated = new global::System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ipBindingSource = new global::System.Windows.Forms.BindingSource(this.components);
            this.ipDataSet = new global::SolteTro.LR.DS.CustomIPDS();
            this.timer1 = new global::System.Windows.Forms.Timer(this.components);
            this.tcTabControl = new global::System.Windows.Forms.TabControl();
            this.tabPage1 = new global::System.Windows.Forms.TabPage();
            this.linkLabel1 = new global::System.Windows.Forms.LinkLabel();
            this.pagingStrip = new global::SolteTro.LR.Reserve.MyToolStrip();
            this.tabPage2 = new global::System.Windows.Forms.TabPage();
            this.cityRelocation = new global::SolteTro.LR.ParametersSetting.CityRelocation();
            this.cImageList = new global::System.Windows.Forms.ImageList(this.components);
            this.sStatusStrip.SuspendLayout();
            this.toolStrip3.SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)(this.ipGrid)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.ipBindingSource)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.ipDataSet)).BeginInit();
            this.tcTabControl.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.SuspendLayout();
            // 
            // sStatusStrip
            // 
            global::System.Windows.Forms.ToolStripItem[] toolStripItems2 = new System.Windows.Forms.ToolStripItem[] {
            this.statusLabel,
            this.progressBar};
            this.sStatusStrip.Items.AddRange(toolStripItems2);
            resources.ApplyResources(this.sStatusStrip, "sStatusStrip");
            this.sStatusStrip.Name = "sStatusStrip";
            this.sStatusStrip.SizingGrip = false;
            // 
            // toolStripStatusLabel1
            // 
            this.statusLabel.Name = "toolStripStatusLabel1";
            resources.ApplyResources(this.statusLabel, "toolStripStatusLabel1");
            this.statusLabel.Spring = true;
            // 
            // toolStripProgressBar1
            // 
            this.progressBar.Name = "toolStripProgressBar1";
            resources.ApplyResources(this.progressBar, "toolStripProgressBar1");
            // 
            // toolStrip3
            // 
            global::System.Windows.Forms.ToolStripItem[] toolStripItems = new System.Windows.Forms.ToolStripItem[] {
            this.createDropDownButton,
            this.tssb_UpList,
            this.saveButton,
            this.closeToolStripButton,
            this.toolStripSeparator1,
            this.branchLabel,
            this.tssCb,
            this.tsInfo,
            this.filterTextBox,
            this.refreshButton};
            this.toolStrip3.Items.AddRange(toolStripItems);
            resources.ApplyResources(this.toolStrip3, "toolStrip3");
            this.toolStrip3.Name = "toolStrip3";
            // 
            // toolStripDropDownButton1
            // 
            this.createDropDownButton.DisplayStyle = global::System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            global::System.Windows.Forms.ToolStripItem[] toolStripItems1 = new System.Windows.Forms.ToolStripItem[] {
            this.tsmi_CreateAll,
            this.tsmi_CreateLocal};
            this.createDropDownButton.DropDownItems.AddRange(toolStripItems1);
            resources.ApplyResources(this.createDropDownButton, "toolStripDropDownButton1");
            this.createDropDownButton.Margin = new global::System.Windows.Forms.Padding(2, 1, 0, 2);
            this.createDropDownButton.Name = "toolStripDropDownButton1";
            // 
            // tsmi_CreateAll
            // 
            this.tsmi_CreateAll.Name = "tsmi_CreateAll";
            resources.ApplyResources(this.tsmi_CreateAll, "tsmi_CreateAll");
            // 
            // tsmi_CreateLocal
            // 
            this.tsmi_CreateLocal.Name = "tsmi_CreateLocal";
            resources.ApplyResources(this.tsmi_CreateLocal, "tsmi_CreateLocal");
            this.tsmi_CreateLocal.Click += new global::System.EventHandler(OnCreateLocalClick);
            // 
            // tssb_UpList
            // 
            this.tssb_UpList.DisplayStyle = global::System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.tssb_UpList, "tssb_UpList");
            this.tssb_UpList.Name = "tssb_UpList";
            this.tssb_UpList.Click += new global::System.EventHandler(OnAddRecordClick);
            // 
            // tssb_FtpCfg
            // 
            this.saveButton.DisplayStyle = global::System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.saveButton, "tssb_FtpCfg");
            this.saveButton.Name = "tssb_FtpCfg";
            this.saveButton.Click += new global::System.EventHandler(OnEditRecordClick);
            // 
            // closeToolStripButton
            // 
            this.closeToolStripButton.DisplayStyle = global::System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.closeToolStripButton, "closeToolStripButton");
            this.closeToolStripButton.Name = "closeToolStripButton";
            this.closeToolStripButton.Click += new global::System.EventHandler(OnDeleteRecordClick);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // branchLabel
            // 
            this.branchLabel.Name = "branchLabel";
            resources.ApplyResources(this.branchLabel, "branchLabel");
            // 
            // comboBox1
            // 
            this.tssCb.DropDownStyle = global::System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.tssCb.DropDownWidth = 110;
            this.tssCb.Name = "comboBox1";
            resources.ApplyResources(this.tssCb, "comboBox1");
            // 
            // tsInfo
            // 
            this.tsInfo.Name = "tsInfo";
            resources.ApplyResources(this.tsInfo, "tsInfo");
            // 
            // filterTextBox
            // 
            this.filterTextBox.Name = "filterTextBox";
            resources.ApplyResources(this.filterTextBox, "filterTextBox");
            this.filterTextBox.Click += new global::System.EventHandler(OnFilterBoxClick);
            this.filterTextBox.TextChanged += new global::System.EventHandler(OnFilterTextChanged);
            // 
            // refreshButton
            // 
            resources.ApplyResources(this.refreshButton, "refreshButton");
            this.refreshButton.Name = "refreshButton";
            this.refreshButton.Click += new global::System.EventHandler(OnRefreshClick);
            // 
            // backgroundWorker1
            // 
            this.dataWorker.DoWork += new global::System.ComponentModel.DoWorkEventHandler(ProcessRequestInBackground);
            this.dataWorker.RunWorkerCompleted += new global::System.ComponentModel.RunWorkerCompletedEventHandler(OnWorkerCompleted);
            // 
            // ipGrid
            // 
            this.ipGrid.AllowUserToAddRows = false;
            this.ipGrid.AllowUserToDeleteRows = false;
            this.ipGrid.AllowUserToResizeColumns = false;
            this.ipGrid.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.Alignment = global::System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = global::System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = global::System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = global::System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = global::System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = global::System.Windows.Forms.DataGridViewTriState.True;
            this.ipGrid.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.ipGrid.ColumnHeadersHeightSizeMode = global::System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            global::System.Windows.Forms.DataGridViewColumn[] dataGridViewColumns = new System.Windows.Forms.DataGridViewColumn[] {
            this.colStd,
            this.colCname,
            this.colIpWeb,
            this.colIpLocal,
            this.colDLink,
            this.colNote,
            this.colLocal,
            this.colIsMe,
            this.colActived,
            this.colError,
            this.colCreatedTime,
            this.colUpdated};
            this.ipGrid.Columns.AddRange(dataGridViewColumns);
            this.ipGrid.DataSource = this.ipBindingSource;
            dataGridViewCellStyle2.Alignment = global::System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = global::System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle2.ForeColor = global::System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = global::System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = global::System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = global::System.Windows.Forms.DataGridViewTriState.False;
            this.ipGrid.DefaultCellStyle = dataGridViewCellStyle2;
            resources.ApplyResources(this.ipGrid, "ipGrid");
            this.ipGrid.MultiSelect = false;
            this.ipGrid.Name = "ipGrid";
            this.ipGrid.ReadOnly = true;
            dataGridViewCellStyle3.Alignment = global::System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = global::System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle3.ForeColor = global::System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = global::System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = global::System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = global::System.Windows.Forms.DataGridViewTriState.True;
            this.ipGrid.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.ipGrid.RowHeadersVisible = false;
            this.ipGrid.RowTemplate.Height = 23;
            this.ipGrid.SelectionMode = global::System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.ipGrid.CellFormatting += new global::System.Windows.Forms.DataGridViewCellFormattingEventHandler(OnCellFormatting);
            // 
            // colStd
            // 
            this.colStd.DataPropertyName = "Std";
            resources.ApplyResources(this.colStd, "colStd");
            this.colStd.Name = "colStd";
            this.colStd.ReadOnly = true;
            // 
            // colCname
            // 
            this.colCname.DataPropertyName = "CName";
            resources.ApplyResources(this.colCname, "colCname");
            this.colCname.Name = "colCname";
            this.colCname.ReadOnly = true;
            // 
            // colIpWeb
            // 
            this.colIpWeb.DataPropertyName = "IpWeb";
            resources.ApplyResources(this.colIpWeb, "colIpWeb");
            this.colIpWeb.Name = "colIpWeb";
            this.colIpWeb.ReadOnly = true;
            // 
            // colIpLocal
            // 
            this.colIpLocal.DataPropertyName = "IpLocal";
            resources.ApplyResources(this.colIpLocal, "colIpLocal");
            this.colIpLocal.Name = "colIpLocal";
            this.colIpLocal.ReadOnly = true;
            // 
            // colDLink
            // 
            this.colDLink.DataPropertyName = "DLink";
            resources.ApplyResources(this.colDLink, "colDLink");
            this.colDLink.Name = "colDLink";
            this.colDLink.ReadOnly = true;
            // 
            // colNote
            // 
            this.colNote.DataPropertyName = "Note";
            resources.ApplyResources(this.colNote, "colNote");
            this.colNote.Name = "colNote";
            this.colNote.ReadOnly = true;
            // 
            // colLocal
            // 
            this.colLocal.DataPropertyName = "Local";
            resources.ApplyResources(this.colLocal, "colLocal");
            this.colLocal.Name = "colLocal";
            this.colLocal.ReadOnly = true;
            // 
            // colIsMe
            // 
            this.colIsMe.DataPropertyName = "IsMe";
            resources.ApplyResources(this.colIsMe, "colIsMe");
            this.colIsMe.Name = "colIsMe";
            this.colIsMe.ReadOnly = true;
            // 
            // colActived
            // 
            this.colActived.DataPropertyName = "Actived";
            resources.ApplyResources(this.colActived, "colActived");
            this.colActived.Name = "colActived";
            this.colActived.ReadOnly = true;
            // 
            // colError
            // 
            this.colError.DataPropertyName = "Error";
            resources.ApplyResources(this.colError, "colError");
            this.colError.Name = "colError";
            this.colError.ReadOnly = true;
            // 
            // colCreatedTime
            // 
            this.colCreatedTime.DataPropertyName = "CreatedTime";
            resources.ApplyResources(this.colCreatedTime, "colCreatedTime");
            this.colCreatedTime.Name = "colCreatedTime";
            this.colCreatedTime.ReadOnly = true;
            // 
            // colUpdated
            // 
            this.colUpdated.DataPropertyName = "Updated";
            resources.ApplyResources(this.colUpdated, "colUpdated");
            this.colUpdated.Name = "colUpdated";
            this.colUpdated.ReadOnly = true;
            // 
            // bindingSource
            // 
            this.ipBindingSource.DataMember = "dtIP";
            this.ipBindingSource.DataSource = this.ipDataSet;
            this.ipBindingSource.CurrentChanged += new global::System.EventHandler(OnRowChanged);
            // 
            // ipDataSet
            // 
            this.ipDataSet.DataSetName = "CustomIPDS";
            this.ipDataSet.SchemaSerializationMode = global::System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // timer1
            // 
            this.timer1.Interval = 400;
            this.timer1.Tick += new global::System.EventHandler(OnProgressTick);
            // 
            // tcTabControl
            // 
            this.tcTabControl.Controls.Add(this.tabPage1);
            this.tcTabControl.Controls.Add(this.tabPage2);
            resources.ApplyResources(this.tcTabControl, "tcTabControl");
            this.tcTabControl.ImageList = this.cImageList;
            this.tcTabControl.Name = "tcTabControl";
            this.tcTabControl.SelectedIndex = 0;
            this.tcTabControl.SelectedIndexChanged += new global::System.EventHandler(OnTabSelectedIndexChanged);
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.linkLabel1);
            this.tabPage1.Controls.Add(this.ipGrid);
            this.tabPage1.Controls.Add(this.toolStrip3);
            this.tabPage1.Controls.Add(this.pagingStrip);
            resources.ApplyResources(this.tabPage1, "tabPage1");
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // linkLabel1
            // 
            resources.ApplyResources(this.linkLabel1, "linkLabel1");
            this.linkLabel1.LinkColor = global::System.Drawing.Color.Blue;
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.TabStop = true;
            this.linkLabel1.LinkClicked += new global::System.Windows.Forms.LinkLabelLinkClickedEventHandler(OnLinkClicked);
            // 
            // myToolStrip3
            // 
            this.pagingStrip.CurrentPageIndex = 1;
            resources.ApplyResources(this.pagingStrip, "myToolStrip3");
            this.pagingStrip.Name = "myToolStrip3";
            this.pagingStrip.PageSize = 80;
            this.pagingStrip.RecordCount = 0;
            this.pagingStrip.PageChanging += new global::SolteTro.LR.Reserve.PageChangingEventHandler(OnPageChanging);
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.cityRelocation);
            resources.ApplyResources(this.tabPage2, "tabPage2");
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // cityRelocation
            // 
            resources.ApplyResources(this.cityRelocation, "cityRelocation");
            this.cityRelocation.Name = "cityRelocation";
            // 
            // cImageList
            // 
            this.cImageList.ImageStream = ((global::System.Windows.Forms.ImageListStreamer)(resources.GetObject("cImageList.ImageStream")));
            this.cImageList.TransparentColor = global::System.Drawing.Color.Transparent;
            // The key names apply only when the resources hold the images (the repo has none).
            if (this.cImageList.Images.Count > 3)
            {
                this.cImageList.Images.SetKeyName(0, "ListView.png");
                this.cImageList.Images.SetKeyName(1, "ListView_add.png");
                this.cImageList.Images.SetKeyName(2, "ListView_del.png");
                this.cImageList.Images.SetKeyName(3, "ListView_edit.png");
            }
            // 
            // IPManagerFrm
            // 
            this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.tcTabControl);
            this.Controls.Add(this.sStatusStrip);
            this.FormBorderStyle = global::System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "IPManagerFrm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Load += new global::System.EventHandler(OnFormLoad);
            this.sStatusStrip.ResumeLayout(false);
            this.sStatusStrip.PerformLayout();
            this.toolStrip3.ResumeLayout(false);
            this.toolStrip3.PerformLayout();
            ((global::System.ComponentModel.ISupportInitialize)(this.ipGrid)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.ipBindingSource)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.ipDataSet)).EndInit();
            this.tcTabControl.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
