namespace CRM.Manage
{
    public partial class ClientGTaskInFoEdit : CRMFormBase
    {
        private void InitializeLayout()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ClientGTaskInFoEdit));
            this.taskImages = new System.Windows.Forms.ImageList(this.components);
            this.rightButton = new System.Windows.Forms.Button();
            this.middleButton = new System.Windows.Forms.Button();
            this.headerLabel = new System.Windows.Forms.Label();
            this.MainTabs = new System.Windows.Forms.TabControl();
            this.BasicInfoTab = new System.Windows.Forms.TabPage();
            this.ActiveCheckBox = new System.Windows.Forms.CheckBox();
            this.StartPicker = new System.Windows.Forms.DateTimePicker();
            this.startLabel = new System.Windows.Forms.Label();
            this.DetailSplit = new System.Windows.Forms.SplitContainer();
            this.hintLabel = new System.Windows.Forms.Label();
            this.EndPicker = new System.Windows.Forms.DateTimePicker();
            this.endLabel = new System.Windows.Forms.Label();
            this.MessageLabel = new System.Windows.Forms.Label();
            this.ContactBox = new System.Windows.Forms.ComboBox();
            this.contactLabel = new System.Windows.Forms.Label();
            this.descriptionGroup = new System.Windows.Forms.GroupBox();
            this.NameBox = new System.Windows.Forms.TextBox();
            this.ProjectBox = new System.Windows.Forms.ComboBox();
            this.projectLabel = new System.Windows.Forms.Label();
            this.footerLabel4 = new System.Windows.Forms.Label();
            this.separatorPanel = new System.Windows.Forms.Panel();
            this.footerLabel3 = new System.Windows.Forms.Label();
            this.StatusBox = new System.Windows.Forms.ComboBox();
            this.footerLabel1 = new System.Windows.Forms.Label();
            this.footerLabel2 = new System.Windows.Forms.Label();
            this.statusLabel = new System.Windows.Forms.Label();
            this.ActionButton = new System.Windows.Forms.Button();
            this.AppendixTab = new System.Windows.Forms.TabPage();
            this.AppendixView = new CRM.Manage.UC.Module.UCAppendixManageView();
            this.leftButton = new System.Windows.Forms.Button();
            this.bottomLabel = new System.Windows.Forms.Label();
            this.MainTabs.SuspendLayout();
            this.BasicInfoTab.SuspendLayout();
            this.DetailSplit.Panel1.SuspendLayout();
            this.DetailSplit.Panel2.SuspendLayout();
            this.DetailSplit.SuspendLayout();
            this.descriptionGroup.SuspendLayout();
            this.AppendixTab.SuspendLayout();
            this.SuspendLayout();
            // 
            // taskImages
            // 
            this.taskImages.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("")));
            this.taskImages.TransparentColor = System.Drawing.Color.Transparent;
            if (this.taskImages.Images.Count > 1) { // its images are not in the repo (empty .resx): no keys to name
            this.taskImages.Images.SetKeyName(0, "");
            this.taskImages.Images.SetKeyName(1, "");
            }
            // 
            // rightButton
            // 
            this.rightButton.Image = ((System.Drawing.Image)(resources.GetObject("")));
            this.rightButton.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.rightButton.Location = new System.Drawing.Point(413, 335);
            this.rightButton.Name = "";
            this.rightButton.Size = new System.Drawing.Size(70, 35);
            this.rightButton.TabIndex = 8;
            this.rightButton.Text = "";
            this.rightButton.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.rightButton.UseVisualStyleBackColor = true;
            // 
            // middleButton
            // 
            this.middleButton.Image = ((System.Drawing.Image)(resources.GetObject("")));
            this.middleButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.middleButton.Location = new System.Drawing.Point(337, 335);
            this.middleButton.Name = "";
            this.middleButton.Size = new System.Drawing.Size(70, 35);
            this.middleButton.TabIndex = 7;
            this.middleButton.Text = "";
            this.middleButton.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.middleButton.UseVisualStyleBackColor = true;
            // 
            // headerLabel
            // 
            this.headerLabel.AutoSize = true;
            this.headerLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.headerLabel.Location = new System.Drawing.Point(0, 0);
            this.headerLabel.Name = "";
            this.headerLabel.Padding = new System.Windows.Forms.Padding(5);
            this.headerLabel.Size = new System.Drawing.Size(38, 24);
            this.headerLabel.TabIndex = 43;
            this.headerLabel.Text = "";
            // 
            // MainTabs
            // 
            this.MainTabs.Controls.Add(this.BasicInfoTab);
            this.MainTabs.Controls.Add(this.AppendixTab);
            this.MainTabs.Dock = System.Windows.Forms.DockStyle.Top;
            this.MainTabs.Location = new System.Drawing.Point(0, 24);
            this.MainTabs.Name = "";
            this.MainTabs.SelectedIndex = 0;
            this.MainTabs.Size = new System.Drawing.Size(495, 309);
            this.MainTabs.TabIndex = 44;
            // 
            // BasicInfoTab
            // 
            this.BasicInfoTab.Controls.Add(this.ActiveCheckBox);
            this.BasicInfoTab.Controls.Add(this.StartPicker);
            this.BasicInfoTab.Controls.Add(this.startLabel);
            this.BasicInfoTab.Controls.Add(this.DetailSplit);
            this.BasicInfoTab.Controls.Add(this.ActionButton);
            this.BasicInfoTab.Location = new System.Drawing.Point(4, 23);
            this.BasicInfoTab.Name = "";
            this.BasicInfoTab.Padding = new System.Windows.Forms.Padding(3);
            this.BasicInfoTab.Size = new System.Drawing.Size(487, 282);
            this.BasicInfoTab.TabIndex = 0;
            this.BasicInfoTab.Text = "";
            this.BasicInfoTab.UseVisualStyleBackColor = true;
            // 
            // ActiveCheckBox
            // 
            this.ActiveCheckBox.AutoSize = true;
            this.ActiveCheckBox.ForeColor = System.Drawing.Color.Blue;
            this.ActiveCheckBox.Location = new System.Drawing.Point(370, 8);
            this.ActiveCheckBox.Name = "";
            this.ActiveCheckBox.Size = new System.Drawing.Size(98, 18);
            this.ActiveCheckBox.TabIndex = 48;
            this.ActiveCheckBox.Text = "";
            this.ActiveCheckBox.UseVisualStyleBackColor = true;
            // 
            // StartPicker
            // 
            this.StartPicker.CustomFormat = "";
            this.StartPicker.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.StartPicker.Location = new System.Drawing.Point(71, 6);
            this.StartPicker.Name = "";
            this.StartPicker.Size = new System.Drawing.Size(186, 22);
            this.StartPicker.TabIndex = 3;
            // 
            // startLabel
            // 
            this.startLabel.AutoSize = true;
            this.startLabel.Location = new System.Drawing.Point(8, 9);
            this.startLabel.Name = "";
            this.startLabel.Size = new System.Drawing.Size(67, 14);
            this.startLabel.TabIndex = 47;
            this.startLabel.Text = "";
            // 
            // DetailSplit
            // 
            this.DetailSplit.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.DetailSplit.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.DetailSplit.Location = new System.Drawing.Point(3, 34);
            this.DetailSplit.Name = "";
            this.DetailSplit.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // DetailSplit.Panel1
            // 
            this.DetailSplit.Panel1.Controls.Add(this.hintLabel);
            this.DetailSplit.Panel1.Controls.Add(this.EndPicker);
            this.DetailSplit.Panel1.Controls.Add(this.endLabel);
            // 
            // DetailSplit.Panel2
            // 
            this.DetailSplit.Panel2.Controls.Add(this.MessageLabel);
            this.DetailSplit.Panel2.Controls.Add(this.ContactBox);
            this.DetailSplit.Panel2.Controls.Add(this.contactLabel);
            this.DetailSplit.Panel2.Controls.Add(this.descriptionGroup);
            this.DetailSplit.Panel2.Controls.Add(this.ProjectBox);
            this.DetailSplit.Panel2.Controls.Add(this.projectLabel);
            this.DetailSplit.Panel2.Controls.Add(this.footerLabel4);
            this.DetailSplit.Panel2.Controls.Add(this.separatorPanel);
            this.DetailSplit.Panel2.Controls.Add(this.footerLabel3);
            this.DetailSplit.Panel2.Controls.Add(this.StatusBox);
            this.DetailSplit.Panel2.Controls.Add(this.footerLabel1);
            this.DetailSplit.Panel2.Controls.Add(this.footerLabel2);
            this.DetailSplit.Panel2.Controls.Add(this.statusLabel);
            this.DetailSplit.Size = new System.Drawing.Size(481, 245);
            this.DetailSplit.SplitterDistance = 28;
            this.DetailSplit.SplitterWidth = 2;
            this.DetailSplit.TabIndex = 46;
            // 
            // hintLabel
            // 
            this.hintLabel.AutoSize = true;
            this.hintLabel.ForeColor = System.Drawing.Color.DodgerBlue;
            this.hintLabel.Location = new System.Drawing.Point(257, 7);
            this.hintLabel.Name = "";
            this.hintLabel.Size = new System.Drawing.Size(163, 14);
            this.hintLabel.TabIndex = 45;
            this.hintLabel.Text = "";
            // 
            // EndPicker
            // 
            this.EndPicker.CustomFormat = "";
            this.EndPicker.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.EndPicker.Location = new System.Drawing.Point(68, 4);
            this.EndPicker.Name = "";
            this.EndPicker.Size = new System.Drawing.Size(186, 22);
            this.EndPicker.TabIndex = 44;
            // 
            // endLabel
            // 
            this.endLabel.AutoSize = true;
            this.endLabel.Location = new System.Drawing.Point(5, 6);
            this.endLabel.Name = "";
            this.endLabel.Size = new System.Drawing.Size(67, 14);
            this.endLabel.TabIndex = 12;
            this.endLabel.Text = "";
            // 
            // MessageLabel
            // 
            this.MessageLabel.AutoSize = true;
            this.MessageLabel.ForeColor = System.Drawing.Color.DodgerBlue;
            this.MessageLabel.Location = new System.Drawing.Point(257, 4);
            this.MessageLabel.Name = "";
            this.MessageLabel.Size = new System.Drawing.Size(125, 14);
            this.MessageLabel.TabIndex = 50;
            this.MessageLabel.Text = "";
            // 
            // ContactBox
            // 
            this.ContactBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ContactBox.FormattingEnabled = true;
            this.ContactBox.Location = new System.Drawing.Point(68, 28);
            this.ContactBox.Name = "";
            this.ContactBox.Size = new System.Drawing.Size(186, 22);
            this.ContactBox.TabIndex = 47;
            // 
            // contactLabel
            // 
            this.contactLabel.AutoSize = true;
            this.contactLabel.Location = new System.Drawing.Point(17, 31);
            this.contactLabel.Name = "";
            this.contactLabel.Size = new System.Drawing.Size(55, 14);
            this.contactLabel.TabIndex = 49;
            this.contactLabel.Text = "";
            // 
            // descriptionGroup
            // 
            this.descriptionGroup.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.descriptionGroup.Controls.Add(this.NameBox);
            this.descriptionGroup.Location = new System.Drawing.Point(0, 89);
            this.descriptionGroup.Name = "";
            this.descriptionGroup.Size = new System.Drawing.Size(481, 100);
            this.descriptionGroup.TabIndex = 46;
            this.descriptionGroup.TabStop = false;
            this.descriptionGroup.Text = "";
            // 
            // NameBox
            // 
            this.NameBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.NameBox.Location = new System.Drawing.Point(3, 18);
            this.NameBox.Multiline = true;
            this.NameBox.Name = "";
            this.NameBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.NameBox.Size = new System.Drawing.Size(475, 79);
            this.NameBox.TabIndex = 2;
            // 
            // ProjectBox
            // 
            this.ProjectBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ProjectBox.FormattingEnabled = true;
            this.ProjectBox.Location = new System.Drawing.Point(68, 1);
            this.ProjectBox.Name = "";
            this.ProjectBox.Size = new System.Drawing.Size(186, 22);
            this.ProjectBox.TabIndex = 2;
            // 
            // projectLabel
            // 
            this.projectLabel.AutoSize = true;
            this.projectLabel.Location = new System.Drawing.Point(17, 4);
            this.projectLabel.Name = "";
            this.projectLabel.Size = new System.Drawing.Size(55, 14);
            this.projectLabel.TabIndex = 6;
            this.projectLabel.Text = "";
            // 
            // footerLabel4
            // 
            this.footerLabel4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.footerLabel4.AutoSize = true;
            this.footerLabel4.Location = new System.Drawing.Point(261, 194);
            this.footerLabel4.Name = "";
            this.footerLabel4.Size = new System.Drawing.Size(70, 14);
            this.footerLabel4.TabIndex = 24;
            this.footerLabel4.Text = "";
            // 
            // separatorPanel
            // 
            this.separatorPanel.BackColor = System.Drawing.Color.Black;
            this.separatorPanel.Location = new System.Drawing.Point(9, 56);
            this.separatorPanel.Name = "";
            this.separatorPanel.Size = new System.Drawing.Size(462, 1);
            this.separatorPanel.TabIndex = 42;
            // 
            // footerLabel3
            // 
            this.footerLabel3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.footerLabel3.AutoSize = true;
            this.footerLabel3.Location = new System.Drawing.Point(200, 194);
            this.footerLabel3.Name = "";
            this.footerLabel3.Size = new System.Drawing.Size(67, 14);
            this.footerLabel3.TabIndex = 23;
            this.footerLabel3.Text = "";
            // 
            // StatusBox
            // 
            this.StatusBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.StatusBox.FormattingEnabled = true;
            this.StatusBox.Location = new System.Drawing.Point(68, 61);
            this.StatusBox.Name = "";
            this.StatusBox.Size = new System.Drawing.Size(186, 22);
            this.StatusBox.TabIndex = 5;
            // 
            // footerLabel1
            // 
            this.footerLabel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.footerLabel1.AutoSize = true;
            this.footerLabel1.Location = new System.Drawing.Point(17, 194);
            this.footerLabel1.Name = "";
            this.footerLabel1.Size = new System.Drawing.Size(55, 14);
            this.footerLabel1.TabIndex = 21;
            this.footerLabel1.Text = "";
            // 
            // footerLabel2
            // 
            this.footerLabel2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.footerLabel2.AutoSize = true;
            this.footerLabel2.Location = new System.Drawing.Point(71, 195);
            this.footerLabel2.Name = "";
            this.footerLabel2.Size = new System.Drawing.Size(62, 14);
            this.footerLabel2.TabIndex = 22;
            this.footerLabel2.Text = "";
            // 
            // statusLabel
            // 
            this.statusLabel.AutoSize = true;
            this.statusLabel.Location = new System.Drawing.Point(5, 64);
            this.statusLabel.Name = "";
            this.statusLabel.Size = new System.Drawing.Size(67, 14);
            this.statusLabel.TabIndex = 8;
            this.statusLabel.Text = "";
            // 
            // ActionButton
            // 
            this.ActionButton.Image = ((System.Drawing.Image)(GetDefaultResource()));
            this.ActionButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.ActionButton.Location = new System.Drawing.Point(263, 5);
            this.ActionButton.Name = "";
            this.ActionButton.Size = new System.Drawing.Size(101, 24);
            this.ActionButton.TabIndex = 43;
            this.ActionButton.Text = "";
            this.ActionButton.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.ActionButton.UseVisualStyleBackColor = true;
            // 
            // AppendixTab
            // 
            this.AppendixTab.Controls.Add(this.AppendixView);
            this.AppendixTab.Location = new System.Drawing.Point(4, 23);
            this.AppendixTab.Name = "";
            this.AppendixTab.Padding = new System.Windows.Forms.Padding(3);
            this.AppendixTab.Size = new System.Drawing.Size(487, 282);
            this.AppendixTab.TabIndex = 1;
            this.AppendixTab.Text = "";
            this.AppendixTab.UseVisualStyleBackColor = true;
            // 
            // AppendixView
            // 
            this.AppendixView.CurrentMediaFileConfigType = CRM.Models.MediaFileConfigType.TaskConfig;
            this.AppendixView.AppendixDataKey = null;
            this.AppendixView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.AppendixView.Font = new System.Drawing.Font("", 9F);
            this.AppendixView.Location = new System.Drawing.Point(3, 3);
            this.AppendixView.Name = "";
            this.AppendixView.Size = new System.Drawing.Size(481, 276);
            this.AppendixView.TabIndex = 1;
            // 
            // leftButton
            // 
            this.leftButton.Image = ((System.Drawing.Image)(resources.GetObject("")));
            this.leftButton.Location = new System.Drawing.Point(261, 335);
            this.leftButton.Name = "";
            this.leftButton.Size = new System.Drawing.Size(70, 35);
            this.leftButton.TabIndex = 45;
            this.leftButton.Text = "";
            this.leftButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.leftButton.UseVisualStyleBackColor = true;
            // 
            // bottomLabel
            // 
            this.bottomLabel.AutoSize = true;
            this.bottomLabel.Location = new System.Drawing.Point(7, 345);
            this.bottomLabel.Name = "";
            this.bottomLabel.Size = new System.Drawing.Size(151, 14);
            this.bottomLabel.TabIndex = 46;
            this.bottomLabel.Text = "";
            // 
            // ClientGTaskInFoEdit
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(495, 371);
            this.Controls.Add(this.bottomLabel);
            this.Controls.Add(this.leftButton);
            this.Controls.Add(this.MainTabs);
            this.Controls.Add(this.headerLabel);
            this.Controls.Add(this.rightButton);
            this.Controls.Add(this.middleButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "";
            this.MainTabs.ResumeLayout(false);
            this.BasicInfoTab.ResumeLayout(false);
            this.BasicInfoTab.PerformLayout();
            this.DetailSplit.Panel1.ResumeLayout(false);
            this.DetailSplit.Panel1.PerformLayout();
            this.DetailSplit.Panel2.ResumeLayout(false);
            this.DetailSplit.Panel2.PerformLayout();
            this.DetailSplit.ResumeLayout(false);
            this.descriptionGroup.ResumeLayout(false);
            this.descriptionGroup.PerformLayout();
            this.AppendixTab.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
