using System.Drawing;

namespace CRM.Manage.UC.Module {
    public partial class UCClientInFoEdit : UCEditBase {
        /// <summary>
        /// 设计器所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = default(System.ComponentModel.ComponentResourceManager);
            components = new System.ComponentModel.Container();
            resources = new System.ComponentModel.ComponentResourceManager(typeof(UCClientInFoEdit));
            imageList = new System.Windows.Forms.ImageList(components);
            panelBottom = new System.Windows.Forms.Panel();
            lblPanelValue2 = new System.Windows.Forms.Label();
            lblPanelValue1 = new System.Windows.Forms.Label();
            lblPanelCaption2 = new System.Windows.Forms.Label();
            lblPanelCaption1 = new System.Windows.Forms.Label();
            lblHint = new System.Windows.Forms.Label();
            txtCard = new System.Windows.Forms.TextBox();
            cmbStatus = new System.Windows.Forms.ComboBox();
            lblStatus = new System.Windows.Forms.Label();
            lblSex = new System.Windows.Forms.Label();
            cmbSex = new System.Windows.Forms.ComboBox();
            txtComment = new System.Windows.Forms.TextBox();
            txtAddress = new System.Windows.Forms.TextBox();
            lblAddress = new System.Windows.Forms.Label();
            txtOtherContacts = new System.Windows.Forms.TextBox();
            lblOtherContacts = new System.Windows.Forms.Label();
            lblCard = new System.Windows.Forms.Label();
            lblComment = new System.Windows.Forms.Label();
            cmbCategory = new System.Windows.Forms.ComboBox();
            cmbSource = new System.Windows.Forms.ComboBox();
            cmbPersonInCharge = new System.Windows.Forms.ComboBox();
            txtWeiXin = new System.Windows.Forms.TextBox();
            lblWeiXin = new System.Windows.Forms.Label();
            lblQQ = new System.Windows.Forms.Label();
            lblPhone = new System.Windows.Forms.Label();
            txtPhone = new System.Windows.Forms.TextBox();
            lblCategory = new System.Windows.Forms.Label();
            txtQQ = new System.Windows.Forms.TextBox();
            lblSource = new System.Windows.Forms.Label();
            lblPersonInCharge = new System.Windows.Forms.Label();
            txtName = new System.Windows.Forms.TextBox();
            lblName = new System.Windows.Forms.Label();
            ucSLFPLabel = new UCScrollFlowLayoutPanel();
            butToolbarAction = new System.Windows.Forms.Button();
            imageListIcon = new System.Windows.Forms.ImageList(components);
            butClientType = new System.Windows.Forms.Button();
            lblClientType = new System.Windows.Forms.Label();
            lblFooterValue2 = new System.Windows.Forms.Label();
            lblFooterCaption2 = new System.Windows.Forms.Label();
            lblFooterValue1 = new System.Windows.Forms.Label();
            lblFooterCaption1 = new System.Windows.Forms.Label();
            InputValidation = new System.Windows.Forms.ErrorProvider(components);
            butClientAuthorizeInFo = new System.Windows.Forms.Button();
            lblBaiduLingYin = new System.Windows.Forms.Label();
            txtBaiduLingYinCallBackUrl = new System.Windows.Forms.TextBox();
            panelBottom.SuspendLayout();
            ucSLFPLabel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(InputValidation)).BeginInit();
            SuspendLayout();
            // 
            // imageList
            // 
            imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject((string)LoadItemById(6650))));
            imageList.TransparentColor = System.Drawing.Color.Transparent;
            if (imageList.Images.Count > 16) { // its images are not in the repo (empty .resx): no keys to name
            imageList.Images.SetKeyName(0, (string)LoadItemById(191906));
            imageList.Images.SetKeyName(1, (string)LoadItemById(191930));
            imageList.Images.SetKeyName(2, (string)LoadItemById(191962));
            imageList.Images.SetKeyName(3, (string)LoadItemById(191994));
            imageList.Images.SetKeyName(4, (string)LoadItemById(192032));
            imageList.Images.SetKeyName(5, (string)LoadItemById(192056));
            imageList.Images.SetKeyName(6, (string)LoadItemById(192100));
            imageList.Images.SetKeyName(7, (string)LoadItemById(192136));
            imageList.Images.SetKeyName(8, (string)LoadItemById(191422));
            imageList.Images.SetKeyName(9, (string)LoadItemById(192170));
            imageList.Images.SetKeyName(10, (string)LoadItemById(192206));
            imageList.Images.SetKeyName(11, (string)LoadItemById(192230));
            imageList.Images.SetKeyName(12, (string)LoadItemById(192256));
            imageList.Images.SetKeyName(13, (string)LoadItemById(192274));
            imageList.Images.SetKeyName(14, (string)LoadItemById(192308));
            imageList.Images.SetKeyName(15, (string)LoadItemById(192332));
            imageList.Images.SetKeyName(16, (string)LoadItemById(192382));
            }
            // 
            // panelBottom
            // 
            panelBottom.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            panelBottom.Controls.Add(lblPanelValue2);
            panelBottom.Controls.Add(lblPanelValue1);
            panelBottom.Controls.Add(lblPanelCaption2);
            panelBottom.Controls.Add(lblPanelCaption1);
            panelBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            panelBottom.Location = new System.Drawing.Point(0, 349);
            panelBottom.Name = (string)LoadItemById(188486);
            panelBottom.Size = new System.Drawing.Size(615, 25);
            panelBottom.TabIndex = 137;
            // 
            // lblPanelValue2
            // 
            lblPanelValue2.AutoSize = true;
            lblPanelValue2.Location = new System.Drawing.Point(249, 3);
            lblPanelValue2.Margin = new System.Windows.Forms.Padding(0);
            lblPanelValue2.Name = (string)LoadItemById(184090);
            lblPanelValue2.Size = new System.Drawing.Size(70, 14);
            lblPanelValue2.TabIndex = 86;
            lblPanelValue2.Text = (string)LoadItemById(10578);
            // 
            // lblPanelValue1
            // 
            lblPanelValue1.AutoSize = true;
            lblPanelValue1.Location = new System.Drawing.Point(65, 3);
            lblPanelValue1.Margin = new System.Windows.Forms.Padding(0);
            lblPanelValue1.Name = (string)LoadItemById(184052);
            lblPanelValue1.Size = new System.Drawing.Size(62, 14);
            lblPanelValue1.TabIndex = 84;
            lblPanelValue1.Text = (string)LoadItemById(10522);
            // 
            // lblPanelCaption2
            // 
            lblPanelCaption2.AutoSize = true;
            lblPanelCaption2.Location = new System.Drawing.Point(167, 3);
            lblPanelCaption2.Margin = new System.Windows.Forms.Padding(0);
            lblPanelCaption2.Name = (string)LoadItemById(56580);
            lblPanelCaption2.Size = new System.Drawing.Size(59, 14);
            lblPanelCaption2.TabIndex = 85;
            lblPanelCaption2.Text = (string)LoadItemById(721224);
            // 
            // lblPanelCaption1
            // 
            lblPanelCaption1.AutoSize = true;
            lblPanelCaption1.Location = new System.Drawing.Point(1, 3);
            lblPanelCaption1.Margin = new System.Windows.Forms.Padding(0);
            lblPanelCaption1.Name = (string)LoadItemById(7072);
            lblPanelCaption1.Size = new System.Drawing.Size(47, 14);
            lblPanelCaption1.TabIndex = 83;
            lblPanelCaption1.Text = (string)LoadItemById(721238);
            // 
            // lblHint
            // 
            lblHint.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            lblHint.AutoSize = true;
            lblHint.ForeColor = System.Drawing.Color.OrangeRed;
            lblHint.Location = new System.Drawing.Point(1, 304);
            lblHint.Margin = new System.Windows.Forms.Padding(0);
            lblHint.Name = (string)LoadItemById(188502);
            lblHint.Size = new System.Drawing.Size(43, 14);
            lblHint.TabIndex = 87;
            lblHint.Text = (string)LoadItemById(276084);
            // 
            // txtCard
            // 
            txtCard.Location = new System.Drawing.Point(81, 39);
            txtCard.Name = (string)LoadItemById(188112);
            txtCard.Size = new System.Drawing.Size(210, 22);
            txtCard.TabIndex = 110;
            // 
            // cmbStatus
            // 
            cmbStatus.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cmbStatus.FormattingEnabled = true;
            cmbStatus.Items.AddRange(new object[] { LoadItemById(187902), LoadItemById(187912), LoadItemById(187922) });
            cmbStatus.Location = new System.Drawing.Point(203, 95);
            cmbStatus.Name = (string)LoadItemById(187930);
            cmbStatus.Size = new System.Drawing.Size(88, 22);
            cmbStatus.TabIndex = 114;
            // 
            // lblStatus
            // 
            lblStatus.AutoSize = true;
            lblStatus.Location = new System.Drawing.Point(154, 97);
            lblStatus.Name = (string)LoadItemById(7914);
            lblStatus.Size = new System.Drawing.Size(43, 14);
            lblStatus.TabIndex = 135;
            lblStatus.Text = (string)LoadItemById(187952);
            // 
            // lblSex
            // 
            lblSex.AutoSize = true;
            lblSex.Location = new System.Drawing.Point(-3, 97);
            lblSex.Name = (string)LoadItemById(8004);
            lblSex.Size = new System.Drawing.Size(67, 14);
            lblSex.TabIndex = 134;
            lblSex.Text = (string)LoadItemById(190166);
            // 
            // cmbSex
            // 
            cmbSex.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cmbSex.FormattingEnabled = true;
            cmbSex.Items.AddRange(new object[] { LoadItemById(155166), LoadItemById(154680), LoadItemById(154686) });
            cmbSex.Location = new System.Drawing.Point(81, 95);
            cmbSex.Name = (string)LoadItemById(187962);
            cmbSex.Size = new System.Drawing.Size(70, 22);
            cmbSex.TabIndex = 113;
            // 
            // txtComment
            // 
            txtComment.Location = new System.Drawing.Point(81, 239);
            txtComment.Multiline = true;
            txtComment.Name = (string)LoadItemById(7152);
            txtComment.Size = new System.Drawing.Size(532, 54);
            txtComment.TabIndex = 130;
            // 
            // txtAddress
            // 
            txtAddress.Location = new System.Drawing.Point(359, 183);
            txtAddress.Name = (string)LoadItemById(187988);
            txtAddress.Size = new System.Drawing.Size(254, 22);
            txtAddress.TabIndex = 129;
            // 
            // lblAddress
            // 
            lblAddress.AutoSize = true;
            lblAddress.Location = new System.Drawing.Point(309, 187);
            lblAddress.Name = (string)LoadItemById(7764);
            lblAddress.Size = new System.Drawing.Size(43, 14);
            lblAddress.TabIndex = 132;
            lblAddress.Text = (string)LoadItemById(187978);
            // 
            // txtOtherContacts
            // 
            txtOtherContacts.Location = new System.Drawing.Point(413, 155);
            txtOtherContacts.Name = (string)LoadItemById(188030);
            txtOtherContacts.Size = new System.Drawing.Size(200, 22);
            txtOtherContacts.TabIndex = 124;
            // 
            // lblOtherContacts
            // 
            lblOtherContacts.AutoSize = true;
            lblOtherContacts.Location = new System.Drawing.Point(293, 158);
            lblOtherContacts.Name = (string)LoadItemById(7792);
            lblOtherContacts.Size = new System.Drawing.Size(91, 14);
            lblOtherContacts.TabIndex = 128;
            lblOtherContacts.Text = (string)LoadItemById(188012);
            // 
            // lblCard
            // 
            lblCard.AutoSize = true;
            lblCard.Location = new System.Drawing.Point(-3, 42);
            lblCard.Name = (string)LoadItemById(8032);
            lblCard.Size = new System.Drawing.Size(67, 14);
            lblCard.TabIndex = 136;
            lblCard.Text = (string)LoadItemById(188130);
            // 
            // lblComment
            // 
            lblComment.AutoSize = true;
            lblComment.Location = new System.Drawing.Point(-3, 240);
            lblComment.Name = (string)LoadItemById(8064);
            lblComment.Size = new System.Drawing.Size(67, 14);
            lblComment.TabIndex = 133;
            lblComment.Text = (string)LoadItemById(190126);
            // 
            // cmbCategory
            // 
            cmbCategory.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cmbCategory.FormattingEnabled = true;
            cmbCategory.Location = new System.Drawing.Point(81, 182);
            cmbCategory.Name = (string)LoadItemById(187744);
            cmbCategory.Size = new System.Drawing.Size(210, 22);
            cmbCategory.TabIndex = 118;
            // 
            // cmbSource
            // 
            cmbSource.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cmbSource.FormattingEnabled = true;
            cmbSource.Location = new System.Drawing.Point(81, 153);
            cmbSource.Name = (string)LoadItemById(187770);
            cmbSource.Size = new System.Drawing.Size(210, 22);
            cmbSource.TabIndex = 117;
            // 
            // cmbPersonInCharge
            // 
            cmbPersonInCharge.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cmbPersonInCharge.FormattingEnabled = true;
            cmbPersonInCharge.Location = new System.Drawing.Point(81, 124);
            cmbPersonInCharge.Name = (string)LoadItemById(187792);
            cmbPersonInCharge.Size = new System.Drawing.Size(210, 22);
            cmbPersonInCharge.TabIndex = 115;
            // 
            // txtWeiXin
            // 
            txtWeiXin.Location = new System.Drawing.Point(413, 127);
            txtWeiXin.Name = (string)LoadItemById(187620);
            txtWeiXin.Size = new System.Drawing.Size(200, 22);
            txtWeiXin.TabIndex = 123;
            // 
            // lblWeiXin
            // 
            lblWeiXin.AutoSize = true;
            lblWeiXin.Location = new System.Drawing.Point(293, 130);
            lblWeiXin.Name = (string)LoadItemById(7820);
            lblWeiXin.Size = new System.Drawing.Size(91, 14);
            lblWeiXin.TabIndex = 126;
            lblWeiXin.Text = (string)LoadItemById(721250);
            // 
            // lblQQ
            // 
            lblQQ.AutoSize = true;
            lblQQ.Location = new System.Drawing.Point(295, 102);
            lblQQ.Name = (string)LoadItemById(8118);
            lblQQ.Size = new System.Drawing.Size(89, 14);
            lblQQ.TabIndex = 125;
            lblQQ.Text = (string)LoadItemById(721284);
            // 
            // lblPhone
            // 
            lblPhone.AutoSize = true;
            lblPhone.Location = new System.Drawing.Point(293, 74);
            lblPhone.Name = (string)LoadItemById(7710);
            lblPhone.Size = new System.Drawing.Size(91, 14);
            lblPhone.TabIndex = 127;
            lblPhone.Text = (string)LoadItemById(721320);
            // 
            // txtPhone
            // 
            txtPhone.Location = new System.Drawing.Point(413, 71);
            txtPhone.Name = (string)LoadItemById(154112);
            txtPhone.Size = new System.Drawing.Size(200, 22);
            txtPhone.TabIndex = 119;
            // 
            // lblCategory
            // 
            lblCategory.AutoSize = true;
            lblCategory.Location = new System.Drawing.Point(-3, 186);
            lblCategory.Name = (string)LoadItemById(7846);
            lblCategory.Size = new System.Drawing.Size(67, 14);
            lblCategory.TabIndex = 122;
            lblCategory.Text = (string)LoadItemById(187830);
            // 
            // txtQQ
            // 
            txtQQ.Location = new System.Drawing.Point(413, 99);
            txtQQ.Name = (string)LoadItemById(187606);
            txtQQ.Size = new System.Drawing.Size(200, 22);
            txtQQ.TabIndex = 121;
            // 
            // lblSource
            // 
            lblSource.AutoSize = true;
            lblSource.Location = new System.Drawing.Point(-3, 156);
            lblSource.Name = (string)LoadItemById(7880);
            lblSource.Size = new System.Drawing.Size(67, 14);
            lblSource.TabIndex = 120;
            lblSource.Text = (string)LoadItemById(187844);
            // 
            // lblPersonInCharge
            // 
            lblPersonInCharge.AutoSize = true;
            lblPersonInCharge.Location = new System.Drawing.Point(-3, 127);
            lblPersonInCharge.Name = (string)LoadItemById(7978);
            lblPersonInCharge.Size = new System.Drawing.Size(67, 14);
            lblPersonInCharge.TabIndex = 116;
            lblPersonInCharge.Text = (string)LoadItemById(190148);
            // 
            // txtName
            // 
            txtName.Location = new System.Drawing.Point(81, 67);
            txtName.Name = (string)LoadItemById(187884);
            txtName.Size = new System.Drawing.Size(210, 22);
            txtName.TabIndex = 112;
            // 
            // lblName
            // 
            lblName.AutoSize = true;
            lblName.Location = new System.Drawing.Point(-3, 70);
            lblName.Name = (string)LoadItemById(7948);
            lblName.Size = new System.Drawing.Size(67, 14);
            lblName.TabIndex = 111;
            lblName.Text = (string)LoadItemById(187870);
            // 
            // ucSLFPLabel
            // 
            ucSLFPLabel.AutoScroll = true;
            ucSLFPLabel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            ucSLFPLabel.Controls.Add(butToolbarAction);
            ucSLFPLabel.Dock = System.Windows.Forms.DockStyle.Top;
            ucSLFPLabel.Font = new System.Drawing.Font((string)LoadItemById(8582), 9F);
            ucSLFPLabel.Location = new System.Drawing.Point(0, 0);
            ucSLFPLabel.Name = (string)LoadItemById(721354);
            ucSLFPLabel.Size = new System.Drawing.Size(615, 38);
            ucSLFPLabel.TabIndex = 139;
            // 
            // butToolbarAction
            // 
            butToolbarAction.AutoSize = true;
            butToolbarAction.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            butToolbarAction.Location = new System.Drawing.Point(1, 0);
            butToolbarAction.Margin = new System.Windows.Forms.Padding(1, 0, 1, 0);
            butToolbarAction.Name = (string)LoadItemById(721380);
            butToolbarAction.Size = new System.Drawing.Size(75, 24);
            butToolbarAction.TabIndex = 1;
            butToolbarAction.Text = (string)LoadItemById(191216);
            butToolbarAction.UseVisualStyleBackColor = true;
            // 
            // imageListIcon
            // 
            imageListIcon.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject((string)LoadItemById(721400))));
            imageListIcon.TransparentColor = System.Drawing.Color.Transparent;
            if (imageListIcon.Images.Count > 0) { // its images are not in the repo (empty .resx): no keys to name
            imageListIcon.Images.SetKeyName(0, (string)LoadItemById(185222));
            }
            // 
            // butClientType
            // 
            butClientType.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            butClientType.ForeColor = System.Drawing.Color.Blue;
            butClientType.Image = ((System.Drawing.Image)(resources.GetObject((string)LoadItemById(721448))));
            butClientType.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            butClientType.Location = new System.Drawing.Point(413, 39);
            butClientType.Name = (string)LoadItemById(721146);
            butClientType.Size = new System.Drawing.Size(200, 30);
            butClientType.TabIndex = 140;
            butClientType.Text = (string)LoadItemById(197042);
            butClientType.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            butClientType.UseVisualStyleBackColor = true;
            // 
            // lblClientType
            // 
            lblClientType.AutoSize = true;
            lblClientType.Location = new System.Drawing.Point(293, 45);
            lblClientType.Name = (string)LoadItemById(7738);
            lblClientType.Size = new System.Drawing.Size(91, 14);
            lblClientType.TabIndex = 141;
            lblClientType.Text = (string)LoadItemById(721490);
            // 
            // lblFooterValue2
            // 
            lblFooterValue2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            lblFooterValue2.AutoSize = true;
            lblFooterValue2.Location = new System.Drawing.Point(249, 327);
            lblFooterValue2.Margin = new System.Windows.Forms.Padding(0);
            lblFooterValue2.Name = (string)LoadItemById(577944);
            lblFooterValue2.Size = new System.Drawing.Size(74, 14);
            lblFooterValue2.TabIndex = 145;
            lblFooterValue2.Text = (string)LoadItemById(193592);
            // 
            // lblFooterCaption2
            // 
            lblFooterCaption2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            lblFooterCaption2.AutoSize = true;
            lblFooterCaption2.Location = new System.Drawing.Point(167, 327);
            lblFooterCaption2.Margin = new System.Windows.Forms.Padding(0);
            lblFooterCaption2.Name = (string)LoadItemById(41164);
            lblFooterCaption2.Size = new System.Drawing.Size(59, 14);
            lblFooterCaption2.TabIndex = 144;
            lblFooterCaption2.Text = (string)LoadItemById(721516);
            // 
            // lblFooterValue1
            // 
            lblFooterValue1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            lblFooterValue1.AutoSize = true;
            lblFooterValue1.Location = new System.Drawing.Point(65, 327);
            lblFooterValue1.Margin = new System.Windows.Forms.Padding(0);
            lblFooterValue1.Name = (string)LoadItemById(577906);
            lblFooterValue1.Size = new System.Drawing.Size(62, 14);
            lblFooterValue1.TabIndex = 143;
            lblFooterValue1.Text = (string)LoadItemById(10522);
            // 
            // lblFooterCaption1
            // 
            lblFooterCaption1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            lblFooterCaption1.AutoSize = true;
            lblFooterCaption1.Location = new System.Drawing.Point(1, 327);
            lblFooterCaption1.Margin = new System.Windows.Forms.Padding(0);
            lblFooterCaption1.Name = (string)LoadItemById(156592);
            lblFooterCaption1.Size = new System.Drawing.Size(47, 14);
            lblFooterCaption1.TabIndex = 142;
            lblFooterCaption1.Text = (string)LoadItemById(721530);
            // 
            // InputValidation
            // 
            InputValidation.ContainerControl = this;
            // 
            // butClientAuthorizeInFo
            // 
            butClientAuthorizeInFo.Image = ((System.Drawing.Image)(resources.GetObject((string)LoadItemById(721542))));
            butClientAuthorizeInFo.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            butClientAuthorizeInFo.Location = new System.Drawing.Point(0, 262);
            butClientAuthorizeInFo.Name = (string)LoadItemById(721176);
            butClientAuthorizeInFo.Size = new System.Drawing.Size(77, 32);
            butClientAuthorizeInFo.TabIndex = 88;
            butClientAuthorizeInFo.Text = (string)LoadItemById(641224);
            butClientAuthorizeInFo.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            butClientAuthorizeInFo.UseVisualStyleBackColor = true;
            // 
            // lblBaiduLingYin
            // 
            lblBaiduLingYin.AutoSize = true;
            lblBaiduLingYin.Location = new System.Drawing.Point(-3, 214);
            lblBaiduLingYin.Name = (string)LoadItemById(721602);
            lblBaiduLingYin.Size = new System.Drawing.Size(115, 14);
            lblBaiduLingYin.TabIndex = 111;
            lblBaiduLingYin.Text = (string)LoadItemById(188644);
            // 
            // txtBaiduLingYinCallBackUrl
            // 
            txtBaiduLingYinCallBackUrl.Location = new System.Drawing.Point(157, 211);
            txtBaiduLingYinCallBackUrl.Name = (string)LoadItemById(188666);
            txtBaiduLingYinCallBackUrl.Size = new System.Drawing.Size(456, 22);
            txtBaiduLingYinCallBackUrl.TabIndex = 112;
            // 
            // UCClientInFoEdit
            // 
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            AutoScroll = true;
            BackColor = System.Drawing.Color.White;
            Controls.Add(butClientType);
            Controls.Add(txtCard);
            Controls.Add(lblHint);
            Controls.Add(cmbStatus);
            Controls.Add(cmbSex);
            Controls.Add(txtComment);
            Controls.Add(txtAddress);
            Controls.Add(txtOtherContacts);
            Controls.Add(cmbCategory);
            Controls.Add(cmbSource);
            Controls.Add(cmbPersonInCharge);
            Controls.Add(txtWeiXin);
            Controls.Add(txtPhone);
            Controls.Add(txtQQ);
            Controls.Add(txtBaiduLingYinCallBackUrl);
            Controls.Add(txtName);
            Controls.Add(butClientAuthorizeInFo);
            Controls.Add(lblFooterValue2);
            Controls.Add(lblFooterValue1);
            Controls.Add(ucSLFPLabel);
            Controls.Add(panelBottom);
            Controls.Add(lblStatus);
            Controls.Add(lblSex);
            Controls.Add(lblAddress);
            Controls.Add(lblOtherContacts);
            Controls.Add(lblCard);
            Controls.Add(lblComment);
            Controls.Add(lblWeiXin);
            Controls.Add(lblQQ);
            Controls.Add(lblPhone);
            Controls.Add(lblCategory);
            Controls.Add(lblSource);
            Controls.Add(lblBaiduLingYin);
            Controls.Add(lblPersonInCharge);
            Controls.Add(lblName);
            Controls.Add(lblFooterCaption2);
            Controls.Add(lblFooterCaption1);
            Controls.Add(lblClientType);
            Name = (string)LoadItemById(721636);
            Size = new System.Drawing.Size(615, 374);
            panelBottom.ResumeLayout(false);
            panelBottom.PerformLayout();
            ucSLFPLabel.ResumeLayout(false);
            ucSLFPLabel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(InputValidation)).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
