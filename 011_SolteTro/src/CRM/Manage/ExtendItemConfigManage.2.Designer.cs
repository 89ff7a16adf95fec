namespace CRM.Manage
{
    partial class ExtendItemConfigManage
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExtendItemConfigManage));
            System.Windows.Forms.TreeNode treeNode1 = new System.Windows.Forms.TreeNode("文字");
            System.Windows.Forms.TreeNode treeNode2 = new System.Windows.Forms.TreeNode("多选");
            System.Windows.Forms.TreeNode treeNode3 = new System.Windows.Forms.TreeNode("日期");
            System.Windows.Forms.TreeNode treeNode4 = new System.Windows.Forms.TreeNode("单选");
            System.Windows.Forms.TreeNode treeNode5 = new System.Windows.Forms.TreeNode("数值", new System.Windows.Forms.TreeNode[] {
            treeNode1,
            treeNode2,
            treeNode3,
            treeNode4});
            System.Windows.Forms.TreeNode treeNode6 = new System.Windows.Forms.TreeNode("备份文件");
            System.Windows.Forms.TreeNode treeNode7 = new System.Windows.Forms.TreeNode("静态资源");
            System.Windows.Forms.TreeNode treeNode8 = new System.Windows.Forms.TreeNode("附加数据", new System.Windows.Forms.TreeNode[] {
            treeNode5});
            System.Windows.Forms.TreeNode treeNode9 = new System.Windows.Forms.TreeNode("备份文件");
            System.Windows.Forms.TreeNode treeNode10 = new System.Windows.Forms.TreeNode("数值", new System.Windows.Forms.TreeNode[] {
            treeNode9});
            System.Windows.Forms.TreeNode treeNode11 = new System.Windows.Forms.TreeNode("附加数据1", new System.Windows.Forms.TreeNode[] {
            treeNode10});
            System.Windows.Forms.TreeNode treeNode12 = new System.Windows.Forms.TreeNode("附加数据", new System.Windows.Forms.TreeNode[] {
            treeNode11});
            System.Windows.Forms.TreeNode treeNode13 = new System.Windows.Forms.TreeNode("日期");
            System.Windows.Forms.TreeNode treeNode14 = new System.Windows.Forms.TreeNode("数值", new System.Windows.Forms.TreeNode[] {
            treeNode13});
            System.Windows.Forms.TreeNode treeNode15 = new System.Windows.Forms.TreeNode("附加数据2", new System.Windows.Forms.TreeNode[] {
            treeNode14});
            System.Windows.Forms.TreeNode treeNode16 = new System.Windows.Forms.TreeNode("附加数据", new System.Windows.Forms.TreeNode[] {
            treeNode15});
            System.Windows.Forms.TreeNode treeNode17 = new System.Windows.Forms.TreeNode("文字");
            System.Windows.Forms.TreeNode treeNode18 = new System.Windows.Forms.TreeNode("多选");
            System.Windows.Forms.TreeNode treeNode19 = new System.Windows.Forms.TreeNode("日期");
            System.Windows.Forms.TreeNode treeNode20 = new System.Windows.Forms.TreeNode("单选");
            System.Windows.Forms.TreeNode treeNode21 = new System.Windows.Forms.TreeNode("数值", new System.Windows.Forms.TreeNode[] {
            treeNode17,
            treeNode18,
            treeNode19,
            treeNode20});
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.tvConfigTitle = new System.Windows.Forms.TreeView();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.panelConfig = new System.Windows.Forms.Panel();
            this.splitContainer3 = new System.Windows.Forms.SplitContainer();
            this.panel2 = new System.Windows.Forms.Panel();
            this.gbBaseConfig = new System.Windows.Forms.GroupBox();
            this.chkIsOnly = new System.Windows.Forms.CheckBox();
            this.dropDownBoxType = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtDefaultContent = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtExtendItemTitle = new System.Windows.Forms.TextBox();
            this.lblPathName = new System.Windows.Forms.Label();
            this.txtCreateUserName = new System.Windows.Forms.TextBox();
            this.lblTitle = new System.Windows.Forms.Label();
            this.txtCreateTime = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.txtCreateUserID = new System.Windows.Forms.TextBox();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolBtnNewExtendItem = new System.Windows.Forms.ToolStripButton();
            this.toolBtnAddGroupType = new System.Windows.Forms.ToolStripButton();
            this.toolBtnDelete = new System.Windows.Forms.ToolStripButton();
            this.toolBtnSave = new System.Windows.Forms.ToolStripButton();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.panelConfig.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer3)).BeginInit();
            this.splitContainer3.Panel2.SuspendLayout();
            this.splitContainer3.SuspendLayout();
            this.gbBaseConfig.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 25);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.tvConfigTitle);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.panelConfig);
            this.splitContainer1.Size = new System.Drawing.Size(1220, 612);
            this.splitContainer1.SplitterDistance = 150;
            this.splitContainer1.TabIndex = 0;
            // 
            // tvConfigTitle
            // 
            this.tvConfigTitle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvConfigTitle.ImageIndex = 0;
            this.tvConfigTitle.ImageList = this.imageList1;
            this.tvConfigTitle.Location = new System.Drawing.Point(0, 0);
            this.tvConfigTitle.Name = "tvConfigTitle";
            treeNode1.ImageIndex = 7;
            treeNode1.Name = "节点0";
            treeNode1.SelectedImageIndex = 7;
            treeNode1.Tag = "Text";
            treeNode1.Text = "文字";
            treeNode1.ToolTipText = "Text";
            treeNode2.ImageIndex = 9;
            treeNode2.Name = "节点1";
            treeNode2.SelectedImageIndex = 9;
            treeNode2.Tag = "CheckBox";
            treeNode2.Text = "多选";
            treeNode2.ToolTipText = "CheckBox";
            treeNode3.ImageIndex = 10;
            treeNode3.Name = "节点3";
            treeNode3.SelectedImageIndex = 10;
            treeNode3.Tag = "DateTime";
            treeNode3.Text = "日期";
            treeNode3.ToolTipText = "DateTime";
            treeNode4.ImageIndex = 8;
            treeNode4.Name = "节点2";
            treeNode4.SelectedImageIndex = 8;
            treeNode4.Tag = "RadionButton";
            treeNode4.Text = "单选";
            treeNode4.ToolTipText = "RadionButton";
            treeNode5.ImageIndex = 2;
            treeNode5.Name = "节点2";
            treeNode5.SelectedImageIndex = 2;
            treeNode5.Text = "数值";
            treeNode5.ToolTipText = "数值";
            treeNode6.ImageIndex = 5;
            treeNode6.Name = "节点3";
            treeNode6.SelectedImageIndex = 5;
            treeNode6.Tag = "Bak";
            treeNode6.Text = "备份文件";
            treeNode6.ToolTipText = "Bak";
            treeNode7.ImageIndex = 5;
            treeNode7.Name = "节点4";
            treeNode7.SelectedImageIndex = 5;
            treeNode7.Tag = "Static";
            treeNode7.Text = "静态资源";
            treeNode7.ToolTipText = "Static";
            treeNode8.ImageIndex = 3;
            treeNode8.Name = "节点2";
            treeNode8.SelectedImageIndex = 3;
            treeNode8.Tag = "";
            treeNode8.Text = "附加数据";
            treeNode8.ToolTipText = "附加数据";
            treeNode9.ImageIndex = 5;
            treeNode9.Name = "节点2";
            treeNode9.SelectedImageIndex = 5;
            treeNode9.Tag = "Bak";
            treeNode9.Text = "备份文件";
            treeNode9.ToolTipText = "Bak";
            treeNode10.ImageIndex = 2;
            treeNode10.Name = "节点0";
            treeNode10.SelectedImageIndex = 2;
            treeNode10.Tag = "NumberType";
            treeNode10.Text = "数值";
            treeNode10.ToolTipText = "数值";
            treeNode11.ImageIndex = 2;
            treeNode11.Name = "节点0";
            treeNode11.SelectedImageIndex = 2;
            treeNode11.Tag = "extendnumber1";
            treeNode11.Text = "附加数据1";
            treeNode11.ToolTipText = "附加数据1";
            treeNode12.ImageIndex = 1;
            treeNode12.Name = "节点0";
            treeNode12.SelectedImageIndex = 1;
            treeNode12.Text = "附加数据";
            treeNode12.ToolTipText = "附加数据";
            treeNode13.ImageIndex = 3;
            treeNode13.Name = "节点0";
            treeNode13.SelectedImageIndex = 3;
            treeNode13.Tag = "DateTime";
            treeNode13.Text = "日期";
            treeNode13.ToolTipText = "DateTime";
            treeNode14.ImageIndex = 2;
            treeNode14.Name = "节点2";
            treeNode14.SelectedImageIndex = 2;
            treeNode14.Tag = "datetype";
            treeNode14.Text = "数值";
            treeNode14.ToolTipText = "数值";
            treeNode15.ImageIndex = 4;
            treeNode15.Name = "节点0";
            treeNode15.SelectedImageIndex = 4;
            treeNode15.Tag = "extenddata2";
            treeNode15.Text = "附加数据2";
            treeNode15.ToolTipText = "附加数据2";
            treeNode16.ImageIndex = 3;
            treeNode16.Name = "节点0";
            treeNode16.SelectedImageIndex = 3;
            treeNode16.Tag = "extenddata1";
            treeNode16.Text = "附加数据";
            treeNode16.ToolTipText = "附加数据";
            treeNode17.ImageIndex = 7;
            treeNode17.Name = "节点0";
            treeNode17.SelectedImageIndex = 7;
            treeNode17.Tag = "Text";
            treeNode17.Text = "文字";
            treeNode18.ImageIndex = 9;
            treeNode18.Name = "节点0";
            treeNode18.SelectedImageIndex = 9;
            treeNode18.Tag = "CheckBox";
            treeNode18.Text = "多选";
            treeNode19.ImageIndex = 10;
            treeNode19.Name = "节点0";
            treeNode19.SelectedImageIndex = 10;
            treeNode19.Tag = "DateTime";
            treeNode19.Text = "日期";
            treeNode20.ImageIndex = 8;
            treeNode20.Name = "节点2";
            treeNode20.SelectedImageIndex = 8;
            treeNode20.Tag = "RadionButton";
            treeNode20.Text = "单选";
            treeNode21.ImageIndex = 2;
            treeNode21.Name = "节点2";
            treeNode21.SelectedImageIndex = 2;
            treeNode21.Text = "数值";
            this.tvConfigTitle.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
            treeNode5,
            treeNode8,
            treeNode12,
            treeNode16,
            treeNode21});
            this.tvConfigTitle.SelectedImageIndex = 0;
            this.tvConfigTitle.Size = new System.Drawing.Size(150, 612);
            this.tvConfigTitle.TabIndex = 0;
            this.tvConfigTitle.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvConfigTitle_AfterSelect);
            this.tvConfigTitle.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tvConfigTitle_KeyDown);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "101.png");
            this.imageList1.Images.SetKeyName(1, "102.png");
            this.imageList1.Images.SetKeyName(2, "103.png");
            this.imageList1.Images.SetKeyName(3, "104.png");
            this.imageList1.Images.SetKeyName(4, "105.png");
            this.imageList1.Images.SetKeyName(5, "106.png");
            this.imageList1.Images.SetKeyName(6, "107.png");
            this.imageList1.Images.SetKeyName(7, "042.png");
            this.imageList1.Images.SetKeyName(8, "064.png");
            this.imageList1.Images.SetKeyName(9, "066.png");
            this.imageList1.Images.SetKeyName(10, "054.png");
            // 
            // panelConfig
            // 
            this.panelConfig.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelConfig.Controls.Add(this.splitContainer3);
            this.panelConfig.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelConfig.Location = new System.Drawing.Point(0, 0);
            this.panelConfig.Name = "panelConfig";
            this.panelConfig.Padding = new System.Windows.Forms.Padding(3);
            this.panelConfig.Size = new System.Drawing.Size(1066, 612);
            this.panelConfig.TabIndex = 0;
            // 
            // splitContainer3
            // 
            this.splitContainer3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer3.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer3.IsSplitterFixed = true;
            this.splitContainer3.Location = new System.Drawing.Point(3, 3);
            this.splitContainer3.Name = "splitContainer3";
            this.splitContainer3.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer3.Panel1
            // 
            this.splitContainer3.Panel1.Controls.Add(this.panel2);
            // 
            // splitContainer3.Panel2
            // 
            this.splitContainer3.Panel2.Controls.Add(this.gbBaseConfig);
            this.splitContainer3.Size = new System.Drawing.Size(1060, 604);
            this.splitContainer3.SplitterDistance = 253;
            this.splitContainer3.TabIndex = 0;
            // 
            // panel2
            // 
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(1060, 247);
            this.panel2.TabIndex = 0;
            // 
            // gbBaseConfig
            // 
            this.gbBaseConfig.Controls.Add(this.chkIsOnly);
            this.gbBaseConfig.Controls.Add(this.dropDownBoxType);
            this.gbBaseConfig.Controls.Add(this.label3);
            this.gbBaseConfig.Controls.Add(this.txtDefaultContent);
            this.gbBaseConfig.Controls.Add(this.label2);
            this.gbBaseConfig.Controls.Add(this.txtExtendItemTitle);
            this.gbBaseConfig.Controls.Add(this.lblPathName);
            this.gbBaseConfig.Controls.Add(this.txtCreateUserName);
            this.gbBaseConfig.Controls.Add(this.lblTitle);
            this.gbBaseConfig.Controls.Add(this.txtCreateTime);
            this.gbBaseConfig.Controls.Add(this.label1);
            this.gbBaseConfig.Controls.Add(this.txtCreateUserID);
            this.gbBaseConfig.Location = new System.Drawing.Point(8, 10);
            this.gbBaseConfig.Name = "gbBaseConfig";
            this.gbBaseConfig.Size = new System.Drawing.Size(1040, 323);
            this.gbBaseConfig.TabIndex = 0;
            this.gbBaseConfig.TabStop = false;
            // 
            // chkIsOnly
            // 
            this.chkIsOnly.AutoSize = true;
            this.chkIsOnly.Location = new System.Drawing.Point(539, 67);
            this.chkIsOnly.Name = "chkIsOnly";
            this.chkIsOnly.Size = new System.Drawing.Size(15, 14);
            this.chkIsOnly.TabIndex = 53;
            this.chkIsOnly.UseVisualStyleBackColor = true;
            // 
            // dropDownBoxType
            // 
            this.dropDownBoxType.FormattingEnabled = true;
            this.dropDownBoxType.Items.AddRange(new object[] {
            "文字",
            "数值",
            "日期",
            "备份文件",
            "静态资源"});
            this.dropDownBoxType.Location = new System.Drawing.Point(197, 164);
            this.dropDownBoxType.Name = "dropDownBoxType";
            this.dropDownBoxType.Size = new System.Drawing.Size(112, 20);
            this.dropDownBoxType.TabIndex = 52;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(29, 167);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(149, 14);
            this.label3.TabIndex = 51;
            this.label3.Text = "对应附加数据类型*：";
            // 
            // txtDefaultContent
            // 
            this.txtDefaultContent.Location = new System.Drawing.Point(197, 131);
            this.txtDefaultContent.Name = "txtDefaultContent";
            this.txtDefaultContent.Size = new System.Drawing.Size(784, 21);
            this.txtDefaultContent.TabIndex = 50;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(29, 133);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(161, 14);
            this.label2.TabIndex = 49;
            this.label2.Text = "默认内容/设置参数：";
            // 
            // txtExtendItemTitle
            // 
            this.txtExtendItemTitle.Location = new System.Drawing.Point(197, 65);
            this.txtExtendItemTitle.Name = "txtExtendItemTitle";
            this.txtExtendItemTitle.Size = new System.Drawing.Size(334, 21);
            this.txtExtendItemTitle.TabIndex = 35;
            // 
            // lblPathName
            // 
            this.lblPathName.AutoSize = true;
            this.lblPathName.Location = new System.Drawing.Point(29, 70);
            this.lblPathName.Name = "lblPathName";
            this.lblPathName.Size = new System.Drawing.Size(179, 14);
            this.lblPathName.TabIndex = 34;
            this.lblPathName.Text = "附加数据注明*：";
            this.lblPathName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtCreateUserName
            // 
            this.txtCreateUserName.Enabled = false;
            this.txtCreateUserName.Location = new System.Drawing.Point(197, 232);
            this.txtCreateUserName.Name = "txtCreateUserName";
            this.txtCreateUserName.ReadOnly = true;
            this.txtCreateUserName.Size = new System.Drawing.Size(263, 21);
            this.txtCreateUserName.TabIndex = 42;
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.Font = new System.Drawing.Font("微软雅黑", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTitle.Location = new System.Drawing.Point(27, 10);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(79, 20);
            this.lblTitle.TabIndex = 0;
            this.lblTitle.Text = "基本信息";
            // 
            // txtCreateTime
            // 
            this.txtCreateTime.Enabled = false;
            this.txtCreateTime.Location = new System.Drawing.Point(197, 197);
            this.txtCreateTime.Name = "txtCreateTime";
            this.txtCreateTime.ReadOnly = true;
            this.txtCreateTime.Size = new System.Drawing.Size(263, 21);
            this.txtCreateTime.TabIndex = 45;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(29, 102);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(271, 14);
            this.label1.TabIndex = 46;
            this.label1.Text = "是否为必填项（设置为是为企业版功能）：";
            // 
            // txtCreateUserID
            // 
            this.txtCreateUserID.Enabled = false;
            this.txtCreateUserID.Location = new System.Drawing.Point(519, 237);
            this.txtCreateUserID.Name = "txtCreateUserID";
            this.txtCreateUserID.ReadOnly = true;
            this.txtCreateUserID.Size = new System.Drawing.Size(19, 21);
            this.txtCreateUserID.TabIndex = 48;
            this.txtCreateUserID.Visible = false;
            // 
            // toolStrip1
            // 
            this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip1.ImageScalingSize = new System.Drawing.Size(32, 32);
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolBtnNewExtendItem,
            this.toolBtnAddGroupType,
            this.toolBtnDelete,
            this.toolBtnSave});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(1220, 25);
            this.toolStrip1.TabIndex = 1;
            this.toolStrip1.Text = "toolStrip1";
            this.toolStrip1.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.toolStrip1_ItemClicked);
            // 
            // toolBtnNewExtendItem
            // 
            this.toolBtnNewExtendItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolBtnNewExtendItem.Image = ((System.Drawing.Image)(resources.GetObject("toolBtnNewExtendItem.Image")));
            this.toolBtnNewExtendItem.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolBtnNewExtendItem.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolBtnNewExtendItem.Name = "toolBtnNewExtendItem";
            this.toolBtnNewExtendItem.Size = new System.Drawing.Size(108, 22);
            this.toolBtnNewExtendItem.Text = "+ 新建附加数据";
            // 
            // toolBtnAddGroupType
            // 
            this.toolBtnAddGroupType.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolBtnAddGroupType.Image = ((System.Drawing.Image)(resources.GetObject("toolBtnAddGroupType.Image")));
            this.toolBtnAddGroupType.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolBtnAddGroupType.Name = "toolBtnAddGroupType";
            this.toolBtnAddGroupType.Size = new System.Drawing.Size(121, 22);
            this.toolBtnAddGroupType.Text = "+ 新建数据类型";
            // 
            // toolBtnDelete
            // 
            this.toolBtnDelete.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolBtnDelete.Image = ((System.Drawing.Image)(resources.GetObject("toolBtnDelete.Image")));
            this.toolBtnDelete.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolBtnDelete.Name = "toolBtnDelete";
            this.toolBtnDelete.Size = new System.Drawing.Size(56, 22);
            this.toolBtnDelete.Text = "× 删除";
            // 
            // toolBtnSave
            // 
            this.toolBtnSave.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolBtnSave.Image = ((System.Drawing.Image)(resources.GetObject("toolBtnSave.Image")));
            this.toolBtnSave.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolBtnSave.Name = "toolBtnSave";
            this.toolBtnSave.Size = new System.Drawing.Size(56, 22);
            this.toolBtnSave.Text = "√ 保存";
            // 
            // ExtendItemConfigManage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1220, 637);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.toolStrip1);
            this.Name = "ExtendItemConfigManage";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ExtendItemConfigManage_FormClosing);
            this.Controls.SetChildIndex(this.toolStrip1, 0);
            this.Controls.SetChildIndex(this.splitContainer1, 0);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.panelConfig.ResumeLayout(false);
            this.splitContainer3.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer3)).EndInit();
            this.splitContainer3.ResumeLayout(false);
            this.gbBaseConfig.ResumeLayout(false);
            this.gbBaseConfig.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.TreeView tvConfigTitle;
        private System.Windows.Forms.Panel panelConfig;
        private System.Windows.Forms.ToolStripButton toolBtnNewExtendItem;
        private System.Windows.Forms.ToolStripButton toolBtnAddGroupType;
        private System.Windows.Forms.SplitContainer splitContainer3;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.GroupBox gbBaseConfig;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.Label lblPathName;
        private System.Windows.Forms.TextBox txtCreateUserName;
        private System.Windows.Forms.TextBox txtCreateTime;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtCreateUserID;
        private System.Windows.Forms.TextBox txtExtendItemTitle;
        private System.Windows.Forms.TextBox txtDefaultContent;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox dropDownBoxType;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.CheckBox chkIsOnly;
        private System.Windows.Forms.ToolStripButton toolBtnDelete;
        private System.Windows.Forms.ToolStripButton toolBtnSave;
        private System.Windows.Forms.ImageList imageList1;
    }
}
