namespace SolteTro.LR.Reserve
{
    partial class frmAppointmentState
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.dgResult = new System.Windows.Forms.DataGridView();
            this.ColumnZip = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnSelect = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.BindingSourceMasterDetail = new System.Windows.Forms.BindingSource(this.components);
            this.dataSet = new SolteTro.LR.Reserve.DSReserve();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.btnAdd = new System.Windows.Forms.Button();
            this.btnDelete = new System.Windows.Forms.Button();
            this.StatusFile = new System.Windows.Forms.StatusStrip();
            this.StatusFile1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.StatusFile2 = new System.Windows.Forms.ToolStripProgressBar();
            this.tmrProgress = new System.Windows.Forms.Timer(this.components);
            this.bkWorker = new System.ComponentModel.BackgroundWorker();
            ((System.ComponentModel.ISupportInitialize)(this.dgResult)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.BindingSourceMasterDetail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSet)).BeginInit();
            this.StatusFile.SuspendLayout();
            this.SuspendLayout();
            // 
            // dgResult
            // 
            this.dgResult.AllowUserToAddRows = false;
            this.dgResult.AllowUserToDeleteRows = false;
            this.dgResult.AllowUserToResizeRows = false;
            this.dgResult.AutoGenerateColumns = false;
            this.dgResult.BackgroundColor = System.Drawing.Color.White;
            this.dgResult.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dgResult.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgResult.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnZip,
            this.ColumnSelect});
            this.dgResult.DataSource = this.BindingSourceMasterDetail;
            this.dgResult.Location = new System.Drawing.Point(7, 7);
            this.dgResult.Name = "dgResult";
            this.dgResult.RowHeadersVisible = false;
            this.dgResult.RowTemplate.Height = 23;
            this.dgResult.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgResult.Size = new System.Drawing.Size(352, 227);
            this.dgResult.TabIndex = 0;
            this.dgResult.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.dgResult_CellValidating);
            this.dgResult.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgResult_CellEndEdit);
            this.dgResult.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgResult_CellClick);
            this.dgResult.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dgResult_DataError);
            // 
            // ColumnZip
            // 
            this.ColumnZip.DataPropertyName = "ReserveState";
            this.ColumnZip.HeaderText = "ReserveState";
            this.ColumnZip.Name = "ColumnZip";
            this.ColumnZip.Visible = false;
            // 
            // ColumnSelect
            // 
            this.ColumnSelect.DataPropertyName = "MajorReserve";
            this.ColumnSelect.HeaderText = "主号办理";
            this.ColumnSelect.Name = "ColumnSelect";
            this.ColumnSelect.Width = 300;
            // 
            // BindingSourceMasterDetail
            // 
            this.BindingSourceMasterDetail.DataMember = "ReserveStatus";
            this.BindingSourceMasterDetail.DataSource = this.dataSet;
            // 
            // dataSet
            // 
            this.dataSet.DataSetName = "NewDataSet";
            this.dataSet.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(203, 241);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 25);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "确定";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(285, 241);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 25);
            this.btnClose.TabIndex = 2;
            this.btnClose.Text = "关闭";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnAdd
            // 
            this.btnAdd.Location = new System.Drawing.Point(6, 241);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(75, 25);
            this.btnAdd.TabIndex = 3;
            this.btnAdd.Text = "添加";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.Location = new System.Drawing.Point(84, 241);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(75, 25);
            this.btnDelete.TabIndex = 4;
            this.btnDelete.Text = "删除";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // StatusFile
            // 
            this.StatusFile.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.StatusFile1,
            this.StatusFile2});
            this.StatusFile.Location = new System.Drawing.Point(0, 272);
            this.StatusFile.Name = "StatusFile";
            this.StatusFile.Size = new System.Drawing.Size(366, 22);
            this.StatusFile.SizingGrip = false;
            this.StatusFile.TabIndex = 28;
            this.StatusFile.Text = "statusStrip1";
            // 
            // StatusFile1
            // 
            this.StatusFile1.Name = "StatusFile1";
            this.StatusFile1.Size = new System.Drawing.Size(351, 17);
            this.StatusFile1.Spring = true;
            this.StatusFile1.Text = "请稍等....";
            this.StatusFile1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // StatusFile2
            // 
            this.StatusFile2.Name = "StatusFile2";
            this.StatusFile2.Size = new System.Drawing.Size(100, 16);
            this.StatusFile2.Visible = false;
            // 
            // tmrProgress
            // 
            this.tmrProgress.Interval = 400;
            this.tmrProgress.Tick += new System.EventHandler(this.tmrProgress_Tick);
            // 
            // bkWorker
            // 
            this.bkWorker.WorkerSupportsCancellation = true;
            this.bkWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bkWorker_DoWork);
            this.bkWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bkWorker_RunWorkerCompleted);
            // 
            // frmAppointmentState
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(366, 294);
            this.Controls.Add(this.StatusFile);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.dgResult);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmAppointmentState";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "车险预约办理进度查询";
            this.Load += new System.EventHandler(this.frmAppointmentState_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgResult)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.BindingSourceMasterDetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSet)).EndInit();
            this.StatusFile.ResumeLayout(false);
            this.StatusFile.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.DataGridView dgResult;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.Button btnDelete;
        private System.Windows.Forms.StatusStrip StatusFile;
        private System.Windows.Forms.ToolStripStatusLabel StatusFile1;
        private System.Windows.Forms.ToolStripProgressBar StatusFile2;
        private DSReserve dataSet;
        private System.Windows.Forms.BindingSource BindingSourceMasterDetail;
        private System.Windows.Forms.Timer tmrProgress;
        private System.ComponentModel.BackgroundWorker bkWorker;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnZip;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnSelect;
    }
}
