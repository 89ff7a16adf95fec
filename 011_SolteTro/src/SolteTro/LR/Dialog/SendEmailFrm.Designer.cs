namespace SolteTro.LR.Dialog
{
    public partial class SendEmailFrm : System.Windows.Forms.Form
    {
        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SendEmailFrm));
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.MainPanel = new System.Windows.Forms.Panel();
            this.PlainTextBox = new System.Windows.Forms.TextBox();
            this.htmlEdit21 = new HtmlEdit2();
            this.textBox3 = new System.Windows.Forms.TextBox();
            this.StatusBar = new System.Windows.Forms.StatusStrip();
            this.StatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.ProgressBar = new System.Windows.Forms.ToolStripProgressBar();
            this.RemoveItemLink = new System.Windows.Forms.LinkLabel();
            this.ComboLink = new System.Windows.Forms.LinkLabel();
            this.comboBox2 = new System.Windows.Forms.ComboBox();
            this.SaveListLink = new System.Windows.Forms.LinkLabel();
            this.RecipientLink = new System.Windows.Forms.LinkLabel();
            this.RecipientCombo = new System.Windows.Forms.ComboBox();
            this.ContainerPanel = new System.Windows.Forms.Panel();
            this.SaveAddressesLink = new System.Windows.Forms.LinkLabel();
            this.senderCombo = new System.Windows.Forms.ComboBox();
            this.ValidateLink = new System.Windows.Forms.LinkLabel();
            this.label4 = new System.Windows.Forms.Label();
            this.OptionsGroup = new System.Windows.Forms.GroupBox();
            this.label5 = new System.Windows.Forms.Label();
            this.OptionCheck1 = new System.Windows.Forms.CheckBox();
            this.label6 = new System.Windows.Forms.Label();
            this.textBox7 = new System.Windows.Forms.TextBox();
            this.cmbSendMail = new System.Windows.Forms.ComboBox();
            this.OptionLink1 = new System.Windows.Forms.LinkLabel();
            this.OptionLink2 = new System.Windows.Forms.LinkLabel();
            this.label7 = new System.Windows.Forms.Label();
            this.textBox6 = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.OptionCheck2 = new System.Windows.Forms.CheckBox();
            this.label9 = new System.Windows.Forms.Label();
            this.textBox4 = new System.Windows.Forms.TextBox();
            this.textBox2 = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.SendButton = new System.Windows.Forms.Button();
            this.label13 = new System.Windows.Forms.Label();
            this.CancelSendButton = new System.Windows.Forms.Button();
            this.AddressCombo = new System.Windows.Forms.ComboBox();
            this.RecipientListLink = new System.Windows.Forms.LinkLabel();
            this.LoadAddressesLink = new System.Windows.Forms.LinkLabel();
            this.TextModeRadio = new System.Windows.Forms.RadioButton();
            this.HtmlModeRadio = new System.Windows.Forms.RadioButton();
            this.label14 = new System.Windows.Forms.Label();
            this.AttachmentDialog = new System.Windows.Forms.OpenFileDialog();
            this.RefreshTimer = new System.Windows.Forms.Timer(this.components);
            this.MainPanel.SuspendLayout();
            this.StatusBar.SuspendLayout();
            this.ContainerPanel.SuspendLayout();
            this.OptionsGroup.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // MainPanel
            // 
            this.MainPanel.Controls.Add(this.PlainTextBox);
            this.MainPanel.Controls.Add(this.htmlEdit21);
            resources.ApplyResources(this.MainPanel, "MainPanel");
            this.MainPanel.Name = "MainPanel";
            // 
            // PlainTextBox
            // 
            this.PlainTextBox.AcceptsReturn = true;
            this.PlainTextBox.AcceptsTab = true;
            resources.ApplyResources(this.PlainTextBox, "PlainTextBox");
            this.PlainTextBox.Name = "PlainTextBox";
            // 
            // htmlEdit21
            // 
            resources.ApplyResources(this.htmlEdit21, "htmlEdit21");
            this.htmlEdit21.Name = "htmlEdit21";
            this.htmlEdit21.Scrollbars = true;
            // 
            // textBox3
            // 
            resources.ApplyResources(this.textBox3, "textBox3");
            this.textBox3.Name = "textBox3";
            // 
            // StatusBar
            // 
            this.StatusBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.StatusLabel,
            this.ProgressBar});
            resources.ApplyResources(this.StatusBar, "StatusBar");
            this.StatusBar.Name = "StatusBar";
            // 
            // StatusLabel
            // 
            this.StatusLabel.Name = "StatusLabel";
            resources.ApplyResources(this.StatusLabel, "StatusLabel");
            this.StatusLabel.Spring = true;
            // 
            // ProgressBar
            // 
            this.ProgressBar.Name = "ProgressBar";
            resources.ApplyResources(this.ProgressBar, "ProgressBar");
            // 
            // RemoveItemLink
            // 
            resources.ApplyResources(this.RemoveItemLink, "RemoveItemLink");
            this.RemoveItemLink.Name = "RemoveItemLink";
            this.RemoveItemLink.TabStop = true;
            this.RemoveItemLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.RemoveComboItemClicked);
            // 
            // ComboLink
            // 
            resources.ApplyResources(this.ComboLink, "ComboLink");
            this.ComboLink.Name = "ComboLink";
            this.ComboLink.TabStop = true;
            this.ComboLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.ComboLinkClicked);
            // 
            // comboBox2
            // 
            this.comboBox2.FormattingEnabled = true;
            resources.ApplyResources(this.comboBox2, "comboBox2");
            this.comboBox2.Name = "comboBox2";
            this.comboBox2.Validating += new System.ComponentModel.CancelEventHandler(this.OnComboBox2Validating);
            this.comboBox2.DropDown += new System.EventHandler(this.OnNoOpEvent);
            // 
            // SaveListLink
            // 
            resources.ApplyResources(this.SaveListLink, "SaveListLink");
            this.SaveListLink.Name = "SaveListLink";
            this.SaveListLink.TabStop = true;
            this.SaveListLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.SaveAddressesClicked);
            // 
            // RecipientLink
            // 
            resources.ApplyResources(this.RecipientLink, "RecipientLink");
            this.RecipientLink.Name = "RecipientLink";
            this.RecipientLink.TabStop = true;
            this.RecipientLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.RecipientLinkClicked);
            // 
            // RecipientCombo
            // 
            this.RecipientCombo.FormattingEnabled = true;
            resources.ApplyResources(this.RecipientCombo, "RecipientCombo");
            this.RecipientCombo.Name = "RecipientCombo";
            this.RecipientCombo.Validating += new System.ComponentModel.CancelEventHandler(this.OnRecipientValidating);
            this.RecipientCombo.DropDown += new System.EventHandler(this.OnLoadRecentClicked);
            this.RecipientCombo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnComboKeyUp);
            // 
            // ContainerPanel
            // 
            this.ContainerPanel.Controls.Add(this.SaveAddressesLink);
            this.ContainerPanel.Controls.Add(this.senderCombo);
            this.ContainerPanel.Controls.Add(this.ValidateLink);
            this.ContainerPanel.Controls.Add(this.label4);
            this.ContainerPanel.Controls.Add(this.OptionsGroup);
            this.ContainerPanel.Controls.Add(this.label12);
            this.ContainerPanel.Controls.Add(this.SendButton);
            this.ContainerPanel.Controls.Add(this.label13);
            this.ContainerPanel.Controls.Add(this.CancelSendButton);
            this.ContainerPanel.Controls.Add(this.AddressCombo);
            this.ContainerPanel.Controls.Add(this.RecipientListLink);
            this.ContainerPanel.Controls.Add(this.LoadAddressesLink);
            this.ContainerPanel.Controls.Add(this.TextModeRadio);
            this.ContainerPanel.Controls.Add(this.HtmlModeRadio);
            this.ContainerPanel.Controls.Add(this.label14);
            this.ContainerPanel.Controls.Add(this.SaveListLink);
            this.ContainerPanel.Controls.Add(this.RecipientCombo);
            this.ContainerPanel.Controls.Add(this.RecipientLink);
            this.ContainerPanel.Controls.Add(this.label1);
            this.ContainerPanel.Controls.Add(this.label2);
            this.ContainerPanel.Controls.Add(this.RemoveItemLink);
            this.ContainerPanel.Controls.Add(this.label3);
            this.ContainerPanel.Controls.Add(this.ComboLink);
            this.ContainerPanel.Controls.Add(this.textBox3);
            this.ContainerPanel.Controls.Add(this.comboBox2);
            resources.ApplyResources(this.ContainerPanel, "ContainerPanel");
            this.ContainerPanel.Name = "ContainerPanel";
            // 
            // SaveAddressesLink
            // 
            resources.ApplyResources(this.SaveAddressesLink, "SaveAddressesLink");
            this.SaveAddressesLink.Name = "SaveAddressesLink";
            this.SaveAddressesLink.TabStop = true;
            this.SaveAddressesLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.OnSaveAddressesClicked);
            // 
            // senderCombo
            // 
            this.senderCombo.FormattingEnabled = true;
            resources.ApplyResources(this.senderCombo, "senderCombo");
            this.senderCombo.Name = "senderCombo";
            this.senderCombo.Validating += new System.ComponentModel.CancelEventHandler(this.OnSenderValidating);
            this.senderCombo.DropDown += new System.EventHandler(this.OnSaveRecentClicked);
            this.senderCombo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnComboKeyDown);
            // 
            // ValidateLink
            // 
            resources.ApplyResources(this.ValidateLink, "ValidateLink");
            this.ValidateLink.Name = "ValidateLink";
            this.ValidateLink.TabStop = true;
            this.ValidateLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.OnValidateLinkClicked);
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // OptionsGroup
            // 
            this.OptionsGroup.Controls.Add(this.label5);
            this.OptionsGroup.Controls.Add(this.OptionCheck1);
            this.OptionsGroup.Controls.Add(this.label6);
            this.OptionsGroup.Controls.Add(this.textBox7);
            this.OptionsGroup.Controls.Add(this.cmbSendMail);
            this.OptionsGroup.Controls.Add(this.OptionLink1);
            this.OptionsGroup.Controls.Add(this.OptionLink2);
            this.OptionsGroup.Controls.Add(this.label7);
            this.OptionsGroup.Controls.Add(this.textBox6);
            this.OptionsGroup.Controls.Add(this.label8);
            this.OptionsGroup.Controls.Add(this.OptionCheck2);
            this.OptionsGroup.Controls.Add(this.label9);
            this.OptionsGroup.Controls.Add(this.textBox4);
            this.OptionsGroup.Controls.Add(this.textBox2);
            this.OptionsGroup.Controls.Add(this.label10);
            this.OptionsGroup.Controls.Add(this.label11);
            this.OptionsGroup.Controls.Add(this.textBox1);
            resources.ApplyResources(this.OptionsGroup, "OptionsGroup");
            this.OptionsGroup.Name = "OptionsGroup";
            this.OptionsGroup.TabStop = false;
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.ForeColor = System.Drawing.Color.Red;
            this.label5.Name = "label5";
            // 
            // OptionCheck1
            // 
            resources.ApplyResources(this.OptionCheck1, "OptionCheck1");
            this.OptionCheck1.Name = "OptionCheck1";
            this.OptionCheck1.UseVisualStyleBackColor = true;
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // textBox7
            // 
            resources.ApplyResources(this.textBox7, "textBox7");
            this.textBox7.Name = "textBox7";
            // 
            // cmbSendMail
            // 
            this.cmbSendMail.FormattingEnabled = true;
            resources.ApplyResources(this.cmbSendMail, "cmbSendMail");
            this.cmbSendMail.Name = "cmbSendMail";
            this.cmbSendMail.Validating += new System.ComponentModel.CancelEventHandler(this.OnSendMailValidating);
            this.cmbSendMail.TextChanged += new System.EventHandler(this.OnSendMailTextChanged);
            // 
            // OptionLink1
            // 
            resources.ApplyResources(this.OptionLink1, "OptionLink1");
            this.OptionLink1.Name = "OptionLink1";
            this.OptionLink1.TabStop = true;
            this.OptionLink1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.OnOptionLink1Clicked);
            // 
            // OptionLink2
            // 
            resources.ApplyResources(this.OptionLink2, "OptionLink2");
            this.OptionLink2.Name = "OptionLink2";
            this.OptionLink2.TabStop = true;
            this.OptionLink2.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.OnOptionLink2Clicked);
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // textBox6
            // 
            resources.ApplyResources(this.textBox6, "textBox6");
            this.textBox6.Name = "textBox6";
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // OptionCheck2
            // 
            resources.ApplyResources(this.OptionCheck2, "OptionCheck2");
            this.OptionCheck2.Name = "OptionCheck2";
            this.OptionCheck2.UseVisualStyleBackColor = true;
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // textBox4
            // 
            resources.ApplyResources(this.textBox4, "textBox4");
            this.textBox4.Name = "textBox4";
            // 
            // textBox2
            // 
            resources.ApplyResources(this.textBox2, "textBox2");
            this.textBox2.Name = "textBox2";
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            // 
            // textBox1
            // 
            resources.ApplyResources(this.textBox1, "textBox1");
            this.textBox1.Name = "textBox1";
            // 
            // label12
            // 
            resources.ApplyResources(this.label12, "label12");
            this.label12.Name = "label12";
            // 
            // SendButton
            // 
            resources.ApplyResources(this.SendButton, "SendButton");
            this.SendButton.Name = "SendButton";
            this.SendButton.UseVisualStyleBackColor = true;
            this.SendButton.Click += new System.EventHandler(this.OnSendClicked);
            // 
            // label13
            // 
            resources.ApplyResources(this.label13, "label13");
            this.label13.Name = "label13";
            // 
            // CancelSendButton
            // 
            resources.ApplyResources(this.CancelSendButton, "CancelSendButton");
            this.CancelSendButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CancelSendButton.Name = "CancelSendButton";
            this.CancelSendButton.UseVisualStyleBackColor = true;
            this.CancelSendButton.Click += new System.EventHandler(this.OnCancelSend);
            // 
            // AddressCombo
            // 
            this.AddressCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.AddressCombo.FormattingEnabled = true;
            resources.ApplyResources(this.AddressCombo, "AddressCombo");
            this.AddressCombo.Name = "AddressCombo";
            this.AddressCombo.TabStop = false;
            // 
            // RecipientListLink
            // 
            resources.ApplyResources(this.RecipientListLink, "RecipientListLink");
            this.RecipientListLink.Name = "RecipientListLink";
            this.RecipientListLink.TabStop = true;
            this.RecipientListLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.OnRecipientLinkClicked);
            // 
            // LoadAddressesLink
            // 
            resources.ApplyResources(this.LoadAddressesLink, "LoadAddressesLink");
            this.LoadAddressesLink.Name = "LoadAddressesLink";
            this.LoadAddressesLink.TabStop = true;
            this.LoadAddressesLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.LoadAddressesClicked);
            // 
            // TextModeRadio
            // 
            resources.ApplyResources(this.TextModeRadio, "TextModeRadio");
            this.TextModeRadio.Name = "TextModeRadio";
            this.TextModeRadio.TabStop = true;
            this.TextModeRadio.UseVisualStyleBackColor = true;
            this.TextModeRadio.CheckedChanged += new System.EventHandler(this.OnEditorModeChanged);
            // 
            // HtmlModeRadio
            // 
            resources.ApplyResources(this.HtmlModeRadio, "HtmlModeRadio");
            this.HtmlModeRadio.Checked = true;
            this.HtmlModeRadio.Name = "HtmlModeRadio";
            this.HtmlModeRadio.TabStop = true;
            this.HtmlModeRadio.UseVisualStyleBackColor = true;
            this.HtmlModeRadio.CheckedChanged += new System.EventHandler(this.OnHtmlModeChanged);
            // 
            // label14
            // 
            resources.ApplyResources(this.label14, "label14");
            this.label14.Name = "label14";
            // 
            // RefreshTimer
            // 
            this.RefreshTimer.Tick += new System.EventHandler(this.OnSendStarted);
            // 
            // SendEmailFrm
            // 
            this.AcceptButton = this.SendButton;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.CancelSendButton;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.MainPanel);
            this.Controls.Add(this.ContainerPanel);
            this.Controls.Add(this.StatusBar);
            this.Name = "SendEmailFrm";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OnMainFormClosing);
            this.MainPanel.ResumeLayout(false);
            this.MainPanel.PerformLayout();
            this.StatusBar.ResumeLayout(false);
            this.StatusBar.PerformLayout();
            this.ContainerPanel.ResumeLayout(false);
            this.ContainerPanel.PerformLayout();
            this.OptionsGroup.ResumeLayout(false);
            this.OptionsGroup.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
