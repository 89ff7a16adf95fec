/*
 * Lays out a fixed dialog with three tabs of fields, numeric settings and a read-only grid.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace WeiXin.Config
{
	public partial class NewsRedPacketView : Form
	{
		/// <summary>
		/// Layout is suspended until every control is configured, then resumed once at the end.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void InitializeComponent()
		{
			DataGridViewCellStyle headerStyle = new DataGridViewCellStyle();
			ComponentResourceManager resources = new ComponentResourceManager(Type.GetTypeFromHandle(ResolveTypeHandle(33554972)));
			this.tabMain = new TabControl();
			this.tabPageBasic = new TabPage();
			this.lblInfo3 = new Label();
			this.lblInfo4 = new Label();
			this.lblInfo1 = new Label();
			this.lblInfo2 = new Label();
			this.cboBasic6 = new ComboBox();
			this.txtBasic5 = new TextBox();
			this.txtBasic4 = new TextBox();
			this.txtBasic3 = new TextBox();
			this.txtBasic2 = new TextBox();
			this.txtBasic1 = new TextBox();
			this.lblBasic6 = new Label();
			this.lblBasic4 = new Label();
			this.lblBasic5 = new Label();
			this.lblBasic1 = new Label();
			this.lblBasic2 = new Label();
			this.lblInfo4Caption = new Label();
			this.lblBasic3 = new Label();
			this.lblInfo1Caption = new Label();
			this.lblInfo3Caption = new Label();
			this.lblInfo2Caption = new Label();
			this.tabPageSettings = new TabPage();
			this.lblSetting10Value = new Label();
			this.lblSetting10 = new Label();
			this.lblSetting9Value = new Label();
			this.lblSetting9 = new Label();
			this.txtSetting8 = new TextBox();
			this.lblSetting8 = new Label();
			this.lblSetting7Hint = new Label();
			this.lblSetting5Hint = new Label();
			this.lblSetting4Hint = new Label();
			this.lblSetting2Hint = new Label();
			this.lblSetting5Value = new Label();
			this.lblSetting4Value = new Label();
			this.chkSetting = new CheckBox();
			this.numSetting3 = new NumericUpDown();
			this.numSetting7 = new NumericUpDown();
			this.numSetting6 = new NumericUpDown();
			this.numSetting2 = new NumericUpDown();
			this.cboSetting1 = new ComboBox();
			this.lblSetting6 = new Label();
			this.lblSetting7 = new Label();
			this.lblSetting5 = new Label();
			this.lblSetting3 = new Label();
			this.lblSetting4 = new Label();
			this.lblSetting2 = new Label();
			this.lblSetting1Hint = new Label();
			this.lblSetting1 = new Label();
			this.tabPageRecords = new TabPage();
			this.btnRecordsLeft = new Button();
			this.btnRecordsRight = new Button();
			this.dgvRecords = new DataGridView();
			this.colRecord1 = new DataGridViewTextBoxColumn();
			this.colRecord2 = new DataGridViewTextBoxColumn();
			this.colRecord3 = new DataGridViewTextBoxColumn();
			this.colRecord4 = new DataGridViewTextBoxColumn();
			this.colRecord5 = new DataGridViewTextBoxColumn();
			this.colRecord6 = new DataGridViewTextBoxColumn();
			this.colRecord7 = new DataGridViewTextBoxColumn();
			this.colRecord8 = new DataGridViewTextBoxColumn();
			this.colRecord9 = new DataGridViewTextBoxColumn();
			this.btnRight = new Button();
			this.btnLeft = new Button();
			this.tabMain.SuspendLayout();
			this.tabPageBasic.SuspendLayout();
			this.tabPageSettings.SuspendLayout();
			((ISupportInitialize)this.numSetting3).BeginInit();
			((ISupportInitialize)this.numSetting7).BeginInit();
			((ISupportInitialize)this.numSetting6).BeginInit();
			((ISupportInitialize)this.numSetting2).BeginInit();
			this.tabPageRecords.SuspendLayout();
			((ISupportInitialize)this.dgvRecords).BeginInit();
			this.SuspendLayout();
			this.tabMain.Controls.Add(this.tabPageBasic);
			this.tabMain.Controls.Add(this.tabPageSettings);
			this.tabMain.Controls.Add(this.tabPageRecords);
			this.tabMain.Dock = DockStyle.Top;
			this.tabMain.Location = new Point(0, 0);
			this.tabMain.Name = (string)ToObjectFromInt(6878);
			this.tabMain.SelectedIndex = 0;
			this.tabMain.Size = new Size(584, 251);
			this.tabMain.TabIndex = 0;
			this.tabPageBasic.Controls.Add(this.lblInfo3);
			this.tabPageBasic.Controls.Add(this.lblInfo4);
			this.tabPageBasic.Controls.Add(this.lblInfo1);
			this.tabPageBasic.Controls.Add(this.lblInfo2);
			this.tabPageBasic.Controls.Add(this.cboBasic6);
			this.tabPageBasic.Controls.Add(this.txtBasic5);
			this.tabPageBasic.Controls.Add(this.txtBasic4);
			this.tabPageBasic.Controls.Add(this.txtBasic3);
			this.tabPageBasic.Controls.Add(this.txtBasic2);
			this.tabPageBasic.Controls.Add(this.txtBasic1);
			this.tabPageBasic.Controls.Add(this.lblBasic6);
			this.tabPageBasic.Controls.Add(this.lblBasic4);
			this.tabPageBasic.Controls.Add(this.lblBasic5);
			this.tabPageBasic.Controls.Add(this.lblBasic1);
			this.tabPageBasic.Controls.Add(this.lblBasic2);
			this.tabPageBasic.Controls.Add(this.lblInfo4Caption);
			this.tabPageBasic.Controls.Add(this.lblBasic3);
			this.tabPageBasic.Controls.Add(this.lblInfo1Caption);
			this.tabPageBasic.Controls.Add(this.lblInfo3Caption);
			this.tabPageBasic.Controls.Add(this.lblInfo2Caption);
			this.tabPageBasic.Location = new Point(4, 22);
			this.tabPageBasic.Name = (string)ToObjectFromInt(555348);
			this.tabPageBasic.Padding = new Padding(3);
			this.tabPageBasic.Size = new Size(576, 225);
			this.tabPageBasic.TabIndex = 0;
			SetControlText(this.tabPageBasic, ToObjectFromInt(555382));
			this.tabPageBasic.UseVisualStyleBackColor = true;
			this.lblInfo3.AutoSize = true;
			this.lblInfo3.Location = new Point(99, 169);
			this.lblInfo3.Name = (string)ToObjectFromInt(555394);
			this.lblInfo3.Size = new Size(65, 12);
			this.lblInfo3.TabIndex = 42;
			SetControlText(this.lblInfo3, ToObjectFromInt(555424));
			this.lblInfo4.AutoSize = true;
			this.lblInfo4.Location = new Point(361, 170);
			this.lblInfo4.Name = (string)ToObjectFromInt(555448);
			this.lblInfo4.Size = new Size(53, 12);
			this.lblInfo4.TabIndex = 41;
			SetControlText(this.lblInfo4, ToObjectFromInt(555474));
			this.lblInfo1.AutoSize = true;
			this.lblInfo1.Location = new Point(99, 143);
			this.lblInfo1.Name = (string)ToObjectFromInt(184090);
			this.lblInfo1.Size = new Size(65, 12);
			this.lblInfo1.TabIndex = 40;
			SetControlText(this.lblInfo1, ToObjectFromInt(555494));
			this.lblInfo2.AutoSize = true;
			this.lblInfo2.Location = new Point(361, 143);
			this.lblInfo2.Name = (string)ToObjectFromInt(555518);
			this.lblInfo2.Size = new Size(65, 12);
			this.lblInfo2.TabIndex = 39;
			SetControlText(this.lblInfo2, ToObjectFromInt(555494));
			this.cboBasic6.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cboBasic6.FormattingEnabled = true;
			this.cboBasic6.Items.AddRange(new object[]
			{
				ToObjectFromInt(555544),
				ToObjectFromInt(555552),
				ToObjectFromInt(555560),
				ToObjectFromInt(555572),
				ToObjectFromInt(155656)
			});
			this.cboBasic6.Location = new Point(101, 194);
			this.cboBasic6.Name = (string)ToObjectFromInt(187930);
			this.cboBasic6.Size = new Size(121, 20);
			this.cboBasic6.TabIndex = 35;
			this.txtBasic5.Location = new Point(101, 114);
			this.txtBasic5.Name = (string)ToObjectFromInt(555584);
			this.txtBasic5.Size = new Size(454, 21);
			this.txtBasic5.TabIndex = 34;
			this.txtBasic4.Location = new Point(101, 87);
			this.txtBasic4.Name = (string)ToObjectFromInt(555610);
			this.txtBasic4.Size = new Size(454, 21);
			this.txtBasic4.TabIndex = 33;
			this.txtBasic3.Location = new Point(101, 60);
			this.txtBasic3.Name = (string)ToObjectFromInt(555636);
			this.txtBasic3.Size = new Size(454, 21);
			this.txtBasic3.TabIndex = 29;
			this.txtBasic2.Location = new Point(101, 33);
			this.txtBasic2.Name = (string)ToObjectFromInt(555660);
			this.txtBasic2.Size = new Size(454, 21);
			this.txtBasic2.TabIndex = 28;
			this.txtBasic1.Location = new Point(101, 6);
			this.txtBasic1.Name = (string)ToObjectFromInt(555682);
			this.txtBasic1.Size = new Size(454, 21);
			this.txtBasic1.TabIndex = 27;
			this.lblBasic6.AutoSize = true;
			this.lblBasic6.Location = new Point(63, 197);
			this.lblBasic6.Name = (string)ToObjectFromInt(156564);
			this.lblBasic6.Size = new Size(41, 12);
			this.lblBasic6.TabIndex = 18;
			SetControlText(this.lblBasic6, ToObjectFromInt(187952));
			this.lblBasic4.AutoSize = true;
			this.lblBasic4.Location = new Point(27, 90);
			this.lblBasic4.Name = (string)ToObjectFromInt(7914);
			this.lblBasic4.Size = new Size(77, 12);
			this.lblBasic4.TabIndex = 2;
			SetControlText(this.lblBasic4, ToObjectFromInt(555706));
			this.lblBasic5.AutoSize = true;
			this.lblBasic5.Location = new Point(27, 117);
			this.lblBasic5.Name = (string)ToObjectFromInt(7978);
			this.lblBasic5.Size = new Size(77, 12);
			this.lblBasic5.TabIndex = 3;
			SetControlText(this.lblBasic5, ToObjectFromInt(555722));
			this.lblBasic1.AutoSize = true;
			this.lblBasic1.Location = new Point(39, 9);
			this.lblBasic1.Name = (string)ToObjectFromInt(7738);
			this.lblBasic1.Size = new Size(65, 12);
			this.lblBasic1.TabIndex = 0;
			SetControlText(this.lblBasic1, ToObjectFromInt(555738));
			this.lblBasic2.AutoSize = true;
			this.lblBasic2.Location = new Point(39, 36);
			this.lblBasic2.Name = (string)ToObjectFromInt(7948);
			this.lblBasic2.Size = new Size(65, 12);
			this.lblBasic2.TabIndex = 1;
			SetControlText(this.lblBasic2, ToObjectFromInt(555752));
			this.lblInfo4Caption.AutoSize = true;
			this.lblInfo4Caption.Location = new Point(313, 170);
			this.lblInfo4Caption.Name = (string)ToObjectFromInt(473530);
			this.lblInfo4Caption.Size = new Size(53, 12);
			this.lblInfo4Caption.TabIndex = 26;
			SetControlText(this.lblInfo4Caption, ToObjectFromInt(555766));
			this.lblBasic3.AutoSize = true;
			this.lblBasic3.Location = new Point(51, 63);
			this.lblBasic3.Name = (string)ToObjectFromInt(7880);
			this.lblBasic3.Size = new Size(53, 12);
			this.lblBasic3.TabIndex = 4;
			SetControlText(this.lblBasic3, ToObjectFromInt(555778));
			this.lblInfo1Caption.AutoSize = true;
			this.lblInfo1Caption.Location = new Point(39, 143);
			this.lblInfo1Caption.Name = (string)ToObjectFromInt(157990);
			this.lblInfo1Caption.Size = new Size(65, 12);
			this.lblInfo1Caption.TabIndex = 24;
			SetControlText(this.lblInfo1Caption, ToObjectFromInt(187684));
			this.lblInfo3Caption.AutoSize = true;
			this.lblInfo3Caption.Location = new Point(51, 169);
			this.lblInfo3Caption.Name = (string)ToObjectFromInt(473616);
			this.lblInfo3Caption.Size = new Size(53, 12);
			this.lblInfo3Caption.TabIndex = 24;
			SetControlText(this.lblInfo3Caption, ToObjectFromInt(187672));
			this.lblInfo2Caption.AutoSize = true;
			this.lblInfo2Caption.Location = new Point(301, 143);
			this.lblInfo2Caption.Name = (string)ToObjectFromInt(473680);
			this.lblInfo2Caption.Size = new Size(65, 12);
			this.lblInfo2Caption.TabIndex = 24;
			SetControlText(this.lblInfo2Caption, ToObjectFromInt(555790));
			this.tabPageSettings.Controls.Add(this.lblSetting10Value);
			this.tabPageSettings.Controls.Add(this.lblSetting10);
			this.tabPageSettings.Controls.Add(this.lblSetting9Value);
			this.tabPageSettings.Controls.Add(this.lblSetting9);
			this.tabPageSettings.Controls.Add(this.txtSetting8);
			this.tabPageSettings.Controls.Add(this.lblSetting8);
			this.tabPageSettings.Controls.Add(this.lblSetting7Hint);
			this.tabPageSettings.Controls.Add(this.lblSetting5Hint);
			this.tabPageSettings.Controls.Add(this.lblSetting4Hint);
			this.tabPageSettings.Controls.Add(this.lblSetting2Hint);
			this.tabPageSettings.Controls.Add(this.lblSetting5Value);
			this.tabPageSettings.Controls.Add(this.lblSetting4Value);
			this.tabPageSettings.Controls.Add(this.chkSetting);
			this.tabPageSettings.Controls.Add(this.numSetting3);
			this.tabPageSettings.Controls.Add(this.numSetting7);
			this.tabPageSettings.Controls.Add(this.numSetting6);
			this.tabPageSettings.Controls.Add(this.numSetting2);
			this.tabPageSettings.Controls.Add(this.cboSetting1);
			this.tabPageSettings.Controls.Add(this.lblSetting6);
			this.tabPageSettings.Controls.Add(this.lblSetting7);
			this.tabPageSettings.Controls.Add(this.lblSetting5);
			this.tabPageSettings.Controls.Add(this.lblSetting3);
			this.tabPageSettings.Controls.Add(this.lblSetting4);
			this.tabPageSettings.Controls.Add(this.lblSetting2);
			this.tabPageSettings.Controls.Add(this.lblSetting1Hint);
			this.tabPageSettings.Controls.Add(this.lblSetting1);
			this.tabPageSettings.Location = new Point(4, 22);
			this.tabPageSettings.Name = (string)ToObjectFromInt(555804);
			this.tabPageSettings.Padding = new Padding(3);
			this.tabPageSettings.Size = new Size(576, 225);
			this.tabPageSettings.TabIndex = 2;
			SetControlText(this.tabPageSettings, ToObjectFromInt(555820));
			this.tabPageSettings.UseVisualStyleBackColor = true;
			this.lblSetting10Value.AutoSize = true;
			this.lblSetting10Value.Location = new Point(99, 168);
			this.lblSetting10Value.Name = (string)ToObjectFromInt(555832);
			this.lblSetting10Value.Size = new Size(47, 12);
			this.lblSetting10Value.TabIndex = 51;
			SetControlText(this.lblSetting10Value, ToObjectFromInt(366032));
			this.lblSetting10.AutoSize = true;
			this.lblSetting10.Location = new Point(52, 168);
			this.lblSetting10.Name = (string)ToObjectFromInt(156666);
			this.lblSetting10.Size = new Size(41, 12);
			this.lblSetting10.TabIndex = 50;
			SetControlText(this.lblSetting10, ToObjectFromInt(555854));
			this.lblSetting9Value.AutoSize = true;
			this.lblSetting9Value.Location = new Point(99, 142);
			this.lblSetting9Value.Name = (string)ToObjectFromInt(555864);
			this.lblSetting9Value.Size = new Size(65, 12);
			this.lblSetting9Value.TabIndex = 49;
			SetControlText(this.lblSetting9Value, ToObjectFromInt(555494));
			this.lblSetting9.AutoSize = true;
			this.lblSetting9.Location = new Point(28, 142);
			this.lblSetting9.Name = (string)ToObjectFromInt(156726);
			this.lblSetting9.Size = new Size(65, 12);
			this.lblSetting9.TabIndex = 48;
			SetControlText(this.lblSetting9, ToObjectFromInt(190814));
			this.txtSetting8.Location = new Point(99, 110);
			this.txtSetting8.Name = (string)ToObjectFromInt(555888);
			this.txtSetting8.Size = new Size(414, 21);
			this.txtSetting8.TabIndex = 47;
			this.lblSetting8.AutoSize = true;
			this.lblSetting8.Location = new Point(4, 113);
			this.lblSetting8.Name = (string)ToObjectFromInt(157534);
			this.lblSetting8.Size = new Size(89, 12);
			this.lblSetting8.TabIndex = 46;
			SetControlText(this.lblSetting8, ToObjectFromInt(555942));
			this.lblSetting7Hint.AutoSize = true;
			this.lblSetting7Hint.ForeColor = Color.Red;
			this.lblSetting7Hint.Location = new Point(484, 86);
			this.lblSetting7Hint.Name = (string)ToObjectFromInt(473432);
			this.lblSetting7Hint.Size = new Size(29, 12);
			this.lblSetting7Hint.TabIndex = 45;
			SetControlText(this.lblSetting7Hint, ToObjectFromInt(555960));
			this.lblSetting5Hint.AutoSize = true;
			this.lblSetting5Hint.ForeColor = Color.Red;
			this.lblSetting5Hint.Location = new Point(484, 61);
			this.lblSetting5Hint.Name = (string)ToObjectFromInt(473634);
			this.lblSetting5Hint.Size = new Size(29, 12);
			this.lblSetting5Hint.TabIndex = 45;
			SetControlText(this.lblSetting5Hint, ToObjectFromInt(555960));
			this.lblSetting4Hint.AutoSize = true;
			this.lblSetting4Hint.ForeColor = Color.Red;
			this.lblSetting4Hint.Location = new Point(225, 61);
			this.lblSetting4Hint.Name = (string)ToObjectFromInt(7820);
			this.lblSetting4Hint.Size = new Size(29, 12);
			this.lblSetting4Hint.TabIndex = 45;
			SetControlText(this.lblSetting4Hint, ToObjectFromInt(555970));
			this.lblSetting2Hint.AutoSize = true;
			this.lblSetting2Hint.ForeColor = Color.Red;
			this.lblSetting2Hint.Location = new Point(225, 35);
			this.lblSetting2Hint.Name = (string)ToObjectFromInt(8118);
			this.lblSetting2Hint.Size = new Size(29, 12);
			this.lblSetting2Hint.TabIndex = 44;
			SetControlText(this.lblSetting2Hint, ToObjectFromInt(555970));
			this.lblSetting5Value.AutoSize = true;
			this.lblSetting5Value.ForeColor = Color.Red;
			this.lblSetting5Value.Location = new Point(356, 60);
			this.lblSetting5Value.Name = (string)ToObjectFromInt(555980);
			this.lblSetting5Value.Size = new Size(11, 12);
			this.lblSetting5Value.TabIndex = 43;
			SetControlText(this.lblSetting5Value, ToObjectFromInt(6962));
			this.lblSetting4Value.AutoSize = true;
			this.lblSetting4Value.ForeColor = Color.Red;
			this.lblSetting4Value.Location = new Point(99, 61);
			this.lblSetting4Value.Name = (string)ToObjectFromInt(556012);
			this.lblSetting4Value.Size = new Size(29, 12);
			this.lblSetting4Value.TabIndex = 42;
			SetControlText(this.lblSetting4Value, ToObjectFromInt(555216));
			this.chkSetting.AutoSize = true;
			this.chkSetting.ForeColor = SystemColors.WindowText;
			this.chkSetting.Location = new Point(405, 10);
			this.chkSetting.Name = (string)ToObjectFromInt(556042);
			this.chkSetting.Size = new Size(108, 16);
			this.chkSetting.TabIndex = 41;
			SetControlText(this.chkSetting, ToObjectFromInt(556060));
			this.chkSetting.UseVisualStyleBackColor = true;
			this.chkSetting.Visible = false;
			this.numSetting3.Location = new Point(358, 32);
			this.numSetting3.Maximum = new decimal(new int[]
			{
				10000000,
				0,
				0,
				0
			});
			this.numSetting3.Name = (string)ToObjectFromInt(556078);
			this.numSetting3.Size = new Size(120, 21);
			this.numSetting3.TabIndex = 40;
			this.numSetting7.DecimalPlaces = 2;
			this.numSetting7.Location = new Point(358, 83);
			this.numSetting7.Maximum = new decimal(new int[]
			{
				200,
				0,
				0,
				0
			});
			this.numSetting7.Minimum = new decimal(new int[]
			{
				1,
				0,
				0,
				0
			});
			this.numSetting7.Name = (string)ToObjectFromInt(556110);
			this.numSetting7.Size = new Size(120, 21);
			this.numSetting7.TabIndex = 39;
			SetNumericValue(this.numSetting7, new decimal(new int[]
			{
				1,
				0,
				0,
				0
			}));
			this.numSetting6.DecimalPlaces = 2;
			this.numSetting6.Location = new Point(99, 83);
			this.numSetting6.Maximum = new decimal(new int[]
			{
				200,
				0,
				0,
				0
			});
			this.numSetting6.Minimum = new decimal(new int[]
			{
				1,
				0,
				0,
				0
			});
			this.numSetting6.Name = (string)ToObjectFromInt(556136);
			this.numSetting6.Size = new Size(120, 21);
			this.numSetting6.TabIndex = 38;
			SetNumericValue(this.numSetting6, new decimal(new int[]
			{
				1,
				0,
				0,
				0
			}));
			this.numSetting2.Location = new Point(99, 33);
			this.numSetting2.Maximum = new decimal(new int[]
			{
				100000,
				0,
				0,
				0
			});
			this.numSetting2.Name = (string)ToObjectFromInt(556162);
			this.numSetting2.Size = new Size(120, 21);
			this.numSetting2.TabIndex = 37;
			SetNumericValue(this.numSetting2, new decimal(new int[]
			{
				1000,
				0,
				0,
				0
			}));
			this.cboSetting1.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cboSetting1.FormattingEnabled = true;
			this.cboSetting1.Items.AddRange(new object[]
			{
				ToObjectFromInt(556192),
				ToObjectFromInt(556204),
				ToObjectFromInt(556214),
				ToObjectFromInt(556224),
				ToObjectFromInt(556234),
				ToObjectFromInt(556244),
				ToObjectFromInt(556254),
				ToObjectFromInt(556264),
				ToObjectFromInt(556274),
				ToObjectFromInt(556284)
			});
			this.cboSetting1.Location = new Point(99, 8);
			this.cboSetting1.Name = (string)ToObjectFromInt(556294);
			this.cboSetting1.Size = new Size(120, 20);
			this.cboSetting1.TabIndex = 34;
			this.lblSetting6.AutoSize = true;
			this.lblSetting6.Location = new Point(5, 85);
			this.lblSetting6.Name = (string)ToObjectFromInt(156592);
			this.lblSetting6.Size = new Size(89, 12);
			this.lblSetting6.TabIndex = 30;
			SetControlText(this.lblSetting6, ToObjectFromInt(556336));
			this.lblSetting7.AutoSize = true;
			this.lblSetting7.Location = new Point(263, 85);
			this.lblSetting7.Name = (string)ToObjectFromInt(41164);
			this.lblSetting7.Size = new Size(89, 12);
			this.lblSetting7.TabIndex = 29;
			SetControlText(this.lblSetting7, ToObjectFromInt(556354));
			this.lblSetting5.AutoSize = true;
			this.lblSetting5.Location = new Point(275, 60);
			this.lblSetting5.Name = (string)ToObjectFromInt(56580);
			this.lblSetting5.Size = new Size(77, 12);
			this.lblSetting5.TabIndex = 28;
			SetControlText(this.lblSetting5, ToObjectFromInt(556372));
			this.lblSetting3.AutoSize = true;
			this.lblSetting3.Location = new Point(275, 35);
			this.lblSetting3.Name = (string)ToObjectFromInt(7072);
			this.lblSetting3.Size = new Size(77, 12);
			this.lblSetting3.TabIndex = 27;
			SetControlText(this.lblSetting3, ToObjectFromInt(556388));
			this.lblSetting4.AutoSize = true;
			this.lblSetting4.Location = new Point(17, 61);
			this.lblSetting4.Name = (string)ToObjectFromInt(8004);
			this.lblSetting4.Size = new Size(77, 12);
			this.lblSetting4.TabIndex = 26;
			SetControlText(this.lblSetting4, ToObjectFromInt(556404));
			this.lblSetting2.AutoSize = true;
			this.lblSetting2.Location = new Point(17, 36);
			this.lblSetting2.Name = (string)ToObjectFromInt(8032);
			this.lblSetting2.Size = new Size(77, 12);
			this.lblSetting2.TabIndex = 25;
			SetControlText(this.lblSetting2, ToObjectFromInt(556420));
			this.lblSetting1Hint.AutoSize = true;
			this.lblSetting1Hint.ForeColor = Color.Red;
			this.lblSetting1Hint.Location = new Point(225, 11);
			this.lblSetting1Hint.Name = (string)ToObjectFromInt(556436);
			this.lblSetting1Hint.Size = new Size(23, 12);
			this.lblSetting1Hint.TabIndex = 24;
			SetControlText(this.lblSetting1Hint, ToObjectFromInt(271582));
			this.lblSetting1.AutoSize = true;
			this.lblSetting1.Location = new Point(28, 11);
			this.lblSetting1.Name = (string)ToObjectFromInt(7764);
			this.lblSetting1.Size = new Size(65, 12);
			this.lblSetting1.TabIndex = 23;
			SetControlText(this.lblSetting1, ToObjectFromInt(556484));
			this.tabPageRecords.Controls.Add(this.btnRecordsLeft);
			this.tabPageRecords.Controls.Add(this.btnRecordsRight);
			this.tabPageRecords.Controls.Add(this.dgvRecords);
			this.tabPageRecords.Location = new Point(4, 22);
			this.tabPageRecords.Name = (string)ToObjectFromInt(556498);
			this.tabPageRecords.Padding = new Padding(3);
			this.tabPageRecords.Size = new Size(576, 225);
			this.tabPageRecords.TabIndex = 1;
			SetControlText(this.tabPageRecords, ToObjectFromInt(556534));
			this.tabPageRecords.UseVisualStyleBackColor = true;
			this.btnRecordsLeft.Location = new Point(399, 6);
			this.btnRecordsLeft.Name = (string)ToObjectFromInt(189630);
			this.btnRecordsLeft.Size = new Size(75, 23);
			this.btnRecordsLeft.TabIndex = 4;
			SetControlText(this.btnRecordsLeft, ToObjectFromInt(9786));
			this.btnRecordsLeft.UseVisualStyleBackColor = true;
			this.btnRecordsRight.Location = new Point(480, 6);
			this.btnRecordsRight.Name = (string)ToObjectFromInt(184720);
			this.btnRecordsRight.Size = new Size(75, 23);
			this.btnRecordsRight.TabIndex = 3;
			SetControlText(this.btnRecordsRight, ToObjectFromInt(11882));
			this.btnRecordsRight.UseVisualStyleBackColor = true;
			this.dgvRecords.AllowUserToAddRows = false;
			this.dgvRecords.AllowUserToDeleteRows = false;
			this.dgvRecords.AllowUserToOrderColumns = true;
			this.dgvRecords.AllowUserToResizeRows = false;
			headerStyle.BackColor = SystemColors.Control;
			headerStyle.ForeColor = SystemColors.WindowText;
			headerStyle.SelectionBackColor = SystemColors.Highlight;
			headerStyle.SelectionForeColor = SystemColors.HighlightText;
			this.dgvRecords.ColumnHeadersDefaultCellStyle = headerStyle;
			this.dgvRecords.ColumnHeadersHeight = 25;
			this.dgvRecords.Columns.AddRange(new DataGridViewColumn[]
			{
				this.colRecord1,
				this.colRecord2,
				this.colRecord3,
				this.colRecord4,
				this.colRecord5,
				this.colRecord6,
				this.colRecord7,
				this.colRecord8,
				this.colRecord9
			});
			this.dgvRecords.Location = new Point(3, 31);
			this.dgvRecords.Name = (string)ToObjectFromInt(10342);
			this.dgvRecords.ReadOnly = true;
			this.dgvRecords.RowHeadersVisible = false;
			this.dgvRecords.RowTemplate.Height = 23;
			this.dgvRecords.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
			this.dgvRecords.Size = new Size(570, 191);
			this.dgvRecords.TabIndex = 2;
			this.colRecord1.DataPropertyName = (string)ToObjectFromInt(556550);
			this.colRecord1.HeaderText = (string)ToObjectFromInt(556550);
			this.colRecord1.Name = (string)ToObjectFromInt(556576);
			this.colRecord1.ReadOnly = true;
			this.colRecord1.Visible = false;
			this.colRecord2.DataPropertyName = (string)ToObjectFromInt(203126);
			this.colRecord2.HeaderText = (string)ToObjectFromInt(203126);
			this.colRecord2.Name = (string)ToObjectFromInt(555326);
			this.colRecord2.ReadOnly = true;
			this.colRecord2.Visible = false;
			this.colRecord3.DataPropertyName = (string)ToObjectFromInt(185120);
			this.colRecord3.HeaderText = (string)ToObjectFromInt(185144);
			this.colRecord3.Name = (string)ToObjectFromInt(185156);
			this.colRecord3.ReadOnly = true;
			this.colRecord4.DataPropertyName = (string)ToObjectFromInt(556608);
			this.colRecord4.HeaderText = (string)ToObjectFromInt(556642);
			this.colRecord4.Name = (string)ToObjectFromInt(556650);
			this.colRecord4.ReadOnly = true;
			this.colRecord5.DataPropertyName = (string)ToObjectFromInt(556690);
			this.colRecord5.HeaderText = (string)ToObjectFromInt(556712);
			this.colRecord5.Name = (string)ToObjectFromInt(556724);
			this.colRecord5.ReadOnly = true;
			this.colRecord6.DataPropertyName = (string)ToObjectFromInt(193278);
			this.colRecord6.HeaderText = (string)ToObjectFromInt(191704);
			this.colRecord6.Name = (string)ToObjectFromInt(193304);
			this.colRecord6.ReadOnly = true;
			this.colRecord7.DataPropertyName = (string)ToObjectFromInt(556752);
			this.colRecord7.HeaderText = (string)ToObjectFromInt(556778);
			this.colRecord7.Name = (string)ToObjectFromInt(556790);
			this.colRecord7.ReadOnly = true;
			this.colRecord8.DataPropertyName = (string)ToObjectFromInt(556822);
			this.colRecord8.HeaderText = (string)ToObjectFromInt(208214);
			this.colRecord8.Name = (string)ToObjectFromInt(556844);
			this.colRecord8.ReadOnly = true;
			this.colRecord9.DataPropertyName = (string)ToObjectFromInt(10578);
			this.colRecord9.HeaderText = (string)ToObjectFromInt(191078);
			this.colRecord9.Name = (string)ToObjectFromInt(10614);
			this.colRecord9.ReadOnly = true;
			this.btnRight.Location = new Point(484, 257);
			this.btnRight.Name = (string)ToObjectFromInt(7176);
			this.btnRight.Size = new Size(75, 23);
			this.btnRight.TabIndex = 1;
			SetControlText(this.btnRight, ToObjectFromInt(5022));
			this.btnRight.UseVisualStyleBackColor = true;
			this.btnLeft.Location = new Point(403, 257);
			this.btnLeft.Name = (string)ToObjectFromInt(188366);
			this.btnLeft.Size = new Size(75, 23);
			this.btnLeft.TabIndex = 2;
			SetControlText(this.btnLeft, ToObjectFromInt(547164));
			this.btnLeft.UseVisualStyleBackColor = true;
			this.AutoScaleMode = AutoScaleMode.None;
			this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			this.ClientSize = new Size(584, 283);
			this.Controls.Add(this.btnLeft);
			this.Controls.Add(this.btnRight);
			this.Controls.Add(this.tabMain);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.Icon = (Icon)resources.GetObject((string)ToObjectFromInt(5478));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = (string)ToObjectFromInt(556872);
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterScreen;
			SetControlText(this, ToObjectFromInt(556910));
			this.tabMain.ResumeLayout(false);
			this.tabPageBasic.ResumeLayout(false);
			this.tabPageBasic.PerformLayout();
			this.tabPageSettings.ResumeLayout(false);
			this.tabPageSettings.PerformLayout();
			((ISupportInitialize)this.numSetting3).EndInit();
			((ISupportInitialize)this.numSetting7).EndInit();
			((ISupportInitialize)this.numSetting6).EndInit();
			((ISupportInitialize)this.numSetting2).EndInit();
			this.tabPageRecords.ResumeLayout(false);
			((ISupportInitialize)this.dgvRecords).EndInit();
			this.ResumeLayout(false);
		}
	}
}
