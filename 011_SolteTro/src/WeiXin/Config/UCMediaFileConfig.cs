/*
 * Builds the control's layout: a top toolbar over a split view, with detail fields on the left and
 * a read-only grid plus bottom toolbar on the right; each toolbar routes clicks to one ItemClicked
 * handler.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System.Web;
using WeiXin.Properties;
using System.Drawing.Imaging;
using ICSharpCode.SharpZipLib.Zip;
using System.Web.Configuration;
using Newtonsoft.Json;
using System.Drawing;
using C1.Win.C1FlexGrid;
using System.Security.Policy;

namespace WeiXin.Config
{
    /// <summary>
    /// MediaFile配置窗体
    /// </summary>
    public partial class UCMediaFileConfig : UCWeiXinConfigBase
    {

        /// <summary>
        /// Layout is suspended before properties are set and resumed only at the end, so docking
        /// and sizes are applied in one pass.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCMediaFileConfig));
            this.splitContainer = new System.Windows.Forms.SplitContainer();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.enabledCheckBox = new System.Windows.Forms.CheckBox();
            this.enabledLabel = new System.Windows.Forms.Label();
            this.sequenceUpDown = new System.Windows.Forms.NumericUpDown();
            this.sequenceLabel = new System.Windows.Forms.Label();
            this.previewPictureBox = new System.Windows.Forms.PictureBox();
            this.nameTextBox = new System.Windows.Forms.TextBox();
            this.nameLabel = new System.Windows.Forms.Label();
            this.pathTextBox = new System.Windows.Forms.TextBox();
            this.pathLabel = new System.Windows.Forms.Label();
            this.descriptionTextBox = new System.Windows.Forms.TextBox();
            this.descriptionLabel = new System.Windows.Forms.Label();
            this.gridPanel = new System.Windows.Forms.Panel();
            this.mediaGrid = new System.Windows.Forms.DataGridView();
            this.pathColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.hiddenColumn = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.createTimeColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.imageColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.lengthColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.fillerColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pagerToolStrip = new System.Windows.Forms.ToolStrip();
            this.infoLabel = new System.Windows.Forms.ToolStripLabel();
            this.exportButton = new System.Windows.Forms.ToolStripButton();
            this.prevPageButton = new System.Windows.Forms.ToolStripButton();
            this.pagerSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.pageLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.pageLabel2 = new System.Windows.Forms.ToolStripLabel();
            this.pageLabel3 = new System.Windows.Forms.ToolStripLabel();
            this.pageLabel4 = new System.Windows.Forms.ToolStripLabel();
            this.pageLabel5 = new System.Windows.Forms.ToolStripLabel();
            this.pagerSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.nextPageButton = new System.Windows.Forms.ToolStripButton();
            this.removeButton = new System.Windows.Forms.ToolStripButton();
            this.pagerSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.pageLabel6 = new System.Windows.Forms.ToolStripLabel();
            this.pageLabel7 = new System.Windows.Forms.ToolStripLabel();
            this.pagerSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.pageLabel8 = new System.Windows.Forms.ToolStripLabel();
            this.pageLabel9 = new System.Windows.Forms.ToolStripLabel();
            this.pagerSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.mainToolStrip = new System.Windows.Forms.ToolStrip();
            this.playButton = new System.Windows.Forms.ToolStripButton();
            this.toolSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.filterTextBox = new System.Windows.Forms.ToolStripTextBox();
            this.toolSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.actionButton1 = new System.Windows.Forms.ToolStripButton();
            this.toolSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.actionButton2 = new System.Windows.Forms.ToolStripButton();
            this.toolSeparator9 = new System.Windows.Forms.ToolStripSeparator();
            this.clearButton = new System.Windows.Forms.ToolStripButton();
            this.toolSeparator10 = new System.Windows.Forms.ToolStripSeparator();
            this.toolSeparator11 = new System.Windows.Forms.ToolStripSeparator();
            this.captureButton = new System.Windows.Forms.ToolStripButton();
            this.toolSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.editButton = new System.Windows.Forms.ToolStripButton();
            this.toolSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.deleteButton = new System.Windows.Forms.ToolStripButton();
            this.toolSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.addButton = new System.Windows.Forms.ToolStripButton();
            this.toolSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.shortcutButton = new System.Windows.Forms.ToolStripButton();
            this.toolSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.iconImageList = new System.Windows.Forms.ImageList(this.components);
            this.splitContainer.Panel1.SuspendLayout();
            this.splitContainer.Panel2.SuspendLayout();
            this.splitContainer.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sequenceUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.previewPictureBox)).BeginInit();
            this.gridPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mediaGrid)).BeginInit();
            this.pagerToolStrip.SuspendLayout();
            this.mainToolStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer
            // 
            this.splitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer.Location = new System.Drawing.Point(0, 31);
            this.splitContainer.Name = "splitContainer";
            // 
            // splitContainer.Panel1
            // 
            this.splitContainer.Panel1.Controls.Add(this.groupBox1);
            // 
            // splitContainer.Panel2
            // 
            this.splitContainer.Panel2.Controls.Add(this.gridPanel);
            this.splitContainer.Panel2.Controls.Add(this.pagerToolStrip);
            this.splitContainer.Size = new System.Drawing.Size(700, 369);
            this.splitContainer.SplitterDistance = 263;
            this.splitContainer.TabIndex = 0;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.enabledCheckBox);
            this.groupBox1.Controls.Add(this.enabledLabel);
            this.groupBox1.Controls.Add(this.sequenceUpDown);
            this.groupBox1.Controls.Add(this.sequenceLabel);
            this.groupBox1.Controls.Add(this.previewPictureBox);
            this.groupBox1.Controls.Add(this.nameTextBox);
            this.groupBox1.Controls.Add(this.nameLabel);
            this.groupBox1.Controls.Add(this.pathTextBox);
            this.groupBox1.Controls.Add(this.pathLabel);
            this.groupBox1.Controls.Add(this.descriptionTextBox);
            this.groupBox1.Controls.Add(this.descriptionLabel);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(263, 369);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "";
            // 
            // enabledCheckBox
            // 
            this.enabledCheckBox.AutoSize = true;
            this.enabledCheckBox.Location = new System.Drawing.Point(78, 293);
            this.enabledCheckBox.Name = "enabledCheckBox";
            this.enabledCheckBox.Size = new System.Drawing.Size(15, 14);
            this.enabledCheckBox.TabIndex = 15;
            this.enabledCheckBox.UseVisualStyleBackColor = true;
            // 
            // enabledLabel
            // 
            this.enabledLabel.AutoSize = true;
            this.enabledLabel.Location = new System.Drawing.Point(3, 294);
            this.enabledLabel.Name = "enabledLabel";
            this.enabledLabel.Size = new System.Drawing.Size(67, 14);
            this.enabledLabel.TabIndex = 13;
            this.enabledLabel.Text = "";
            // 
            // sequenceUpDown
            // 
            this.sequenceUpDown.Location = new System.Drawing.Point(77, 263);
            this.sequenceUpDown.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.sequenceUpDown.Name = "sequenceUpDown";
            this.sequenceUpDown.Size = new System.Drawing.Size(86, 22);
            this.sequenceUpDown.TabIndex = 14;
            this.sequenceUpDown.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // sequenceLabel
            // 
            this.sequenceLabel.AutoSize = true;
            this.sequenceLabel.Location = new System.Drawing.Point(25, 265);
            this.sequenceLabel.Name = "sequenceLabel";
            this.sequenceLabel.Size = new System.Drawing.Size(43, 14);
            this.sequenceLabel.TabIndex = 13;
            this.sequenceLabel.Text = "";
            // 
            // previewPictureBox
            // 
            this.previewPictureBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.previewPictureBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.previewPictureBox.Image = global::WeiXin.Properties.Resources.preview;
            this.previewPictureBox.Location = new System.Drawing.Point(15, 16);
            this.previewPictureBox.Name = "previewPictureBox";
            this.previewPictureBox.Size = new System.Drawing.Size(235, 160);
            this.previewPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.previewPictureBox.TabIndex = 12;
            this.previewPictureBox.TabStop = false;
            // 
            // nameTextBox
            // 
            this.nameTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.nameTextBox.Location = new System.Drawing.Point(77, 236);
            this.nameTextBox.Name = "nameTextBox";
            this.nameTextBox.Size = new System.Drawing.Size(180, 22);
            this.nameTextBox.TabIndex = 9;
            // 
            // nameLabel
            // 
            this.nameLabel.AutoSize = true;
            this.nameLabel.Location = new System.Drawing.Point(13, 239);
            this.nameLabel.Name = "nameLabel";
            this.nameLabel.Size = new System.Drawing.Size(55, 14);
            this.nameLabel.TabIndex = 8;
            this.nameLabel.Text = "";
            // 
            // pathTextBox
            // 
            this.pathTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pathTextBox.Location = new System.Drawing.Point(77, 209);
            this.pathTextBox.Name = "pathTextBox";
            this.pathTextBox.Size = new System.Drawing.Size(180, 22);
            this.pathTextBox.TabIndex = 7;
            // 
            // pathLabel
            // 
            this.pathLabel.AutoSize = true;
            this.pathLabel.Location = new System.Drawing.Point(25, 212);
            this.pathLabel.Name = "pathLabel";
            this.pathLabel.Size = new System.Drawing.Size(43, 14);
            this.pathLabel.TabIndex = 6;
            this.pathLabel.Text = "";
            // 
            // descriptionTextBox
            // 
            this.descriptionTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.descriptionTextBox.Location = new System.Drawing.Point(77, 182);
            this.descriptionTextBox.Name = "descriptionTextBox";
            this.descriptionTextBox.Size = new System.Drawing.Size(180, 22);
            this.descriptionTextBox.TabIndex = 1;
            // 
            // descriptionLabel
            // 
            this.descriptionLabel.AutoSize = true;
            this.descriptionLabel.Location = new System.Drawing.Point(13, 186);
            this.descriptionLabel.Name = "descriptionLabel";
            this.descriptionLabel.Size = new System.Drawing.Size(55, 14);
            this.descriptionLabel.TabIndex = 0;
            this.descriptionLabel.Text = "";
            // 
            // gridPanel
            // 
            this.gridPanel.Controls.Add(this.mediaGrid);
            this.gridPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridPanel.Location = new System.Drawing.Point(0, 0);
            this.gridPanel.Name = "gridPanel";
            this.gridPanel.Size = new System.Drawing.Size(433, 344);
            this.gridPanel.TabIndex = 3;
            // 
            // mediaGrid
            // 
            this.mediaGrid.AllowUserToAddRows = false;
            this.mediaGrid.AllowUserToDeleteRows = false;
            this.mediaGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.mediaGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.pathColumn,
            this.hiddenColumn,
            this.createTimeColumn,
            this.imageColumn,
            this.lengthColumn,
            this.fillerColumn});
            this.mediaGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mediaGrid.Location = new System.Drawing.Point(0, 0);
            this.mediaGrid.Name = "mediaGrid";
            this.mediaGrid.ReadOnly = true;
            this.mediaGrid.RowHeadersVisible = false;
            this.mediaGrid.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.AutoSizeToFirstHeader;
            this.mediaGrid.RowTemplate.Height = 23;
            this.mediaGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.mediaGrid.Size = new System.Drawing.Size(433, 344);
            this.mediaGrid.TabIndex = 0;
            // 
            // pathColumn
            // 
            this.pathColumn.DataPropertyName = "路径";
            this.pathColumn.HeaderText = "路径";
            this.pathColumn.Name = "pathColumn";
            this.pathColumn.ReadOnly = true;
            this.pathColumn.Visible = false;
            // 
            // hiddenColumn
            // 
            this.hiddenColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.ColumnHeader;
            this.hiddenColumn.DataPropertyName = "";
            this.hiddenColumn.HeaderText = "显示为隐藏文件";
            this.hiddenColumn.Name = "hiddenColumn";
            this.hiddenColumn.ReadOnly = true;
            this.hiddenColumn.Width = 37;
            // 
            // createTimeColumn
            // 
            this.createTimeColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.createTimeColumn.DataPropertyName = "";
            this.createTimeColumn.HeaderText = "创建时间";
            this.createTimeColumn.Name = "createTimeColumn";
            this.createTimeColumn.ReadOnly = true;
            // 
            // imageColumn
            // 
            this.imageColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.imageColumn.DataPropertyName = "";
            this.imageColumn.HeaderText = "图像";
            this.imageColumn.Name = "imageColumn";
            this.imageColumn.ReadOnly = true;
            // 
            // lengthColumn
            // 
            this.lengthColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.lengthColumn.DataPropertyName = "";
            this.lengthColumn.HeaderText = "长度";
            this.lengthColumn.Name = "lengthColumn";
            this.lengthColumn.ReadOnly = true;
            // 
            // fillerColumn
            // 
            this.fillerColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.fillerColumn.DataPropertyName = "";
            this.fillerColumn.HeaderText = "";
            this.fillerColumn.Name = "fillerColumn";
            this.fillerColumn.ReadOnly = true;
            this.fillerColumn.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.fillerColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // pagerToolStrip
            // 
            this.pagerToolStrip.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pagerToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.infoLabel,
            this.exportButton,
            this.prevPageButton,
            this.pagerSeparator1,
            this.pageLabel1,
            this.pageLabel2,
            this.pageLabel3,
            this.pageLabel4,
            this.pageLabel5,
            this.pagerSeparator2,
            this.nextPageButton,
            this.removeButton,
            this.pagerSeparator3,
            this.pageLabel6,
            this.pageLabel7,
            this.pagerSeparator4,
            this.pageLabel8,
            this.pageLabel9,
            this.pagerSeparator5});
            this.pagerToolStrip.Location = new System.Drawing.Point(0, 344);
            this.pagerToolStrip.Name = "pagerToolStrip";
            this.pagerToolStrip.Size = new System.Drawing.Size(433, 25);
            this.pagerToolStrip.TabIndex = 2;
            this.pagerToolStrip.Text = "";
            this.pagerToolStrip.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.pagerToolStrip_ItemClicked);
            // 
            // infoLabel
            // 
            this.infoLabel.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.infoLabel.Name = "infoLabel";
            this.infoLabel.Size = new System.Drawing.Size(0, 22);
            // 
            // exportButton
            // 
            this.exportButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.exportButton.Image = global::WeiXin.Properties.Resources.Upload;
            this.exportButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.exportButton.Name = "exportButton";
            this.exportButton.Size = new System.Drawing.Size(23, 22);
            this.exportButton.Text = "导出";
            // 
            // prevPageButton
            // 
            this.prevPageButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.prevPageButton.Image = global::WeiXin.Properties.Resources.Download;
            this.prevPageButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.prevPageButton.Name = "prevPageButton";
            this.prevPageButton.Size = new System.Drawing.Size(23, 22);
            this.prevPageButton.Text = "导入";
            // 
            // pagerSeparator1
            // 
            this.pagerSeparator1.Name = "pagerSeparator1";
            this.pagerSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // pageLabel1
            // 
            this.pageLabel1.Name = "pageLabel1";
            this.pageLabel1.Size = new System.Drawing.Size(20, 22);
            this.pageLabel1.Text = "";
            // 
            // pageLabel2
            // 
            this.pageLabel2.Name = "pageLabel2";
            this.pageLabel2.Size = new System.Drawing.Size(15, 22);
            this.pageLabel2.Text = "";
            // 
            // pageLabel3
            // 
            this.pageLabel3.Name = "pageLabel3";
            this.pageLabel3.Size = new System.Drawing.Size(37, 22);
            this.pageLabel3.Text = "";
            // 
            // pageLabel4
            // 
            this.pageLabel4.Name = "pageLabel4";
            this.pageLabel4.Size = new System.Drawing.Size(15, 22);
            this.pageLabel4.Text = "";
            // 
            // pageLabel5
            // 
            this.pageLabel5.Name = "pageLabel5";
            this.pageLabel5.Size = new System.Drawing.Size(20, 22);
            this.pageLabel5.Text = "";
            // 
            // pagerSeparator2
            // 
            this.pagerSeparator2.Name = "pagerSeparator2";
            this.pagerSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // nextPageButton
            // 
            this.nextPageButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.nextPageButton.Image = global::WeiXin.Properties.Resources.update;
            this.nextPageButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.nextPageButton.Name = "nextPageButton";
            this.nextPageButton.Size = new System.Drawing.Size(23, 22);
            this.nextPageButton.Text = "刷新";
            // 
            // removeButton
            // 
            this.removeButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.removeButton.Image = global::WeiXin.Properties.Resources.delete;
            this.removeButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.removeButton.Name = "removeButton";
            this.removeButton.Size = new System.Drawing.Size(23, 22);
            this.removeButton.Text = "删除";
            // 
            // pagerSeparator3
            // 
            this.pagerSeparator3.Name = "pagerSeparator3";
            this.pagerSeparator3.Size = new System.Drawing.Size(6, 25);
            // 
            // pageLabel6
            // 
            this.pageLabel6.Name = "pageLabel6";
            this.pageLabel6.Size = new System.Drawing.Size(15, 22);
            this.pageLabel6.Text = "";
            // 
            // pageLabel7
            // 
            this.pageLabel7.Name = "pageLabel7";
            this.pageLabel7.Size = new System.Drawing.Size(20, 22);
            this.pageLabel7.Text = "";
            // 
            // pagerSeparator4
            // 
            this.pagerSeparator4.Name = "pagerSeparator4";
            this.pagerSeparator4.Size = new System.Drawing.Size(6, 25);
            // 
            // pageLabel8
            // 
            this.pageLabel8.Name = "pageLabel8";
            this.pageLabel8.Size = new System.Drawing.Size(15, 22);
            this.pageLabel8.Text = "";
            // 
            // pageLabel9
            // 
            this.pageLabel9.Name = "pageLabel9";
            this.pageLabel9.Size = new System.Drawing.Size(32, 22);
            this.pageLabel9.Text = "";
            // 
            // pagerSeparator5
            // 
            this.pagerSeparator5.Name = "pagerSeparator5";
            this.pagerSeparator5.Size = new System.Drawing.Size(6, 25);
            // 
            // mainToolStrip
            // 
            this.mainToolStrip.ImageScalingSize = new System.Drawing.Size(24, 24);
            this.mainToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolSeparator1,
            this.playButton,
            this.toolSeparator2,
            this.captureButton,
            this.toolSeparator3,
            this.deleteButton,
            this.toolSeparator4,
            this.editButton,
            this.toolSeparator5,
            this.filterTextBox,
            this.toolSeparator6,
            this.addButton,
            this.toolSeparator7,
            this.actionButton1,
            this.toolSeparator8,
            this.actionButton2,
            this.toolSeparator9,
            this.clearButton,
            this.toolSeparator10,
            this.shortcutButton,
            this.toolSeparator11});
            this.mainToolStrip.Location = new System.Drawing.Point(0, 0);
            this.mainToolStrip.Name = "mainToolStrip";
            this.mainToolStrip.Size = new System.Drawing.Size(700, 31);
            this.mainToolStrip.TabIndex = 0;
            this.mainToolStrip.Text = "";
            this.mainToolStrip.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.mainToolStrip_ItemClicked);
            // 
            // playButton
            // 
            this.playButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.playButton.Name = "playButton";
            this.playButton.Size = new System.Drawing.Size(60, 28);
            this.playButton.Tag = "";
            this.playButton.Text = "";
            // 
            // toolSeparator5
            // 
            this.toolSeparator5.Name = "toolSeparator5";
            this.toolSeparator5.Size = new System.Drawing.Size(6, 31);
            // 
            // filterTextBox
            // 
            this.filterTextBox.Name = "filterTextBox";
            this.filterTextBox.Size = new System.Drawing.Size(200, 31);
            // 
            // toolSeparator7
            // 
            this.toolSeparator7.Name = "toolSeparator7";
            this.toolSeparator7.Size = new System.Drawing.Size(6, 31);
            // 
            // actionButton1
            // 
            this.actionButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.actionButton1.Name = "actionButton1";
            this.actionButton1.Size = new System.Drawing.Size(36, 28);
            this.actionButton1.Tag = "";
            this.actionButton1.Text = "";
            // 
            // toolSeparator8
            // 
            this.toolSeparator8.Name = "toolSeparator8";
            this.toolSeparator8.Size = new System.Drawing.Size(6, 31);
            // 
            // actionButton2
            // 
            this.actionButton2.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.actionButton2.Name = "actionButton2";
            this.actionButton2.Size = new System.Drawing.Size(36, 28);
            this.actionButton2.Tag = "";
            this.actionButton2.Text = "";
            // 
            // toolSeparator9
            // 
            this.toolSeparator9.Name = "toolSeparator9";
            this.toolSeparator9.Size = new System.Drawing.Size(6, 31);
            // 
            // clearButton
            // 
            this.clearButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.clearButton.Name = "clearButton";
            this.clearButton.Size = new System.Drawing.Size(36, 28);
            this.clearButton.Tag = "";
            this.clearButton.Text = "清空";
            // 
            // toolSeparator10
            // 
            this.toolSeparator10.Name = "toolSeparator10";
            this.toolSeparator10.Size = new System.Drawing.Size(6, 31);
            // 
            // toolSeparator11
            // 
            this.toolSeparator11.Name = "toolSeparator11";
            this.toolSeparator11.Size = new System.Drawing.Size(6, 31);
            // 
            // captureButton
            // 
            this.captureButton.Image = ((System.Drawing.Image)(resources.GetObject("captureButton.Image")));
            this.captureButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.captureButton.Name = "captureButton";
            this.captureButton.Size = new System.Drawing.Size(84, 28);
            this.captureButton.Text = "截取当前";
            // 
            // toolSeparator6
            // 
            this.toolSeparator6.Name = "toolSeparator6";
            this.toolSeparator6.Size = new System.Drawing.Size(6, 31);
            // 
            // editButton
            // 
            this.editButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.editButton.Name = "editButton";
            this.editButton.Size = new System.Drawing.Size(36, 28);
            this.editButton.Tag = "";
            this.editButton.Text = "";
            // 
            // toolSeparator2
            // 
            this.toolSeparator2.Name = "toolSeparator2";
            this.toolSeparator2.Size = new System.Drawing.Size(6, 31);
            // 
            // deleteButton
            // 
            this.deleteButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.deleteButton.Name = "deleteButton";
            this.deleteButton.Size = new System.Drawing.Size(36, 28);
            this.deleteButton.Tag = "";
            this.deleteButton.Text = "";
            // 
            // toolSeparator3
            // 
            this.toolSeparator3.Name = "toolSeparator3";
            this.toolSeparator3.Size = new System.Drawing.Size(6, 31);
            // 
            // addButton
            // 
            this.addButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.addButton.Name = "addButton";
            this.addButton.Size = new System.Drawing.Size(36, 28);
            this.addButton.Tag = "";
            this.addButton.Text = "新增";
            // 
            // toolSeparator1
            // 
            this.toolSeparator1.Name = "toolSeparator1";
            this.toolSeparator1.Size = new System.Drawing.Size(6, 31);
            // 
            // shortcutButton
            // 
            this.shortcutButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.shortcutButton.Name = "shortcutButton";
            this.shortcutButton.Size = new System.Drawing.Size(36, 28);
            this.shortcutButton.Tag = "";
            this.shortcutButton.Text = "快捷";
            // 
            // toolSeparator4
            // 
            this.toolSeparator4.Name = "toolSeparator4";
            this.toolSeparator4.Size = new System.Drawing.Size(6, 31);
            // 
            // iconImageList
            // 
            this.iconImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("iconImageList.ImageStream")));
            this.iconImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.iconImageList.Images.SetKeyName(0, "F_CT");
            this.iconImageList.Images.SetKeyName(1, "F_CTK");
            this.iconImageList.Images.SetKeyName(2, "F_CTS");
            this.iconImageList.Images.SetKeyName(3, "F_GZT");
            this.iconImageList.Images.SetKeyName(4, "F_HA");
            this.iconImageList.Images.SetKeyName(5, "F_MMB");
            this.iconImageList.Images.SetKeyName(6, "F_MMBI");
            this.iconImageList.Images.SetKeyName(7, "F_MRH");
            this.iconImageList.Images.SetKeyName(8, "F_MRHA");
            this.iconImageList.Images.SetKeyName(9, "F_TSOP");
            this.iconImageList.Images.SetKeyName(10, "NF_CT");
            // 
            // UCMediaFileConfig
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.splitContainer);
            this.Controls.Add(this.mainToolStrip);
            this.Name = "UCMediaFileConfig";
            this.Size = new System.Drawing.Size(700, 400);
            this.splitContainer.Panel1.ResumeLayout(false);
            this.splitContainer.Panel2.ResumeLayout(false);
            this.splitContainer.Panel2.PerformLayout();
            this.splitContainer.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sequenceUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.previewPictureBox)).EndInit();
            this.gridPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mediaGrid)).EndInit();
            this.pagerToolStrip.ResumeLayout(false);
            this.pagerToolStrip.PerformLayout();
            this.mainToolStrip.ResumeLayout(false);
            this.mainToolStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
