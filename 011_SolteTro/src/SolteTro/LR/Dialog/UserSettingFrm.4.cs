/*
 * Builds the whole settings dialog in code. It creates every control, nests them into six tab
 * pages inside one tab control, places that control and three buttons on the form, reads each
 * control's properties from the form's resources and attaches the event handlers. Each resource
 * key and control Name comes from LoadSettingByIndex with a fixed integer, and every control uses
 * the same integer for both; the form itself is the one object whose resource key and Name use
 * different integers. The work has to run in a fixed order: create every object, suspend layout
 * and start picture-box initialization, configure and nest, then resume layout and end
 * initialization in the closing block.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SolteTro.LR.Dialog
{
	public partial class UserSettingFrm : Form
	{
		/// <summary>
		/// Each call creates new instances for every control field and attaches handlers only to
		/// those new instances. Anything that reads or writes these fields has to run after this
		/// method has finished, or it will see nulls or controls with no properties applied yet.
		/// </summary>
		private void BuildSettingsControls()
		{
			// The container owns components that are not controls; the tooltip created below joins
			// it through its constructor, so it is tied to the form's component set rather than to
			// any single control.
			this.components = new Container();
			// The resource manager is keyed by the form's type, so ApplyResources and GetString
			// below look up that type's resources and resolve them for the current UI culture at
			// the moment each call runs.
			ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(UserSettingFrm));
			// All controls are created before any of them is parented or configured, so the
			// Controls.Add calls further down can refer to any control regardless of which page or
			// group it belongs to.
			this.extraButton = new Button();
			this.okButton = new Button();
			this.cancelButton = new Button();
			this.tabPage5 = new TabPage();
			this.page5OptionBox1 = new CheckBox();
			this.page5WarningLabel = new Label();
			this.page5TextBox1 = new TextBox();
			this.page5Label1 = new Label();
			this.page5OptionBox2 = new CheckBox();
			this.page5RadioButton1 = new RadioButton();
			this.page5RadioButton2 = new RadioButton();
			this.page5RadioButton3 = new RadioButton();
			this.page5Label2 = new Label();
			this.page5OptionBox3 = new CheckBox();
			this.page5TextBox2 = new TextBox();
			this.page5OptionBox4 = new CheckBox();
			this.page5TextBox3 = new TextBox();
			this.page5OptionBox5 = new CheckBox();
			this.page5OptionBox6 = new CheckBox();
			this.page5OptionBox7 = new CheckBox();
			this.page5OptionBox8 = new CheckBox();
			this.page5OptionBox9 = new CheckBox();
			this.tabPage3 = new TabPage();
			this.page3LinkLabel = new LinkLabel();
			this.page3TextBox = new TextBox();
			this.page3Label = new Label();
			this.page3Group = new GroupBox();
			this.groupTextBox1 = new TextBox();
			this.groupLabel1 = new Label();
			this.groupTextBox2 = new TextBox();
			this.groupLabel2 = new Label();
			this.groupTextBox3 = new TextBox();
			this.groupLabel3 = new Label();
			this.groupTextBox4 = new TextBox();
			this.groupLabel4 = new Label();
			this.groupTextBox5 = new TextBox();
			this.groupLabel5 = new Label();
			this.page3OptionBox = new CheckBox();
			this.tabPage4 = new TabPage();
			this.pictureBox1 = new PictureBox();
			this.pictureBox2 = new PictureBox();
			this.pictureBox3 = new PictureBox();
			this.pictureBox4 = new PictureBox();
			this.pictureBox5 = new PictureBox();
			this.pictureBox6 = new PictureBox();
			this.pictureBox7 = new PictureBox();
			this.pictureBox8 = new PictureBox();
			this.pictureBox9 = new PictureBox();
			this.pictureBox10 = new PictureBox();
			this.pictureBox11 = new PictureBox();
			this.pictureBox12 = new PictureBox();
			this.pictureBox13 = new PictureBox();
			this.pictureBox14 = new PictureBox();
			this.pictureBox15 = new PictureBox();
			this.page4Label = new Label();
			this.pictureBox16 = new PictureBox();
			this.pictureBox17 = new PictureBox();
			this.pictureBox18 = new PictureBox();
			this.pictureBox19 = new PictureBox();
			this.pictureBox20 = new PictureBox();
			this.tabPage1 = new TabPage();
			this.advancedTextBox = new TextBox();
			this.advancedOptionsBox = new CheckBox();
			this.altHotkeyTextBox = new TextBox();
			this.editAltHotkeyButton = new Button();
			this.generalLabel1 = new Label();
			this.choiceGroup = new GroupBox();
			this.choiceRadio1 = new RadioButton();
			this.choiceRadio2 = new RadioButton();
			this.choiceRadio3 = new RadioButton();
			this.choiceRadio4 = new RadioButton();
			this.generalNumberBox = new TextBox();
			this.hotkeyTextBox = new TextBox();
			this.pathTextBox = new TextBox();
			this.optionsGroup = new GroupBox();
			this.optionsPicture1 = new PictureBox();
			this.optionsLabel1 = new Label();
			this.optionsLabel2 = new Label();
			this.optionsPicture2 = new PictureBox();
			this.optionsPicture3 = new PictureBox();
			this.optionsPicture4 = new PictureBox();
			this.optionsPicture5 = new PictureBox();
			this.optionsPicture6 = new PictureBox();
			this.optionsPicture7 = new PictureBox();
			this.optionsRadio1 = new RadioButton();
			this.optionsRadio2 = new RadioButton();
			this.optionsRadio3 = new RadioButton();
			this.generalOptionBox1 = new CheckBox();
			this.generalOptionBox2 = new CheckBox();
			this.generalOptionBox3 = new CheckBox();
			this.editHotkeyButton = new Button();
			this.advancedLabel = new Label();
			this.generalLabel2 = new Label();
			this.hotkeyEnabledBox = new CheckBox();
			this.generalOptionBox4 = new CheckBox();
			this.generalOptionBox5 = new CheckBox();
			this.generalOptionBox6 = new CheckBox();
			this.useCustomPathBox = new CheckBox();
			// The tab control is created here, but the pages are added to it later in an order
			// that differs from their numbering, and that later order sets the order in which the
			// tabs appear.
			this.tabControl1 = new TabControl();
			this.tabPage2 = new TabPage();
			this.page2OptionBox1 = new CheckBox();
			this.page2OptionBox2 = new CheckBox();
			this.page2OptionBox3 = new CheckBox();
			this.tabPage6 = new TabPage();
			this.page6Group = new GroupBox();
			this.page6OptionBox1 = new CheckBox();
			this.page6Button1 = new Button();
			this.page6Button2 = new Button();
			this.page6OptionBox2 = new CheckBox();
			this.page6OptionBox3 = new CheckBox();
			this.page6OptionBox4 = new CheckBox();
			this.page6OptionBox5 = new CheckBox();
			this.page6OptionBox6 = new CheckBox();
			this.page6OptionBox7 = new CheckBox();
			this.page6OptionBox8 = new CheckBox();
			this.page6OptionBox9 = new CheckBox();
			this.page6OptionBox10 = new CheckBox();
			this.page6OptionBox11 = new CheckBox();
			this.page6OptionBox12 = new CheckBox();
			// Passing the container registers the tooltip with it. The tooltip is then used twice
			// on the first tab, each time with text read from resources.
			this.toolTip = new ToolTip(this.components);
			// Layout is suspended on every container that later receives children, so the many Add
			// and ApplyResources calls do not each trigger a layout pass; the matching
			// ResumeLayout calls come after all configuration.
			this.tabPage5.SuspendLayout();
			this.tabPage3.SuspendLayout();
			this.page3Group.SuspendLayout();
			this.tabPage4.SuspendLayout();
			((ISupportInitialize)this.pictureBox1).BeginInit();
			((ISupportInitialize)this.pictureBox2).BeginInit();
			((ISupportInitialize)this.pictureBox3).BeginInit();
			((ISupportInitialize)this.pictureBox4).BeginInit();
			((ISupportInitialize)this.pictureBox5).BeginInit();
			((ISupportInitialize)this.pictureBox6).BeginInit();
			((ISupportInitialize)this.pictureBox7).BeginInit();
			((ISupportInitialize)this.pictureBox8).BeginInit();
			((ISupportInitialize)this.pictureBox9).BeginInit();
			((ISupportInitialize)this.pictureBox10).BeginInit();
			((ISupportInitialize)this.pictureBox11).BeginInit();
			((ISupportInitialize)this.pictureBox12).BeginInit();
			((ISupportInitialize)this.pictureBox13).BeginInit();
			((ISupportInitialize)this.pictureBox14).BeginInit();
			((ISupportInitialize)this.pictureBox15).BeginInit();
			((ISupportInitialize)this.pictureBox16).BeginInit();
			((ISupportInitialize)this.pictureBox17).BeginInit();
			((ISupportInitialize)this.pictureBox18).BeginInit();
			((ISupportInitialize)this.pictureBox19).BeginInit();
			((ISupportInitialize)this.pictureBox20).BeginInit();
			// The first tab's page and its two group boxes are suspended together because all
			// three get children below; the picture boxes inside the options group then enter
			// initialization the same way as those on tabPage4.
			this.tabPage1.SuspendLayout();
			this.choiceGroup.SuspendLayout();
			this.optionsGroup.SuspendLayout();
			((ISupportInitialize)this.optionsPicture1).BeginInit();
			((ISupportInitialize)this.optionsPicture2).BeginInit();
			((ISupportInitialize)this.optionsPicture3).BeginInit();
			((ISupportInitialize)this.optionsPicture4).BeginInit();
			((ISupportInitialize)this.optionsPicture5).BeginInit();
			((ISupportInitialize)this.optionsPicture6).BeginInit();
			((ISupportInitialize)this.optionsPicture7).BeginInit();
			// The tab control is suspended as well, because the six pages are added to it as
			// children, not only the controls inside the pages.
			this.tabControl1.SuspendLayout();
			this.tabPage2.SuspendLayout();
			this.tabPage6.SuspendLayout();
			this.page6Group.SuspendLayout();
			// The form's own layout is suspended last and resumed last, so the form lays out only
			// once, after every nested container has settled.
			this.SuspendLayout();
			// ApplyResources uses the string it is given as a key prefix: if
			// LoadSettingByIndex(36544) returns s, the manager looks for entries named s followed
			// by a property, such as Text, Location or Size, and assigns each one it finds. A
			// missing entry leaves that property at its default.
			componentResourceManager.ApplyResources(this.extraButton, LoadSettingByIndex(36544));
			// The Name is set from the same index as the resource prefix above, so a control's
			// Name always matches the key its properties were read from. Changing one index
			// without the other would break that match.
			this.extraButton.Name = LoadSettingByIndex(36544);
			this.extraButton.UseVisualStyleBackColor = true;
			// The extra button has no DialogResult, so clicking it runs ApplyUserSettings while
			// the dialog stays open.
			this.extraButton.Click += new EventHandler(this.ApplyUserSettings);
			componentResourceManager.ApplyResources(this.okButton, LoadSettingByIndex(36488));
			this.okButton.Name = LoadSettingByIndex(36488);
			this.okButton.UseVisualStyleBackColor = true;
			// OK runs SaveButton_Click and, unlike Cancel, carries no DialogResult, so closing
			// the dialog after a successful save is left to that handler.
			this.okButton.Click += new EventHandler(this.SaveButton_Click);
			// Resources are applied to the cancel button before its DialogResult is set, so the
			// value assigned in code is the one that ends up on the button.
			componentResourceManager.ApplyResources(this.cancelButton, LoadSettingByIndex(56820));
			// Setting DialogResult to Cancel makes a click close a modal dialog with that result
			// even after OnCloseClick has run, so that handler cannot keep the dialog open
			// by itself.
			this.cancelButton.DialogResult = DialogResult.Cancel;
			this.cancelButton.Name = LoadSettingByIndex(56820);
			this.cancelButton.UseVisualStyleBackColor = true;
			// OnCloseClick runs as the click's handler before the modal loop reads the button's
			// DialogResult.
			this.cancelButton.Click += new EventHandler(this.OnCloseClick);
			// The order of Add calls sets each child's index in its parent's collection, which
			// WinForms uses for z-order: the control added first is topmost where controls
			// overlap.
			this.tabPage5.Controls.Add(this.page5OptionBox1);
			this.tabPage5.Controls.Add(this.page5WarningLabel);
			this.tabPage5.Controls.Add(this.page5TextBox1);
			this.tabPage5.Controls.Add(this.page5Label1);
			this.tabPage5.Controls.Add(this.page5OptionBox2);
			this.tabPage5.Controls.Add(this.page5RadioButton1);
			this.tabPage5.Controls.Add(this.page5RadioButton2);
			this.tabPage5.Controls.Add(this.page5RadioButton3);
			this.tabPage5.Controls.Add(this.page5Label2);
			this.tabPage5.Controls.Add(this.page5OptionBox3);
			this.tabPage5.Controls.Add(this.page5TextBox2);
			this.tabPage5.Controls.Add(this.page5OptionBox4);
			this.tabPage5.Controls.Add(this.page5TextBox3);
			this.tabPage5.Controls.Add(this.page5OptionBox5);
			this.tabPage5.Controls.Add(this.page5OptionBox6);
			this.tabPage5.Controls.Add(this.page5OptionBox7);
			this.tabPage5.Controls.Add(this.page5OptionBox8);
			this.tabPage5.Controls.Add(this.page5OptionBox9);
			// Resources for a tab page are applied after its children are added. Because layout is
			// suspended, a size or location that arrives late does not cause extra layout passes.
			componentResourceManager.ApplyResources(this.tabPage5, LoadSettingByIndex(68666));
			this.tabPage5.Name = LoadSettingByIndex(68666);
			this.tabPage5.UseVisualStyleBackColor = true;
			componentResourceManager.ApplyResources(this.page5OptionBox1, LoadSettingByIndex(444782));
			this.page5OptionBox1.Name = LoadSettingByIndex(444782);
			this.page5OptionBox1.UseVisualStyleBackColor = true;
			// ForeColor is set before ApplyResources, so a ForeColor entry under this control's
			// key in the resources would replace the red set here.
			this.page5WarningLabel.ForeColor = Color.Red;
			componentResourceManager.ApplyResources(this.page5WarningLabel, LoadSettingByIndex(8004));
			this.page5WarningLabel.Name = LoadSettingByIndex(8004);
			componentResourceManager.ApplyResources(this.page5TextBox1, LoadSettingByIndex(444814));
			this.page5TextBox1.Name = LoadSettingByIndex(444814);
			componentResourceManager.ApplyResources(this.page5Label1, LoadSettingByIndex(7072));
			this.page5Label1.Name = LoadSettingByIndex(7072);
			componentResourceManager.ApplyResources(this.page5OptionBox2, LoadSettingByIndex(444856));
			this.page5OptionBox2.Name = LoadSettingByIndex(444856);
			this.page5OptionBox2.UseVisualStyleBackColor = true;
			// page5RadioButton1 to page5RadioButton3 share tabPage5 as their parent, so checking
			// one clears the other two. No Checked value is set in this method, so the starting
			// choice depends on resources or later code.
			componentResourceManager.ApplyResources(this.page5RadioButton1, LoadSettingByIndex(444898));
			this.page5RadioButton1.Name = LoadSettingByIndex(444898);
			// TabStop is set explicitly on each radio button here, as on the radio buttons of the
			// first tab.
			this.page5RadioButton1.TabStop = true;
			this.page5RadioButton1.UseVisualStyleBackColor = true;
			componentResourceManager.ApplyResources(this.page5RadioButton2, LoadSettingByIndex(444934));
			this.page5RadioButton2.Name = LoadSettingByIndex(444934);
			this.page5RadioButton2.TabStop = true;
			this.page5RadioButton2.UseVisualStyleBackColor = true;
			componentResourceManager.ApplyResources(this.page5RadioButton3, LoadSettingByIndex(444970));
			this.page5RadioButton3.Name = LoadSettingByIndex(444970);
			this.page5RadioButton3.TabStop = true;
			this.page5RadioButton3.UseVisualStyleBackColor = true;
			componentResourceManager.ApplyResources(this.page5Label2, LoadSettingByIndex(8064));
			this.page5Label2.Name = LoadSettingByIndex(8064);
			componentResourceManager.ApplyResources(this.page5OptionBox3, LoadSettingByIndex(261418));
			this.page5OptionBox3.Name = LoadSettingByIndex(261418);
			this.page5OptionBox3.UseVisualStyleBackColor = true;
			componentResourceManager.ApplyResources(this.page5TextBox2, LoadSettingByIndex(445006));
			this.page5TextBox2.Name = LoadSettingByIndex(445006);
			// The two text boxes on this page use the numeric validator too; setting e.Cancel
			// in it keeps focus in the box until its input is accepted.
			this.page5TextBox2.Validating += new CancelEventHandler(this.ValidateNumericInput);
			componentResourceManager.ApplyResources(this.page5OptionBox4, LoadSettingByIndex(445028));
			this.page5OptionBox4.Name = LoadSettingByIndex(445028);
			this.page5OptionBox4.UseVisualStyleBackColor = true;
			componentResourceManager.ApplyResources(this.page5TextBox3, LoadSettingByIndex(59808));
			this.page5TextBox3.Name = LoadSettingByIndex(59808);
			// With this box and page5TextBox2 both using the numeric validator, leaving either one
			// runs the same check. Validating is raised as focus moves to a control whose
			// CausesValidation is true, and this method never changes that property from its
			// default.
			this.page5TextBox3.Validating += new CancelEventHandler(this.ValidateNumericInput);
			componentResourceManager.ApplyResources(this.page5OptionBox5, LoadSettingByIndex(60060));
			this.page5OptionBox5.Name = LoadSettingByIndex(60060);
			this.page5OptionBox5.UseVisualStyleBackColor = true;
			// This check box is the only one that listens to CheckStateChanged instead of
			// CheckedChanged. That event also fires when the state moves to or from Indeterminate,
			// which CheckedChanged does not report.
			this.page5OptionBox5.CheckStateChanged += new EventHandler(this.OnPage5OptionStateChanged);
			componentResourceManager.ApplyResources(this.page5OptionBox6, LoadSettingByIndex(445052));
			this.page5OptionBox6.Name = LoadSettingByIndex(445052);
			this.page5OptionBox6.UseVisualStyleBackColor = true;
			componentResourceManager.ApplyResources(this.page5OptionBox7, LoadSettingByIndex(445076));
			this.page5OptionBox7.Name = LoadSettingByIndex(445076);
			this.page5OptionBox7.UseVisualStyleBackColor = true;
			componentResourceManager.ApplyResources(this.page5OptionBox8, LoadSettingByIndex(445100));
			this.page5OptionBox8.Name = LoadSettingByIndex(445100);
			this.page5OptionBox8.UseVisualStyleBackColor = true;
			componentResourceManager.ApplyResources(this.page5OptionBox9, LoadSettingByIndex(393038));
			this.page5OptionBox9.Name = LoadSettingByIndex(393038);
			this.page5OptionBox9.UseVisualStyleBackColor = true;
			// tabPage3 holds five direct children, one of them a group box whose ten children are
			// added further down.
			this.tabPage3.Controls.Add(this.page3LinkLabel);
			this.tabPage3.Controls.Add(this.page3TextBox);
			this.tabPage3.Controls.Add(this.page3Label);
			this.tabPage3.Controls.Add(this.page3Group);
			this.tabPage3.Controls.Add(this.page3OptionBox);
			componentResourceManager.ApplyResources(this.tabPage3, LoadSettingByIndex(68646));
			this.tabPage3.Name = LoadSettingByIndex(68646);
			this.tabPage3.UseVisualStyleBackColor = true;
			componentResourceManager.ApplyResources(this.page3LinkLabel, LoadSettingByIndex(445124));
			this.page3LinkLabel.Name = LoadSettingByIndex(445124);
			this.page3LinkLabel.TabStop = true;
			// Clicking the link runs OnPage3LinkClicked. TabStop lets keyboard users reach the
			// link with Tab.
			this.page3LinkLabel.LinkClicked += new LinkLabelLinkClickedEventHandler(this.OnPage3LinkClicked);
			componentResourceManager.ApplyResources(this.page3TextBox, LoadSettingByIndex(392908));
			this.page3TextBox.Name = LoadSettingByIndex(392908);
			// This validator is shared with groupTextBox4, generalNumberBox, pathTextBox and two
			// boxes of tabPage5, so any change to the rules it checks applies to all of them.
			this.page3TextBox.Validating += new CancelEventHandler(this.ValidateNumericInput);
			componentResourceManager.ApplyResources(this.page3Label, LoadSettingByIndex(8118));
			this.page3Label.Name = LoadSettingByIndex(8118);
			// The group box takes five text box and label pairs, added in alternating order, which
			// also sets their z-order inside the group.
			this.page3Group.Controls.Add(this.groupTextBox1);
			this.page3Group.Controls.Add(this.groupLabel1);
			this.page3Group.Controls.Add(this.groupTextBox2);
			this.page3Group.Controls.Add(this.groupLabel2);
			this.page3Group.Controls.Add(this.groupTextBox3);
			this.page3Group.Controls.Add(this.groupLabel3);
			this.page3Group.Controls.Add(this.groupTextBox4);
			this.page3Group.Controls.Add(this.groupLabel4);
			this.page3Group.Controls.Add(this.groupTextBox5);
			this.page3Group.Controls.Add(this.groupLabel5);
			componentResourceManager.ApplyResources(this.page3Group, LoadSettingByIndex(10114));
			this.page3Group.Name = LoadSettingByIndex(10114);
			// TabStop is false on the group boxes in this method, so Tab moves straight to the
			// controls inside them rather than stopping on the frame.
			this.page3Group.TabStop = false;
			componentResourceManager.ApplyResources(this.groupTextBox1, LoadSettingByIndex(393060));
			this.groupTextBox1.Name = LoadSettingByIndex(393060);
			componentResourceManager.ApplyResources(this.groupLabel1, LoadSettingByIndex(7710));
			this.groupLabel1.Name = LoadSettingByIndex(7710);
			componentResourceManager.ApplyResources(this.groupTextBox2, LoadSettingByIndex(393100));
			this.groupTextBox2.Name = LoadSettingByIndex(393100);
			componentResourceManager.ApplyResources(this.groupLabel2, LoadSettingByIndex(7846));
			this.groupLabel2.Name = LoadSettingByIndex(7846);
			componentResourceManager.ApplyResources(this.groupTextBox3, LoadSettingByIndex(393080));
			this.groupTextBox3.Name = LoadSettingByIndex(393080);
			componentResourceManager.ApplyResources(this.groupLabel3, LoadSettingByIndex(7880));
			this.groupLabel3.Name = LoadSettingByIndex(7880);
			componentResourceManager.ApplyResources(this.groupTextBox4, LoadSettingByIndex(393120));
			this.groupTextBox4.Name = LoadSettingByIndex(393120);
			// In this group only groupTextBox4 has a validator; the other four text boxes accept
			// any text when focus leaves them.
			this.groupTextBox4.Validating += new CancelEventHandler(this.ValidateNumericInput);
			componentResourceManager.ApplyResources(this.groupLabel4, LoadSettingByIndex(7978));
			this.groupLabel4.Name = LoadSettingByIndex(7978);
			componentResourceManager.ApplyResources(this.groupTextBox5, LoadSettingByIndex(4794));
			this.groupTextBox5.Name = LoadSettingByIndex(4794);
			componentResourceManager.ApplyResources(this.groupLabel5, LoadSettingByIndex(7914));
			this.groupLabel5.Name = LoadSettingByIndex(7914);
			componentResourceManager.ApplyResources(this.page3OptionBox, LoadSettingByIndex(445150));
			this.page3OptionBox.Name = LoadSettingByIndex(445150);
			this.page3OptionBox.UseVisualStyleBackColor = true;
			// Toggling this check box runs OnPage3OptionChanged once per change of Checked,
			// whether the change comes from the user or from code.
			this.page3OptionBox.CheckedChanged += new EventHandler(this.OnPage3OptionChanged);
			// tabPage4 holds twenty picture boxes and one label. The label is added between the
			// fifteenth and sixteenth pictures, so it sits at that position in the z-order.
			this.tabPage4.Controls.Add(this.pictureBox1);
			this.tabPage4.Controls.Add(this.pictureBox2);
			this.tabPage4.Controls.Add(this.pictureBox3);
			this.tabPage4.Controls.Add(this.pictureBox4);
			this.tabPage4.Controls.Add(this.pictureBox5);
			this.tabPage4.Controls.Add(this.pictureBox6);
			this.tabPage4.Controls.Add(this.pictureBox7);
			this.tabPage4.Controls.Add(this.pictureBox8);
			this.tabPage4.Controls.Add(this.pictureBox9);
			this.tabPage4.Controls.Add(this.pictureBox10);
			this.tabPage4.Controls.Add(this.pictureBox11);
			this.tabPage4.Controls.Add(this.pictureBox12);
			this.tabPage4.Controls.Add(this.pictureBox13);
			this.tabPage4.Controls.Add(this.pictureBox14);
			this.tabPage4.Controls.Add(this.pictureBox15);
			this.tabPage4.Controls.Add(this.page4Label);
			this.tabPage4.Controls.Add(this.pictureBox16);
			this.tabPage4.Controls.Add(this.pictureBox17);
			this.tabPage4.Controls.Add(this.pictureBox18);
			this.tabPage4.Controls.Add(this.pictureBox19);
			this.tabPage4.Controls.Add(this.pictureBox20);
			componentResourceManager.ApplyResources(this.tabPage4, LoadSettingByIndex(68182));
			this.tabPage4.Name = LoadSettingByIndex(68182);
			this.tabPage4.UseVisualStyleBackColor = true;
			// The hand cursor is set before ApplyResources, so a Cursor entry under this control's
			// key would override it. The same order holds for every picture box set up below.
			this.pictureBox1.Cursor = Cursors.Hand;
			componentResourceManager.ApplyResources(this.pictureBox1, LoadSettingByIndex(445174));
			this.pictureBox1.Name = LoadSettingByIndex(445174);
			// PictureBox is not a selectable control, and TabStop false on each one here keeps the
			// pictures out of the Tab sequence.
			this.pictureBox1.TabStop = false;
			this.pictureBox2.Cursor = Cursors.Hand;
			componentResourceManager.ApplyResources(this.pictureBox2, LoadSettingByIndex(445202));
			this.pictureBox2.Name = LoadSettingByIndex(445202);
			this.pictureBox2.TabStop = false;
			this.pictureBox3.Cursor = Cursors.Hand;
			componentResourceManager.ApplyResources(this.pictureBox3, LoadSettingByIndex(445230));
			this.pictureBox3.Name = LoadSettingByIndex(445230);
			this.pictureBox3.TabStop = false;
			this.pictureBox4.Cursor = Cursors.Hand;
			componentResourceManager.ApplyResources(this.pictureBox4, LoadSettingByIndex(445258));
			this.pictureBox4.Name = LoadSettingByIndex(445258);
			this.pictureBox4.TabStop = false;
			this.pictureBox5.Cursor = Cursors.Hand;
			componentResourceManager.ApplyResources(this.pictureBox5, LoadSettingByIndex(445286));
			this.pictureBox5.Name = LoadSettingByIndex(445286);
			this.pictureBox5.TabStop = false;
			this.pictureBox6.Cursor = Cursors.Hand;
			componentResourceManager.ApplyResources(this.pictureBox6, LoadSettingByIndex(445314));
			this.pictureBox6.Name = LoadSettingByIndex(445314);
			this.pictureBox6.TabStop = false;
			this.pictureBox7.Cursor = Cursors.Hand;
			componentResourceManager.ApplyResources(this.pictureBox7, LoadSettingByIndex(445342));
			this.pictureBox7.Name = LoadSettingByIndex(445342);
			this.pictureBox7.TabStop = false;
			this.pictureBox8.Cursor = Cursors.Hand;
			componentResourceManager.ApplyResources(this.pictureBox8, LoadSettingByIndex(445370));
			this.pictureBox8.Name = LoadSettingByIndex(445370);
			this.pictureBox8.TabStop = false;
			this.pictureBox9.Cursor = Cursors.Hand;
			componentResourceManager.ApplyResources(this.pictureBox9, LoadSettingByIndex(445398));
			this.pictureBox9.Name = LoadSettingByIndex(445398);
			this.pictureBox9.TabStop = false;
			this.pictureBox10.Cursor = Cursors.Hand;
			componentResourceManager.ApplyResources(this.pictureBox10, LoadSettingByIndex(445426));
			this.pictureBox10.Name = LoadSettingByIndex(445426);
			this.pictureBox10.TabStop = false;
			this.pictureBox11.Cursor = Cursors.Hand;
			componentResourceManager.ApplyResources(this.pictureBox11, LoadSettingByIndex(445454));
			this.pictureBox11.Name = LoadSettingByIndex(445454);
			this.pictureBox11.TabStop = false;
			this.pictureBox12.Cursor = Cursors.Hand;
			componentResourceManager.ApplyResources(this.pictureBox12, LoadSettingByIndex(445480));
			this.pictureBox12.Name = LoadSettingByIndex(445480);
			this.pictureBox12.TabStop = false;
			this.pictureBox13.Cursor = Cursors.Hand;
			componentResourceManager.ApplyResources(this.pictureBox13, LoadSettingByIndex(445506));
			this.pictureBox13.Name = LoadSettingByIndex(445506);
			this.pictureBox13.TabStop = false;
			this.pictureBox14.Cursor = Cursors.Hand;
			componentResourceManager.ApplyResources(this.pictureBox14, LoadSettingByIndex(445532));
			this.pictureBox14.Name = LoadSettingByIndex(445532);
			this.pictureBox14.TabStop = false;
			this.pictureBox15.Cursor = Cursors.Hand;
			componentResourceManager.ApplyResources(this.pictureBox15, LoadSettingByIndex(445558));
			this.pictureBox15.Name = LoadSettingByIndex(445558);
			this.pictureBox15.TabStop = false;
			componentResourceManager.ApplyResources(this.page4Label, LoadSettingByIndex(7820));
			this.page4Label.Name = LoadSettingByIndex(7820);
			this.pictureBox16.Cursor = Cursors.Hand;
			componentResourceManager.ApplyResources(this.pictureBox16, LoadSettingByIndex(445586));
			this.pictureBox16.Name = LoadSettingByIndex(445586);
			this.pictureBox16.TabStop = false;
			this.pictureBox17.Cursor = Cursors.Hand;
			componentResourceManager.ApplyResources(this.pictureBox17, LoadSettingByIndex(445612));
			this.pictureBox17.Name = LoadSettingByIndex(445612);
			this.pictureBox17.TabStop = false;
			this.pictureBox18.Cursor = Cursors.Hand;
			componentResourceManager.ApplyResources(this.pictureBox18, LoadSettingByIndex(445638));
			this.pictureBox18.Name = LoadSettingByIndex(445638);
			this.pictureBox18.TabStop = false;
			// pictureBox19 is the only picture on this page that gets a Fixed3D border, set before
			// its resources are applied, so a BorderStyle entry in the resources would take
			// precedence.
			this.pictureBox19.BorderStyle = BorderStyle.Fixed3D;
			this.pictureBox19.Cursor = Cursors.Hand;
			componentResourceManager.ApplyResources(this.pictureBox19, LoadSettingByIndex(158086));
			this.pictureBox19.Name = LoadSettingByIndex(158086);
			this.pictureBox19.TabStop = false;
			this.pictureBox20.Cursor = Cursors.Hand;
			componentResourceManager.ApplyResources(this.pictureBox20, LoadSettingByIndex(445664));
			this.pictureBox20.Name = LoadSettingByIndex(445664);
			this.pictureBox20.TabStop = false;
			// The first tab holds twenty-one direct children, including two group boxes whose own
			// children are added further down.
			this.tabPage1.Controls.Add(this.advancedTextBox);
			this.tabPage1.Controls.Add(this.advancedOptionsBox);
			this.tabPage1.Controls.Add(this.altHotkeyTextBox);
			this.tabPage1.Controls.Add(this.editAltHotkeyButton);
			this.tabPage1.Controls.Add(this.generalLabel1);
			this.tabPage1.Controls.Add(this.choiceGroup);
			this.tabPage1.Controls.Add(this.generalNumberBox);
			this.tabPage1.Controls.Add(this.hotkeyTextBox);
			this.tabPage1.Controls.Add(this.pathTextBox);
			this.tabPage1.Controls.Add(this.optionsGroup);
			this.tabPage1.Controls.Add(this.generalOptionBox1);
			this.tabPage1.Controls.Add(this.generalOptionBox2);
			this.tabPage1.Controls.Add(this.generalOptionBox3);
			this.tabPage1.Controls.Add(this.editHotkeyButton);
			this.tabPage1.Controls.Add(this.advancedLabel);
			this.tabPage1.Controls.Add(this.generalLabel2);
			this.tabPage1.Controls.Add(this.hotkeyEnabledBox);
			this.tabPage1.Controls.Add(this.generalOptionBox4);
			this.tabPage1.Controls.Add(this.generalOptionBox5);
			this.tabPage1.Controls.Add(this.generalOptionBox6);
			this.tabPage1.Controls.Add(this.useCustomPathBox);
			componentResourceManager.ApplyResources(this.tabPage1, LoadSettingByIndex(68560));
			this.tabPage1.Name = LoadSettingByIndex(68560);
			this.tabPage1.UseVisualStyleBackColor = true;
			componentResourceManager.ApplyResources(this.advancedTextBox, LoadSettingByIndex(445690));
			this.advancedTextBox.Name = LoadSettingByIndex(445690);
			// GetString returns null when the resources have no entry for the key, and SetToolTip
			// with null text shows no tooltip for the control.
			this.toolTip.SetToolTip(this.advancedTextBox, componentResourceManager.GetString(LoadSettingByIndex(445756)));
			// This box uses ValidateNonNegativeInput, not the numeric validator shared by six
			// other boxes, so its input rule can be changed independently.
			this.advancedTextBox.Validating += new CancelEventHandler(this.ValidateNonNegativeInput);
			componentResourceManager.ApplyResources(this.advancedOptionsBox, LoadSettingByIndex(445838));
			this.advancedOptionsBox.Name = LoadSettingByIndex(445838);
			this.advancedOptionsBox.UseVisualStyleBackColor = true;
			// Toggling this check box runs UpdateAdvancedControls on each change of Checked.
			this.advancedOptionsBox.CheckedChanged += new EventHandler(this.UpdateAdvancedControls);
			componentResourceManager.ApplyResources(this.altHotkeyTextBox, LoadSettingByIndex(445892));
			this.altHotkeyTextBox.Name = LoadSettingByIndex(445892);
			// ReadOnly stops typing into the box. The only hotkey-related wiring in this method is
			// the Click handler on the button added next to it.
			this.altHotkeyTextBox.ReadOnly = true;
			componentResourceManager.ApplyResources(this.editAltHotkeyButton, LoadSettingByIndex(56838));
			this.editAltHotkeyButton.Name = LoadSettingByIndex(56838);
			this.editAltHotkeyButton.UseVisualStyleBackColor = true;
			// Clicking this button runs EditSecondaryHotkey; the primary hotkey's button is wired
			// to EditPrimaryHotkey further down.
			this.editAltHotkeyButton.Click += new EventHandler(this.EditSecondaryHotkey);
			componentResourceManager.ApplyResources(this.generalLabel1, LoadSettingByIndex(7948));
			this.generalLabel1.Name = LoadSettingByIndex(7948);
			// The four radio buttons share choiceGroup as their parent and so form one exclusive
			// set, separate from the three radio buttons in optionsGroup and the three on
			// tabPage5.
			this.choiceGroup.Controls.Add(this.choiceRadio1);
			this.choiceGroup.Controls.Add(this.choiceRadio2);
			this.choiceGroup.Controls.Add(this.choiceRadio3);
			this.choiceGroup.Controls.Add(this.choiceRadio4);
			componentResourceManager.ApplyResources(this.choiceGroup, LoadSettingByIndex(56702));
			this.choiceGroup.Name = LoadSettingByIndex(56702);
			this.choiceGroup.TabStop = false;
			componentResourceManager.ApplyResources(this.choiceRadio1, LoadSettingByIndex(60264));
			this.choiceRadio1.Name = LoadSettingByIndex(60264);
			this.choiceRadio1.TabStop = true;
			this.choiceRadio1.UseVisualStyleBackColor = true;
			componentResourceManager.ApplyResources(this.choiceRadio2, LoadSettingByIndex(60236));
			this.choiceRadio2.Name = LoadSettingByIndex(60236);
			this.choiceRadio2.TabStop = true;
			this.choiceRadio2.UseVisualStyleBackColor = true;
			componentResourceManager.ApplyResources(this.choiceRadio3, LoadSettingByIndex(177942));
			this.choiceRadio3.Name = LoadSettingByIndex(177942);
			this.choiceRadio3.TabStop = true;
			this.choiceRadio3.UseVisualStyleBackColor = true;
			componentResourceManager.ApplyResources(this.choiceRadio4, LoadSettingByIndex(177914));
			this.choiceRadio4.Name = LoadSettingByIndex(177914);
			this.choiceRadio4.TabStop = true;
			this.choiceRadio4.UseVisualStyleBackColor = true;
			componentResourceManager.ApplyResources(this.generalNumberBox, LoadSettingByIndex(392928));
			this.generalNumberBox.Name = LoadSettingByIndex(392928);
			// generalNumberBox and pathTextBox, set up just below, both use the numeric validator,
			// so the two boxes follow the same input rule.
			this.generalNumberBox.Validating += new CancelEventHandler(this.ValidateNumericInput);
			componentResourceManager.ApplyResources(this.hotkeyTextBox, LoadSettingByIndex(60196));
			this.hotkeyTextBox.Name = LoadSettingByIndex(60196);
			this.hotkeyTextBox.ReadOnly = true;
			componentResourceManager.ApplyResources(this.pathTextBox, LoadSettingByIndex(60216));
			this.pathTextBox.Name = LoadSettingByIndex(60216);
			this.pathTextBox.Validating += new CancelEventHandler(this.ValidateNumericInput);
			// optionsGroup holds seven pictures, two labels and three radio buttons. The radio
			// buttons are exclusive only among themselves, because they share this group as their
			// parent.
			this.optionsGroup.Controls.Add(this.optionsPicture1);
			this.optionsGroup.Controls.Add(this.optionsLabel1);
			this.optionsGroup.Controls.Add(this.optionsLabel2);
			this.optionsGroup.Controls.Add(this.optionsPicture2);
			this.optionsGroup.Controls.Add(this.optionsPicture3);
			this.optionsGroup.Controls.Add(this.optionsPicture4);
			this.optionsGroup.Controls.Add(this.optionsPicture5);
			this.optionsGroup.Controls.Add(this.optionsPicture6);
			this.optionsGroup.Controls.Add(this.optionsPicture7);
			this.optionsGroup.Controls.Add(this.optionsRadio1);
			this.optionsGroup.Controls.Add(this.optionsRadio2);
			this.optionsGroup.Controls.Add(this.optionsRadio3);
			componentResourceManager.ApplyResources(this.optionsGroup, LoadSettingByIndex(56598));
			this.optionsGroup.Name = LoadSettingByIndex(56598);
			this.optionsGroup.TabStop = false;
			this.optionsPicture1.Cursor = Cursors.Hand;
			componentResourceManager.ApplyResources(this.optionsPicture1, LoadSettingByIndex(445914));
			this.optionsPicture1.Name = LoadSettingByIndex(445914);
			this.optionsPicture1.TabStop = false;
			componentResourceManager.ApplyResources(this.optionsLabel1, LoadSettingByIndex(7764));
			this.optionsLabel1.Name = LoadSettingByIndex(7764);
			componentResourceManager.ApplyResources(this.optionsLabel2, LoadSettingByIndex(7792));
			this.optionsLabel2.Name = LoadSettingByIndex(7792);
			this.optionsPicture2.Cursor = Cursors.Hand;
			componentResourceManager.ApplyResources(this.optionsPicture2, LoadSettingByIndex(445924));
			this.optionsPicture2.Name = LoadSettingByIndex(445924);
			this.optionsPicture2.TabStop = false;
			this.optionsPicture3.Cursor = Cursors.Hand;
			componentResourceManager.ApplyResources(this.optionsPicture3, LoadSettingByIndex(445934));
			this.optionsPicture3.Name = LoadSettingByIndex(445934);
			this.optionsPicture3.TabStop = false;
			this.optionsPicture4.Cursor = Cursors.Hand;
			componentResourceManager.ApplyResources(this.optionsPicture4, LoadSettingByIndex(445944));
			this.optionsPicture4.Name = LoadSettingByIndex(445944);
			this.optionsPicture4.TabStop = false;
			this.optionsPicture5.Cursor = Cursors.Hand;
			componentResourceManager.ApplyResources(this.optionsPicture5, LoadSettingByIndex(445954));
			this.optionsPicture5.Name = LoadSettingByIndex(445954);
			this.optionsPicture5.TabStop = false;
			this.optionsPicture6.Cursor = Cursors.Hand;
			componentResourceManager.ApplyResources(this.optionsPicture6, LoadSettingByIndex(445964));
			this.optionsPicture6.Name = LoadSettingByIndex(445964);
			this.optionsPicture6.TabStop = false;
			// optionsPicture7 is the only picture in this group with a Fixed3D border, in the same
			// way as pictureBox19 on tabPage4.
			this.optionsPicture7.BorderStyle = BorderStyle.Fixed3D;
			this.optionsPicture7.Cursor = Cursors.Hand;
			componentResourceManager.ApplyResources(this.optionsPicture7, LoadSettingByIndex(445974));
			this.optionsPicture7.Name = LoadSettingByIndex(445974);
			this.optionsPicture7.TabStop = false;
			componentResourceManager.ApplyResources(this.optionsRadio1, LoadSettingByIndex(177886));
			this.optionsRadio1.Name = LoadSettingByIndex(177886);
			this.optionsRadio1.TabStop = true;
			this.optionsRadio1.UseVisualStyleBackColor = true;
			componentResourceManager.ApplyResources(this.optionsRadio2, LoadSettingByIndex(59752));
			this.optionsRadio2.Name = LoadSettingByIndex(59752);
			this.optionsRadio2.TabStop = true;
			this.optionsRadio2.UseVisualStyleBackColor = true;
			componentResourceManager.ApplyResources(this.optionsRadio3, LoadSettingByIndex(59780));
			this.optionsRadio3.Name = LoadSettingByIndex(59780);
			this.optionsRadio3.TabStop = true;
			this.optionsRadio3.UseVisualStyleBackColor = true;
			componentResourceManager.ApplyResources(this.generalOptionBox1, LoadSettingByIndex(445984));
			this.generalOptionBox1.Name = LoadSettingByIndex(445984);
			this.generalOptionBox1.UseVisualStyleBackColor = true;
			componentResourceManager.ApplyResources(this.generalOptionBox2, LoadSettingByIndex(446008));
			this.generalOptionBox2.Name = LoadSettingByIndex(446008);
			this.generalOptionBox2.UseVisualStyleBackColor = true;
			componentResourceManager.ApplyResources(this.generalOptionBox3, LoadSettingByIndex(446030));
			this.generalOptionBox3.Name = LoadSettingByIndex(446030);
			this.generalOptionBox3.UseVisualStyleBackColor = true;
			componentResourceManager.ApplyResources(this.editHotkeyButton, LoadSettingByIndex(36514));
			this.editHotkeyButton.Name = LoadSettingByIndex(36514);
			this.editHotkeyButton.UseVisualStyleBackColor = true;
			// Clicking this button runs EditPrimaryHotkey, the counterpart of the secondary hotkey
			// button above.
			this.editHotkeyButton.Click += new EventHandler(this.EditPrimaryHotkey);
			componentResourceManager.ApplyResources(this.advancedLabel, LoadSettingByIndex(446052));
			this.advancedLabel.Name = LoadSettingByIndex(446052);
			// The label's tooltip text is read from its own resource key, separate from the
			// advanced text box's tooltip key above.
			this.toolTip.SetToolTip(this.advancedLabel, componentResourceManager.GetString(LoadSettingByIndex(446116)));
			componentResourceManager.ApplyResources(this.generalLabel2, LoadSettingByIndex(7738));
			this.generalLabel2.Name = LoadSettingByIndex(7738);
			componentResourceManager.ApplyResources(this.hotkeyEnabledBox, LoadSettingByIndex(56976));
			this.hotkeyEnabledBox.Name = LoadSettingByIndex(56976);
			this.hotkeyEnabledBox.UseVisualStyleBackColor = true;
			// Toggling this check box runs OnHotkeyEnabledChanged on each change of Checked.
			this.hotkeyEnabledBox.CheckedChanged += new EventHandler(this.OnHotkeyEnabledChanged);
			componentResourceManager.ApplyResources(this.generalOptionBox4, LoadSettingByIndex(60320));
			this.generalOptionBox4.Name = LoadSettingByIndex(60320);
			this.generalOptionBox4.UseVisualStyleBackColor = true;
			componentResourceManager.ApplyResources(this.generalOptionBox5, LoadSettingByIndex(60038));
			this.generalOptionBox5.Name = LoadSettingByIndex(60038);
			this.generalOptionBox5.UseVisualStyleBackColor = true;
			componentResourceManager.ApplyResources(this.generalOptionBox6, LoadSettingByIndex(392950));
			this.generalOptionBox6.Name = LoadSettingByIndex(392950);
			this.generalOptionBox6.UseVisualStyleBackColor = true;
			componentResourceManager.ApplyResources(this.useCustomPathBox, LoadSettingByIndex(60082));
			this.useCustomPathBox.Name = LoadSettingByIndex(60082);
			this.useCustomPathBox.UseVisualStyleBackColor = true;
			// Toggling this check box runs OnUseCustomPathChanged on each change of Checked.
			this.useCustomPathBox.CheckedChanged += new EventHandler(this.OnUseCustomPathChanged);
			// The tabs appear in the order the pages are added, not in numeric order: tabPage1,
			// tabPage4, tabPage3, tabPage2, tabPage6, then tabPage5. For example, the third tab
			// shown is tabPage3 and the last is tabPage5.
			this.tabControl1.Controls.Add(this.tabPage1);
			this.tabControl1.Controls.Add(this.tabPage4);
			this.tabControl1.Controls.Add(this.tabPage3);
			this.tabControl1.Controls.Add(this.tabPage2);
			this.tabControl1.Controls.Add(this.tabPage6);
			this.tabControl1.Controls.Add(this.tabPage5);
			componentResourceManager.ApplyResources(this.tabControl1, LoadSettingByIndex(68156));
			this.tabControl1.Name = LoadSettingByIndex(68156);
			// SelectedIndex counts tabs in the order they were added, so index 0 opens the dialog
			// on tabPage1. Index 1 would open tabPage4, not tabPage2.
			this.tabControl1.SelectedIndex = 0;
			// tabPage2 is filled after it has joined the tab control. This works because both the
			// page and the tab control are still suspended.
			this.tabPage2.Controls.Add(this.page2OptionBox1);
			this.tabPage2.Controls.Add(this.page2OptionBox2);
			this.tabPage2.Controls.Add(this.page2OptionBox3);
			componentResourceManager.ApplyResources(this.tabPage2, LoadSettingByIndex(68626));
			this.tabPage2.Name = LoadSettingByIndex(68626);
			this.tabPage2.UseVisualStyleBackColor = true;
			componentResourceManager.ApplyResources(this.page2OptionBox1, LoadSettingByIndex(446196));
			this.page2OptionBox1.Name = LoadSettingByIndex(446196);
			this.page2OptionBox1.UseVisualStyleBackColor = true;
			componentResourceManager.ApplyResources(this.page2OptionBox2, LoadSettingByIndex(446272));
			this.page2OptionBox2.Name = LoadSettingByIndex(446272);
			this.page2OptionBox2.UseVisualStyleBackColor = true;
			componentResourceManager.ApplyResources(this.page2OptionBox3, LoadSettingByIndex(446328));
			this.page2OptionBox3.Name = LoadSettingByIndex(446328);
			this.page2OptionBox3.UseVisualStyleBackColor = true;
			// tabPage6's only direct child is a group box, which holds twelve check boxes and two
			// buttons.
			this.tabPage6.Controls.Add(this.page6Group);
			componentResourceManager.ApplyResources(this.tabPage6, LoadSettingByIndex(68778));
			this.tabPage6.Name = LoadSettingByIndex(68778);
			this.tabPage6.UseVisualStyleBackColor = true;
			this.page6Group.Controls.Add(this.page6OptionBox1);
			this.page6Group.Controls.Add(this.page6Button1);
			this.page6Group.Controls.Add(this.page6Button2);
			this.page6Group.Controls.Add(this.page6OptionBox2);
			this.page6Group.Controls.Add(this.page6OptionBox3);
			this.page6Group.Controls.Add(this.page6OptionBox4);
			this.page6Group.Controls.Add(this.page6OptionBox5);
			this.page6Group.Controls.Add(this.page6OptionBox6);
			this.page6Group.Controls.Add(this.page6OptionBox7);
			this.page6Group.Controls.Add(this.page6OptionBox8);
			this.page6Group.Controls.Add(this.page6OptionBox9);
			this.page6Group.Controls.Add(this.page6OptionBox10);
			this.page6Group.Controls.Add(this.page6OptionBox11);
			this.page6Group.Controls.Add(this.page6OptionBox12);
			componentResourceManager.ApplyResources(this.page6Group, LoadSettingByIndex(446372));
			this.page6Group.Name = LoadSettingByIndex(446372);
			this.page6Group.TabStop = false;
			componentResourceManager.ApplyResources(this.page6OptionBox1, LoadSettingByIndex(446422));
			this.page6OptionBox1.Name = LoadSettingByIndex(446422);
			this.page6OptionBox1.UseVisualStyleBackColor = true;
			componentResourceManager.ApplyResources(this.page6Button1, LoadSettingByIndex(446492));
			this.page6Button1.Name = LoadSettingByIndex(446492);
			this.page6Button1.UseVisualStyleBackColor = true;
			// The two buttons inside the group run separate handlers, OnPage6FirstButtonClick and
			// OnPage6SecondButtonClick. Neither has a DialogResult, so clicking either one leaves
			// the dialog open.
			this.page6Button1.Click += new EventHandler(this.OnPage6FirstButtonClick);
			componentResourceManager.ApplyResources(this.page6Button2, LoadSettingByIndex(446554));
			this.page6Button2.Name = LoadSettingByIndex(446554);
			this.page6Button2.UseVisualStyleBackColor = true;
			this.page6Button2.Click += new EventHandler(this.OnPage6SecondButtonClick);
			componentResourceManager.ApplyResources(this.page6OptionBox2, LoadSettingByIndex(446614));
			this.page6OptionBox2.Name = LoadSettingByIndex(446614);
			this.page6OptionBox2.UseVisualStyleBackColor = true;
			componentResourceManager.ApplyResources(this.page6OptionBox3, LoadSettingByIndex(446680));
			this.page6OptionBox3.Name = LoadSettingByIndex(446680);
			this.page6OptionBox3.UseVisualStyleBackColor = true;
			componentResourceManager.ApplyResources(this.page6OptionBox4, LoadSettingByIndex(446758));
			this.page6OptionBox4.Name = LoadSettingByIndex(446758);
			this.page6OptionBox4.UseVisualStyleBackColor = true;
			componentResourceManager.ApplyResources(this.page6OptionBox5, LoadSettingByIndex(446824));
			this.page6OptionBox5.Name = LoadSettingByIndex(446824);
			this.page6OptionBox5.UseVisualStyleBackColor = true;
			componentResourceManager.ApplyResources(this.page6OptionBox6, LoadSettingByIndex(446894));
			this.page6OptionBox6.Name = LoadSettingByIndex(446894);
			this.page6OptionBox6.UseVisualStyleBackColor = true;
			componentResourceManager.ApplyResources(this.page6OptionBox7, LoadSettingByIndex(446964));
			this.page6OptionBox7.Name = LoadSettingByIndex(446964);
			this.page6OptionBox7.UseVisualStyleBackColor = true;
			componentResourceManager.ApplyResources(this.page6OptionBox8, LoadSettingByIndex(447036));
			this.page6OptionBox8.Name = LoadSettingByIndex(447036);
			this.page6OptionBox8.UseVisualStyleBackColor = true;
			componentResourceManager.ApplyResources(this.page6OptionBox9, LoadSettingByIndex(447094));
			this.page6OptionBox9.Name = LoadSettingByIndex(447094);
			this.page6OptionBox9.UseVisualStyleBackColor = true;
			componentResourceManager.ApplyResources(this.page6OptionBox10, LoadSettingByIndex(447164));
			this.page6OptionBox10.Name = LoadSettingByIndex(447164);
			this.page6OptionBox10.UseVisualStyleBackColor = true;
			componentResourceManager.ApplyResources(this.page6OptionBox11, LoadSettingByIndex(447236));
			this.page6OptionBox11.Name = LoadSettingByIndex(447236);
			this.page6OptionBox11.UseVisualStyleBackColor = true;
			componentResourceManager.ApplyResources(this.page6OptionBox12, LoadSettingByIndex(447300));
			this.page6OptionBox12.Name = LoadSettingByIndex(447300);
			this.page6OptionBox12.UseVisualStyleBackColor = true;
			// With AutoScaleMode None the form is not rescaled for font or DPI differences, so the
			// sizes and positions from the resources are used exactly as stored.
			this.AutoScaleMode = AutoScaleMode.None;
			// The form reads its resources under the key from index 37108, while its Name comes
			// from index 447364, unlike every control above, where one index serves both.
			componentResourceManager.ApplyResources(this, LoadSettingByIndex(37108));
			// The tab control is added first and so is topmost in the form's z-order, ahead of the
			// Cancel, OK and extra buttons.
			this.Controls.Add(this.tabControl1);
			this.Controls.Add(this.cancelButton);
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.extraButton);
			// FixedDialog stops the user from resizing the form, and MaximizeBox false removes the
			// maximize button.
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.Name = LoadSettingByIndex(447364);
			// With no icon and no taskbar entry, the dialog shows only as its own window.
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			// Load is raised before the form is first shown. When this method has already run,
			// OnFormLoad sees every control and handler set up here.
			this.Load += new EventHandler(this.OnFormLoad);
			// Containers are resumed with ResumeLayout(false), which skips the pending layout, and
			// then PerformLayout lays out their children once, now that every property is in
			// place.
			this.tabPage5.ResumeLayout(false);
			this.tabPage5.PerformLayout();
			this.tabPage3.ResumeLayout(false);
			this.tabPage3.PerformLayout();
			this.page3Group.ResumeLayout(false);
			this.page3Group.PerformLayout();
			this.tabPage4.ResumeLayout(false);
			this.tabPage4.PerformLayout();
			((ISupportInitialize)this.pictureBox1).EndInit();
			((ISupportInitialize)this.pictureBox2).EndInit();
			((ISupportInitialize)this.pictureBox3).EndInit();
			((ISupportInitialize)this.pictureBox4).EndInit();
			((ISupportInitialize)this.pictureBox5).EndInit();
			((ISupportInitialize)this.pictureBox6).EndInit();
			((ISupportInitialize)this.pictureBox7).EndInit();
			((ISupportInitialize)this.pictureBox8).EndInit();
			((ISupportInitialize)this.pictureBox9).EndInit();
			((ISupportInitialize)this.pictureBox10).EndInit();
			((ISupportInitialize)this.pictureBox11).EndInit();
			((ISupportInitialize)this.pictureBox12).EndInit();
			((ISupportInitialize)this.pictureBox13).EndInit();
			((ISupportInitialize)this.pictureBox14).EndInit();
			((ISupportInitialize)this.pictureBox15).EndInit();
			((ISupportInitialize)this.pictureBox16).EndInit();
			((ISupportInitialize)this.pictureBox17).EndInit();
			((ISupportInitialize)this.pictureBox18).EndInit();
			((ISupportInitialize)this.pictureBox19).EndInit();
			((ISupportInitialize)this.pictureBox20).EndInit();
			// The first tab and both of its groups are resumed and laid out before the picture
			// boxes in optionsGroup leave initialization mode.
			this.tabPage1.ResumeLayout(false);
			this.tabPage1.PerformLayout();
			this.choiceGroup.ResumeLayout(false);
			this.choiceGroup.PerformLayout();
			this.optionsGroup.ResumeLayout(false);
			this.optionsGroup.PerformLayout();
			((ISupportInitialize)this.optionsPicture1).EndInit();
			((ISupportInitialize)this.optionsPicture2).EndInit();
			((ISupportInitialize)this.optionsPicture3).EndInit();
			((ISupportInitialize)this.optionsPicture4).EndInit();
			((ISupportInitialize)this.optionsPicture5).EndInit();
			((ISupportInitialize)this.optionsPicture6).EndInit();
			((ISupportInitialize)this.optionsPicture7).EndInit();
			// The tab control and tabPage6 are resumed without a PerformLayout call, so any
			// pending layout for them runs on the next layout pass, which the form's own resume or
			// first show can trigger.
			this.tabControl1.ResumeLayout(false);
			this.tabPage2.ResumeLayout(false);
			this.tabPage2.PerformLayout();
			this.tabPage6.ResumeLayout(false);
			this.page6Group.ResumeLayout(false);
			this.page6Group.PerformLayout();
			// The form's own layout is resumed last, with no immediate pass. Its layout runs when
			// one is next triggered, for example when the form is shown.
			this.ResumeLayout(false);
		}
	}
}
