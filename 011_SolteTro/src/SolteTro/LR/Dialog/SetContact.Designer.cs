namespace SolteTro.LR.Dialog
{
    partial class SetContact
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SetContact));
            this.searchTimer = new System.Windows.Forms.Timer(this.components);
            this.mainPanel = new System.Windows.Forms.Panel();
            this.tabControl = new System.Windows.Forms.TabControl();
            this.contactTabPage = new System.Windows.Forms.TabPage();
            this.copyLinkLabel = new System.Windows.Forms.LinkLabel();
            this.typeComboBox = new System.Windows.Forms.ComboBox();
            this.refLabel = new System.Windows.Forms.Label();
            this.addressLabel = new System.Windows.Forms.Label();
            this.contactGroupBox = new System.Windows.Forms.GroupBox();
            this.idNumberLabel = new System.Windows.Forms.Label();
            this.emailTextBox = new System.Windows.Forms.TextBox();
            this.mailLinkLabel = new System.Windows.Forms.LinkLabel();
            this.nameLabel = new System.Windows.Forms.Label();
            this.mobileTextBox = new System.Windows.Forms.TextBox();
            this.titleLabel = new System.Windows.Forms.Label();
            this.nameTextBox = new System.Windows.Forms.TextBox();
            this.websiteLinkLabel = new System.Windows.Forms.LinkLabel();
            this.idNumberTextBox = new System.Windows.Forms.TextBox();
            this.commentLabel = new System.Windows.Forms.Label();
            this.zipCityLabel = new System.Windows.Forms.Label();
            this.phoneTextBox = new System.Windows.Forms.TextBox();
            this.callLinkLabel = new System.Windows.Forms.LinkLabel();
            this.zipCodeTextBox = new System.Windows.Forms.TextBox();
            this.mobileLabel = new System.Windows.Forms.Label();
            this.firstNameLabel = new System.Windows.Forms.Label();
            this.titleTextBox = new System.Windows.Forms.TextBox();
            this.countryLabel = new System.Windows.Forms.Label();
            this.buttonPanel = new System.Windows.Forms.Panel();
            this.saveButton = new System.Windows.Forms.Button();
            this.deleteButton = new System.Windows.Forms.Button();
            this.searchTextBox = new System.Windows.Forms.TextBox();
            this.searchPanel = new System.Windows.Forms.Panel();
            this.searchListBox = new System.Windows.Forms.ListBox();
            this.emailLabel = new System.Windows.Forms.Label();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.closeButton = new System.Windows.Forms.Button();
            this.statusStrip = new System.Windows.Forms.StatusStrip();
            this.statusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.progressBar = new System.Windows.Forms.ToolStripProgressBar();
            this.backgroundWorker = new System.ComponentModel.BackgroundWorker();
            this.operatorsDS = new SolteTro.OperatorsDS1();
            this.webLinkLabel = new System.Windows.Forms.LinkLabel();
            this.emailLinkLabel = new System.Windows.Forms.LinkLabel();
            this.webTextBox = new System.Windows.Forms.TextBox();
            this.commentTextBox = new System.Windows.Forms.TextBox();
            this.infoLabel = new System.Windows.Forms.Label();
            this.contactLabel = new System.Windows.Forms.Label();
            this.addressLinkLabel = new System.Windows.Forms.LinkLabel();
            this.temporaryLinkLabel = new System.Windows.Forms.LinkLabel();
            this.cityTextBox = new System.Windows.Forms.TextBox();
            this.streetTextBox = new System.Windows.Forms.TextBox();
            this.mapLinkLabel = new System.Windows.Forms.LinkLabel();
            this.addressTextBox = new System.Windows.Forms.TextBox();
            this.cityLabel = new System.Windows.Forms.Label();
            this.extraLabel = new System.Windows.Forms.Label();
            this.birthdayLabel = new System.Windows.Forms.Label();
            this.mainPanel.SuspendLayout();
            this.tabControl.SuspendLayout();
            this.contactTabPage.SuspendLayout();
            this.contactGroupBox.SuspendLayout();
            this.buttonPanel.SuspendLayout();
            this.searchPanel.SuspendLayout();
            this.statusStrip.SuspendLayout();
            this.operatorsDS.BeginInit();
            this.SuspendLayout();
            // 
            // searchTimer
            // 
            this.searchTimer.Interval = 400;
            this.searchTimer.Tick += new System.EventHandler(this.SearchTimer_Tick);
            // 
            // mainPanel
            // 
            this.mainPanel.Controls.Add(this.tabControl);
            this.mainPanel.Controls.Add(this.buttonPanel);
            resources.ApplyResources(this.mainPanel, "mainPanel");
            this.mainPanel.Name = "mainPanel";
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.contactTabPage);
            resources.ApplyResources(this.tabControl, "tabControl");
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            // 
            // contactTabPage
            // 
            this.contactTabPage.Controls.Add(this.copyLinkLabel);
            this.contactTabPage.Controls.Add(this.typeComboBox);
            this.contactTabPage.Controls.Add(this.refLabel);
            this.contactTabPage.Controls.Add(this.addressLabel);
            this.contactTabPage.Controls.Add(this.contactGroupBox);
            resources.ApplyResources(this.contactTabPage, "contactTabPage");
            this.contactTabPage.Name = "contactTabPage";
            this.contactTabPage.UseVisualStyleBackColor = true;
            // 
            // copyLinkLabel
            // 
            resources.ApplyResources(this.copyLinkLabel, "copyLinkLabel");
            this.copyLinkLabel.Name = "copyLinkLabel";
            this.copyLinkLabel.TabStop = true;
            this.copyLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.CopyLinkLabel_LinkClicked);
            // 
            // typeComboBox
            // 
            this.typeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.typeComboBox, "typeComboBox");
            this.typeComboBox.Name = "typeComboBox";
            this.typeComboBox.SelectedIndexChanged += new System.EventHandler(this.TypeComboBox_SelectedIndexChanged);
            // 
            // refLabel
            // 
            resources.ApplyResources(this.refLabel, "refLabel");
            this.refLabel.Name = "refLabel";
            // 
            // addressLabel
            // 
            resources.ApplyResources(this.addressLabel, "addressLabel");
            this.addressLabel.ForeColor = System.Drawing.SystemColors.GrayText;
            this.addressLabel.Name = "addressLabel";
            // 
            // contactGroupBox
            // 
            this.contactGroupBox.Controls.Add(this.idNumberLabel);
            this.contactGroupBox.Controls.Add(this.emailTextBox);
            this.contactGroupBox.Controls.Add(this.mailLinkLabel);
            this.contactGroupBox.Controls.Add(this.nameLabel);
            this.contactGroupBox.Controls.Add(this.mobileTextBox);
            this.contactGroupBox.Controls.Add(this.titleLabel);
            this.contactGroupBox.Controls.Add(this.nameTextBox);
            this.contactGroupBox.Controls.Add(this.websiteLinkLabel);
            this.contactGroupBox.Controls.Add(this.idNumberTextBox);
            this.contactGroupBox.Controls.Add(this.commentLabel);
            this.contactGroupBox.Controls.Add(this.zipCityLabel);
            this.contactGroupBox.Controls.Add(this.phoneTextBox);
            this.contactGroupBox.Controls.Add(this.callLinkLabel);
            this.contactGroupBox.Controls.Add(this.zipCodeTextBox);
            this.contactGroupBox.Controls.Add(this.mobileLabel);
            this.contactGroupBox.Controls.Add(this.firstNameLabel);
            this.contactGroupBox.Controls.Add(this.titleTextBox);
            this.contactGroupBox.Controls.Add(this.countryLabel);
            resources.ApplyResources(this.contactGroupBox, "contactGroupBox");
            this.contactGroupBox.Name = "contactGroupBox";
            this.contactGroupBox.TabStop = false;
            // 
            // idNumberLabel
            // 
            resources.ApplyResources(this.idNumberLabel, "idNumberLabel");
            this.idNumberLabel.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.idNumberLabel.Name = "idNumberLabel";
            // 
            // emailTextBox
            // 
            resources.ApplyResources(this.emailTextBox, "emailTextBox");
            this.emailTextBox.Name = "emailTextBox";
            this.emailTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.EmailTextBox_Validating);
            // 
            // mailLinkLabel
            // 
            resources.ApplyResources(this.mailLinkLabel, "mailLinkLabel");
            this.mailLinkLabel.Name = "mailLinkLabel";
            this.mailLinkLabel.TabStop = true;
            this.mailLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.MailLinkLabel_LinkClicked);
            // 
            // nameLabel
            // 
            resources.ApplyResources(this.nameLabel, "nameLabel");
            this.nameLabel.Name = "nameLabel";
            // 
            // mobileTextBox
            // 
            resources.ApplyResources(this.mobileTextBox, "mobileTextBox");
            this.mobileTextBox.Name = "mobileTextBox";
            this.mobileTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.MobileTextBox_Validating);
            // 
            // titleLabel
            // 
            resources.ApplyResources(this.titleLabel, "titleLabel");
            this.titleLabel.Name = "titleLabel";
            // 
            // nameTextBox
            // 
            resources.ApplyResources(this.nameTextBox, "nameTextBox");
            this.nameTextBox.Name = "nameTextBox";
            this.nameTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.NameTextBox_Validating);
            // 
            // websiteLinkLabel
            // 
            resources.ApplyResources(this.websiteLinkLabel, "websiteLinkLabel");
            this.websiteLinkLabel.Name = "websiteLinkLabel";
            this.websiteLinkLabel.TabStop = true;
            this.websiteLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.WebsiteLinkLabel_LinkClicked);
            // 
            // idNumberTextBox
            // 
            resources.ApplyResources(this.idNumberTextBox, "idNumberTextBox");
            this.idNumberTextBox.Name = "idNumberTextBox";
            // 
            // commentLabel
            // 
            resources.ApplyResources(this.commentLabel, "commentLabel");
            this.commentLabel.Name = "commentLabel";
            // 
            // zipCityLabel
            // 
            resources.ApplyResources(this.zipCityLabel, "zipCityLabel");
            this.zipCityLabel.Name = "zipCityLabel";
            // 
            // phoneTextBox
            // 
            resources.ApplyResources(this.phoneTextBox, "phoneTextBox");
            this.phoneTextBox.Name = "phoneTextBox";
            this.phoneTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.PhoneTextBox_Validating);
            // 
            // callLinkLabel
            // 
            resources.ApplyResources(this.callLinkLabel, "callLinkLabel");
            this.callLinkLabel.Name = "callLinkLabel";
            this.callLinkLabel.TabStop = true;
            this.callLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.CallLinkLabel_LinkClicked);
            // 
            // zipCodeTextBox
            // 
            resources.ApplyResources(this.zipCodeTextBox, "zipCodeTextBox");
            this.zipCodeTextBox.Name = "zipCodeTextBox";
            this.zipCodeTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ZipCodeTextBox_KeyPress);
            this.zipCodeTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.ZipCodeTextBox_Validating);
            // 
            // mobileLabel
            // 
            resources.ApplyResources(this.mobileLabel, "mobileLabel");
            this.mobileLabel.Name = "mobileLabel";
            // 
            // firstNameLabel
            // 
            resources.ApplyResources(this.firstNameLabel, "firstNameLabel");
            this.firstNameLabel.Name = "firstNameLabel";
            // 
            // titleTextBox
            // 
            resources.ApplyResources(this.titleTextBox, "titleTextBox");
            this.titleTextBox.Name = "titleTextBox";
            this.titleTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TitleTextBox_KeyPress);
            this.titleTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.TitleTextBox_Validating);
            // 
            // countryLabel
            // 
            resources.ApplyResources(this.countryLabel, "countryLabel");
            this.countryLabel.Name = "countryLabel";
            // 
            // buttonPanel
            // 
            this.buttonPanel.Controls.Add(this.saveButton);
            this.buttonPanel.Controls.Add(this.deleteButton);
            resources.ApplyResources(this.buttonPanel, "buttonPanel");
            this.buttonPanel.Name = "buttonPanel";
            // 
            // saveButton
            // 
            resources.ApplyResources(this.saveButton, "saveButton");
            this.saveButton.Name = "saveButton";
            this.saveButton.UseVisualStyleBackColor = true;
            this.saveButton.Click += new System.EventHandler(this.SaveButton_Click);
            // 
            // deleteButton
            // 
            resources.ApplyResources(this.deleteButton, "deleteButton");
            this.deleteButton.Name = "deleteButton";
            this.deleteButton.UseVisualStyleBackColor = true;
            this.deleteButton.Click += new System.EventHandler(this.DeleteButton_Click);
            // 
            // searchTextBox
            // 
            resources.ApplyResources(this.searchTextBox, "searchTextBox");
            this.searchTextBox.Name = "searchTextBox";
            this.searchTextBox.Enter += new System.EventHandler(this.SearchTextBox_Enter);
            this.searchTextBox.Leave += new System.EventHandler(this.SearchTextBox_Leave);
            this.searchTextBox.TextChanged += new System.EventHandler(this.SearchTextBox_TextChanged);
            // 
            // searchPanel
            // 
            this.searchPanel.Controls.Add(this.searchTextBox);
            this.searchPanel.Controls.Add(this.searchListBox);
            this.searchPanel.Controls.Add(this.emailLabel);
            resources.ApplyResources(this.searchPanel, "searchPanel");
            this.searchPanel.Name = "searchPanel";
            // 
            // searchListBox
            // 
            this.searchListBox.FormattingEnabled = true;
            resources.ApplyResources(this.searchListBox, "searchListBox");
            this.searchListBox.Name = "searchListBox";
            this.searchListBox.Click += new System.EventHandler(this.SearchListBox_Click);
            // 
            // emailLabel
            // 
            resources.ApplyResources(this.emailLabel, "emailLabel");
            this.emailLabel.Name = "emailLabel";
            // 
            // closeButton
            // 
            resources.ApplyResources(this.closeButton, "closeButton");
            this.closeButton.Name = "closeButton";
            this.closeButton.UseVisualStyleBackColor = true;
            // 
            // statusStrip
            // 
            this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.statusLabel,
            this.progressBar});
            resources.ApplyResources(this.statusStrip, "statusStrip");
            this.statusStrip.Name = "statusStrip";
            this.statusStrip.SizingGrip = false;
            // 
            // statusLabel
            // 
            this.statusLabel.Name = "statusLabel";
            resources.ApplyResources(this.statusLabel, "statusLabel");
            this.statusLabel.Spring = true;
            // 
            // progressBar
            // 
            this.progressBar.Name = "progressBar";
            resources.ApplyResources(this.progressBar, "progressBar");
            // 
            // backgroundWorker
            // 
            this.backgroundWorker.WorkerSupportsCancellation = true;
            this.backgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.BackgroundWorker_DoWork);
            this.backgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.BackgroundWorker_RunWorkerCompleted);
            // 
            // operatorsDS
            // 
            this.operatorsDS.DataSetName = "OperatorsDS";
            this.operatorsDS.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // webLinkLabel
            // 
            resources.ApplyResources(this.webLinkLabel, "webLinkLabel");
            this.webLinkLabel.Name = "webLinkLabel";
            this.webLinkLabel.TabStop = true;
            // 
            // emailLinkLabel
            // 
            resources.ApplyResources(this.emailLinkLabel, "emailLinkLabel");
            this.emailLinkLabel.Name = "emailLinkLabel";
            this.emailLinkLabel.TabStop = true;
            // 
            // webTextBox
            // 
            resources.ApplyResources(this.webTextBox, "webTextBox");
            this.webTextBox.Name = "webTextBox";
            // 
            // commentTextBox
            // 
            resources.ApplyResources(this.commentTextBox, "commentTextBox");
            this.commentTextBox.Name = "commentTextBox";
            // 
            // infoLabel
            // 
            resources.ApplyResources(this.infoLabel, "infoLabel");
            this.infoLabel.Name = "infoLabel";
            // 
            // contactLabel
            // 
            resources.ApplyResources(this.contactLabel, "contactLabel");
            this.contactLabel.Name = "contactLabel";
            // 
            // addressLinkLabel
            // 
            resources.ApplyResources(this.addressLinkLabel, "addressLinkLabel");
            this.addressLinkLabel.Name = "addressLinkLabel";
            this.addressLinkLabel.TabStop = true;
            // 
            // temporaryLinkLabel
            // 
            resources.ApplyResources(this.temporaryLinkLabel, "temporaryLinkLabel");
            this.temporaryLinkLabel.Name = "temporaryLinkLabel";
            this.temporaryLinkLabel.TabStop = true;
            // 
            // cityTextBox
            // 
            resources.ApplyResources(this.cityTextBox, "cityTextBox");
            this.cityTextBox.Name = "cityTextBox";
            // 
            // streetTextBox
            // 
            resources.ApplyResources(this.streetTextBox, "streetTextBox");
            this.streetTextBox.Name = "streetTextBox";
            // 
            // mapLinkLabel
            // 
            resources.ApplyResources(this.mapLinkLabel, "mapLinkLabel");
            this.mapLinkLabel.Name = "mapLinkLabel";
            this.mapLinkLabel.TabStop = true;
            // 
            // addressTextBox
            // 
            resources.ApplyResources(this.addressTextBox, "addressTextBox");
            this.addressTextBox.Name = "addressTextBox";
            // 
            // cityLabel
            // 
            resources.ApplyResources(this.cityLabel, "cityLabel");
            this.cityLabel.Name = "cityLabel";
            // 
            // extraLabel
            // 
            resources.ApplyResources(this.extraLabel, "extraLabel");
            this.extraLabel.Name = "extraLabel";
            // 
            // birthdayLabel
            // 
            resources.ApplyResources(this.birthdayLabel, "birthdayLabel");
            this.birthdayLabel.Name = "birthdayLabel";
            // 
            // SetContact
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.mainPanel);
            this.Controls.Add(this.searchPanel);
            this.Controls.Add(this.closeButton);
            this.Controls.Add(this.statusStrip);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "SetContact";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.SetContact_Load);
            this.mainPanel.ResumeLayout(false);
            this.tabControl.ResumeLayout(false);
            this.contactTabPage.ResumeLayout(false);
            this.contactTabPage.PerformLayout();
            this.contactGroupBox.ResumeLayout(false);
            this.contactGroupBox.PerformLayout();
            this.buttonPanel.ResumeLayout(false);
            this.buttonPanel.PerformLayout();
            this.searchPanel.ResumeLayout(false);
            this.searchPanel.PerformLayout();
            this.statusStrip.ResumeLayout(false);
            this.statusStrip.PerformLayout();
            this.operatorsDS.EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Timer searchTimer;
        private System.Windows.Forms.Panel mainPanel;
        private System.Windows.Forms.TabControl tabControl;
        private System.Windows.Forms.TabPage contactTabPage;
        private System.Windows.Forms.LinkLabel copyLinkLabel;
        private System.Windows.Forms.ComboBox typeComboBox;
        private System.Windows.Forms.Label refLabel;
        private System.Windows.Forms.Label addressLabel;
        private System.Windows.Forms.GroupBox contactGroupBox;
        private System.Windows.Forms.Label idNumberLabel;
        private System.Windows.Forms.TextBox emailTextBox;
        private System.Windows.Forms.LinkLabel mailLinkLabel;
        private System.Windows.Forms.Label nameLabel;
        private System.Windows.Forms.TextBox mobileTextBox;
        private System.Windows.Forms.Label titleLabel;
        private System.Windows.Forms.TextBox nameTextBox;
        private System.Windows.Forms.LinkLabel websiteLinkLabel;
        private System.Windows.Forms.TextBox idNumberTextBox;
        private System.Windows.Forms.Label commentLabel;
        private System.Windows.Forms.Label zipCityLabel;
        private System.Windows.Forms.TextBox phoneTextBox;
        private System.Windows.Forms.LinkLabel callLinkLabel;
        private System.Windows.Forms.TextBox zipCodeTextBox;
        private System.Windows.Forms.Label mobileLabel;
        private System.Windows.Forms.Label firstNameLabel;
        private System.Windows.Forms.TextBox titleTextBox;
        private System.Windows.Forms.Label countryLabel;
        private System.Windows.Forms.Panel buttonPanel;
        private System.Windows.Forms.Button saveButton;
        private System.Windows.Forms.Button deleteButton;
        private System.Windows.Forms.TextBox searchTextBox;
        private System.Windows.Forms.Panel searchPanel;
        private System.Windows.Forms.ListBox searchListBox;
        private System.Windows.Forms.Label emailLabel;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.Button closeButton;
        private System.Windows.Forms.StatusStrip statusStrip;
        private System.Windows.Forms.ToolStripStatusLabel statusLabel;
        private System.Windows.Forms.ToolStripProgressBar progressBar;
        private System.ComponentModel.BackgroundWorker backgroundWorker;
        private OperatorsDS1 operatorsDS;
        private System.Windows.Forms.LinkLabel webLinkLabel;
        private System.Windows.Forms.LinkLabel emailLinkLabel;
        private System.Windows.Forms.TextBox webTextBox;
        private System.Windows.Forms.TextBox commentTextBox;
        private System.Windows.Forms.Label infoLabel;
        private System.Windows.Forms.Label contactLabel;
        private System.Windows.Forms.LinkLabel addressLinkLabel;
        private System.Windows.Forms.LinkLabel temporaryLinkLabel;
        private System.Windows.Forms.TextBox cityTextBox;
        private System.Windows.Forms.TextBox streetTextBox;
        private System.Windows.Forms.LinkLabel mapLinkLabel;
        private System.Windows.Forms.TextBox addressTextBox;
        private System.Windows.Forms.Label cityLabel;
        private System.Windows.Forms.Label extraLabel;
        private System.Windows.Forms.Label birthdayLabel;
    }
}
