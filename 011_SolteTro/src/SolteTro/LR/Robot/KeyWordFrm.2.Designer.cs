using System.Data;
using System.Windows.Forms;

namespace SolteTro.LR.Robot
{
    public partial class KeyWordFrm : System.Windows.Forms.Form
    {
        /// <summary>
        /// 窗体设计器必需变量
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为true；否则为false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// 设计器支持所需的变量
        /// </summary>
        private System.Windows.Forms.BindingSource keyWordBindingSource;

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(KeyWordFrm));
            this.statusStrip = new System.Windows.Forms.StatusStrip();
            this.statusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.progressBar = new System.Windows.Forms.ToolStripProgressBar();
            this.resultsGrid = new System.Windows.Forms.DataGridView();
            this.keyWordColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.keyWordKindColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.keyWordKindNameColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.sampleFormNoColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.sampleFormNameColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.commentColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dbidColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.operationTypeColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.keyWordBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.robotData = new SolteTro.LR.Robot.RobotDS();
            this.addButton2 = new System.Windows.Forms.Button();
            this.gridPanel = new System.Windows.Forms.Panel();
            this.linkToolStrip = new System.Windows.Forms.ToolStrip();
            this.searchLabel = new System.Windows.Forms.ToolStripLabel();
            this.maximumTextBox = new System.Windows.Forms.ToolStripTextBox();
            this.searchSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.countLabel = new System.Windows.Forms.ToolStripLabel();
            this.countSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.minimumTextBox = new System.Windows.Forms.ToolStripTextBox();
            this.editorPanel = new System.Windows.Forms.Panel();
            this.filterGroup2 = new System.Windows.Forms.GroupBox();
            this.refreshButton = new System.Windows.Forms.Button();
            this.editButton = new System.Windows.Forms.Button();
            this.deleteButton = new System.Windows.Forms.Button();
            this.backButton = new System.Windows.Forms.Button();
            this.categoryCombo = new System.Windows.Forms.ComboBox();
            this.keywordBox = new System.Windows.Forms.TextBox();
            this.kindLabel = new System.Windows.Forms.Label();
            this.addButton = new System.Windows.Forms.Button();
            this.buttonPanel = new System.Windows.Forms.Panel();
            this.filterGroup = new System.Windows.Forms.GroupBox();
            this.filterComboBox = new System.Windows.Forms.ComboBox();
            this.categoryLabel = new System.Windows.Forms.Label();
            this.fieldCombo = new System.Windows.Forms.ComboBox();
            this.keywordLabel = new System.Windows.Forms.Label();
            this.mainToolStrip = new System.Windows.Forms.ToolStrip();
            this.linkDropDown = new System.Windows.Forms.ToolStripDropDownButton();
            this.linkMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.unlinkMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.recallButton = new System.Windows.Forms.ToolStripButton();
            this.saveToolButton = new System.Windows.Forms.ToolStripButton();
            this.clearToolButton = new System.Windows.Forms.ToolStripButton();
            this.contentPanel = new System.Windows.Forms.Panel();
            this.removeButton = new System.Windows.Forms.Button();
            this.backgroundWorker = new System.ComponentModel.BackgroundWorker();
            this.refreshTimer = new System.Windows.Forms.Timer(this.components);
            this.selectCommand = new System.Data.SQLite.SQLiteCommand();
            this.insertCommand = new System.Data.SQLite.SQLiteCommand();
            this.updateCommand = new System.Data.SQLite.SQLiteCommand();
            this.deleteCommand = new System.Data.SQLite.SQLiteCommand();
            this.keyWordAdapter = new System.Data.SQLite.SQLiteDataAdapter();
            this.dsKeyWordKind = new SolteTro.LR.Robot.dsKeyWordKind();
            this.contextUnlinkItem = new System.Windows.Forms.ToolStripMenuItem();
            this.contextLinkItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.statusStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.resultsGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.keyWordBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.robotData)).BeginInit();
            this.gridPanel.SuspendLayout();
            this.linkToolStrip.SuspendLayout();
            this.editorPanel.SuspendLayout();
            this.filterGroup2.SuspendLayout();
            this.buttonPanel.SuspendLayout();
            this.filterGroup.SuspendLayout();
            this.mainToolStrip.SuspendLayout();
            this.contentPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dsKeyWordKind)).BeginInit();
            this.SuspendLayout();
            // 
            // statusStrip
            // 
            this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.statusLabel,
            this.progressBar});
            resources.ApplyResources(this.statusStrip, "qQXcLVDEWoQ");
            this.statusStrip.Name = "qQXcLVDEWoQ";
            this.statusStrip.SizingGrip = false;
            // 
            // statusLabel
            // 
            this.statusLabel.Name = "qA2cLrJoUAA";
            resources.ApplyResources(this.statusLabel, "qA2cLrJoUAA");
            this.statusLabel.Spring = true;
            // 
            // progressBar
            // 
            this.progressBar.Name = "NTgcLNYcvNM";
            resources.ApplyResources(this.progressBar, "NTgcLNYcvNM");
            // 
            // resultsGrid
            // 
            this.resultsGrid.AllowUserToAddRows = false;
            this.resultsGrid.AllowUserToOrderColumns = true;
            this.resultsGrid.AllowUserToResizeColumns = false;
            this.resultsGrid.AllowUserToResizeRows = false;
            this.resultsGrid.BackgroundColor = System.Drawing.SystemColors.ControlLightLight;
            this.resultsGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.resultsGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.keyWordColumn,
            this.keyWordKindColumn,
            this.keyWordKindNameColumn,
            this.sampleFormNoColumn,
            this.sampleFormNameColumn,
            this.commentColumn,
            this.dbidColumn,
            this.operationTypeColumn});
            this.resultsGrid.DataSource = this.keyWordBindingSource;
            resources.ApplyResources(this.resultsGrid, "f00cLGUiTVn");
            this.resultsGrid.GridColor = System.Drawing.SystemColors.Control;
            this.resultsGrid.MultiSelect = false;
            this.resultsGrid.Name = "f00cLGUiTVn";
            this.resultsGrid.ReadOnly = true;
            this.resultsGrid.RowHeadersVisible = false;
            this.resultsGrid.RowTemplate.Height = 23;
            this.resultsGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.resultsGrid.CellFormatting += OnKeyWordGridCellFormatting;
            // 
            // keyWordColumn
            // 
            this.keyWordColumn.DataPropertyName = "FKEYWORD";
            resources.ApplyResources(this.keyWordColumn, "FKEYWORD");
            this.keyWordColumn.Name = "FKEYWORD";
            this.keyWordColumn.ReadOnly = true;
            // 
            // keyWordKindColumn
            // 
            this.keyWordKindColumn.DataPropertyName = "FKEYWORDKIND";
            resources.ApplyResources(this.keyWordKindColumn, "FKEYWORDKIND");
            this.keyWordKindColumn.Name = "FKEYWORDKIND";
            this.keyWordKindColumn.ReadOnly = true;
            // 
            // keyWordKindNameColumn
            // 
            this.keyWordKindNameColumn.DataPropertyName = "FKEYWORDKINDNAME";
            resources.ApplyResources(this.keyWordKindNameColumn, "FKEYWORDKINDNAME");
            this.keyWordKindNameColumn.Name = "FKEYWORDKINDNAME";
            this.keyWordKindNameColumn.ReadOnly = true;
            // 
            // sampleFormNoColumn
            // 
            this.sampleFormNoColumn.DataPropertyName = "FSAMPLEFORMNO";
            resources.ApplyResources(this.sampleFormNoColumn, "FSAMPLEFORMNO");
            this.sampleFormNoColumn.Name = "FSAMPLEFORMNO";
            this.sampleFormNoColumn.ReadOnly = true;
            this.sampleFormNoColumn.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // sampleFormNameColumn
            // 
            this.sampleFormNameColumn.DataPropertyName = "FSAMPLEFORMNAME";
            resources.ApplyResources(this.sampleFormNameColumn, "FSAMPLEFORMNAME");
            this.sampleFormNameColumn.Name = "FSAMPLEFORMNAME";
            this.sampleFormNameColumn.ReadOnly = true;
            // 
            // commentColumn
            // 
            this.commentColumn.DataPropertyName = "FCOMMENT";
            resources.ApplyResources(this.commentColumn, "FCOMMENT");
            this.commentColumn.Name = "FCOMMENT";
            this.commentColumn.ReadOnly = true;
            // 
            // dbidColumn
            // 
            this.dbidColumn.DataPropertyName = "FDBID";
            resources.ApplyResources(this.dbidColumn, "FDBID");
            this.dbidColumn.Name = "FDBID";
            this.dbidColumn.ReadOnly = true;
            // 
            // operationTypeColumn
            // 
            this.operationTypeColumn.DataPropertyName = "FOPERATIONTYPE";
            resources.ApplyResources(this.operationTypeColumn, "FOPERATIONTYPE");
            this.operationTypeColumn.Name = "FOPERATIONTYPE";
            this.operationTypeColumn.ReadOnly = true;
            // 
            // keyWordBindingSource
            // 
            this.keyWordBindingSource.DataMember = "KeyWord";
            this.keyWordBindingSource.DataSource = this.robotData;
            this.keyWordBindingSource.CurrentChanged += UpdateButtons;
            // 
            // robotData
            // 
            this.robotData.DataSetName = "RobotDS";
            this.robotData.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // addButton2
            // 
            resources.ApplyResources(this.addButton2, "tQPcL46GJR0");
            this.addButton2.BackColor = System.Drawing.SystemColors.Control;
            this.addButton2.Name = "tQPcL46GJR0";
            this.addButton2.UseVisualStyleBackColor = false;
            this.addButton2.Click += AddKeyWord;
            // 
            // gridPanel
            // 
            this.gridPanel.Controls.Add(this.resultsGrid);
            resources.ApplyResources(this.gridPanel, "y0JcLEwlBhY");
            this.gridPanel.Name = "y0JcLEwlBhY";
            // 
            // linkToolStrip
            // 
            resources.ApplyResources(this.linkToolStrip, "LZgcLRSm3ii");
            this.linkToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.linkToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.searchLabel,
            this.maximumTextBox,
            this.searchSeparator,
            this.countLabel,
            this.countSeparator,
            this.minimumTextBox});
            this.linkToolStrip.Name = "LZgcLRSm3ii";
            // 
            // searchLabel
            // 
            this.searchLabel.Margin = new System.Windows.Forms.Padding(20, 1, 0, 2);
            this.searchLabel.Name = "W8YcLpHf3xt";
            resources.ApplyResources(this.searchLabel, "W8YcLpHf3xt");
            // 
            // maximumTextBox
            // 
            this.maximumTextBox.Margin = new System.Windows.Forms.Padding(1, 0, 20, 0);
            this.maximumTextBox.Name = "QoYcL5ofnVf";
            resources.ApplyResources(this.maximumTextBox, "QoYcL5ofnVf");
            this.maximumTextBox.Validating += HandleFormClosing;
            this.maximumTextBox.TextChanged += UpdatePagingState;
            // 
            // searchSeparator
            // 
            this.searchSeparator.Name = "kjGcLJBrY08";
            resources.ApplyResources(this.searchSeparator, "kjGcLJBrY08");
            // 
            // countLabel
            // 
            this.countLabel.Margin = new System.Windows.Forms.Padding(0, 1, 20, 2);
            this.countLabel.Name = "i2TcLBuFHxZ";
            resources.ApplyResources(this.countLabel, "i2TcLBuFHxZ");
            // 
            // countSeparator
            // 
            this.countSeparator.Name = "okJcLKT5JcO";
            resources.ApplyResources(this.countSeparator, "okJcLKT5JcO");
            // 
            // minimumTextBox
            // 
            this.minimumTextBox.Margin = new System.Windows.Forms.Padding(0, 0, 1, 0);
            this.minimumTextBox.Name = "sC2cLdcJiEV";
            resources.ApplyResources(this.minimumTextBox, "sC2cLdcJiEV");
            this.minimumTextBox.Validating += ValidatePageSize;
            this.minimumTextBox.Validated += RefreshControlStates;
            // 
            // editorPanel
            // 
            resources.ApplyResources(this.editorPanel, "e40cLqfNJmi");
            this.editorPanel.Controls.Add(this.filterGroup2);
            this.editorPanel.Controls.Add(this.linkToolStrip);
            this.editorPanel.Name = "e40cLqfNJmi";
            // 
            // filterGroup2
            // 
            this.filterGroup2.Controls.Add(this.gridPanel);
            resources.ApplyResources(this.filterGroup2, "OqscLexlBhY");
            this.filterGroup2.Name = "OqscLexlBhY";
            this.filterGroup2.TabStop = false;
            // 
            // refreshButton
            // 
            resources.ApplyResources(this.refreshButton, "v4BcLgYxCnP");
            this.refreshButton.BackColor = System.Drawing.SystemColors.Control;
            this.refreshButton.Name = "v4BcLgYxCnP";
            this.refreshButton.UseVisualStyleBackColor = false;
            this.refreshButton.Click += BuildExportData;
            // 
            // editButton
            // 
            resources.ApplyResources(this.editButton, "dEVcLIl18l3");
            this.editButton.BackColor = System.Drawing.SystemColors.Control;
            this.editButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.editButton.Name = "dEVcLIl18l3";
            this.editButton.UseVisualStyleBackColor = false;
            this.editButton.Click += DeleteKeyWord;
            // 
            // deleteButton
            // 
            resources.ApplyResources(this.deleteButton, "heNcL7U0ZFZ");
            this.deleteButton.BackColor = System.Drawing.SystemColors.Control;
            this.deleteButton.Name = "heNcL7U0ZFZ";
            this.deleteButton.UseVisualStyleBackColor = false;
            this.deleteButton.Click += EditKeyWord;
            // 
            // backButton
            // 
            resources.ApplyResources(this.backButton, "c2fcLPhJB4H");
            this.backButton.BackColor = System.Drawing.SystemColors.Control;
            this.backButton.Name = "c2fcLPhJB4H";
            this.backButton.UseVisualStyleBackColor = false;
            this.backButton.Click += ExportKeywords;
            // 
            // categoryCombo
            // 
            this.categoryCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.categoryCombo.FormattingEnabled = true;
            resources.ApplyResources(this.categoryCombo, "hc4cL2WAgEk");
            this.categoryCombo.Name = "hc4cL2WAgEk";
            this.categoryCombo.SelectedIndexChanged += OnKindComboChanged;
            // 
            // keywordBox
            // 
            resources.ApplyResources(this.keywordBox, "RNRcLAXLnNu");
            this.keywordBox.BackColor = System.Drawing.SystemColors.Window;
            this.keywordBox.Name = "RNRcLAXLnNu";
            this.keywordBox.TextChanged += SyncKeywordText;
            this.keywordBox.Leave += OnKeywordTextChanged;
            // 
            // kindLabel
            // 
            resources.ApplyResources(this.kindLabel, "CUAcL1Zi194");
            this.kindLabel.Name = "CUAcL1Zi194";
            // 
            // addButton
            // 
            resources.ApplyResources(this.addButton, "P0TcLXvtCka");
            this.addButton.BackColor = System.Drawing.SystemColors.Control;
            this.addButton.ForeColor = System.Drawing.SystemColors.ControlText;
            this.addButton.Name = "P0TcLXvtCka";
            this.addButton.UseVisualStyleBackColor = true;
            this.addButton.Click += OnAddButtonClick;
            // 
            // buttonPanel
            // 
            this.buttonPanel.Controls.Add(this.filterGroup);
            resources.ApplyResources(this.buttonPanel, "yQucLlFNEMo");
            this.buttonPanel.Name = "yQucLlFNEMo";
            // 
            // filterGroup
            // 
            resources.ApplyResources(this.filterGroup, "FgbcLbQW2Ss");
            this.filterGroup.Controls.Add(this.filterComboBox);
            this.filterGroup.Controls.Add(this.categoryCombo);
            this.filterGroup.Controls.Add(this.addButton);
            this.filterGroup.Controls.Add(this.categoryLabel);
            this.filterGroup.Controls.Add(this.kindLabel);
            this.filterGroup.Controls.Add(this.fieldCombo);
            this.filterGroup.Controls.Add(this.keywordBox);
            this.filterGroup.Controls.Add(this.keywordLabel);
            this.filterGroup.Name = "FgbcLbQW2Ss";
            this.filterGroup.TabStop = false;
            // 
            // filterComboBox
            // 
            this.filterComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.filterComboBox.DropDownWidth = 140;
            this.filterComboBox.FormattingEnabled = true;
            resources.ApplyResources(this.filterComboBox, "C0OcLtLuRer");
            this.filterComboBox.Name = "C0OcLtLuRer";
            this.filterComboBox.SelectedIndexChanged += OnFilterComboChanged;
            // 
            // categoryLabel
            // 
            resources.ApplyResources(this.categoryLabel, "categoryLabel");
            this.categoryLabel.Name = "categoryLabel";
            // 
            // fieldCombo
            // 
            this.fieldCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.fieldCombo.FormattingEnabled = true;
            resources.ApplyResources(this.fieldCombo, "S0hcLnV5yJq");
            this.fieldCombo.Name = "S0hcLnV5yJq";
            this.fieldCombo.SelectedIndexChanged += OnStatusComboChanged;
            // 
            // keywordLabel
            // 
            resources.ApplyResources(this.keywordLabel, "kTLcLvplou7");
            this.keywordLabel.Name = "kTLcLvplou7";
            // 
            // mainToolStrip
            // 
            this.mainToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.linkDropDown,
            this.recallButton,
            this.saveToolButton,
            this.clearToolButton});
            resources.ApplyResources(this.mainToolStrip, "CKLcL8JDwKu");
            this.mainToolStrip.Name = "CKLcL8JDwKu";
            // 
            // linkDropDown
            // 
            this.linkDropDown.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.linkDropDown.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.linkMenuItem,
            this.unlinkMenuItem});
            resources.ApplyResources(this.linkDropDown, "KIBcLHHjJGb");
            this.linkDropDown.Name = "KIBcLHHjJGb";
            // 
            // linkMenuItem
            // 
            this.linkMenuItem.Name = "sEVcLjnbXEa";
            resources.ApplyResources(this.linkMenuItem, "sEVcLjnbXEa");
            this.linkMenuItem.Click += OnBrowseClick;
            // 
            // unlinkMenuItem
            // 
            this.unlinkMenuItem.Name = "HWkcLLDyREb";
            resources.ApplyResources(this.unlinkMenuItem, "HWkcLLDyREb");
            this.unlinkMenuItem.Click += OnExportClick;
            // 
            // recallButton
            // 
            this.recallButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.recallButton, "PexcLTNUkeV");
            this.recallButton.Name = "PexcLTNUkeV";
            this.recallButton.Click += EditHeaders;
            // 
            // saveToolButton
            // 
            this.saveToolButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.saveToolButton, "dsicLh5rgk6");
            this.saveToolButton.Name = "dsicLh5rgk6";
            this.saveToolButton.Click += OnAddClick;
            // 
            // clearToolButton
            // 
            this.clearToolButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.clearToolButton, "h8ScLMBTbSa");
            this.clearToolButton.Name = "h8ScLMBTbSa";
            this.clearToolButton.Click += OnClearClick;
            // 
            // contentPanel
            // 
            this.contentPanel.Controls.Add(this.removeButton);
            this.contentPanel.Controls.Add(this.refreshButton);
            this.contentPanel.Controls.Add(this.editorPanel);
            this.contentPanel.Controls.Add(this.editButton);
            this.contentPanel.Controls.Add(this.buttonPanel);
            this.contentPanel.Controls.Add(this.deleteButton);
            this.contentPanel.Controls.Add(this.backButton);
            this.contentPanel.Controls.Add(this.addButton2);
            resources.ApplyResources(this.contentPanel, "EGlcL6j2C73");
            this.contentPanel.Name = "EGlcL6j2C73";
            // 
            // removeButton
            // 
            resources.ApplyResources(this.removeButton, "X8wcLYNSHC9");
            this.removeButton.BackColor = System.Drawing.SystemColors.Control;
            this.removeButton.Name = "X8wcLYNSHC9";
            this.removeButton.UseVisualStyleBackColor = false;
            this.removeButton.Click += OnEditClick;
            // 
            // backgroundWorker
            // 
            this.backgroundWorker.WorkerSupportsCancellation = true;
            this.backgroundWorker.DoWork += ProcessWorkerRequest;
            this.backgroundWorker.RunWorkerCompleted += OnWorkerCompleted;
            // 
            // refreshTimer
            // 
            this.refreshTimer.Tick += OnProgressTick;
            // 
            // selectCommand
            // 
            this.selectCommand.Connection = null;
            // 
            // insertCommand
            // 
            this.insertCommand.Connection = null;
            // 
            // updateCommand
            // 
            this.updateCommand.Connection = null;
            // 
            // deleteCommand
            // 
            this.deleteCommand.Connection = null;
            // 
            // keyWordAdapter
            // 
            this.keyWordAdapter.DeleteCommand = this.deleteCommand;
            this.keyWordAdapter.InsertCommand = this.insertCommand;
            this.keyWordAdapter.SelectCommand = this.selectCommand;
            this.keyWordAdapter.UpdateCommand = this.updateCommand;
            // 
            // dsKeyWordKind
            // 
            this.dsKeyWordKind.DataSetName = "dsKeyWordKind";
            this.dsKeyWordKind.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // contextUnlinkItem
            // 
            this.contextUnlinkItem.Name = "contextUnlinkItem";
            resources.ApplyResources(this.contextUnlinkItem, "contextUnlinkItem");
            this.contextUnlinkItem.Click += OnExportClick;
            // 
            // contextLinkItem
            // 
            this.contextLinkItem.Name = "contextLinkItem";
            resources.ApplyResources(this.contextLinkItem, "contextLinkItem");
            this.contextLinkItem.Click += OnBrowseClick;
            // 
            // toolTip
            // 
            this.toolTip.AutoPopDelay = 5000;
            this.toolTip.InitialDelay = 50;
            this.toolTip.ReshowDelay = 100;
            // 
            // KeyWordFrm
            // 
            this.AcceptButton = this.addButton;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.editButton;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.contentPanel);
            this.Controls.Add(this.mainToolStrip);
            this.Controls.Add(this.statusStrip);
            this.Name = "KeyWordFrm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Load += InitializeLinkLabels;
            this.FormClosing += OnFormClosing;
            this.statusStrip.ResumeLayout(false);
            this.statusStrip.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.resultsGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.keyWordBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.robotData)).EndInit();
            this.gridPanel.ResumeLayout(false);
            this.linkToolStrip.ResumeLayout(false);
            this.linkToolStrip.PerformLayout();
            this.editorPanel.ResumeLayout(false);
            this.editorPanel.PerformLayout();
            this.filterGroup2.ResumeLayout(false);
            this.buttonPanel.ResumeLayout(false);
            this.filterGroup.ResumeLayout(false);
            this.filterGroup.PerformLayout();
            this.mainToolStrip.ResumeLayout(false);
            this.mainToolStrip.PerformLayout();
            this.contentPanel.ResumeLayout(false);
            this.contentPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dsKeyWordKind)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private SolteTro.LR.Robot.dsKeyWordKind dsKeyWordKind;
        private System.Windows.Forms.ToolStripButton recallButton;
        private System.Windows.Forms.ToolStripStatusLabel statusLabel;
        private System.Windows.Forms.GroupBox filterGroup2;
        private System.Windows.Forms.StatusStrip statusStrip;
        private System.Windows.Forms.ToolStripDropDownButton linkDropDown;
        private System.Windows.Forms.ToolStripMenuItem linkMenuItem;
        private System.Windows.Forms.ToolStripMenuItem unlinkMenuItem;
        private System.Windows.Forms.ToolStripMenuItem contextUnlinkItem;
        private System.Windows.Forms.ToolStripMenuItem contextLinkItem;
        private System.Windows.Forms.Panel buttonPanel;
        private System.Windows.Forms.Panel gridPanel;
        private System.Windows.Forms.ComboBox fieldCombo;
        private System.Windows.Forms.Button addButton;
        private System.Windows.Forms.Panel contentPanel;
        private System.Windows.Forms.Button addButton2;
        private System.Windows.Forms.Button editButton;
        private System.Windows.Forms.Button refreshButton;
        private System.Windows.Forms.Panel editorPanel;
        private System.Windows.Forms.GroupBox filterGroup;
        private System.Windows.Forms.Label keywordLabel;
        private System.Windows.Forms.TextBox keywordBox;
        private System.Windows.Forms.Button deleteButton;
        private System.Windows.Forms.Button removeButton;
        private System.Windows.Forms.Button backButton;
        private System.Windows.Forms.Label kindLabel;
        private System.Windows.Forms.Label categoryLabel;
        private System.Windows.Forms.ComboBox filterComboBox;
        private System.Windows.Forms.ComboBox categoryCombo;
        private System.Windows.Forms.DataGridView resultsGrid;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.DataGridViewTextBoxColumn keyWordColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn keyWordKindColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn keyWordKindNameColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn sampleFormNoColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn sampleFormNameColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn commentColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn dbidColumn;
        private System.Windows.Forms.ToolStripSeparator searchSeparator;
        private System.Windows.Forms.ToolStripSeparator countSeparator;
        private System.Windows.Forms.ToolStripButton saveToolButton;
        private System.Windows.Forms.ToolStrip mainToolStrip;
        private System.Windows.Forms.ToolStrip linkToolStrip;
        private System.Windows.Forms.ToolStripProgressBar progressBar;
        private System.Windows.Forms.ToolStripLabel searchLabel;
        private System.Windows.Forms.ToolStripTextBox maximumTextBox;
        private System.Windows.Forms.ToolStripLabel countLabel;
        private System.Windows.Forms.ToolStripTextBox minimumTextBox;
        private System.Windows.Forms.DataGridViewTextBoxColumn operationTypeColumn;
        private System.Windows.Forms.ToolStripButton clearToolButton;
        private System.ComponentModel.BackgroundWorker backgroundWorker;
        private System.Windows.Forms.Timer refreshTimer;
        private System.Data.SQLite.SQLiteDataAdapter keyWordAdapter;
        private System.Data.SQLite.SQLiteCommand updateCommand;
        private System.Data.SQLite.SQLiteCommand insertCommand;
        private System.Data.SQLite.SQLiteCommand selectCommand;
        private System.Data.SQLite.SQLiteCommand deleteCommand;
        private SolteTro.LR.Robot.RobotDS robotData;
    };
}
