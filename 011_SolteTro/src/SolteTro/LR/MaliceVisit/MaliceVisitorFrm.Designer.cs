namespace SolteTro.LR.MaliceVisit
{
    public partial class MaliceVisitorFrm
    {
        #region Windows Form 디자이너에서 생성한 코드

        /// <summary>
        /// 디자이너 지원에 필요한 메서드입니다.
        /// 이 메서드의 내용을 코드 편집기로 수정하지 마십시오.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( MaliceVisitorFrm ) );
            this.MainSplit = new System.Windows.Forms.SplitContainer();
            this.ResultGrid = new System.Windows.Forms.DataGridView();
            this.ResultColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ResultColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ResultColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ResultColumn4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ResultColumn5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ResultColumn6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ResultColumn7 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ResultColumn8 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ResultColumn9 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ResultBindingSource = new System.Windows.Forms.BindingSource( this.components );
            this.AttackData = new SolteTro.LR.DS.AttackDS();
            this.ResultTabs = new System.Windows.Forms.TabControl();
            this.BrowserTabPage = new System.Windows.Forms.TabPage();
            this.SecondTabPage = new System.Windows.Forms.TabPage();
            this.ThirdTabPage = new System.Windows.Forms.TabPage();
            this.FourthTabPage = new System.Windows.Forms.TabPage();
            this.FifthTabPage = new System.Windows.Forms.TabPage();
            this.StatusBar = new System.Windows.Forms.StatusStrip();
            this.StatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.ProgressBar = new System.Windows.Forms.ToolStripProgressBar();
            this.MainPanel = new System.Windows.Forms.Panel();
            this.Worker = new System.ComponentModel.BackgroundWorker();
            this.PollTimer = new System.Windows.Forms.Timer( this.components );
            this.HistoryCacheData = new SolteTro.LR.DS.HistoryCacheDS();
            this.MainToolStrip = new System.Windows.Forms.ToolStrip();
            this.ExportResultsButton = new System.Windows.Forms.ToolStripButton();
            this.StartButton = new System.Windows.Forms.ToolStripButton();
            this.ExportButton = new System.Windows.Forms.ToolStripButton();
            this.ClearButton = new System.Windows.Forms.ToolStripButton();
            this.NewVisitorButton = new System.Windows.Forms.ToolStripButton();
            this.PrintButton = new System.Windows.Forms.ToolStripButton();
            this.FourthToolButton = new System.Windows.Forms.ToolStripButton();
            this.ReloadButton = new System.Windows.Forms.ToolStripButton();
            this.StopButton = new System.Windows.Forms.ToolStripButton();
            this.FilterToolStrip = new System.Windows.Forms.ToolStrip();
            this.FirstFilterLabel = new System.Windows.Forms.ToolStripLabel();
            this.SecondFilterLabel = new System.Windows.Forms.ToolStripLabel();
            this.ThirdFilterLabel = new System.Windows.Forms.ToolStripLabel();
            this.FirstToolButton = new System.Windows.Forms.ToolStripButton();
            this.FilterComboBox = new System.Windows.Forms.ToolStripComboBox();
            this.Browser = new MyWebBrowser();
            this.MainSplit.Panel1.SuspendLayout();
            this.MainSplit.Panel2.SuspendLayout();
            this.MainSplit.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ResultGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ResultBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.AttackData)).BeginInit();
            this.ResultTabs.SuspendLayout();
            this.BrowserTabPage.SuspendLayout();
            this.StatusBar.SuspendLayout();
            this.MainPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.HistoryCacheData)).BeginInit();
            this.MainToolStrip.SuspendLayout();
            this.FilterToolStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // MainSplit
            // 
            resources.ApplyResources( this.MainSplit, "splitContainer" );
            this.MainSplit.Name = "splitContainer";
            // 
            // MainSplit.Panel1
            // 
            this.MainSplit.Panel1.Controls.Add( this.ResultGrid );
            // 
            // MainSplit.Panel2
            // 
            this.MainSplit.Panel2.Controls.Add( this.ResultTabs );
            // 
            // ResultGrid
            // 
            this.ResultGrid.AllowUserToAddRows = false;
            this.ResultGrid.AllowUserToDeleteRows = false;
            this.ResultGrid.AllowUserToOrderColumns = true;
            this.ResultGrid.AllowUserToResizeColumns = false;
            this.ResultGrid.AllowUserToResizeRows = false;
            this.ResultGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.ResultGrid.Columns.AddRange( new System.Windows.Forms.DataGridViewColumn[] {
            this.ResultColumn1,
            this.ResultColumn2,
            this.ResultColumn3,
            this.ResultColumn4,
            this.ResultColumn5,
            this.ResultColumn6,
            this.ResultColumn7,
            this.ResultColumn8,
            this.ResultColumn9} );
            this.ResultGrid.DataSource = this.ResultBindingSource;
            resources.ApplyResources( this.ResultGrid, "ResultGrid" );
            this.ResultGrid.MultiSelect = false;
            this.ResultGrid.Name = "ResultGrid";
            this.ResultGrid.ReadOnly = true;
            this.ResultGrid.RowTemplate.Height = 23;
            this.ResultGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.ResultGrid.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler( this.HandleCellFormatting );
            this.ResultGrid.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler( this.HandleDataError );
            // 
            // ResultColumn1
            // 
            this.ResultColumn1.DataPropertyName = "Field1";
            resources.ApplyResources( this.ResultColumn1, "ResultColumn1" );
            this.ResultColumn1.Name = "ResultColumn1";
            this.ResultColumn1.ReadOnly = true;
            // 
            // ResultColumn2
            // 
            this.ResultColumn2.DataPropertyName = "Field2";
            resources.ApplyResources( this.ResultColumn2, "ResultColumn2" );
            this.ResultColumn2.Name = "ResultColumn2";
            this.ResultColumn2.ReadOnly = true;
            // 
            // ResultColumn3
            // 
            this.ResultColumn3.DataPropertyName = "Field3";
            resources.ApplyResources( this.ResultColumn3, "ResultColumn3" );
            this.ResultColumn3.Name = "ResultColumn3";
            this.ResultColumn3.ReadOnly = true;
            // 
            // ResultColumn4
            // 
            this.ResultColumn4.DataPropertyName = "Field4";
            resources.ApplyResources( this.ResultColumn4, "ResultColumn4" );
            this.ResultColumn4.Name = "ResultColumn4";
            this.ResultColumn4.ReadOnly = true;
            // 
            // ResultColumn5
            // 
            this.ResultColumn5.DataPropertyName = "Field5";
            resources.ApplyResources( this.ResultColumn5, "ResultColumn5" );
            this.ResultColumn5.Name = "ResultColumn5";
            this.ResultColumn5.ReadOnly = true;
            // 
            // ResultColumn6
            // 
            this.ResultColumn6.DataPropertyName = "Field6";
            resources.ApplyResources( this.ResultColumn6, "ResultColumn6" );
            this.ResultColumn6.Name = "ResultColumn6";
            this.ResultColumn6.ReadOnly = true;
            // 
            // ResultColumn7
            // 
            this.ResultColumn7.DataPropertyName = "Field7";
            resources.ApplyResources( this.ResultColumn7, "ResultColumn7" );
            this.ResultColumn7.Name = "ResultColumn7";
            this.ResultColumn7.ReadOnly = true;
            // 
            // ResultColumn8
            // 
            this.ResultColumn8.DataPropertyName = "Field8";
            resources.ApplyResources( this.ResultColumn8, "ResultColumn8" );
            this.ResultColumn8.Name = "ResultColumn8";
            this.ResultColumn8.ReadOnly = true;
            // 
            // ResultColumn9
            // 
            this.ResultColumn9.DataPropertyName = "Field9";
            resources.ApplyResources( this.ResultColumn9, "ResultColumn9" );
            this.ResultColumn9.Name = "ResultColumn9";
            this.ResultColumn9.ReadOnly = true;
            // 
            // ResultBindingSource
            // 
            this.ResultBindingSource.DataMember = "Attack";
            this.ResultBindingSource.DataSource = this.AttackData;
            this.ResultBindingSource.CurrentChanged += new System.EventHandler( this.HandleBindingCurrentChanged );
            // 
            // AttackData
            // 
            this.AttackData.DataSetName = "AttackDS";
            this.AttackData.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // ResultTabs
            // 
            this.ResultTabs.Controls.Add( this.BrowserTabPage );
            this.ResultTabs.Controls.Add( this.SecondTabPage );
            this.ResultTabs.Controls.Add( this.ThirdTabPage );
            this.ResultTabs.Controls.Add( this.FourthTabPage );
            this.ResultTabs.Controls.Add( this.FifthTabPage );
            resources.ApplyResources( this.ResultTabs, "tabControl1" );
            this.ResultTabs.Name = "tabControl1";
            this.ResultTabs.SelectedIndex = 0;
            this.ResultTabs.SelectedIndexChanged += new System.EventHandler( this.HandleTabSelectedIndexChanged );
            // 
            // BrowserTabPage
            // 
            this.BrowserTabPage.Controls.Add( this.Browser );
            resources.ApplyResources( this.BrowserTabPage, "tabPage1" );
            this.BrowserTabPage.Name = "tabPage1";
            this.BrowserTabPage.UseVisualStyleBackColor = true;
            // 
            // SecondTabPage
            // 
            resources.ApplyResources( this.SecondTabPage, "tabPage2" );
            this.SecondTabPage.Name = "tabPage2";
            this.SecondTabPage.UseVisualStyleBackColor = true;
            // 
            // ThirdTabPage
            // 
            resources.ApplyResources( this.ThirdTabPage, "tabPage3" );
            this.ThirdTabPage.Name = "tabPage3";
            this.ThirdTabPage.UseVisualStyleBackColor = true;
            // 
            // FourthTabPage
            // 
            resources.ApplyResources( this.FourthTabPage, "tabPage4" );
            this.FourthTabPage.Name = "tabPage4";
            this.FourthTabPage.UseVisualStyleBackColor = true;
            // 
            // FifthTabPage
            // 
            resources.ApplyResources( this.FifthTabPage, "tabPage5" );
            this.FifthTabPage.Name = "tabPage5";
            this.FifthTabPage.UseVisualStyleBackColor = true;
            // 
            // StatusBar
            // 
            this.StatusBar.Items.AddRange( new System.Windows.Forms.ToolStripItem[] {
            this.StatusLabel,
            this.ProgressBar} );
            resources.ApplyResources( this.StatusBar, "statusStrip1" );
            this.StatusBar.Name = "statusStrip1";
            this.StatusBar.SizingGrip = false;
            // 
            // StatusLabel
            // 
            this.StatusLabel.Name = "aTLbName2";
            resources.ApplyResources( this.StatusLabel, "aTLbName2" );
            this.StatusLabel.Spring = true;
            // 
            // ProgressBar
            // 
            this.ProgressBar.Name = "toolStripProgressBar1";
            resources.ApplyResources( this.ProgressBar, "toolStripProgressBar1" );
            // 
            // MainPanel
            // 
            this.MainPanel.Controls.Add( this.MainSplit );
            resources.ApplyResources( this.MainPanel, "MainPanel" );
            this.MainPanel.Name = "MainPanel";
            // 
            // Worker
            // 
            this.Worker.WorkerReportsProgress = true;
            this.Worker.WorkerSupportsCancellation = true;
            this.Worker.DoWork += new System.ComponentModel.DoWorkEventHandler( this.RunExportWork );
            this.Worker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler( this.OnWorkerCompleted );
            // 
            // PollTimer
            // 
            this.PollTimer.Interval = 200;
            this.PollTimer.Tick += new System.EventHandler( this.OnAnimationTick );
            // 
            // HistoryCacheData
            // 
            this.HistoryCacheData.DataSetName = "HistoryCacheDS";
            this.HistoryCacheData.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // MainToolStrip
            // 
            this.MainToolStrip.Items.AddRange( new System.Windows.Forms.ToolStripItem[] {
            this.ExportResultsButton,
            this.StartButton,
            this.ExportButton,
            this.ClearButton,
            this.NewVisitorButton,
            this.PrintButton,
            this.FourthToolButton,
            this.ReloadButton,
            this.StopButton} );
            resources.ApplyResources( this.MainToolStrip, "toolStrip1" );
            this.MainToolStrip.Name = "toolStrip1";
            // 
            // ExportResultsButton
            // 
            this.ExportResultsButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources( this.ExportResultsButton, "btnDisplayList" );
            this.ExportResultsButton.Name = "btnDisplayList";
            this.ExportResultsButton.Click += new System.EventHandler( this.ExportResults );
            // 
            // StartButton
            // 
            this.StartButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources( this.StartButton, "toolStripButton1" );
            this.StartButton.Name = "toolStripButton1";
            this.StartButton.Click += new System.EventHandler( this.ShowDistrictBlockDialog );
            // 
            // ExportButton
            // 
            this.ExportButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources( this.ExportButton, "btnDeleteAll" );
            this.ExportButton.Name = "btnDeleteAll";
            this.ExportButton.Click += new System.EventHandler( this.ShowIpBlockDialog );
            // 
            // ClearButton
            // 
            this.ClearButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources( this.ClearButton, "toolStripButton2" );
            this.ClearButton.Name = "toolStripButton2";
            this.ClearButton.Click += new System.EventHandler( this.ShowOnlyLinkBlockDialog );
            // 
            // NewVisitorButton
            // 
            this.NewVisitorButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources( this.NewVisitorButton, "toolStripButton3" );
            this.NewVisitorButton.Name = "toolStripButton3";
            this.NewVisitorButton.Click += new System.EventHandler( this.OpenNewVisitorForm );
            // 
            // PrintButton
            // 
            this.PrintButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources( this.PrintButton, "btnDosageStatus" );
            this.PrintButton.Name = "btnDosageStatus";
            this.PrintButton.Click += new System.EventHandler( this.HandleAttackRowChanged );
            // 
            // FourthToolButton
            // 
            this.FourthToolButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources( this.FourthToolButton, "toolStripButton5" );
            this.FourthToolButton.Name = "toolStripButton5";
            this.FourthToolButton.Click += new System.EventHandler( this.RunBackgroundSearch );
            // 
            // ReloadButton
            // 
            this.ReloadButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources( this.ReloadButton, "btnServerCache" );
            this.ReloadButton.Name = "btnServerCache";
            this.ReloadButton.Click += new System.EventHandler( this.HandleSearchClick );
            // 
            // StopButton
            // 
            this.StopButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources( this.StopButton, "toolStripButton7" );
            this.StopButton.Name = "toolStripButton7";
            this.StopButton.Click += new System.EventHandler( this.HandleWorkerStop );
            // 
            // FilterToolStrip
            // 
            this.FilterToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.FilterToolStrip.Items.AddRange( new System.Windows.Forms.ToolStripItem[] {
            this.FirstFilterLabel,
            this.SecondFilterLabel,
            this.ThirdFilterLabel,
            this.FirstToolButton,
            this.FilterComboBox} );
            resources.ApplyResources( this.FilterToolStrip, "patientInfoToolStrip" );
            this.FilterToolStrip.Name = "patientInfoToolStrip";
            // 
            // FirstFilterLabel
            // 
            this.FirstFilterLabel.Name = "lblID";
            resources.ApplyResources( this.FirstFilterLabel, "lblID" );
            // 
            // SecondFilterLabel
            // 
            this.SecondFilterLabel.Name = "lblNameToIDB";
            resources.ApplyResources( this.SecondFilterLabel, "lblNameToIDB" );
            // 
            // ThirdFilterLabel
            // 
            this.ThirdFilterLabel.Name = "lblAssignCount";
            resources.ApplyResources( this.ThirdFilterLabel, "lblAssignCount" );
            // 
            // FirstToolButton
            // 
            this.FirstToolButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources( this.FirstToolButton, "btnSearchByID" );
            this.FirstToolButton.Name = "btnSearchByID";
            this.FirstToolButton.Click += new System.EventHandler( this.HandleLoad );
            // 
            // FilterComboBox
            // 
            this.FilterComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.FilterComboBox.Name = "cbFilterType";
            resources.ApplyResources( this.FilterComboBox, "cbFilterType" );
            // 
            // Browser
            // 
            this.Browser.AllowNavigation = false;
            this.Browser.AllowWebBrowserDrop = false;
            resources.ApplyResources( this.Browser, "webBrowserList" );
            this.Browser.FnCheckBlockEnter = null;
            this.Browser.IsWebBrowserContextMenuEnabled = false;
            this.Browser.MinimumSize = new System.Drawing.Size( 23, 25 );
            this.Browser.Name = "webBrowserList";
            this.Browser.ScriptErrorsSuppressed = true;
            this.Browser.DocumentCompleted += new System.Windows.Forms.WebBrowserDocumentCompletedEventHandler( this.BrowserDocumentCompleted );
            // 
            // MaliceVisitorFrm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources( this, "$this" );
            this.Controls.Add( this.MainPanel );
            this.Controls.Add( this.FilterToolStrip );
            this.Controls.Add( this.MainToolStrip );
            this.Controls.Add( this.StatusBar );
            this.Name = "PatientAttackListForm";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler( this.OnRefreshClicked );
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler( this.HandleFormClosing );
            this.MainSplit.Panel1.ResumeLayout( false );
            this.MainSplit.Panel2.ResumeLayout( false );
            this.MainSplit.ResumeLayout( false );
            ((System.ComponentModel.ISupportInitialize)(this.ResultGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ResultBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.AttackData)).EndInit();
            this.ResultTabs.ResumeLayout( false );
            this.BrowserTabPage.ResumeLayout( false );
            this.StatusBar.ResumeLayout( false );
            this.StatusBar.PerformLayout();
            this.MainPanel.ResumeLayout( false );
            ((System.ComponentModel.ISupportInitialize)(this.HistoryCacheData)).EndInit();
            this.MainToolStrip.ResumeLayout( false );
            this.MainToolStrip.PerformLayout();
            this.FilterToolStrip.ResumeLayout( false );
            this.FilterToolStrip.PerformLayout();
            this.ResumeLayout( false );
            this.PerformLayout();

        }

        #endregion
    }
}
