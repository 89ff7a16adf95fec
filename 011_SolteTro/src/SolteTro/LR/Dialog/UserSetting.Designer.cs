namespace SolteTro.LR.Dialog {
    public partial class UserSetting {

        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SolteTro.LR.Dialog.UserSetting));
            this.applyButton = new System.Windows.Forms.Button();
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.tabPage5 = new System.Windows.Forms.TabPage();
            this.page5RadioButton1 = new System.Windows.Forms.RadioButton();
            this.page5RadioButton2 = new System.Windows.Forms.RadioButton();
            this.page5RadioButton3 = new System.Windows.Forms.RadioButton();
            this.page5Label = new System.Windows.Forms.Label();
            this.page5CheckBox2 = new System.Windows.Forms.CheckBox();
            this.page5TextBox1 = new System.Windows.Forms.TextBox();
            this.page5CheckBox3 = new System.Windows.Forms.CheckBox();
            this.page5TextBox2 = new System.Windows.Forms.TextBox();
            this.page5CheckBox4 = new System.Windows.Forms.CheckBox();
            this.page5CheckBox5 = new System.Windows.Forms.CheckBox();
            this.page5CheckBox6 = new System.Windows.Forms.CheckBox();
            this.page5CheckBox7 = new System.Windows.Forms.CheckBox();
            this.page5CheckBox8 = new System.Windows.Forms.CheckBox();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.page3LinkLabel = new System.Windows.Forms.LinkLabel();
            this.page3TextBox = new System.Windows.Forms.TextBox();
            this.page3Label = new System.Windows.Forms.Label();
            this.page3GroupBox = new System.Windows.Forms.GroupBox();
            this.page3GroupTextBox1 = new System.Windows.Forms.TextBox();
            this.page3GroupLabel1 = new System.Windows.Forms.Label();
            this.page3GroupTextBox2 = new System.Windows.Forms.TextBox();
            this.page3GroupLabel2 = new System.Windows.Forms.Label();
            this.page3GroupTextBox3 = new System.Windows.Forms.TextBox();
            this.page3GroupLabel3 = new System.Windows.Forms.Label();
            this.page3GroupTextBox4 = new System.Windows.Forms.TextBox();
            this.page3GroupLabel4 = new System.Windows.Forms.Label();
            this.page3GroupTextBox5 = new System.Windows.Forms.TextBox();
            this.page3GroupLabel5 = new System.Windows.Forms.Label();
            this.page3CheckBox = new System.Windows.Forms.CheckBox();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.page4PictureBox1 = new System.Windows.Forms.PictureBox();
            this.page4PictureBox2 = new System.Windows.Forms.PictureBox();
            this.page4PictureBox3 = new System.Windows.Forms.PictureBox();
            this.page4PictureBox4 = new System.Windows.Forms.PictureBox();
            this.page4PictureBox5 = new System.Windows.Forms.PictureBox();
            this.page4PictureBox6 = new System.Windows.Forms.PictureBox();
            this.page4PictureBox7 = new System.Windows.Forms.PictureBox();
            this.page4PictureBox8 = new System.Windows.Forms.PictureBox();
            this.page4PictureBox9 = new System.Windows.Forms.PictureBox();
            this.page4PictureBox10 = new System.Windows.Forms.PictureBox();
            this.page4PictureBox11 = new System.Windows.Forms.PictureBox();
            this.page4PictureBox12 = new System.Windows.Forms.PictureBox();
            this.page4PictureBox13 = new System.Windows.Forms.PictureBox();
            this.page4PictureBox14 = new System.Windows.Forms.PictureBox();
            this.page4PictureBox15 = new System.Windows.Forms.PictureBox();
            this.page4Label = new System.Windows.Forms.Label();
            this.page4PictureBox16 = new System.Windows.Forms.PictureBox();
            this.page4PictureBox17 = new System.Windows.Forms.PictureBox();
            this.page4PictureBox18 = new System.Windows.Forms.PictureBox();
            this.page4PictureBox19 = new System.Windows.Forms.PictureBox();
            this.page4PictureBox20 = new System.Windows.Forms.PictureBox();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.page1TextBox1 = new System.Windows.Forms.TextBox();
            this.page1Button1 = new System.Windows.Forms.Button();
            this.page1Label1 = new System.Windows.Forms.Label();
            this.page1GroupBox1 = new System.Windows.Forms.GroupBox();
            this.page1RadioButton1 = new System.Windows.Forms.RadioButton();
            this.page1RadioButton2 = new System.Windows.Forms.RadioButton();
            this.page1RadioButton3 = new System.Windows.Forms.RadioButton();
            this.page1RadioButton4 = new System.Windows.Forms.RadioButton();
            this.page1TextBox2 = new System.Windows.Forms.TextBox();
            this.page1TextBox3 = new System.Windows.Forms.TextBox();
            this.page1TextBox4 = new System.Windows.Forms.TextBox();
            this.page1GroupBox2 = new System.Windows.Forms.GroupBox();
            this.page1PictureBox1 = new System.Windows.Forms.PictureBox();
            this.page1Label2 = new System.Windows.Forms.Label();
            this.page1Label3 = new System.Windows.Forms.Label();
            this.page1PictureBox2 = new System.Windows.Forms.PictureBox();
            this.page1PictureBox3 = new System.Windows.Forms.PictureBox();
            this.page1PictureBox4 = new System.Windows.Forms.PictureBox();
            this.page1PictureBox5 = new System.Windows.Forms.PictureBox();
            this.page1PictureBox6 = new System.Windows.Forms.PictureBox();
            this.page1PictureBox7 = new System.Windows.Forms.PictureBox();
            this.page1RadioButton5 = new System.Windows.Forms.RadioButton();
            this.page1RadioButton6 = new System.Windows.Forms.RadioButton();
            this.page1RadioButton7 = new System.Windows.Forms.RadioButton();
            this.page1CheckBox1 = new System.Windows.Forms.CheckBox();
            this.page1CheckBox2 = new System.Windows.Forms.CheckBox();
            this.page1CheckBox3 = new System.Windows.Forms.CheckBox();
            this.page1Button2 = new System.Windows.Forms.Button();
            this.page1Label4 = new System.Windows.Forms.Label();
            this.page1CheckBox4 = new System.Windows.Forms.CheckBox();
            this.page1CheckBox5 = new System.Windows.Forms.CheckBox();
            this.page1CheckBox6 = new System.Windows.Forms.CheckBox();
            this.page1CheckBox7 = new System.Windows.Forms.CheckBox();
            this.page1CheckBox8 = new System.Windows.Forms.CheckBox();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.page5CheckBox1 = new System.Windows.Forms.CheckBox();
            this.tabPage5.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.page3GroupBox.SuspendLayout();
            this.tabPage4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.page4PictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.page4PictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.page4PictureBox3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.page4PictureBox4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.page4PictureBox5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.page4PictureBox6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.page4PictureBox7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.page4PictureBox8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.page4PictureBox9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.page4PictureBox10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.page4PictureBox11)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.page4PictureBox12)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.page4PictureBox13)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.page4PictureBox14)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.page4PictureBox15)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.page4PictureBox16)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.page4PictureBox17)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.page4PictureBox18)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.page4PictureBox19)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.page4PictureBox20)).BeginInit();
            this.tabPage1.SuspendLayout();
            this.page1GroupBox1.SuspendLayout();
            this.page1GroupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.page1PictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.page1PictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.page1PictureBox3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.page1PictureBox4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.page1PictureBox5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.page1PictureBox6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.page1PictureBox7)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // applyButton
            // 
            resources.ApplyResources(this.applyButton, "WWWCPsQAwK");
            this.applyButton.Name = "WWWCPsQAwK";
            this.applyButton.UseVisualStyleBackColor = true;
            this.applyButton.Click += new System.EventHandler(this.applyButton_Click);
            // 
            // okButton
            // 
            resources.ApplyResources(this.okButton, "TpgCTlpIiM");
            this.okButton.Name = "TpgCTlpIiM";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // cancelButton
            // 
            resources.ApplyResources(this.cancelButton, "AGwCjhIn9R");
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Name = "AGwCjhIn9R";
            this.cancelButton.UseVisualStyleBackColor = true;
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // tabPage5
            // 
            this.tabPage5.Controls.Add(this.page5CheckBox1);
            this.tabPage5.Controls.Add(this.page5RadioButton1);
            this.tabPage5.Controls.Add(this.page5RadioButton2);
            this.tabPage5.Controls.Add(this.page5RadioButton3);
            this.tabPage5.Controls.Add(this.page5Label);
            this.tabPage5.Controls.Add(this.page5CheckBox2);
            this.tabPage5.Controls.Add(this.page5TextBox1);
            this.tabPage5.Controls.Add(this.page5CheckBox3);
            this.tabPage5.Controls.Add(this.page5TextBox2);
            this.tabPage5.Controls.Add(this.page5CheckBox4);
            this.tabPage5.Controls.Add(this.page5CheckBox5);
            this.tabPage5.Controls.Add(this.page5CheckBox6);
            this.tabPage5.Controls.Add(this.page5CheckBox7);
            this.tabPage5.Controls.Add(this.page5CheckBox8);
            resources.ApplyResources(this.tabPage5, "tabPage5");
            this.tabPage5.Name = "tabPage5";
            this.tabPage5.UseVisualStyleBackColor = true;
            // 
            // page5RadioButton1
            // 
            resources.ApplyResources(this.page5RadioButton1, "kUiDQIFTrU");
            this.page5RadioButton1.Name = "kUiDQIFTrU";
            this.page5RadioButton1.TabStop = true;
            this.page5RadioButton1.UseVisualStyleBackColor = true;
            // 
            // page5RadioButton2
            // 
            resources.ApplyResources(this.page5RadioButton2, "bnyD1Vu7mG");
            this.page5RadioButton2.Name = "bnyD1Vu7mG";
            this.page5RadioButton2.TabStop = true;
            this.page5RadioButton2.UseVisualStyleBackColor = true;
            // 
            // page5RadioButton3
            // 
            resources.ApplyResources(this.page5RadioButton3, "H4WDuHAinV");
            this.page5RadioButton3.Name = "H4WDuHAinV";
            this.page5RadioButton3.TabStop = true;
            this.page5RadioButton3.UseVisualStyleBackColor = true;
            // 
            // page5Label
            // 
            resources.ApplyResources(this.page5Label, "RfvDV3Kqv3");
            this.page5Label.Name = "RfvDV3Kqv3";
            // 
            // page5CheckBox2
            // 
            resources.ApplyResources(this.page5CheckBox2, "tpbDjkaaD1");
            this.page5CheckBox2.Name = "tpbDjkaaD1";
            this.page5CheckBox2.UseVisualStyleBackColor = true;
            // 
            // page5TextBox1
            // 
            resources.ApplyResources(this.page5TextBox1, "Sj3DxdmFR9");
            this.page5TextBox1.Name = "Sj3DxdmFR9";
            this.page5TextBox1.Validating += new System.ComponentModel.CancelEventHandler(this.page5TextBox1_Validating);
            // 
            // page5CheckBox3
            // 
            resources.ApplyResources(this.page5CheckBox3, "JBSDPw0d9B");
            this.page5CheckBox3.Name = "JBSDPw0d9B";
            this.page5CheckBox3.UseVisualStyleBackColor = true;
            // 
            // page5TextBox2
            // 
            resources.ApplyResources(this.page5TextBox2, "xe9D7A7sSL");
            this.page5TextBox2.Name = "xe9D7A7sSL";
            this.page5TextBox2.Validating += new System.ComponentModel.CancelEventHandler(this.page5TextBox2_Validating);
            // 
            // page5CheckBox4
            // 
            resources.ApplyResources(this.page5CheckBox4, "Uo0DZ4bmRq");
            this.page5CheckBox4.Name = "Uo0DZ4bmRq";
            this.page5CheckBox4.UseVisualStyleBackColor = true;
            this.page5CheckBox4.CheckStateChanged += new System.EventHandler(this.page5CheckBox4_CheckStateChanged);
            // 
            // page5CheckBox5
            // 
            resources.ApplyResources(this.page5CheckBox5, "NsKCkEUjHD");
            this.page5CheckBox5.Name = "NsKCkEUjHD";
            this.page5CheckBox5.UseVisualStyleBackColor = true;
            // 
            // page5CheckBox6
            // 
            resources.ApplyResources(this.page5CheckBox6, "vNtC0ot80F");
            this.page5CheckBox6.Name = "vNtC0ot80F";
            this.page5CheckBox6.UseVisualStyleBackColor = true;
            // 
            // page5CheckBox7
            // 
            resources.ApplyResources(this.page5CheckBox7, "oo3CmwMREJ");
            this.page5CheckBox7.Name = "oo3CmwMREJ";
            this.page5CheckBox7.UseVisualStyleBackColor = true;
            // 
            // page5CheckBox8
            // 
            resources.ApplyResources(this.page5CheckBox8, "xu6CdHITPL");
            this.page5CheckBox8.Name = "xu6CdHITPL";
            this.page5CheckBox8.UseVisualStyleBackColor = true;
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.page3LinkLabel);
            this.tabPage3.Controls.Add(this.page3TextBox);
            this.tabPage3.Controls.Add(this.page3Label);
            this.tabPage3.Controls.Add(this.page3GroupBox);
            this.tabPage3.Controls.Add(this.page3CheckBox);
            resources.ApplyResources(this.tabPage3, "tabPage3");
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // page3LinkLabel
            // 
            resources.ApplyResources(this.page3LinkLabel, "w5JDT20OAl");
            this.page3LinkLabel.Name = "w5JDT20OAl";
            this.page3LinkLabel.TabStop = true;
            this.page3LinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.page3LinkLabel_LinkClicked);
            // 
            // page3TextBox
            // 
            resources.ApplyResources(this.page3TextBox, "K2sCUSFDWL");
            this.page3TextBox.Name = "K2sCUSFDWL";
            this.page3TextBox.Validating += new System.ComponentModel.CancelEventHandler(this.textBox_Validating);
            // 
            // page3Label
            // 
            resources.ApplyResources(this.page3Label, "qVJCKv1gEl");
            this.page3Label.Name = "qVJCKv1gEl";
            // 
            // page3GroupBox
            // 
            this.page3GroupBox.Controls.Add(this.page3GroupTextBox1);
            this.page3GroupBox.Controls.Add(this.page3GroupLabel1);
            this.page3GroupBox.Controls.Add(this.page3GroupTextBox2);
            this.page3GroupBox.Controls.Add(this.page3GroupLabel2);
            this.page3GroupBox.Controls.Add(this.page3GroupTextBox3);
            this.page3GroupBox.Controls.Add(this.page3GroupLabel3);
            this.page3GroupBox.Controls.Add(this.page3GroupTextBox4);
            this.page3GroupBox.Controls.Add(this.page3GroupLabel4);
            this.page3GroupBox.Controls.Add(this.page3GroupTextBox5);
            this.page3GroupBox.Controls.Add(this.page3GroupLabel5);
            resources.ApplyResources(this.page3GroupBox, "kjcCYDgBOI");
            this.page3GroupBox.Name = "kjcCYDgBOI";
            this.page3GroupBox.TabStop = false;
            // 
            // page3GroupTextBox1
            // 
            resources.ApplyResources(this.page3GroupTextBox1, "snPCyvP6jA");
            this.page3GroupTextBox1.Name = "snPCyvP6jA";
            // 
            // page3GroupLabel1
            // 
            resources.ApplyResources(this.page3GroupLabel1, "iTQCe32DN3");
            this.page3GroupLabel1.Name = "iTQCe32DN3";
            // 
            // page3GroupTextBox2
            // 
            resources.ApplyResources(this.page3GroupTextBox2, "PlDCX3osvj");
            this.page3GroupTextBox2.Name = "PlDCX3osvj";
            // 
            // page3GroupLabel2
            // 
            resources.ApplyResources(this.page3GroupLabel2, "F7JCJvcQg3");
            this.page3GroupLabel2.Name = "F7JCJvcQg3";
            // 
            // page3GroupTextBox3
            // 
            resources.ApplyResources(this.page3GroupTextBox3, "GshCHgyRAp");
            this.page3GroupTextBox3.Name = "GshCHgyRAp";
            // 
            // page3GroupLabel3
            // 
            resources.ApplyResources(this.page3GroupLabel3, "gn2C4nKDti");
            this.page3GroupLabel3.Name = "gn2C4nKDti";
            // 
            // page3GroupTextBox4
            // 
            resources.ApplyResources(this.page3GroupTextBox4, "JoFChcyeMK");
            this.page3GroupTextBox4.Name = "JoFChcyeMK";
            this.page3GroupTextBox4.Validating += new System.ComponentModel.CancelEventHandler(this.textBox_Validating);
            // 
            // page3GroupLabel4
            // 
            resources.ApplyResources(this.page3GroupLabel4, "uB9Cn7GoYZ");
            this.page3GroupLabel4.Name = "uB9Cn7GoYZ";
            // 
            // page3GroupTextBox5
            // 
            resources.ApplyResources(this.page3GroupTextBox5, "nXDCIyBRbi");
            this.page3GroupTextBox5.Name = "nXDCIyBRbi";
            // 
            // page3GroupLabel5
            // 
            resources.ApplyResources(this.page3GroupLabel5, "fgoCtdQEP6");
            this.page3GroupLabel5.Name = "fgoCtdQEP6";
            // 
            // page3CheckBox
            // 
            resources.ApplyResources(this.page3CheckBox, "wNPCVbKVoH");
            this.page3CheckBox.Name = "wNPCVbKVoH";
            this.page3CheckBox.UseVisualStyleBackColor = true;
            this.page3CheckBox.CheckedChanged += new System.EventHandler(this.page3CheckBox_CheckedChanged);
            // 
            // tabPage4
            // 
            this.tabPage4.Controls.Add(this.page4PictureBox1);
            this.tabPage4.Controls.Add(this.page4PictureBox2);
            this.tabPage4.Controls.Add(this.page4PictureBox3);
            this.tabPage4.Controls.Add(this.page4PictureBox4);
            this.tabPage4.Controls.Add(this.page4PictureBox5);
            this.tabPage4.Controls.Add(this.page4PictureBox6);
            this.tabPage4.Controls.Add(this.page4PictureBox7);
            this.tabPage4.Controls.Add(this.page4PictureBox8);
            this.tabPage4.Controls.Add(this.page4PictureBox9);
            this.tabPage4.Controls.Add(this.page4PictureBox10);
            this.tabPage4.Controls.Add(this.page4PictureBox11);
            this.tabPage4.Controls.Add(this.page4PictureBox12);
            this.tabPage4.Controls.Add(this.page4PictureBox13);
            this.tabPage4.Controls.Add(this.page4PictureBox14);
            this.tabPage4.Controls.Add(this.page4PictureBox15);
            this.tabPage4.Controls.Add(this.page4Label);
            this.tabPage4.Controls.Add(this.page4PictureBox16);
            this.tabPage4.Controls.Add(this.page4PictureBox17);
            this.tabPage4.Controls.Add(this.page4PictureBox18);
            this.tabPage4.Controls.Add(this.page4PictureBox19);
            this.tabPage4.Controls.Add(this.page4PictureBox20);
            resources.ApplyResources(this.tabPage4, "tabPage4");
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.UseVisualStyleBackColor = true;
            // 
            // page4PictureBox1
            // 
            this.page4PictureBox1.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.page4PictureBox1, "gY3CQ2i4cs");
            this.page4PictureBox1.Name = "gY3CQ2i4cs";
            this.page4PictureBox1.TabStop = false;
            // 
            // page4PictureBox2
            // 
            this.page4PictureBox2.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.page4PictureBox2, "ML9C1a1r0m");
            this.page4PictureBox2.Name = "ML9C1a1r0m";
            this.page4PictureBox2.TabStop = false;
            // 
            // page4PictureBox3
            // 
            this.page4PictureBox3.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.page4PictureBox3, "tovCuxEfxk");
            this.page4PictureBox3.Name = "tovCuxEfxk";
            this.page4PictureBox3.TabStop = false;
            // 
            // page4PictureBox4
            // 
            this.page4PictureBox4.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.page4PictureBox4, "wOYC5TVlDE");
            this.page4PictureBox4.Name = "wOYC5TVlDE";
            this.page4PictureBox4.TabStop = false;
            // 
            // page4PictureBox5
            // 
            this.page4PictureBox5.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.page4PictureBox5, "eYTCGK1xGd");
            this.page4PictureBox5.Name = "eYTCGK1xGd";
            this.page4PictureBox5.TabStop = false;
            // 
            // page4PictureBox6
            // 
            this.page4PictureBox6.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.page4PictureBox6, "SgKCa2uUrE");
            this.page4PictureBox6.Name = "SgKCa2uUrE";
            this.page4PictureBox6.TabStop = false;
            // 
            // page4PictureBox7
            // 
            this.page4PictureBox7.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.page4PictureBox7, "pTsCB2Lh6D");
            this.page4PictureBox7.Name = "pTsCB2Lh6D";
            this.page4PictureBox7.TabStop = false;
            // 
            // page4PictureBox8
            // 
            this.page4PictureBox8.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.page4PictureBox8, "tuyCFlHwcr");
            this.page4PictureBox8.Name = "tuyCFlHwcr";
            this.page4PictureBox8.TabStop = false;
            // 
            // page4PictureBox9
            // 
            this.page4PictureBox9.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.page4PictureBox9, "ePuCLyZgWt");
            this.page4PictureBox9.Name = "ePuCLyZgWt";
            this.page4PictureBox9.TabStop = false;
            // 
            // page4PictureBox10
            // 
            this.page4PictureBox10.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.page4PictureBox10, "bQbCsP4aT9");
            this.page4PictureBox10.Name = "bQbCsP4aT9";
            this.page4PictureBox10.TabStop = false;
            // 
            // page4PictureBox11
            // 
            this.page4PictureBox11.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.page4PictureBox11, "L0uCbWecRk");
            this.page4PictureBox11.Name = "L0uCbWecRk";
            this.page4PictureBox11.TabStop = false;
            // 
            // page4PictureBox12
            // 
            this.page4PictureBox12.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.page4PictureBox12, "I7TC2dQ4mB");
            this.page4PictureBox12.Name = "I7TC2dQ4mB";
            this.page4PictureBox12.TabStop = false;
            // 
            // page4PictureBox13
            // 
            this.page4PictureBox13.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.page4PictureBox13, "r8nCAbRCTx");
            this.page4PictureBox13.Name = "r8nCAbRCTx";
            this.page4PictureBox13.TabStop = false;
            // 
            // page4PictureBox14
            // 
            this.page4PictureBox14.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.page4PictureBox14, "vi0CCusB39");
            this.page4PictureBox14.Name = "vi0CCusB39";
            this.page4PictureBox14.TabStop = false;
            // 
            // page4PictureBox15
            // 
            this.page4PictureBox15.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.page4PictureBox15, "GghCD5xjC3");
            this.page4PictureBox15.Name = "GghCD5xjC3";
            this.page4PictureBox15.TabStop = false;
            // 
            // page4Label
            // 
            resources.ApplyResources(this.page4Label, "V31CWRKBoy");
            this.page4Label.Name = "V31CWRKBoy";
            // 
            // page4PictureBox16
            // 
            this.page4PictureBox16.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.page4PictureBox16, "BbcCOG7odE");
            this.page4PictureBox16.Name = "BbcCOG7odE";
            this.page4PictureBox16.TabStop = false;
            // 
            // page4PictureBox17
            // 
            this.page4PictureBox17.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.page4PictureBox17, "GQsCwaRIku");
            this.page4PictureBox17.Name = "GQsCwaRIku";
            this.page4PictureBox17.TabStop = false;
            // 
            // page4PictureBox18
            // 
            this.page4PictureBox18.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.page4PictureBox18, "kR3ClwtHcZ");
            this.page4PictureBox18.Name = "kR3ClwtHcZ";
            this.page4PictureBox18.TabStop = false;
            // 
            // page4PictureBox19
            // 
            this.page4PictureBox19.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.page4PictureBox19.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.page4PictureBox19, "zURCRMQe5v");
            this.page4PictureBox19.Name = "zURCRMQe5v";
            this.page4PictureBox19.TabStop = false;
            // 
            // page4PictureBox20
            // 
            this.page4PictureBox20.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.page4PictureBox20, "a2WC3W4DKu");
            this.page4PictureBox20.Name = "a2WC3W4DKu";
            this.page4PictureBox20.TabStop = false;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.page1TextBox1);
            this.tabPage1.Controls.Add(this.page1Button1);
            this.tabPage1.Controls.Add(this.page1Label1);
            this.tabPage1.Controls.Add(this.page1GroupBox1);
            this.tabPage1.Controls.Add(this.page1TextBox2);
            this.tabPage1.Controls.Add(this.page1TextBox3);
            this.tabPage1.Controls.Add(this.page1TextBox4);
            this.tabPage1.Controls.Add(this.page1GroupBox2);
            this.tabPage1.Controls.Add(this.page1CheckBox1);
            this.tabPage1.Controls.Add(this.page1CheckBox2);
            this.tabPage1.Controls.Add(this.page1CheckBox3);
            this.tabPage1.Controls.Add(this.page1Button2);
            this.tabPage1.Controls.Add(this.page1Label4);
            this.tabPage1.Controls.Add(this.page1CheckBox4);
            this.tabPage1.Controls.Add(this.page1CheckBox5);
            this.tabPage1.Controls.Add(this.page1CheckBox6);
            this.tabPage1.Controls.Add(this.page1CheckBox7);
            this.tabPage1.Controls.Add(this.page1CheckBox8);
            resources.ApplyResources(this.tabPage1, "tabPage1");
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // page1TextBox1
            // 
            resources.ApplyResources(this.page1TextBox1, "A2kDKjkVY6");
            this.page1TextBox1.Name = "A2kDKjkVY6";
            this.page1TextBox1.ReadOnly = true;
            // 
            // page1Button1
            // 
            resources.ApplyResources(this.page1Button1, "vdKDYvoThW");
            this.page1Button1.Name = "vdKDYvoThW";
            this.page1Button1.UseVisualStyleBackColor = true;
            this.page1Button1.Click += new System.EventHandler(this.page1Button1_Click);
            // 
            // page1Label1
            // 
            resources.ApplyResources(this.page1Label1, "TUiDyvjUgg");
            this.page1Label1.Name = "TUiDyvjUgg";
            // 
            // page1GroupBox1
            // 
            this.page1GroupBox1.Controls.Add(this.page1RadioButton1);
            this.page1GroupBox1.Controls.Add(this.page1RadioButton2);
            this.page1GroupBox1.Controls.Add(this.page1RadioButton3);
            this.page1GroupBox1.Controls.Add(this.page1RadioButton4);
            resources.ApplyResources(this.page1GroupBox1, "G4fDktqMvp");
            this.page1GroupBox1.Name = "G4fDktqMvp";
            this.page1GroupBox1.TabStop = false;
            // 
            // page1RadioButton1
            // 
            resources.ApplyResources(this.page1RadioButton1, "ekbDUSs1lg");
            this.page1RadioButton1.Name = "ekbDUSs1lg";
            this.page1RadioButton1.TabStop = true;
            this.page1RadioButton1.UseVisualStyleBackColor = true;
            // 
            // page1RadioButton2
            // 
            resources.ApplyResources(this.page1RadioButton2, "nYnD0XJtsr");
            this.page1RadioButton2.Name = "nYnD0XJtsr";
            this.page1RadioButton2.TabStop = true;
            this.page1RadioButton2.UseVisualStyleBackColor = true;
            // 
            // page1RadioButton3
            // 
            resources.ApplyResources(this.page1RadioButton3, "lyRDmPuDoN");
            this.page1RadioButton3.Name = "lyRDmPuDoN";
            this.page1RadioButton3.TabStop = true;
            this.page1RadioButton3.UseVisualStyleBackColor = true;
            // 
            // page1RadioButton4
            // 
            resources.ApplyResources(this.page1RadioButton4, "G3nDdWJRht");
            this.page1RadioButton4.Name = "G3nDdWJRht";
            this.page1RadioButton4.TabStop = true;
            this.page1RadioButton4.UseVisualStyleBackColor = true;
            // 
            // page1TextBox2
            // 
            resources.ApplyResources(this.page1TextBox2, "jiCCipMYqi");
            this.page1TextBox2.Name = "jiCCipMYqi";
            this.page1TextBox2.Validating += new System.ComponentModel.CancelEventHandler(this.textBox_Validating);
            // 
            // page1TextBox3
            // 
            resources.ApplyResources(this.page1TextBox3, "bWHCfYXgTl");
            this.page1TextBox3.Name = "bWHCfYXgTl";
            this.page1TextBox3.ReadOnly = true;
            // 
            // page1TextBox4
            // 
            resources.ApplyResources(this.page1TextBox4, "tZ0Cv2cTRt");
            this.page1TextBox4.Name = "tZ0Cv2cTRt";
            this.page1TextBox4.Validating += new System.ComponentModel.CancelEventHandler(this.textBox_Validating);
            // 
            // page1GroupBox2
            // 
            this.page1GroupBox2.Controls.Add(this.page1PictureBox1);
            this.page1GroupBox2.Controls.Add(this.page1Label2);
            this.page1GroupBox2.Controls.Add(this.page1Label3);
            this.page1GroupBox2.Controls.Add(this.page1PictureBox2);
            this.page1GroupBox2.Controls.Add(this.page1PictureBox3);
            this.page1GroupBox2.Controls.Add(this.page1PictureBox4);
            this.page1GroupBox2.Controls.Add(this.page1PictureBox5);
            this.page1GroupBox2.Controls.Add(this.page1PictureBox6);
            this.page1GroupBox2.Controls.Add(this.page1PictureBox7);
            this.page1GroupBox2.Controls.Add(this.page1RadioButton5);
            this.page1GroupBox2.Controls.Add(this.page1RadioButton6);
            this.page1GroupBox2.Controls.Add(this.page1RadioButton7);
            resources.ApplyResources(this.page1GroupBox2, "DDjCrtm3he");
            this.page1GroupBox2.Name = "DDjCrtm3he";
            this.page1GroupBox2.TabStop = false;
            // 
            // page1PictureBox1
            // 
            this.page1PictureBox1.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.page1PictureBox1, "KjjDtgRHrC");
            this.page1PictureBox1.Name = "KjjDtgRHrC";
            this.page1PictureBox1.TabStop = false;
            // 
            // page1Label2
            // 
            resources.ApplyResources(this.page1Label2, "a1HDImEQr5");
            this.page1Label2.Name = "a1HDImEQr5";
            // 
            // page1Label3
            // 
            resources.ApplyResources(this.page1Label3, "lJRDnOCQTm");
            this.page1Label3.Name = "lJRDnOCQTm";
            // 
            // page1PictureBox2
            // 
            this.page1PictureBox2.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.page1PictureBox2, "vMID4hMpqW");
            this.page1PictureBox2.Name = "vMID4hMpqW";
            this.page1PictureBox2.TabStop = false;
            // 
            // page1PictureBox3
            // 
            this.page1PictureBox3.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.page1PictureBox3, "aV4DhaINCM");
            this.page1PictureBox3.Name = "aV4DhaINCM";
            this.page1PictureBox3.TabStop = false;
            // 
            // page1PictureBox4
            // 
            this.page1PictureBox4.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.page1PictureBox4, "A4XDXK5GPg");
            this.page1PictureBox4.Name = "A4XDXK5GPg";
            this.page1PictureBox4.TabStop = false;
            // 
            // page1PictureBox5
            // 
            this.page1PictureBox5.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.page1PictureBox5, "VQeDJJxt20");
            this.page1PictureBox5.Name = "VQeDJJxt20";
            this.page1PictureBox5.TabStop = false;
            // 
            // page1PictureBox6
            // 
            this.page1PictureBox6.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.page1PictureBox6, "VX4DHbk7W5");
            this.page1PictureBox6.Name = "VX4DHbk7W5";
            this.page1PictureBox6.TabStop = false;
            // 
            // page1PictureBox7
            // 
            this.page1PictureBox7.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.page1PictureBox7.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.page1PictureBox7, "slFDecx05e");
            this.page1PictureBox7.Name = "slFDecx05e";
            this.page1PictureBox7.TabStop = false;
            // 
            // page1RadioButton5
            // 
            resources.ApplyResources(this.page1RadioButton5, "YQdCovhdXj");
            this.page1RadioButton5.Name = "YQdCovhdXj";
            this.page1RadioButton5.TabStop = true;
            this.page1RadioButton5.UseVisualStyleBackColor = true;
            // 
            // page1RadioButton6
            // 
            resources.ApplyResources(this.page1RadioButton6, "VG6CpUWXbP");
            this.page1RadioButton6.Name = "VG6CpUWXbP";
            this.page1RadioButton6.TabStop = true;
            this.page1RadioButton6.UseVisualStyleBackColor = true;
            // 
            // page1RadioButton7
            // 
            resources.ApplyResources(this.page1RadioButton7, "xt6CzJKbph");
            this.page1RadioButton7.Name = "xt6CzJKbph";
            this.page1RadioButton7.TabStop = true;
            this.page1RadioButton7.UseVisualStyleBackColor = true;
            // 
            // page1CheckBox1
            // 
            resources.ApplyResources(this.page1CheckBox1, "GFWD9CEmR5");
            this.page1CheckBox1.Name = "GFWD9CEmR5";
            this.page1CheckBox1.UseVisualStyleBackColor = true;
            // 
            // page1CheckBox2
            // 
            resources.ApplyResources(this.page1CheckBox2, "ofeD6r8M81");
            this.page1CheckBox2.Name = "ofeD6r8M81";
            this.page1CheckBox2.UseVisualStyleBackColor = true;
            // 
            // page1CheckBox3
            // 
            resources.ApplyResources(this.page1CheckBox3, "uBtDqdGLot");
            this.page1CheckBox3.Name = "uBtDqdGLot";
            this.page1CheckBox3.UseVisualStyleBackColor = true;
            // 
            // page1Button2
            // 
            resources.ApplyResources(this.page1Button2, "QHoDSNjs5G");
            this.page1Button2.Name = "QHoDSNjs5G";
            this.page1Button2.UseVisualStyleBackColor = true;
            this.page1Button2.Click += new System.EventHandler(this.page1Button2_Click);
            // 
            // page1Label4
            // 
            resources.ApplyResources(this.page1Label4, "Su0DEdPhu5");
            this.page1Label4.Name = "Su0DEdPhu5";
            // 
            // page1CheckBox4
            // 
            resources.ApplyResources(this.page1CheckBox4, "nytDMNHefx");
            this.page1CheckBox4.Name = "nytDMNHefx";
            this.page1CheckBox4.UseVisualStyleBackColor = true;
            this.page1CheckBox4.CheckedChanged += new System.EventHandler(this.page1CheckBox4_CheckedChanged);
            // 
            // page1CheckBox5
            // 
            resources.ApplyResources(this.page1CheckBox5, "omSDcKPenE");
            this.page1CheckBox5.Name = "omSDcKPenE";
            this.page1CheckBox5.UseVisualStyleBackColor = true;
            // 
            // page1CheckBox6
            // 
            resources.ApplyResources(this.page1CheckBox6, "zAiD8gorim");
            this.page1CheckBox6.Name = "zAiD8gorim";
            this.page1CheckBox6.UseVisualStyleBackColor = true;
            // 
            // page1CheckBox7
            // 
            resources.ApplyResources(this.page1CheckBox7, "vHVDgKgfnA");
            this.page1CheckBox7.Name = "vHVDgKgfnA";
            this.page1CheckBox7.UseVisualStyleBackColor = true;
            // 
            // page1CheckBox8
            // 
            resources.ApplyResources(this.page1CheckBox8, "k1UDNhIHna");
            this.page1CheckBox8.Name = "k1UDNhIHna";
            this.page1CheckBox8.UseVisualStyleBackColor = true;
            this.page1CheckBox8.CheckedChanged += new System.EventHandler(this.page1CheckBox8_CheckedChanged);
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage4);
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Controls.Add(this.tabPage5);
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            // 
            // page5CheckBox1
            // 
            resources.ApplyResources(this.page5CheckBox1, "IFUD5sDI01");
            this.page5CheckBox1.Name = "IFUD5sDI01";
            this.page5CheckBox1.UseVisualStyleBackColor = true;
            // 
            // UserSetting
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.applyButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "UserSetting";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.UserSetting_Load);
            this.tabPage5.ResumeLayout(false);
            this.tabPage5.PerformLayout();
            this.tabPage3.ResumeLayout(false);
            this.tabPage3.PerformLayout();
            this.page3GroupBox.ResumeLayout(false);
            this.page3GroupBox.PerformLayout();
            this.tabPage4.ResumeLayout(false);
            this.tabPage4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.page4PictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.page4PictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.page4PictureBox3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.page4PictureBox4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.page4PictureBox5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.page4PictureBox6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.page4PictureBox7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.page4PictureBox8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.page4PictureBox9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.page4PictureBox10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.page4PictureBox11)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.page4PictureBox12)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.page4PictureBox13)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.page4PictureBox14)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.page4PictureBox15)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.page4PictureBox16)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.page4PictureBox17)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.page4PictureBox18)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.page4PictureBox19)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.page4PictureBox20)).EndInit();
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.page1GroupBox1.ResumeLayout(false);
            this.page1GroupBox1.PerformLayout();
            this.page1GroupBox2.ResumeLayout(false);
            this.page1GroupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.page1PictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.page1PictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.page1PictureBox3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.page1PictureBox4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.page1PictureBox5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.page1PictureBox6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.page1PictureBox7)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
