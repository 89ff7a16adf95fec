using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using SolteTro.LR;
using SolteTro.LR.Service;


namespace SolteTro.LR.Dialog
{
    public partial class ClassificationQueryFrm : Form
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ClassificationQueryFrm));
            this.comboBox_archives = new ComboBox();
            this.label1 = new Label();
            this.comboBox_sidkind = new ComboBox();
            this.label2 = new Label();
            this.comboBox_ioperators = new ComboBox();
            this.imageList1 = new ImageList(this.components);
            this.label3 = new Label();
            this.textBox_useragent = new TextBox();
            this.label4 = new Label();
            this.checkBox1 = new CheckBox();
            this.textBox_explain = new TextBox();
            this.label5 = new Label();
            this.comboBox_pingjia = new ComboBox();
            this.label6 = new Label();
            this.label7 = new Label();
            this.comboBox_searchkey = new ComboBox();
            this.label8 = new Label();
            this.comboBox_lng = new ComboBox();
            this.label9 = new Label();
            this.textBox_info = new TextBox();
            this.label10 = new Label();
            this.textBox_words = new TextBox();
            this.label11 = new Label();
            this.textBox_track = new TextBox();
            this.label12 = new Label();
            this.comboBox_operators = new ComboBox();
            this.label13 = new Label();
            this.comboBox_operator = new ComboBox();
            this.label14 = new Label();
            this.comboBox_endkind = new ComboBox();
            this.label15 = new Label();
            this.comboBox_chatkind = new ComboBox();
            this.label16 = new Label();
            this.comboBox_startkind = new ComboBox();
            this.label17 = new Label();
            this.textBox_cname = new TextBox();
            this.label18 = new Label();
            this.comboBox_pageurl = new ComboBox();
            this.label19 = new Label();
            this.comboBox_friendlink = new ComboBox();
            this.label20 = new Label();
            this.comboBox_searchlink = new ComboBox();
            this.label21 = new Label();
            this.comboBox_ip = new ComboBox();
            this.label22 = new Label();
            this.groupBox1 = new GroupBox();
            this.textBox1 = new TextBox();
            this.textBox2 = new TextBox();
            this.checkBox2 = new CheckBox();
            this.checkBox3 = new CheckBox();
            this.checkBox4 = new CheckBox();
            this.label23 = new Label();
            this.comboBox_sourceType = new ComboBox();
            this.label24 = new Label();
            this.checkBox5 = new CheckBox();
            this.label25 = new Label();
            this.textBox3 = new TextBox();
            this.label26 = new Label();
            this.textBox4 = new TextBox();
            this.comboBox_state = new ComboBox();
            this.label27 = new Label();
            this.label28 = new Label();
            this.textBox5 = new TextBox();
            this.label29 = new Label();
            this.textBox6 = new TextBox();
            this.label30 = new Label();
            this.textBox7 = new TextBox();
            this.label31 = new Label();
            this.textBox8 = new TextBox();
            this.textBox9 = new TextBox();
            this.label32 = new Label();
            this.label33 = new Label();
            this.textBox10 = new TextBox();
            this.label34 = new Label();
            this.checkBox6 = new CheckBox();
            this.textBox11 = new TextBox();
            this.groupBox2 = new GroupBox();
            this.checkBox7 = new CheckBox();
            this.checkBox8 = new CheckBox();
            this.checkBox9 = new CheckBox();
            this.checkBox10 = new CheckBox();
            this.label35 = new Label();
            this.textBox_firsttrack = new TextBox();
            this.groupBox3 = new GroupBox();
            this.checkBox11 = new CheckBox();
            this.button_cancel = new Button();
            this.button_ok = new Button();
            this.groupBox4 = new GroupBox();
            this.textBox_sgTGSourceName = new TextBox();
            this.label36 = new Label();
            this.label37 = new Label();
            this.textBox_sgTGSkey = new TextBox();
            this.textBox_sgTGRegion = new TextBox();
            this.textBox_sgTGBkey = new TextBox();
            this.label38 = new Label();
            this.textBox_sgTGZHID = new TextBox();
            this.label39 = new Label();
            this.label40 = new Label();
            this.label41 = new Label();
            this.textBox_sgTGKeyMark = new TextBox();
            this.groupBox5 = new GroupBox();
            this.textBox_ttProjectId = new TextBox();
            this.label42 = new Label();
            this.textBox_ttCyId = new TextBox();
            this.label43 = new Label();
            this.textBox_ttAdId = new TextBox();
            this.label44 = new Label();
            this.textBox_ttZixunId = new TextBox();
            this.label45 = new Label();
            this.com_ttKind = new ComboBox();
            this.label46 = new Label();
            this.groupBox6 = new GroupBox();
            this.checkBox12 = new CheckBox();
            this.imageCombo1 = new ImageCombo();
            this.toolTip1 = new ToolTip(this.components);
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.SuspendLayout();
            // 
            // comboBox_archives
            // 
            this.comboBox_archives.AutoCompleteMode = AutoCompleteMode.Suggest;
            this.comboBox_archives.AutoCompleteSource = AutoCompleteSource.ListItems;
            this.comboBox_archives.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBox_archives.FormattingEnabled = true;
            resources.ApplyResources(this.comboBox_archives, GetLookupValue(472082));
            this.comboBox_archives.Name = GetLookupValue(472082);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, GetLookupValue(156698));
            this.label1.Name = GetLookupValue(156698);
            // 
            // comboBox_sidkind
            // 
            this.comboBox_sidkind.AutoCompleteMode = AutoCompleteMode.Suggest;
            this.comboBox_sidkind.AutoCompleteSource = AutoCompleteSource.ListItems;
            this.comboBox_sidkind.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBox_sidkind.FormattingEnabled = true;
            resources.ApplyResources(this.comboBox_sidkind, GetLookupValue(472120));
            this.comboBox_sidkind.Name = GetLookupValue(472120);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, GetLookupValue(156666));
            this.label2.Name = GetLookupValue(156666);
            // 
            // comboBox_ioperators
            // 
            this.comboBox_ioperators.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            this.comboBox_ioperators.AutoCompleteSource = AutoCompleteSource.ListItems;
            this.comboBox_ioperators.FormattingEnabled = true;
            resources.ApplyResources(this.comboBox_ioperators, GetLookupValue(472156));
            this.comboBox_ioperators.Name = GetLookupValue(472156);
            // 
            // imageList1
            // 
            this.imageList1.ColorDepth = ColorDepth.Depth8Bit;
            resources.ApplyResources(this.imageList1, GetLookupValue(260822));
            this.imageList1.TransparentColor = Color.Transparent;
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, GetLookupValue(156634));
            this.label3.Name = GetLookupValue(156634);
            this.label3.UseMnemonic = false;
            // 
            // textBox_useragent
            // 
            resources.ApplyResources(this.textBox_useragent, GetLookupValue(472198));
            this.textBox_useragent.Name = GetLookupValue(472198);
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, GetLookupValue(41164));
            this.label4.Name = GetLookupValue(41164);
            // 
            // checkBox1
            // 
            resources.ApplyResources(this.checkBox1, GetLookupValue(472236));
            this.checkBox1.Name = GetLookupValue(472236);
            this.checkBox1.UseVisualStyleBackColor = true;
            // 
            // textBox_explain
            // 
            resources.ApplyResources(this.textBox_explain, GetLookupValue(472254));
            this.textBox_explain.Name = GetLookupValue(472254);
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, GetLookupValue(156592));
            this.label5.Name = GetLookupValue(156592);
            // 
            // comboBox_pingjia
            // 
            this.comboBox_pingjia.AutoCompleteMode = AutoCompleteMode.Suggest;
            this.comboBox_pingjia.AutoCompleteSource = AutoCompleteSource.ListItems;
            this.comboBox_pingjia.FormattingEnabled = true;
            resources.ApplyResources(this.comboBox_pingjia, GetLookupValue(472288));
            this.comboBox_pingjia.Name = GetLookupValue(472288);
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, GetLookupValue(156564));
            this.label6.Name = GetLookupValue(156564);
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, GetLookupValue(156532));
            this.label7.Name = GetLookupValue(156532);
            // 
            // comboBox_searchkey
            // 
            this.comboBox_searchkey.AutoCompleteMode = AutoCompleteMode.Suggest;
            this.comboBox_searchkey.AutoCompleteSource = AutoCompleteSource.ListItems;
            this.comboBox_searchkey.FormattingEnabled = true;
            resources.ApplyResources(this.comboBox_searchkey, GetLookupValue(472324));
            this.comboBox_searchkey.Name = GetLookupValue(472324);
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, GetLookupValue(56580));
            this.label8.Name = GetLookupValue(56580);
            // 
            // comboBox_lng
            // 
            this.comboBox_lng.AutoCompleteMode = AutoCompleteMode.Suggest;
            this.comboBox_lng.AutoCompleteSource = AutoCompleteSource.ListItems;
            this.comboBox_lng.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBox_lng.FormattingEnabled = true;
            resources.ApplyResources(this.comboBox_lng, GetLookupValue(472364));
            this.comboBox_lng.Name = GetLookupValue(472364);
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, GetLookupValue(8032));
            this.label9.Name = GetLookupValue(8032);
            // 
            // textBox_info
            // 
            resources.ApplyResources(this.textBox_info, GetLookupValue(472392));
            this.textBox_info.Name = GetLookupValue(472392);
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, GetLookupValue(8004));
            this.label10.Name = GetLookupValue(8004);
            // 
            // textBox_words
            // 
            resources.ApplyResources(this.textBox_words, GetLookupValue(395294));
            this.textBox_words.Name = GetLookupValue(395294);
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, GetLookupValue(7072));
            this.label11.Name = GetLookupValue(7072);
            // 
            // textBox_track
            // 
            resources.ApplyResources(this.textBox_track, GetLookupValue(472420));
            this.textBox_track.Name = GetLookupValue(472420);
            // 
            // label12
            // 
            resources.ApplyResources(this.label12, GetLookupValue(8064));
            this.label12.Name = GetLookupValue(8064);
            // 
            // comboBox_operators
            // 
            this.comboBox_operators.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            this.comboBox_operators.AutoCompleteSource = AutoCompleteSource.ListItems;
            this.comboBox_operators.FormattingEnabled = true;
            resources.ApplyResources(this.comboBox_operators, GetLookupValue(472450));
            this.comboBox_operators.Name = GetLookupValue(472450);
            // 
            // label13
            // 
            resources.ApplyResources(this.label13, GetLookupValue(7764));
            this.label13.Name = GetLookupValue(7764);
            this.label13.UseMnemonic = false;
            // 
            // comboBox_operator
            // 
            this.comboBox_operator.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            this.comboBox_operator.AutoCompleteSource = AutoCompleteSource.ListItems;
            this.comboBox_operator.FormattingEnabled = true;
            resources.ApplyResources(this.comboBox_operator, GetLookupValue(472490));
            this.comboBox_operator.Name = GetLookupValue(472490);
            // 
            // label14
            // 
            resources.ApplyResources(this.label14, GetLookupValue(7792));
            this.label14.Name = GetLookupValue(7792);
            // 
            // comboBox_endkind
            // 
            this.comboBox_endkind.AutoCompleteMode = AutoCompleteMode.Suggest;
            this.comboBox_endkind.AutoCompleteSource = AutoCompleteSource.ListItems;
            this.comboBox_endkind.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBox_endkind.FormattingEnabled = true;
            resources.ApplyResources(this.comboBox_endkind, GetLookupValue(472528));
            this.comboBox_endkind.Name = GetLookupValue(472528);
            // 
            // label15
            // 
            resources.ApplyResources(this.label15, GetLookupValue(7820));
            this.label15.Name = GetLookupValue(7820);
            // 
            // comboBox_chatkind
            // 
            this.comboBox_chatkind.AutoCompleteMode = AutoCompleteMode.Suggest;
            this.comboBox_chatkind.AutoCompleteSource = AutoCompleteSource.ListItems;
            this.comboBox_chatkind.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBox_chatkind.FormattingEnabled = true;
            resources.ApplyResources(this.comboBox_chatkind, GetLookupValue(472564));
            this.comboBox_chatkind.Name = GetLookupValue(472564);
            // 
            // label16
            // 
            resources.ApplyResources(this.label16, GetLookupValue(8118));
            this.label16.Name = GetLookupValue(8118);
            // 
            // comboBox_startkind
            // 
            this.comboBox_startkind.AutoCompleteMode = AutoCompleteMode.Suggest;
            this.comboBox_startkind.AutoCompleteSource = AutoCompleteSource.ListItems;
            this.comboBox_startkind.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBox_startkind.FormattingEnabled = true;
            resources.ApplyResources(this.comboBox_startkind, GetLookupValue(472602));
            this.comboBox_startkind.Name = GetLookupValue(472602);
            // 
            // label17
            // 
            resources.ApplyResources(this.label17, GetLookupValue(7710));
            this.label17.Name = GetLookupValue(7710);
            // 
            // textBox_cname
            // 
            resources.ApplyResources(this.textBox_cname, GetLookupValue(472642));
            this.textBox_cname.Name = GetLookupValue(472642);
            // 
            // label18
            // 
            resources.ApplyResources(this.label18, GetLookupValue(7880));
            this.label18.Name = GetLookupValue(7880);
            // 
            // comboBox_pageurl
            // 
            this.comboBox_pageurl.AutoCompleteMode = AutoCompleteMode.Suggest;
            this.comboBox_pageurl.AutoCompleteSource = AutoCompleteSource.ListItems;
            this.comboBox_pageurl.FormattingEnabled = true;
            resources.ApplyResources(this.comboBox_pageurl, GetLookupValue(472672));
            this.comboBox_pageurl.Name = GetLookupValue(472672);
            // 
            // label19
            // 
            resources.ApplyResources(this.label19, GetLookupValue(7978));
            this.label19.Name = GetLookupValue(7978);
            // 
            // comboBox_friendlink
            // 
            this.comboBox_friendlink.AutoCompleteMode = AutoCompleteMode.Suggest;
            this.comboBox_friendlink.AutoCompleteSource = AutoCompleteSource.ListItems;
            this.comboBox_friendlink.FormattingEnabled = true;
            this.comboBox_friendlink.Items.AddRange(new object[] {
            resources.GetString(GetLookupValue(472708))});
            resources.ApplyResources(this.comboBox_friendlink, GetLookupValue(472762));
            this.comboBox_friendlink.Name = GetLookupValue(472762);
            // 
            // label20
            // 
            resources.ApplyResources(this.label20, GetLookupValue(7914));
            this.label20.Name = GetLookupValue(7914);
            // 
            // comboBox_searchlink
            // 
            this.comboBox_searchlink.AutoCompleteMode = AutoCompleteMode.Suggest;
            this.comboBox_searchlink.AutoCompleteSource = AutoCompleteSource.ListItems;
            this.comboBox_searchlink.FormattingEnabled = true;
            this.comboBox_searchlink.Items.AddRange(new object[] {
            resources.GetString(GetLookupValue(472804))});
            resources.ApplyResources(this.comboBox_searchlink, GetLookupValue(472858));
            this.comboBox_searchlink.Name = GetLookupValue(472858);
            // 
            // label21
            // 
            resources.ApplyResources(this.label21, GetLookupValue(7948));
            this.label21.Name = GetLookupValue(7948);
            // 
            // comboBox_ip
            // 
            this.comboBox_ip.AutoCompleteMode = AutoCompleteMode.Suggest;
            this.comboBox_ip.AutoCompleteSource = AutoCompleteSource.ListItems;
            this.comboBox_ip.FormattingEnabled = true;
            resources.ApplyResources(this.comboBox_ip, GetLookupValue(395268));
            this.comboBox_ip.Name = GetLookupValue(395268);
            this.toolTip1.SetToolTip(this.comboBox_ip, resources.GetString(GetLookupValue(472900)));
            // 
            // label22
            // 
            resources.ApplyResources(this.label22, GetLookupValue(7738));
            this.label22.Name = GetLookupValue(7738);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.comboBox_ioperators);
            this.groupBox1.Controls.Add(this.comboBox_archives);
            this.groupBox1.Controls.Add(this.label14);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.comboBox_operator);
            this.groupBox1.Controls.Add(this.checkBox1);
            this.groupBox1.Controls.Add(this.label13);
            this.groupBox1.Controls.Add(this.comboBox_operators);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.comboBox_searchkey);
            this.groupBox1.Controls.Add(this.comboBox_chatkind);
            this.groupBox1.Controls.Add(this.label8);
            this.groupBox1.Controls.Add(this.label16);
            this.groupBox1.Controls.Add(this.comboBox_searchlink);
            this.groupBox1.Controls.Add(this.label21);
            this.groupBox1.Controls.Add(this.comboBox_pingjia);
            this.groupBox1.Controls.Add(this.label20);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.comboBox_friendlink);
            this.groupBox1.Controls.Add(this.imageCombo1);
            this.groupBox1.Controls.Add(this.label19);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.comboBox_pageurl);
            this.groupBox1.Controls.Add(this.label9);
            this.groupBox1.Controls.Add(this.comboBox_lng);
            resources.ApplyResources(this.groupBox1, GetLookupValue(10114));
            this.groupBox1.Name = GetLookupValue(10114);
            this.groupBox1.TabStop = false;
            // 
            // textBox1
            // 
            resources.ApplyResources(this.textBox1, GetLookupValue(472942));
            this.textBox1.Name = GetLookupValue(472942);
            // 
            // textBox2
            // 
            resources.ApplyResources(this.textBox2, GetLookupValue(472980));
            this.textBox2.Name = GetLookupValue(472980);
            // 
            // checkBox2
            // 
            resources.ApplyResources(this.checkBox2, GetLookupValue(473022));
            this.checkBox2.Name = GetLookupValue(473022);
            this.checkBox2.UseVisualStyleBackColor = true;
            this.checkBox2.CheckedChanged += new EventHandler(this.groupBox6CheckBox_CheckedChanged);
            // 
            // checkBox3
            // 
            resources.ApplyResources(this.checkBox3, GetLookupValue(473058));
            this.checkBox3.Name = GetLookupValue(473058);
            this.checkBox3.UseVisualStyleBackColor = true;
            this.checkBox3.CheckedChanged += new EventHandler(this.groupBox6CheckBox_CheckedChanged);
            // 
            // checkBox4
            // 
            resources.ApplyResources(this.checkBox4, GetLookupValue(473102));
            this.checkBox4.Name = GetLookupValue(473102);
            this.checkBox4.UseVisualStyleBackColor = true;
            this.checkBox4.CheckedChanged += new EventHandler(this.groupBox6CheckBox_CheckedChanged);
            // 
            // label23
            // 
            resources.ApplyResources(this.label23, GetLookupValue(473150));
            this.label23.Name = GetLookupValue(473150);
            // 
            // comboBox_sourceType
            // 
            this.comboBox_sourceType.AutoCompleteMode = AutoCompleteMode.Suggest;
            this.comboBox_sourceType.AutoCompleteSource = AutoCompleteSource.ListItems;
            this.comboBox_sourceType.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBox_sourceType.FormattingEnabled = true;
            this.comboBox_sourceType.Items.AddRange(new object[] {
            resources.GetString(GetLookupValue(473168)),
            resources.GetString(GetLookupValue(473222)),
            resources.GetString(GetLookupValue(473278)),
            resources.GetString(GetLookupValue(473334))});
            resources.ApplyResources(this.comboBox_sourceType, GetLookupValue(473390));
            this.comboBox_sourceType.Name = GetLookupValue(473390);
            // 
            // label24
            // 
            resources.ApplyResources(this.label24, GetLookupValue(473432));
            this.label24.Name = GetLookupValue(473432);
            // 
            // checkBox5
            // 
            resources.ApplyResources(this.checkBox5, GetLookupValue(473450));
            this.checkBox5.Name = GetLookupValue(473450);
            this.checkBox5.UseVisualStyleBackColor = true;
            this.checkBox5.CheckedChanged += new EventHandler(this.groupBox6CheckBox_CheckedChanged);
            // 
            // label25
            // 
            resources.ApplyResources(this.label25, GetLookupValue(473494));
            this.label25.Name = GetLookupValue(473494);
            // 
            // textBox3
            // 
            resources.ApplyResources(this.textBox3, GetLookupValue(473512));
            this.textBox3.Name = GetLookupValue(473512);
            // 
            // label26
            // 
            resources.ApplyResources(this.label26, GetLookupValue(473530));
            this.label26.Name = GetLookupValue(473530);
            // 
            // textBox4
            // 
            resources.ApplyResources(this.textBox4, GetLookupValue(473548));
            this.textBox4.Name = GetLookupValue(473548);
            // 
            // comboBox_state
            // 
            this.comboBox_state.AutoCompleteMode = AutoCompleteMode.Suggest;
            this.comboBox_state.AutoCompleteSource = AutoCompleteSource.ListItems;
            this.comboBox_state.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBox_state.FormattingEnabled = true;
            resources.ApplyResources(this.comboBox_state, GetLookupValue(473584));
            this.comboBox_state.Name = GetLookupValue(473584);
            // 
            // label27
            // 
            resources.ApplyResources(this.label27, GetLookupValue(473616));
            this.label27.Name = GetLookupValue(473616);
            // 
            // label28
            // 
            resources.ApplyResources(this.label28, GetLookupValue(473634));
            this.label28.Name = GetLookupValue(473634);
            // 
            // textBox5
            // 
            resources.ApplyResources(this.textBox5, GetLookupValue(473652));
            this.textBox5.Name = GetLookupValue(473652);
            // 
            // label29
            // 
            resources.ApplyResources(this.label29, GetLookupValue(473680));
            this.label29.Name = GetLookupValue(473680);
            // 
            // textBox6
            // 
            resources.ApplyResources(this.textBox6, GetLookupValue(473698));
            this.textBox6.Name = GetLookupValue(473698);
            // 
            // label30
            // 
            resources.ApplyResources(this.label30, GetLookupValue(157990));
            this.label30.Name = GetLookupValue(157990);
            // 
            // textBox7
            // 
            resources.ApplyResources(this.textBox7, GetLookupValue(473720));
            this.textBox7.Name = GetLookupValue(473720);
            // 
            // label31
            // 
            resources.ApplyResources(this.label31, GetLookupValue(157534));
            this.label31.Name = GetLookupValue(157534);
            // 
            // textBox8
            // 
            resources.ApplyResources(this.textBox8, GetLookupValue(473758));
            this.textBox8.Name = GetLookupValue(473758);
            // 
            // textBox9
            // 
            resources.ApplyResources(this.textBox9, GetLookupValue(473780));
            this.textBox9.Name = GetLookupValue(473780);
            // 
            // label32
            // 
            resources.ApplyResources(this.label32, GetLookupValue(156754));
            this.label32.Name = GetLookupValue(156754);
            // 
            // label33
            // 
            resources.ApplyResources(this.label33, GetLookupValue(156726));
            this.label33.Name = GetLookupValue(156726);
            // 
            // textBox10
            // 
            resources.ApplyResources(this.textBox10, GetLookupValue(473804));
            this.textBox10.Name = GetLookupValue(473804);
            // 
            // label34
            // 
            resources.ApplyResources(this.label34, GetLookupValue(7846));
            this.label34.Name = GetLookupValue(7846);
            // 
            // checkBox6
            // 
            resources.ApplyResources(this.checkBox6, GetLookupValue(473828));
            this.checkBox6.Name = GetLookupValue(473828);
            this.checkBox6.UseVisualStyleBackColor = true;
            this.checkBox6.CheckedChanged += new EventHandler(this.checkBox6_CheckedChanged);
            // 
            // textBox11
            // 
            resources.ApplyResources(this.textBox11, GetLookupValue(473862));
            this.textBox11.Name = GetLookupValue(473862);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.checkBox7);
            this.groupBox2.Controls.Add(this.checkBox8);
            this.groupBox2.Controls.Add(this.checkBox9);
            this.groupBox2.Controls.Add(this.textBox_words);
            this.groupBox2.Controls.Add(this.checkBox10);
            this.groupBox2.Controls.Add(this.label18);
            this.groupBox2.Controls.Add(this.comboBox_sidkind);
            this.groupBox2.Controls.Add(this.textBox_cname);
            this.groupBox2.Controls.Add(this.textBox_useragent);
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Controls.Add(this.textBox_explain);
            this.groupBox2.Controls.Add(this.label35);
            this.groupBox2.Controls.Add(this.label12);
            this.groupBox2.Controls.Add(this.textBox_firsttrack);
            this.groupBox2.Controls.Add(this.textBox_track);
            this.groupBox2.Controls.Add(this.label4);
            this.groupBox2.Controls.Add(this.label11);
            this.groupBox2.Controls.Add(this.label10);
            this.groupBox2.Controls.Add(this.label5);
            this.groupBox2.Controls.Add(this.textBox_info);
            resources.ApplyResources(this.groupBox2, GetLookupValue(56598));
            this.groupBox2.Name = GetLookupValue(56598);
            this.groupBox2.TabStop = false;
            // 
            // checkBox7
            // 
            resources.ApplyResources(this.checkBox7, GetLookupValue(473886));
            this.checkBox7.Name = GetLookupValue(473886);
            this.checkBox7.UseVisualStyleBackColor = true;
            this.checkBox7.CheckedChanged += new EventHandler(this.groupBox2CheckBox_CheckedChanged);
            // 
            // checkBox8
            // 
            resources.ApplyResources(this.checkBox8, GetLookupValue(473938));
            this.checkBox8.Name = GetLookupValue(473938);
            this.checkBox8.UseVisualStyleBackColor = true;
            this.checkBox8.CheckedChanged += new EventHandler(this.groupBox2CheckBox_CheckedChanged);
            // 
            // checkBox9
            // 
            resources.ApplyResources(this.checkBox9, GetLookupValue(473978));
            this.checkBox9.Name = GetLookupValue(473978);
            this.checkBox9.UseVisualStyleBackColor = true;
            this.checkBox9.CheckedChanged += new EventHandler(this.groupBox2CheckBox_CheckedChanged);
            // 
            // checkBox10
            // 
            resources.ApplyResources(this.checkBox10, GetLookupValue(474024));
            this.checkBox10.Name = GetLookupValue(474024);
            this.checkBox10.UseVisualStyleBackColor = true;
            this.checkBox10.CheckedChanged += new EventHandler(this.groupBox2CheckBox_CheckedChanged);
            // 
            // label35
            // 
            resources.ApplyResources(this.label35, GetLookupValue(474076));
            this.label35.Name = GetLookupValue(474076);
            // 
            // textBox_firsttrack
            // 
            resources.ApplyResources(this.textBox_firsttrack, GetLookupValue(474094));
            this.textBox_firsttrack.Name = GetLookupValue(474094);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.checkBox11);
            this.groupBox3.Controls.Add(this.comboBox_startkind);
            this.groupBox3.Controls.Add(this.label22);
            this.groupBox3.Controls.Add(this.comboBox_ip);
            this.groupBox3.Controls.Add(this.comboBox_endkind);
            this.groupBox3.Controls.Add(this.label17);
            this.groupBox3.Controls.Add(this.label15);
            resources.ApplyResources(this.groupBox3, GetLookupValue(56702));
            this.groupBox3.Name = GetLookupValue(56702);
            this.groupBox3.TabStop = false;
            // 
            // checkBox11
            // 
            resources.ApplyResources(this.checkBox11, GetLookupValue(474134));
            this.checkBox11.Name = GetLookupValue(474134);
            this.checkBox11.UseVisualStyleBackColor = true;
            // 
            // button_cancel
            // 
            resources.ApplyResources(this.button_cancel, GetLookupValue(36514));
            this.button_cancel.DialogResult = DialogResult.Cancel;
            this.button_cancel.Name = GetLookupValue(36514);
            this.button_cancel.UseVisualStyleBackColor = true;
            // 
            // button_ok
            // 
            resources.ApplyResources(this.button_ok, GetLookupValue(36544));
            this.button_ok.DialogResult = DialogResult.OK;
            this.button_ok.Name = GetLookupValue(36544);
            this.button_ok.UseVisualStyleBackColor = true;
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.textBox_sgTGSourceName);
            this.groupBox4.Controls.Add(this.label36);
            this.groupBox4.Controls.Add(this.label37);
            this.groupBox4.Controls.Add(this.textBox_sgTGSkey);
            this.groupBox4.Controls.Add(this.textBox_sgTGRegion);
            this.groupBox4.Controls.Add(this.textBox_sgTGBkey);
            this.groupBox4.Controls.Add(this.label38);
            this.groupBox4.Controls.Add(this.textBox_sgTGZHID);
            this.groupBox4.Controls.Add(this.label39);
            this.groupBox4.Controls.Add(this.label40);
            this.groupBox4.Controls.Add(this.label41);
            this.groupBox4.Controls.Add(this.textBox_sgTGKeyMark);
            resources.ApplyResources(this.groupBox4, GetLookupValue(56474));
            this.groupBox4.Name = GetLookupValue(56474);
            this.groupBox4.TabStop = false;
            // 
            // textBox_sgTGSourceName
            // 
            resources.ApplyResources(this.textBox_sgTGSourceName, GetLookupValue(474174));
            this.textBox_sgTGSourceName.Name = GetLookupValue(474174);
            // 
            // label36
            // 
            resources.ApplyResources(this.label36, GetLookupValue(474222));
            this.label36.Name = GetLookupValue(474222);
            // 
            // label37
            // 
            resources.ApplyResources(this.label37, GetLookupValue(474240));
            this.label37.Name = GetLookupValue(474240);
            // 
            // textBox_sgTGSkey
            // 
            resources.ApplyResources(this.textBox_sgTGSkey, GetLookupValue(474258));
            this.textBox_sgTGSkey.Name = GetLookupValue(474258);
            // 
            // textBox_sgTGRegion
            // 
            resources.ApplyResources(this.textBox_sgTGRegion, GetLookupValue(474294));
            this.textBox_sgTGRegion.Name = GetLookupValue(474294);
            // 
            // textBox_sgTGBkey
            // 
            resources.ApplyResources(this.textBox_sgTGBkey, GetLookupValue(474334));
            this.textBox_sgTGBkey.Name = GetLookupValue(474334);
            // 
            // label38
            // 
            resources.ApplyResources(this.label38, GetLookupValue(474370));
            this.label38.Name = GetLookupValue(474370);
            // 
            // textBox_sgTGZHID
            // 
            resources.ApplyResources(this.textBox_sgTGZHID, GetLookupValue(474388));
            this.textBox_sgTGZHID.Name = GetLookupValue(474388);
            // 
            // label39
            // 
            resources.ApplyResources(this.label39, GetLookupValue(474424));
            this.label39.Name = GetLookupValue(474424);
            // 
            // label40
            // 
            resources.ApplyResources(this.label40, GetLookupValue(474442));
            this.label40.Name = GetLookupValue(474442);
            // 
            // label41
            // 
            resources.ApplyResources(this.label41, GetLookupValue(474460));
            this.label41.Name = GetLookupValue(474460);
            // 
            // textBox_sgTGKeyMark
            // 
            resources.ApplyResources(this.textBox_sgTGKeyMark, GetLookupValue(474478));
            this.textBox_sgTGKeyMark.Name = GetLookupValue(474478);
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.textBox_ttProjectId);
            this.groupBox5.Controls.Add(this.label42);
            this.groupBox5.Controls.Add(this.textBox_ttCyId);
            this.groupBox5.Controls.Add(this.label43);
            this.groupBox5.Controls.Add(this.textBox_ttAdId);
            this.groupBox5.Controls.Add(this.label44);
            this.groupBox5.Controls.Add(this.textBox_ttZixunId);
            this.groupBox5.Controls.Add(this.label45);
            this.groupBox5.Controls.Add(this.com_ttKind);
            this.groupBox5.Controls.Add(this.label46);
            resources.ApplyResources(this.groupBox5, GetLookupValue(191194));
            this.groupBox5.Name = GetLookupValue(191194);
            this.groupBox5.TabStop = false;
            // 
            // textBox_ttProjectId
            // 
            resources.ApplyResources(this.textBox_ttProjectId, GetLookupValue(474520));
            this.textBox_ttProjectId.Name = GetLookupValue(474520);
            // 
            // label42
            // 
            resources.ApplyResources(this.label42, GetLookupValue(474562));
            this.label42.Name = GetLookupValue(474562);
            // 
            // textBox_ttCyId
            // 
            resources.ApplyResources(this.textBox_ttCyId, GetLookupValue(474580));
            this.textBox_ttCyId.Name = GetLookupValue(474580);
            // 
            // label43
            // 
            resources.ApplyResources(this.label43, GetLookupValue(474612));
            this.label43.Name = GetLookupValue(474612);
            // 
            // textBox_ttAdId
            // 
            resources.ApplyResources(this.textBox_ttAdId, GetLookupValue(474630));
            this.textBox_ttAdId.Name = GetLookupValue(474630);
            // 
            // label44
            // 
            resources.ApplyResources(this.label44, GetLookupValue(474662));
            this.label44.Name = GetLookupValue(474662);
            // 
            // textBox_ttZixunId
            // 
            resources.ApplyResources(this.textBox_ttZixunId, GetLookupValue(474680));
            this.textBox_ttZixunId.Name = GetLookupValue(474680);
            // 
            // label45
            // 
            resources.ApplyResources(this.label45, GetLookupValue(474718));
            this.label45.Name = GetLookupValue(474718);
            // 
            // com_ttKind
            // 
            this.com_ttKind.AutoCompleteMode = AutoCompleteMode.Suggest;
            this.com_ttKind.AutoCompleteSource = AutoCompleteSource.ListItems;
            this.com_ttKind.DropDownStyle = ComboBoxStyle.DropDownList;
            this.com_ttKind.FormattingEnabled = true;
            this.com_ttKind.Items.AddRange(new object[] {
            resources.GetString(GetLookupValue(474736)),
            resources.GetString(GetLookupValue(474772)),
            resources.GetString(GetLookupValue(474810)),
            resources.GetString(GetLookupValue(474848)),
            resources.GetString(GetLookupValue(474886)),
            resources.GetString(GetLookupValue(474924))});
            resources.ApplyResources(this.com_ttKind, GetLookupValue(474962));
            this.com_ttKind.Name = GetLookupValue(474962);
            // 
            // label46
            // 
            resources.ApplyResources(this.label46, GetLookupValue(474986));
            this.label46.Name = GetLookupValue(474986);
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.textBox5);
            this.groupBox6.Controls.Add(this.textBox1);
            this.groupBox6.Controls.Add(this.textBox6);
            this.groupBox6.Controls.Add(this.label29);
            this.groupBox6.Controls.Add(this.textBox2);
            this.groupBox6.Controls.Add(this.label30);
            this.groupBox6.Controls.Add(this.textBox7);
            this.groupBox6.Controls.Add(this.checkBox12);
            this.groupBox6.Controls.Add(this.checkBox2);
            this.groupBox6.Controls.Add(this.label28);
            this.groupBox6.Controls.Add(this.label31);
            this.groupBox6.Controls.Add(this.checkBox3);
            this.groupBox6.Controls.Add(this.label27);
            this.groupBox6.Controls.Add(this.textBox8);
            this.groupBox6.Controls.Add(this.checkBox4);
            this.groupBox6.Controls.Add(this.comboBox_state);
            this.groupBox6.Controls.Add(this.textBox9);
            this.groupBox6.Controls.Add(this.label23);
            this.groupBox6.Controls.Add(this.textBox4);
            this.groupBox6.Controls.Add(this.label32);
            this.groupBox6.Controls.Add(this.comboBox_sourceType);
            this.groupBox6.Controls.Add(this.label26);
            this.groupBox6.Controls.Add(this.textBox10);
            this.groupBox6.Controls.Add(this.label24);
            this.groupBox6.Controls.Add(this.textBox3);
            this.groupBox6.Controls.Add(this.label33);
            this.groupBox6.Controls.Add(this.label34);
            this.groupBox6.Controls.Add(this.checkBox5);
            this.groupBox6.Controls.Add(this.label25);
            this.groupBox6.Controls.Add(this.checkBox6);
            resources.ApplyResources(this.groupBox6, GetLookupValue(190940));
            this.groupBox6.Name = GetLookupValue(190940);
            this.groupBox6.TabStop = false;
            // 
            // checkBox12
            // 
            resources.ApplyResources(this.checkBox12, GetLookupValue(475004));
            this.checkBox12.Name = GetLookupValue(475004);
            this.checkBox12.UseVisualStyleBackColor = true;
            // 
            // imageCombo1
            // 
            this.imageCombo1.DrawMode = DrawMode.OwnerDrawFixed;
            this.imageCombo1.FormattingEnabled = true;
            this.imageCombo1.ImageList = this.imageList1;
            resources.ApplyResources(this.imageCombo1, GetLookupValue(260846));
            this.imageCombo1.Name = GetLookupValue(260846);
            // 
            // ClassificationQueryFrm
            // 
            this.AcceptButton = this.button_ok;
            this.AutoScaleMode = AutoScaleMode.None;
            resources.ApplyResources(this, GetLookupValue(37108));
            this.CancelButton = this.button_cancel;
            this.Controls.Add(this.groupBox6);
            this.Controls.Add(this.groupBox5);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.button_cancel);
            this.Controls.Add(this.button_ok);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = GetLookupValue(475080);
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.groupBox6.ResumeLayout(false);
            this.groupBox6.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
