using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SolteTro.LR.Dialog {
    public partial class MakeCodeFrm : Form {
        #region Windows 窗体设计器生成的代码

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MakeCodeFrm));
            this.OptionTabs = new System.Windows.Forms.TabControl();
            this.settingsTabPage = new System.Windows.Forms.TabPage();
            this.IncludeHeaderCheckBox = new System.Windows.Forms.CheckBox();
            this.settingsLabel1 = new System.Windows.Forms.Label();
            this.settingsTextBox = new System.Windows.Forms.TextBox();
            this.settingsLabel2 = new System.Windows.Forms.Label();
            this.chatTextGroupBox = new System.Windows.Forms.GroupBox();
            this.removeChatImageLink = new System.Windows.Forms.LinkLabel();
            this.editChatImageLink = new System.Windows.Forms.LinkLabel();
            this.chatImageComboBox = new System.Windows.Forms.ComboBox();
            this.chatImageGroupBox = new System.Windows.Forms.GroupBox();
            this.chatTextLinkComboBox = new System.Windows.Forms.ComboBox();
            this.removeChatTextLink = new System.Windows.Forms.LinkLabel();
            this.editChatTextLink = new System.Windows.Forms.LinkLabel();
            this.chatImageCheckBox = new System.Windows.Forms.CheckBox();
            this.chatTextCheckBox = new System.Windows.Forms.CheckBox();
            this.autoInviteLink = new System.Windows.Forms.LinkLabel();
            this.autoInviteCheckBox = new System.Windows.Forms.CheckBox();
            this.settingsLabel3 = new System.Windows.Forms.Label();
            this.settingsCheckBox = new System.Windows.Forms.CheckBox();
            this.TypeComboBox = new System.Windows.Forms.ComboBox();
            this.settingsLabel4 = new System.Windows.Forms.Label();
            this.languageComboBox = new System.Windows.Forms.ComboBox();
            this.settingsLabel5 = new System.Windows.Forms.Label();
            this.previewTabPage = new System.Windows.Forms.TabPage();
            this.previewBrowser = new System.Windows.Forms.WebBrowser();
            this.extraTabPage1 = new System.Windows.Forms.TabPage();
            this.extraTabPage2 = new System.Windows.Forms.TabPage();
            this.extraTabPage3 = new System.Windows.Forms.TabPage();
            this.inputTabPage = new System.Windows.Forms.TabPage();
            this.inputComboBox1 = new System.Windows.Forms.ComboBox();
            this.inputLabel1 = new System.Windows.Forms.Label();
            this.inputTextBox1 = new System.Windows.Forms.TextBox();
            this.inputLabel2 = new System.Windows.Forms.Label();
            this.inputTextBox2 = new System.Windows.Forms.TextBox();
            this.inputLabel3 = new System.Windows.Forms.Label();
            this.EnableSpacesCheckBox = new System.Windows.Forms.CheckBox();
            this.inputLabel4 = new System.Windows.Forms.Label();
            this.inputLabel5 = new System.Windows.Forms.Label();
            this.inputLabel6 = new System.Windows.Forms.Label();
            this.inputLabel7 = new System.Windows.Forms.Label();
            this.inputTextBox3 = new System.Windows.Forms.TextBox();
            this.inputLabel8 = new System.Windows.Forms.Label();
            this.inputComboBox2 = new System.Windows.Forms.ComboBox();
            this.inputLabel9 = new System.Windows.Forms.Label();
            this.inputComboBox3 = new System.Windows.Forms.ComboBox();
            this.inputLabel10 = new System.Windows.Forms.Label();
            this.formatTabPage = new System.Windows.Forms.TabPage();
            this.UppercaseCheckBox = new System.Windows.Forms.CheckBox();
            this.formatLabel1 = new System.Windows.Forms.Label();
            this.formatTextBox1 = new System.Windows.Forms.TextBox();
            this.formatLabel2 = new System.Windows.Forms.Label();
            this.OutputTextBox = new System.Windows.Forms.TextBox();
            this.formatLabel3 = new System.Windows.Forms.Label();
            this.SecondaryTextBox = new System.Windows.Forms.TextBox();
            this.formatLabel4 = new System.Windows.Forms.Label();
            this.formatTextBox2 = new System.Windows.Forms.TextBox();
            this.formatLabel5 = new System.Windows.Forms.Label();
            this.formatTextBox3 = new System.Windows.Forms.TextBox();
            this.formatLabel6 = new System.Windows.Forms.Label();
            this.formatLabel7 = new System.Windows.Forms.Label();
            this.formatLabel8 = new System.Windows.Forms.Label();
            this.formatComboBox1 = new System.Windows.Forms.ComboBox();
            this.formatLabel9 = new System.Windows.Forms.Label();
            this.formatComboBox2 = new System.Windows.Forms.ComboBox();
            this.formatLabel10 = new System.Windows.Forms.Label();
            this.codeTextBox = new System.Windows.Forms.TextBox();
            this.buttonPanel = new System.Windows.Forms.Panel();
            this.statusLabel = new System.Windows.Forms.Label();
            this.fillButton = new System.Windows.Forms.Button();
            this.closeButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.confirmButton = new System.Windows.Forms.Button();
            this.OptionTabs.SuspendLayout();
            this.settingsTabPage.SuspendLayout();
            this.chatTextGroupBox.SuspendLayout();
            this.chatImageGroupBox.SuspendLayout();
            this.previewTabPage.SuspendLayout();
            this.inputTabPage.SuspendLayout();
            this.formatTabPage.SuspendLayout();
            this.buttonPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // OptionTabs
            // 
            this.OptionTabs.Controls.Add(this.settingsTabPage);
            this.OptionTabs.Controls.Add(this.previewTabPage);
            this.OptionTabs.Controls.Add(this.extraTabPage1);
            this.OptionTabs.Controls.Add(this.extraTabPage2);
            this.OptionTabs.Controls.Add(this.extraTabPage3);
            this.OptionTabs.Controls.Add(this.inputTabPage);
            this.OptionTabs.Controls.Add(this.formatTabPage);
            resources.ApplyResources(this.OptionTabs, "OptionTabs");
            this.OptionTabs.Name = "OptionTabs";
            this.OptionTabs.SelectedIndex = 0;
            this.OptionTabs.SelectedIndexChanged += new System.EventHandler(this.UpdateFormState);
            // 
            // settingsTabPage
            // 
            this.settingsTabPage.Controls.Add(this.IncludeHeaderCheckBox);
            this.settingsTabPage.Controls.Add(this.settingsLabel1);
            this.settingsTabPage.Controls.Add(this.settingsTextBox);
            this.settingsTabPage.Controls.Add(this.settingsLabel2);
            this.settingsTabPage.Controls.Add(this.chatTextGroupBox);
            this.settingsTabPage.Controls.Add(this.chatImageGroupBox);
            this.settingsTabPage.Controls.Add(this.chatImageCheckBox);
            this.settingsTabPage.Controls.Add(this.chatTextCheckBox);
            this.settingsTabPage.Controls.Add(this.autoInviteLink);
            this.settingsTabPage.Controls.Add(this.autoInviteCheckBox);
            this.settingsTabPage.Controls.Add(this.settingsLabel3);
            this.settingsTabPage.Controls.Add(this.settingsCheckBox);
            this.settingsTabPage.Controls.Add(this.TypeComboBox);
            this.settingsTabPage.Controls.Add(this.settingsLabel4);
            this.settingsTabPage.Controls.Add(this.languageComboBox);
            this.settingsTabPage.Controls.Add(this.settingsLabel5);
            resources.ApplyResources(this.settingsTabPage, "settingsTabPage");
            this.settingsTabPage.Name = "settingsTabPage";
            this.settingsTabPage.UseVisualStyleBackColor = true;
            // 
            // IncludeHeaderCheckBox
            // 
            resources.ApplyResources(this.IncludeHeaderCheckBox, "IncludeHeaderCheckBox");
            this.IncludeHeaderCheckBox.ForeColor = System.Drawing.Color.Red;
            this.IncludeHeaderCheckBox.Name = "IncludeHeaderCheckBox";
            this.IncludeHeaderCheckBox.UseVisualStyleBackColor = true;
            // 
            // settingsLabel1
            // 
            resources.ApplyResources(this.settingsLabel1, "settingsLabel1");
            this.settingsLabel1.ForeColor = System.Drawing.Color.Blue;
            this.settingsLabel1.Name = "settingsLabel1";
            // 
            // settingsTextBox
            // 
            resources.ApplyResources(this.settingsTextBox, "settingsTextBox");
            this.settingsTextBox.Name = "settingsTextBox";
            this.settingsTextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TextBoxKeyDown);
            // 
            // settingsLabel2
            // 
            resources.ApplyResources(this.settingsLabel2, "settingsLabel2");
            this.settingsLabel2.Name = "settingsLabel2";
            // 
            // chatTextGroupBox
            // 
            this.chatTextGroupBox.Controls.Add(this.removeChatImageLink);
            this.chatTextGroupBox.Controls.Add(this.editChatImageLink);
            this.chatTextGroupBox.Controls.Add(this.chatImageComboBox);
            resources.ApplyResources(this.chatTextGroupBox, "chatTextGroupBox");
            this.chatTextGroupBox.Name = "chatTextGroupBox";
            this.chatTextGroupBox.TabStop = false;
            // 
            // removeChatImageLink
            // 
            resources.ApplyResources(this.removeChatImageLink, "removeChatImageLink");
            this.removeChatImageLink.Name = "removeChatImageLink";
            this.removeChatImageLink.TabStop = true;
            this.removeChatImageLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.RemoveChatImage);
            // 
            // editChatImageLink
            // 
            resources.ApplyResources(this.editChatImageLink, "editChatImageLink");
            this.editChatImageLink.Name = "editChatImageLink";
            this.editChatImageLink.TabStop = true;
            this.editChatImageLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.EditChatImage);
            // 
            // chatImageComboBox
            // 
            this.chatImageComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.chatImageComboBox.FormattingEnabled = true;
            resources.ApplyResources(this.chatImageComboBox, "chatImageComboBox");
            this.chatImageComboBox.Name = "chatImageComboBox";
            // 
            // chatImageGroupBox
            // 
            this.chatImageGroupBox.Controls.Add(this.chatTextLinkComboBox);
            this.chatImageGroupBox.Controls.Add(this.removeChatTextLink);
            this.chatImageGroupBox.Controls.Add(this.editChatTextLink);
            resources.ApplyResources(this.chatImageGroupBox, "chatImageGroupBox");
            this.chatImageGroupBox.Name = "chatImageGroupBox";
            this.chatImageGroupBox.TabStop = false;
            // 
            // chatTextLinkComboBox
            // 
            this.chatTextLinkComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.chatTextLinkComboBox.FormattingEnabled = true;
            resources.ApplyResources(this.chatTextLinkComboBox, "chatTextLinkComboBox");
            this.chatTextLinkComboBox.Name = "chatTextLinkComboBox";
            // 
            // removeChatTextLink
            // 
            resources.ApplyResources(this.removeChatTextLink, "removeChatTextLink");
            this.removeChatTextLink.Name = "removeChatTextLink";
            this.removeChatTextLink.TabStop = true;
            this.removeChatTextLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.RemoveChatTextLink);
            // 
            // editChatTextLink
            // 
            resources.ApplyResources(this.editChatTextLink, "editChatTextLink");
            this.editChatTextLink.Name = "editChatTextLink";
            this.editChatTextLink.TabStop = true;
            this.editChatTextLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.EditChatTextLink);
            // 
            // chatImageCheckBox
            // 
            resources.ApplyResources(this.chatImageCheckBox, "chatImageCheckBox");
            this.chatImageCheckBox.Name = "chatImageCheckBox";
            this.chatImageCheckBox.UseVisualStyleBackColor = true;
            this.chatImageCheckBox.CheckedChanged += new System.EventHandler(this.ToggleChatImage);
            // 
            // chatTextCheckBox
            // 
            resources.ApplyResources(this.chatTextCheckBox, "chatTextCheckBox");
            this.chatTextCheckBox.Name = "chatTextCheckBox";
            this.chatTextCheckBox.UseVisualStyleBackColor = true;
            this.chatTextCheckBox.CheckedChanged += new System.EventHandler(this.ToggleChatText);
            // 
            // autoInviteLink
            // 
            resources.ApplyResources(this.autoInviteLink, "autoInviteLink");
            this.autoInviteLink.Name = "autoInviteLink";
            this.autoInviteLink.TabStop = true;
            this.autoInviteLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.EditAutoInviteSettings);
            // 
            // autoInviteCheckBox
            // 
            resources.ApplyResources(this.autoInviteCheckBox, "autoInviteCheckBox");
            this.autoInviteCheckBox.Name = "autoInviteCheckBox";
            this.autoInviteCheckBox.UseVisualStyleBackColor = true;
            this.autoInviteCheckBox.CheckedChanged += new System.EventHandler(this.ToggleAutoInvite);
            // 
            // settingsLabel3
            // 
            resources.ApplyResources(this.settingsLabel3, "settingsLabel3");
            this.settingsLabel3.ForeColor = System.Drawing.Color.Blue;
            this.settingsLabel3.Name = "settingsLabel3";
            // 
            // settingsCheckBox
            // 
            resources.ApplyResources(this.settingsCheckBox, "settingsCheckBox");
            this.settingsCheckBox.Checked = true;
            this.settingsCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.settingsCheckBox.Name = "settingsCheckBox";
            this.settingsCheckBox.UseVisualStyleBackColor = true;
            // 
            // TypeComboBox
            // 
            this.TypeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.TypeComboBox.FormattingEnabled = true;
            resources.ApplyResources(this.TypeComboBox, "TypeComboBox");
            this.TypeComboBox.Name = "TypeComboBox";
            // 
            // settingsLabel4
            // 
            resources.ApplyResources(this.settingsLabel4, "settingsLabel4");
            this.settingsLabel4.Name = "settingsLabel4";
            // 
            // languageComboBox
            // 
            this.languageComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.languageComboBox.FormattingEnabled = true;
            resources.ApplyResources(this.languageComboBox, "languageComboBox");
            this.languageComboBox.Name = "languageComboBox";
            // 
            // settingsLabel5
            // 
            resources.ApplyResources(this.settingsLabel5, "settingsLabel5");
            this.settingsLabel5.Name = "settingsLabel5";
            // 
            // previewTabPage
            // 
            this.previewTabPage.Controls.Add(this.previewBrowser);
            resources.ApplyResources(this.previewTabPage, "previewTabPage");
            this.previewTabPage.Name = "previewTabPage";
            this.previewTabPage.UseVisualStyleBackColor = true;
            // 
            // previewBrowser
            // 
            resources.ApplyResources(this.previewBrowser, "previewBrowser");
            this.previewBrowser.MinimumSize = new System.Drawing.Size(23, 25);
            this.previewBrowser.Name = "previewBrowser";
            this.previewBrowser.Url = new System.Uri("about:blank", System.UriKind.Absolute);
            this.previewBrowser.Navigating += new System.Windows.Forms.WebBrowserNavigatingEventHandler(this.PreviewBrowserNavigating);
            this.previewBrowser.DocumentCompleted += new System.Windows.Forms.WebBrowserDocumentCompletedEventHandler(this.PreviewBrowserDocumentCompleted);
            // 
            // extraTabPage1
            // 
            resources.ApplyResources(this.extraTabPage1, "extraTabPage1");
            this.extraTabPage1.Name = "extraTabPage1";
            this.extraTabPage1.UseVisualStyleBackColor = true;
            // 
            // extraTabPage2
            // 
            resources.ApplyResources(this.extraTabPage2, "extraTabPage2");
            this.extraTabPage2.Name = "extraTabPage2";
            this.extraTabPage2.UseVisualStyleBackColor = true;
            // 
            // extraTabPage3
            // 
            resources.ApplyResources(this.extraTabPage3, "extraTabPage3");
            this.extraTabPage3.Name = "extraTabPage3";
            this.extraTabPage3.UseVisualStyleBackColor = true;
            // 
            // inputTabPage
            // 
            this.inputTabPage.Controls.Add(this.inputComboBox1);
            this.inputTabPage.Controls.Add(this.inputLabel1);
            this.inputTabPage.Controls.Add(this.inputTextBox1);
            this.inputTabPage.Controls.Add(this.inputLabel2);
            this.inputTabPage.Controls.Add(this.inputTextBox2);
            this.inputTabPage.Controls.Add(this.inputLabel3);
            this.inputTabPage.Controls.Add(this.EnableSpacesCheckBox);
            this.inputTabPage.Controls.Add(this.inputLabel4);
            this.inputTabPage.Controls.Add(this.inputLabel5);
            this.inputTabPage.Controls.Add(this.inputLabel6);
            this.inputTabPage.Controls.Add(this.inputLabel7);
            this.inputTabPage.Controls.Add(this.inputTextBox3);
            this.inputTabPage.Controls.Add(this.inputLabel8);
            this.inputTabPage.Controls.Add(this.inputComboBox2);
            this.inputTabPage.Controls.Add(this.inputLabel9);
            this.inputTabPage.Controls.Add(this.inputComboBox3);
            this.inputTabPage.Controls.Add(this.inputLabel10);
            resources.ApplyResources(this.inputTabPage, "inputTabPage");
            this.inputTabPage.Name = "inputTabPage";
            this.inputTabPage.UseVisualStyleBackColor = true;
            // 
            // inputComboBox1
            // 
            this.inputComboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.inputComboBox1.FormattingEnabled = true;
            resources.ApplyResources(this.inputComboBox1, "inputComboBox1");
            this.inputComboBox1.Name = "inputComboBox1";
            // 
            // inputLabel1
            // 
            resources.ApplyResources(this.inputLabel1, "inputLabel1");
            this.inputLabel1.Name = "inputLabel1";
            // 
            // inputTextBox1
            // 
            resources.ApplyResources(this.inputTextBox1, "inputTextBox1");
            this.inputTextBox1.Name = "inputTextBox1";
            // 
            // inputLabel2
            // 
            resources.ApplyResources(this.inputLabel2, "inputLabel2");
            this.inputLabel2.Name = "inputLabel2";
            // 
            // inputTextBox2
            // 
            resources.ApplyResources(this.inputTextBox2, "inputTextBox2");
            this.inputTextBox2.Name = "inputTextBox2";
            // 
            // inputLabel3
            // 
            resources.ApplyResources(this.inputLabel3, "inputLabel3");
            this.inputLabel3.Name = "inputLabel3";
            // 
            // EnableSpacesCheckBox
            // 
            resources.ApplyResources(this.EnableSpacesCheckBox, "EnableSpacesCheckBox");
            this.EnableSpacesCheckBox.ForeColor = System.Drawing.Color.Red;
            this.EnableSpacesCheckBox.Name = "EnableSpacesCheckBox";
            this.EnableSpacesCheckBox.UseVisualStyleBackColor = true;
            // 
            // inputLabel4
            // 
            resources.ApplyResources(this.inputLabel4, "inputLabel4");
            this.inputLabel4.ForeColor = System.Drawing.Color.Blue;
            this.inputLabel4.Name = "inputLabel4";
            // 
            // inputLabel5
            // 
            resources.ApplyResources(this.inputLabel5, "inputLabel5");
            this.inputLabel5.ForeColor = System.Drawing.Color.Blue;
            this.inputLabel5.Name = "inputLabel5";
            // 
            // inputLabel6
            // 
            resources.ApplyResources(this.inputLabel6, "inputLabel6");
            this.inputLabel6.ForeColor = System.Drawing.Color.Blue;
            this.inputLabel6.Name = "inputLabel6";
            // 
            // inputLabel7
            // 
            resources.ApplyResources(this.inputLabel7, "inputLabel7");
            this.inputLabel7.ForeColor = System.Drawing.Color.Blue;
            this.inputLabel7.Name = "inputLabel7";
            // 
            // inputTextBox3
            // 
            resources.ApplyResources(this.inputTextBox3, "inputTextBox3");
            this.inputTextBox3.Name = "inputTextBox3";
            this.inputTextBox3.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TextBoxKeyDown);
            // 
            // inputLabel8
            // 
            resources.ApplyResources(this.inputLabel8, "inputLabel8");
            this.inputLabel8.Name = "inputLabel8";
            // 
            // inputComboBox2
            // 
            this.inputComboBox2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.inputComboBox2.FormattingEnabled = true;
            resources.ApplyResources(this.inputComboBox2, "inputComboBox2");
            this.inputComboBox2.Name = "inputComboBox2";
            // 
            // inputLabel9
            // 
            resources.ApplyResources(this.inputLabel9, "inputLabel9");
            this.inputLabel9.Name = "inputLabel9";
            // 
            // inputComboBox3
            // 
            this.inputComboBox3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.inputComboBox3.FormattingEnabled = true;
            resources.ApplyResources(this.inputComboBox3, "inputComboBox3");
            this.inputComboBox3.Name = "inputComboBox3";
            // 
            // inputLabel10
            // 
            resources.ApplyResources(this.inputLabel10, "inputLabel10");
            this.inputLabel10.Name = "inputLabel10";
            // 
            // formatTabPage
            // 
            this.formatTabPage.Controls.Add(this.UppercaseCheckBox);
            this.formatTabPage.Controls.Add(this.formatLabel1);
            this.formatTabPage.Controls.Add(this.formatTextBox1);
            this.formatTabPage.Controls.Add(this.formatLabel2);
            this.formatTabPage.Controls.Add(this.OutputTextBox);
            this.formatTabPage.Controls.Add(this.formatLabel3);
            this.formatTabPage.Controls.Add(this.SecondaryTextBox);
            this.formatTabPage.Controls.Add(this.formatLabel4);
            this.formatTabPage.Controls.Add(this.formatTextBox2);
            this.formatTabPage.Controls.Add(this.formatLabel5);
            this.formatTabPage.Controls.Add(this.formatTextBox3);
            this.formatTabPage.Controls.Add(this.formatLabel6);
            this.formatTabPage.Controls.Add(this.formatLabel7);
            this.formatTabPage.Controls.Add(this.formatLabel8);
            this.formatTabPage.Controls.Add(this.formatComboBox1);
            this.formatTabPage.Controls.Add(this.formatLabel9);
            this.formatTabPage.Controls.Add(this.formatComboBox2);
            this.formatTabPage.Controls.Add(this.formatLabel10);
            resources.ApplyResources(this.formatTabPage, "formatTabPage");
            this.formatTabPage.Name = "formatTabPage";
            this.formatTabPage.UseVisualStyleBackColor = true;
            // 
            // UppercaseCheckBox
            // 
            resources.ApplyResources(this.UppercaseCheckBox, "UppercaseCheckBox");
            this.UppercaseCheckBox.ForeColor = System.Drawing.Color.Red;
            this.UppercaseCheckBox.Name = "UppercaseCheckBox";
            this.UppercaseCheckBox.UseVisualStyleBackColor = true;
            // 
            // formatLabel1
            // 
            resources.ApplyResources(this.formatLabel1, "formatLabel1");
            this.formatLabel1.ForeColor = System.Drawing.Color.Blue;
            this.formatLabel1.Name = "formatLabel1";
            // 
            // formatTextBox1
            // 
            resources.ApplyResources(this.formatTextBox1, "formatTextBox1");
            this.formatTextBox1.Name = "formatTextBox1";
            this.formatTextBox1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TextBoxKeyDown);
            // 
            // formatLabel2
            // 
            resources.ApplyResources(this.formatLabel2, "formatLabel2");
            this.formatLabel2.Name = "formatLabel2";
            // 
            // OutputTextBox
            // 
            resources.ApplyResources(this.OutputTextBox, "OutputTextBox");
            this.OutputTextBox.Name = "OutputTextBox";
            // 
            // formatLabel3
            // 
            resources.ApplyResources(this.formatLabel3, "formatLabel3");
            this.formatLabel3.Name = "formatLabel3";
            // 
            // SecondaryTextBox
            // 
            resources.ApplyResources(this.SecondaryTextBox, "SecondaryTextBox");
            this.SecondaryTextBox.Name = "SecondaryTextBox";
            // 
            // formatLabel4
            // 
            resources.ApplyResources(this.formatLabel4, "formatLabel4");
            this.formatLabel4.Name = "formatLabel4";
            this.formatLabel4.Click += new System.EventHandler(this.FormatLabelClick);
            // 
            // formatTextBox2
            // 
            resources.ApplyResources(this.formatTextBox2, "formatTextBox2");
            this.formatTextBox2.Name = "formatTextBox2";
            // 
            // formatLabel5
            // 
            resources.ApplyResources(this.formatLabel5, "formatLabel5");
            this.formatLabel5.Name = "formatLabel5";
            // 
            // formatTextBox3
            // 
            resources.ApplyResources(this.formatTextBox3, "formatTextBox3");
            this.formatTextBox3.Name = "formatTextBox3";
            // 
            // formatLabel6
            // 
            resources.ApplyResources(this.formatLabel6, "formatLabel6");
            this.formatLabel6.Name = "formatLabel6";
            // 
            // formatLabel7
            // 
            resources.ApplyResources(this.formatLabel7, "formatLabel7");
            this.formatLabel7.ForeColor = System.Drawing.Color.Blue;
            this.formatLabel7.Name = "formatLabel7";
            // 
            // formatLabel8
            // 
            resources.ApplyResources(this.formatLabel8, "formatLabel8");
            this.formatLabel8.ForeColor = System.Drawing.Color.Blue;
            this.formatLabel8.Name = "formatLabel8";
            // 
            // formatComboBox1
            // 
            this.formatComboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.formatComboBox1.FormattingEnabled = true;
            resources.ApplyResources(this.formatComboBox1, "formatComboBox1");
            this.formatComboBox1.Name = "formatComboBox1";
            // 
            // formatLabel9
            // 
            resources.ApplyResources(this.formatLabel9, "formatLabel9");
            this.formatLabel9.Name = "formatLabel9";
            // 
            // formatComboBox2
            // 
            this.formatComboBox2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.formatComboBox2.FormattingEnabled = true;
            resources.ApplyResources(this.formatComboBox2, "formatComboBox2");
            this.formatComboBox2.Name = "formatComboBox2";
            // 
            // formatLabel10
            // 
            resources.ApplyResources(this.formatLabel10, "formatLabel10");
            this.formatLabel10.Name = "formatLabel10";
            // 
            // codeTextBox
            // 
            this.codeTextBox.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.codeTextBox, "codeTextBox");
            this.codeTextBox.Name = "codeTextBox";
            this.codeTextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TextBoxKeyDown);
            // 
            // buttonPanel
            // 
            this.buttonPanel.Controls.Add(this.statusLabel);
            this.buttonPanel.Controls.Add(this.fillButton);
            this.buttonPanel.Controls.Add(this.closeButton);
            this.buttonPanel.Controls.Add(this.cancelButton);
            this.buttonPanel.Controls.Add(this.confirmButton);
            resources.ApplyResources(this.buttonPanel, "buttonPanel");
            this.buttonPanel.Name = "buttonPanel";
            // 
            // statusLabel
            // 
            resources.ApplyResources(this.statusLabel, "statusLabel");
            this.statusLabel.ForeColor = System.Drawing.Color.FromArgb(0, 0, 192);
            this.statusLabel.Name = "statusLabel";
            // 
            // fillButton
            // 
            resources.ApplyResources(this.fillButton, "fillButton");
            this.fillButton.Name = "fillButton";
            this.fillButton.UseVisualStyleBackColor = true;
            this.fillButton.Click += new System.EventHandler(this.FillCodeParts);
            // 
            // closeButton
            // 
            resources.ApplyResources(this.closeButton, "closeButton");
            this.closeButton.Name = "closeButton";
            this.closeButton.UseVisualStyleBackColor = true;
            this.closeButton.Click += new System.EventHandler(this.CloseDialog);
            // 
            // cancelButton
            // 
            resources.ApplyResources(this.cancelButton, "cancelButton");
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.UseVisualStyleBackColor = true;
            this.cancelButton.Click += new System.EventHandler(this.BuildCodeFromLines);
            // 
            // confirmButton
            // 
            resources.ApplyResources(this.confirmButton, "confirmButton");
            this.confirmButton.Name = "confirmButton";
            this.confirmButton.UseVisualStyleBackColor = true;
            this.confirmButton.Click += new System.EventHandler(this.NavigateBrowser);
            // 
            // MakeCodeFrm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.codeTextBox);
            this.Controls.Add(this.OptionTabs);
            this.Controls.Add(this.buttonPanel);
            this.Name = "MakeCodeFrm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.MakeCodeFrm_Load);
            this.OptionTabs.ResumeLayout(false);
            this.settingsTabPage.ResumeLayout(false);
            this.settingsTabPage.PerformLayout();
            this.chatTextGroupBox.ResumeLayout(false);
            this.chatTextGroupBox.PerformLayout();
            this.chatImageGroupBox.ResumeLayout(false);
            this.chatImageGroupBox.PerformLayout();
            this.previewTabPage.ResumeLayout(false);
            this.inputTabPage.ResumeLayout(false);
            this.inputTabPage.PerformLayout();
            this.formatTabPage.ResumeLayout(false);
            this.formatTabPage.PerformLayout();
            this.buttonPanel.ResumeLayout(false);
            this.buttonPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
