/*
 * Builds the dialog's controls and wires their events, binding a read-only grid to the dataset's
 * "Consumekeywords" table.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using SolteTro.LR.DS;

namespace SolteTro.LR.Dialog
{
    public partial class Frm_Consumekeywords : System.Windows.Forms.Form
    {
        /// <summary>
        /// BeginInit and SuspendLayout calls bracket the setup, so binding and layout apply once,
        /// when EndInit and ResumeLayout run.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            components = new Container();
            var resources = new ComponentResourceManager
            (typeof(Frm_Consumekeywords));
            groupBox1 = new GroupBox();
            panel1 = new Panel();
            dataGridView1 = new DataGridView();
            keyWordConsumeID = new DataGridViewTextBoxColumn();
            lot_no = new DataGridViewTextBoxColumn();
            ship_date = new DataGridViewTextBoxColumn();
            delete_flag = new DataGridViewTextBoxColumn();
            work_date = new DataGridViewTextBoxColumn();
            work_time = new DataGridViewTextBoxColumn();
            _bindingSource = new BindingSource(components);
            _ds = new ds_Consumekeywords();
            statusStrip1 = new StatusStrip();
            keyWordsToolStripStatusLabel = new ToolStripStatusLabel();
            keyWordProcessToolStripProgressBar = new ToolStripProgressBar();
            btnFKey0 = new Button();
            btnCancel = new Button();
            btnSave = new Button();
            btnInitialize = new Button();
            InsertNewKeywords = new Button();
            _imageListState = new ImageList(components);
            _timer = new Timer(components);
            _backgroundWorker = new BackgroundWorker();
            contextMenuStrip1 = new ContextMenuStrip(components);
            searchToolStripMenuItem = new ToolStripMenuItem();
            parallelAllocateToolStripMenuItem = new ToolStripMenuItem();
            toolStripMenuItem1 = new ToolStripMenuItem();
            toolStripSeparator1 = new ToolStripSeparator();
            serialAllocateToolStripMenuItem = new ToolStripMenuItem();
            initializeToolStripMenuItem = new ToolStripMenuItem();
            label3 = new Label();
            btnOpen = new Button();
            btnFind = new Button();
            groupBox1.SuspendLayout();
            panel1.SuspendLayout();
            ((ISupportInitialize)(this.dataGridView1)).BeginInit();
            ((ISupportInitialize)(this._bindingSource)).BeginInit();
            ((ISupportInitialize)(this._ds)).BeginInit();
            statusStrip1.SuspendLayout();
            contextMenuStrip1.SuspendLayout();
            SuspendLayout();
            // 
            // groupBox1
            // 
            groupBox1.AccessibleDescription = null;
            groupBox1.AccessibleName = null;
            resources.ApplyResources(groupBox1, "groupBox1");
            groupBox1.BackgroundImage = null;
            groupBox1.Controls.Add(panel1);
            groupBox1.Font = null;
            groupBox1.Name = "groupBox1";
            groupBox1.TabStop = false;
            // 
            // panel1
            // 
            panel1.AccessibleDescription = null;
            panel1.AccessibleName = null;
            resources.ApplyResources(panel1, "panel1");
            panel1.BackgroundImage = null;
            panel1.Controls.Add(dataGridView1);
            panel1.Font = null;
            panel1.Name = "panel1";
            // 
            // dataGridView1
            // 
            dataGridView1.AccessibleDescription = null;
            dataGridView1.AccessibleName = null;
            dataGridView1.AllowUserToAddRows = false;
            dataGridView1.AllowUserToOrderColumns = true;
            dataGridView1.AllowUserToResizeRows = false;
            resources.ApplyResources(dataGridView1, "処理ID，key");
            dataGridView1.AutoGenerateColumns = false;
            dataGridView1.BackgroundColor = SystemColors.Window;
            dataGridView1.BackgroundImage = null;
            dataGridView1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            dataGridView1.Columns.AddRange(new DataGridViewColumn[] {
            this.keyWordConsumeID,
            this.lot_no,
            this.ship_date,
            this.delete_flag,
            this.work_date,
            this.work_time});
            dataGridView1.DataSource = _bindingSource;
            dataGridView1.Font = null;
            dataGridView1.GridColor = SystemColors.Control;
            dataGridView1.Name = "処理ID，key";
            dataGridView1.ReadOnly = true;
            dataGridView1.RowHeadersVisible = false;
            dataGridView1.RowTemplate.Height = 23;
            dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dataGridView1.MouseDoubleClick += new MouseEventHandler(dataGridView1_MouseDoubleClick);
            dataGridView1.CellPainting += new DataGridViewCellPaintingEventHandler(dataGridView1_CellPainting);
            // 
            // keyWordConsumeID
            // 
            keyWordConsumeID.DataPropertyName = "keyWordConsumeID";
            resources.ApplyResources(keyWordConsumeID, "keyWordConsumeID");
            keyWordConsumeID.Name = "keyWordConsumeID";
            keyWordConsumeID.ReadOnly = true;
            // 
            // lot_no
            // 
            lot_no.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            lot_no.DataPropertyName = "lot_no";
            lot_no.FillWeight = 100.3325f;
            resources.ApplyResources(lot_no, "lot_no");
            lot_no.Name = "lot_no";
            lot_no.ReadOnly = true;
            // 
            // ship_date
            // 
            ship_date.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            ship_date.DataPropertyName = "ship_date";
            ship_date.FillWeight = 70.1429f;
            resources.ApplyResources(ship_date, "ship_date");
            ship_date.Name = "ship_date";
            ship_date.ReadOnly = true;
            // 
            // delete_flag
            // 
            delete_flag.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            delete_flag.DataPropertyName = "delete_flag";
            delete_flag.FillWeight = 60.2412f;
            resources.ApplyResources(delete_flag, "delete_flag");
            delete_flag.Name = "delete_flag";
            delete_flag.ReadOnly = true;
            // 
            // work_date
            // 
            work_date.DataPropertyName = "work_date";
            work_date.FillWeight = 46.23768f;
            resources.ApplyResources(work_date, "work_date");
            work_date.Name = "work_date";
            work_date.ReadOnly = true;
            // 
            // work_time
            // 
            work_time.DataPropertyName = "work_time";
            work_time.FillWeight = 203.0457f;
            resources.ApplyResources(work_time, "work_time");
            work_time.Name = "work_time";
            work_time.ReadOnly = true;
            // 
            // _bindingSource
            // 
            _bindingSource.DataMember = "Consumekeywords";
            _bindingSource.DataSource = _ds;
            _bindingSource.CurrentChanged += new EventHandler(_bindingSource_CurrentChanged);
            // 
            // _ds
            // 
            _ds.DataSetName = "_ds";
            _ds.SchemaSerializationMode = SchemaSerializationMode.IncludeSchema;
            // 
            // statusStrip1
            // 
            statusStrip1.AccessibleDescription = null;
            statusStrip1.AccessibleName = null;
            resources.ApplyResources(statusStrip1, "statusStrip1");
            statusStrip1.BackgroundImage = null;
            statusStrip1.Font = null;
            statusStrip1.Items.AddRange(new ToolStripItem[] {
            this.keyWordsToolStripStatusLabel,
            this.keyWordProcessToolStripProgressBar});
            statusStrip1.Name = "statusStrip1";
            statusStrip1.SizingGrip = false;
            // 
            // keyWordsToolStripStatusLabel
            // 
            keyWordsToolStripStatusLabel.AccessibleDescription = null;
            keyWordsToolStripStatusLabel.AccessibleName = null;
            resources.ApplyResources(keyWordsToolStripStatusLabel, "keyWordsToolStripStatusLabel");
            keyWordsToolStripStatusLabel.BackgroundImage = null;
            keyWordsToolStripStatusLabel.Name = "keyWordsToolStripStatusLabel";
            keyWordsToolStripStatusLabel.Spring = true;
            // 
            // keyWordProcessToolStripProgressBar
            // 
            keyWordProcessToolStripProgressBar.AccessibleDescription = null;
            keyWordProcessToolStripProgressBar.AccessibleName = null;
            resources.ApplyResources(keyWordProcessToolStripProgressBar, "e2wToolStripProgressBar");
            keyWordProcessToolStripProgressBar.Name = "e2wToolStripProgressBar";
            // 
            // btnFKey0
            // 
            btnFKey0.AccessibleDescription = null;
            btnFKey0.AccessibleName = null;
            resources.ApplyResources(btnFKey0, "btnFKey0");
            btnFKey0.BackgroundImage = null;
            btnFKey0.Cursor = Cursors.Hand;
            btnFKey0.Font = null;
            btnFKey0.Name = "btnFKey0";
            btnFKey0.UseVisualStyleBackColor = false;
            btnFKey0.Click += new EventHandler(btnFKey0_Click);
            // 
            // btnCancel
            // 
            btnCancel.AccessibleDescription = null;
            btnCancel.AccessibleName = null;
            resources.ApplyResources(btnCancel, "btnCancel");
            btnCancel.BackgroundImage = null;
            btnCancel.Cursor = Cursors.Hand;
            btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            btnCancel.Font = null;
            btnCancel.Name = "btnCancel";
            btnCancel.UseVisualStyleBackColor = false;
            btnCancel.Click += new EventHandler(btnCancel_Click);
            // 
            // btnSave
            // 
            btnSave.AccessibleDescription = null;
            btnSave.AccessibleName = null;
            resources.ApplyResources(btnSave, "btnSave");
            btnSave.BackgroundImage = null;
            btnSave.Cursor = Cursors.Hand;
            btnSave.Font = null;
            btnSave.Name = "btnSave";
            btnSave.UseVisualStyleBackColor = false;
            btnSave.Click += new EventHandler(btnSave_Click);
            // 
            // btnInitialize
            // 
            btnInitialize.AccessibleDescription = null;
            btnInitialize.AccessibleName = null;
            resources.ApplyResources(btnInitialize, "btnInitialize");
            btnInitialize.BackgroundImage = null;
            btnInitialize.Cursor = Cursors.Hand;
            btnInitialize.Font = null;
            btnInitialize.Name = "btnInitialize";
            btnInitialize.UseVisualStyleBackColor = false;
            btnInitialize.Click += new EventHandler(btnInitialize_Click);
            // 
            // InsertNewKeywords
            // 
            InsertNewKeywords.AccessibleDescription = null;
            InsertNewKeywords.AccessibleName = null;
            resources.ApplyResources(InsertNewKeywords, "InsertNewKeywords");
            InsertNewKeywords.BackgroundImage = null;
            InsertNewKeywords.Cursor = Cursors.Hand;
            InsertNewKeywords.Font = null;
            InsertNewKeywords.Name = "InsertNewKeywords";
            InsertNewKeywords.UseVisualStyleBackColor = false;
            InsertNewKeywords.Click += new EventHandler(InsertNewKeywords_Click);
            // 
            // _imageListState
            // 
            _imageListState.ColorDepth = ColorDepth.Depth32Bit;
            resources.ApplyResources(_imageListState, "_imageListState");
            _imageListState.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // _timer
            // 
            _timer.Interval = 400;
            _timer.Tick += new EventHandler(_timer_Tick);
            // 
            // _backgroundWorker
            // 
            _backgroundWorker.WorkerSupportsCancellation = true;
            _backgroundWorker.DoWork += new DoWorkEventHandler(_backgroundWorker_DoWork);
            _backgroundWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(_backgroundWorker_RunWorkerCompleted);
            // 
            // contextMenuStrip1
            // 
            contextMenuStrip1.AccessibleDescription = null;
            contextMenuStrip1.AccessibleName = null;
            resources.ApplyResources(contextMenuStrip1, "contextMenuStrip1");
            contextMenuStrip1.BackgroundImage = null;
            contextMenuStrip1.Font = null;
            contextMenuStrip1.Items.AddRange(new ToolStripItem[] {
            this.searchToolStripMenuItem,
            this.parallelAllocateToolStripMenuItem,
            this.toolStripMenuItem1,
            this.toolStripSeparator1,
            this.serialAllocateToolStripMenuItem,
            this.initializeToolStripMenuItem});
            contextMenuStrip1.Name = "contextMenuStrip1";
            // 
            // 検索ToolStripMenuItem
            // 
            searchToolStripMenuItem.AccessibleDescription = null;
            searchToolStripMenuItem.AccessibleName = null;
            resources.ApplyResources(searchToolStripMenuItem, "検索ToolStripMenuItem");
            searchToolStripMenuItem.BackgroundImage = null;
            searchToolStripMenuItem.Name = "検索ToolStripMenuItem";
            searchToolStripMenuItem.ShortcutKeyDisplayString = null;
            searchToolStripMenuItem.Click += new EventHandler(searchToolStripMenuItem_Click);
            // 
            // 並列充当ToolStripMenuItem
            // 
            parallelAllocateToolStripMenuItem.AccessibleDescription = null;
            parallelAllocateToolStripMenuItem.AccessibleName = null;
            resources.ApplyResources(parallelAllocateToolStripMenuItem, "並列充当ToolStripMenuItem");
            parallelAllocateToolStripMenuItem.BackgroundImage = null;
            parallelAllocateToolStripMenuItem.Name = "並列充当ToolStripMenuItem";
            parallelAllocateToolStripMenuItem.ShortcutKeyDisplayString = null;
            parallelAllocateToolStripMenuItem.Click += new EventHandler(parallelAllocateToolStripMenuItem_Click);
            // 
            // toolStripMenuItem1
            // 
            toolStripMenuItem1.AccessibleDescription = null;
            toolStripMenuItem1.AccessibleName = null;
            resources.ApplyResources(toolStripMenuItem1, "toolStripMenuItem1");
            toolStripMenuItem1.BackgroundImage = null;
            toolStripMenuItem1.Name = "toolStripMenuItem1";
            toolStripMenuItem1.ShortcutKeyDisplayString = null;
            toolStripMenuItem1.Click += new EventHandler(toolStripMenuItem1_Click);
            // 
            // toolStripSeparator1
            // 
            toolStripSeparator1.AccessibleDescription = null;
            toolStripSeparator1.AccessibleName = null;
            resources.ApplyResources(toolStripSeparator1, "toolStripSeparator1");
            toolStripSeparator1.Name = "toolStripSeparator1";
            // 
            // 特定ロケーション直列充当ToolStripMenuItem
            // 
            serialAllocateToolStripMenuItem.AccessibleDescription = null;
            serialAllocateToolStripMenuItem.AccessibleName = null;
            resources.ApplyResources(serialAllocateToolStripMenuItem, "特定ロケーション直列充当ToolStripMenuItem");
            serialAllocateToolStripMenuItem.BackgroundImage = null;
            serialAllocateToolStripMenuItem.Name = "特定ロケーション直列充当ToolStripMenuItem";
            serialAllocateToolStripMenuItem.ShortcutKeyDisplayString = null;
            serialAllocateToolStripMenuItem.Click += new EventHandler(serialAllocateToolStripMenuItem_Click);
            // 
            // 初期化ToolStripMenuItem
            // 
            initializeToolStripMenuItem.AccessibleDescription = null;
            initializeToolStripMenuItem.AccessibleName = null;
            resources.ApplyResources(initializeToolStripMenuItem, "初期化ToolStripMenuItem");
            initializeToolStripMenuItem.BackgroundImage = null;
            initializeToolStripMenuItem.Name = "初期化ToolStripMenuItem";
            initializeToolStripMenuItem.ShortcutKeyDisplayString = null;
            initializeToolStripMenuItem.Click += new EventHandler(initializeToolStripMenuItem_Click);
            // 
            // label3
            // 
            label3.AccessibleDescription = null;
            label3.AccessibleName = null;
            resources.ApplyResources(label3, "label3");
            label3.Font = null;
            label3.ForeColor = System.Drawing.Color.Blue;
            label3.Name = "label3";
            // 
            // btnOpen
            // 
            btnOpen.AccessibleDescription = null;
            btnOpen.AccessibleName = null;
            resources.ApplyResources(btnOpen, "btnOpen");
            btnOpen.BackgroundImage = null;
            btnOpen.Cursor = Cursors.Hand;
            btnOpen.Font = null;
            btnOpen.Name = "btnOpen";
            btnOpen.UseVisualStyleBackColor = false;
            btnOpen.Click += new EventHandler(btnOpen_Click);
            // 
            // btnFind
            // 
            btnFind.AccessibleDescription = null;
            btnFind.AccessibleName = null;
            resources.ApplyResources(btnFind, "btnFind");
            btnFind.BackgroundImage = null;
            btnFind.Cursor = Cursors.Hand;
            btnFind.Font = null;
            btnFind.Name = "btnFind";
            btnFind.UseVisualStyleBackColor = false;
            btnFind.Click += new EventHandler(btnFind_Click);
            // 
            // Frm_Consumekeywords_SearchKeywordsConsume
            // 
            AcceptButton = btnFKey0;
            AccessibleDescription = null;
            AccessibleName = null;
            AutoScaleMode = AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            BackgroundImage = null;
            CancelButton = btnCancel;
            Controls.Add(btnFind);
            Controls.Add(btnOpen);
            Controls.Add(label3);
            Controls.Add(btnSave);
            Controls.Add(btnFKey0);
            Controls.Add(btnCancel);
            Controls.Add(InsertNewKeywords);
            Controls.Add(btnInitialize);
            Controls.Add(statusStrip1);
            Controls.Add(groupBox1);
            Font = null;
            Icon = null;
            Name = "Frm_Consumekeywords_SearchKeywordsConsume";
            ShowIcon = false;
            ShowInTaskbar = false;
            FormClosing += new FormClosingEventHandler(Frm_Consumekeywords_FormClosing);
            groupBox1.ResumeLayout(false);
            panel1.ResumeLayout(false);
            ((ISupportInitialize)(this.dataGridView1)).EndInit();
            ((ISupportInitialize)(this._bindingSource)).EndInit();
            ((ISupportInitialize)(this._ds)).EndInit();
            statusStrip1.ResumeLayout(false);
            statusStrip1.PerformLayout();
            contextMenuStrip1.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
