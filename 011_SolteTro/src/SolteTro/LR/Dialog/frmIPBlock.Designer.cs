namespace SolteTro.LR.Dialog
{
    partial class frmIPBlock
    {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmIPBlock));
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.btnIns = new System.Windows.Forms.ToolStripButton();
            this.btnDel = new System.Windows.Forms.ToolStripButton();
            this.btnEdit = new System.Windows.Forms.ToolStripButton();
            this.btnSave = new System.Windows.Forms.ToolStripButton();
            this.btnRefresh = new System.Windows.Forms.ToolStripButton();
            this.btnClose = new System.Windows.Forms.ToolStripButton();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.lblStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.progress = new System.Windows.Forms.ToolStripProgressBar();
            this.gbLeft = new System.Windows.Forms.GroupBox();
            this.xDataGridView = new System.Windows.Forms.DataGridView();
            this.colIP = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colBlockType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colBlockEndTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colBlockReason = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.bdsIPBlock = new System.Windows.Forms.BindingSource(this.components);
            this.dSIPBlock = new SolteTro.LR.DS.DSIPBlock();
            this.btnDelExpired = new System.Windows.Forms.Button();
            this.pnlBottom = new System.Windows.Forms.Panel();
            this.bgWrk = new System.ComponentModel.BackgroundWorker();
            this.toolStrip1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.gbLeft.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xDataGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsIPBlock)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dSIPBlock)).BeginInit();
            this.pnlBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnIns,
            this.btnDel,
            this.btnEdit,
            this.btnSave,
            this.btnRefresh,
            this.btnClose});
            resources.ApplyResources(this.toolStrip1, "toolStrip1");
            this.toolStrip1.Name = "toolStrip1";
            // 
            // btnIns
            // 
            this.btnIns.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.btnIns, "btnIns");
            this.btnIns.Name = "btnIns";
            this.btnIns.Click += new System.EventHandler(this.btnIns_Click);
            // 
            // btnDel
            // 
            this.btnDel.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.btnDel, "btnDel");
            this.btnDel.Name = "btnDel";
            this.btnDel.Click += new System.EventHandler(this.btnDel_Click);
            // 
            // btnEdit
            // 
            this.btnEdit.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.btnEdit, "btnEdit");
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            // 
            // btnSave
            // 
            this.btnSave.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.btnSave, "btnSave");
            this.btnSave.Name = "btnSave";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnRefresh
            // 
            this.btnRefresh.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.btnRefresh, "btnRefresh");
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
            // 
            // btnClose
            // 
            this.btnClose.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.Name = "btnClose";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lblStatus,
            this.progress});
            resources.ApplyResources(this.statusStrip1, "statusStrip1");
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.SizingGrip = false;
            // 
            // lblStatus
            // 
            this.lblStatus.Name = "lblStatus";
            resources.ApplyResources(this.lblStatus, "lblStatus");
            this.lblStatus.Spring = true;
            // 
            // progress
            // 
            this.progress.Name = "progress";
            resources.ApplyResources(this.progress, "progress");
            // 
            // gbLeft
            // 
            this.gbLeft.Controls.Add(this.xDataGridView);
            resources.ApplyResources(this.gbLeft, "gbLeft");
            this.gbLeft.Name = "gbLeft";
            this.gbLeft.TabStop = false;
            // 
            // xDataGridView
            // 
            this.xDataGridView.AllowUserToAddRows = false;
            this.xDataGridView.AllowUserToDeleteRows = false;
            this.xDataGridView.AllowUserToResizeRows = false;
            this.xDataGridView.AutoGenerateColumns = false;
            this.xDataGridView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.xDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.xDataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colIP,
            this.colBlockType,
            this.colBlockEndTime,
            this.colBlockReason});
            this.xDataGridView.DataSource = this.bdsIPBlock;
            resources.ApplyResources(this.xDataGridView, "xDataGridView");
            this.xDataGridView.MultiSelect = false;
            this.xDataGridView.Name = "xDataGridView";
            this.xDataGridView.ReadOnly = true;
            this.xDataGridView.RowHeadersVisible = false;
            this.xDataGridView.RowTemplate.Height = 23;
            this.xDataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.xDataGridView.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.xDataGridView_CellFormatting);
            this.xDataGridView.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.xDataGridView_CellClick);
            // 
            // colIP
            // 
            this.colIP.DataPropertyName = "ip";
            resources.ApplyResources(this.colIP, "colIP");
            this.colIP.Name = "ip";
            this.colIP.ReadOnly = true;
            // 
            // colBlockType
            // 
            this.colBlockType.DataPropertyName = "blocktype";
            resources.ApplyResources(this.colBlockType, "colBlockType");
            this.colBlockType.Name = "blocktype";
            this.colBlockType.ReadOnly = true;
            // 
            // colBlockEndTime
            // 
            this.colBlockEndTime.DataPropertyName = "blockendtime";
            resources.ApplyResources(this.colBlockEndTime, "colBlockEndTime");
            this.colBlockEndTime.Name = "blockendtime";
            this.colBlockEndTime.ReadOnly = true;
            // 
            // colBlockReason
            // 
            this.colBlockReason.DataPropertyName = "blockreason";
            resources.ApplyResources(this.colBlockReason, "colBlockReason");
            this.colBlockReason.Name = "blockreason";
            this.colBlockReason.ReadOnly = true;
            // 
            // bdsIPBlock
            // 
            this.bdsIPBlock.DataMember = "BlockIPs";
            this.bdsIPBlock.DataSource = this.dSIPBlock;
            this.bdsIPBlock.CurrentChanged += new System.EventHandler(this.bdsIPBlock_CurrentChanged);
            // 
            // dSIPBlock
            // 
            this.dSIPBlock.DataSetName = "DSIPBlock";
            this.dSIPBlock.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // btnDelExpired
            // 
            resources.ApplyResources(this.btnDelExpired, "btnDelExpired");
            this.btnDelExpired.Name = "btnDelExpired";
            this.btnDelExpired.UseVisualStyleBackColor = true;
            this.btnDelExpired.Click += new System.EventHandler(this.btnDelExpired_Click);
            // 
            // pnlBottom
            // 
            this.pnlBottom.Controls.Add(this.btnDelExpired);
            resources.ApplyResources(this.pnlBottom, "pnlBottom");
            this.pnlBottom.Name = "pnlBottom";
            // 
            // bgWrk
            // 
            this.bgWrk.WorkerSupportsCancellation = true;
            this.bgWrk.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgWrk_DoWork);
            this.bgWrk.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgWrk_RunWorkerCompleted);
            // 
            // frmIPBlock
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.gbLeft);
            this.Controls.Add(this.pnlBottom);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.toolStrip1);
            this.Name = "frmIPBlock";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.frmIPBlock_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmIPBlock_FormClosing);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.gbLeft.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.xDataGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bdsIPBlock)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dSIPBlock)).EndInit();
            this.pnlBottom.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton btnIns;
        private System.Windows.Forms.ToolStripButton btnDel;
        private System.Windows.Forms.ToolStripButton btnEdit;
        private System.Windows.Forms.ToolStripButton btnSave;
        private System.Windows.Forms.ToolStripButton btnRefresh;
        private System.Windows.Forms.ToolStripButton btnClose;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel lblStatus;
        private System.Windows.Forms.ToolStripProgressBar progress;
        private System.Windows.Forms.GroupBox gbLeft;
        private System.Windows.Forms.Button btnDelExpired;
        private System.Windows.Forms.Panel pnlBottom;
        private System.Windows.Forms.DataGridView xDataGridView;
        private DS.DSIPBlock dSIPBlock;
        private System.Windows.Forms.BindingSource bdsIPBlock;
        private System.ComponentModel.BackgroundWorker bgWrk;
        private System.Windows.Forms.DataGridViewTextBoxColumn colIP;
        private System.Windows.Forms.DataGridViewTextBoxColumn colBlockType;
        private System.Windows.Forms.DataGridViewTextBoxColumn colBlockEndTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn colBlockReason;
    }
}
