namespace CRM.Manage
{
    partial class ClientInFoEdit
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void BuildFormLayout()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ClientInFoEdit));
            this.firstNameLabel = new System.Windows.Forms.Label();
            this.firstNameBox = new System.Windows.Forms.TextBox();
            this.addressTextBox = new System.Windows.Forms.TextBox();
            this.phoneBox = new System.Windows.Forms.TextBox();
            this.codeTextBox = new System.Windows.Forms.TextBox();
            this.phoneLabel = new System.Windows.Forms.Label();
            this.addressTextLabel = new System.Windows.Forms.Label();
            this.codeTextLabel = new System.Windows.Forms.Label();
            this.addressBox = new System.Windows.Forms.TextBox();
            this.addressBoxLabel = new System.Windows.Forms.Label();
            this.headerLabel1 = new System.Windows.Forms.Label();
            this.headerLabel2 = new System.Windows.Forms.Label();
            this.headerLabel4 = new System.Windows.Forms.Label();
            this.headerLabel3 = new System.Windows.Forms.Label();
            this.actionButton5 = new System.Windows.Forms.Button();
            this.actionButton4 = new System.Windows.Forms.Button();
            this.separatorGroupBox = new System.Windows.Forms.GroupBox();
            this.infoLabel2 = new System.Windows.Forms.Label();
            this.infoLabel3 = new System.Windows.Forms.Label();
            this.genderCombo = new System.Windows.Forms.ComboBox();
            this.levelCombo = new System.Windows.Forms.ComboBox();
            this.typeCombo = new System.Windows.Forms.ComboBox();
            this.genderLabel = new System.Windows.Forms.Label();
            this.levelLabel = new System.Windows.Forms.Label();
            this.typeLabel = new System.Windows.Forms.Label();
            this.codeLabel = new System.Windows.Forms.Label();
            this.codeBox = new System.Windows.Forms.TextBox();
            this.regionCombo = new System.Windows.Forms.ComboBox();
            this.regionLabel = new System.Windows.Forms.Label();
            this.statusLabel = new System.Windows.Forms.Label();
            this.statusCombo = new System.Windows.Forms.ComboBox();
            this.noteLabel = new System.Windows.Forms.Label();
            this.noteBox = new System.Windows.Forms.TextBox();
            this.remarkLabel = new System.Windows.Forms.Label();
            this.remarkBox = new System.Windows.Forms.TextBox();
            this.activeCheck = new System.Windows.Forms.CheckBox();
            this.cardNoTextBox = new System.Windows.Forms.TextBox();
            this.cardNoLabel = new System.Windows.Forms.Label();
            this.vipCheck = new System.Windows.Forms.CheckBox();
            this.sideButton = new System.Windows.Forms.Button();
            this.actionButton1 = new System.Windows.Forms.Button();
            this.actionButton3 = new System.Windows.Forms.Button();
            this.actionButton2 = new System.Windows.Forms.Button();
            this.headerPanel = new System.Windows.Forms.Panel();
            this.infoLabel1 = new System.Windows.Forms.Label();
            this.photoPictureBox = new System.Windows.Forms.PictureBox();
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.tagLabel = new System.Windows.Forms.Label();
            this.tagBox = new System.Windows.Forms.TextBox();
            this.headerPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.photoPictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // firstNameLabel
            // 
            this.firstNameLabel.AutoSize = true;
            this.firstNameLabel.Location = new System.Drawing.Point(29, 32);
            this.firstNameLabel.Name = "firstNameLabel";
            this.firstNameLabel.Size = new System.Drawing.Size(67, 14);
            this.firstNameLabel.TabIndex = 0;
            this.firstNameLabel.Text = "";
            // 
            // firstNameBox
            // 
            this.firstNameBox.Location = new System.Drawing.Point(102, 29);
            this.firstNameBox.Name = "firstNameBox";
            this.firstNameBox.Size = new System.Drawing.Size(314, 22);
            this.firstNameBox.TabIndex = 0;
            // 
            // addressTextBox
            // 
            this.addressTextBox.Location = new System.Drawing.Point(102, 219);
            this.addressTextBox.Name = "addressTextBox";
            this.addressTextBox.Size = new System.Drawing.Size(252, 22);
            this.addressTextBox.TabIndex = 9;
            // 
            // phoneBox
            // 
            this.phoneBox.Location = new System.Drawing.Point(102, 192);
            this.phoneBox.Name = "phoneBox";
            this.phoneBox.Size = new System.Drawing.Size(252, 22);
            this.phoneBox.TabIndex = 8;
            // 
            // codeTextBox
            // 
            this.codeTextBox.Location = new System.Drawing.Point(102, 247);
            this.codeTextBox.Name = "codeTextBox";
            this.codeTextBox.Size = new System.Drawing.Size(252, 22);
            this.codeTextBox.TabIndex = 10;
            // 
            // phoneLabel
            // 
            this.phoneLabel.AutoSize = true;
            this.phoneLabel.Location = new System.Drawing.Point(53, 195);
            this.phoneLabel.Name = "phoneLabel";
            this.phoneLabel.Size = new System.Drawing.Size(43, 14);
            this.phoneLabel.TabIndex = 12;
            this.phoneLabel.Text = "";
            // 
            // addressTextLabel
            // 
            this.addressTextLabel.AutoSize = true;
            this.addressTextLabel.Location = new System.Drawing.Point(59, 222);
            this.addressTextLabel.Name = "addressTextLabel";
            this.addressTextLabel.Size = new System.Drawing.Size(37, 14);
            this.addressTextLabel.TabIndex = 12;
            this.addressTextLabel.Text = "";
            // 
            // codeTextLabel
            // 
            this.codeTextLabel.AutoSize = true;
            this.codeTextLabel.Location = new System.Drawing.Point(53, 250);
            this.codeTextLabel.Name = "codeTextLabel";
            this.codeTextLabel.Size = new System.Drawing.Size(43, 14);
            this.codeTextLabel.TabIndex = 12;
            this.codeTextLabel.Text = "";
            // 
            // addressBox
            // 
            this.addressBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.addressBox.Location = new System.Drawing.Point(102, 356);
            this.addressBox.Multiline = true;
            this.addressBox.Name = "addressBox";
            this.addressBox.Size = new System.Drawing.Size(334, 54);
            this.addressBox.TabIndex = 14;
            // 
            // addressBoxLabel
            // 
            this.addressBoxLabel.AutoSize = true;
            this.addressBoxLabel.Location = new System.Drawing.Point(53, 359);
            this.addressBoxLabel.Name = "addressBoxLabel";
            this.addressBoxLabel.Size = new System.Drawing.Size(43, 14);
            this.addressBoxLabel.TabIndex = 19;
            this.addressBoxLabel.Text = "";
            // 
            // headerLabel1
            // 
            this.headerLabel1.AutoSize = true;
            this.headerLabel1.Location = new System.Drawing.Point(39, 3);
            this.headerLabel1.Name = "headerLabel1";
            this.headerLabel1.Size = new System.Drawing.Size(55, 14);
            this.headerLabel1.TabIndex = 21;
            this.headerLabel1.Text = "";
            // 
            // headerLabel2
            // 
            this.headerLabel2.AutoSize = true;
            this.headerLabel2.Location = new System.Drawing.Point(98, 3);
            this.headerLabel2.Name = "headerLabel2";
            this.headerLabel2.Size = new System.Drawing.Size(62, 14);
            this.headerLabel2.TabIndex = 22;
            this.headerLabel2.Text = "";
            // 
            // headerLabel4
            // 
            this.headerLabel4.AutoSize = true;
            this.headerLabel4.Location = new System.Drawing.Point(299, 3);
            this.headerLabel4.Name = "headerLabel4";
            this.headerLabel4.Size = new System.Drawing.Size(70, 14);
            this.headerLabel4.TabIndex = 24;
            this.headerLabel4.Text = "";
            // 
            // headerLabel3
            // 
            this.headerLabel3.AutoSize = true;
            this.headerLabel3.Location = new System.Drawing.Point(228, 3);
            this.headerLabel3.Name = "headerLabel3";
            this.headerLabel3.Size = new System.Drawing.Size(67, 14);
            this.headerLabel3.TabIndex = 23;
            this.headerLabel3.Text = "";
            // 
            // actionButton5
            // 
            this.actionButton5.Image = ((System.Drawing.Image)(resources.GetObject("actionButton5.Image")));
            this.actionButton5.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.actionButton5.Location = new System.Drawing.Point(366, 445);
            this.actionButton5.Name = "actionButton5";
            this.actionButton5.Size = new System.Drawing.Size(70, 30);
            this.actionButton5.TabIndex = 16;
            this.actionButton5.Text = "";
            this.actionButton5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.actionButton5.UseVisualStyleBackColor = true;
            // 
            // actionButton4
            // 
            this.actionButton4.Image = ((System.Drawing.Image)(resources.GetObject("actionButton4.Image")));
            this.actionButton4.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.actionButton4.Location = new System.Drawing.Point(290, 445);
            this.actionButton4.Name = "actionButton4";
            this.actionButton4.Size = new System.Drawing.Size(70, 30);
            this.actionButton4.TabIndex = 15;
            this.actionButton4.Text = "";
            this.actionButton4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.actionButton4.UseVisualStyleBackColor = true;
            // 
            // separatorGroupBox
            // 
            this.separatorGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.separatorGroupBox.BackColor = System.Drawing.Color.Black;
            this.separatorGroupBox.Location = new System.Drawing.Point(8, 437);
            this.separatorGroupBox.Name = "separatorGroupBox";
            this.separatorGroupBox.Size = new System.Drawing.Size(440, 2);
            this.separatorGroupBox.TabIndex = 27;
            this.separatorGroupBox.TabStop = false;
            // 
            // infoLabel2
            // 
            this.infoLabel2.AutoSize = true;
            this.infoLabel2.Location = new System.Drawing.Point(243, 141);
            this.infoLabel2.Name = "infoLabel2";
            this.infoLabel2.Size = new System.Drawing.Size(45, 14);
            this.infoLabel2.TabIndex = 28;
            this.infoLabel2.Text = "";
            // 
            // infoLabel3
            // 
            this.infoLabel3.AutoSize = true;
            this.infoLabel3.Location = new System.Drawing.Point(243, 167);
            this.infoLabel3.Name = "infoLabel3";
            this.infoLabel3.Size = new System.Drawing.Size(56, 14);
            this.infoLabel3.TabIndex = 28;
            this.infoLabel3.Text = "";
            // 
            // genderCombo
            // 
            this.genderCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.genderCombo.FormattingEnabled = true;
            this.genderCombo.Location = new System.Drawing.Point(102, 164);
            this.genderCombo.Name = "genderCombo";
            this.genderCombo.Size = new System.Drawing.Size(138, 22);
            this.genderCombo.TabIndex = 7;
            // 
            // levelCombo
            // 
            this.levelCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.levelCombo.FormattingEnabled = true;
            this.levelCombo.Location = new System.Drawing.Point(102, 138);
            this.levelCombo.Name = "levelCombo";
            this.levelCombo.Size = new System.Drawing.Size(138, 22);
            this.levelCombo.TabIndex = 6;
            // 
            // typeCombo
            // 
            this.typeCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.typeCombo.FormattingEnabled = true;
            this.typeCombo.Location = new System.Drawing.Point(102, 112);
            this.typeCombo.Name = "typeCombo";
            this.typeCombo.Size = new System.Drawing.Size(138, 22);
            this.typeCombo.TabIndex = 5;
            // 
            // genderLabel
            // 
            this.genderLabel.AutoSize = true;
            this.genderLabel.Location = new System.Drawing.Point(29, 168);
            this.genderLabel.Name = "genderLabel";
            this.genderLabel.Size = new System.Drawing.Size(67, 14);
            this.genderLabel.TabIndex = 10;
            this.genderLabel.Text = "";
            // 
            // levelLabel
            // 
            this.levelLabel.AutoSize = true;
            this.levelLabel.Location = new System.Drawing.Point(29, 141);
            this.levelLabel.Name = "levelLabel";
            this.levelLabel.Size = new System.Drawing.Size(67, 14);
            this.levelLabel.TabIndex = 8;
            this.levelLabel.Text = "";
            // 
            // typeLabel
            // 
            this.typeLabel.AutoSize = true;
            this.typeLabel.Location = new System.Drawing.Point(41, 115);
            this.typeLabel.Name = "typeLabel";
            this.typeLabel.Size = new System.Drawing.Size(55, 14);
            this.typeLabel.TabIndex = 6;
            this.typeLabel.Text = "";
            // 
            // codeLabel
            // 
            this.codeLabel.AutoSize = true;
            this.codeLabel.Location = new System.Drawing.Point(29, 88);
            this.codeLabel.Name = "codeLabel";
            this.codeLabel.Size = new System.Drawing.Size(67, 14);
            this.codeLabel.TabIndex = 2;
            this.codeLabel.Text = "";
            // 
            // codeBox
            // 
            this.codeBox.Location = new System.Drawing.Point(102, 85);
            this.codeBox.Name = "codeBox";
            this.codeBox.Size = new System.Drawing.Size(195, 22);
            this.codeBox.TabIndex = 2;
            // 
            // regionCombo
            // 
            this.regionCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.regionCombo.FormattingEnabled = true;
            this.regionCombo.Items.AddRange(new object[] {
            "",
            "",
            ""});
            this.regionCombo.Location = new System.Drawing.Point(356, 84);
            this.regionCombo.Name = "regionCombo";
            this.regionCombo.Size = new System.Drawing.Size(60, 22);
            this.regionCombo.TabIndex = 4;
            // 
            // regionLabel
            // 
            this.regionLabel.AutoSize = true;
            this.regionLabel.Location = new System.Drawing.Point(307, 87);
            this.regionLabel.Name = "regionLabel";
            this.regionLabel.Size = new System.Drawing.Size(43, 14);
            this.regionLabel.TabIndex = 33;
            this.regionLabel.Text = "";
            // 
            // statusLabel
            // 
            this.statusLabel.AutoSize = true;
            this.statusLabel.Location = new System.Drawing.Point(307, 60);
            this.statusLabel.Name = "statusLabel";
            this.statusLabel.Size = new System.Drawing.Size(43, 14);
            this.statusLabel.TabIndex = 31;
            this.statusLabel.Text = "";
            // 
            // statusCombo
            // 
            this.statusCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.statusCombo.FormattingEnabled = true;
            this.statusCombo.Items.AddRange(new object[] {
            "",
            "",
            ""});
            this.statusCombo.Location = new System.Drawing.Point(356, 57);
            this.statusCombo.Name = "statusCombo";
            this.statusCombo.Size = new System.Drawing.Size(60, 22);
            this.statusCombo.TabIndex = 3;
            // 
            // noteLabel
            // 
            this.noteLabel.AutoSize = true;
            this.noteLabel.Location = new System.Drawing.Point(53, 303);
            this.noteLabel.Name = "noteLabel";
            this.noteLabel.Size = new System.Drawing.Size(43, 14);
            this.noteLabel.TabIndex = 17;
            this.noteLabel.Text = "";
            // 
            // noteBox
            // 
            this.noteBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.noteBox.Location = new System.Drawing.Point(102, 300);
            this.noteBox.Name = "noteBox";
            this.noteBox.Size = new System.Drawing.Size(334, 22);
            this.noteBox.TabIndex = 12;
            // 
            // remarkLabel
            // 
            this.remarkLabel.AutoSize = true;
            this.remarkLabel.Location = new System.Drawing.Point(5, 275);
            this.remarkLabel.Name = "remarkLabel";
            this.remarkLabel.Size = new System.Drawing.Size(91, 14);
            this.remarkLabel.TabIndex = 12;
            this.remarkLabel.Text = "";
            // 
            // remarkBox
            // 
            this.remarkBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.remarkBox.Location = new System.Drawing.Point(102, 272);
            this.remarkBox.Name = "remarkBox";
            this.remarkBox.Size = new System.Drawing.Size(334, 22);
            this.remarkBox.TabIndex = 11;
            // 
            // activeCheck
            // 
            this.activeCheck.AutoSize = true;
            this.activeCheck.ForeColor = System.Drawing.Color.Blue;
            this.activeCheck.Location = new System.Drawing.Point(102, 413);
            this.activeCheck.Name = "activeCheck";
            this.activeCheck.Size = new System.Drawing.Size(122, 18);
            this.activeCheck.TabIndex = 17;
            this.activeCheck.Text = "";
            this.activeCheck.UseVisualStyleBackColor = true;
            // 
            // cardNoTextBox
            // 
            this.cardNoTextBox.Location = new System.Drawing.Point(102, 57);
            this.cardNoTextBox.Name = "cardNoTextBox";
            this.cardNoTextBox.Size = new System.Drawing.Size(195, 22);
            this.cardNoTextBox.TabIndex = 1;
            // 
            // cardNoLabel
            // 
            this.cardNoLabel.AutoSize = true;
            this.cardNoLabel.Location = new System.Drawing.Point(29, 60);
            this.cardNoLabel.Name = "cardNoLabel";
            this.cardNoLabel.Size = new System.Drawing.Size(67, 14);
            this.cardNoLabel.TabIndex = 34;
            this.cardNoLabel.Text = "";
            // 
            // vipCheck
            // 
            this.vipCheck.AutoSize = true;
            this.vipCheck.ForeColor = System.Drawing.Color.Red;
            this.vipCheck.Location = new System.Drawing.Point(311, 413);
            this.vipCheck.Name = "vipCheck";
            this.vipCheck.Size = new System.Drawing.Size(122, 18);
            this.vipCheck.TabIndex = 17;
            this.vipCheck.Text = "";
            this.vipCheck.UseVisualStyleBackColor = true;
            // 
            // sideButton
            // 
            this.sideButton.Image = ((System.Drawing.Image)(resources.GetObject("sideButton.Image")));
            this.sideButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.sideButton.Location = new System.Drawing.Point(356, 110);
            this.sideButton.Name = "sideButton";
            this.sideButton.Size = new System.Drawing.Size(60, 24);
            this.sideButton.TabIndex = 35;
            this.sideButton.Text = "";
            this.sideButton.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.sideButton.UseVisualStyleBackColor = true;
            // 
            // actionButton1
            // 
            this.actionButton1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.actionButton1.Image = ((System.Drawing.Image)(resources.GetObject("actionButton1.Image")));
            this.actionButton1.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.actionButton1.Location = new System.Drawing.Point(13, 445);
            this.actionButton1.Name = "actionButton1";
            this.actionButton1.Size = new System.Drawing.Size(90, 30);
            this.actionButton1.TabIndex = 15;
            this.actionButton1.Text = "";
            this.actionButton1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.actionButton1.UseVisualStyleBackColor = true;
            // 
            // actionButton3
            // 
            this.actionButton3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.actionButton3.Image = ((System.Drawing.Image)(resources.GetObject("actionButton3.Image")));
            this.actionButton3.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.actionButton3.Location = new System.Drawing.Point(214, 445);
            this.actionButton3.Name = "actionButton3";
            this.actionButton3.Size = new System.Drawing.Size(70, 30);
            this.actionButton3.TabIndex = 37;
            this.actionButton3.Text = "";
            this.actionButton3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.actionButton3.UseVisualStyleBackColor = true;
            // 
            // actionButton2
            // 
            this.actionButton2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.actionButton2.Image = ((System.Drawing.Image)(resources.GetObject("actionButton2.Image")));
            this.actionButton2.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.actionButton2.Location = new System.Drawing.Point(138, 445);
            this.actionButton2.Name = "actionButton2";
            this.actionButton2.Size = new System.Drawing.Size(70, 30);
            this.actionButton2.TabIndex = 15;
            this.actionButton2.Text = "";
            this.actionButton2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.actionButton2.UseVisualStyleBackColor = true;
            // 
            // headerPanel
            // 
            this.headerPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.headerPanel.Controls.Add(this.headerLabel1);
            this.headerPanel.Controls.Add(this.headerLabel2);
            this.headerPanel.Controls.Add(this.headerLabel3);
            this.headerPanel.Controls.Add(this.headerLabel4);
            this.headerPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.headerPanel.Location = new System.Drawing.Point(0, 0);
            this.headerPanel.Name = "headerPanel";
            this.headerPanel.Size = new System.Drawing.Size(454, 23);
            this.headerPanel.TabIndex = 37;
            // 
            // infoLabel1
            // 
            this.infoLabel1.AutoSize = true;
            this.infoLabel1.ForeColor = System.Drawing.Color.DodgerBlue;
            this.infoLabel1.Location = new System.Drawing.Point(243, 115);
            this.infoLabel1.Name = "infoLabel1";
            this.infoLabel1.Size = new System.Drawing.Size(57, 14);
            this.infoLabel1.TabIndex = 38;
            this.infoLabel1.Text = "";
            // 
            // photoPictureBox
            // 
            this.photoPictureBox.Location = new System.Drawing.Point(360, 191);
            this.photoPictureBox.Name = "photoPictureBox";
            this.photoPictureBox.Size = new System.Drawing.Size(76, 78);
            this.photoPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.photoPictureBox.TabIndex = 39;
            this.photoPictureBox.TabStop = false;
            // 
            // imageList
            // 
            this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList.TransparentColor = System.Drawing.Color.Transparent;
            if (this.imageList.Images.Count > 2) { // its images are not in the repo (empty .resx): no keys to name
            this.imageList.Images.SetKeyName(0, "Colse_16.png");
            this.imageList.Images.SetKeyName(1, "Save2.png");
            this.imageList.Images.SetKeyName(2, "");
            }
            // 
            // tagLabel
            // 
            this.tagLabel.AutoSize = true;
            this.tagLabel.Location = new System.Drawing.Point(5, 331);
            this.tagLabel.Name = "tagLabel";
            this.tagLabel.Size = new System.Drawing.Size(115, 14);
            this.tagLabel.TabIndex = 12;
            this.tagLabel.Text = "";
            // 
            // tagBox
            // 
            this.tagBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tagBox.Location = new System.Drawing.Point(126, 328);
            this.tagBox.Name = "tagBox";
            this.tagBox.Size = new System.Drawing.Size(310, 22);
            this.tagBox.TabIndex = 13;
            // 
            // ClientInFoEdit
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(454, 482);
            this.Controls.Add(this.photoPictureBox);
            this.Controls.Add(this.infoLabel1);
            this.Controls.Add(this.firstNameBox);
            this.Controls.Add(this.firstNameLabel);
            this.Controls.Add(this.vipCheck);
            this.Controls.Add(this.activeCheck);
            this.Controls.Add(this.headerPanel);
            this.Controls.Add(this.actionButton3);
            this.Controls.Add(this.sideButton);
            this.Controls.Add(this.cardNoTextBox);
            this.Controls.Add(this.cardNoLabel);
            this.Controls.Add(this.regionCombo);
            this.Controls.Add(this.regionLabel);
            this.Controls.Add(this.statusLabel);
            this.Controls.Add(this.statusCombo);
            this.Controls.Add(this.infoLabel3);
            this.Controls.Add(this.infoLabel2);
            this.Controls.Add(this.separatorGroupBox);
            this.Controls.Add(this.actionButton2);
            this.Controls.Add(this.actionButton1);
            this.Controls.Add(this.actionButton4);
            this.Controls.Add(this.actionButton5);
            this.Controls.Add(this.addressBox);
            this.Controls.Add(this.addressBoxLabel);
            this.Controls.Add(this.noteBox);
            this.Controls.Add(this.noteLabel);
            this.Controls.Add(this.tagBox);
            this.Controls.Add(this.remarkBox);
            this.Controls.Add(this.genderCombo);
            this.Controls.Add(this.levelCombo);
            this.Controls.Add(this.typeCombo);
            this.Controls.Add(this.codeTextBox);
            this.Controls.Add(this.remarkLabel);
            this.Controls.Add(this.codeTextLabel);
            this.Controls.Add(this.addressTextLabel);
            this.Controls.Add(this.phoneLabel);
            this.Controls.Add(this.phoneBox);
            this.Controls.Add(this.genderLabel);
            this.Controls.Add(this.addressTextBox);
            this.Controls.Add(this.levelLabel);
            this.Controls.Add(this.typeLabel);
            this.Controls.Add(this.codeBox);
            this.Controls.Add(this.codeLabel);
            this.Controls.Add(this.tagLabel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "ClientInFoEdit";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "";
            this.headerPanel.ResumeLayout(false);
            this.headerPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.photoPictureBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
