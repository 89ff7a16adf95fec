using System.Windows.Forms;
namespace CRM.Manage.UC
{
    public partial class UCTaskInFoAdvancedManage : UCEditBase
    {
        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeLayout()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCTaskInFoAdvancedManage));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle11 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle12 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle13 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle14 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle15 = new System.Windows.Forms.DataGridViewCellStyle();
            this.actionToolStrip = new System.Windows.Forms.ToolStrip();
            this.refreshButton2 = new System.Windows.Forms.ToolStripButton();
            this.toolSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolButton1 = new System.Windows.Forms.ToolStripButton();
            this.toolSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolButton2 = new System.Windows.Forms.ToolStripButton();
            this.toolSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.addButton = new System.Windows.Forms.ToolStripButton();
            this.toolSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.removeButton = new System.Windows.Forms.ToolStripButton();
            this.toolSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.copyButton = new System.Windows.Forms.ToolStripButton();
            this.toolSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.toolButton3 = new System.Windows.Forms.ToolStripButton();
            this.toolSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.toolButton4 = new System.Windows.Forms.ToolStripButton();
            this.toolSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.toolButton5 = new System.Windows.Forms.ToolStripButton();
            this.outerSplitContainer = new System.Windows.Forms.SplitContainer();
            this.TaskFlowPanel = new UCScrollFlowLayoutPanel();
            this.flowPanelButton = new System.Windows.Forms.Button();
            this.IconList = new System.Windows.Forms.ImageList(this.components);
            this.mainSplitter = new System.Windows.Forms.SplitContainer();
            this.filterPanel = new UCScrollPanel();
            this.filterBottomButton = new System.Windows.Forms.Button();
            this.matchModeGroupBox = new System.Windows.Forms.GroupBox();
            this.OtherRadio = new System.Windows.Forms.RadioButton();
            this.MatchAllRadio = new System.Windows.Forms.RadioButton();
            this.AllRadio = new System.Windows.Forms.RadioButton();
            this.deadlineGroupBox = new System.Windows.Forms.GroupBox();
            this.DeadlineEndPicker = new System.Windows.Forms.DateTimePicker();
            this.BeginDatePicker = new System.Windows.Forms.DateTimePicker();
            this.DeadlineCheckBox = new System.Windows.Forms.CheckBox();
            this.deadlineToLabel = new System.Windows.Forms.Label();
            this.deadlineFromLabel = new System.Windows.Forms.Label();
            this.finishGroupBox = new System.Windows.Forms.GroupBox();
            this.EndDatePicker = new System.Windows.Forms.DateTimePicker();
            this.FinishDatePicker = new System.Windows.Forms.DateTimePicker();
            this.ExcludeOverdueCheck = new System.Windows.Forms.CheckBox();
            this.finishToLabel = new System.Windows.Forms.Label();
            this.finishFromLabel = new System.Windows.Forms.Label();
            this.createdGroupBox = new System.Windows.Forms.GroupBox();
            this.CreatedEndPicker = new System.Windows.Forms.DateTimePicker();
            this.CreatedStartPicker = new System.Windows.Forms.DateTimePicker();
            this.CreatedDateCheckBox = new System.Windows.Forms.CheckBox();
            this.createdToLabel = new System.Windows.Forms.Label();
            this.createdFromLabel = new System.Windows.Forms.Label();
            this.keywordGroupBox = new System.Windows.Forms.GroupBox();
            this.StatusComboBox = new System.Windows.Forms.ComboBox();
            this.statusLabel = new System.Windows.Forms.Label();
            this.KeywordTextBox = new System.Windows.Forms.TextBox();
            this.keywordLabel = new System.Windows.Forms.Label();
            this.CodeTextBox = new System.Windows.Forms.TextBox();
            this.codeLabel = new System.Windows.Forms.Label();
            this.taskInfoGroupBox = new System.Windows.Forms.GroupBox();
            this.TaskTypeCheckList = new System.Windows.Forms.CheckedListBox();
            this.NameTextBox = new System.Windows.Forms.TextBox();
            this.nameLabel = new System.Windows.Forms.Label();
            this.AssigneeCheckedList = new System.Windows.Forms.CheckedListBox();
            this.taskTypeLabel = new System.Windows.Forms.Label();
            this.StatusComboBox2 = new System.Windows.Forms.ComboBox();
            this.status2Label = new System.Windows.Forms.Label();
            this.assigneeLabel = new System.Windows.Forms.Label();
            this.calendarGroupBox = new System.Windows.Forms.GroupBox();
            this.selectAllCheckBox = new System.Windows.Forms.CheckBox();
            this.dateCalendar = new System.Windows.Forms.MonthCalendar();
            this.filterTopButton = new System.Windows.Forms.Button();
            this.MainSplitContainer = new System.Windows.Forms.SplitContainer();
            this.TaskDataGrid = new System.Windows.Forms.DataGridView();
            this.taskDataColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.taskDataColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.taskDataColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.taskDataColumn4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.taskDataColumn5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SortColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.taskDataColumn7 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.gridContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.contextMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.contextMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.startMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.stopMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.taskGrid = new System.Windows.Forms.DataGridView();
            this.taskGridColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.taskGridColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.taskGridColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.taskGridColumn4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.taskGridColumn5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.taskGridColumn6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.taskGridColumn7 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.taskGridColumn8 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.taskGridColumn9 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.taskGridColumn10 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.taskGridColumn11 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.taskGridColumn12 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.taskGridColumn13 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.taskGridColumn14 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.taskGridColumn15 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pagerToolStrip = new System.Windows.Forms.ToolStrip();
            this.pagerSpacerLabel = new System.Windows.Forms.ToolStripLabel();
            this.firstButton = new System.Windows.Forms.ToolStripButton();
            this.nextPageButton = new System.Windows.Forms.ToolStripButton();
            this.pagerSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.pageLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.pageInput = new System.Windows.Forms.ToolStripTextBox();
            this.pageLabel2 = new System.Windows.Forms.ToolStripLabel();
            this.pageCountLabel = new System.Windows.Forms.ToolStripLabel();
            this.pageLabel3 = new System.Windows.Forms.ToolStripLabel();
            this.pagerSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.nextButton = new System.Windows.Forms.ToolStripButton();
            this.lastButton = new System.Windows.Forms.ToolStripButton();
            this.pagerSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.totalLabel = new System.Windows.Forms.ToolStripLabel();
            this.pagerSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.elapsedLabel = new System.Windows.Forms.ToolStripLabel();
            this.pageSizeLabel = new System.Windows.Forms.ToolStripLabel();
            this.pageSizeComboBox = new System.Windows.Forms.ToolStripComboBox();
            this.topToolStrip = new System.Windows.Forms.ToolStrip();
            this.topSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.ToolbarButton = new System.Windows.Forms.ToolStripButton();
            this.topSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.topButton1 = new System.Windows.Forms.ToolStripButton();
            this.editButton = new System.Windows.Forms.ToolStripButton();
            this.addButton2 = new System.Windows.Forms.ToolStripButton();
            this.queryButton = new System.Windows.Forms.ToolStripButton();
            this.topSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.topButton2 = new System.Windows.Forms.ToolStripButton();
            this.refreshButton = new System.Windows.Forms.ToolStripButton();
            this.exportButton = new System.Windows.Forms.ToolStripButton();
            this.deleteButton = new System.Windows.Forms.ToolStripButton();
            this.topSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.actionToolStrip.SuspendLayout();
            this.outerSplitContainer.Panel1.SuspendLayout();
            this.outerSplitContainer.Panel2.SuspendLayout();
            this.outerSplitContainer.SuspendLayout();
            this.TaskFlowPanel.SuspendLayout();
            this.mainSplitter.Panel1.SuspendLayout();
            this.mainSplitter.Panel2.SuspendLayout();
            this.mainSplitter.SuspendLayout();
            this.filterPanel.SuspendLayout();
            this.matchModeGroupBox.SuspendLayout();
            this.deadlineGroupBox.SuspendLayout();
            this.finishGroupBox.SuspendLayout();
            this.createdGroupBox.SuspendLayout();
            this.keywordGroupBox.SuspendLayout();
            this.taskInfoGroupBox.SuspendLayout();
            this.calendarGroupBox.SuspendLayout();
            this.MainSplitContainer.Panel1.SuspendLayout();
            this.MainSplitContainer.Panel2.SuspendLayout();
            this.MainSplitContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.TaskDataGrid)).BeginInit();
            this.gridContextMenu.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.taskGrid)).BeginInit();
            this.pagerToolStrip.SuspendLayout();
            this.topToolStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // actionToolStrip
            // 
            this.actionToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.actionToolStrip.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.actionToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.refreshButton2,
            this.toolSeparator1,
            this.toolButton1,
            this.toolSeparator2,
            this.toolButton2,
            this.toolSeparator3,
            this.addButton,
            this.toolSeparator4,
            this.removeButton,
            this.toolSeparator5,
            this.copyButton,
            this.toolSeparator6,
            this.toolButton3,
            this.toolSeparator7,
            this.toolButton4,
            this.toolSeparator8,
            this.toolButton5});
            this.actionToolStrip.Location = new System.Drawing.Point(0, 0);
            this.actionToolStrip.Name = FetchByIndex(6004);
            this.actionToolStrip.Size = new System.Drawing.Size(1000, 34);
            this.actionToolStrip.TabIndex = 1;
            this.actionToolStrip.Text = FetchByIndex(6022);
            // 
            // refreshButton2
            // 
            this.refreshButton2.Image = ((System.Drawing.Image)(resources.GetObject(FetchByIndex(411408))));
            this.refreshButton2.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.refreshButton2.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.refreshButton2.Margin = new System.Windows.Forms.Padding(0);
            this.refreshButton2.Name = FetchByIndex(411092);
            this.refreshButton2.Size = new System.Drawing.Size(106, 34);
            this.refreshButton2.Text = FetchByIndex(411446);
            // 
            // toolSeparator1
            // 
            this.toolSeparator1.Name = FetchByIndex(4138);
            this.toolSeparator1.Size = new System.Drawing.Size(6, 34);
            // 
            // toolButton1
            // 
            this.toolButton1.Image = ((System.Drawing.Image)(resources.GetObject(FetchByIndex(9708))));
            this.toolButton1.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolButton1.Margin = new System.Windows.Forms.Padding(0);
            this.toolButton1.Name = FetchByIndex(9638);
            this.toolButton1.Size = new System.Drawing.Size(92, 34);
            this.toolButton1.Text = FetchByIndex(411466);
            // 
            // toolSeparator2
            // 
            this.toolSeparator2.Name = FetchByIndex(411482);
            this.toolSeparator2.Size = new System.Drawing.Size(6, 34);
            // 
            // toolButton2
            // 
            this.toolButton2.Image = ((System.Drawing.Image)(resources.GetObject(FetchByIndex(11842))));
            this.toolButton2.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolButton2.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolButton2.Margin = new System.Windows.Forms.Padding(0);
            this.toolButton2.Name = FetchByIndex(11814);
            this.toolButton2.Size = new System.Drawing.Size(90, 34);
            this.toolButton2.Text = FetchByIndex(411526);
            // 
            // toolSeparator3
            // 
            this.toolSeparator3.Name = FetchByIndex(5030);
            this.toolSeparator3.Size = new System.Drawing.Size(6, 34);
            // 
            // addButton
            // 
            this.addButton.Image = ((System.Drawing.Image)(resources.GetObject(FetchByIndex(269652))));
            this.addButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.addButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.addButton.Margin = new System.Windows.Forms.Padding(0);
            this.addButton.Name = FetchByIndex(269542);
            this.addButton.Size = new System.Drawing.Size(89, 34);
            this.addButton.Text = FetchByIndex(405746);
            // 
            // toolSeparator4
            // 
            this.toolSeparator4.Name = FetchByIndex(8506);
            this.toolSeparator4.Size = new System.Drawing.Size(6, 34);
            // 
            // removeButton
            // 
            this.removeButton.Image = ((System.Drawing.Image)(resources.GetObject(FetchByIndex(9748))));
            this.removeButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.removeButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.removeButton.Margin = new System.Windows.Forms.Padding(0);
            this.removeButton.Name = FetchByIndex(9658);
            this.removeButton.Size = new System.Drawing.Size(89, 34);
            this.removeButton.Text = FetchByIndex(411542);
            // 
            // toolSeparator5
            // 
            this.toolSeparator5.Name = FetchByIndex(11284);
            this.toolSeparator5.Size = new System.Drawing.Size(6, 34);
            // 
            // copyButton
            // 
            this.copyButton.Image = ((System.Drawing.Image)(resources.GetObject(FetchByIndex(267768))));
            this.copyButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.copyButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.copyButton.Margin = new System.Windows.Forms.Padding(0);
            this.copyButton.Name = FetchByIndex(267806);
            this.copyButton.Size = new System.Drawing.Size(77, 34);
            this.copyButton.Text = FetchByIndex(411558);
            // 
            // toolSeparator6
            // 
            this.toolSeparator6.Name = FetchByIndex(207544);
            this.toolSeparator6.Size = new System.Drawing.Size(6, 34);
            // 
            // toolButton3
            // 
            this.toolButton3.Image = ((System.Drawing.Image)(resources.GetObject(FetchByIndex(411574))));
            this.toolButton3.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolButton3.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolButton3.Margin = new System.Windows.Forms.Padding(0);
            this.toolButton3.Name = FetchByIndex(411156);
            this.toolButton3.Size = new System.Drawing.Size(124, 34);
            this.toolButton3.Text = FetchByIndex(411616);
            // 
            // toolSeparator7
            // 
            this.toolSeparator7.Name = FetchByIndex(207278);
            this.toolSeparator7.Size = new System.Drawing.Size(6, 34);
            // 
            // toolButton4
            // 
            this.toolButton4.Image = ((System.Drawing.Image)(resources.GetObject(FetchByIndex(411636))));
            this.toolButton4.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolButton4.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolButton4.Margin = new System.Windows.Forms.Padding(0);
            this.toolButton4.Name = FetchByIndex(411118);
            this.toolButton4.Size = new System.Drawing.Size(138, 34);
            this.toolButton4.Text = FetchByIndex(411686);
            // 
            // toolSeparator8
            // 
            this.toolSeparator8.Name = FetchByIndex(207850);
            this.toolSeparator8.Size = new System.Drawing.Size(6, 34);
            // 
            // toolButton5
            // 
            this.toolButton5.Image = ((System.Drawing.Image)(resources.GetObject(FetchByIndex(411708))));
            this.toolButton5.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolButton5.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolButton5.Margin = new System.Windows.Forms.Padding(0);
            this.toolButton5.Name = FetchByIndex(411186);
            this.toolButton5.Size = new System.Drawing.Size(110, 34);
            this.toolButton5.Text = FetchByIndex(411754);
            // 
            // outerSplitContainer
            // 
            this.outerSplitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.outerSplitContainer.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.outerSplitContainer.Location = new System.Drawing.Point(0, 34);
            this.outerSplitContainer.Name = FetchByIndex(6342);
            this.outerSplitContainer.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // outerSplitContainer.Panel1
            // 
            this.outerSplitContainer.Panel1.Controls.Add(this.TaskFlowPanel);
            this.outerSplitContainer.Panel1MinSize = 32;
            // 
            // outerSplitContainer.Panel2
            // 
            this.outerSplitContainer.Panel2.Controls.Add(this.mainSplitter);
            this.outerSplitContainer.Size = new System.Drawing.Size(1000, 566);
            this.outerSplitContainer.SplitterDistance = 32;
            this.outerSplitContainer.SplitterWidth = 1;
            this.outerSplitContainer.TabIndex = 2;
            // 
            // TaskFlowPanel
            // 
            this.TaskFlowPanel.BackColor = System.Drawing.Color.Transparent;
            this.TaskFlowPanel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject(FetchByIndex(411774))));
            this.TaskFlowPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.TaskFlowPanel.Controls.Add(this.flowPanelButton);
            this.TaskFlowPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TaskFlowPanel.Location = new System.Drawing.Point(0, 0);
            this.TaskFlowPanel.Name = FetchByIndex(411842);
            this.TaskFlowPanel.Size = new System.Drawing.Size(1000, 32);
            this.TaskFlowPanel.TabIndex = 3;
            // 
            // flowPanelButton
            // 
            this.flowPanelButton.AutoSize = true;
            this.flowPanelButton.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.flowPanelButton.ImageIndex = 0;
            this.flowPanelButton.ImageList = this.IconList;
            this.flowPanelButton.Location = new System.Drawing.Point(1, 1);
            this.flowPanelButton.Margin = new System.Windows.Forms.Padding(1);
            this.flowPanelButton.Name = FetchByIndex(36514);
            this.flowPanelButton.Size = new System.Drawing.Size(94, 28);
            this.flowPanelButton.TabIndex = 0;
            this.flowPanelButton.Tag = FetchByIndex(62676);
            this.flowPanelButton.Text = FetchByIndex(406476);
            this.flowPanelButton.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
            this.flowPanelButton.UseVisualStyleBackColor = true;
            // 
            // IconList
            // 
            this.IconList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject(FetchByIndex(6650))));
            this.IconList.TransparentColor = System.Drawing.Color.Transparent;
            // Its images are not in the repo (empty .resx): blank ones stand in, before the layout below sizes the buttons showing them.
            while (this.IconList.Images.Count < 13) this.IconList.Images.Add(new System.Drawing.Bitmap(16, 16));
            {
            this.IconList.Images.SetKeyName(0, FetchByIndex(185222));
            this.IconList.Images.SetKeyName(1, FetchByIndex(191930));
            this.IconList.Images.SetKeyName(2, FetchByIndex(191906));
            this.IconList.Images.SetKeyName(3, FetchByIndex(266866));
            this.IconList.Images.SetKeyName(4, FetchByIndex(192256));
            this.IconList.Images.SetKeyName(5, FetchByIndex(192274));
            this.IconList.Images.SetKeyName(6, FetchByIndex(411878));
            this.IconList.Images.SetKeyName(7, FetchByIndex(411912));
            this.IconList.Images.SetKeyName(8, FetchByIndex(411938));
            this.IconList.Images.SetKeyName(9, FetchByIndex(185206));
            this.IconList.Images.SetKeyName(10, FetchByIndex(411974));
            this.IconList.Images.SetKeyName(11, FetchByIndex(411994));
            this.IconList.Images.SetKeyName(12, FetchByIndex(192382));
            }
            // 
            // mainSplitter
            // 
            this.mainSplitter.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.mainSplitter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainSplitter.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.mainSplitter.Location = new System.Drawing.Point(0, 0);
            this.mainSplitter.Name = FetchByIndex(189506);
            // 
            // mainSplitter.Panel1
            // 
            this.mainSplitter.Panel1.Controls.Add(this.filterPanel);
            // 
            // mainSplitter.Panel2
            // 
            this.mainSplitter.Panel2.Controls.Add(this.MainSplitContainer);
            this.mainSplitter.Panel2.Controls.Add(this.topToolStrip);
            this.mainSplitter.Size = new System.Drawing.Size(1000, 533);
            this.mainSplitter.SplitterDistance = 266;
            this.mainSplitter.SplitterWidth = 2;
            this.mainSplitter.TabIndex = 0;
            // 
            // filterPanel
            // 
            this.filterPanel.AutoScroll = true;
            this.filterPanel.BackColor = System.Drawing.Color.Transparent;
            this.filterPanel.Controls.Add(this.filterBottomButton);
            this.filterPanel.Controls.Add(this.matchModeGroupBox);
            this.filterPanel.Controls.Add(this.deadlineGroupBox);
            this.filterPanel.Controls.Add(this.finishGroupBox);
            this.filterPanel.Controls.Add(this.createdGroupBox);
            this.filterPanel.Controls.Add(this.keywordGroupBox);
            this.filterPanel.Controls.Add(this.taskInfoGroupBox);
            this.filterPanel.Controls.Add(this.calendarGroupBox);
            this.filterPanel.Controls.Add(this.filterTopButton);
            this.filterPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.filterPanel.Location = new System.Drawing.Point(0, 0);
            this.filterPanel.Name = FetchByIndex(190490);
            this.filterPanel.Size = new System.Drawing.Size(264, 531);
            this.filterPanel.TabIndex = 0;
            // 
            // filterBottomButton
            // 
            this.filterBottomButton.Dock = System.Windows.Forms.DockStyle.Top;
            this.filterBottomButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.filterBottomButton.ImageIndex = 7;
            this.filterBottomButton.ImageList = this.IconList;
            this.filterBottomButton.Location = new System.Drawing.Point(0, 1028);
            this.filterBottomButton.Name = FetchByIndex(188892);
            this.filterBottomButton.Size = new System.Drawing.Size(247, 23);
            this.filterBottomButton.TabIndex = 54;
            this.filterBottomButton.Text = FetchByIndex(10106);
            this.filterBottomButton.UseVisualStyleBackColor = true;
            // 
            // matchModeGroupBox
            // 
            this.matchModeGroupBox.Controls.Add(this.OtherRadio);
            this.matchModeGroupBox.Controls.Add(this.MatchAllRadio);
            this.matchModeGroupBox.Controls.Add(this.AllRadio);
            this.matchModeGroupBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.matchModeGroupBox.Location = new System.Drawing.Point(0, 979);
            this.matchModeGroupBox.Name = FetchByIndex(190642);
            this.matchModeGroupBox.Size = new System.Drawing.Size(247, 49);
            this.matchModeGroupBox.TabIndex = 53;
            this.matchModeGroupBox.TabStop = false;
            this.matchModeGroupBox.Text = FetchByIndex(412024);
            // 
            // OtherRadio
            // 
            this.OtherRadio.AutoSize = true;
            this.OtherRadio.Location = new System.Drawing.Point(146, 21);
            this.OtherRadio.Name = FetchByIndex(412036);
            this.OtherRadio.Size = new System.Drawing.Size(73, 18);
            this.OtherRadio.TabIndex = 0;
            this.OtherRadio.Text = FetchByIndex(412060);
            this.OtherRadio.UseVisualStyleBackColor = true;
            // 
            // MatchAllRadio
            // 
            this.MatchAllRadio.AutoSize = true;
            this.MatchAllRadio.Location = new System.Drawing.Point(67, 21);
            this.MatchAllRadio.Name = FetchByIndex(412072);
            this.MatchAllRadio.Size = new System.Drawing.Size(73, 18);
            this.MatchAllRadio.TabIndex = 0;
            this.MatchAllRadio.TabStop = true;
            this.MatchAllRadio.Text = FetchByIndex(412100);
            this.MatchAllRadio.UseVisualStyleBackColor = true;
            // 
            // AllRadio
            // 
            this.AllRadio.AutoSize = true;
            this.AllRadio.Checked = true;
            this.AllRadio.Location = new System.Drawing.Point(12, 21);
            this.AllRadio.Name = FetchByIndex(412112);
            this.AllRadio.Size = new System.Drawing.Size(49, 18);
            this.AllRadio.TabIndex = 0;
            this.AllRadio.TabStop = true;
            this.AllRadio.Text = FetchByIndex(183040);
            this.AllRadio.UseVisualStyleBackColor = true;
            // 
            // deadlineGroupBox
            // 
            this.deadlineGroupBox.Controls.Add(this.DeadlineEndPicker);
            this.deadlineGroupBox.Controls.Add(this.BeginDatePicker);
            this.deadlineGroupBox.Controls.Add(this.DeadlineCheckBox);
            this.deadlineGroupBox.Controls.Add(this.deadlineToLabel);
            this.deadlineGroupBox.Controls.Add(this.deadlineFromLabel);
            this.deadlineGroupBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.deadlineGroupBox.Location = new System.Drawing.Point(0, 876);
            this.deadlineGroupBox.Name = FetchByIndex(10114);
            this.deadlineGroupBox.Size = new System.Drawing.Size(247, 103);
            this.deadlineGroupBox.TabIndex = 51;
            this.deadlineGroupBox.TabStop = false;
            this.deadlineGroupBox.Text = FetchByIndex(412134);
            // 
            // DeadlineEndPicker
            // 
            this.DeadlineEndPicker.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.DeadlineEndPicker.CustomFormat = FetchByIndex(44612);
            this.DeadlineEndPicker.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.DeadlineEndPicker.Location = new System.Drawing.Point(68, 73);
            this.DeadlineEndPicker.Name = FetchByIndex(191090);
            this.DeadlineEndPicker.Size = new System.Drawing.Size(168, 22);
            this.DeadlineEndPicker.TabIndex = 7;
            // 
            // BeginDatePicker
            // 
            this.BeginDatePicker.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.BeginDatePicker.CustomFormat = FetchByIndex(44612);
            this.BeginDatePicker.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.BeginDatePicker.Location = new System.Drawing.Point(68, 42);
            this.BeginDatePicker.Name = FetchByIndex(191126);
            this.BeginDatePicker.Size = new System.Drawing.Size(168, 22);
            this.BeginDatePicker.TabIndex = 5;
            // 
            // DeadlineCheckBox
            // 
            this.DeadlineCheckBox.AutoSize = true;
            this.DeadlineCheckBox.Location = new System.Drawing.Point(12, 21);
            this.DeadlineCheckBox.Name = FetchByIndex(191166);
            this.DeadlineCheckBox.Size = new System.Drawing.Size(74, 18);
            this.DeadlineCheckBox.TabIndex = 10;
            this.DeadlineCheckBox.Text = FetchByIndex(190802);
            this.DeadlineCheckBox.UseVisualStyleBackColor = true;
            // 
            // deadlineToLabel
            // 
            this.deadlineToLabel.AutoSize = true;
            this.deadlineToLabel.Location = new System.Drawing.Point(3, 75);
            this.deadlineToLabel.Name = FetchByIndex(7072);
            this.deadlineToLabel.Size = new System.Drawing.Size(67, 14);
            this.deadlineToLabel.TabIndex = 11;
            this.deadlineToLabel.Text = FetchByIndex(190814);
            // 
            // deadlineFromLabel
            // 
            this.deadlineFromLabel.AutoSize = true;
            this.deadlineFromLabel.Location = new System.Drawing.Point(2, 48);
            this.deadlineFromLabel.Name = FetchByIndex(8004);
            this.deadlineFromLabel.Size = new System.Drawing.Size(67, 14);
            this.deadlineFromLabel.TabIndex = 11;
            this.deadlineFromLabel.Text = FetchByIndex(190828);
            // 
            // finishGroupBox
            // 
            this.finishGroupBox.Controls.Add(this.EndDatePicker);
            this.finishGroupBox.Controls.Add(this.FinishDatePicker);
            this.finishGroupBox.Controls.Add(this.ExcludeOverdueCheck);
            this.finishGroupBox.Controls.Add(this.finishToLabel);
            this.finishGroupBox.Controls.Add(this.finishFromLabel);
            this.finishGroupBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.finishGroupBox.Location = new System.Drawing.Point(0, 773);
            this.finishGroupBox.Name = FetchByIndex(56474);
            this.finishGroupBox.Size = new System.Drawing.Size(247, 103);
            this.finishGroupBox.TabIndex = 50;
            this.finishGroupBox.TabStop = false;
            this.finishGroupBox.Text = FetchByIndex(412150);
            // 
            // EndDatePicker
            // 
            this.EndDatePicker.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.EndDatePicker.CustomFormat = FetchByIndex(44612);
            this.EndDatePicker.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.EndDatePicker.Location = new System.Drawing.Point(68, 73);
            this.EndDatePicker.Name = FetchByIndex(190698);
            this.EndDatePicker.Size = new System.Drawing.Size(168, 22);
            this.EndDatePicker.TabIndex = 7;
            // 
            // FinishDatePicker
            // 
            this.FinishDatePicker.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.FinishDatePicker.CustomFormat = FetchByIndex(44612);
            this.FinishDatePicker.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.FinishDatePicker.Location = new System.Drawing.Point(68, 42);
            this.FinishDatePicker.Name = FetchByIndex(190734);
            this.FinishDatePicker.Size = new System.Drawing.Size(168, 22);
            this.FinishDatePicker.TabIndex = 5;
            // 
            // ExcludeOverdueCheck
            // 
            this.ExcludeOverdueCheck.AutoSize = true;
            this.ExcludeOverdueCheck.Location = new System.Drawing.Point(12, 21);
            this.ExcludeOverdueCheck.Name = FetchByIndex(190774);
            this.ExcludeOverdueCheck.Size = new System.Drawing.Size(74, 18);
            this.ExcludeOverdueCheck.TabIndex = 10;
            this.ExcludeOverdueCheck.Text = FetchByIndex(190802);
            this.ExcludeOverdueCheck.UseVisualStyleBackColor = true;
            // 
            // finishToLabel
            // 
            this.finishToLabel.AutoSize = true;
            this.finishToLabel.Location = new System.Drawing.Point(3, 75);
            this.finishToLabel.Name = FetchByIndex(7710);
            this.finishToLabel.Size = new System.Drawing.Size(67, 14);
            this.finishToLabel.TabIndex = 11;
            this.finishToLabel.Text = FetchByIndex(190814);
            // 
            // finishFromLabel
            // 
            this.finishFromLabel.AutoSize = true;
            this.finishFromLabel.Location = new System.Drawing.Point(2, 48);
            this.finishFromLabel.Name = FetchByIndex(8118);
            this.finishFromLabel.Size = new System.Drawing.Size(67, 14);
            this.finishFromLabel.TabIndex = 11;
            this.finishFromLabel.Text = FetchByIndex(190828);
            // 
            // createdGroupBox
            // 
            this.createdGroupBox.Controls.Add(this.CreatedEndPicker);
            this.createdGroupBox.Controls.Add(this.CreatedStartPicker);
            this.createdGroupBox.Controls.Add(this.CreatedDateCheckBox);
            this.createdGroupBox.Controls.Add(this.createdToLabel);
            this.createdGroupBox.Controls.Add(this.createdFromLabel);
            this.createdGroupBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.createdGroupBox.Location = new System.Drawing.Point(0, 670);
            this.createdGroupBox.Name = FetchByIndex(56702);
            this.createdGroupBox.Size = new System.Drawing.Size(247, 103);
            this.createdGroupBox.TabIndex = 49;
            this.createdGroupBox.TabStop = false;
            this.createdGroupBox.Text = FetchByIndex(412166);
            // 
            // CreatedEndPicker
            // 
            this.CreatedEndPicker.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.CreatedEndPicker.CustomFormat = FetchByIndex(44612);
            this.CreatedEndPicker.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.CreatedEndPicker.Location = new System.Drawing.Point(68, 73);
            this.CreatedEndPicker.Name = FetchByIndex(268062);
            this.CreatedEndPicker.Size = new System.Drawing.Size(168, 22);
            this.CreatedEndPicker.TabIndex = 7;
            // 
            // CreatedStartPicker
            // 
            this.CreatedStartPicker.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.CreatedStartPicker.CustomFormat = FetchByIndex(44612);
            this.CreatedStartPicker.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.CreatedStartPicker.Location = new System.Drawing.Point(68, 42);
            this.CreatedStartPicker.Name = FetchByIndex(268026);
            this.CreatedStartPicker.Size = new System.Drawing.Size(168, 22);
            this.CreatedStartPicker.TabIndex = 5;
            // 
            // CreatedDateCheckBox
            // 
            this.CreatedDateCheckBox.AutoSize = true;
            this.CreatedDateCheckBox.Location = new System.Drawing.Point(12, 21);
            this.CreatedDateCheckBox.Name = FetchByIndex(268002);
            this.CreatedDateCheckBox.Size = new System.Drawing.Size(74, 18);
            this.CreatedDateCheckBox.TabIndex = 10;
            this.CreatedDateCheckBox.Text = FetchByIndex(190802);
            this.CreatedDateCheckBox.UseVisualStyleBackColor = true;
            // 
            // createdToLabel
            // 
            this.createdToLabel.AutoSize = true;
            this.createdToLabel.Location = new System.Drawing.Point(3, 75);
            this.createdToLabel.Name = FetchByIndex(7914);
            this.createdToLabel.Size = new System.Drawing.Size(67, 14);
            this.createdToLabel.TabIndex = 11;
            this.createdToLabel.Text = FetchByIndex(190814);
            // 
            // createdFromLabel
            // 
            this.createdFromLabel.AutoSize = true;
            this.createdFromLabel.Location = new System.Drawing.Point(2, 48);
            this.createdFromLabel.Name = FetchByIndex(7846);
            this.createdFromLabel.Size = new System.Drawing.Size(67, 14);
            this.createdFromLabel.TabIndex = 11;
            this.createdFromLabel.Text = FetchByIndex(190828);
            // 
            // keywordGroupBox
            // 
            this.keywordGroupBox.Controls.Add(this.StatusComboBox);
            this.keywordGroupBox.Controls.Add(this.statusLabel);
            this.keywordGroupBox.Controls.Add(this.KeywordTextBox);
            this.keywordGroupBox.Controls.Add(this.keywordLabel);
            this.keywordGroupBox.Controls.Add(this.CodeTextBox);
            this.keywordGroupBox.Controls.Add(this.codeLabel);
            this.keywordGroupBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.keywordGroupBox.Location = new System.Drawing.Point(0, 566);
            this.keywordGroupBox.Name = FetchByIndex(191194);
            this.keywordGroupBox.Size = new System.Drawing.Size(247, 104);
            this.keywordGroupBox.TabIndex = 48;
            this.keywordGroupBox.TabStop = false;
            this.keywordGroupBox.Text = FetchByIndex(153258);
            // 
            // StatusComboBox
            // 
            this.StatusComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.StatusComboBox.FormattingEnabled = true;
            this.StatusComboBox.Location = new System.Drawing.Point(68, 77);
            this.StatusComboBox.Name = FetchByIndex(188792);
            this.StatusComboBox.Size = new System.Drawing.Size(119, 22);
            this.StatusComboBox.TabIndex = 57;
            // 
            // statusLabel
            // 
            this.statusLabel.AutoSize = true;
            this.statusLabel.Location = new System.Drawing.Point(15, 80);
            this.statusLabel.Name = FetchByIndex(7738);
            this.statusLabel.Size = new System.Drawing.Size(55, 14);
            this.statusLabel.TabIndex = 58;
            this.statusLabel.Text = FetchByIndex(184040);
            // 
            // KeywordTextBox
            // 
            this.KeywordTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.KeywordTextBox.Location = new System.Drawing.Point(68, 49);
            this.KeywordTextBox.Name = FetchByIndex(412182);
            this.KeywordTextBox.Size = new System.Drawing.Size(168, 22);
            this.KeywordTextBox.TabIndex = 56;
            // 
            // keywordLabel
            // 
            this.keywordLabel.AutoSize = true;
            this.keywordLabel.Location = new System.Drawing.Point(3, 52);
            this.keywordLabel.Name = FetchByIndex(8064);
            this.keywordLabel.Size = new System.Drawing.Size(67, 14);
            this.keywordLabel.TabIndex = 55;
            this.keywordLabel.Text = FetchByIndex(412212);
            // 
            // CodeTextBox
            // 
            this.CodeTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.CodeTextBox.Location = new System.Drawing.Point(68, 21);
            this.CodeTextBox.Name = FetchByIndex(184346);
            this.CodeTextBox.Size = new System.Drawing.Size(168, 22);
            this.CodeTextBox.TabIndex = 54;
            // 
            // codeLabel
            // 
            this.codeLabel.AutoSize = true;
            this.codeLabel.Location = new System.Drawing.Point(3, 24);
            this.codeLabel.Name = FetchByIndex(7764);
            this.codeLabel.Size = new System.Drawing.Size(67, 14);
            this.codeLabel.TabIndex = 53;
            this.codeLabel.Text = FetchByIndex(184332);
            // 
            // taskInfoGroupBox
            // 
            this.taskInfoGroupBox.Controls.Add(this.TaskTypeCheckList);
            this.taskInfoGroupBox.Controls.Add(this.NameTextBox);
            this.taskInfoGroupBox.Controls.Add(this.nameLabel);
            this.taskInfoGroupBox.Controls.Add(this.AssigneeCheckedList);
            this.taskInfoGroupBox.Controls.Add(this.taskTypeLabel);
            this.taskInfoGroupBox.Controls.Add(this.StatusComboBox2);
            this.taskInfoGroupBox.Controls.Add(this.status2Label);
            this.taskInfoGroupBox.Controls.Add(this.assigneeLabel);
            this.taskInfoGroupBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.taskInfoGroupBox.Location = new System.Drawing.Point(0, 252);
            this.taskInfoGroupBox.Name = FetchByIndex(56598);
            this.taskInfoGroupBox.Size = new System.Drawing.Size(247, 314);
            this.taskInfoGroupBox.TabIndex = 47;
            this.taskInfoGroupBox.TabStop = false;
            this.taskInfoGroupBox.Text = FetchByIndex(189584);
            // 
            // TaskTypeCheckList
            // 
            this.TaskTypeCheckList.FormattingEnabled = true;
            this.TaskTypeCheckList.Location = new System.Drawing.Point(67, 74);
            this.TaskTypeCheckList.Name = FetchByIndex(190896);
            this.TaskTypeCheckList.Size = new System.Drawing.Size(169, 72);
            this.TaskTypeCheckList.TabIndex = 52;
            // 
            // NameTextBox
            // 
            this.NameTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.NameTextBox.Location = new System.Drawing.Point(68, 18);
            this.NameTextBox.Name = FetchByIndex(187884);
            this.NameTextBox.Size = new System.Drawing.Size(168, 22);
            this.NameTextBox.TabIndex = 34;
            // 
            // nameLabel
            // 
            this.nameLabel.AutoSize = true;
            this.nameLabel.Location = new System.Drawing.Point(6, 21);
            this.nameLabel.Name = FetchByIndex(7948);
            this.nameLabel.Size = new System.Drawing.Size(67, 14);
            this.nameLabel.TabIndex = 51;
            this.nameLabel.Text = FetchByIndex(187870);
            // 
            // AssigneeCheckedList
            // 
            this.AssigneeCheckedList.FormattingEnabled = true;
            this.AssigneeCheckedList.Location = new System.Drawing.Point(66, 184);
            this.AssigneeCheckedList.Name = FetchByIndex(412226);
            this.AssigneeCheckedList.Size = new System.Drawing.Size(170, 106);
            this.AssigneeCheckedList.TabIndex = 49;
            // 
            // taskTypeLabel
            // 
            this.taskTypeLabel.AutoSize = true;
            this.taskTypeLabel.Location = new System.Drawing.Point(6, 74);
            this.taskTypeLabel.Name = FetchByIndex(7880);
            this.taskTypeLabel.Size = new System.Drawing.Size(67, 14);
            this.taskTypeLabel.TabIndex = 43;
            this.taskTypeLabel.Text = FetchByIndex(184306);
            // 
            // StatusComboBox2
            // 
            this.StatusComboBox2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.StatusComboBox2.FormattingEnabled = true;
            this.StatusComboBox2.Items.AddRange(new object[] {
            FetchByIndex(183040),
            FetchByIndex(186234),
            FetchByIndex(406900),
            FetchByIndex(406910)});
            this.StatusComboBox2.Location = new System.Drawing.Point(68, 46);
            this.StatusComboBox2.Name = FetchByIndex(187930);
            this.StatusComboBox2.Size = new System.Drawing.Size(80, 22);
            this.StatusComboBox2.TabIndex = 48;
            // 
            // status2Label
            // 
            this.status2Label.AutoSize = true;
            this.status2Label.Location = new System.Drawing.Point(31, 49);
            this.status2Label.Name = FetchByIndex(156532);
            this.status2Label.Size = new System.Drawing.Size(43, 14);
            this.status2Label.TabIndex = 47;
            this.status2Label.Text = FetchByIndex(187952);
            // 
            // assigneeLabel
            // 
            this.assigneeLabel.AutoSize = true;
            this.assigneeLabel.Location = new System.Drawing.Point(15, 184);
            this.assigneeLabel.Name = FetchByIndex(7978);
            this.assigneeLabel.Size = new System.Drawing.Size(55, 14);
            this.assigneeLabel.TabIndex = 37;
            this.assigneeLabel.Text = FetchByIndex(184320);
            // 
            // calendarGroupBox
            // 
            this.calendarGroupBox.Controls.Add(this.selectAllCheckBox);
            this.calendarGroupBox.Controls.Add(this.dateCalendar);
            this.calendarGroupBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.calendarGroupBox.Location = new System.Drawing.Point(0, 23);
            this.calendarGroupBox.Name = FetchByIndex(190940);
            this.calendarGroupBox.Size = new System.Drawing.Size(247, 229);
            this.calendarGroupBox.TabIndex = 46;
            this.calendarGroupBox.TabStop = false;
            this.calendarGroupBox.Text = FetchByIndex(412248);
            // 
            // selectAllCheckBox
            // 
            this.selectAllCheckBox.AutoSize = true;
            this.selectAllCheckBox.ForeColor = System.Drawing.Color.Blue;
            this.selectAllCheckBox.Location = new System.Drawing.Point(9, 16);
            this.selectAllCheckBox.Name = FetchByIndex(10144);
            this.selectAllCheckBox.Size = new System.Drawing.Size(110, 18);
            this.selectAllCheckBox.TabIndex = 1;
            this.selectAllCheckBox.Text = FetchByIndex(412262);
            this.selectAllCheckBox.UseVisualStyleBackColor = true;
            // 
            // dateCalendar
            // 
            this.dateCalendar.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.dateCalendar.Location = new System.Drawing.Point(3, 46);
            this.dateCalendar.Name = FetchByIndex(412280);
            this.dateCalendar.TabIndex = 0;
            // 
            // filterTopButton
            // 
            this.filterTopButton.Dock = System.Windows.Forms.DockStyle.Top;
            this.filterTopButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.filterTopButton.ImageIndex = 6;
            this.filterTopButton.ImageList = this.IconList;
            this.filterTopButton.Location = new System.Drawing.Point(0, 0);
            this.filterTopButton.Name = FetchByIndex(188822);
            this.filterTopButton.Size = new System.Drawing.Size(247, 23);
            this.filterTopButton.TabIndex = 45;
            this.filterTopButton.Text = FetchByIndex(412312);
            this.filterTopButton.UseVisualStyleBackColor = true;
            // 
            // MainSplitContainer
            // 
            this.MainSplitContainer.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.MainSplitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.MainSplitContainer.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.MainSplitContainer.Location = new System.Drawing.Point(0, 24);
            this.MainSplitContainer.Name = FetchByIndex(188926);
            // 
            // MainSplitContainer.Panel1
            // 
            this.MainSplitContainer.Panel1.Controls.Add(this.TaskDataGrid);
            // 
            // MainSplitContainer.Panel2
            // 
            this.MainSplitContainer.Panel2.Controls.Add(this.taskGrid);
            this.MainSplitContainer.Panel2.Controls.Add(this.pagerToolStrip);
            this.MainSplitContainer.Size = new System.Drawing.Size(732, 509);
            this.MainSplitContainer.SplitterDistance = 430;
            this.MainSplitContainer.SplitterWidth = 2;
            this.MainSplitContainer.TabIndex = 15;
            // 
            // TaskDataGrid
            // 
            this.TaskDataGrid.AllowUserToAddRows = false;
            this.TaskDataGrid.AllowUserToDeleteRows = false;
            this.TaskDataGrid.AllowUserToOrderColumns = true;
            this.TaskDataGrid.BackgroundColor = System.Drawing.Color.White;
            this.TaskDataGrid.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.TaskDataGrid.ColumnHeadersHeight = 22;
            this.TaskDataGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.taskDataColumn1,
            this.taskDataColumn2,
            this.taskDataColumn3,
            this.taskDataColumn4,
            this.taskDataColumn5,
            this.SortColumn,
            this.taskDataColumn7});
            this.TaskDataGrid.ContextMenuStrip = this.gridContextMenu;
            this.TaskDataGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TaskDataGrid.GridColor = GetGridLineColor();
            this.TaskDataGrid.Location = new System.Drawing.Point(0, 0);
            this.TaskDataGrid.Name = FetchByIndex(412328);
            this.TaskDataGrid.ReadOnly = true;
            this.TaskDataGrid.RowHeadersVisible = false;
            this.TaskDataGrid.RowTemplate.Height = 23;
            this.TaskDataGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.TaskDataGrid.Size = new System.Drawing.Size(428, 507);
            this.TaskDataGrid.TabIndex = 15;
            // 
            // taskDataColumn1
            // 
            this.taskDataColumn1.DataPropertyName = FetchByIndex(410728);
            this.taskDataColumn1.HeaderText = FetchByIndex(410728);
            this.taskDataColumn1.Name = FetchByIndex(412358);
            this.taskDataColumn1.ReadOnly = true;
            this.taskDataColumn1.Visible = false;
            // 
            // taskDataColumn2
            // 
            this.taskDataColumn2.DataPropertyName = FetchByIndex(267164);
            this.taskDataColumn2.HeaderText = FetchByIndex(412392);
            this.taskDataColumn2.Name = FetchByIndex(412406);
            this.taskDataColumn2.ReadOnly = true;
            // 
            // taskDataColumn3
            // 
            this.taskDataColumn3.DataPropertyName = FetchByIndex(410820);
            dataGridViewCellStyle11.BackColor = System.Drawing.Color.Green;
            dataGridViewCellStyle11.ForeColor = System.Drawing.Color.White;
            this.taskDataColumn3.DefaultCellStyle = dataGridViewCellStyle11;
            this.taskDataColumn3.HeaderText = FetchByIndex(186234);
            this.taskDataColumn3.Name = FetchByIndex(412462);
            this.taskDataColumn3.ReadOnly = true;
            this.taskDataColumn3.Width = 40;
            // 
            // taskDataColumn4
            // 
            this.taskDataColumn4.DataPropertyName = FetchByIndex(410878);
            dataGridViewCellStyle12.BackColor = System.Drawing.Color.Yellow;
            this.taskDataColumn4.DefaultCellStyle = dataGridViewCellStyle12;
            this.taskDataColumn4.HeaderText = FetchByIndex(406900);
            this.taskDataColumn4.Name = FetchByIndex(412492);
            this.taskDataColumn4.ReadOnly = true;
            this.taskDataColumn4.Width = 70;
            // 
            // taskDataColumn5
            // 
            this.taskDataColumn5.DataPropertyName = FetchByIndex(410936);
            dataGridViewCellStyle13.BackColor = System.Drawing.Color.Red;
            this.taskDataColumn5.DefaultCellStyle = dataGridViewCellStyle13;
            this.taskDataColumn5.HeaderText = FetchByIndex(406910);
            this.taskDataColumn5.Name = FetchByIndex(412522);
            this.taskDataColumn5.ReadOnly = true;
            this.taskDataColumn5.Width = 80;
            // 
            // SortColumn
            // 
            this.SortColumn.DataPropertyName = FetchByIndex(410766);
            dataGridViewCellStyle14.BackColor = System.Drawing.Color.Black;
            dataGridViewCellStyle14.ForeColor = System.Drawing.Color.White;
            this.SortColumn.DefaultCellStyle = dataGridViewCellStyle14;
            this.SortColumn.HeaderText = FetchByIndex(412552);
            this.SortColumn.Name = FetchByIndex(412562);
            this.SortColumn.ReadOnly = true;
            this.SortColumn.Width = 70;
            // 
            // taskDataColumn7
            // 
            this.taskDataColumn7.DataPropertyName = FetchByIndex(410994);
            this.taskDataColumn7.HeaderText = FetchByIndex(412590);
            this.taskDataColumn7.Name = FetchByIndex(412600);
            this.taskDataColumn7.ReadOnly = true;
            this.taskDataColumn7.Width = 70;
            // 
            // gridContextMenu
            // 
            this.gridContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.contextMenuItem1,
            this.contextMenuSeparator,
            this.contextMenuItem2,
            this.deleteMenuItem,
            this.startMenuItem,
            this.stopMenuItem});
            this.gridContextMenu.Name = FetchByIndex(412638);
            this.gridContextMenu.Size = new System.Drawing.Size(125, 120);
            this.gridContextMenu.Text = FetchByIndex(412662);
            // 
            // contextMenuItem1
            // 
            this.contextMenuItem1.Image = ((System.Drawing.Image)(resources.GetObject(FetchByIndex(189036))));
            this.contextMenuItem1.Name = FetchByIndex(189076);
            this.contextMenuItem1.Size = new System.Drawing.Size(124, 22);
            this.contextMenuItem1.Text = FetchByIndex(267228);
            // 
            // contextMenuSeparator
            // 
            this.contextMenuSeparator.Name = FetchByIndex(11060);
            this.contextMenuSeparator.Size = new System.Drawing.Size(121, 6);
            // 
            // contextMenuItem2
            // 
            this.contextMenuItem2.Image = ((System.Drawing.Image)(resources.GetObject(FetchByIndex(189160))));
            this.contextMenuItem2.Name = FetchByIndex(189192);
            this.contextMenuItem2.Size = new System.Drawing.Size(124, 22);
            this.contextMenuItem2.Text = FetchByIndex(412674);
            // 
            // deleteMenuItem
            // 
            this.deleteMenuItem.Image = ((System.Drawing.Image)(resources.GetObject(FetchByIndex(189300))));
            this.deleteMenuItem.Name = FetchByIndex(189334);
            this.deleteMenuItem.Size = new System.Drawing.Size(124, 22);
            this.deleteMenuItem.Text = FetchByIndex(405762);
            // 
            // startMenuItem
            // 
            this.startMenuItem.Image = ((System.Drawing.Image)(resources.GetObject(FetchByIndex(189224))));
            this.startMenuItem.Name = FetchByIndex(189262);
            this.startMenuItem.Size = new System.Drawing.Size(124, 22);
            this.startMenuItem.Text = FetchByIndex(412686);
            // 
            // stopMenuItem
            // 
            this.stopMenuItem.Image = ((System.Drawing.Image)(resources.GetObject(FetchByIndex(412698))));
            this.stopMenuItem.Name = FetchByIndex(411220);
            this.stopMenuItem.Size = new System.Drawing.Size(124, 22);
            this.stopMenuItem.Text = FetchByIndex(412736);
            // 
            // taskGrid
            // 
            this.taskGrid.AllowUserToAddRows = false;
            this.taskGrid.AllowUserToDeleteRows = false;
            this.taskGrid.AllowUserToOrderColumns = true;
            dataGridViewCellStyle15.BackColor = GetAlternatingRowColor();
            dataGridViewCellStyle15.ForeColor = System.Drawing.Color.Black;
            this.taskGrid.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle15;
            this.taskGrid.BackgroundColor = System.Drawing.Color.White;
            this.taskGrid.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.taskGrid.ColumnHeadersHeight = 22;
            this.taskGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.taskGridColumn1,
            this.taskGridColumn2,
            this.taskGridColumn3,
            this.taskGridColumn4,
            this.taskGridColumn5,
            this.taskGridColumn6,
            this.taskGridColumn7,
            this.taskGridColumn8,
            this.taskGridColumn9,
            this.taskGridColumn10,
            this.taskGridColumn11,
            this.taskGridColumn12,
            this.taskGridColumn13,
            this.taskGridColumn14,
            this.taskGridColumn15});
            this.taskGrid.ContextMenuStrip = this.gridContextMenu;
            this.taskGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.taskGrid.GridColor = GetGridLineColor();
            this.taskGrid.Location = new System.Drawing.Point(0, 0);
            this.taskGrid.Name = FetchByIndex(10342);
            this.taskGrid.ReadOnly = true;
            this.taskGrid.RowHeadersVisible = false;
            this.taskGrid.RowTemplate.Height = 23;
            this.taskGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.taskGrid.Size = new System.Drawing.Size(298, 478);
            this.taskGrid.TabIndex = 14;
            // 
            // taskGridColumn1
            // 
            this.taskGridColumn1.DataPropertyName = FetchByIndex(8804);
            this.taskGridColumn1.HeaderText = FetchByIndex(8804);
            this.taskGridColumn1.Name = FetchByIndex(10360);
            this.taskGridColumn1.ReadOnly = true;
            this.taskGridColumn1.Visible = false;
            // 
            // taskGridColumn2
            // 
            this.taskGridColumn2.DataPropertyName = FetchByIndex(192516);
            this.taskGridColumn2.HeaderText = FetchByIndex(192536);
            this.taskGridColumn2.Name = FetchByIndex(192544);
            this.taskGridColumn2.ReadOnly = true;
            this.taskGridColumn2.Width = 40;
            // 
            // taskGridColumn3
            // 
            this.taskGridColumn3.DataPropertyName = FetchByIndex(268726);
            this.taskGridColumn3.HeaderText = FetchByIndex(412748);
            this.taskGridColumn3.Name = FetchByIndex(412762);
            this.taskGridColumn3.ReadOnly = true;
            this.taskGridColumn3.Width = 60;
            // 
            // taskGridColumn4
            // 
            this.taskGridColumn4.DataPropertyName = FetchByIndex(268752);
            this.taskGridColumn4.HeaderText = FetchByIndex(412794);
            this.taskGridColumn4.Name = FetchByIndex(412810);
            this.taskGridColumn4.ReadOnly = true;
            this.taskGridColumn4.Width = 80;
            // 
            // taskGridColumn5
            // 
            this.taskGridColumn5.DataPropertyName = FetchByIndex(184764);
            this.taskGridColumn5.HeaderText = FetchByIndex(412842);
            this.taskGridColumn5.Name = FetchByIndex(184800);
            this.taskGridColumn5.ReadOnly = true;
            this.taskGridColumn5.Width = 80;
            // 
            // taskGridColumn6
            // 
            this.taskGridColumn6.DataPropertyName = FetchByIndex(267164);
            this.taskGridColumn6.HeaderText = FetchByIndex(267188);
            this.taskGridColumn6.Name = FetchByIndex(267198);
            this.taskGridColumn6.ReadOnly = true;
            this.taskGridColumn6.Width = 70;
            // 
            // taskGridColumn7
            // 
            this.taskGridColumn7.DataPropertyName = FetchByIndex(267094);
            this.taskGridColumn7.HeaderText = FetchByIndex(267114);
            this.taskGridColumn7.Name = FetchByIndex(267126);
            this.taskGridColumn7.ReadOnly = true;
            this.taskGridColumn7.Width = 105;
            // 
            // taskGridColumn8
            // 
            this.taskGridColumn8.DataPropertyName = FetchByIndex(184988);
            this.taskGridColumn8.HeaderText = FetchByIndex(267152);
            this.taskGridColumn8.Name = FetchByIndex(185024);
            this.taskGridColumn8.ReadOnly = true;
            this.taskGridColumn8.Width = 105;
            // 
            // taskGridColumn9
            // 
            this.taskGridColumn9.DataPropertyName = FetchByIndex(184826);
            this.taskGridColumn9.HeaderText = FetchByIndex(184852);
            this.taskGridColumn9.Name = FetchByIndex(184864);
            this.taskGridColumn9.ReadOnly = true;
            // 
            // taskGridColumn10
            // 
            this.taskGridColumn10.DataPropertyName = FetchByIndex(412858);
            this.taskGridColumn10.HeaderText = FetchByIndex(412882);
            this.taskGridColumn10.Name = FetchByIndex(412894);
            this.taskGridColumn10.ReadOnly = true;
            // 
            // taskGridColumn11
            // 
            this.taskGridColumn11.DataPropertyName = FetchByIndex(193278);
            this.taskGridColumn11.HeaderText = FetchByIndex(191704);
            this.taskGridColumn11.Name = FetchByIndex(207206);
            this.taskGridColumn11.ReadOnly = true;
            this.taskGridColumn11.Width = 80;
            // 
            // taskGridColumn12
            // 
            this.taskGridColumn12.DataPropertyName = FetchByIndex(185054);
            this.taskGridColumn12.HeaderText = FetchByIndex(185078);
            this.taskGridColumn12.Name = FetchByIndex(185090);
            this.taskGridColumn12.ReadOnly = true;
            this.taskGridColumn12.Width = 80;
            // 
            // taskGridColumn13
            // 
            this.taskGridColumn13.DataPropertyName = FetchByIndex(185120);
            this.taskGridColumn13.HeaderText = FetchByIndex(185144);
            this.taskGridColumn13.Name = FetchByIndex(185156);
            this.taskGridColumn13.ReadOnly = true;
            this.taskGridColumn13.Width = 80;
            // 
            // taskGridColumn14
            // 
            this.taskGridColumn14.DataPropertyName = FetchByIndex(184896);
            this.taskGridColumn14.HeaderText = FetchByIndex(184928);
            this.taskGridColumn14.Name = FetchByIndex(184938);
            this.taskGridColumn14.ReadOnly = true;
            this.taskGridColumn14.Width = 70;
            // 
            // taskGridColumn15
            // 
            this.taskGridColumn15.DataPropertyName = FetchByIndex(10578);
            this.taskGridColumn15.HeaderText = FetchByIndex(184976);
            this.taskGridColumn15.Name = FetchByIndex(10614);
            this.taskGridColumn15.ReadOnly = true;
            this.taskGridColumn15.Width = 105;
            // 
            // pagerToolStrip
            // 
            this.pagerToolStrip.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pagerToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.pagerSpacerLabel,
            this.firstButton,
            this.nextPageButton,
            this.pagerSeparator1,
            this.pageLabel1,
            this.pageInput,
            this.pageLabel2,
            this.pageCountLabel,
            this.pageLabel3,
            this.pagerSeparator2,
            this.nextButton,
            this.lastButton,
            this.pagerSeparator3,
            this.totalLabel,
            this.pagerSeparator4,
            this.elapsedLabel,
            this.pageSizeLabel,
            this.pageSizeComboBox});
            this.pagerToolStrip.Location = new System.Drawing.Point(0, 478);
            this.pagerToolStrip.Name = FetchByIndex(10644);
            this.pagerToolStrip.Size = new System.Drawing.Size(298, 29);
            this.pagerToolStrip.TabIndex = 13;
            this.pagerToolStrip.Text = FetchByIndex(10664);
            // 
            // pagerSpacerLabel
            // 
            this.pagerSpacerLabel.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.pagerSpacerLabel.Name = FetchByIndex(10688);
            this.pagerSpacerLabel.Size = new System.Drawing.Size(0, 26);
            // 
            // firstButton
            // 
            this.firstButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.firstButton.Image = GetFirstButtonImage();
            this.firstButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.firstButton.Name = FetchByIndex(10714);
            this.firstButton.Size = new System.Drawing.Size(23, 26);
            this.firstButton.Text = FetchByIndex(10744);
            // 
            // nextPageButton
            // 
            this.nextPageButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.nextPageButton.Image = GetNextPageButtonImage();
            this.nextPageButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.nextPageButton.Name = FetchByIndex(10752);
            this.nextPageButton.Size = new System.Drawing.Size(23, 26);
            this.nextPageButton.Text = FetchByIndex(10778);
            // 
            // pagerSeparator1
            // 
            this.pagerSeparator1.Name = FetchByIndex(11172);
            this.pagerSeparator1.Size = new System.Drawing.Size(6, 29);
            // 
            // pageLabel1
            // 
            this.pageLabel1.Name = FetchByIndex(186622);
            this.pageLabel1.Size = new System.Drawing.Size(20, 26);
            this.pageLabel1.Text = FetchByIndex(10822);
            // 
            // pageInput
            // 
            this.pageInput.Name = FetchByIndex(186656);
            this.pageInput.Size = new System.Drawing.Size(30, 29);
            this.pageInput.Text = FetchByIndex(10860);
            // 
            // pageLabel2
            // 
            this.pageLabel2.Name = FetchByIndex(186688);
            this.pageLabel2.Size = new System.Drawing.Size(37, 26);
            this.pageLabel2.Text = FetchByIndex(10900);
            // 
            // pageCountLabel
            // 
            this.pageCountLabel.Name = FetchByIndex(10910);
            this.pageCountLabel.Size = new System.Drawing.Size(15, 26);
            this.pageCountLabel.Text = FetchByIndex(10860);
            // 
            // pageLabel3
            // 
            this.pageLabel3.Name = FetchByIndex(186722);
            this.pageLabel3.Size = new System.Drawing.Size(20, 26);
            this.pageLabel3.Text = FetchByIndex(10976);
            // 
            // pagerSeparator2
            // 
            this.pagerSeparator2.Name = FetchByIndex(186758);
            this.pagerSeparator2.Size = new System.Drawing.Size(6, 29);
            // 
            // nextButton
            // 
            this.nextButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.nextButton.Image = GetNextButtonImage();
            this.nextButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.nextButton.Name = FetchByIndex(10982);
            this.nextButton.Size = new System.Drawing.Size(23, 26);
            this.nextButton.Text = FetchByIndex(11012);
            // 
            // lastButton
            // 
            this.lastButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.lastButton.Image = GetLastButtonImage();
            this.lastButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.lastButton.Name = FetchByIndex(11022);
            this.lastButton.Size = new System.Drawing.Size(23, 26);
            this.lastButton.Text = FetchByIndex(11052);
            // 
            // pagerSeparator3
            // 
            this.pagerSeparator3.Name = FetchByIndex(186802);
            this.pagerSeparator3.Size = new System.Drawing.Size(6, 29);
            // 
            // totalLabel
            // 
            this.totalLabel.Name = FetchByIndex(11102);
            this.totalLabel.Size = new System.Drawing.Size(15, 26);
            this.totalLabel.Text = FetchByIndex(6962);
            // 
            // pagerSeparator4
            // 
            this.pagerSeparator4.Name = FetchByIndex(186846);
            this.pagerSeparator4.Size = new System.Drawing.Size(6, 29);
            // 
            // elapsedLabel
            // 
            this.elapsedLabel.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.elapsedLabel.Name = FetchByIndex(11214);
            this.elapsedLabel.Size = new System.Drawing.Size(15, 26);
            this.elapsedLabel.Text = FetchByIndex(6962);
            // 
            // pageSizeLabel
            // 
            this.pageSizeLabel.Margin = new System.Windows.Forms.Padding(3);
            this.pageSizeLabel.Name = FetchByIndex(10866);
            this.pageSizeLabel.Size = new System.Drawing.Size(71, 17);
            this.pageSizeLabel.Text = FetchByIndex(412924);
            // 
            // pageSizeComboBox
            // 
            this.pageSizeComboBox.AutoSize = false;
            this.pageSizeComboBox.DropDownHeight = 100;
            this.pageSizeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.pageSizeComboBox.DropDownWidth = 40;
            this.pageSizeComboBox.IntegralHeight = false;
            this.pageSizeComboBox.Items.AddRange(new object[] {
            FetchByIndex(412940),
            FetchByIndex(412948),
            FetchByIndex(267698),
            FetchByIndex(100694)});
            this.pageSizeComboBox.Name = FetchByIndex(186956);
            this.pageSizeComboBox.Size = new System.Drawing.Size(40, 25);
            // 
            // topToolStrip
            // 
            this.topToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.topSeparator1,
            this.ToolbarButton,
            this.topSeparator2,
            this.topButton1,
            this.editButton,
            this.addButton2,
            this.queryButton,
            this.topSeparator3,
            this.topButton2,
            this.refreshButton,
            this.exportButton,
            this.deleteButton,
            this.topSeparator4});
            this.topToolStrip.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.Flow;
            this.topToolStrip.Location = new System.Drawing.Point(0, 0);
            this.topToolStrip.Name = FetchByIndex(412956);
            this.topToolStrip.Size = new System.Drawing.Size(732, 24);
            this.topToolStrip.TabIndex = 10;
            this.topToolStrip.Text = FetchByIndex(4814);
            // 
            // topSeparator1
            // 
            this.topSeparator1.Name = FetchByIndex(9962);
            this.topSeparator1.Size = new System.Drawing.Size(6, 23);
            // 
            // ToolbarButton
            // 
            this.ToolbarButton.Image = ((System.Drawing.Image)(resources.GetObject(FetchByIndex(412972))));
            this.ToolbarButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ToolbarButton.Name = FetchByIndex(411366);
            this.ToolbarButton.Size = new System.Drawing.Size(76, 21);
            this.ToolbarButton.Text = FetchByIndex(411068);
            // 
            // topSeparator2
            // 
            this.topSeparator2.Name = FetchByIndex(207414);
            this.topSeparator2.Size = new System.Drawing.Size(6, 23);
            // 
            // topButton1
            // 
            this.topButton1.BackColor = System.Drawing.Color.Black;
            this.topButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.topButton1.ForeColor = System.Drawing.Color.White;
            this.topButton1.Image = ((System.Drawing.Image)(resources.GetObject(FetchByIndex(267240))));
            this.topButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.topButton1.Name = FetchByIndex(267280);
            this.topButton1.Size = new System.Drawing.Size(36, 21);
            this.topButton1.Text = FetchByIndex(413026);
            // 
            // editButton
            // 
            this.editButton.BackColor = System.Drawing.Color.Orange;
            this.editButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.editButton.ForeColor = System.Drawing.Color.White;
            this.editButton.Image = ((System.Drawing.Image)(resources.GetObject(FetchByIndex(267480))));
            this.editButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.editButton.Name = FetchByIndex(267522);
            this.editButton.Size = new System.Drawing.Size(47, 21);
            this.editButton.Text = FetchByIndex(413034);
            // 
            // addButton2
            // 
            this.addButton2.BackColor = System.Drawing.Color.Blue;
            this.addButton2.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.addButton2.ForeColor = System.Drawing.Color.White;
            this.addButton2.Image = ((System.Drawing.Image)(resources.GetObject(FetchByIndex(267396))));
            this.addButton2.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.addButton2.Name = FetchByIndex(267438);
            this.addButton2.Size = new System.Drawing.Size(54, 21);
            this.addButton2.Text = FetchByIndex(413046);
            // 
            // queryButton
            // 
            this.queryButton.BackColor = System.Drawing.Color.Cyan;
            this.queryButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.queryButton.ForeColor = System.Drawing.Color.Black;
            this.queryButton.Image = ((System.Drawing.Image)(resources.GetObject(FetchByIndex(267308))));
            this.queryButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.queryButton.Name = FetchByIndex(267352);
            this.queryButton.Size = new System.Drawing.Size(62, 21);
            this.queryButton.Text = FetchByIndex(413060);
            // 
            // topSeparator3
            // 
            this.topSeparator3.Name = FetchByIndex(207680);
            this.topSeparator3.Size = new System.Drawing.Size(6, 23);
            // 
            // topButton2
            // 
            this.topButton2.BackColor = System.Drawing.Color.Black;
            this.topButton2.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.topButton2.ForeColor = System.Drawing.Color.White;
            this.topButton2.Image = ((System.Drawing.Image)(resources.GetObject(FetchByIndex(413074))));
            this.topButton2.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.topButton2.Name = FetchByIndex(411246);
            this.topButton2.Size = new System.Drawing.Size(36, 21);
            this.topButton2.Text = FetchByIndex(186226);
            // 
            // refreshButton
            // 
            this.refreshButton.BackColor = System.Drawing.Color.Orange;
            this.refreshButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.refreshButton.ForeColor = System.Drawing.Color.White;
            this.refreshButton.Image = ((System.Drawing.Image)(resources.GetObject(FetchByIndex(413114))));
            this.refreshButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.refreshButton.Name = FetchByIndex(411274);
            this.refreshButton.Size = new System.Drawing.Size(59, 21);
            this.refreshButton.Text = FetchByIndex(413156);
            // 
            // exportButton
            // 
            this.exportButton.BackColor = System.Drawing.Color.Blue;
            this.exportButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.exportButton.ForeColor = System.Drawing.Color.White;
            this.exportButton.Image = ((System.Drawing.Image)(resources.GetObject(FetchByIndex(413170))));
            this.exportButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.exportButton.Name = FetchByIndex(411304);
            this.exportButton.Size = new System.Drawing.Size(66, 21);
            this.exportButton.Text = FetchByIndex(413212);
            // 
            // deleteButton
            // 
            this.deleteButton.BackColor = System.Drawing.Color.Cyan;
            this.deleteButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.deleteButton.ForeColor = System.Drawing.Color.Black;
            this.deleteButton.Image = ((System.Drawing.Image)(resources.GetObject(FetchByIndex(413228))));
            this.deleteButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.deleteButton.Name = FetchByIndex(411334);
            this.deleteButton.Size = new System.Drawing.Size(74, 21);
            this.deleteButton.Text = FetchByIndex(413272);
            // 
            // topSeparator4
            // 
            this.topSeparator4.Name = FetchByIndex(207738);
            this.topSeparator4.Size = new System.Drawing.Size(6, 23);
            // 
            // UCTaskInFoAdvancedManage
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.outerSplitContainer);
            this.Controls.Add(this.actionToolStrip);
            this.Name = "UCTaskInFoAdvancedManage";
            this.Size = new System.Drawing.Size(1000, 600);
            this.actionToolStrip.ResumeLayout(false);
            this.actionToolStrip.PerformLayout();
            this.outerSplitContainer.Panel1.ResumeLayout(false);
            this.outerSplitContainer.Panel2.ResumeLayout(false);
            this.outerSplitContainer.ResumeLayout(false);
            this.TaskFlowPanel.ResumeLayout(false);
            this.TaskFlowPanel.PerformLayout();
            this.mainSplitter.Panel1.ResumeLayout(false);
            this.mainSplitter.Panel2.ResumeLayout(false);
            this.mainSplitter.Panel2.PerformLayout();
            this.mainSplitter.ResumeLayout(false);
            this.filterPanel.ResumeLayout(false);
            this.matchModeGroupBox.ResumeLayout(false);
            this.matchModeGroupBox.PerformLayout();
            this.deadlineGroupBox.ResumeLayout(false);
            this.deadlineGroupBox.PerformLayout();
            this.finishGroupBox.ResumeLayout(false);
            this.finishGroupBox.PerformLayout();
            this.createdGroupBox.ResumeLayout(false);
            this.createdGroupBox.PerformLayout();
            this.keywordGroupBox.ResumeLayout(false);
            this.keywordGroupBox.PerformLayout();
            this.taskInfoGroupBox.ResumeLayout(false);
            this.taskInfoGroupBox.PerformLayout();
            this.calendarGroupBox.ResumeLayout(false);
            this.calendarGroupBox.PerformLayout();
            this.MainSplitContainer.Panel1.ResumeLayout(false);
            this.MainSplitContainer.Panel2.ResumeLayout(false);
            this.MainSplitContainer.Panel2.PerformLayout();
            this.MainSplitContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.TaskDataGrid)).EndInit();
            this.gridContextMenu.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.taskGrid)).EndInit();
            this.pagerToolStrip.ResumeLayout(false);
            this.pagerToolStrip.PerformLayout();
            this.topToolStrip.ResumeLayout(false);
            this.topToolStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
