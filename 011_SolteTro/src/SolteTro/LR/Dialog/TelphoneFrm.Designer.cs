namespace SolteTro.LR.Dialog
{
    public partial class TelphoneFrm : System.Windows.Forms.Form
    {
        private void InitializeComponent()
        {
            this.ContentTabs = new global::System.Windows.Forms.TabControl();
            this.InputPage = new global::System.Windows.Forms.TabPage();
            this.PromptLabel = new global::System.Windows.Forms.Label();
            this.TitleLabel = new global::System.Windows.Forms.Label();
            this.InfoLabel = new global::System.Windows.Forms.Label();
            this.ChoiceCombo = new global::System.Windows.Forms.ComboBox();
            this.SelectButton = new global::System.Windows.Forms.Button();
            this.ItemList = new global::System.Windows.Forms.ListBox();
            this.PageTreeCaptionLabel = new global::System.Windows.Forms.Label();
            this.ActionButton = new global::System.Windows.Forms.Button();
            this.TelephoneStarLabel = new global::System.Windows.Forms.Label();
            this.ClientNameStarLabel = new global::System.Windows.Forms.Label();
            this.PageTree = new global::System.Windows.Forms.TreeView();
            this.ClientNameTextBox = new global::System.Windows.Forms.TextBox();
            this.ClientNameCaptionLabel = new global::System.Windows.Forms.Label();
            this.TelephoneTextBox = new global::System.Windows.Forms.TextBox();
            this.TelephoneCaptionLabel = new global::System.Windows.Forms.Label();
            this.BrowserPage = new global::System.Windows.Forms.TabPage();
            this.ContentBrowser = new global::System.Windows.Forms.WebBrowser();
            this.SubmitButton = new global::System.Windows.Forms.Button();
            this.CloseButton = new global::System.Windows.Forms.Button();
            this.BottomStatusStrip = new global::System.Windows.Forms.StatusStrip();
            this.StatusLabel = new global::System.Windows.Forms.ToolStripStatusLabel();
            this.StatusProgressBar = new global::System.Windows.Forms.ToolStripProgressBar();
            this.DataWorker = new global::System.ComponentModel.BackgroundWorker();
            this.SpareButton = new global::System.Windows.Forms.Button();
            this.SpareTelephoneStarLabel = new global::System.Windows.Forms.Label();
            this.SpareClientNameStarLabel = new global::System.Windows.Forms.Label();
            this.SpareRightTree = new global::System.Windows.Forms.TreeView();
            this.SpareLeftTree = new global::System.Windows.Forms.TreeView();
            this.SpareClientNameTextBox = new global::System.Windows.Forms.TextBox();
            this.SpareClientNameCaptionLabel = new global::System.Windows.Forms.Label();
            this.SpareTelephoneTextBox = new global::System.Windows.Forms.TextBox();
            this.SpareTelephoneCaptionLabel = new global::System.Windows.Forms.Label();
            this.ContentTabs.SuspendLayout();
            this.InputPage.SuspendLayout();
            this.BrowserPage.SuspendLayout();
            this.BottomStatusStrip.SuspendLayout();
            this.SuspendLayout();

            this.ContentTabs.Controls.Add(this.InputPage);
            this.ContentTabs.Controls.Add(this.BrowserPage);
            this.ContentTabs.Location = new global::System.Drawing.Point(12, 6);
            this.ContentTabs.Name = ResolveById(68156);
            this.ContentTabs.SelectedIndex = 0;
            this.ContentTabs.Size = new global::System.Drawing.Size(593, 414);
            this.ContentTabs.TabIndex = 0;

            this.InputPage.Controls.Add(this.PromptLabel);
            this.InputPage.Controls.Add(this.TitleLabel);
            this.InputPage.Controls.Add(this.InfoLabel);
            this.InputPage.Controls.Add(this.ChoiceCombo);
            this.InputPage.Controls.Add(this.SelectButton);
            this.InputPage.Controls.Add(this.ItemList);
            this.InputPage.Controls.Add(this.PageTreeCaptionLabel);
            this.InputPage.Controls.Add(this.ActionButton);
            this.InputPage.Controls.Add(this.TelephoneStarLabel);
            this.InputPage.Controls.Add(this.ClientNameStarLabel);
            this.InputPage.Controls.Add(this.PageTree);
            this.InputPage.Controls.Add(this.ClientNameTextBox);
            this.InputPage.Controls.Add(this.ClientNameCaptionLabel);
            this.InputPage.Controls.Add(this.TelephoneTextBox);
            this.InputPage.Controls.Add(this.TelephoneCaptionLabel);
            this.InputPage.Location = new global::System.Drawing.Point(4, 25);
            this.InputPage.Name = ResolveById(68560);
            this.InputPage.Padding = new global::System.Windows.Forms.Padding(3);
            this.InputPage.Size = new global::System.Drawing.Size(585, 385);
            this.InputPage.TabIndex = 0;
            this.InputPage.Text = ResolveById(850832);
            this.InputPage.UseVisualStyleBackColor = true;

            this.PromptLabel.AutoSize = true;
            this.PromptLabel.ForeColor = global::System.Drawing.Color.Red;
            this.PromptLabel.Location = new global::System.Drawing.Point(287, 346);
            this.PromptLabel.Name = ResolveById(7764);
            this.PromptLabel.Size = new global::System.Drawing.Size(247, 15);
            this.PromptLabel.TabIndex = 27;
            this.PromptLabel.Text = ResolveById(850844);
            this.PromptLabel.Visible = false;

            this.TitleLabel.AutoSize = true;
            this.TitleLabel.ForeColor = global::System.Drawing.Color.Red;
            this.TitleLabel.Location = new global::System.Drawing.Point(9, 346);
            this.TitleLabel.Name = ResolveById(7820);
            this.TitleLabel.Size = new global::System.Drawing.Size(15, 15);
            this.TitleLabel.TabIndex = 26;
            this.TitleLabel.Text = ResolveById(235590);
            this.TitleLabel.Visible = false;

            this.InfoLabel.AutoSize = true;
            this.InfoLabel.Location = new global::System.Drawing.Point(18, 346);
            this.InfoLabel.Name = ResolveById(850880);
            this.InfoLabel.Size = new global::System.Drawing.Size(75, 15);
            this.InfoLabel.TabIndex = 25;
            this.InfoLabel.Text = ResolveById(850896);
            this.InfoLabel.Visible = false;

            this.ChoiceCombo.DropDownStyle = global::System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ChoiceCombo.FormattingEnabled = true;
            this.ChoiceCombo.Location = new global::System.Drawing.Point(83, 343);
            this.ChoiceCombo.Name = ResolveById(850910);
            this.ChoiceCombo.Size = new global::System.Drawing.Size(184, 23);
            this.ChoiceCombo.TabIndex = 24;
            this.ChoiceCombo.Visible = false;

            this.SelectButton.Location = new global::System.Drawing.Point(287, 206);
            this.SelectButton.Name = ResolveById(850928);
            this.SelectButton.Size = new global::System.Drawing.Size(54, 23);
            this.SelectButton.TabIndex = 20;
            this.SelectButton.Text = ResolveById(850944);
            this.SelectButton.UseVisualStyleBackColor = true;
            this.SelectButton.Click += new global::System.EventHandler(this.OnSelectionChanged);

            this.ItemList.FormattingEnabled = true;
            this.ItemList.ItemHeight = 15;
            this.ItemList.Location = new global::System.Drawing.Point(355, 67);
            this.ItemList.Name = ResolveById(850952);
            this.ItemList.Size = new global::System.Drawing.Size(184, 259);
            this.ItemList.TabIndex = 19;
            this.ItemList.MouseDoubleClick += new global::System.Windows.Forms.MouseEventHandler(this.HandleItemDoubleClick);

            this.PageTreeCaptionLabel.AutoSize = true;
            this.PageTreeCaptionLabel.Location = new global::System.Drawing.Point(18, 69);
            this.PageTreeCaptionLabel.Name = ResolveById(7792);
            this.PageTreeCaptionLabel.Size = new global::System.Drawing.Size(75, 15);
            this.PageTreeCaptionLabel.TabIndex = 17;
            this.PageTreeCaptionLabel.Text = ResolveById(850974);

            this.ActionButton.Location = new global::System.Drawing.Point(287, 150);
            this.ActionButton.Name = ResolveById(850988);
            this.ActionButton.Size = new global::System.Drawing.Size(54, 23);
            this.ActionButton.TabIndex = 16;
            this.ActionButton.Text = ResolveById(851000);
            this.ActionButton.UseVisualStyleBackColor = true;
            this.ActionButton.Click += new global::System.EventHandler(this.OnActionClick);

            this.TelephoneStarLabel.AutoSize = true;
            this.TelephoneStarLabel.ForeColor = global::System.Drawing.Color.Red;
            this.TelephoneStarLabel.Location = new global::System.Drawing.Point(9, 27);
            this.TelephoneStarLabel.Name = ResolveById(7978);
            this.TelephoneStarLabel.Size = new global::System.Drawing.Size(15, 15);
            this.TelephoneStarLabel.TabIndex = 15;
            this.TelephoneStarLabel.Text = ResolveById(235590);

            this.ClientNameStarLabel.AutoSize = true;
            this.ClientNameStarLabel.ForeColor = global::System.Drawing.Color.Red;
            this.ClientNameStarLabel.Location = new global::System.Drawing.Point(277, 27);
            this.ClientNameStarLabel.Name = ResolveById(7914);
            this.ClientNameStarLabel.Size = new global::System.Drawing.Size(15, 15);
            this.ClientNameStarLabel.TabIndex = 14;
            this.ClientNameStarLabel.Text = ResolveById(235590);

            this.PageTree.Location = new global::System.Drawing.Point(83, 69);
            this.PageTree.Name = ResolveById(851008);
            this.PageTree.Size = new global::System.Drawing.Size(184, 256);
            this.PageTree.TabIndex = 12;
            this.PageTree.DoubleClick += new global::System.EventHandler(this.OnAddClick);

            this.ClientNameTextBox.Location = new global::System.Drawing.Point(355, 24);
            this.ClientNameTextBox.Name = ResolveById(426372);
            this.ClientNameTextBox.Size = new global::System.Drawing.Size(184, 25);
            this.ClientNameTextBox.TabIndex = 3;

            this.ClientNameCaptionLabel.AutoSize = true;
            this.ClientNameCaptionLabel.Location = new global::System.Drawing.Point(287, 27);
            this.ClientNameCaptionLabel.Name = ResolveById(7948);
            this.ClientNameCaptionLabel.Size = new global::System.Drawing.Size(75, 15);
            this.ClientNameCaptionLabel.TabIndex = 2;
            this.ClientNameCaptionLabel.Text = ResolveById(465444);

            this.TelephoneTextBox.Location = new global::System.Drawing.Point(83, 24);
            this.TelephoneTextBox.Name = ResolveById(426388);
            this.TelephoneTextBox.Size = new global::System.Drawing.Size(184, 25);
            this.TelephoneTextBox.TabIndex = 1;

            this.TelephoneCaptionLabel.AutoSize = true;
            this.TelephoneCaptionLabel.Location = new global::System.Drawing.Point(18, 27);
            this.TelephoneCaptionLabel.Name = ResolveById(7738);
            this.TelephoneCaptionLabel.Size = new global::System.Drawing.Size(75, 15);
            this.TelephoneCaptionLabel.TabIndex = 0;
            this.TelephoneCaptionLabel.Text = ResolveById(465430);

            this.BrowserPage.Controls.Add(this.ContentBrowser);
            this.BrowserPage.Location = new global::System.Drawing.Point(4, 25);
            this.BrowserPage.Name = ResolveById(68626);
            this.BrowserPage.Padding = new global::System.Windows.Forms.Padding(3);
            this.BrowserPage.Size = new global::System.Drawing.Size(585, 385);
            this.BrowserPage.TabIndex = 1;
            this.BrowserPage.Text = ResolveById(851028);
            this.BrowserPage.UseVisualStyleBackColor = true;

            this.ContentBrowser.AllowNavigation = false;
            this.ContentBrowser.AllowWebBrowserDrop = false;
            this.ContentBrowser.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.ContentBrowser.IsWebBrowserContextMenuEnabled = false;
            this.ContentBrowser.Location = new global::System.Drawing.Point(3, 3);
            this.ContentBrowser.MinimumSize = new global::System.Drawing.Size(20, 20);
            this.ContentBrowser.Name = ResolveById(5452);
            this.ContentBrowser.Size = new global::System.Drawing.Size(579, 379);
            this.ContentBrowser.TabIndex = 18;
            this.ContentBrowser.DocumentCompleted += new global::System.Windows.Forms.WebBrowserDocumentCompletedEventHandler(this.OnDocumentCompleted);

            this.SubmitButton.Location = new global::System.Drawing.Point(445, 426);
            this.SubmitButton.Name = ResolveById(36966);
            this.SubmitButton.Size = new global::System.Drawing.Size(75, 25);
            this.SubmitButton.TabIndex = 1;
            this.SubmitButton.Text = ResolveById(157608);
            this.SubmitButton.UseVisualStyleBackColor = true;
            this.SubmitButton.Click += new global::System.EventHandler(this.HandleSubmitClick);

            this.CloseButton.Location = new global::System.Drawing.Point(526, 426);
            this.CloseButton.Name = ResolveById(36980);
            this.CloseButton.Size = new global::System.Drawing.Size(75, 25);
            this.CloseButton.TabIndex = 2;
            this.CloseButton.Text = ResolveById(36506);
            this.CloseButton.UseVisualStyleBackColor = true;
            this.CloseButton.Click += new global::System.EventHandler(this.OnCloseClick);

            this.BottomStatusStrip.Items.AddRange(new global::System.Windows.Forms.ToolStripItem[]
            {
                this.StatusLabel,
                this.StatusProgressBar
            });
            this.BottomStatusStrip.Location = new global::System.Drawing.Point(0, 453);
            this.BottomStatusStrip.Name = ResolveById(56856);
            this.BottomStatusStrip.Padding = new global::System.Windows.Forms.Padding(1, 0, 16, 0);
            this.BottomStatusStrip.Size = new global::System.Drawing.Size(619, 25);
            this.BottomStatusStrip.SizingGrip = false;
            this.BottomStatusStrip.TabIndex = 13;
            this.BottomStatusStrip.Text = ResolveById(56856);

            this.StatusLabel.Name = ResolveById(56884);
            this.StatusLabel.Size = new global::System.Drawing.Size(602, 20);
            this.StatusLabel.Spring = true;
            this.StatusLabel.Text = ResolveById(153156);
            this.StatusLabel.TextAlign = global::System.Drawing.ContentAlignment.MiddleLeft;

            this.StatusProgressBar.Name = ResolveById(56930);
            this.StatusProgressBar.Size = new global::System.Drawing.Size(100, 19);
            this.StatusProgressBar.Visible = false;

            this.DataWorker.WorkerSupportsCancellation = true;
            this.DataWorker.DoWork += new global::System.ComponentModel.DoWorkEventHandler(this.RunRequest);
            this.DataWorker.RunWorkerCompleted += new global::System.ComponentModel.RunWorkerCompletedEventHandler(this.OnLookupCompleted);

            this.SpareButton.Location = new global::System.Drawing.Point(302, 150);
            this.SpareButton.Name = ResolveById(36514);
            this.SpareButton.Size = new global::System.Drawing.Size(75, 23);
            this.SpareButton.TabIndex = 16;
            this.SpareButton.Text = ResolveById(851000);
            this.SpareButton.UseVisualStyleBackColor = true;

            this.SpareTelephoneStarLabel.AutoSize = true;
            this.SpareTelephoneStarLabel.ForeColor = global::System.Drawing.Color.Red;
            this.SpareTelephoneStarLabel.Location = new global::System.Drawing.Point(25, 20);
            this.SpareTelephoneStarLabel.Name = ResolveById(7880);
            this.SpareTelephoneStarLabel.Size = new global::System.Drawing.Size(11, 12);
            this.SpareTelephoneStarLabel.TabIndex = 15;
            this.SpareTelephoneStarLabel.Text = ResolveById(235590);

            this.SpareClientNameStarLabel.AutoSize = true;
            this.SpareClientNameStarLabel.ForeColor = global::System.Drawing.Color.Red;
            this.SpareClientNameStarLabel.Location = new global::System.Drawing.Point(311, 20);
            this.SpareClientNameStarLabel.Name = ResolveById(7846);
            this.SpareClientNameStarLabel.Size = new global::System.Drawing.Size(11, 12);
            this.SpareClientNameStarLabel.TabIndex = 14;
            this.SpareClientNameStarLabel.Text = ResolveById(235590);

            this.SpareRightTree.LineColor = global::System.Drawing.Color.Empty;
            this.SpareRightTree.Location = new global::System.Drawing.Point(389, 57);
            this.SpareRightTree.Name = ResolveById(851040);
            this.SpareRightTree.Size = new global::System.Drawing.Size(184, 258);
            this.SpareRightTree.TabIndex = 13;

            this.SpareLeftTree.LineColor = global::System.Drawing.Color.Empty;
            this.SpareLeftTree.Location = new global::System.Drawing.Point(95, 57);
            this.SpareLeftTree.Name = ResolveById(851062);
            this.SpareLeftTree.Size = new global::System.Drawing.Size(189, 258);
            this.SpareLeftTree.TabIndex = 12;

            this.SpareClientNameTextBox.Location = new global::System.Drawing.Point(389, 17);
            this.SpareClientNameTextBox.Name = ResolveById(4794);
            this.SpareClientNameTextBox.Size = new global::System.Drawing.Size(184, 25);
            this.SpareClientNameTextBox.TabIndex = 3;

            this.SpareClientNameCaptionLabel.AutoSize = true;
            this.SpareClientNameCaptionLabel.Location = new global::System.Drawing.Point(321, 20);
            this.SpareClientNameCaptionLabel.Name = ResolveById(7710);
            this.SpareClientNameCaptionLabel.Size = new global::System.Drawing.Size(59, 12);
            this.SpareClientNameCaptionLabel.TabIndex = 2;
            this.SpareClientNameCaptionLabel.Text = ResolveById(465444);

            this.SpareTelephoneTextBox.Location = new global::System.Drawing.Point(100, 17);
            this.SpareTelephoneTextBox.Name = ResolveById(60216);
            this.SpareTelephoneTextBox.Size = new global::System.Drawing.Size(184, 25);
            this.SpareTelephoneTextBox.TabIndex = 1;

            this.SpareTelephoneCaptionLabel.AutoSize = true;
            this.SpareTelephoneCaptionLabel.Location = new global::System.Drawing.Point(35, 20);
            this.SpareTelephoneCaptionLabel.Name = ResolveById(8118);
            this.SpareTelephoneCaptionLabel.Size = new global::System.Drawing.Size(59, 12);
            this.SpareTelephoneCaptionLabel.TabIndex = 0;
            this.SpareTelephoneCaptionLabel.Text = ResolveById(465430);

            this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new global::System.Drawing.Size(619, 478);
            this.Controls.Add(this.BottomStatusStrip);
            this.Controls.Add(this.CloseButton);
            this.Controls.Add(this.SubmitButton);
            this.Controls.Add(this.ContentTabs);
            this.FormBorderStyle = global::System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = ResolveById(851084);
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = global::System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = ResolveById(851110);
            this.Load += new global::System.EventHandler(this.OnFormLoad);
            this.ContentTabs.ResumeLayout(false);
            this.InputPage.ResumeLayout(false);
            this.InputPage.PerformLayout();
            this.BrowserPage.ResumeLayout(false);
            this.BottomStatusStrip.ResumeLayout(false);
            this.BottomStatusStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.TabControl ContentTabs;
        private System.Windows.Forms.TabPage InputPage;
        private System.Windows.Forms.TabPage BrowserPage;
        private System.Windows.Forms.Button SelectButton;
        private System.Windows.Forms.Label PageTreeCaptionLabel;
        private System.Windows.Forms.Button ActionButton;
        private System.Windows.Forms.Label TelephoneStarLabel;
        private System.Windows.Forms.Label ClientNameStarLabel;
        private System.Windows.Forms.Label ClientNameCaptionLabel;
        private System.Windows.Forms.Label TelephoneCaptionLabel;
        private System.Windows.Forms.WebBrowser ContentBrowser;
        private System.Windows.Forms.StatusStrip BottomStatusStrip;
        private System.Windows.Forms.ToolStripProgressBar StatusProgressBar;
        private System.Windows.Forms.Button SpareButton;
        private System.Windows.Forms.Label SpareTelephoneStarLabel;
        private System.Windows.Forms.Label SpareClientNameStarLabel;
        private System.Windows.Forms.TreeView SpareRightTree;
        private System.Windows.Forms.TreeView SpareLeftTree;
        private System.Windows.Forms.TextBox SpareClientNameTextBox;
        private System.Windows.Forms.Label SpareClientNameCaptionLabel;
        private System.Windows.Forms.TextBox SpareTelephoneTextBox;
        private System.Windows.Forms.Label SpareTelephoneCaptionLabel;
    }
}
