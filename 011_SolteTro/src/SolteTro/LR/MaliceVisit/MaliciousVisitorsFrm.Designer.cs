using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using SolteTro;
using SolteTro.LR.DS;

namespace SolteTro.LR.MaliceVisit
{
    public partial class MaliciousVisitorsFrm : Form
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(MaliciousVisitorsFrm));
            this.RecordsBindingSource = new BindingSource(this.components);
            this.AttackData = new AttackDS();
            this.statusStrip = new StatusStrip();
            this.StatusLabel = new ToolStripStatusLabel();
            this.ProgressBar = new ToolStripProgressBar();
            this.optionsGroup = new GroupBox();
            this.ModeRadio = new RadioButton();
            this.radioSecondary = new RadioButton();
            this.hintLabel = new Label();
            this.contentPanel = new Panel();
            this.splitContainer = new SplitContainer();
            this.gridGroup = new GroupBox();
            this.ResultsGrid = new DataGridView();
            this.gridColumn1 = new DataGridViewTextBoxColumn();
            this.gridColumn2 = new DataGridViewTextBoxColumn();
            this.gridColumn3 = new DataGridViewTextBoxColumn();
            this.gridColumn4 = new DataGridViewTextBoxColumn();
            this.gridColumn5 = new DataGridViewTextBoxColumn();
            this.gridColumn6 = new DataGridViewTextBoxColumn();
            this.gridColumn7 = new DataGridViewTextBoxColumn();
            this.gridColumn8 = new DataGridViewTextBoxColumn();
            this.gridColumn9 = new DataGridViewTextBoxColumn();
            this.ResultTabs = new TabControl();
            this.tabPageBrowser = new TabPage();
            this.webBrowser = new MyWebBrowser();
            this.tabPage2 = new TabPage();
            this.tabPage3 = new TabPage();
            this.tabPage4 = new TabPage();
            this.tabPage5 = new TabPage();
            this.RunButton = new Button();
            this.ExportButton = new Button();
            this.ReloadButton = new Button();
            this.dataWorker = new BackgroundWorker();
            this.PollTimer = new Timer(this.components);
            this.HistoryCache = new HistoryCacheDS();
            this.StopButton = new Button();
            this.infoLabel = new Label();
            this.dateTimePicker2 = new DateTimePicker();
            this.dateTimePicker3 = new DateTimePicker();
            this.captionLabel = new Label();
            ((ISupportInitialize)this.RecordsBindingSource).BeginInit();
            ((ISupportInitialize)this.AttackData).BeginInit();
            this.statusStrip.SuspendLayout();
            this.contentPanel.SuspendLayout();
            this.splitContainer.Panel1.SuspendLayout();
            this.splitContainer.Panel2.SuspendLayout();
            this.splitContainer.SuspendLayout();
            this.gridGroup.SuspendLayout();
            ((ISupportInitialize)this.ResultsGrid).BeginInit();
            this.ResultTabs.SuspendLayout();
            this.tabPageBrowser.SuspendLayout();
            ((ISupportInitialize)this.HistoryCache).BeginInit();
            this.SuspendLayout();

            this.RecordsBindingSource.DataMember = GetResourceString(229094);
            this.RecordsBindingSource.DataSource = this.AttackData;
            this.RecordsBindingSource.CurrentChanged += new EventHandler(this.OnRecordChanged);

            this.AttackData.DataSetName = GetResourceString(229116);
            this.AttackData.SchemaSerializationMode = SchemaSerializationMode.IncludeSchema;

            this.statusStrip.Items.AddRange(new ToolStripItem[] { this.StatusLabel, this.ProgressBar });
            resources.ApplyResources(this.statusStrip, GetResourceString(56856));
            this.statusStrip.Name = GetResourceString(56856);
            this.statusStrip.SizingGrip = false;

            this.StatusLabel.Name = GetResourceString(56884);
            resources.ApplyResources(this.StatusLabel, GetResourceString(56884));
            this.StatusLabel.Spring = true;

            this.ProgressBar.Name = GetResourceString(56930);
            resources.ApplyResources(this.ProgressBar, GetResourceString(56930));

            resources.ApplyResources(this.optionsGroup, GetResourceString(56702));
            this.optionsGroup.Name = GetResourceString(56702);
            this.optionsGroup.TabStop = false;

            resources.ApplyResources(this.ModeRadio, GetResourceString(823620));
            this.ModeRadio.Checked = true;
            this.ModeRadio.Name = GetResourceString(823620);
            this.ModeRadio.TabStop = true;
            this.ModeRadio.UseVisualStyleBackColor = true;

            resources.ApplyResources(this.radioSecondary, GetResourceString(41204));
            this.radioSecondary.Name = GetResourceString(41204);
            this.radioSecondary.UseVisualStyleBackColor = true;

            resources.ApplyResources(this.hintLabel, GetResourceString(7738));
            this.hintLabel.Name = GetResourceString(7738);

            resources.ApplyResources(this.contentPanel, GetResourceString(178822));
            this.contentPanel.Controls.Add(this.splitContainer);
            this.contentPanel.Name = GetResourceString(178822);

            resources.ApplyResources(this.splitContainer, GetResourceString(228534));
            this.splitContainer.Name = GetResourceString(228534);
            this.splitContainer.Panel1.Controls.Add(this.gridGroup);
            this.splitContainer.Panel2.Controls.Add(this.ResultTabs);

            this.gridGroup.Controls.Add(this.ResultsGrid);
            resources.ApplyResources(this.gridGroup, GetResourceString(10114));
            this.gridGroup.Name = GetResourceString(10114);
            this.gridGroup.TabStop = false;

            this.ResultsGrid.AllowUserToAddRows = false;
            this.ResultsGrid.AllowUserToDeleteRows = false;
            this.ResultsGrid.AllowUserToOrderColumns = true;
            this.ResultsGrid.AllowUserToResizeRows = false;
            this.ResultsGrid.AutoGenerateColumns = false;
            this.ResultsGrid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.ResultsGrid.Columns.AddRange(new DataGridViewColumn[]
            {
                this.gridColumn1,
                this.gridColumn2,
                this.gridColumn3,
                this.gridColumn4,
                this.gridColumn5,
                this.gridColumn6,
                this.gridColumn7,
                this.gridColumn8,
                this.gridColumn9
            });
            this.ResultsGrid.DataSource = this.RecordsBindingSource;
            resources.ApplyResources(this.ResultsGrid, GetResourceString(64992));
            this.ResultsGrid.MultiSelect = false;
            this.ResultsGrid.Name = GetResourceString(64992);
            this.ResultsGrid.ReadOnly = true;
            this.ResultsGrid.RowTemplate.Height = 23;
            this.ResultsGrid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.ResultsGrid.CellFormatting += new DataGridViewCellFormattingEventHandler(this.OnGridCellFormatting);
            this.ResultsGrid.DataError += new DataGridViewDataErrorEventHandler(this.GridDataError);

            this.gridColumn1.DataPropertyName = GetResourceString(14698);
            resources.ApplyResources(this.gridColumn1, GetResourceString(63766));
            this.gridColumn1.Name = GetResourceString(63766);
            this.gridColumn1.ReadOnly = true;

            this.gridColumn2.DataPropertyName = GetResourceString(15248);
            resources.ApplyResources(this.gridColumn2, GetResourceString(228568));
            this.gridColumn2.Name = GetResourceString(228568);
            this.gridColumn2.ReadOnly = true;

            this.gridColumn3.DataPropertyName = GetResourceString(16222);
            resources.ApplyResources(this.gridColumn3, GetResourceString(228626));
            this.gridColumn3.Name = GetResourceString(228626);
            this.gridColumn3.ReadOnly = true;

            this.gridColumn4.DataPropertyName = GetResourceString(101960);
            resources.ApplyResources(this.gridColumn4, GetResourceString(228686));
            this.gridColumn4.Name = GetResourceString(228686);
            this.gridColumn4.ReadOnly = true;

            this.gridColumn5.DataPropertyName = GetResourceString(34556);
            resources.ApplyResources(this.gridColumn5, GetResourceString(228750));
            this.gridColumn5.Name = GetResourceString(228750);
            this.gridColumn5.ReadOnly = true;

            this.gridColumn6.DataPropertyName = GetResourceString(101948);
            resources.ApplyResources(this.gridColumn6, GetResourceString(228810));
            this.gridColumn6.Name = GetResourceString(228810);
            this.gridColumn6.ReadOnly = true;

            this.gridColumn7.DataPropertyName = GetResourceString(16334);
            resources.ApplyResources(this.gridColumn7, GetResourceString(228872));
            this.gridColumn7.Name = GetResourceString(228872);
            this.gridColumn7.ReadOnly = true;

            this.gridColumn8.DataPropertyName = GetResourceString(15234);
            resources.ApplyResources(this.gridColumn8, GetResourceString(228940));
            this.gridColumn8.Name = GetResourceString(228940);
            this.gridColumn8.ReadOnly = true;

            this.gridColumn9.DataPropertyName = GetResourceString(229004);
            resources.ApplyResources(this.gridColumn9, GetResourceString(229024));
            this.gridColumn9.Name = GetResourceString(229024);
            this.gridColumn9.ReadOnly = true;

            this.ResultTabs.Controls.Add(this.tabPageBrowser);
            this.ResultTabs.Controls.Add(this.tabPage2);
            this.ResultTabs.Controls.Add(this.tabPage3);
            this.ResultTabs.Controls.Add(this.tabPage4);
            this.ResultTabs.Controls.Add(this.tabPage5);
            resources.ApplyResources(this.ResultTabs, GetResourceString(68156));
            this.ResultTabs.Name = GetResourceString(68156);
            this.ResultTabs.SelectedIndex = 0;
            this.ResultTabs.SelectedIndexChanged += new EventHandler(this.OnTabChanged);

            this.tabPageBrowser.Controls.Add(this.webBrowser);
            resources.ApplyResources(this.tabPageBrowser, GetResourceString(68778));
            this.tabPageBrowser.Name = GetResourceString(68778);
            this.tabPageBrowser.UseVisualStyleBackColor = true;

            this.webBrowser.AllowNavigation = false;
            this.webBrowser.AllowWebBrowserDrop = false;
            resources.ApplyResources(this.webBrowser, GetResourceString(5452));
            this.webBrowser.Url = null;
            this.webBrowser.IsWebBrowserContextMenuEnabled = false;
            this.webBrowser.MinimumSize = new Size(23, 25);
            this.webBrowser.Name = GetResourceString(5452);
            this.webBrowser.ScriptErrorsSuppressed = true;
            this.webBrowser.DocumentCompleted += new WebBrowserDocumentCompletedEventHandler(this.OnDocumentCompleted);

            resources.ApplyResources(this.tabPage2, GetResourceString(68666));
            this.tabPage2.Name = GetResourceString(68666);
            this.tabPage2.UseVisualStyleBackColor = true;

            resources.ApplyResources(this.tabPage3, GetResourceString(229138));
            this.tabPage3.Name = GetResourceString(229138);
            this.tabPage3.UseVisualStyleBackColor = true;

            resources.ApplyResources(this.tabPage4, GetResourceString(229158));
            this.tabPage4.Name = GetResourceString(229158);
            this.tabPage4.UseVisualStyleBackColor = true;

            resources.ApplyResources(this.tabPage5, GetResourceString(229178));
            this.tabPage5.Name = GetResourceString(229178);
            this.tabPage5.UseVisualStyleBackColor = true;

            resources.ApplyResources(this.RunButton, GetResourceString(370560));
            this.RunButton.Name = GetResourceString(370560);
            this.RunButton.UseVisualStyleBackColor = true;
            this.RunButton.Click += new EventHandler(this.HandleScanClick);

            resources.ApplyResources(this.ExportButton, GetResourceString(821256));
            this.ExportButton.Name = GetResourceString(821256);
            this.ExportButton.UseVisualStyleBackColor = true;
            this.ExportButton.Click += new EventHandler(this.OnExportClicked);

            resources.ApplyResources(this.ReloadButton, GetResourceString(64540));
            this.ReloadButton.Name = GetResourceString(64540);
            this.ReloadButton.UseVisualStyleBackColor = true;
            this.ReloadButton.Click += new EventHandler(this.OpenAttackSettings);

            this.dataWorker.WorkerReportsProgress = true;
            this.dataWorker.WorkerSupportsCancellation = true;
            this.dataWorker.DoWork += new DoWorkEventHandler(this.RunBackgroundRequest);
            this.dataWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.OnWorkerCompleted);

            this.PollTimer.Interval = 200;
            this.PollTimer.Tick += new EventHandler(this.OnProgressTick);

            this.HistoryCache.DataSetName = GetResourceString(68840);
            this.HistoryCache.SchemaSerializationMode = SchemaSerializationMode.IncludeSchema;

            resources.ApplyResources(this.StopButton, GetResourceString(823634));
            this.StopButton.Name = GetResourceString(823634);
            this.StopButton.UseVisualStyleBackColor = true;
            this.StopButton.Click += new EventHandler(this.OnCancelClicked);

            resources.ApplyResources(this.infoLabel, GetResourceString(7880));
            this.infoLabel.Name = GetResourceString(7880);

            resources.ApplyResources(this.dateTimePicker2, GetResourceString(41230));
            this.dateTimePicker2.Format = DateTimePickerFormat.Custom;
            this.dateTimePicker2.Name = GetResourceString(41230);

            resources.ApplyResources(this.dateTimePicker3, GetResourceString(41264));
            this.dateTimePicker3.Format = DateTimePickerFormat.Custom;
            this.dateTimePicker3.Name = GetResourceString(41264);

            resources.ApplyResources(this.captionLabel, GetResourceString(7978));
            this.captionLabel.Name = GetResourceString(7978);

            this.AutoScaleMode = AutoScaleMode.None;
            resources.ApplyResources(this, GetResourceString(37108));
            this.Controls.Add(this.infoLabel);
            this.Controls.Add(this.dateTimePicker2);
            this.Controls.Add(this.dateTimePicker3);
            this.Controls.Add(this.captionLabel);
            this.Controls.Add(this.StopButton);
            this.Controls.Add(this.radioSecondary);
            this.Controls.Add(this.optionsGroup);
            this.Controls.Add(this.ModeRadio);
            this.Controls.Add(this.hintLabel);
            this.Controls.Add(this.contentPanel);
            this.Controls.Add(this.RunButton);
            this.Controls.Add(this.ExportButton);
            this.Controls.Add(this.ReloadButton);
            this.Controls.Add(this.statusStrip);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Name = GetResourceString(823662);
            this.ShowIcon = false;
            this.Deactivate += new EventHandler(this.OnStopClicked);
            this.FormClosing += new FormClosingEventHandler(this.ConfirmClose);

            ((ISupportInitialize)this.RecordsBindingSource).EndInit();
            ((ISupportInitialize)this.AttackData).EndInit();
            this.statusStrip.ResumeLayout(false);
            this.statusStrip.PerformLayout();
            this.contentPanel.ResumeLayout(false);
            this.splitContainer.Panel1.ResumeLayout(false);
            this.splitContainer.Panel2.ResumeLayout(false);
            this.splitContainer.ResumeLayout(false);
            this.gridGroup.ResumeLayout(false);
            ((ISupportInitialize)this.ResultsGrid).EndInit();
            this.ResultTabs.ResumeLayout(false);
            this.tabPageBrowser.ResumeLayout(false);
            ((ISupportInitialize)this.HistoryCache).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
