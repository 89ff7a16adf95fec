using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace CRM.Manage
{
    public partial class ExtendItemConfigManage : CRMFormBase
    {
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ExtendItemConfigManage));
            this.imageList = new ImageList(this.components);
            this.toolStrip = new ToolStrip();
            this.newButton = new ToolStripButton();
            this.toolStripSeparator = new ToolStripSeparator();
            this.editButton = new ToolStripButton();
            this.toolButton1 = new ToolStripButton();
            this.deleteButton = new ToolStripButton();
            this.toolButton2 = new ToolStripButton();
            this.toolButton3 = new ToolStripButton();
            this.SaveButton = new ToolStripButton();
            this.toolButton4 = new ToolStripButton();
            this.splitContainer = new SplitContainer();
            this.ItemTree = new TreeView();
            this.NameTextBox = new TextBox();
            this.detailGroupBox = new GroupBox();
            this.saveButton = new Button();
            this.cancelButton = new Button();
            this.noteLabel = new Label();
            this.TypeComboBox = new ComboBox();
            this.CodeTextBox = new TextBox();
            this.codeLabel = new Label();
            this.typeLabel = new Label();
            this.EnabledCheckBox = new CheckBox();
            this.captionLabel = new Label();
            this.valueLabel = new Label();
            this.valueTitleLabel = new Label();
            this.captionTitleLabel = new Label();
            this.DisplayNameTextBox = new TextBox();
            this.displayNameLabel = new Label();
            this.SuspendControlLayout(this.toolStrip);
            this.SuspendControlLayout(this.GetSplitPanel1(this.splitContainer));
            this.SuspendControlLayout(this.GetSplitPanel2(this.splitContainer));
            this.SuspendControlLayout(this.splitContainer);
            this.SuspendControlLayout(this.detailGroupBox);
            this.SuspendLayoutForControl(this);

            this.SetImageListStream(this.imageList, (ImageListStreamer)this.GetResourceObject(resources, this.LookupByIndex(6650)));
            this.SetImageListTransparentColor(this.imageList, this.GetTransparentColor());
            this.SetImageKeyName(this.GetImageListImages(this.imageList), 0, this.LookupByIndex(852706));
            this.SetImageKeyName(this.GetImageListImages(this.imageList), 1, this.LookupByIndex(852760));
            this.SetImageKeyName(this.GetImageListImages(this.imageList), 2, this.LookupByIndex(191422));
            this.SetImageKeyName(this.GetImageListImages(this.imageList), 3, this.LookupByIndex(531076));
            this.SetImageKeyName(this.GetImageListImages(this.imageList), 4, this.LookupByIndex(192056));
            this.SetImageKeyName(this.GetImageListImages(this.imageList), 5, this.LookupByIndex(531096));
            this.SetImageKeyName(this.GetImageListImages(this.imageList), 6, this.LookupByIndex(531140));
            this.SetImageKeyName(this.GetImageListImages(this.imageList), 7, this.LookupByIndex(531186));

            this.SetToolStripGripStyle(this.toolStrip, ToolStripGripStyle.Hidden);
            this.SetToolStripImageScalingSize(this.toolStrip, new Size(24, 24));
            this.AddToolStripItems(this.GetToolStripItems(this.toolStrip), new ToolStripItem[] { this.newButton, this.toolStripSeparator, this.editButton, this.toolButton1, this.deleteButton, this.toolButton2, this.toolButton3, this.SaveButton, this.toolButton4 });
            this.SetControlLocation(this.toolStrip, new Point(0, 0));
            this.SetControlName(this.toolStrip, this.LookupByIndex(6004));
            this.SetControlSize(this.toolStrip, new Size(584, 31));
            this.SetTabIndex(this.toolStrip, 2);
            this.SetControlText(this.toolStrip, this.LookupByIndex(4814));

            this.SetItemDisplayStyle(this.newButton, ToolStripItemDisplayStyle.Image);
            this.SetItemImage(this.newButton, this.GetNewButtonImage());
            this.SetItemImageScaling(this.newButton, ToolStripItemImageScaling.None);
            this.SetItemImageTransparentColor(this.newButton, this.GetItemTransparentColor());
            this.SetItemName(this.newButton, this.LookupByIndex(10752));
            this.SetItemSize(this.newButton, new Size(23, 28));
            this.SetItemText(this.newButton, this.LookupByIndex(419140));

            this.SetItemName(this.toolStripSeparator, this.LookupByIndex(5030));
            this.SetItemSize(this.toolStripSeparator, new Size(6, 31));

            this.SetItemDisplayStyle(this.editButton, ToolStripItemDisplayStyle.Image);
            this.SetItemImage(this.editButton, this.GetEditButtonImage());
            this.SetItemImageScaling(this.editButton, ToolStripItemImageScaling.None);
            this.SetItemImageTransparentColor(this.editButton, this.GetItemTransparentColor());
            this.SetItemName(this.editButton, this.LookupByIndex(10982));
            this.SetItemSize(this.editButton, new Size(23, 28));
            this.SetItemText(this.editButton, this.LookupByIndex(419160));

            this.SetItemImage(this.toolButton1, (Image)this.GetResourceObject(resources, this.LookupByIndex(9708)));
            this.SetItemImageScaling(this.toolButton1, ToolStripItemImageScaling.None);
            this.SetItemImageTransparentColor(this.toolButton1, this.GetItemTransparentColor());
            this.SetItemName(this.toolButton1, this.LookupByIndex(9638));
            this.SetItemSize(this.toolButton1, new Size(68, 28));
            this.SetItemText(this.toolButton1, this.LookupByIndex(269628));

            this.SetItemImage(this.deleteButton, (Image)this.GetResourceObject(resources, this.LookupByIndex(9748)));
            this.SetItemImageScaling(this.deleteButton, ToolStripItemImageScaling.None);
            this.SetItemImageTransparentColor(this.deleteButton, this.GetItemTransparentColor());
            this.SetItemName(this.deleteButton, this.LookupByIndex(9658));
            this.SetItemSize(this.deleteButton, new Size(67, 28));
            this.SetItemText(this.deleteButton, this.LookupByIndex(269640));

            this.SetItemImage(this.toolButton2, (Image)this.GetResourceObject(resources, this.LookupByIndex(11842)));
            this.SetItemImageScaling(this.toolButton2, ToolStripItemImageScaling.None);
            this.SetItemImageTransparentColor(this.toolButton2, this.GetItemTransparentColor());
            this.SetItemName(this.toolButton2, this.LookupByIndex(11814));
            this.SetItemSize(this.toolButton2, new Size(66, 28));
            this.SetItemText(this.toolButton2, this.LookupByIndex(530754));

            this.SetItemImage(this.toolButton3, (Image)this.GetResourceObject(resources, this.LookupByIndex(530766)));
            this.SetItemImageTransparentColor(this.toolButton3, this.GetItemTransparentColor());
            this.SetItemName(this.toolButton3, this.LookupByIndex(530804));
            this.SetItemSize(this.toolButton3, new Size(64, 28));
            this.SetItemText(this.toolButton3, this.LookupByIndex(530830));

            this.SetItemImage(this.SaveButton, (Image)this.GetResourceObject(resources, this.LookupByIndex(530842)));
            this.SetItemImageTransparentColor(this.SaveButton, this.GetItemTransparentColor());
            this.SetItemName(this.SaveButton, this.LookupByIndex(191872));
            this.SetItemSize(this.SaveButton, new Size(67, 28));
            this.SetItemText(this.SaveButton, this.LookupByIndex(530880));

            this.SetItemAlignment(this.toolButton4, ToolStripItemAlignment.Right);
            this.SetItemStyle(this.toolButton4, this.GetToolButton4Style());
            this.SetItemImage(this.toolButton4, this.GetToolButton4Image());
            this.SetItemImageScaling(this.toolButton4, ToolStripItemImageScaling.None);
            this.SetItemImageTransparentColor(this.toolButton4, this.GetItemTransparentColor());
            this.SetItemName(this.toolButton4, this.LookupByIndex(530892));
            this.SetItemSize(this.toolButton4, new Size(59, 28));
            this.SetItemText(this.toolButton4, this.LookupByIndex(530918));
            this.SetItemToolTipText(this.toolButton4, this.LookupByIndex(530930));

            this.SetSplitContainerDock(this.splitContainer, DockStyle.Fill);
            this.SetFixedPanel(this.splitContainer, FixedPanel.Panel2);
            this.SetControlLocation(this.splitContainer, new Point(0, 31));
            this.SetControlName(this.splitContainer, this.LookupByIndex(6342));
            this.AddControl(this.GetControls(this.GetSplitPanel1(this.splitContainer)), this.ItemTree);
            this.AddControl(this.GetControls(this.GetSplitPanel1(this.splitContainer)), this.NameTextBox);
            this.AddControl(this.GetControls(this.GetSplitPanel2(this.splitContainer)), this.detailGroupBox);
            this.SetControlSize(this.splitContainer, new Size(584, 331));
            this.SetSplitterDistance(this.splitContainer, 324);
            this.SetTabIndex(this.splitContainer, 3);

            this.SetControlDock(this.ItemTree, DockStyle.Fill);
            this.SetImageIndex(this.ItemTree, 1);
            this.SetTreeImageList(this.ItemTree, this.imageList);
            this.SetControlLocation(this.ItemTree, new Point(0, 22));
            this.SetControlName(this.ItemTree, this.LookupByIndex(530950));
            this.SetSelectedImageIndex(this.ItemTree, 2);
            this.SetControlSize(this.ItemTree, new Size(324, 309));
            this.SetTabIndex(this.ItemTree, 3);

            this.SetControlDock(this.NameTextBox, DockStyle.Top);
            this.SetControlLocation(this.NameTextBox, new Point(0, 0));
            this.SetControlName(this.NameTextBox, this.LookupByIndex(531206));
            this.SetControlSize(this.NameTextBox, new Size(324, 22));
            this.SetTabIndex(this.NameTextBox, 2);

            this.AddControl(this.GetControls(this.detailGroupBox), this.saveButton);
            this.AddControl(this.GetControls(this.detailGroupBox), this.cancelButton);
            this.AddControl(this.GetControls(this.detailGroupBox), this.noteLabel);
            this.AddControl(this.GetControls(this.detailGroupBox), this.TypeComboBox);
            this.AddControl(this.GetControls(this.detailGroupBox), this.CodeTextBox);
            this.AddControl(this.GetControls(this.detailGroupBox), this.codeLabel);
            this.AddControl(this.GetControls(this.detailGroupBox), this.typeLabel);
            this.AddControl(this.GetControls(this.detailGroupBox), this.EnabledCheckBox);
            this.AddControl(this.GetControls(this.detailGroupBox), this.captionLabel);
            this.AddControl(this.GetControls(this.detailGroupBox), this.valueLabel);
            this.AddControl(this.GetControls(this.detailGroupBox), this.valueTitleLabel);
            this.AddControl(this.GetControls(this.detailGroupBox), this.captionTitleLabel);
            this.AddControl(this.GetControls(this.detailGroupBox), this.DisplayNameTextBox);
            this.AddControl(this.GetControls(this.detailGroupBox), this.displayNameLabel);
            this.SetControlDock(this.detailGroupBox, DockStyle.Fill);
            this.SetControlLocation(this.detailGroupBox, new Point(0, 0));
            this.SetControlName(this.detailGroupBox, this.LookupByIndex(10114));
            this.SetControlSize(this.detailGroupBox, new Size(256, 331));
            this.SetTabIndex(this.detailGroupBox, 1);
            this.SetTabStop(this.detailGroupBox, false);
            this.SetControlText(this.detailGroupBox, this.LookupByIndex(852822));

            this.SetButtonImage(this.saveButton, (Image)this.GetResourceObject(resources, this.LookupByIndex(531370)));
            this.SetControlLocation(this.saveButton, new Point(9, 141));
            this.SetControlName(this.saveButton, this.LookupByIndex(531410));
            this.SetControlSize(this.saveButton, new Size(29, 29));
            this.SetTabIndex(this.saveButton, 14);
            this.SetUseVisualStyleBackColor(this.saveButton, true);

            this.SetButtonImage(this.cancelButton, (Image)this.GetResourceObject(resources, this.LookupByIndex(531438)));
            this.SetControlLocation(this.cancelButton, new Point(9, 106));
            this.SetControlName(this.cancelButton, this.LookupByIndex(531474));
            this.SetControlSize(this.cancelButton, new Size(29, 29));
            this.SetTabIndex(this.cancelButton, 13);
            this.SetUseVisualStyleBackColor(this.cancelButton, true);

            this.SetAutoSize(this.noteLabel, true);
            this.SetControlStyle(this.noteLabel, this.GetNoteLabelStyle());
            this.SetControlLocation(this.noteLabel, new Point(9, 239));
            this.SetControlName(this.noteLabel, this.LookupByIndex(7948));
            this.SetControlSize(this.noteLabel, new Size(247, 28));
            this.SetTabIndex(this.noteLabel, 12);
            this.SetControlText(this.noteLabel, this.LookupByIndex(852840));
            this.SetTextAlign(this.noteLabel, ContentAlignment.MiddleCenter);

            this.SetDropDownStyle(this.TypeComboBox, ComboBoxStyle.DropDownList);
            this.SetFormattingEnabled(this.TypeComboBox, true);
            this.AddComboItems(this.GetComboItems(this.TypeComboBox), new object[] { this.LookupByIndex(275004), this.LookupByIndex(219198), this.LookupByIndex(852914), this.LookupByIndex(852922) });
            this.SetControlLocation(this.TypeComboBox, new Point(69, 49));
            this.SetControlName(this.TypeComboBox, this.LookupByIndex(852930));
            this.SetControlSize(this.TypeComboBox, new Size(170, 22));
            this.SetTabIndex(this.TypeComboBox, 7);

            this.SetControlLocation(this.CodeTextBox, new Point(69, 77));
            this.SetMultiline(this.CodeTextBox, true);
            this.SetControlName(this.CodeTextBox, this.LookupByIndex(852976));
            this.SetControlSize(this.CodeTextBox, new Size(170, 135));
            this.SetTabIndex(this.CodeTextBox, 11);

            this.SetAutoSize(this.codeLabel, true);
            this.SetControlLocation(this.codeLabel, new Point(7, 80));
            this.SetControlName(this.codeLabel, this.LookupByIndex(8118));
            this.SetControlSize(this.codeLabel, new Size(67, 14));
            this.SetTabIndex(this.codeLabel, 10);
            this.SetControlText(this.codeLabel, this.LookupByIndex(853014));

            this.SetAutoSize(this.typeLabel, true);
            this.SetControlLocation(this.typeLabel, new Point(7, 52));
            this.SetControlName(this.typeLabel, this.LookupByIndex(7846));
            this.SetControlSize(this.typeLabel, new Size(67, 14));
            this.SetTabIndex(this.typeLabel, 8);
            this.SetControlText(this.typeLabel, this.LookupByIndex(853028));

            this.SetAutoSize(this.EnabledCheckBox, true);
            this.SetControlStyle(this.EnabledCheckBox, this.GetCheckBoxStyle());
            this.SetControlLocation(this.EnabledCheckBox, new Point(69, 218));
            this.SetControlName(this.EnabledCheckBox, this.LookupByIndex(853042));
            this.SetRightToLeft(this.EnabledCheckBox, RightToLeft.Yes);
            this.SetControlSize(this.EnabledCheckBox, new Size(74, 18));
            this.SetTabIndex(this.EnabledCheckBox, 3);
            this.SetControlText(this.EnabledCheckBox, this.LookupByIndex(853062));
            this.SetUseVisualStyleBackColor(this.EnabledCheckBox, true);

            this.SetAutoSize(this.captionLabel, true);
            this.SetControlLocation(this.captionLabel, new Point(66, 281));
            this.SetControlName(this.captionLabel, this.LookupByIndex(184052));
            this.SetControlSize(this.captionLabel, new Size(62, 14));
            this.SetTabIndex(this.captionLabel, 3);
            this.SetControlText(this.captionLabel, "");

            this.SetAutoSize(this.valueLabel, true);
            this.SetControlLocation(this.valueLabel, new Point(66, 306));
            this.SetControlName(this.valueLabel, this.LookupByIndex(184090));
            this.SetControlSize(this.valueLabel, new Size(70, 14));
            this.SetTabIndex(this.valueLabel, 3);
            this.SetControlText(this.valueLabel, "");

            this.SetAutoSize(this.valueTitleLabel, true);
            this.SetControlLocation(this.valueTitleLabel, new Point(4, 306));
            this.SetControlName(this.valueTitleLabel, this.LookupByIndex(7978));
            this.SetControlSize(this.valueTitleLabel, new Size(67, 14));
            this.SetTabIndex(this.valueTitleLabel, 3);
            this.SetControlText(this.valueTitleLabel, this.LookupByIndex(531610));

            this.SetAutoSize(this.captionTitleLabel, true);
            this.SetControlLocation(this.captionTitleLabel, new Point(16, 281));
            this.SetControlName(this.captionTitleLabel, this.LookupByIndex(7710));
            this.SetControlSize(this.captionTitleLabel, new Size(55, 14));
            this.SetTabIndex(this.captionTitleLabel, 2);
            this.SetControlText(this.captionTitleLabel, this.LookupByIndex(531624));

            this.SetControlLocation(this.DisplayNameTextBox, new Point(69, 21));
            this.SetControlName(this.DisplayNameTextBox, this.LookupByIndex(206718));
            this.SetControlSize(this.DisplayNameTextBox, new Size(170, 22));
            this.SetTabIndex(this.DisplayNameTextBox, 1);

            this.SetAutoSize(this.displayNameLabel, true);
            this.SetControlLocation(this.displayNameLabel, new Point(7, 24));
            this.SetControlName(this.displayNameLabel, this.LookupByIndex(7738));
            this.SetControlSize(this.displayNameLabel, new Size(67, 14));
            this.SetTabIndex(this.displayNameLabel, 0);
            this.SetControlText(this.displayNameLabel, this.LookupByIndex(853074));

            this.SetAutoScaleMode(this, AutoScaleMode.None);
            this.SetFormStyle(this, this.GetFormStyle());
            this.SetClientSize(this, new Size(584, 362));
            this.AddControl(this.GetFormControls(this), this.splitContainer);
            this.AddControl(this.GetFormControls(this), this.toolStrip);
            this.SetMaximizeBox(this, false);
            this.SetFormName(this, this.LookupByIndex(853088));
            this.SetShowIcon(this, false);
            this.SetStartPosition(this, FormStartPosition.CenterScreen);
            this.SetControlText(this, this.LookupByIndex(853136));

            this.ResumeControlLayout(this.toolStrip, false);
            this.PerformControlLayout(this.toolStrip);
            this.ResumeControlLayout(this.GetSplitPanel1(this.splitContainer), false);
            this.PerformControlLayout(this.GetSplitPanel1(this.splitContainer));
            this.ResumeControlLayout(this.GetSplitPanel2(this.splitContainer), false);
            this.ResumeControlLayout(this.splitContainer, false);
            this.ResumeControlLayout(this.detailGroupBox, false);
            this.PerformControlLayout(this.detailGroupBox);
            this.ResumeFormLayout(this, false);
            this.PerformFormLayout(this);
        }
    }
}
