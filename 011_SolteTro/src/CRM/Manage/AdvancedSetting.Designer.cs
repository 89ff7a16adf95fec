using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace CRM.Manage
{
	public partial class AdvancedSetting : CRMFormBase
	{
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AdvancedSetting));
			this.imageList = new System.Windows.Forms.ImageList(this.components);
			this.saveButton = new System.Windows.Forms.Button();
			this.closeButton = new System.Windows.Forms.Button();
			this.operatorsDS1 = new SolteTro.LR.DS.OperatorsDS_Ext();
			this.loadWorker = new System.ComponentModel.BackgroundWorker();
			this.statusLabel = new System.Windows.Forms.Label();
			this.settingsTabControl = new System.Windows.Forms.TabControl();
			this.recoveryTabPage = new System.Windows.Forms.TabPage();
			this.recoveryNoteLabel = new System.Windows.Forms.Label();
			this.openRecoveryCheckBox = new System.Windows.Forms.CheckBox();
			this.recoveryGroupBox = new System.Windows.Forms.GroupBox();
			this.recoveryHintLabel = new System.Windows.Forms.Label();
			this.recoveryDatePicker = new System.Windows.Forms.DateTimePicker();
			this.recoveryDateLabel = new System.Windows.Forms.Label();
			this.userGroupBox = new System.Windows.Forms.GroupBox();
			this.addGroupButton = new System.Windows.Forms.Button();
			this.userListLabel = new System.Windows.Forms.Label();
			this.syncGroupsButton = new System.Windows.Forms.Button();
			this.chosenUsersLabel = new System.Windows.Forms.Label();
			this.searchLabel = new System.Windows.Forms.Label();
			this.searchTextBox = new System.Windows.Forms.TextBox();
			this.userGroupTree = new System.Windows.Forms.TreeView();
			this.tvOListchosen = new System.Windows.Forms.TreeView();
			this.newGroupButton = new System.Windows.Forms.Button();
			this.tvOList = new System.Windows.Forms.TreeView();
			this.recoveryTimeUnitLabel = new System.Windows.Forms.Label();
			this.recoveryTimeTextBox = new System.Windows.Forms.TextBox();
			this.recoveryTimeLabel = new System.Windows.Forms.Label();
			this.accessTabPage = new System.Windows.Forms.TabPage();
			this.accessGroupBox = new System.Windows.Forms.GroupBox();
			this.dataAccessGroupBox = new System.Windows.Forms.GroupBox();
			this.EditAccessBox = new System.Windows.Forms.CheckBox();
			this.ViewAccessBox = new System.Windows.Forms.CheckBox();
			this.operationAccessGroupBox = new System.Windows.Forms.GroupBox();
			this.PrintAccessBox = new System.Windows.Forms.CheckBox();
			this.ReviewAccessBox = new System.Windows.Forms.CheckBox();
			this.ManageAccessBox = new System.Windows.Forms.CheckBox();
			this.TransferAccessBox = new System.Windows.Forms.CheckBox();
			this.DeleteAccessBox = new System.Windows.Forms.CheckBox();
			this.ExportAccessBox = new System.Windows.Forms.CheckBox();
			this.AddAccessBox = new System.Windows.Forms.CheckBox();
			this.ModifyAccessBox = new System.Windows.Forms.CheckBox();
			this.ApproveAccessBox = new System.Windows.Forms.CheckBox();
			this.ShareAccessBox = new System.Windows.Forms.CheckBox();
			this.ArchiveAccessBox = new System.Windows.Forms.CheckBox();
			this.ImportAccessBox = new System.Windows.Forms.CheckBox();
			this.BrowseAccessBox = new System.Windows.Forms.CheckBox();
			this.NotifyAccessBox = new System.Windows.Forms.CheckBox();
			this.GroupTree = new System.Windows.Forms.TreeView();
			this.otherTabPage = new System.Windows.Forms.TabPage();
			this.otherGroupBox = new System.Windows.Forms.GroupBox();
			this.otherHintLabel = new System.Windows.Forms.Label();
			this.otherOptionCheckBox = new System.Windows.Forms.CheckBox();
			((ISupportInitialize)(this.operatorsDS1)).BeginInit();
			this.settingsTabControl.SuspendLayout();
			this.recoveryTabPage.SuspendLayout();
			this.recoveryGroupBox.SuspendLayout();
			this.userGroupBox.SuspendLayout();
			this.accessTabPage.SuspendLayout();
			this.accessGroupBox.SuspendLayout();
			this.dataAccessGroupBox.SuspendLayout();
			this.operationAccessGroupBox.SuspendLayout();
			this.otherTabPage.SuspendLayout();
			this.otherGroupBox.SuspendLayout();
			this.SuspendLayout();
			// 
			// imageList
			// 
			this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject(GetStringById(151220))));
			this.imageList.TransparentColor = System.Drawing.Color.Transparent;
			if (this.imageList.Images.Count > 1) { // its images are not in the repo (empty .resx): no keys to name
			this.imageList.Images.SetKeyName(0, GetStringById(178918));
			this.imageList.Images.SetKeyName(1, GetStringById(178936));
			}
			// 
			// saveButton
			// 
			this.saveButton.Image = GetSaveIcon();
			this.saveButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.saveButton.Location = new System.Drawing.Point(581, 607);
			this.saveButton.Name = GetStringById(271498);
			this.saveButton.Size = new System.Drawing.Size(60, 30);
			this.saveButton.TabIndex = 7;
			this.saveButton.Text = GetStringById(5022);
			this.saveButton.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.saveButton.UseVisualStyleBackColor = true;
			this.saveButton.Click += new System.EventHandler(this.OnSaveClick);
			// 
			// closeButton
			// 
			this.closeButton.Image = GetDefaultResource();
			this.closeButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.closeButton.Location = new System.Drawing.Point(647, 607);
			this.closeButton.Name = GetStringById(271478);
			this.closeButton.Size = new System.Drawing.Size(60, 30);
			this.closeButton.TabIndex = 8;
			this.closeButton.Text = GetStringById(36506);
			this.closeButton.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.closeButton.UseVisualStyleBackColor = true;
			this.closeButton.Click += new System.EventHandler(this.OnCloseClick);
			// 
			// operatorsDS1
			// 
			this.operatorsDS1.DataSetName = GetStringById(179002);
			this.operatorsDS1.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
			// 
			// loadWorker
			// 
			this.loadWorker.WorkerSupportsCancellation = true;
			this.loadWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.LoadConfigInBackground);
			this.loadWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.OnWorkerCompleted);
			// 
			// statusLabel
			// 
			this.statusLabel.AutoSize = true;
			this.statusLabel.ForeColor = System.Drawing.Color.Red;
			this.statusLabel.Location = new System.Drawing.Point(31, 607);
			this.statusLabel.Name = GetStringById(646112);
			this.statusLabel.Size = new System.Drawing.Size(31, 14);
			this.statusLabel.TabIndex = 25;
			this.statusLabel.Text = GetStringById(36048);
			this.statusLabel.Visible = false;
			// 
			// settingsTabControl
			// 
			this.settingsTabControl.Controls.Add(this.recoveryTabPage);
			this.settingsTabControl.Controls.Add(this.accessTabPage);
			this.settingsTabControl.Controls.Add(this.otherTabPage);
			this.settingsTabControl.Location = new System.Drawing.Point(12, 12);
			this.settingsTabControl.Name = GetStringById(68156);
			this.settingsTabControl.SelectedIndex = 0;
			this.settingsTabControl.Size = new System.Drawing.Size(695, 576);
			this.settingsTabControl.TabIndex = 26;
			// 
			// recoveryTabPage
			// 
			this.recoveryTabPage.BackColor = System.Drawing.Color.White;
			this.recoveryTabPage.Controls.Add(this.recoveryNoteLabel);
			this.recoveryTabPage.Controls.Add(this.openRecoveryCheckBox);
			this.recoveryTabPage.Controls.Add(this.recoveryGroupBox);
			this.recoveryTabPage.Location = new System.Drawing.Point(4, 23);
			this.recoveryTabPage.Name = GetStringById(68560);
			this.recoveryTabPage.Padding = new System.Windows.Forms.Padding(3);
			this.recoveryTabPage.Size = new System.Drawing.Size(687, 549);
			this.recoveryTabPage.TabIndex = 0;
			this.recoveryTabPage.Text = GetStringById(642432);
			// 
			// recoveryNoteLabel
			// 
			this.recoveryNoteLabel.AutoSize = true;
			this.recoveryNoteLabel.Enabled = false;
			this.recoveryNoteLabel.ForeColor = System.Drawing.Color.Red;
			this.recoveryNoteLabel.Location = new System.Drawing.Point(33, 36);
			this.recoveryNoteLabel.Name = GetStringById(7738);
			this.recoveryNoteLabel.Size = new System.Drawing.Size(506, 14);
			this.recoveryNoteLabel.TabIndex = 5;
			this.recoveryNoteLabel.Text = GetStringById(646134);
			// 
			// openRecoveryCheckBox
			// 
			this.openRecoveryCheckBox.AutoSize = true;
			this.openRecoveryCheckBox.Enabled = false;
			this.openRecoveryCheckBox.Location = new System.Drawing.Point(16, 13);
			this.openRecoveryCheckBox.Name = GetStringById(646222);
			this.openRecoveryCheckBox.Size = new System.Drawing.Size(170, 18);
			this.openRecoveryCheckBox.TabIndex = 4;
			this.openRecoveryCheckBox.Text = GetStringById(646238);
			this.openRecoveryCheckBox.UseVisualStyleBackColor = true;
			this.openRecoveryCheckBox.CheckedChanged += new System.EventHandler(this.OnRecoveryCheckChanged);
			// 
			// recoveryGroupBox
			// 
			this.recoveryGroupBox.Controls.Add(this.recoveryHintLabel);
			this.recoveryGroupBox.Controls.Add(this.recoveryDatePicker);
			this.recoveryGroupBox.Controls.Add(this.recoveryDateLabel);
			this.recoveryGroupBox.Controls.Add(this.userGroupBox);
			this.recoveryGroupBox.Controls.Add(this.recoveryTimeUnitLabel);
			this.recoveryGroupBox.Controls.Add(this.recoveryTimeTextBox);
			this.recoveryGroupBox.Controls.Add(this.recoveryTimeLabel);
			this.recoveryGroupBox.Enabled = false;
			this.recoveryGroupBox.Location = new System.Drawing.Point(6, 53);
			this.recoveryGroupBox.Name = GetStringById(646266);
			this.recoveryGroupBox.Size = new System.Drawing.Size(675, 490);
			this.recoveryGroupBox.TabIndex = 3;
			this.recoveryGroupBox.TabStop = false;
			this.recoveryGroupBox.Text = GetStringById(262784);
			// 
			// recoveryHintLabel
			// 
			this.recoveryHintLabel.AutoSize = true;
			this.recoveryHintLabel.ForeColor = System.Drawing.Color.Red;
			this.recoveryHintLabel.Location = new System.Drawing.Point(283, 69);
			this.recoveryHintLabel.Name = GetStringById(8118);
			this.recoveryHintLabel.Size = new System.Drawing.Size(338, 14);
			this.recoveryHintLabel.TabIndex = 9;
			this.recoveryHintLabel.Text = GetStringById(646294);
			// 
			// recoveryDatePicker
			// 
			this.recoveryDatePicker.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.recoveryDatePicker.Location = new System.Drawing.Point(121, 65);
			this.recoveryDatePicker.Name = GetStringById(646354);
			this.recoveryDatePicker.Size = new System.Drawing.Size(151, 22);
			this.recoveryDatePicker.TabIndex = 8;
			// 
			// recoveryDateLabel
			// 
			this.recoveryDateLabel.AutoSize = true;
			this.recoveryDateLabel.Location = new System.Drawing.Point(7, 65);
			this.recoveryDateLabel.Name = GetStringById(7710);
			this.recoveryDateLabel.Size = new System.Drawing.Size(107, 14);
			this.recoveryDateLabel.TabIndex = 7;
			this.recoveryDateLabel.Text = GetStringById(646398);
			// 
			// userGroupBox
			// 
			this.userGroupBox.Controls.Add(this.addGroupButton);
			this.userGroupBox.Controls.Add(this.userListLabel);
			this.userGroupBox.Controls.Add(this.syncGroupsButton);
			this.userGroupBox.Controls.Add(this.chosenUsersLabel);
			this.userGroupBox.Controls.Add(this.searchLabel);
			this.userGroupBox.Controls.Add(this.searchTextBox);
			this.userGroupBox.Controls.Add(this.userGroupTree);
			this.userGroupBox.Controls.Add(this.tvOListchosen);
			this.userGroupBox.Controls.Add(this.newGroupButton);
			this.userGroupBox.Controls.Add(this.tvOList);
			this.userGroupBox.Location = new System.Drawing.Point(6, 102);
			this.userGroupBox.Name = GetStringById(10114);
			this.userGroupBox.Size = new System.Drawing.Size(663, 382);
			this.userGroupBox.TabIndex = 6;
			this.userGroupBox.TabStop = false;
			this.userGroupBox.Text = GetStringById(646420);
			// 
			// addGroupButton
			// 
			this.addGroupButton.Enabled = false;
			this.addGroupButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.addGroupButton.Location = new System.Drawing.Point(263, 55);
			this.addGroupButton.Name = GetStringById(646436);
			this.addGroupButton.Size = new System.Drawing.Size(131, 30);
			this.addGroupButton.TabIndex = 25;
			this.addGroupButton.Text = GetStringById(646462);
			this.addGroupButton.UseVisualStyleBackColor = true;
			this.addGroupButton.Click += new System.EventHandler(this.HandleAddGroupClick);
			// 
			// userListLabel
			// 
			this.userListLabel.AutoSize = true;
			this.userListLabel.ForeColor = System.Drawing.Color.Black;
			this.userListLabel.Location = new System.Drawing.Point(5, 27);
			this.userListLabel.Name = GetStringById(7846);
			this.userListLabel.Size = new System.Drawing.Size(182, 14);
			this.userListLabel.TabIndex = 24;
			this.userListLabel.Text = GetStringById(646474);
			// 
			// syncGroupsButton
			// 
			this.syncGroupsButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.syncGroupsButton.Location = new System.Drawing.Point(263, 91);
			this.syncGroupsButton.Name = GetStringById(646508);
			this.syncGroupsButton.Size = new System.Drawing.Size(131, 30);
			this.syncGroupsButton.TabIndex = 23;
			this.syncGroupsButton.Text = GetStringById(646532);
			this.syncGroupsButton.UseVisualStyleBackColor = true;
			this.syncGroupsButton.Click += new System.EventHandler(this.OnSyncGroupsClick);
			// 
			// chosenUsersLabel
			// 
			this.chosenUsersLabel.AutoSize = true;
			this.chosenUsersLabel.Location = new System.Drawing.Point(400, 26);
			this.chosenUsersLabel.Name = GetStringById(7978);
			this.chosenUsersLabel.Size = new System.Drawing.Size(79, 14);
			this.chosenUsersLabel.TabIndex = 22;
			this.chosenUsersLabel.Text = GetStringById(646544);
			// 
			// searchLabel
			// 
			this.searchLabel.AutoSize = true;
			this.searchLabel.Location = new System.Drawing.Point(5, 25);
			this.searchLabel.Name = GetStringById(7914);
			this.searchLabel.Size = new System.Drawing.Size(103, 14);
			this.searchLabel.TabIndex = 21;
			this.searchLabel.Text = GetStringById(646560);
			this.searchLabel.Visible = false;
			// 
			// searchTextBox
			// 
			this.searchTextBox.Location = new System.Drawing.Point(7, 44);
			this.searchTextBox.Name = GetStringById(646580);
			this.searchTextBox.Size = new System.Drawing.Size(250, 22);
			this.searchTextBox.TabIndex = 20;
			this.searchTextBox.Visible = false;
			// 
			// userGroupTree
			// 
			this.userGroupTree.FullRowSelect = true;
			this.userGroupTree.Indent = 20;
			this.userGroupTree.ItemHeight = 18;
			this.userGroupTree.Location = new System.Drawing.Point(263, 127);
			this.userGroupTree.Name = GetStringById(646612);
			this.userGroupTree.ShowLines = false;
			this.userGroupTree.ShowNodeToolTips = true;
			this.userGroupTree.ShowPlusMinus = false;
			this.userGroupTree.ShowRootLines = false;
			this.userGroupTree.Size = new System.Drawing.Size(131, 249);
			this.userGroupTree.TabIndex = 19;
			this.userGroupTree.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.RefreshChosenUsers);
			this.userGroupTree.Leave += new System.EventHandler(this.OnGroupChanged);
			this.userGroupTree.BeforeSelect += new System.Windows.Forms.TreeViewCancelEventHandler(this.OnGroupBeforeSelect);
			// 
			// tvOListchosen
			// 
			this.tvOListchosen.FullRowSelect = true;
			this.tvOListchosen.Indent = 20;
			this.tvOListchosen.ItemHeight = 18;
			this.tvOListchosen.Location = new System.Drawing.Point(400, 44);
			this.tvOListchosen.Name = GetStringById(646630);
			this.tvOListchosen.ShowLines = false;
			this.tvOListchosen.ShowNodeToolTips = true;
			this.tvOListchosen.ShowPlusMinus = false;
			this.tvOListchosen.ShowRootLines = false;
			this.tvOListchosen.Size = new System.Drawing.Size(251, 332);
			this.tvOListchosen.TabIndex = 18;
			this.tvOListchosen.DoubleClick += new System.EventHandler(this.OnRemoveSelectedClick);
			// 
			// newGroupButton
			// 
			this.newGroupButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.newGroupButton.Location = new System.Drawing.Point(263, 19);
			this.newGroupButton.Name = GetStringById(646660);
			this.newGroupButton.Size = new System.Drawing.Size(131, 30);
			this.newGroupButton.TabIndex = 8;
			this.newGroupButton.Text = GetStringById(646684);
			this.newGroupButton.UseVisualStyleBackColor = true;
			this.newGroupButton.Click += new System.EventHandler(this.OnAddGroupClick);
			// 
			// tvOList
			// 
			this.tvOList.FullRowSelect = true;
			this.tvOList.Indent = 20;
			this.tvOList.ItemHeight = 18;
			this.tvOList.Location = new System.Drawing.Point(6, 44);
			this.tvOList.Name = GetStringById(178900);
			this.tvOList.ShowLines = false;
			this.tvOList.ShowNodeToolTips = true;
			this.tvOList.ShowPlusMinus = false;
			this.tvOList.ShowRootLines = false;
			this.tvOList.Size = new System.Drawing.Size(251, 332);
			this.tvOList.TabIndex = 2;
			this.tvOList.DoubleClick += new System.EventHandler(this.OnAddSelectedClick);
			this.tvOList.Leave += new System.EventHandler(this.OnOListChanged);
			this.tvOList.BeforeSelect += new System.Windows.Forms.TreeViewCancelEventHandler(this.OnOListBeforeSelect);
			// 
			// recoveryTimeUnitLabel
			// 
			this.recoveryTimeUnitLabel.AutoSize = true;
			this.recoveryTimeUnitLabel.Location = new System.Drawing.Point(273, 26);
			this.recoveryTimeUnitLabel.Name = GetStringById(7880);
			this.recoveryTimeUnitLabel.Size = new System.Drawing.Size(72, 14);
			this.recoveryTimeUnitLabel.TabIndex = 5;
			this.recoveryTimeUnitLabel.Text = GetStringById(646696);
			// 
			// recoveryTimeTextBox
			// 
			this.recoveryTimeTextBox.Location = new System.Drawing.Point(121, 23);
			this.recoveryTimeTextBox.MaxLength = 3;
			this.recoveryTimeTextBox.Name = GetStringById(646712);
			this.recoveryTimeTextBox.Size = new System.Drawing.Size(151, 22);
			this.recoveryTimeTextBox.TabIndex = 3;
			this.recoveryTimeTextBox.Text = GetStringById(267690);
			// 
			// recoveryTimeLabel
			// 
			this.recoveryTimeLabel.AutoSize = true;
			this.recoveryTimeLabel.Location = new System.Drawing.Point(7, 26);
			this.recoveryTimeLabel.Name = GetStringById(7948);
			this.recoveryTimeLabel.Size = new System.Drawing.Size(107, 14);
			this.recoveryTimeLabel.TabIndex = 0;
			this.recoveryTimeLabel.Text = GetStringById(646744);
			// 
			// accessTabPage
			// 
			this.accessTabPage.Controls.Add(this.accessGroupBox);
			this.accessTabPage.Controls.Add(this.GroupTree);
			this.accessTabPage.Location = new System.Drawing.Point(4, 23);
			this.accessTabPage.Name = GetStringById(68626);
			this.accessTabPage.Padding = new System.Windows.Forms.Padding(3);
			this.accessTabPage.Size = new System.Drawing.Size(687, 549);
			this.accessTabPage.TabIndex = 1;
			this.accessTabPage.Text = GetStringById(646766);
			this.accessTabPage.UseVisualStyleBackColor = true;
			// 
			// accessGroupBox
			// 
			this.accessGroupBox.Controls.Add(this.dataAccessGroupBox);
			this.accessGroupBox.Controls.Add(this.operationAccessGroupBox);
			this.accessGroupBox.Location = new System.Drawing.Point(302, 7);
			this.accessGroupBox.Name = GetStringById(56702);
			this.accessGroupBox.Size = new System.Drawing.Size(379, 536);
			this.accessGroupBox.TabIndex = 2;
			this.accessGroupBox.TabStop = false;
			// 
			// dataAccessGroupBox
			// 
			this.dataAccessGroupBox.Controls.Add(this.EditAccessBox);
			this.dataAccessGroupBox.Controls.Add(this.ViewAccessBox);
			this.dataAccessGroupBox.Location = new System.Drawing.Point(6, 317);
			this.dataAccessGroupBox.Name = GetStringById(56474);
			this.dataAccessGroupBox.Size = new System.Drawing.Size(367, 213);
			this.dataAccessGroupBox.TabIndex = 1;
			this.dataAccessGroupBox.TabStop = false;
			this.dataAccessGroupBox.Text = GetStringById(646790);
			// 
			// EditAccessBox
			// 
			this.EditAccessBox.AutoSize = true;
			this.EditAccessBox.Checked = true;
			this.EditAccessBox.CheckState = System.Windows.Forms.CheckState.Checked;
			this.EditAccessBox.Location = new System.Drawing.Point(23, 69);
			this.EditAccessBox.Name = GetStringById(445028);
			this.EditAccessBox.Size = new System.Drawing.Size(50, 18);
			this.EditAccessBox.TabIndex = 2;
			this.EditAccessBox.Text = GetStringById(641224);
			this.EditAccessBox.UseVisualStyleBackColor = true;
			// 
			// ViewAccessBox
			// 
			this.ViewAccessBox.AutoSize = true;
			this.ViewAccessBox.Checked = true;
			this.ViewAccessBox.CheckState = System.Windows.Forms.CheckState.Checked;
			this.ViewAccessBox.Location = new System.Drawing.Point(23, 30);
			this.ViewAccessBox.Name = GetStringById(445052);
			this.ViewAccessBox.Size = new System.Drawing.Size(74, 18);
			this.ViewAccessBox.TabIndex = 1;
			this.ViewAccessBox.Text = GetStringById(646800);
			this.ViewAccessBox.UseVisualStyleBackColor = true;
			// 
			// operationAccessGroupBox
			// 
			this.operationAccessGroupBox.Controls.Add(this.PrintAccessBox);
			this.operationAccessGroupBox.Controls.Add(this.ReviewAccessBox);
			this.operationAccessGroupBox.Controls.Add(this.ManageAccessBox);
			this.operationAccessGroupBox.Controls.Add(this.TransferAccessBox);
			this.operationAccessGroupBox.Controls.Add(this.DeleteAccessBox);
			this.operationAccessGroupBox.Controls.Add(this.ExportAccessBox);
			this.operationAccessGroupBox.Controls.Add(this.AddAccessBox);
			this.operationAccessGroupBox.Controls.Add(this.ModifyAccessBox);
			this.operationAccessGroupBox.Controls.Add(this.ApproveAccessBox);
			this.operationAccessGroupBox.Controls.Add(this.ShareAccessBox);
			this.operationAccessGroupBox.Controls.Add(this.ArchiveAccessBox);
			this.operationAccessGroupBox.Controls.Add(this.ImportAccessBox);
			this.operationAccessGroupBox.Controls.Add(this.BrowseAccessBox);
			this.operationAccessGroupBox.Controls.Add(this.NotifyAccessBox);
			this.operationAccessGroupBox.Location = new System.Drawing.Point(6, 12);
			this.operationAccessGroupBox.Name = GetStringById(56598);
			this.operationAccessGroupBox.Size = new System.Drawing.Size(367, 299);
			this.operationAccessGroupBox.TabIndex = 0;
			this.operationAccessGroupBox.TabStop = false;
			this.operationAccessGroupBox.Text = GetStringById(189584);
			// 
			// PrintAccessBox
			// 
			this.PrintAccessBox.AutoSize = true;
			this.PrintAccessBox.Checked = true;
			this.PrintAccessBox.CheckState = System.Windows.Forms.CheckState.Checked;
			this.PrintAccessBox.Location = new System.Drawing.Point(23, 265);
			this.PrintAccessBox.Name = GetStringById(445076);
			this.PrintAccessBox.Size = new System.Drawing.Size(50, 18);
			this.PrintAccessBox.TabIndex = 7;
			this.PrintAccessBox.Text = GetStringById(191672);
			this.PrintAccessBox.UseVisualStyleBackColor = true;
			// 
			// ReviewAccessBox
			// 
			this.ReviewAccessBox.AutoSize = true;
			this.ReviewAccessBox.Checked = true;
			this.ReviewAccessBox.CheckState = System.Windows.Forms.CheckState.Checked;
			this.ReviewAccessBox.Location = new System.Drawing.Point(191, 225);
			this.ReviewAccessBox.Name = GetStringById(445100);
			this.ReviewAccessBox.Size = new System.Drawing.Size(50, 18);
			this.ReviewAccessBox.TabIndex = 13;
			this.ReviewAccessBox.Text = GetStringById(191664);
			this.ReviewAccessBox.UseVisualStyleBackColor = true;
			// 
			// ManageAccessBox
			// 
			this.ManageAccessBox.AutoSize = true;
			this.ManageAccessBox.Checked = true;
			this.ManageAccessBox.CheckState = System.Windows.Forms.CheckState.Checked;
			this.ManageAccessBox.Location = new System.Drawing.Point(191, 265);
			this.ManageAccessBox.Name = GetStringById(261418);
			this.ManageAccessBox.Size = new System.Drawing.Size(122, 18);
			this.ManageAccessBox.TabIndex = 14;
			this.ManageAccessBox.Text = GetStringById(193116);
			this.ManageAccessBox.UseVisualStyleBackColor = true;
			// 
			// TransferAccessBox
			// 
			this.TransferAccessBox.AutoSize = true;
			this.TransferAccessBox.Checked = true;
			this.TransferAccessBox.CheckState = System.Windows.Forms.CheckState.Checked;
			this.TransferAccessBox.Location = new System.Drawing.Point(191, 184);
			this.TransferAccessBox.Name = GetStringById(445984);
			this.TransferAccessBox.Size = new System.Drawing.Size(98, 18);
			this.TransferAccessBox.TabIndex = 12;
			this.TransferAccessBox.Text = GetStringById(646812);
			this.TransferAccessBox.UseVisualStyleBackColor = true;
			// 
			// DeleteAccessBox
			// 
			this.DeleteAccessBox.AutoSize = true;
			this.DeleteAccessBox.Checked = true;
			this.DeleteAccessBox.CheckState = System.Windows.Forms.CheckState.Checked;
			this.DeleteAccessBox.Location = new System.Drawing.Point(191, 143);
			this.DeleteAccessBox.Name = GetStringById(445150);
			this.DeleteAccessBox.Size = new System.Drawing.Size(50, 18);
			this.DeleteAccessBox.TabIndex = 11;
			this.DeleteAccessBox.Text = GetStringById(157654);
			this.DeleteAccessBox.UseVisualStyleBackColor = true;
			// 
			// ExportAccessBox
			// 
			this.ExportAccessBox.AutoSize = true;
			this.ExportAccessBox.Checked = true;
			this.ExportAccessBox.CheckState = System.Windows.Forms.CheckState.Checked;
			this.ExportAccessBox.Location = new System.Drawing.Point(191, 102);
			this.ExportAccessBox.Name = GetStringById(446030);
			this.ExportAccessBox.Size = new System.Drawing.Size(44, 18);
			this.ExportAccessBox.TabIndex = 10;
			this.ExportAccessBox.Text = GetStringById(191656);
			this.ExportAccessBox.UseVisualStyleBackColor = true;
			// 
			// AddAccessBox
			// 
			this.AddAccessBox.AutoSize = true;
			this.AddAccessBox.Checked = true;
			this.AddAccessBox.CheckState = System.Windows.Forms.CheckState.Checked;
			this.AddAccessBox.Location = new System.Drawing.Point(191, 65);
			this.AddAccessBox.Name = GetStringById(446008);
			this.AddAccessBox.Size = new System.Drawing.Size(50, 18);
			this.AddAccessBox.TabIndex = 9;
			this.AddAccessBox.Text = GetStringById(4994);
			this.AddAccessBox.UseVisualStyleBackColor = true;
			// 
			// ModifyAccessBox
			// 
			this.ModifyAccessBox.AutoSize = true;
			this.ModifyAccessBox.Checked = true;
			this.ModifyAccessBox.CheckState = System.Windows.Forms.CheckState.Checked;
			this.ModifyAccessBox.Location = new System.Drawing.Point(191, 30);
			this.ModifyAccessBox.Name = GetStringById(393038);
			this.ModifyAccessBox.Size = new System.Drawing.Size(50, 18);
			this.ModifyAccessBox.TabIndex = 8;
			this.ModifyAccessBox.Text = GetStringById(191704);
			this.ModifyAccessBox.UseVisualStyleBackColor = true;
			// 
			// ApproveAccessBox
			// 
			this.ApproveAccessBox.AutoSize = true;
			this.ApproveAccessBox.Checked = true;
			this.ApproveAccessBox.CheckState = System.Windows.Forms.CheckState.Checked;
			this.ApproveAccessBox.Location = new System.Drawing.Point(23, 225);
			this.ApproveAccessBox.Name = GetStringById(392950);
			this.ApproveAccessBox.Size = new System.Drawing.Size(74, 18);
			this.ApproveAccessBox.TabIndex = 6;
			this.ApproveAccessBox.Text = GetStringById(191680);
			this.ApproveAccessBox.UseVisualStyleBackColor = true;
			// 
			// ShareAccessBox
			// 
			this.ShareAccessBox.AutoSize = true;
			this.ShareAccessBox.Checked = true;
			this.ShareAccessBox.CheckState = System.Windows.Forms.CheckState.Checked;
			this.ShareAccessBox.Location = new System.Drawing.Point(23, 184);
			this.ShareAccessBox.Name = GetStringById(60038);
			this.ShareAccessBox.Size = new System.Drawing.Size(74, 18);
			this.ShareAccessBox.TabIndex = 5;
			this.ShareAccessBox.Text = GetStringById(191692);
			this.ShareAccessBox.UseVisualStyleBackColor = true;
			// 
			// ArchiveAccessBox
			// 
			this.ArchiveAccessBox.AutoSize = true;
			this.ArchiveAccessBox.Checked = true;
			this.ArchiveAccessBox.CheckState = System.Windows.Forms.CheckState.Checked;
			this.ArchiveAccessBox.Location = new System.Drawing.Point(23, 143);
			this.ArchiveAccessBox.Name = GetStringById(60060);
			this.ArchiveAccessBox.Size = new System.Drawing.Size(62, 18);
			this.ArchiveAccessBox.TabIndex = 4;
			this.ArchiveAccessBox.Text = GetStringById(192640);
			this.ArchiveAccessBox.UseVisualStyleBackColor = true;
			// 
			// ImportAccessBox
			// 
			this.ImportAccessBox.AutoSize = true;
			this.ImportAccessBox.Checked = true;
			this.ImportAccessBox.CheckState = System.Windows.Forms.CheckState.Checked;
			this.ImportAccessBox.Location = new System.Drawing.Point(23, 102);
			this.ImportAccessBox.Name = GetStringById(60082);
			this.ImportAccessBox.Size = new System.Drawing.Size(50, 18);
			this.ImportAccessBox.TabIndex = 3;
			this.ImportAccessBox.Text = GetStringById(191712);
			this.ImportAccessBox.UseVisualStyleBackColor = true;
			// 
			// BrowseAccessBox
			// 
			this.BrowseAccessBox.AutoSize = true;
			this.BrowseAccessBox.Checked = true;
			this.BrowseAccessBox.CheckState = System.Windows.Forms.CheckState.Checked;
			this.BrowseAccessBox.Location = new System.Drawing.Point(23, 65);
			this.BrowseAccessBox.Name = GetStringById(60320);
			this.BrowseAccessBox.Size = new System.Drawing.Size(74, 18);
			this.BrowseAccessBox.TabIndex = 2;
			this.BrowseAccessBox.Text = GetStringById(185144);
			this.BrowseAccessBox.UseVisualStyleBackColor = true;
			// 
			// NotifyAccessBox
			// 
			this.NotifyAccessBox.AutoSize = true;
			this.NotifyAccessBox.Checked = true;
			this.NotifyAccessBox.CheckState = System.Windows.Forms.CheckState.Checked;
			this.NotifyAccessBox.Location = new System.Drawing.Point(23, 30);
			this.NotifyAccessBox.Name = GetStringById(56976);
			this.NotifyAccessBox.Size = new System.Drawing.Size(74, 18);
			this.NotifyAccessBox.TabIndex = 1;
			this.NotifyAccessBox.Text = GetStringById(191644);
			this.NotifyAccessBox.UseVisualStyleBackColor = true;
			// 
			// GroupTree
			// 
			this.GroupTree.Location = new System.Drawing.Point(6, 6);
			this.GroupTree.Name = GetStringById(646828);
			this.GroupTree.Size = new System.Drawing.Size(289, 537);
			this.GroupTree.TabIndex = 1;
			this.GroupTree.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.OnGroupTreeAfterSelect);
			this.GroupTree.Leave += new System.EventHandler(this.OnResetClick);
			this.GroupTree.BeforeSelect += new System.Windows.Forms.TreeViewCancelEventHandler(this.OnGroupTreeBeforeSelect);
			// 
			// otherTabPage
			// 
			this.otherTabPage.Controls.Add(this.otherGroupBox);
			this.otherTabPage.Location = new System.Drawing.Point(4, 23);
			this.otherTabPage.Name = GetStringById(646856);
			this.otherTabPage.Padding = new System.Windows.Forms.Padding(3);
			this.otherTabPage.Size = new System.Drawing.Size(687, 549);
			this.otherTabPage.TabIndex = 2;
			this.otherTabPage.Text = GetStringById(646882);
			this.otherTabPage.UseVisualStyleBackColor = true;
			// 
			// otherGroupBox
			// 
			this.otherGroupBox.Controls.Add(this.otherHintLabel);
			this.otherGroupBox.Controls.Add(this.otherOptionCheckBox);
			this.otherGroupBox.Location = new System.Drawing.Point(18, 13);
			this.otherGroupBox.Name = GetStringById(191194);
			this.otherGroupBox.Size = new System.Drawing.Size(651, 90);
			this.otherGroupBox.TabIndex = 0;
			this.otherGroupBox.TabStop = false;
			this.otherGroupBox.Text = GetStringById(646894);
			// 
			// otherHintLabel
			// 
			this.otherHintLabel.AutoSize = true;
			this.otherHintLabel.ForeColor = System.Drawing.Color.Red;
			this.otherHintLabel.Location = new System.Drawing.Point(148, 37);
			this.otherHintLabel.Name = GetStringById(7820);
			this.otherHintLabel.Size = new System.Drawing.Size(386, 14);
			this.otherHintLabel.TabIndex = 1;
			this.otherHintLabel.Text = GetStringById(646906);
			// 
			// otherOptionCheckBox
			// 
			this.otherOptionCheckBox.AutoSize = true;
			this.otherOptionCheckBox.Location = new System.Drawing.Point(20, 36);
			this.otherOptionCheckBox.Name = GetStringById(583712);
			this.otherOptionCheckBox.Size = new System.Drawing.Size(98, 18);
			this.otherOptionCheckBox.TabIndex = 0;
			this.otherOptionCheckBox.Text = GetStringById(646974);
			this.otherOptionCheckBox.UseVisualStyleBackColor = true;
			// 
			// AdvancedSetting
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.ClientSize = new System.Drawing.Size(710, 649);
			this.Controls.Add(this.settingsTabControl);
			this.Controls.Add(this.statusLabel);
			this.Controls.Add(this.closeButton);
			this.Controls.Add(this.saveButton);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.Name = GetStringById(646990);
			this.ShowIcon = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = GetStringById(642384);
			this.Load += new System.EventHandler(this.OnUrlChanged);
			((ISupportInitialize)(this.operatorsDS1)).EndInit();
			this.settingsTabControl.ResumeLayout(false);
			this.recoveryTabPage.ResumeLayout(false);
			this.recoveryTabPage.PerformLayout();
			this.recoveryGroupBox.ResumeLayout(false);
			this.recoveryGroupBox.PerformLayout();
			this.userGroupBox.ResumeLayout(false);
			this.userGroupBox.PerformLayout();
			this.accessTabPage.ResumeLayout(false);
			this.accessGroupBox.ResumeLayout(false);
			this.dataAccessGroupBox.ResumeLayout(false);
			this.dataAccessGroupBox.PerformLayout();
			this.operationAccessGroupBox.ResumeLayout(false);
			this.operationAccessGroupBox.PerformLayout();
			this.otherTabPage.ResumeLayout(false);
			this.otherGroupBox.ResumeLayout(false);
			this.otherGroupBox.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
