using System.Collections.Generic;
using System.Windows.Forms;

namespace CRM.Manage
{
    /// <summary>
    /// 客户化标签配置-布局设计
    /// </summary>
    public partial class ClientLabelConfigManage : CRMFormBase
    {

        /// <summary>
        /// 初始化
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ClientLabelConfigManage));
            this.toolStrip = new System.Windows.Forms.ToolStrip();
            this.PreviousButton = new System.Windows.Forms.ToolStripButton();
            this.separator1 = new System.Windows.Forms.ToolStripSeparator();
            this.NextButton = new System.Windows.Forms.ToolStripButton();
            this.separator2 = new System.Windows.Forms.ToolStripSeparator();
            this.actionButton1 = new System.Windows.Forms.ToolStripButton();
            this.separator3 = new System.Windows.Forms.ToolStripSeparator();
            this.AddButton = new System.Windows.Forms.ToolStripButton();
            this.separator4 = new System.Windows.Forms.ToolStripSeparator();
            this.actionButton2 = new System.Windows.Forms.ToolStripButton();
            this.separator5 = new System.Windows.Forms.ToolStripSeparator();
            this.actionButton3 = new System.Windows.Forms.ToolStripButton();
            this.separator6 = new System.Windows.Forms.ToolStripSeparator();
            this.editButton = new System.Windows.Forms.ToolStripButton();
            this.separator7 = new System.Windows.Forms.ToolStripSeparator();
            this.actionButton4 = new System.Windows.Forms.ToolStripButton();
            this.separator8 = new System.Windows.Forms.ToolStripSeparator();
            this.mainSplit = new System.Windows.Forms.SplitContainer();
            this.ConfigTree = new System.Windows.Forms.TreeView();
            this.treeImages = new System.Windows.Forms.ImageList(this.components);
            this.idTextBox = new System.Windows.Forms.TextBox();
            this.detailGroup = new System.Windows.Forms.GroupBox();
            this.HintLabel = new System.Windows.Forms.Label();
            this.hintCaptionLabel = new System.Windows.Forms.Label();
            this.DisabledRadio = new System.Windows.Forms.RadioButton();
            this.EnabledRadio = new System.Windows.Forms.RadioButton();
            this.OrderUpDown = new System.Windows.Forms.NumericUpDown();
            this.orderCaptionLabel = new System.Windows.Forms.Label();
            this.StatusLabel = new System.Windows.Forms.Label();
            this.statusCaptionLabel = new System.Windows.Forms.Label();
            this.TitleLabel = new System.Windows.Forms.Label();
            this.CodeLabel = new System.Windows.Forms.Label();
            this.codeCaptionLabel = new System.Windows.Forms.Label();
            this.titleCaptionLabel = new System.Windows.Forms.Label();
            this.stateCaptionLabel = new System.Windows.Forms.Label();
            this.NameTextBox = new System.Windows.Forms.TextBox();
            this.PrefixLabel = new System.Windows.Forms.Label();
            this.ValueTextBox = new System.Windows.Forms.TextBox();
            this.valueCaptionLabel = new System.Windows.Forms.Label();
            this.colorDialog = new System.Windows.Forms.ColorDialog();
            this.toolStrip.SuspendLayout();
            this.mainSplit.Panel1.SuspendLayout();
            this.mainSplit.Panel2.SuspendLayout();
            this.mainSplit.SuspendLayout();
            this.detailGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.OrderUpDown)).BeginInit();
            this.SuspendLayout();
            // 
            // toolStrip
            // 
            this.toolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip.ImageScalingSize = new System.Drawing.Size(24, 24);
            this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.PreviousButton,
            this.separator1,
            this.NextButton,
            this.separator2,
            this.actionButton1,
            this.separator3,
            this.AddButton,
            this.separator4,
            this.actionButton2,
            this.separator5,
            this.actionButton3,
            this.separator6,
            this.editButton,
            this.separator7,
            this.actionButton4,
            this.separator8});
            this.toolStrip.Location = new System.Drawing.Point(0, 0);
            this.toolStrip.Name = GetLookupItem(6004);
            this.toolStrip.Size = new System.Drawing.Size(626, 31);
            this.toolStrip.TabIndex = 0;
            this.toolStrip.Text = GetLookupItem(4814);
            // 
            // PreviousButton
            // 
            this.PreviousButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.PreviousButton.Image = GetPreviousButtonImage();
            this.PreviousButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.PreviousButton.ImageTransparentColor = GetToolTransparentColor();
            this.PreviousButton.Name = GetLookupItem(10752);
            this.PreviousButton.Size = new System.Drawing.Size(23, 28);
            this.PreviousButton.Text = GetLookupItem(10778);
            // 
            // separator1
            // 
            this.separator1.Name = GetLookupItem(11172);
            this.separator1.Size = new System.Drawing.Size(6, 31);
            // 
            // NextButton
            // 
            this.NextButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.NextButton.Image = GetNextButtonImage();
            this.NextButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.NextButton.ImageTransparentColor = GetToolTransparentColor();
            this.NextButton.Name = GetLookupItem(10982);
            this.NextButton.Size = new System.Drawing.Size(23, 28);
            this.NextButton.Text = GetLookupItem(11012);
            // 
            // separator2
            // 
            this.separator2.Name = GetLookupItem(11060);
            this.separator2.Size = new System.Drawing.Size(6, 31);
            // 
            // actionButton1
            // 
            this.actionButton1.Image = ((System.Drawing.Image)(resources.GetObject(GetLookupItem(9708))));
            this.actionButton1.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.actionButton1.ImageTransparentColor = GetToolTransparentColor();
            this.actionButton1.Name = GetLookupItem(9638);
            this.actionButton1.Size = new System.Drawing.Size(68, 28);
            this.actionButton1.Text = GetLookupItem(269628);
            // 
            // separator3
            // 
            this.separator3.Name = GetLookupItem(5030);
            this.separator3.Size = new System.Drawing.Size(6, 31);
            // 
            // AddButton
            // 
            this.AddButton.Image = ((System.Drawing.Image)(resources.GetObject(GetLookupItem(9748))));
            this.AddButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.AddButton.ImageTransparentColor = GetToolTransparentColor();
            this.AddButton.Name = GetLookupItem(9658);
            this.AddButton.Size = new System.Drawing.Size(67, 28);
            this.AddButton.Text = GetLookupItem(269640);
            // 
            // separator4
            // 
            this.separator4.Name = GetLookupItem(8506);
            this.separator4.Size = new System.Drawing.Size(6, 31);
            // 
            // actionButton2
            // 
            this.actionButton2.Image = ((System.Drawing.Image)(resources.GetObject(GetLookupItem(11842))));
            this.actionButton2.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.actionButton2.ImageTransparentColor = GetToolTransparentColor();
            this.actionButton2.Name = GetLookupItem(11814);
            this.actionButton2.Size = new System.Drawing.Size(66, 28);
            this.actionButton2.Text = GetLookupItem(530754);
            // 
            // separator5
            // 
            this.separator5.Name = GetLookupItem(9962);
            this.separator5.Size = new System.Drawing.Size(6, 31);
            // 
            // actionButton3
            // 
            this.actionButton3.Image = ((System.Drawing.Image)(resources.GetObject(GetLookupItem(530766))));
            this.actionButton3.ImageTransparentColor = GetToolTransparentColor();
            this.actionButton3.Name = GetLookupItem(530804);
            this.actionButton3.Size = new System.Drawing.Size(64, 28);
            this.actionButton3.Text = GetLookupItem(530830);
            // 
            // separator6
            // 
            this.separator6.Name = GetLookupItem(207502);
            this.separator6.Size = new System.Drawing.Size(6, 31);
            // 
            // editButton
            // 
            this.editButton.Image = ((System.Drawing.Image)(resources.GetObject(GetLookupItem(530842))));
            this.editButton.ImageTransparentColor = GetToolTransparentColor();
            this.editButton.Name = GetLookupItem(191872);
            this.editButton.Size = new System.Drawing.Size(67, 28);
            this.editButton.Text = GetLookupItem(530880);
            // 
            // separator7
            // 
            this.separator7.Name = GetLookupItem(207414);
            this.separator7.Size = new System.Drawing.Size(6, 31);
            // 
            // actionButton4
            // 
            this.actionButton4.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.actionButton4.Image = ((System.Drawing.Image)(resources.GetObject(GetLookupItem(578708))));
            this.actionButton4.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.actionButton4.ImageTransparentColor = GetToolTransparentColor();
            this.actionButton4.Name = GetLookupItem(530892);
            this.actionButton4.Size = new System.Drawing.Size(59, 28);
            this.actionButton4.Text = GetLookupItem(530918);
            // 
            // separator8
            // 
            this.separator8.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.separator8.Name = GetLookupItem(4138);
            this.separator8.Size = new System.Drawing.Size(6, 31);
            // 
            // mainSplit
            // 
            this.mainSplit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainSplit.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.mainSplit.Location = new System.Drawing.Point(0, 31);
            this.mainSplit.Name = GetLookupItem(6342);
            this.mainSplit.Panel1.Controls.Add(this.ConfigTree);
            this.mainSplit.Panel1.Controls.Add(this.idTextBox);
            this.mainSplit.Panel2.Controls.Add(this.detailGroup);
            this.mainSplit.Size = new System.Drawing.Size(626, 330);
            this.mainSplit.SplitterDistance = 322;
            this.mainSplit.TabIndex = 1;
            // 
            // ConfigTree
            // 
            this.ConfigTree.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ConfigTree.ImageIndex = 1;
            this.ConfigTree.ImageList = this.treeImages;
            this.ConfigTree.Location = new System.Drawing.Point(0, 22);
            this.ConfigTree.Name = GetLookupItem(530950);
            this.ConfigTree.SelectedImageIndex = 2;
            this.ConfigTree.Size = new System.Drawing.Size(322, 308);
            this.ConfigTree.TabIndex = 2;
            // 
            // treeImages
            // 
            this.treeImages.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject(GetLookupItem(6650))));
            this.treeImages.TransparentColor = GetImageListTransparentColor();
            if (this.treeImages.Images.Count > 7) { // its images are not in the repo (empty .resx): no keys to name
            this.treeImages.Images.SetKeyName(0, GetLookupItem(191464));
            this.treeImages.Images.SetKeyName(1, GetLookupItem(185222));
            this.treeImages.Images.SetKeyName(2, GetLookupItem(191422));
            this.treeImages.Images.SetKeyName(3, GetLookupItem(531076));
            this.treeImages.Images.SetKeyName(4, GetLookupItem(192056));
            this.treeImages.Images.SetKeyName(5, GetLookupItem(531096));
            this.treeImages.Images.SetKeyName(6, GetLookupItem(531140));
            this.treeImages.Images.SetKeyName(7, GetLookupItem(531186));
            }
            // 
            // idTextBox
            // 
            this.idTextBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.idTextBox.Location = new System.Drawing.Point(0, 0);
            this.idTextBox.Name = GetLookupItem(531206);
            this.idTextBox.Size = new System.Drawing.Size(322, 22);
            this.idTextBox.TabIndex = 1;
            // 
            // detailGroup
            // 
            this.detailGroup.Controls.Add(this.HintLabel);
            this.detailGroup.Controls.Add(this.hintCaptionLabel);
            this.detailGroup.Controls.Add(this.DisabledRadio);
            this.detailGroup.Controls.Add(this.EnabledRadio);
            this.detailGroup.Controls.Add(this.OrderUpDown);
            this.detailGroup.Controls.Add(this.orderCaptionLabel);
            this.detailGroup.Controls.Add(this.StatusLabel);
            this.detailGroup.Controls.Add(this.statusCaptionLabel);
            this.detailGroup.Controls.Add(this.TitleLabel);
            this.detailGroup.Controls.Add(this.CodeLabel);
            this.detailGroup.Controls.Add(this.codeCaptionLabel);
            this.detailGroup.Controls.Add(this.titleCaptionLabel);
            this.detailGroup.Controls.Add(this.stateCaptionLabel);
            this.detailGroup.Controls.Add(this.NameTextBox);
            this.detailGroup.Controls.Add(this.PrefixLabel);
            this.detailGroup.Controls.Add(this.ValueTextBox);
            this.detailGroup.Controls.Add(this.valueCaptionLabel);
            this.detailGroup.Dock = System.Windows.Forms.DockStyle.Fill;
            this.detailGroup.Location = new System.Drawing.Point(0, 0);
            this.detailGroup.Name = GetLookupItem(10114);
            this.detailGroup.Size = new System.Drawing.Size(300, 330);
            this.detailGroup.TabIndex = 1;
            this.detailGroup.TabStop = false;
            this.detailGroup.Text = GetLookupItem(578746);
            // 
            // HintLabel
            // 
            this.HintLabel.AutoSize = true;
            this.HintLabel.ForeColor = GetHintForeColor();
            this.HintLabel.Location = new System.Drawing.Point(69, 43);
            this.HintLabel.Name = GetLookupItem(270096);
            this.HintLabel.Size = new System.Drawing.Size(0, 14);
            this.HintLabel.TabIndex = 9;
            // 
            // hintCaptionLabel
            // 
            this.hintCaptionLabel.AutoSize = true;
            this.hintCaptionLabel.ForeColor = GetHintForeColor();
            this.hintCaptionLabel.Location = new System.Drawing.Point(27, 43);
            this.hintCaptionLabel.Name = GetLookupItem(7948);
            this.hintCaptionLabel.Size = new System.Drawing.Size(34, 14);
            this.hintCaptionLabel.TabIndex = 10;
            this.hintCaptionLabel.Text = GetLookupItem(578762);
            // 
            // DisabledRadio
            // 
            this.DisabledRadio.AutoSize = true;
            this.DisabledRadio.ImageKey = GetLookupItem(191464);
            if (this.treeImages.Images.Count > 1) // its images are not in the repo (empty .resx): the radio shows none
                this.DisabledRadio.ImageList = this.treeImages;
            this.DisabledRadio.Location = new System.Drawing.Point(167, 18);
            this.DisabledRadio.Name = GetLookupItem(578772);
            this.DisabledRadio.Padding = new System.Windows.Forms.Padding(2, 2, 2, 4);
            this.DisabledRadio.Size = new System.Drawing.Size(93, 24);
            this.DisabledRadio.TabIndex = 8;
            this.DisabledRadio.Text = GetLookupItem(578790);
            this.DisabledRadio.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
            this.DisabledRadio.UseVisualStyleBackColor = true;
            // 
            // EnabledRadio
            // 
            this.EnabledRadio.AutoSize = true;
            this.EnabledRadio.Checked = true;
            this.EnabledRadio.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.EnabledRadio.ImageIndex = 1;
            if (this.treeImages.Images.Count > 1) // its images are not in the repo (empty .resx): the radio shows none
                this.EnabledRadio.ImageList = this.treeImages;
            this.EnabledRadio.Location = new System.Drawing.Point(68, 17);
            this.EnabledRadio.Name = GetLookupItem(578802);
            this.EnabledRadio.Padding = new System.Windows.Forms.Padding(2, 2, 2, 4);
            this.EnabledRadio.Size = new System.Drawing.Size(93, 24);
            this.EnabledRadio.TabIndex = 8;
            this.EnabledRadio.TabStop = true;
            this.EnabledRadio.Text = GetLookupItem(578818);
            this.EnabledRadio.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
            this.EnabledRadio.UseVisualStyleBackColor = true;
            // 
            // OrderUpDown
            // 
            this.OrderUpDown.Location = new System.Drawing.Point(68, 221);
            this.OrderUpDown.Maximum = new decimal(new int[] {
            999999,
            0,
            0,
            0});
            this.OrderUpDown.Name = GetLookupItem(578830);
            this.OrderUpDown.Size = new System.Drawing.Size(107, 22);
            this.OrderUpDown.TabIndex = 7;
            // 
            // orderCaptionLabel
            // 
            this.orderCaptionLabel.AutoSize = true;
            this.orderCaptionLabel.Location = new System.Drawing.Point(27, 224);
            this.orderCaptionLabel.Name = GetLookupItem(7880);
            this.orderCaptionLabel.Size = new System.Drawing.Size(43, 14);
            this.orderCaptionLabel.TabIndex = 6;
            this.orderCaptionLabel.Text = GetLookupItem(396084);
            // 
            // StatusLabel
            // 
            this.StatusLabel.AutoSize = true;
            this.StatusLabel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.StatusLabel.Image = ((System.Drawing.Image)(resources.GetObject(GetLookupItem(531498))));
            this.StatusLabel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.StatusLabel.Location = new System.Drawing.Point(68, 245);
            this.StatusLabel.Name = GetLookupItem(531540);
            this.StatusLabel.Padding = new System.Windows.Forms.Padding(3);
            this.StatusLabel.Size = new System.Drawing.Size(107, 22);
            this.StatusLabel.TabIndex = 3;
            this.StatusLabel.Text = GetLookupItem(531570);
            this.StatusLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // statusCaptionLabel
            // 
            this.statusCaptionLabel.AutoSize = true;
            this.statusCaptionLabel.Location = new System.Drawing.Point(3, 248);
            this.statusCaptionLabel.Name = GetLookupItem(8118);
            this.statusCaptionLabel.Size = new System.Drawing.Size(67, 14);
            this.statusCaptionLabel.TabIndex = 5;
            this.statusCaptionLabel.Text = GetLookupItem(531596);
            // 
            // TitleLabel
            // 
            this.TitleLabel.AutoSize = true;
            this.TitleLabel.Location = new System.Drawing.Point(65, 272);
            this.TitleLabel.Name = GetLookupItem(184052);
            this.TitleLabel.Size = new System.Drawing.Size(0, 14);
            this.TitleLabel.TabIndex = 3;
            // 
            // CodeLabel
            // 
            this.CodeLabel.AutoSize = true;
            this.CodeLabel.Location = new System.Drawing.Point(65, 297);
            this.CodeLabel.Name = GetLookupItem(184090);
            this.CodeLabel.Size = new System.Drawing.Size(0, 14);
            this.CodeLabel.TabIndex = 3;
            // 
            // codeCaptionLabel
            // 
            this.codeCaptionLabel.AutoSize = true;
            this.codeCaptionLabel.Location = new System.Drawing.Point(3, 297);
            this.codeCaptionLabel.Name = GetLookupItem(7978);
            this.codeCaptionLabel.Size = new System.Drawing.Size(67, 14);
            this.codeCaptionLabel.TabIndex = 3;
            this.codeCaptionLabel.Text = GetLookupItem(531610);
            // 
            // titleCaptionLabel
            // 
            this.titleCaptionLabel.AutoSize = true;
            this.titleCaptionLabel.Location = new System.Drawing.Point(15, 272);
            this.titleCaptionLabel.Name = GetLookupItem(7710);
            this.titleCaptionLabel.Size = new System.Drawing.Size(55, 14);
            this.titleCaptionLabel.TabIndex = 2;
            this.titleCaptionLabel.Text = GetLookupItem(531624);
            // 
            // stateCaptionLabel
            // 
            this.stateCaptionLabel.AutoSize = true;
            this.stateCaptionLabel.Location = new System.Drawing.Point(3, 22);
            this.stateCaptionLabel.Name = GetLookupItem(7914);
            this.stateCaptionLabel.Size = new System.Drawing.Size(67, 14);
            this.stateCaptionLabel.TabIndex = 2;
            this.stateCaptionLabel.Text = GetLookupItem(578862);
            // 
            // NameTextBox
            // 
            this.NameTextBox.Location = new System.Drawing.Point(68, 111);
            this.NameTextBox.Multiline = true;
            this.NameTextBox.Name = GetLookupItem(7152);
            this.NameTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.NameTextBox.Size = new System.Drawing.Size(226, 104);
            this.NameTextBox.TabIndex = 2;
            // 
            // PrefixLabel
            // 
            this.PrefixLabel.AutoSize = true;
            this.PrefixLabel.Location = new System.Drawing.Point(27, 115);
            this.PrefixLabel.Name = GetLookupItem(578876);
            this.PrefixLabel.Size = new System.Drawing.Size(43, 14);
            this.PrefixLabel.TabIndex = 0;
            this.PrefixLabel.Text = GetLookupItem(578638);
            // 
            // ValueTextBox
            // 
            this.ValueTextBox.Location = new System.Drawing.Point(68, 83);
            this.ValueTextBox.Name = GetLookupItem(206718);
            this.ValueTextBox.Size = new System.Drawing.Size(226, 22);
            this.ValueTextBox.TabIndex = 1;
            // 
            // valueCaptionLabel
            // 
            this.valueCaptionLabel.AutoSize = true;
            this.valueCaptionLabel.Location = new System.Drawing.Point(27, 87);
            this.valueCaptionLabel.Name = GetLookupItem(7738);
            this.valueCaptionLabel.Size = new System.Drawing.Size(43, 14);
            this.valueCaptionLabel.TabIndex = 0;
            this.valueCaptionLabel.Text = GetLookupItem(531636);
            // 
            // ClientLabelConfigManage
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = GetWhiteColor();
            this.ClientSize = new System.Drawing.Size(626, 361);
            this.Controls.Add(this.mainSplit);
            this.Controls.Add(this.toolStrip);
            SetFormBoxFlag(this, false);
            this.Name = GetLookupItem(578900);
            SetFormShowFlag(this, false);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = GetLookupItem(578950);
            this.toolStrip.ResumeLayout(false);
            this.toolStrip.PerformLayout();
            this.mainSplit.Panel1.ResumeLayout(false);
            this.mainSplit.Panel1.PerformLayout();
            this.mainSplit.Panel2.ResumeLayout(false);
            this.mainSplit.ResumeLayout(false);
            this.detailGroup.ResumeLayout(false);
            this.detailGroup.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.OrderUpDown)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
