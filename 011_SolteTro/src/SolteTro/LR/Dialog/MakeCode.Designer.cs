namespace SolteTro.LR.Dialog
{
    partial class MakeCode
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MakeCode));
            this.MessageTabControl = new System.Windows.Forms.TabControl();
            this.QRcodeTab = new System.Windows.Forms.TabPage();
            this.label1 = new System.Windows.Forms.Label();
            this.OkButton = new System.Windows.Forms.Button();
            this.CancelButton = new System.Windows.Forms.Button();
            this.Url = new System.Windows.Forms.TextBox();
            this.UrlLabel = new System.Windows.Forms.Label();
            this.UrlTab = new System.Windows.Forms.TabPage();
            this.HintPanel = new System.Windows.Forms.GroupBox();
            this.HintLabel = new System.Windows.Forms.Label();
            this.ParamsPanel = new System.Windows.Forms.GroupBox();
            this.ParamsList = new System.Windows.Forms.ListView();
            this.ParamNameColumn = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.ParamValueColumn = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.AddParamButton = new System.Windows.Forms.Button();
            this.UrlText = new System.Windows.Forms.TextBox();
            this.HowToLink = new System.Windows.Forms.LinkLabel();
            this.MacroCombo = new System.Windows.Forms.ComboBox();
            this.IsLinkAll = new System.Windows.Forms.CheckBox();
            this.ReferenceLabel = new System.Windows.Forms.Label();
            this.IsDisplay = new System.Windows.Forms.CheckBox();
            this.RunButton = new System.Windows.Forms.Button();
            this.BrowserPanel = new System.Windows.Forms.GroupBox();
            this.webBrowser = new System.Windows.Forms.WebBrowser();
            this.GetUrlButton = new System.Windows.Forms.Button();
            this.MessageTabControl.SuspendLayout();
            this.QRcodeTab.SuspendLayout();
            this.UrlTab.SuspendLayout();
            this.HintPanel.SuspendLayout();
            this.ParamsPanel.SuspendLayout();
            this.BrowserPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // MessageTabControl
            // 
            this.MessageTabControl.Controls.Add(this.QRcodeTab);
            this.MessageTabControl.Controls.Add(this.UrlTab);
            resources.ApplyResources(this.MessageTabControl, "MessageTabControl");
            this.MessageTabControl.Name = "MessageTabControl";
            this.MessageTabControl.SelectedIndex = 0;
            this.MessageTabControl.SelectedIndexChanged += new System.EventHandler(this.MessageTabControl_SelectedIndexChanged);
            // 
            // QRcodeTab
            // 
            this.QRcodeTab.Controls.Add(this.label1);
            this.QRcodeTab.Controls.Add(this.OkButton);
            this.QRcodeTab.Controls.Add(this.CancelButton);
            this.QRcodeTab.Controls.Add(this.Url);
            this.QRcodeTab.Controls.Add(this.UrlLabel);
            resources.ApplyResources(this.QRcodeTab, "QRcodeTab");
            this.QRcodeTab.Name = "QRcodeTab";
            this.QRcodeTab.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.ForeColor = System.Drawing.Color.Red;
            this.label1.Name = "label1";
            // 
            // OkButton
            // 
            this.OkButton.UseVisualStyleBackColor = true;
            resources.ApplyResources(this.OkButton, "OkButton");
            this.OkButton.Name = "OkButton";
            this.OkButton.Click += new System.EventHandler(this.OkButton_Click);
            // 
            // CancelButton
            // 
            this.CancelButton.UseVisualStyleBackColor = true;
            resources.ApplyResources(this.CancelButton, "CancelButton");
            this.CancelButton.Name = "CancelButton";
            this.CancelButton.Click += new System.EventHandler(this.CancelButton_Click);
            // 
            // Url
            // 
            resources.ApplyResources(this.Url, "Url");
            this.Url.ForeColor = System.Drawing.Color.Blue;
            this.Url.Name = "Url";
            this.Url.AcceptsReturn = true;
            this.Url.KeyDown += new System.Windows.Forms.KeyEventHandler(this.System_KeyDown);
            // 
            // UrlLabel
            // 
            resources.ApplyResources(this.UrlLabel, "UrlLabel");
            this.UrlLabel.Name = "UrlLabel";
            // 
            // UrlTab
            // 
            this.UrlTab.Controls.Add(this.HintPanel);
            this.UrlTab.Controls.Add(this.ParamsPanel);
            this.UrlTab.Controls.Add(this.AddParamButton);
            this.UrlTab.Controls.Add(this.UrlText);
            this.UrlTab.Controls.Add(this.HowToLink);
            this.UrlTab.Controls.Add(this.MacroCombo);
            this.UrlTab.Controls.Add(this.IsLinkAll);
            this.UrlTab.Controls.Add(this.ReferenceLabel);
            this.UrlTab.Controls.Add(this.IsDisplay);
            this.UrlTab.Controls.Add(this.RunButton);
            this.UrlTab.Controls.Add(this.BrowserPanel);
            this.UrlTab.Controls.Add(this.GetUrlButton);
            resources.ApplyResources(this.UrlTab, "UrlTab");
            this.UrlTab.Name = "UrlTab";
            this.UrlTab.UseVisualStyleBackColor = true;
            // 
            // HintPanel
            // 
            this.HintPanel.Controls.Add(this.HintLabel);
            resources.ApplyResources(this.HintPanel, "HintPanel");
            this.HintPanel.Name = "HintPanel";
            this.HintPanel.TabStop = false;
            // 
            // HintLabel
            // 
            resources.ApplyResources(this.HintLabel, "HintLabel");
            this.HintLabel.Name = "HintLabel";
            this.HintLabel.TabStop = false;
            // 
            // ParamsPanel
            // 
            this.ParamsPanel.Controls.Add(this.ParamsList);
            resources.ApplyResources(this.ParamsPanel, "ParamsPanel");
            this.ParamsPanel.Name = "ParamsPanel";
            this.ParamsPanel.TabStop = false;
            // 
            // ParamsList
            // 
            this.ParamsList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.ParamNameColumn,
            this.ParamValueColumn});
            this.ParamsList.FullRowSelect = true;
            this.ParamsList.GridLines = true;
            this.ParamsList.HideSelection = false;
            resources.ApplyResources(this.ParamsList, "ParamsList");
            this.ParamsList.Name = "ParamsList";
            this.ParamsList.UseCompatibleStateImageBehavior = false;
            this.ParamsList.View = System.Windows.Forms.View.Details;
            // 
            // ParamNameColumn
            // 
            resources.ApplyResources(this.ParamNameColumn, "ParamNameColumn");
            // 
            // ParamValueColumn
            // 
            resources.ApplyResources(this.ParamValueColumn, "ParamValueColumn");
            // 
            // AddParamButton
            // 
            this.AddParamButton.UseVisualStyleBackColor = true;
            resources.ApplyResources(this.AddParamButton, "AddParamButton");
            this.AddParamButton.Name = "AddParamButton";
            this.AddParamButton.Click += new System.EventHandler(this.AddParamButton_Click);
            // 
            // UrlText
            // 
            resources.ApplyResources(this.UrlText, "UrlText");
            this.UrlText.ForeColor = System.Drawing.Color.Blue;
            this.UrlText.Name = "UrlText";
            this.UrlText.KeyDown += new System.Windows.Forms.KeyEventHandler(this.System_KeyDown);
            // 
            // HowToLink
            // 
            resources.ApplyResources(this.HowToLink, "HowToLink");
            this.HowToLink.Name = "HowToLink";
            this.HowToLink.TabStop = true;
            this.HowToLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.HowToLink_LinkClicked);
            // 
            // MacroCombo
            // 
            this.MacroCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.MacroCombo, "MacroCombo");
            this.MacroCombo.FormattingEnabled = true;
            this.MacroCombo.Name = "MacroCombo";
            this.MacroCombo.SelectedIndexChanged += new System.EventHandler(this.MacroCombo_SelectedIndexChanged);
            // 
            // IsLinkAll
            // 
            this.IsLinkAll.CheckState = System.Windows.Forms.CheckState.Checked;
            resources.ApplyResources(this.IsLinkAll, "IsLinkAll");
            this.IsLinkAll.Name = "IsLinkAll";
            this.IsLinkAll.CheckedChanged += new System.EventHandler(this.IsLinkAll_CheckedChanged);
            // 
            // ReferenceLabel
            // 
            resources.ApplyResources(this.ReferenceLabel, "ReferenceLabel");
            this.ReferenceLabel.Name = "ReferenceLabel";
            // 
            // IsDisplay
            // 
            this.IsDisplay.CheckState = System.Windows.Forms.CheckState.Checked;
            resources.ApplyResources(this.IsDisplay, "IsDisplay");
            this.IsDisplay.Name = "IsDisplay";
            // 
            // RunButton
            // 
            this.RunButton.UseVisualStyleBackColor = true;
            resources.ApplyResources(this.RunButton, "RunButton");
            this.RunButton.Name = "RunButton";
            this.RunButton.Click += new System.EventHandler(this.RunButton_Click);
            // 
            // BrowserPanel
            // 
            this.BrowserPanel.Controls.Add(this.webBrowser);
            resources.ApplyResources(this.BrowserPanel, "BrowserPanel");
            this.BrowserPanel.Name = "BrowserPanel";
            this.BrowserPanel.TabStop = false;
            // 
            // webBrowser
            // 
            this.webBrowser.AllowWebBrowserDrop = false;
            this.webBrowser.IsWebBrowserContextMenuEnabled = false;
            resources.ApplyResources(this.webBrowser, "webBrowser");
            this.webBrowser.MinimumSize = new System.Drawing.Size(20, 20);
            this.webBrowser.Name = "webBrowser";
            this.webBrowser.Navigating += new System.Windows.Forms.WebBrowserNavigatingEventHandler(this.webBrowser_Navigating);
            this.webBrowser.DocumentCompleted += new System.Windows.Forms.WebBrowserDocumentCompletedEventHandler(this.webBrowser_DocumentCompleted);
            // 
            // GetUrlButton
            // 
            this.GetUrlButton.UseVisualStyleBackColor = true;
            resources.ApplyResources(this.GetUrlButton, "GetUrlButton");
            this.GetUrlButton.Name = "GetUrlButton";
            this.GetUrlButton.Click += new System.EventHandler(this.GetUrlButton_Click);
            // 
            // MakeCode
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.Controls.Add(this.MessageTabControl);
            resources.ApplyResources(this, "$this");
            this.Name = "MakeCode";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.MakeCode_Load);
            this.MessageTabControl.ResumeLayout(false);
            this.QRcodeTab.ResumeLayout(false);
            this.QRcodeTab.PerformLayout();
            this.UrlTab.ResumeLayout(false);
            this.UrlTab.PerformLayout();
            this.HintPanel.ResumeLayout(false);
            this.ParamsPanel.ResumeLayout(false);
            this.BrowserPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TabControl MessageTabControl;
        private System.Windows.Forms.TabPage QRcodeTab;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button OkButton;
        private System.Windows.Forms.Button CancelButton;
        private System.Windows.Forms.TextBox Url;
        private System.Windows.Forms.Label UrlLabel;
        private System.Windows.Forms.TabPage UrlTab;
        private System.Windows.Forms.Button AddParamButton;
        private System.Windows.Forms.TextBox UrlText;
        private System.Windows.Forms.LinkLabel HowToLink;
        private System.Windows.Forms.ComboBox MacroCombo;
        private System.Windows.Forms.CheckBox IsLinkAll;
        private System.Windows.Forms.Label ReferenceLabel;
        private System.Windows.Forms.CheckBox IsDisplay;
        private System.Windows.Forms.Button RunButton;
        private System.Windows.Forms.GroupBox BrowserPanel;
        private System.Windows.Forms.WebBrowser webBrowser;
        private System.Windows.Forms.Button GetUrlButton;
        private System.Windows.Forms.GroupBox HintPanel;
        private System.Windows.Forms.Label HintLabel;
        private System.Windows.Forms.GroupBox ParamsPanel;
        private System.Windows.Forms.ListView ParamsList;
        private System.Windows.Forms.ColumnHeader ParamNameColumn;
        private System.Windows.Forms.ColumnHeader ParamValueColumn;
    }
}
