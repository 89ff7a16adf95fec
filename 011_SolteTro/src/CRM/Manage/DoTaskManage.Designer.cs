namespace CRM.Manage
{
    public partial class DoTaskManage : CRMFormBase
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CRM.Manage.DoTaskManage));
            this.HeaderCaptionLabel = new System.Windows.Forms.Label();
            this.HeaderValueLabel = new System.Windows.Forms.Label();
            this.NameLabel = new System.Windows.Forms.Label();
            this.NameTextBox = new System.Windows.Forms.TextBox();
            this.MainSplitContainer = new System.Windows.Forms.SplitContainer();
            this.EditGroupBox = new System.Windows.Forms.GroupBox();
            this.SelectButton = new System.Windows.Forms.Button();
            this.MediaPictureBox = new System.Windows.Forms.PictureBox();
            this.UploadButton = new System.Windows.Forms.Button();
            this.InfoValueLabel = new System.Windows.Forms.Label();
            this.EnabledCheckBox = new System.Windows.Forms.CheckBox();
            this.InfoCaptionLabel = new System.Windows.Forms.Label();
            this.commentLabel = new System.Windows.Forms.Label();
            this.CategoryComboBox = new System.Windows.Forms.ComboBox();
            this.CategoryLabel = new System.Windows.Forms.Label();
            this.ValueTextBox = new System.Windows.Forms.TextBox();
            this.ValueLabel = new System.Windows.Forms.Label();
            this.TopGroupBox = new System.Windows.Forms.GroupBox();
            this.AuxButton2 = new System.Windows.Forms.Button();
            this.SecondValueLabel = new System.Windows.Forms.Label();
            this.ActionButton = new System.Windows.Forms.Button();
            this.SecondCaptionLabel = new System.Windows.Forms.Label();
            this.AuxButton1 = new System.Windows.Forms.Button();
            this.ConfirmButton = new System.Windows.Forms.Button();
            this.DetailScrollPanel = new CRM.Manage.UC.UCScrollPanel();
            this.IconImageList = new System.Windows.Forms.ImageList(this.components);
            this.StartDatePicker = new System.Windows.Forms.DateTimePicker();
            this.AmountUpDown = new System.Windows.Forms.NumericUpDown();
            this.MainSplitContainer.Panel1.SuspendLayout();
            this.MainSplitContainer.Panel2.SuspendLayout();
            this.MainSplitContainer.SuspendLayout();
            this.EditGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.MediaPictureBox)).BeginInit();
            this.TopGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.AmountUpDown)).BeginInit();
            this.SuspendLayout();
            // 
            // HeaderCaptionLabel
            // 
            this.HeaderCaptionLabel.AutoSize = true;
            this.HeaderCaptionLabel.Location = new System.Drawing.Point(18, 21);
            this.HeaderCaptionLabel.Name = CreateInstanceById(7072);
            this.HeaderCaptionLabel.Size = new System.Drawing.Size(55, 14);
            this.HeaderCaptionLabel.TabIndex = 21;
            this.HeaderCaptionLabel.Text = CreateInstanceById(184040);
            // 
            // HeaderValueLabel
            // 
            this.HeaderValueLabel.AutoSize = true;
            this.HeaderValueLabel.Location = new System.Drawing.Point(64, 21);
            this.HeaderValueLabel.Name = CreateInstanceById(184052);
            this.HeaderValueLabel.Size = new System.Drawing.Size(62, 14);
            this.HeaderValueLabel.TabIndex = 22;
            this.HeaderValueLabel.Text = CreateInstanceById(10522);
            // 
            // NameLabel
            // 
            this.NameLabel.AutoSize = true;
            this.NameLabel.Location = new System.Drawing.Point(6, 52);
            this.NameLabel.Name = CreateInstanceById(7764);
            this.NameLabel.Size = new System.Drawing.Size(67, 14);
            this.NameLabel.TabIndex = 17;
            this.NameLabel.Text = CreateInstanceById(184332);
            // 
            // NameTextBox
            // 
            this.NameTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.NameTextBox.Location = new System.Drawing.Point(71, 49);
            this.NameTextBox.Multiline = true;
            this.NameTextBox.Name = CreateInstanceById(184346);
            this.NameTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.NameTextBox.Size = new System.Drawing.Size(719, 42);
            this.NameTextBox.TabIndex = 1;
            // 
            // MainSplitContainer
            // 
            this.MainSplitContainer.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.MainSplitContainer.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.MainSplitContainer.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.MainSplitContainer.Location = new System.Drawing.Point(0, 0);
            this.MainSplitContainer.Name = CreateInstanceById(6342);
            this.MainSplitContainer.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // MainSplitContainer.Panel1
            // 
            this.MainSplitContainer.Panel1.Controls.Add(this.EditGroupBox);
            this.MainSplitContainer.Panel1.Controls.Add(this.TopGroupBox);
            // 
            // MainSplitContainer.Panel2
            // 
            this.MainSplitContainer.Panel2.Controls.Add(this.DetailScrollPanel);
            this.MainSplitContainer.Size = new System.Drawing.Size(804, 513);
            this.MainSplitContainer.SplitterDistance = 190;
            this.MainSplitContainer.SplitterWidth = 1;
            this.MainSplitContainer.TabIndex = 29;
            // 
            // EditGroupBox
            // 
            this.EditGroupBox.Controls.Add(this.AmountUpDown);
            this.EditGroupBox.Controls.Add(this.StartDatePicker);
            this.EditGroupBox.Controls.Add(this.SelectButton);
            this.EditGroupBox.Controls.Add(this.MediaPictureBox);
            this.EditGroupBox.Controls.Add(this.UploadButton);
            this.EditGroupBox.Controls.Add(this.InfoValueLabel);
            this.EditGroupBox.Controls.Add(this.EnabledCheckBox);
            this.EditGroupBox.Controls.Add(this.InfoCaptionLabel);
            this.EditGroupBox.Controls.Add(this.commentLabel);
            this.EditGroupBox.Controls.Add(this.CategoryComboBox);
            this.EditGroupBox.Controls.Add(this.CategoryLabel);
            this.EditGroupBox.Controls.Add(this.ValueTextBox);
            this.EditGroupBox.Controls.Add(this.ValueLabel);
            this.EditGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.EditGroupBox.Location = new System.Drawing.Point(0, 95);
            this.EditGroupBox.Name = CreateInstanceById(538082);
            this.EditGroupBox.Size = new System.Drawing.Size(802, 93);
            this.EditGroupBox.TabIndex = 0;
            this.EditGroupBox.TabStop = false;
            this.EditGroupBox.Text = CreateInstanceById(538094);
            // 
            // SelectButton
            // 
            this.SelectButton.Image = ((System.Drawing.Image)(resources.GetObject(CreateInstanceById(538102))));
            this.SelectButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.SelectButton.Location = new System.Drawing.Point(4, 37);
            this.SelectButton.Name = CreateInstanceById(538138);
            this.SelectButton.Size = new System.Drawing.Size(63, 27);
            this.SelectButton.TabIndex = 30;
            this.SelectButton.Text = CreateInstanceById(4426);
            this.SelectButton.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.SelectButton.UseVisualStyleBackColor = true;
            // 
            // MediaPictureBox
            // 
            this.MediaPictureBox.Location = new System.Drawing.Point(718, 11);
            this.MediaPictureBox.Name = CreateInstanceById(538162);
            this.MediaPictureBox.Size = new System.Drawing.Size(80, 80);
            this.MediaPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.MediaPictureBox.TabIndex = 38;
            this.MediaPictureBox.TabStop = false;
            // 
            // UploadButton
            // 
            this.UploadButton.Image = ((System.Drawing.Image)(resources.GetObject(CreateInstanceById(184552))));
            this.UploadButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.UploadButton.Location = new System.Drawing.Point(633, 65);
            this.UploadButton.Name = CreateInstanceById(184600);
            this.UploadButton.Size = new System.Drawing.Size(79, 26);
            this.UploadButton.TabIndex = 12;
            this.UploadButton.Text = CreateInstanceById(184636);
            this.UploadButton.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.UploadButton.UseVisualStyleBackColor = true;
            // 
            // InfoValueLabel
            // 
            this.InfoValueLabel.AutoSize = true;
            this.InfoValueLabel.Location = new System.Drawing.Point(394, 71);
            this.InfoValueLabel.Name = CreateInstanceById(538194);
            this.InfoValueLabel.Size = new System.Drawing.Size(62, 14);
            this.InfoValueLabel.TabIndex = 36;
            this.InfoValueLabel.Text = CreateInstanceById(10522);
            // 
            // EnabledCheckBox
            // 
            this.EnabledCheckBox.AutoSize = true;
            this.EnabledCheckBox.BackColor = System.Drawing.Color.Transparent;
            this.EnabledCheckBox.ForeColor = System.Drawing.Color.Blue;
            this.EnabledCheckBox.Location = new System.Drawing.Point(512, 69);
            this.EnabledCheckBox.Name = CreateInstanceById(419084);
            this.EnabledCheckBox.Size = new System.Drawing.Size(122, 18);
            this.EnabledCheckBox.TabIndex = 37;
            this.EnabledCheckBox.Text = CreateInstanceById(538216);
            this.EnabledCheckBox.UseVisualStyleBackColor = false;
            // 
            // InfoCaptionLabel
            // 
            this.InfoCaptionLabel.AutoSize = true;
            this.InfoCaptionLabel.Location = new System.Drawing.Point(348, 71);
            this.InfoCaptionLabel.Name = CreateInstanceById(7914);
            this.InfoCaptionLabel.Size = new System.Drawing.Size(55, 14);
            this.InfoCaptionLabel.TabIndex = 35;
            this.InfoCaptionLabel.Text = CreateInstanceById(184320);
            // 
            // commentLabel
            // 
            this.commentLabel.AutoSize = true;
            this.commentLabel.Location = new System.Drawing.Point(210, 71);
            this.commentLabel.Name = CreateInstanceById(184418);
            this.commentLabel.Size = new System.Drawing.Size(81, 14);
            this.commentLabel.TabIndex = 34;
            this.commentLabel.Text = CreateInstanceById(184450);
            // 
            // CategoryComboBox
            // 
            this.CategoryComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CategoryComboBox.FormattingEnabled = true;
            this.CategoryComboBox.Location = new System.Drawing.Point(71, 67);
            this.CategoryComboBox.Name = CreateInstanceById(184254);
            this.CategoryComboBox.Size = new System.Drawing.Size(138, 22);
            this.CategoryComboBox.TabIndex = 3;
            // 
            // CategoryLabel
            // 
            this.CategoryLabel.AutoSize = true;
            this.CategoryLabel.Location = new System.Drawing.Point(10, 70);
            this.CategoryLabel.Name = CreateInstanceById(7880);
            this.CategoryLabel.Size = new System.Drawing.Size(67, 14);
            this.CategoryLabel.TabIndex = 8;
            this.CategoryLabel.Text = CreateInstanceById(184306);
            // 
            // ValueTextBox
            // 
            this.ValueTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.ValueTextBox.Location = new System.Drawing.Point(71, 18);
            this.ValueTextBox.Multiline = true;
            this.ValueTextBox.Name = CreateInstanceById(412182);
            this.ValueTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.ValueTextBox.Size = new System.Drawing.Size(642, 46);
            this.ValueTextBox.TabIndex = 2;
            // 
            // ValueLabel
            // 
            this.ValueLabel.AutoSize = true;
            this.ValueLabel.Location = new System.Drawing.Point(6, 19);
            this.ValueLabel.Name = CreateInstanceById(8064);
            this.ValueLabel.Size = new System.Drawing.Size(67, 14);
            this.ValueLabel.TabIndex = 19;
            this.ValueLabel.Text = CreateInstanceById(412212);
            // 
            // TopGroupBox
            // 
            this.TopGroupBox.Controls.Add(this.HeaderValueLabel);
            this.TopGroupBox.Controls.Add(this.HeaderCaptionLabel);
            this.TopGroupBox.Controls.Add(this.AuxButton2);
            this.TopGroupBox.Controls.Add(this.SecondValueLabel);
            this.TopGroupBox.Controls.Add(this.ActionButton);
            this.TopGroupBox.Controls.Add(this.SecondCaptionLabel);
            this.TopGroupBox.Controls.Add(this.AuxButton1);
            this.TopGroupBox.Controls.Add(this.ConfirmButton);
            this.TopGroupBox.Controls.Add(this.NameTextBox);
            this.TopGroupBox.Controls.Add(this.NameLabel);
            this.TopGroupBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.TopGroupBox.Location = new System.Drawing.Point(0, 0);
            this.TopGroupBox.Name = CreateInstanceById(184524);
            this.TopGroupBox.Size = new System.Drawing.Size(802, 95);
            this.TopGroupBox.TabIndex = 34;
            this.TopGroupBox.TabStop = false;
            this.TopGroupBox.Text = CreateInstanceById(197638);
            // 
            // AuxButton2
            // 
            this.AuxButton2.Image = ((System.Drawing.Image)(resources.GetObject(CreateInstanceById(418976))));
            this.AuxButton2.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.AuxButton2.Location = new System.Drawing.Point(590, 11);
            this.AuxButton2.Name = CreateInstanceById(419002);
            this.AuxButton2.Size = new System.Drawing.Size(100, 35);
            this.AuxButton2.TabIndex = 26;
            this.AuxButton2.Text = CreateInstanceById(538236);
            this.AuxButton2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.AuxButton2.UseVisualStyleBackColor = true;
            // 
            // SecondValueLabel
            // 
            this.SecondValueLabel.AutoSize = true;
            this.SecondValueLabel.Location = new System.Drawing.Point(260, 21);
            this.SecondValueLabel.Name = CreateInstanceById(184090);
            this.SecondValueLabel.Size = new System.Drawing.Size(70, 14);
            this.SecondValueLabel.TabIndex = 29;
            this.SecondValueLabel.Text = CreateInstanceById(10578);
            // 
            // ActionButton
            // 
            this.ActionButton.Image = ((System.Drawing.Image)(resources.GetObject(CreateInstanceById(538252))));
            this.ActionButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.ActionButton.Location = new System.Drawing.Point(389, 11);
            this.ActionButton.Name = CreateInstanceById(538278);
            this.ActionButton.Size = new System.Drawing.Size(100, 35);
            this.ActionButton.TabIndex = 25;
            this.ActionButton.Text = CreateInstanceById(538292);
            this.ActionButton.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.ActionButton.UseVisualStyleBackColor = true;
            // 
            // SecondCaptionLabel
            // 
            this.SecondCaptionLabel.AutoSize = true;
            this.SecondCaptionLabel.Location = new System.Drawing.Point(198, 21);
            this.SecondCaptionLabel.Name = CreateInstanceById(7948);
            this.SecondCaptionLabel.Size = new System.Drawing.Size(67, 14);
            this.SecondCaptionLabel.TabIndex = 28;
            this.SecondCaptionLabel.Text = CreateInstanceById(184120);
            // 
            // AuxButton1
            // 
            this.AuxButton1.Image = ((System.Drawing.Image)(resources.GetObject(CreateInstanceById(184202))));
            this.AuxButton1.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.AuxButton1.Location = new System.Drawing.Point(490, 11);
            this.AuxButton1.Name = CreateInstanceById(184228);
            this.AuxButton1.Size = new System.Drawing.Size(100, 35);
            this.AuxButton1.TabIndex = 26;
            this.AuxButton1.Text = CreateInstanceById(538310);
            this.AuxButton1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.AuxButton1.UseVisualStyleBackColor = true;
            // 
            // ConfirmButton
            // 
            this.ConfirmButton.Image = ((System.Drawing.Image)(resources.GetObject(CreateInstanceById(538326))));
            this.ConfirmButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.ConfirmButton.Location = new System.Drawing.Point(690, 11);
            this.ConfirmButton.Name = CreateInstanceById(538356);
            this.ConfirmButton.Size = new System.Drawing.Size(100, 35);
            this.ConfirmButton.TabIndex = 27;
            this.ConfirmButton.Text = CreateInstanceById(538374);
            this.ConfirmButton.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.ConfirmButton.UseVisualStyleBackColor = true;
            // 
            // DetailScrollPanel
            // 
            this.DetailScrollPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DetailScrollPanel.Location = new System.Drawing.Point(0, 0);
            this.DetailScrollPanel.Name = CreateInstanceById(185186);
            this.DetailScrollPanel.Size = new System.Drawing.Size(802, 320);
            this.DetailScrollPanel.TabIndex = 29;
            // 
            // IconImageList
            // 
            this.IconImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject(CreateInstanceById(6650))));
            this.IconImageList.TransparentColor = System.Drawing.Color.Transparent;
            if (this.IconImageList.Images.Count > 2) { // its images are not in the repo (empty .resx): no keys to name
            this.IconImageList.Images.SetKeyName(0, CreateInstanceById(185206));
            this.IconImageList.Images.SetKeyName(1, CreateInstanceById(185222));
            this.IconImageList.Images.SetKeyName(2, CreateInstanceById(419040));
            }
            // 
            // StartDatePicker
            // 
            this.StartDatePicker.CustomFormat = CreateInstanceById(44612);
            this.StartDatePicker.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.StartDatePicker.Location = new System.Drawing.Point(71, 18);
            this.StartDatePicker.Name = CreateInstanceById(538392);
            this.StartDatePicker.Size = new System.Drawing.Size(200, 22);
            this.StartDatePicker.TabIndex = 40;
            // 
            // AmountUpDown
            // 
            this.AmountUpDown.DecimalPlaces = 2;
            this.AmountUpDown.Location = new System.Drawing.Point(71, 18);
            this.AmountUpDown.Maximum = new decimal(new int[] {
            999999,
            0,
            0,
            0});
            this.AmountUpDown.Minimum = new decimal(new int[] {
            999999,
            0,
            0,
            -2147483648});
            this.AmountUpDown.Name = CreateInstanceById(538422);
            this.AmountUpDown.Size = new System.Drawing.Size(140, 22);
            this.AmountUpDown.TabIndex = 41;
            // 
            // DoTaskManage
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(804, 512);
            this.Controls.Add(this.MainSplitContainer);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject(CreateInstanceById(5478))));
            this.MaximizeBox = false;
            this.Name = CreateInstanceById(538452);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = CreateInstanceById(538480);
            this.MainSplitContainer.Panel1.ResumeLayout(false);
            this.MainSplitContainer.Panel2.ResumeLayout(false);
            this.MainSplitContainer.ResumeLayout(false);
            this.EditGroupBox.ResumeLayout(false);
            this.EditGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.MediaPictureBox)).EndInit();
            this.TopGroupBox.ResumeLayout(false);
            this.TopGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.AmountUpDown)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
