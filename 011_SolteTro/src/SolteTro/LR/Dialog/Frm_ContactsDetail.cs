/*
 * Shows one contact's details in a fixed-size dialog made of four tab pages. Each page holds group
 * boxes of labels and text boxes, nearly all read-only, and their text and layout come from the
 * form's resource file. The text boxes, image combo and group boxes are public fields, so code
 * outside the form can fill or adjust them after construction. Double-clicking the form's own
 * surface closes it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SolteTro.LR.Dialog
{
    public class Frm_ContactsDetail : Form
    {
        private IContainer components = null;

        /// <summary>
        /// Pages are added in the order tabPage4, tabPage1, tabPage3, tabPage2, so SelectedIndex 0
        /// opens on tabPage4 and the tab order does not follow the field numbering.
        /// </summary>
        public TabControl tabControl1;
        private TabPage tabPage1;
        private TabPage tabPage3;
        public GroupBox groupBoxBaseInfo;
        private Label label1;
        public TextBox txtName;
        private Label label2;
        public TextBox txtRemarks;
        private Label label4;
        public Label label3;
        public GroupBox groupBoxMemberInfo;
        public TextBox txtMembername;
        public TextBox txtCid;
        private Label label5;
        private Label label6;
        private Label label7;
        public TextBox txtMembernameInfo;
        public GroupBox groupBoxContactDetail;
        /// <summary>
        /// This is a read-only TextBox rather than a date picker, so callers set its Text directly.
        /// </summary>
        public TextBox dtpNextContactTime;
        private Label label8;
        public TextBox txtSex;
        private Label label9;
        public TextBox txtMemo;
        private Label label10;
        public TextBox txtIP;
        public TextBox txtIPDetail;
        private Label label11;
        public TextBox dtpLastContactTime;
        private Label label12;
        public TextBox txtLastEditTime;
        public TextBox txtCompany;
        private Label label13;
        public TextBox txtCreateTime;
        private Label label14;
        public TextBox txtLastEditor;
        private Label label15;
        public TextBox txtCreator;
        private Label label16;
        private Label label17;
        public TextBox txtAddress;
        private Label label18;
        public TextBox txtskype;
        private Label label19;
        public TextBox txtNickname;
        private Label label20;
        public TextBox txtQQ;
        private Label label21;
        public TextBox txtMSN;
        private Label label22;
        public TextBox txtUrl;
        private Label label23;
        private Label label24;
        private Label label25;
        public TextBox txtTel;
        private Label label26;
        public TextBox txtEmail;
        public TextBox txtMobile;
        private Label label27;
        private TabPage tabPage4;
        public GroupBox groupBoxContactOperate;
        public TextBox txtOname;
        public TextBox txtServiceType;
        public TextBox txtLevel;
        private Label label28;
        private Label label29;
        private Label label30;
        public ImageCombo imageCombo1;
        public ImageList imageList2;
        public GroupBox groupBox3;
        private Label label32;
        public TextBox txtInfo2;
        private Label label33;
        public TextBox txtInfo1;
        public Label label31;
        public TabPage tabPage2;

        public Frm_ContactsDetail()
        {
            Font = FontHelper.GetDefaultFont();
            // Every control field above stays null until this call returns.
            InitializeComponent();
        }

        private void Frm_ContactsDetail_DoubleClick(object sender, EventArgs e)
        {
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            // imageList2 is created with components as its container, so disposing components also
            // releases the image list.
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(Frm_ContactsDetail));
            tabControl1 = new TabControl();
            tabPage4 = new TabPage();
            groupBoxContactOperate = new GroupBox();
            txtOname = new TextBox();
            txtServiceType = new TextBox();
            txtLevel = new TextBox();
            label28 = new Label();
            label29 = new Label();
            label30 = new Label();
            tabPage1 = new TabPage();
            groupBox3 = new GroupBox();
            label32 = new Label();
            txtInfo2 = new TextBox();
            label33 = new Label();
            txtInfo1 = new TextBox();
            label31 = new Label();
            groupBoxBaseInfo = new GroupBox();
            imageCombo1 = new ImageCombo();
            imageList2 = new ImageList(components);
            label1 = new Label();
            txtName = new TextBox();
            label2 = new Label();
            txtRemarks = new TextBox();
            label4 = new Label();
            label3 = new Label();
            tabPage3 = new TabPage();
            groupBoxContactDetail = new GroupBox();
            dtpNextContactTime = new TextBox();
            label8 = new Label();
            txtSex = new TextBox();
            label9 = new Label();
            txtMemo = new TextBox();
            label10 = new Label();
            txtIP = new TextBox();
            txtIPDetail = new TextBox();
            label11 = new Label();
            dtpLastContactTime = new TextBox();
            label12 = new Label();
            txtLastEditTime = new TextBox();
            txtCompany = new TextBox();
            label13 = new Label();
            txtCreateTime = new TextBox();
            label14 = new Label();
            txtLastEditor = new TextBox();
            label15 = new Label();
            txtCreator = new TextBox();
            label16 = new Label();
            label17 = new Label();
            txtAddress = new TextBox();
            label18 = new Label();
            txtskype = new TextBox();
            label19 = new Label();
            txtNickname = new TextBox();
            label20 = new Label();
            txtQQ = new TextBox();
            label21 = new Label();
            txtMSN = new TextBox();
            label22 = new Label();
            txtUrl = new TextBox();
            label23 = new Label();
            label24 = new Label();
            label25 = new Label();
            txtTel = new TextBox();
            label26 = new Label();
            txtEmail = new TextBox();
            txtMobile = new TextBox();
            label27 = new Label();
            tabPage2 = new TabPage();
            groupBoxMemberInfo = new GroupBox();
            txtMembername = new TextBox();
            txtCid = new TextBox();
            label5 = new Label();
            label6 = new Label();
            label7 = new Label();
            txtMembernameInfo = new TextBox();
            tabControl1.SuspendLayout();
            tabPage4.SuspendLayout();
            groupBoxContactOperate.SuspendLayout();
            tabPage1.SuspendLayout();
            groupBox3.SuspendLayout();
            groupBoxBaseInfo.SuspendLayout();
            tabPage3.SuspendLayout();
            groupBoxContactDetail.SuspendLayout();
            tabPage2.SuspendLayout();
            groupBoxMemberInfo.SuspendLayout();
            SuspendLayout();

            tabControl1.AccessibleDescription = null;
            tabControl1.AccessibleName = null;
            resources.ApplyResources(tabControl1, "tabControl1");
            tabControl1.BackgroundImage = null;
            tabControl1.Controls.Add(tabPage4);
            tabControl1.Controls.Add(tabPage1);
            tabControl1.Controls.Add(tabPage3);
            tabControl1.Controls.Add(tabPage2);
            tabControl1.Font = null;
            tabControl1.Name = "tabControl1";
            tabControl1.SelectedIndex = 0;

            tabPage4.AccessibleDescription = null;
            tabPage4.AccessibleName = null;
            resources.ApplyResources(tabPage4, "tabPage4");
            tabPage4.BackColor = Color.FromArgb(234, 241, 247);
            tabPage4.BackgroundImage = null;
            tabPage4.Controls.Add(groupBoxContactOperate);
            tabPage4.Font = null;
            tabPage4.Name = "tabPage4";
            tabPage4.UseVisualStyleBackColor = true;

            groupBoxContactOperate.AccessibleDescription = null;
            groupBoxContactOperate.AccessibleName = null;
            resources.ApplyResources(groupBoxContactOperate, "groupBoxContactOperate");
            groupBoxContactOperate.BackgroundImage = null;
            groupBoxContactOperate.Controls.Add(txtOname);
            groupBoxContactOperate.Controls.Add(txtServiceType);
            groupBoxContactOperate.Controls.Add(txtLevel);
            groupBoxContactOperate.Controls.Add(label28);
            groupBoxContactOperate.Controls.Add(label29);
            groupBoxContactOperate.Controls.Add(label30);
            groupBoxContactOperate.Font = null;
            groupBoxContactOperate.ForeColor = Color.Black;
            groupBoxContactOperate.Name = "groupBoxContactOperate";
            groupBoxContactOperate.TabStop = false;

            txtOname.AccessibleDescription = null;
            txtOname.AccessibleName = null;
            resources.ApplyResources(txtOname, "txtOname");
            txtOname.BackgroundImage = null;
            txtOname.BorderStyle = BorderStyle.FixedSingle;
            txtOname.Font = null;
            txtOname.Name = "txtOname";
            txtOname.ReadOnly = true;

            txtServiceType.AccessibleDescription = null;
            txtServiceType.AccessibleName = null;
            resources.ApplyResources(txtServiceType, "txtServiceType");
            txtServiceType.BackgroundImage = null;
            txtServiceType.BorderStyle = BorderStyle.FixedSingle;
            txtServiceType.Font = null;
            txtServiceType.Name = "txtServiceType";
            txtServiceType.ReadOnly = true;

            txtLevel.AccessibleDescription = null;
            txtLevel.AccessibleName = null;
            resources.ApplyResources(txtLevel, "txtLevel");
            txtLevel.BackgroundImage = null;
            txtLevel.BorderStyle = BorderStyle.FixedSingle;
            txtLevel.Font = null;
            txtLevel.Name = "txtLevel";
            txtLevel.ReadOnly = true;

            label28.AccessibleDescription = null;
            label28.AccessibleName = null;
            resources.ApplyResources(label28, "label28");
            label28.Font = null;
            label28.Name = "label28";

            label29.AccessibleDescription = null;
            label29.AccessibleName = null;
            resources.ApplyResources(label29, "label29");
            label29.Font = null;
            label29.Name = "label29";

            label30.AccessibleDescription = null;
            label30.AccessibleName = null;
            resources.ApplyResources(label30, "label30");
            label30.Font = null;
            label30.Name = "label30";

            tabPage1.AccessibleDescription = null;
            tabPage1.AccessibleName = null;
            resources.ApplyResources(tabPage1, "tabPage1");
            tabPage1.BackColor = Color.FromArgb(234, 241, 247);
            tabPage1.BackgroundImage = null;
            tabPage1.Controls.Add(groupBox3);
            tabPage1.Controls.Add(groupBoxBaseInfo);
            tabPage1.Font = null;
            tabPage1.Name = "tabPage1";
            tabPage1.UseVisualStyleBackColor = true;

            groupBox3.AccessibleDescription = null;
            groupBox3.AccessibleName = null;
            resources.ApplyResources(groupBox3, "groupBox3");
            groupBox3.BackgroundImage = null;
            groupBox3.Controls.Add(label32);
            groupBox3.Controls.Add(txtInfo2);
            groupBox3.Controls.Add(label33);
            groupBox3.Controls.Add(txtInfo1);
            groupBox3.Controls.Add(label31);
            groupBox3.Font = null;
            groupBox3.ForeColor = Color.Black;
            groupBox3.Name = "groupBox3";
            groupBox3.TabStop = false;

            label32.AccessibleDescription = null;
            label32.AccessibleName = null;
            resources.ApplyResources(label32, "label32");
            label32.Font = null;
            label32.Name = "label32";

            txtInfo2.AccessibleDescription = null;
            txtInfo2.AccessibleName = null;
            resources.ApplyResources(txtInfo2, "txtInfo2");
            txtInfo2.BackgroundImage = null;
            txtInfo2.BorderStyle = BorderStyle.FixedSingle;
            txtInfo2.Font = null;
            txtInfo2.Name = "txtInfo2";
            txtInfo2.ReadOnly = true;

            label33.AccessibleDescription = null;
            label33.AccessibleName = null;
            resources.ApplyResources(label33, "label33");
            label33.Font = null;
            label33.Name = "label33";

            txtInfo1.AccessibleDescription = null;
            txtInfo1.AccessibleName = null;
            resources.ApplyResources(txtInfo1, "txtInfo1");
            txtInfo1.BackgroundImage = null;
            txtInfo1.BorderStyle = BorderStyle.FixedSingle;
            txtInfo1.Font = null;
            txtInfo1.Name = "txtInfo1";
            txtInfo1.ReadOnly = true;

            label31.AccessibleDescription = null;
            label31.AccessibleName = null;
            resources.ApplyResources(label31, "label31");
            label31.Font = null;
            label31.ForeColor = Color.Black;
            label31.Name = "label31";

            groupBoxBaseInfo.AccessibleDescription = null;
            groupBoxBaseInfo.AccessibleName = null;
            resources.ApplyResources(groupBoxBaseInfo, "groupBoxBaseInfo");
            groupBoxBaseInfo.BackgroundImage = null;
            groupBoxBaseInfo.Controls.Add(imageCombo1);
            groupBoxBaseInfo.Controls.Add(label1);
            groupBoxBaseInfo.Controls.Add(txtName);
            groupBoxBaseInfo.Controls.Add(label2);
            groupBoxBaseInfo.Controls.Add(txtRemarks);
            groupBoxBaseInfo.Controls.Add(label4);
            groupBoxBaseInfo.Controls.Add(label3);
            groupBoxBaseInfo.Font = null;
            groupBoxBaseInfo.ForeColor = Color.Black;
            groupBoxBaseInfo.Name = "groupBoxBaseInfo";
            groupBoxBaseInfo.TabStop = false;

            imageCombo1.AccessibleDescription = null;
            imageCombo1.AccessibleName = null;
            resources.ApplyResources(imageCombo1, "imageCombo1");
            imageCombo1.BackColor = SystemColors.Control;
            imageCombo1.BackgroundImage = null;
            imageCombo1.DrawMode = DrawMode.OwnerDrawFixed;
            imageCombo1.DropDownStyle = ComboBoxStyle.DropDownList;
            imageCombo1.Font = null;
            imageCombo1.FormattingEnabled = true;
            imageCombo1.ImageList = imageList2;
            imageCombo1.Name = "imageCombo1";

            imageList2.ColorDepth = ColorDepth.Depth8Bit;
            resources.ApplyResources(imageList2, "imageList2");
            imageList2.TransparentColor = Color.Transparent;

            label1.AccessibleDescription = null;
            label1.AccessibleName = null;
            resources.ApplyResources(label1, "label1");
            label1.Font = null;
            label1.Name = "label1";

            txtName.AccessibleDescription = null;
            txtName.AccessibleName = null;
            resources.ApplyResources(txtName, "txtName");
            txtName.BackgroundImage = null;
            txtName.BorderStyle = BorderStyle.FixedSingle;
            txtName.Font = null;
            txtName.Name = "txtName";
            txtName.ReadOnly = true;

            label2.AccessibleDescription = null;
            label2.AccessibleName = null;
            resources.ApplyResources(label2, "label2");
            label2.Font = null;
            label2.Name = "label2";

            txtRemarks.AccessibleDescription = null;
            txtRemarks.AccessibleName = null;
            resources.ApplyResources(txtRemarks, "txtRemarks");
            txtRemarks.BackgroundImage = null;
            txtRemarks.BorderStyle = BorderStyle.FixedSingle;
            txtRemarks.Font = null;
            txtRemarks.Name = "txtRemarks";
            txtRemarks.ReadOnly = true;

            label4.AccessibleDescription = null;
            label4.AccessibleName = null;
            resources.ApplyResources(label4, "label4");
            label4.Font = null;
            label4.Name = "label4";

            label3.AccessibleDescription = null;
            label3.AccessibleName = null;
            resources.ApplyResources(label3, "label3");
            label3.Font = null;
            label3.ForeColor = Color.Black;
            label3.Name = "label3";

            tabPage3.AccessibleDescription = null;
            tabPage3.AccessibleName = null;
            resources.ApplyResources(tabPage3, "tabPage3");
            tabPage3.BackColor = Color.FromArgb(234, 241, 247);
            tabPage3.BackgroundImage = null;
            tabPage3.Controls.Add(groupBoxContactDetail);
            tabPage3.Font = null;
            tabPage3.Name = "tabPage3";
            tabPage3.UseVisualStyleBackColor = true;

            groupBoxContactDetail.AccessibleDescription = null;
            groupBoxContactDetail.AccessibleName = null;
            resources.ApplyResources(groupBoxContactDetail, "groupBoxContactDetail");
            groupBoxContactDetail.BackgroundImage = null;
            groupBoxContactDetail.Controls.Add(dtpNextContactTime);
            groupBoxContactDetail.Controls.Add(label8);
            groupBoxContactDetail.Controls.Add(txtSex);
            groupBoxContactDetail.Controls.Add(label9);
            groupBoxContactDetail.Controls.Add(txtMemo);
            groupBoxContactDetail.Controls.Add(label10);
            groupBoxContactDetail.Controls.Add(txtIP);
            groupBoxContactDetail.Controls.Add(txtIPDetail);
            groupBoxContactDetail.Controls.Add(label11);
            groupBoxContactDetail.Controls.Add(dtpLastContactTime);
            groupBoxContactDetail.Controls.Add(label12);
            groupBoxContactDetail.Controls.Add(txtLastEditTime);
            groupBoxContactDetail.Controls.Add(txtCompany);
            groupBoxContactDetail.Controls.Add(label13);
            groupBoxContactDetail.Controls.Add(txtCreateTime);
            groupBoxContactDetail.Controls.Add(label14);
            groupBoxContactDetail.Controls.Add(txtLastEditor);
            groupBoxContactDetail.Controls.Add(label15);
            groupBoxContactDetail.Controls.Add(txtCreator);
            groupBoxContactDetail.Controls.Add(label16);
            groupBoxContactDetail.Controls.Add(label17);
            groupBoxContactDetail.Controls.Add(txtAddress);
            groupBoxContactDetail.Controls.Add(label18);
            groupBoxContactDetail.Controls.Add(txtskype);
            groupBoxContactDetail.Controls.Add(label19);
            groupBoxContactDetail.Controls.Add(txtNickname);
            groupBoxContactDetail.Controls.Add(label20);
            groupBoxContactDetail.Controls.Add(txtQQ);
            groupBoxContactDetail.Controls.Add(label21);
            groupBoxContactDetail.Controls.Add(txtMSN);
            groupBoxContactDetail.Controls.Add(label22);
            groupBoxContactDetail.Controls.Add(txtUrl);
            groupBoxContactDetail.Controls.Add(label23);
            groupBoxContactDetail.Controls.Add(label24);
            groupBoxContactDetail.Controls.Add(label25);
            groupBoxContactDetail.Controls.Add(txtTel);
            groupBoxContactDetail.Controls.Add(label26);
            groupBoxContactDetail.Controls.Add(txtEmail);
            groupBoxContactDetail.Controls.Add(txtMobile);
            groupBoxContactDetail.Controls.Add(label27);
            groupBoxContactDetail.Font = null;
            groupBoxContactDetail.Name = "groupBoxContactDetail";
            groupBoxContactDetail.TabStop = false;

            dtpNextContactTime.AccessibleDescription = null;
            dtpNextContactTime.AccessibleName = null;
            resources.ApplyResources(dtpNextContactTime, "dtpNextContactTime");
            dtpNextContactTime.BackgroundImage = null;
            dtpNextContactTime.BorderStyle = BorderStyle.FixedSingle;
            dtpNextContactTime.Font = null;
            dtpNextContactTime.Name = "dtpNextContactTime";
            dtpNextContactTime.ReadOnly = true;

            label8.AccessibleDescription = null;
            label8.AccessibleName = null;
            resources.ApplyResources(label8, "label8");
            label8.Font = null;
            label8.Name = "label8";

            txtSex.AccessibleDescription = null;
            txtSex.AccessibleName = null;
            resources.ApplyResources(txtSex, "txtSex");
            txtSex.BackgroundImage = null;
            txtSex.BorderStyle = BorderStyle.FixedSingle;
            txtSex.Font = null;
            txtSex.Name = "txtSex";
            txtSex.ReadOnly = true;

            label9.AccessibleDescription = null;
            label9.AccessibleName = null;
            resources.ApplyResources(label9, "label9");
            label9.Font = null;
            label9.Name = "label9";

            txtMemo.AccessibleDescription = null;
            txtMemo.AccessibleName = null;
            resources.ApplyResources(txtMemo, "txtMemo");
            txtMemo.BackgroundImage = null;
            txtMemo.BorderStyle = BorderStyle.FixedSingle;
            txtMemo.Font = null;
            txtMemo.Name = "txtMemo";
            txtMemo.ReadOnly = true;

            label10.AccessibleDescription = null;
            label10.AccessibleName = null;
            resources.ApplyResources(label10, "label10");
            label10.Font = null;
            label10.Name = "label10";

            txtIP.AccessibleDescription = null;
            txtIP.AccessibleName = null;
            resources.ApplyResources(txtIP, "txtIP");
            txtIP.BackgroundImage = null;
            txtIP.BorderStyle = BorderStyle.FixedSingle;
            txtIP.Font = null;
            txtIP.Name = "txtIP";
            txtIP.ReadOnly = true;

            txtIPDetail.AccessibleDescription = null;
            txtIPDetail.AccessibleName = null;
            resources.ApplyResources(txtIPDetail, "txtIPDetail");
            txtIPDetail.BackgroundImage = null;
            txtIPDetail.BorderStyle = BorderStyle.FixedSingle;
            txtIPDetail.Font = null;
            txtIPDetail.Name = "txtIPDetail";
            txtIPDetail.ReadOnly = true;

            label11.AccessibleDescription = null;
            label11.AccessibleName = null;
            resources.ApplyResources(label11, "label11");
            label11.Font = null;
            label11.Name = "label11";

            dtpLastContactTime.AccessibleDescription = null;
            dtpLastContactTime.AccessibleName = null;
            resources.ApplyResources(dtpLastContactTime, "dtpLastContactTime");
            dtpLastContactTime.BackgroundImage = null;
            dtpLastContactTime.BorderStyle = BorderStyle.FixedSingle;
            dtpLastContactTime.Font = null;
            dtpLastContactTime.Name = "dtpLastContactTime";
            dtpLastContactTime.ReadOnly = true;

            label12.AccessibleDescription = null;
            label12.AccessibleName = null;
            resources.ApplyResources(label12, "label12");
            label12.Font = null;
            label12.Name = "label12";

            txtLastEditTime.AccessibleDescription = null;
            txtLastEditTime.AccessibleName = null;
            resources.ApplyResources(txtLastEditTime, "txtLastEditTime");
            txtLastEditTime.BackgroundImage = null;
            txtLastEditTime.BorderStyle = BorderStyle.FixedSingle;
            txtLastEditTime.Font = null;
            txtLastEditTime.Name = "txtLastEditTime";
            txtLastEditTime.ReadOnly = true;

            txtCompany.AccessibleDescription = null;
            txtCompany.AccessibleName = null;
            resources.ApplyResources(txtCompany, "txtCompany");
            txtCompany.BackgroundImage = null;
            txtCompany.BorderStyle = BorderStyle.FixedSingle;
            txtCompany.Font = null;
            txtCompany.Name = "txtCompany";
            txtCompany.ReadOnly = true;

            label13.AccessibleDescription = null;
            label13.AccessibleName = null;
            resources.ApplyResources(label13, "label13");
            label13.Font = null;
            label13.Name = "label13";

            txtCreateTime.AccessibleDescription = null;
            txtCreateTime.AccessibleName = null;
            resources.ApplyResources(txtCreateTime, "txtCreateTime");
            txtCreateTime.BackgroundImage = null;
            txtCreateTime.BorderStyle = BorderStyle.FixedSingle;
            txtCreateTime.Font = null;
            txtCreateTime.Name = "txtCreateTime";
            txtCreateTime.ReadOnly = true;

            label14.AccessibleDescription = null;
            label14.AccessibleName = null;
            resources.ApplyResources(label14, "label14");
            label14.Font = null;
            label14.Name = "label14";

            txtLastEditor.AccessibleDescription = null;
            txtLastEditor.AccessibleName = null;
            resources.ApplyResources(txtLastEditor, "txtLastEditor");
            txtLastEditor.BackgroundImage = null;
            txtLastEditor.BorderStyle = BorderStyle.FixedSingle;
            txtLastEditor.Font = null;
            txtLastEditor.Name = "txtLastEditor";
            txtLastEditor.ReadOnly = true;

            label15.AccessibleDescription = null;
            label15.AccessibleName = null;
            resources.ApplyResources(label15, "label15");
            label15.Font = null;
            label15.Name = "label15";

            txtCreator.AccessibleDescription = null;
            txtCreator.AccessibleName = null;
            resources.ApplyResources(txtCreator, "txtCreator");
            txtCreator.BackgroundImage = null;
            txtCreator.BorderStyle = BorderStyle.FixedSingle;
            txtCreator.Font = null;
            txtCreator.Name = "txtCreator";
            txtCreator.ReadOnly = true;

            label16.AccessibleDescription = null;
            label16.AccessibleName = null;
            resources.ApplyResources(label16, "label16");
            label16.Font = null;
            label16.Name = "label16";

            label17.AccessibleDescription = null;
            label17.AccessibleName = null;
            resources.ApplyResources(label17, "label17");
            label17.Font = null;
            label17.Name = "label17";

            txtAddress.AccessibleDescription = null;
            txtAddress.AccessibleName = null;
            resources.ApplyResources(txtAddress, "txtAddress");
            txtAddress.BackgroundImage = null;
            txtAddress.BorderStyle = BorderStyle.FixedSingle;
            txtAddress.Font = null;
            txtAddress.Name = "txtAddress";
            txtAddress.ReadOnly = true;

            label18.AccessibleDescription = null;
            label18.AccessibleName = null;
            resources.ApplyResources(label18, "label18");
            label18.Font = null;
            label18.Name = "label18";

            txtskype.AccessibleDescription = null;
            txtskype.AccessibleName = null;
            resources.ApplyResources(txtskype, "txtskype");
            txtskype.BackgroundImage = null;
            txtskype.Font = null;
            txtskype.Name = "txtskype";

            label19.AccessibleDescription = null;
            label19.AccessibleName = null;
            resources.ApplyResources(label19, "label19");
            label19.Font = null;
            label19.Name = "label19";

            txtNickname.AccessibleDescription = null;
            txtNickname.AccessibleName = null;
            resources.ApplyResources(txtNickname, "txtNickname");
            txtNickname.BackgroundImage = null;
            txtNickname.BorderStyle = BorderStyle.FixedSingle;
            txtNickname.Font = null;
            txtNickname.Name = "txtNickname";
            txtNickname.ReadOnly = true;

            label20.AccessibleDescription = null;
            label20.AccessibleName = null;
            resources.ApplyResources(label20, "label20");
            label20.Font = null;
            label20.Name = "label20";

            txtQQ.AccessibleDescription = null;
            txtQQ.AccessibleName = null;
            resources.ApplyResources(txtQQ, "txtQQ");
            txtQQ.BackgroundImage = null;
            txtQQ.BorderStyle = BorderStyle.FixedSingle;
            txtQQ.Font = null;
            txtQQ.Name = "txtQQ";
            txtQQ.ReadOnly = true;

            label21.AccessibleDescription = null;
            label21.AccessibleName = null;
            resources.ApplyResources(label21, "label21");
            label21.Font = null;
            label21.Name = "label21";

            txtMSN.AccessibleDescription = null;
            txtMSN.AccessibleName = null;
            resources.ApplyResources(txtMSN, "txtMSN");
            txtMSN.BackgroundImage = null;
            txtMSN.BorderStyle = BorderStyle.FixedSingle;
            txtMSN.Font = null;
            txtMSN.Name = "txtMSN";
            txtMSN.ReadOnly = true;

            label22.AccessibleDescription = null;
            label22.AccessibleName = null;
            resources.ApplyResources(label22, "label22");
            label22.Font = null;
            label22.Name = "label22";

            txtUrl.AccessibleDescription = null;
            txtUrl.AccessibleName = null;
            resources.ApplyResources(txtUrl, "txtUrl");
            txtUrl.BackgroundImage = null;
            txtUrl.BorderStyle = BorderStyle.FixedSingle;
            txtUrl.Font = null;
            txtUrl.Name = "txtUrl";
            txtUrl.ReadOnly = true;

            label23.AccessibleDescription = null;
            label23.AccessibleName = null;
            resources.ApplyResources(label23, "label23");
            label23.Font = null;
            label23.Name = "label23";

            label24.AccessibleDescription = null;
            label24.AccessibleName = null;
            resources.ApplyResources(label24, "label24");
            label24.Font = null;
            label24.Name = "label24";

            label25.AccessibleDescription = null;
            label25.AccessibleName = null;
            resources.ApplyResources(label25, "label25");
            label25.Font = null;
            label25.Name = "label25";

            txtTel.AccessibleDescription = null;
            txtTel.AccessibleName = null;
            resources.ApplyResources(txtTel, "txtTel");
            txtTel.BackgroundImage = null;
            txtTel.BorderStyle = BorderStyle.FixedSingle;
            txtTel.Font = null;
            txtTel.Name = "txtTel";
            txtTel.ReadOnly = true;

            label26.AccessibleDescription = null;
            label26.AccessibleName = null;
            resources.ApplyResources(label26, "label26");
            label26.Font = null;
            label26.Name = "label26";

            txtEmail.AccessibleDescription = null;
            txtEmail.AccessibleName = null;
            resources.ApplyResources(txtEmail, "txtEmail");
            txtEmail.BackgroundImage = null;
            txtEmail.BorderStyle = BorderStyle.FixedSingle;
            txtEmail.Font = null;
            txtEmail.Name = "txtEmail";
            txtEmail.ReadOnly = true;

            txtMobile.AccessibleDescription = null;
            txtMobile.AccessibleName = null;
            resources.ApplyResources(txtMobile, "txtMobile");
            txtMobile.BackgroundImage = null;
            txtMobile.BorderStyle = BorderStyle.FixedSingle;
            txtMobile.Font = null;
            txtMobile.Name = "txtMobile";
            txtMobile.ReadOnly = true;

            label27.AccessibleDescription = null;
            label27.AccessibleName = null;
            resources.ApplyResources(label27, "label27");
            label27.Font = null;
            label27.Name = "label27";

            tabPage2.AccessibleDescription = null;
            tabPage2.AccessibleName = null;
            resources.ApplyResources(tabPage2, "tabPage2");
            tabPage2.BackColor = Color.FromArgb(234, 241, 247);
            tabPage2.BackgroundImage = null;
            tabPage2.Controls.Add(groupBoxMemberInfo);
            tabPage2.Font = null;
            tabPage2.Name = "tabPage2";
            tabPage2.UseVisualStyleBackColor = true;

            groupBoxMemberInfo.AccessibleDescription = null;
            groupBoxMemberInfo.AccessibleName = null;
            resources.ApplyResources(groupBoxMemberInfo, "groupBoxMemberInfo");
            groupBoxMemberInfo.BackgroundImage = null;
            groupBoxMemberInfo.Controls.Add(txtMembername);
            groupBoxMemberInfo.Controls.Add(txtCid);
            groupBoxMemberInfo.Controls.Add(label5);
            groupBoxMemberInfo.Controls.Add(label6);
            groupBoxMemberInfo.Controls.Add(label7);
            groupBoxMemberInfo.Controls.Add(txtMembernameInfo);
            groupBoxMemberInfo.Font = null;
            groupBoxMemberInfo.ForeColor = Color.Black;
            groupBoxMemberInfo.Name = "groupBoxMemberInfo";
            groupBoxMemberInfo.TabStop = false;

            txtMembername.AccessibleDescription = null;
            txtMembername.AccessibleName = null;
            resources.ApplyResources(txtMembername, "txtMembername");
            txtMembername.BackgroundImage = null;
            txtMembername.BorderStyle = BorderStyle.FixedSingle;
            txtMembername.Font = null;
            txtMembername.Name = "txtMembername";
            txtMembername.ReadOnly = true;

            txtCid.AccessibleDescription = null;
            txtCid.AccessibleName = null;
            resources.ApplyResources(txtCid, "txtCid");
            txtCid.BackgroundImage = null;
            txtCid.BorderStyle = BorderStyle.FixedSingle;
            txtCid.Font = null;
            txtCid.Name = "txtCid";
            txtCid.ReadOnly = true;

            label5.AccessibleDescription = null;
            label5.AccessibleName = null;
            resources.ApplyResources(label5, "label5");
            label5.Font = null;
            label5.Name = "label5";

            label6.AccessibleDescription = null;
            label6.AccessibleName = null;
            resources.ApplyResources(label6, "label6");
            label6.Font = null;
            label6.Name = "label6";

            label7.AccessibleDescription = null;
            label7.AccessibleName = null;
            resources.ApplyResources(label7, "label7");
            label7.Font = null;
            label7.Name = "label7";

            txtMembernameInfo.AccessibleDescription = null;
            txtMembernameInfo.AccessibleName = null;
            resources.ApplyResources(txtMembernameInfo, "txtMembernameInfo");
            txtMembernameInfo.BackgroundImage = null;
            txtMembernameInfo.BorderStyle = BorderStyle.FixedSingle;
            txtMembernameInfo.Font = null;
            txtMembernameInfo.Name = "txtMembernameInfo";
            txtMembernameInfo.ReadOnly = true;

            AccessibleDescription = null;
            AccessibleName = null;
            AutoScaleMode = AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            BackgroundImage = null;
            Controls.Add(tabControl1);
            Font = null;
            FormBorderStyle = FormBorderStyle.FixedSingle;
            Icon = null;
            MaximizeBox = false;
            Name = "Frm_ContactsDetail";
            ShowIcon = false;
            DoubleClick += new EventHandler(Frm_ContactsDetail_DoubleClick);
            tabControl1.ResumeLayout(false);
            tabPage4.ResumeLayout(false);
            groupBoxContactOperate.ResumeLayout(false);
            groupBoxContactOperate.PerformLayout();
            tabPage1.ResumeLayout(false);
            groupBox3.ResumeLayout(false);
            groupBox3.PerformLayout();
            groupBoxBaseInfo.ResumeLayout(false);
            groupBoxBaseInfo.PerformLayout();
            tabPage3.ResumeLayout(false);
            groupBoxContactDetail.ResumeLayout(false);
            groupBoxContactDetail.PerformLayout();
            tabPage2.ResumeLayout(false);
            groupBoxMemberInfo.ResumeLayout(false);
            groupBoxMemberInfo.PerformLayout();
            ResumeLayout(false);
        }
    }
}
