using System;
namespace CRM.Manage.UC
{
    public partial class UCTaskConfigManage : UCEditBase
    {
        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void InitializeTaskConfigControls()
        {
             components = new System.ComponentModel.Container();
             System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCTaskConfigManage));
             System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
             this.NameTextBox = new System.Windows.Forms.TextBox();
             this.nameLabel = new System.Windows.Forms.Label();
             this.CodeTextBox = new System.Windows.Forms.TextBox();
             this.codeLabel = new System.Windows.Forms.Label();
             this.button1 = new System.Windows.Forms.Button();
             this.MainSplitContainer = new System.Windows.Forms.SplitContainer();
             this.groupBox1 = new System.Windows.Forms.GroupBox();
             this.OwnerComboBox = new System.Windows.Forms.ComboBox();
             this.ownerLabel = new System.Windows.Forms.Label();
             this.TypeComboBox = new System.Windows.Forms.ComboBox();
             this.typeLabel = new System.Windows.Forms.Label();
             this.CategoryComboBox = new System.Windows.Forms.ComboBox();
             this.categoryLabel = new System.Windows.Forms.Label();
             this.groupBox2 = new System.Windows.Forms.GroupBox();
             this.KeywordTextBox = new System.Windows.Forms.TextBox();
             this.keywordLabel = new System.Windows.Forms.Label();
             this.groupBox3 = new System.Windows.Forms.GroupBox();
             this.AmountTextBox = new System.Windows.Forms.TextBox();
             this.amountLabel = new System.Windows.Forms.Label();
             this.StatusComboBox = new System.Windows.Forms.ComboBox();
             this.statusLabel = new System.Windows.Forms.Label();
             this.groupBox4 = new System.Windows.Forms.GroupBox();
             this.EnabledCheckBox = new System.Windows.Forms.CheckBox();
             this.StartDatePicker = new System.Windows.Forms.DateTimePicker();
             this.startDateLabel = new System.Windows.Forms.Label();
             this.EndDatePicker = new System.Windows.Forms.DateTimePicker();
             this.endDateLabel = new System.Windows.Forms.Label();
             this.button2 = new System.Windows.Forms.Button();
             this.TaskGrid = new CRM.Manage.UC.UCDataGridView();
             this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
             this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
             this.dataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
             this.dataGridViewTextBoxColumn4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
             this.dataGridViewTextBoxColumn5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
             this.dataGridViewTextBoxColumn6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
             this.dataGridViewTextBoxColumn7 = new System.Windows.Forms.DataGridViewTextBoxColumn();
             this.dataGridViewTextBoxColumn8 = new System.Windows.Forms.DataGridViewTextBoxColumn();
             this.dataGridViewTextBoxColumn9 = new System.Windows.Forms.DataGridViewTextBoxColumn();
             this.dataGridViewTextBoxColumn10 = new System.Windows.Forms.DataGridViewTextBoxColumn();
             this.dataGridViewTextBoxColumn11 = new System.Windows.Forms.DataGridViewTextBoxColumn();
             this.PagingTools = new CRM.Manage.UC.UCPagingTools();
             this.modifyButton = new System.Windows.Forms.ToolStripButton();
             this.ToolbarImageList = new System.Windows.Forms.ImageList(this.components);
             this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();
             this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
             this.toolStripButton2 = new System.Windows.Forms.ToolStripButton();
             this.StatusIconButton = new System.Windows.Forms.ToolStripButton();
             this.PageSizeComboBox = new System.Windows.Forms.ToolStripComboBox();
             this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
             this.toolStripButton3 = new System.Windows.Forms.ToolStripButton();
             this.PauseButton = new System.Windows.Forms.ToolStripButton();
             this.RunCheckButton = new System.Windows.Forms.ToolStripButton();
             this.toolStripButton4 = new System.Windows.Forms.ToolStripButton();
             this.toolStrip1 = new System.Windows.Forms.ToolStrip();
             this.ExportButton = new System.Windows.Forms.ToolStripButton();
             this.detailButton = new System.Windows.Forms.ToolStripButton();
             this.toolStripButton5 = new System.Windows.Forms.ToolStripButton();
             this.toolStripButton6 = new System.Windows.Forms.ToolStripButton();
             this.toolStripButton7 = new System.Windows.Forms.ToolStripButton();
             this.toolStripButton8 = new System.Windows.Forms.ToolStripButton();
             this.bgWork = new System.ComponentModel.BackgroundWorker();
             this.MainSplitContainer.Panel1.SuspendLayout();
             this.MainSplitContainer.Panel2.SuspendLayout();
             this.MainSplitContainer.SuspendLayout();
             this.groupBox1.SuspendLayout();
             this.groupBox2.SuspendLayout();
             this.groupBox3.SuspendLayout();
             this.groupBox4.SuspendLayout();
             ((System.ComponentModel.ISupportInitialize)(this.TaskGrid)).BeginInit();
             this.toolStrip1.SuspendLayout();
             this.SuspendLayout();
             // 
             // NameTextBox
             // 
             this.NameTextBox.Location = new System.Drawing.Point(72, 78);
             this.NameTextBox.Name = (string)GetOptionByIndex(154112);
             this.NameTextBox.Size = new System.Drawing.Size(163, 22);
             this.NameTextBox.TabIndex = 7;
             // 
             // nameLabel
             // 
             this.nameLabel.AutoSize = true;
             this.nameLabel.Location = new System.Drawing.Point(30, 81);
             this.nameLabel.Name = (string)GetOptionByIndex(7710);
             this.nameLabel.Size = new System.Drawing.Size(43, 14);
             this.nameLabel.TabIndex = 6;
             this.nameLabel.Text = (string)GetOptionByIndex(187642);
             // 
             // CodeTextBox
             // 
             this.CodeTextBox.Location = new System.Drawing.Point(72, 51);
             this.CodeTextBox.Name = (string)GetOptionByIndex(188112);
             this.CodeTextBox.Size = new System.Drawing.Size(163, 22);
             this.CodeTextBox.TabIndex = 6;
             // 
             // codeLabel
             // 
             this.codeLabel.AutoSize = true;
             this.codeLabel.Location = new System.Drawing.Point(18, 54);
             this.codeLabel.Name = (string)GetOptionByIndex(7978);
             this.codeLabel.Size = new System.Drawing.Size(55, 14);
             this.codeLabel.TabIndex = 4;
             this.codeLabel.Text = (string)GetOptionByIndex(267948);
             // 
             // button1
             // 
             this.button1.Image = (System.Drawing.Image)GetESoResource();
             this.button1.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
             this.button1.Location = new System.Drawing.Point(-1, 466);
             this.button1.Name = (string)GetOptionByIndex(188892);
             this.button1.Size = new System.Drawing.Size(241, 23);
             this.button1.TabIndex = 8;
             this.button1.Text = (string)GetOptionByIndex(10106);
             this.button1.UseVisualStyleBackColor = true;
             // 
             // MainSplitContainer
             // 
             this.MainSplitContainer.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
             this.MainSplitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
             this.MainSplitContainer.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
             this.MainSplitContainer.Location = new System.Drawing.Point(0, 26);
             this.MainSplitContainer.Name = (string)GetOptionByIndex(6342);
             // 
             // MainSplitContainer.Panel1
             // 
             this.MainSplitContainer.Panel1.AutoScroll = true;
             this.MainSplitContainer.Panel1.Controls.Add(this.groupBox1);
             this.MainSplitContainer.Panel1.Controls.Add(this.button1);
             this.MainSplitContainer.Panel1.Controls.Add(this.groupBox2);
             this.MainSplitContainer.Panel1.Controls.Add(this.groupBox3);
             this.MainSplitContainer.Panel1.Controls.Add(this.groupBox4);
             this.MainSplitContainer.Panel1.Controls.Add(this.button2);
             // 
             // MainSplitContainer.Panel2
             // 
             this.MainSplitContainer.Panel2.Controls.Add(this.TaskGrid);
             this.MainSplitContainer.Panel2.Controls.Add(this.PagingTools);
             this.MainSplitContainer.Size = new System.Drawing.Size(800, 374);
             this.MainSplitContainer.SplitterDistance = 260;
             this.MainSplitContainer.SplitterWidth = 2;
             this.MainSplitContainer.TabIndex = 22;
             // 
             // groupBox1
             // 
             this.groupBox1.Controls.Add(this.OwnerComboBox);
             this.groupBox1.Controls.Add(this.ownerLabel);
             this.groupBox1.Controls.Add(this.TypeComboBox);
             this.groupBox1.Controls.Add(this.typeLabel);
             this.groupBox1.Controls.Add(this.CategoryComboBox);
             this.groupBox1.Controls.Add(this.categoryLabel);
             this.groupBox1.Dock = System.Windows.Forms.DockStyle.Top;
             this.groupBox1.Location = new System.Drawing.Point(0, 317);
             this.groupBox1.Name = (string)GetOptionByIndex(56474);
             this.groupBox1.Size = new System.Drawing.Size(241, 151);
             this.groupBox1.TabIndex = 51;
             this.groupBox1.TabStop = false;
             this.groupBox1.Text = (string)GetOptionByIndex(530362);
             // 
             // OwnerComboBox
             // 
             this.OwnerComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
             this.OwnerComboBox.FormattingEnabled = true;
             this.OwnerComboBox.Items.AddRange(new object[] {
            GetOptionByIndex(183040),
            GetOptionByIndex(528340),
            GetOptionByIndex(186234),
            GetOptionByIndex(413026),
            GetOptionByIndex(186226),
            GetOptionByIndex(190842),
            GetOptionByIndex(190850)});
             this.OwnerComboBox.Location = new System.Drawing.Point(70, 105);
             this.OwnerComboBox.MinimumSize = new System.Drawing.Size(86, 0);
             this.OwnerComboBox.Name = (string)GetOptionByIndex(41182);
             this.OwnerComboBox.Size = new System.Drawing.Size(119, 22);
             this.OwnerComboBox.TabIndex = 50;
             // 
             // ownerLabel
             // 
             this.ownerLabel.AutoSize = true;
             this.ownerLabel.Location = new System.Drawing.Point(26, 108);
             this.ownerLabel.Name = (string)GetOptionByIndex(7792);
             this.ownerLabel.Size = new System.Drawing.Size(43, 14);
             this.ownerLabel.TabIndex = 51;
             this.ownerLabel.Text = (string)GetOptionByIndex(187952);
             // 
             // TypeComboBox
             // 
             this.TypeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
             this.TypeComboBox.FormattingEnabled = true;
             this.TypeComboBox.Location = new System.Drawing.Point(70, 65);
             this.TypeComboBox.MinimumSize = new System.Drawing.Size(86, 0);
             this.TypeComboBox.Name = (string)GetOptionByIndex(530370);
             this.TypeComboBox.Size = new System.Drawing.Size(119, 22);
             this.TypeComboBox.TabIndex = 48;
             // 
             // typeLabel
             // 
             this.typeLabel.AutoSize = true;
             this.typeLabel.Location = new System.Drawing.Point(14, 68);
             this.typeLabel.Name = (string)GetOptionByIndex(7820);
             this.typeLabel.Size = new System.Drawing.Size(55, 14);
             this.typeLabel.TabIndex = 49;
             this.typeLabel.Text = (string)GetOptionByIndex(270354);
             // 
             // CategoryComboBox
             // 
             this.CategoryComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
             this.CategoryComboBox.FormattingEnabled = true;
             this.CategoryComboBox.Location = new System.Drawing.Point(70, 24);
             this.CategoryComboBox.MinimumSize = new System.Drawing.Size(86, 0);
             this.CategoryComboBox.Name = (string)GetOptionByIndex(530384);
             this.CategoryComboBox.Size = new System.Drawing.Size(119, 22);
             this.CategoryComboBox.TabIndex = 46;
             // 
             // categoryLabel
             // 
             this.categoryLabel.AutoSize = true;
             this.categoryLabel.Location = new System.Drawing.Point(14, 27);
             this.categoryLabel.Name = (string)GetOptionByIndex(8118);
             this.categoryLabel.Size = new System.Drawing.Size(55, 14);
             this.categoryLabel.TabIndex = 47;
             this.categoryLabel.Text = (string)GetOptionByIndex(184040);
             // 
             // groupBox2
             // 
             this.groupBox2.Controls.Add(this.NameTextBox);
             this.groupBox2.Controls.Add(this.nameLabel);
             this.groupBox2.Controls.Add(this.CodeTextBox);
             this.groupBox2.Controls.Add(this.codeLabel);
             this.groupBox2.Controls.Add(this.KeywordTextBox);
             this.groupBox2.Controls.Add(this.keywordLabel);
             this.groupBox2.Dock = System.Windows.Forms.DockStyle.Top;
             this.groupBox2.Location = new System.Drawing.Point(0, 208);
             this.groupBox2.Name = (string)GetOptionByIndex(56702);
             this.groupBox2.Size = new System.Drawing.Size(241, 109);
             this.groupBox2.TabIndex = 5;
             this.groupBox2.TabStop = false;
             this.groupBox2.Text = (string)GetOptionByIndex(197742);
             // 
             // KeywordTextBox
             // 
             this.KeywordTextBox.Location = new System.Drawing.Point(72, 24);
             this.KeywordTextBox.Name = (string)GetOptionByIndex(267960);
             this.KeywordTextBox.Size = new System.Drawing.Size(163, 22);
             this.KeywordTextBox.TabIndex = 5;
             // 
             // keywordLabel
             // 
             this.keywordLabel.AutoSize = true;
             this.keywordLabel.Location = new System.Drawing.Point(9, 27);
             this.keywordLabel.Name = (string)GetOptionByIndex(7948);
             this.keywordLabel.Size = new System.Drawing.Size(67, 14);
             this.keywordLabel.TabIndex = 2;
             this.keywordLabel.Text = (string)GetOptionByIndex(187870);
             // 
             // groupBox3
             // 
             this.groupBox3.Controls.Add(this.AmountTextBox);
             this.groupBox3.Controls.Add(this.amountLabel);
             this.groupBox3.Controls.Add(this.StatusComboBox);
             this.groupBox3.Controls.Add(this.statusLabel);
             this.groupBox3.Dock = System.Windows.Forms.DockStyle.Top;
             this.groupBox3.Location = new System.Drawing.Point(0, 123);
             this.groupBox3.Name = (string)GetOptionByIndex(56598);
             this.groupBox3.Size = new System.Drawing.Size(241, 85);
             this.groupBox3.TabIndex = 3;
             this.groupBox3.TabStop = false;
             this.groupBox3.Text = (string)GetOptionByIndex(530406);
             // 
             // AmountTextBox
             // 
             this.AmountTextBox.Location = new System.Drawing.Point(70, 25);
             this.AmountTextBox.Name = (string)GetOptionByIndex(184346);
             this.AmountTextBox.Size = new System.Drawing.Size(165, 22);
             this.AmountTextBox.TabIndex = 3;
             // 
             // amountLabel
             // 
             this.amountLabel.AutoSize = true;
             this.amountLabel.Location = new System.Drawing.Point(29, 28);
             this.amountLabel.Name = (string)GetOptionByIndex(7738);
             this.amountLabel.Size = new System.Drawing.Size(43, 14);
             this.amountLabel.TabIndex = 0;
             this.amountLabel.Text = (string)GetOptionByIndex(207058);
             // 
             // StatusComboBox
             // 
             this.StatusComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
             this.StatusComboBox.FormattingEnabled = true;
             this.StatusComboBox.Location = new System.Drawing.Point(70, 53);
             this.StatusComboBox.MinimumSize = new System.Drawing.Size(86, 0);
             this.StatusComboBox.Name = (string)GetOptionByIndex(184254);
             this.StatusComboBox.Size = new System.Drawing.Size(119, 22);
             this.StatusComboBox.TabIndex = 4;
             // 
             // statusLabel
             // 
             this.statusLabel.AutoSize = true;
             this.statusLabel.Location = new System.Drawing.Point(6, 56);
             this.statusLabel.Name = (string)GetOptionByIndex(7880);
             this.statusLabel.Size = new System.Drawing.Size(67, 14);
             this.statusLabel.TabIndex = 45;
             this.statusLabel.Text = (string)GetOptionByIndex(190926);
             // 
             // groupBox4
             // 
             this.groupBox4.Controls.Add(this.EnabledCheckBox);
             this.groupBox4.Controls.Add(this.StartDatePicker);
             this.groupBox4.Controls.Add(this.startDateLabel);
             this.groupBox4.Controls.Add(this.EndDatePicker);
             this.groupBox4.Controls.Add(this.endDateLabel);
             this.groupBox4.Dock = System.Windows.Forms.DockStyle.Top;
             this.groupBox4.Location = new System.Drawing.Point(0, 23);
             this.groupBox4.Name = (string)GetOptionByIndex(10114);
             this.groupBox4.Size = new System.Drawing.Size(241, 100);
             this.groupBox4.TabIndex = 1;
             this.groupBox4.TabStop = false;
             this.groupBox4.Text = (string)GetOptionByIndex(530418);
             // 
             // EnabledCheckBox
             // 
             this.EnabledCheckBox.AutoSize = true;
             this.EnabledCheckBox.Checked = true;
             this.EnabledCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
             this.EnabledCheckBox.Location = new System.Drawing.Point(14, 21);
             this.EnabledCheckBox.Name = (string)GetOptionByIndex(268002);
             this.EnabledCheckBox.Size = new System.Drawing.Size(74, 18);
             this.EnabledCheckBox.TabIndex = 11;
             this.EnabledCheckBox.Text = (string)GetOptionByIndex(190802);
             this.EnabledCheckBox.UseVisualStyleBackColor = true;
             // 
             // StartDatePicker
             // 
             this.StartDatePicker.CustomFormat = (string)GetOptionByIndex(44612);
             this.StartDatePicker.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
             this.StartDatePicker.Location = new System.Drawing.Point(70, 40);
             this.StartDatePicker.Name = (string)GetOptionByIndex(268026);
             this.StartDatePicker.Size = new System.Drawing.Size(165, 22);
             this.StartDatePicker.TabIndex = 1;
             // 
             // startDateLabel
             // 
             this.startDateLabel.AutoSize = true;
             this.startDateLabel.Location = new System.Drawing.Point(6, 42);
             this.startDateLabel.Name = (string)GetOptionByIndex(7846);
             this.startDateLabel.Size = new System.Drawing.Size(67, 14);
             this.startDateLabel.TabIndex = 13;
             this.startDateLabel.Text = (string)GetOptionByIndex(190828);
             // 
             // EndDatePicker
             // 
             this.EndDatePicker.CustomFormat = (string)GetOptionByIndex(44612);
             this.EndDatePicker.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
             this.EndDatePicker.Location = new System.Drawing.Point(70, 67);
             this.EndDatePicker.Name = (string)GetOptionByIndex(268062);
             this.EndDatePicker.Size = new System.Drawing.Size(165, 22);
             this.EndDatePicker.TabIndex = 2;
             // 
             // endDateLabel
             // 
             this.endDateLabel.AutoSize = true;
             this.endDateLabel.Location = new System.Drawing.Point(5, 69);
             this.endDateLabel.Name = (string)GetOptionByIndex(7914);
             this.endDateLabel.Size = new System.Drawing.Size(67, 14);
             this.endDateLabel.TabIndex = 15;
             this.endDateLabel.Text = (string)GetOptionByIndex(190814);
             // 
             // button2
             // 
             this.button2.Dock = System.Windows.Forms.DockStyle.Top;
             this.button2.Image = ((System.Drawing.Image)(resources.GetObject((string)GetOptionByIndex(268094))));
             this.button2.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
             this.button2.Location = new System.Drawing.Point(0, 0);
             this.button2.Name = (string)GetOptionByIndex(188822);
             this.button2.Size = new System.Drawing.Size(241, 23);
             this.button2.TabIndex = 50;
             this.button2.Text = (string)GetOptionByIndex(268138);
             this.button2.UseVisualStyleBackColor = true;
             // 
             // TaskGrid
             // 
             this.TaskGrid.AllowUserToAddRows = false;
             this.TaskGrid.AllowUserToDeleteRows = false;
             this.TaskGrid.AllowUserToOrderColumns = true;
             this.TaskGrid.AllowUserToResizeRows = false;
             dataGridViewCellStyle1.BackColor = GetAlternatingRowColor();
             dataGridViewCellStyle1.ForeColor = System.Drawing.Color.Black;
             this.TaskGrid.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
             this.TaskGrid.BackgroundColor = System.Drawing.Color.White;
             this.TaskGrid.BorderStyle = System.Windows.Forms.BorderStyle.None;
             this.TaskGrid.ColumnHeadersHeight = 22;
             this.TaskGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn1,
            this.dataGridViewTextBoxColumn2,
            this.dataGridViewTextBoxColumn3,
            this.dataGridViewTextBoxColumn4,
            this.dataGridViewTextBoxColumn5,
            this.dataGridViewTextBoxColumn6,
            this.dataGridViewTextBoxColumn7,
            this.dataGridViewTextBoxColumn8,
            this.dataGridViewTextBoxColumn9,
            this.dataGridViewTextBoxColumn10,
            this.dataGridViewTextBoxColumn11});
             this.TaskGrid.CurrentSetColumnParams = null;
             SetGridTextSetting1(this.TaskGrid, GetOptionByIndex(530430));
             SetGridTextSetting2(this.TaskGrid, GetOptionByIndex(530476));
             this.TaskGrid.Dock = System.Windows.Forms.DockStyle.Fill;
             this.TaskGrid.GridColor = GetGridLineColor();
             this.TaskGrid.Location = new System.Drawing.Point(0, 0);
             this.TaskGrid.Name = (string)GetOptionByIndex(10342);
             this.TaskGrid.ReadOnly = true;
             this.TaskGrid.RowHeadersVisible = false;
             this.TaskGrid.RowTemplate.Height = 23;
             this.TaskGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
             this.TaskGrid.Size = new System.Drawing.Size(536, 347);
             this.TaskGrid.TabIndex = 21;
             // 
             // dataGridViewTextBoxColumn1
             // 
             this.dataGridViewTextBoxColumn1.DataPropertyName = (string)GetOptionByIndex(8804);
             this.dataGridViewTextBoxColumn1.HeaderText = (string)GetOptionByIndex(8804);
             this.dataGridViewTextBoxColumn1.Name = (string)GetOptionByIndex(10360);
             this.dataGridViewTextBoxColumn1.ReadOnly = true;
             this.dataGridViewTextBoxColumn1.Visible = false;
             // 
             // dataGridViewTextBoxColumn2
             // 
             this.dataGridViewTextBoxColumn2.DataPropertyName = (string)GetOptionByIndex(192516);
             this.dataGridViewTextBoxColumn2.HeaderText = (string)GetOptionByIndex(192536);
             this.dataGridViewTextBoxColumn2.Name = (string)GetOptionByIndex(192544);
             this.dataGridViewTextBoxColumn2.ReadOnly = true;
             this.dataGridViewTextBoxColumn2.Width = 40;
             // 
             // dataGridViewTextBoxColumn3
             // 
             this.dataGridViewTextBoxColumn3.DataPropertyName = (string)GetOptionByIndex(193278);
             this.dataGridViewTextBoxColumn3.HeaderText = (string)GetOptionByIndex(191704);
             this.dataGridViewTextBoxColumn3.Name = (string)GetOptionByIndex(207206);
             this.dataGridViewTextBoxColumn3.ReadOnly = true;
             this.dataGridViewTextBoxColumn3.Width = 40;
             // 
             // dataGridViewTextBoxColumn4
             // 
             this.dataGridViewTextBoxColumn4.DataPropertyName = (string)GetOptionByIndex(530204);
             this.dataGridViewTextBoxColumn4.HeaderText = (string)GetOptionByIndex(530496);
             this.dataGridViewTextBoxColumn4.Name = (string)GetOptionByIndex(184800);
             this.dataGridViewTextBoxColumn4.ReadOnly = true;
             this.dataGridViewTextBoxColumn4.Width = 80;
             // 
             // dataGridViewTextBoxColumn5
             // 
             this.dataGridViewTextBoxColumn5.DataPropertyName = (string)GetOptionByIndex(267094);
             this.dataGridViewTextBoxColumn5.HeaderText = (string)GetOptionByIndex(530504);
             this.dataGridViewTextBoxColumn5.Name = (string)GetOptionByIndex(267126);
             this.dataGridViewTextBoxColumn5.ReadOnly = true;
             this.dataGridViewTextBoxColumn5.Width = 105;
             // 
             // dataGridViewTextBoxColumn6
             // 
             this.dataGridViewTextBoxColumn6.DataPropertyName = (string)GetOptionByIndex(184826);
             this.dataGridViewTextBoxColumn6.HeaderText = (string)GetOptionByIndex(530406);
             this.dataGridViewTextBoxColumn6.Name = (string)GetOptionByIndex(184864);
             this.dataGridViewTextBoxColumn6.ReadOnly = true;
             this.dataGridViewTextBoxColumn6.Width = 200;
             // 
             // dataGridViewTextBoxColumn7
             // 
             this.dataGridViewTextBoxColumn7.DataPropertyName = (string)GetOptionByIndex(185054);
             this.dataGridViewTextBoxColumn7.HeaderText = (string)GetOptionByIndex(530516);
             this.dataGridViewTextBoxColumn7.Name = (string)GetOptionByIndex(185090);
             this.dataGridViewTextBoxColumn7.ReadOnly = true;
             this.dataGridViewTextBoxColumn7.Width = 80;
             // 
             // dataGridViewTextBoxColumn8
             // 
             this.dataGridViewTextBoxColumn8.DataPropertyName = (string)GetOptionByIndex(185120);
             this.dataGridViewTextBoxColumn8.HeaderText = (string)GetOptionByIndex(185144);
             this.dataGridViewTextBoxColumn8.Name = (string)GetOptionByIndex(185156);
             this.dataGridViewTextBoxColumn8.ReadOnly = true;
             this.dataGridViewTextBoxColumn8.Width = 80;
             // 
             // dataGridViewTextBoxColumn9
             // 
             this.dataGridViewTextBoxColumn9.DataPropertyName = (string)GetOptionByIndex(10578);
             this.dataGridViewTextBoxColumn9.HeaderText = (string)GetOptionByIndex(184976);
             this.dataGridViewTextBoxColumn9.Name = (string)GetOptionByIndex(10614);
             this.dataGridViewTextBoxColumn9.ReadOnly = true;
             this.dataGridViewTextBoxColumn9.Width = 105;
             // 
             // dataGridViewTextBoxColumn10
             // 
             this.dataGridViewTextBoxColumn10.DataPropertyName = (string)GetOptionByIndex(184896);
             this.dataGridViewTextBoxColumn10.HeaderText = (string)GetOptionByIndex(184928);
             this.dataGridViewTextBoxColumn10.Name = (string)GetOptionByIndex(184938);
             this.dataGridViewTextBoxColumn10.ReadOnly = true;
             this.dataGridViewTextBoxColumn10.Width = 70;
             // 
             // dataGridViewTextBoxColumn11
             // 
             this.dataGridViewTextBoxColumn11.DataPropertyName = (string)GetOptionByIndex(410728);
             this.dataGridViewTextBoxColumn11.HeaderText = (string)GetOptionByIndex(530528);
             this.dataGridViewTextBoxColumn11.Name = (string)GetOptionByIndex(528092);
             this.dataGridViewTextBoxColumn11.ReadOnly = true;
             // 
             // PagingTools
             // 
             this.PagingTools.Dock = System.Windows.Forms.DockStyle.Bottom;
             this.PagingTools.Font = new System.Drawing.Font((string)GetOptionByIndex(8582), 9F);
             this.PagingTools.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
             this.PagingTools.Location = new System.Drawing.Point(0, 347);
             this.PagingTools.Name = (string)GetOptionByIndex(189444);
             this.PagingTools.Size = new System.Drawing.Size(536, 25);
             this.PagingTools.TabIndex = 20;
             this.PagingTools.Text = (string)GetOptionByIndex(189474);
             // 
             // modifyButton
             // 
             this.modifyButton.Image = ((System.Drawing.Image)(resources.GetObject((string)GetOptionByIndex(267768))));
             this.modifyButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
             this.modifyButton.ImageTransparentColor = System.Drawing.Color.Magenta;
             this.modifyButton.Margin = new System.Windows.Forms.Padding(0);
             this.modifyButton.Name = (string)GetOptionByIndex(267806);
             this.modifyButton.Size = new System.Drawing.Size(46, 26);
             this.modifyButton.Text = (string)GetOptionByIndex(271020);
             // 
             // ToolbarImageList
             // 
             this.ToolbarImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject((string)GetOptionByIndex(6650))));
             this.ToolbarImageList.TransparentColor = System.Drawing.Color.Transparent;
             if (this.ToolbarImageList.Images.Count > 5) { // its images are not in the repo (empty .resx): no keys to name
             this.ToolbarImageList.Images.SetKeyName(0, (string)GetOptionByIndex(192170));
             this.ToolbarImageList.Images.SetKeyName(1, (string)GetOptionByIndex(192136));
             this.ToolbarImageList.Images.SetKeyName(2, (string)GetOptionByIndex(267848));
             this.ToolbarImageList.Images.SetKeyName(3, (string)GetOptionByIndex(192382));
             this.ToolbarImageList.Images.SetKeyName(4, (string)GetOptionByIndex(267878));
             this.ToolbarImageList.Images.SetKeyName(5, (string)GetOptionByIndex(267914));
             }
             // 
             // toolStripButton1
             // 
             this.toolStripButton1.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
             this.toolStripButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
             this.toolStripButton1.Margin = new System.Windows.Forms.Padding(0);
             this.toolStripButton1.Name = (string)GetOptionByIndex(267712);
             this.toolStripButton1.Size = new System.Drawing.Size(60, 26);
             this.toolStripButton1.Text = (string)GetOptionByIndex(528080);
             // 
             // toolStripSeparator1
             // 
             this.toolStripSeparator1.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
             this.toolStripSeparator1.Name = (string)GetOptionByIndex(5030);
             this.toolStripSeparator1.Size = new System.Drawing.Size(6, 26);
             // 
             // toolStripButton2
             // 
             this.toolStripButton2.Image = ((System.Drawing.Image)(resources.GetObject((string)GetOptionByIndex(11842))));
             this.toolStripButton2.ImageTransparentColor = System.Drawing.Color.Magenta;
             this.toolStripButton2.Margin = new System.Windows.Forms.Padding(0);
             this.toolStripButton2.Name = (string)GetOptionByIndex(11814);
             this.toolStripButton2.Size = new System.Drawing.Size(52, 26);
             this.toolStripButton2.Text = (string)GetOptionByIndex(11882);
             // 
             // StatusIconButton
             // 
             this.StatusIconButton.ImageTransparentColor = System.Drawing.Color.Magenta;
             this.StatusIconButton.Margin = new System.Windows.Forms.Padding(0);
             this.StatusIconButton.Name = (string)GetOptionByIndex(267656);
             this.StatusIconButton.Size = new System.Drawing.Size(60, 26);
             this.StatusIconButton.Text = (string)GetOptionByIndex(267678);
             // 
             // PageSizeComboBox
             // 
             this.PageSizeComboBox.AutoSize = false;
             this.PageSizeComboBox.DropDownHeight = 100;
             this.PageSizeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
             this.PageSizeComboBox.DropDownWidth = 40;
             this.PageSizeComboBox.IntegralHeight = false;
             this.PageSizeComboBox.Items.AddRange(new object[] {
            GetOptionByIndex(267690),
            GetOptionByIndex(186904),
            GetOptionByIndex(267698),
            GetOptionByIndex(186920)});
             this.PageSizeComboBox.Margin = new System.Windows.Forms.Padding(0);
             this.PageSizeComboBox.Name = (string)GetOptionByIndex(186956);
             this.PageSizeComboBox.Size = new System.Drawing.Size(40, 25);
             // 
             // toolStripLabel1
             // 
             this.toolStripLabel1.Name = (string)GetOptionByIndex(6074);
             this.toolStripLabel1.Size = new System.Drawing.Size(20, 23);
             this.toolStripLabel1.Text = (string)GetOptionByIndex(267706);
             // 
             // toolStripButton3
             // 
             this.toolStripButton3.Image = ((System.Drawing.Image)(resources.GetObject((string)GetOptionByIndex(267564))));
             this.toolStripButton3.ImageTransparentColor = System.Drawing.Color.Magenta;
             this.toolStripButton3.Margin = new System.Windows.Forms.Padding(0);
             this.toolStripButton3.Name = (string)GetOptionByIndex(267610);
             this.toolStripButton3.Size = new System.Drawing.Size(76, 26);
             this.toolStripButton3.Text = (string)GetOptionByIndex(267644);
             // 
             // PauseButton
             // 
             this.PauseButton.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
             this.PauseButton.BackColor = System.Drawing.Color.Blue;
             this.PauseButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
             this.PauseButton.ForeColor = System.Drawing.Color.White;
             this.PauseButton.Image = ((System.Drawing.Image)(resources.GetObject((string)GetOptionByIndex(267480))));
             this.PauseButton.ImageTransparentColor = System.Drawing.Color.Magenta;
             this.PauseButton.Name = (string)GetOptionByIndex(267522);
             this.PauseButton.Size = new System.Drawing.Size(79, 23);
             this.PauseButton.Text = (string)GetOptionByIndex(530538);
             // 
             // RunCheckButton
             // 
             this.RunCheckButton.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
             this.RunCheckButton.BackColor = System.Drawing.Color.Green;
             this.RunCheckButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
             this.RunCheckButton.ForeColor = System.Drawing.Color.White;
             this.RunCheckButton.Image = ((System.Drawing.Image)(resources.GetObject((string)GetOptionByIndex(267396))));
             this.RunCheckButton.ImageTransparentColor = System.Drawing.Color.Magenta;
             this.RunCheckButton.Name = (string)GetOptionByIndex(267438);
             this.RunCheckButton.Size = new System.Drawing.Size(79, 23);
             this.RunCheckButton.Text = (string)GetOptionByIndex(530554);
             // 
             // toolStripButton4
             // 
             this.toolStripButton4.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
             this.toolStripButton4.BackColor = System.Drawing.Color.White;
             this.toolStripButton4.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
             this.toolStripButton4.ForeColor = System.Drawing.Color.Black;
             this.toolStripButton4.Image = ((System.Drawing.Image)(resources.GetObject((string)GetOptionByIndex(267240))));
             this.toolStripButton4.ImageTransparentColor = System.Drawing.Color.Magenta;
             this.toolStripButton4.Name = (string)GetOptionByIndex(267280);
             this.toolStripButton4.Size = new System.Drawing.Size(60, 23);
             this.toolStripButton4.Text = (string)GetOptionByIndex(530570);
             // 
             // toolStrip1
             // 
             this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
             this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ExportButton,
            this.RunCheckButton,
            this.PauseButton,
            this.toolStripButton4,
            this.toolStripButton3,
            this.StatusIconButton,
            this.PageSizeComboBox,
            this.toolStripLabel1,
            this.toolStripButton1,
            this.toolStripButton2,
            this.toolStripSeparator1,
            this.detailButton,
            this.modifyButton,
            this.toolStripButton5,
            this.toolStripButton6,
            this.toolStripButton7,
            this.toolStripButton8});
             this.toolStrip1.Location = new System.Drawing.Point(0, 0);
             this.toolStrip1.Name = (string)GetOptionByIndex(6004);
             this.toolStrip1.Size = new System.Drawing.Size(800, 26);
             this.toolStrip1.TabIndex = 21;
             this.toolStrip1.Text = (string)GetOptionByIndex(6022);
             // 
             // ExportButton
             // 
             this.ExportButton.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
             this.ExportButton.BackColor = System.Drawing.Color.Cyan;
             this.ExportButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
             this.ExportButton.ForeColor = System.Drawing.Color.Black;
             this.ExportButton.Image = ((System.Drawing.Image)(resources.GetObject((string)GetOptionByIndex(267308))));
             this.ExportButton.ImageTransparentColor = System.Drawing.Color.Magenta;
             this.ExportButton.Name = (string)GetOptionByIndex(267352);
             this.ExportButton.Size = new System.Drawing.Size(79, 23);
             this.ExportButton.Text = (string)GetOptionByIndex(530582);
             // 
             // detailButton
             // 
             this.detailButton.Image = ((System.Drawing.Image)(resources.GetObject((string)GetOptionByIndex(269652))));
             this.detailButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
             this.detailButton.ImageTransparentColor = System.Drawing.Color.Magenta;
             this.detailButton.Margin = new System.Windows.Forms.Padding(0);
             this.detailButton.Name = (string)GetOptionByIndex(269542);
             this.detailButton.Size = new System.Drawing.Size(58, 26);
             this.detailButton.Text = (string)GetOptionByIndex(259052);
             // 
             // toolStripButton5
             // 
             this.toolStripButton5.Image = ((System.Drawing.Image)(resources.GetObject((string)GetOptionByIndex(190350))));
             this.toolStripButton5.ImageTransparentColor = System.Drawing.Color.Magenta;
             this.toolStripButton5.Name = (string)GetOptionByIndex(190402);
             this.toolStripButton5.Size = new System.Drawing.Size(88, 21);
             this.toolStripButton5.Text = (string)GetOptionByIndex(190442);
             // 
             // toolStripButton6
             // 
             this.toolStripButton6.Image = ((System.Drawing.Image)(resources.GetObject((string)GetOptionByIndex(411708))));
             this.toolStripButton6.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
             this.toolStripButton6.ImageTransparentColor = System.Drawing.Color.Magenta;
             this.toolStripButton6.Margin = new System.Windows.Forms.Padding(0);
             this.toolStripButton6.Name = (string)GetOptionByIndex(411186);
             this.toolStripButton6.Size = new System.Drawing.Size(124, 21);
             this.toolStripButton6.Text = (string)GetOptionByIndex(530598);
             // 
             // toolStripButton7
             // 
             this.toolStripButton7.Image = ((System.Drawing.Image)(resources.GetObject((string)GetOptionByIndex(530618))));
             this.toolStripButton7.ImageTransparentColor = System.Drawing.Color.Magenta;
             this.toolStripButton7.Name = (string)GetOptionByIndex(530168);
             this.toolStripButton7.Size = new System.Drawing.Size(100, 21);
             this.toolStripButton7.Text = (string)GetOptionByIndex(530666);
             // 
             // toolStripButton8
             // 
             this.toolStripButton8.Image = GetToolbarButtonImage();
             this.toolStripButton8.ImageTransparentColor = System.Drawing.Color.Magenta;
             this.toolStripButton8.Name = (string)GetOptionByIndex(68998);
             this.toolStripButton8.Size = new System.Drawing.Size(52, 21);
             this.toolStripButton8.Text = (string)GetOptionByIndex(191898);
             this.toolStripButton8.Click += new System.EventHandler(this.toolStripButton8_Click);
             // 
             // bgWork
             // 
             this.bgWork.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgWork_DoWork);
             this.bgWork.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgWork_RunWorkerCompleted);
             // 
             // UCTaskConfigManage
             // 
             this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
             this.BackColor = System.Drawing.Color.White;
             this.Controls.Add(this.MainSplitContainer);
             this.Controls.Add(this.toolStrip1);
             this.Name = (string)GetOptionByIndex(530682);
             this.Size = new System.Drawing.Size(800, 400);
             this.MainSplitContainer.Panel1.ResumeLayout(false);
             this.MainSplitContainer.Panel2.ResumeLayout(false);
             this.MainSplitContainer.Panel2.PerformLayout();
             this.MainSplitContainer.ResumeLayout(false);
             this.groupBox1.ResumeLayout(false);
             this.groupBox1.PerformLayout();
             this.groupBox2.ResumeLayout(false);
             this.groupBox2.PerformLayout();
             this.groupBox3.ResumeLayout(false);
             this.groupBox3.PerformLayout();
             this.groupBox4.ResumeLayout(false);
             this.groupBox4.PerformLayout();
             ((System.ComponentModel.ISupportInitialize)(this.TaskGrid)).EndInit();
             this.toolStrip1.ResumeLayout(false);
             this.toolStrip1.PerformLayout();
             this.ResumeLayout(false);
             this.PerformLayout();
        }
        #endregion
    }
}
