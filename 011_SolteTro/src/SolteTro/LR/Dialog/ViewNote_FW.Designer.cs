namespace SolteTro.LR.Dialog
{
    partial class ViewNote_FW
    {
        /// <summary>
        /// 設計工具所需的變數。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清除任何使用中的資源。
        /// </summary>
        /// <param name="disposing">如果應該處置 Managed 資源則為 true，否則為 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form 設計工具產生的程式碼

        /// <summary>
        /// 此為設計工具支援所需的方法 - 請勿使用程式碼編輯器
        /// 修改這個方法的內容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.MNStrip = new System.Windows.Forms.MenuStrip();
            this.onlineMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.webBrowser1 = new MyWebBrowser();
            this.panel1 = new System.Windows.Forms.Panel();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.StatusStrip1 = new System.Windows.Forms.StatusStrip();
            this.bindingSource1 = new System.Windows.Forms.BindingSource(this.components);
            this.dsX = new System.Data.DataSet();
            this.btnEmail = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.MNStrip.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // dataGridView1
            // 
            this.dataGridView1.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellContentClick);
            // 
            // MNStrip
            // 
            this.MNStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.onlineMenuItem,
            this.saveToolStripMenuItem});
            // 
            // webBrowser1
            // 
            this.webBrowser1.AllowNavigation = false;
            this.webBrowser1.FnCheckBlockEnter = new MyWebBrowser.CheckBlockEnter(this.webBrowser1_CheckBlockEnterFn);
            this.webBrowser1.IsWebBrowserContextMenuEnabled = false;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.webBrowser1);
            this.panel1.MinimumSize = new System.Drawing.Size(314, 407);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.contextMenuStrip1_ItemClicked);
            this.contextMenuStrip1.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip1_Opening);
            // 
            // onlineMenuItem
            // 
            this.onlineMenuItem.Name = "onlineMenuItem";
            this.onlineMenuItem.Tag = "";
            // 
            // saveToolStripMenuItem
            // 
            this.saveToolStripMenuItem.Name = "saveToolStripMenuItem";
            // 
            // bindingSource1
            // 
            this.bindingSource1.DataMember = "View";
            this.bindingSource1.DataSource = this.dsX;
            this.bindingSource1.Sort = "Serviceid";
            this.bindingSource1.CurrentChanged += new System.EventHandler(this.bindingSource1_CurrentChanged);
            // 
            // dsX
            // 
            this.dsX.DataSetName = "NewDataSet";
            this.dsX.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // btnEmail
            // 
            this.btnEmail.UseVisualStyleBackColor = true;
            // 
            // dataGridView1
            // 
            this.dataGridView1.CellMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridView1_CellMouseClick);
            // 
            // ViewNote_FW
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.ClientSize = new System.Drawing.Size(784, 562);
            this.Controls.Add(this.btnEmail);
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.MNStrip);
            this.Controls.Add(this.StatusStrip1);
            this.MainMenuStrip = this.MNStrip;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Note Viewer";
            this.TopMost = true;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ViewNote_FW_FormClosing);
            this.Load += new System.EventHandler(this.ViewNote_FW_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.MNStrip.ResumeLayout(false);
            this.MNStrip.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.ComponentModel.BackgroundWorker backgroundWorker1;
        private System.Windows.Forms.MenuStrip MNStrip;
        private System.Windows.Forms.ToolStripMenuItem onlineMenuItem;

        private MyWebBrowser webBrowser1;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private CloseMenu closeHistoryMenu;
        private System.Windows.Forms.ToolStripMenuItem onlineMenuItem2;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.StatusStrip StatusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel lb_barcode1;
        internal System.Windows.Forms.Label lblInvoiceNumber_li;
        internal System.Windows.Forms.Label lblBillingDate_li;
        internal System.Windows.Forms.Label lblInvoiceDate_li;
        private System.Windows.Forms.Button btnEmail;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.ToolStripMenuItem batchAuditorToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem drugIDMappingToolStripMenuItem;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.DateTimePicker dtFrom;
        private System.Windows.Forms.DateTimePicker dtTo;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Data.DataSet dsX;
        private System.Windows.Forms.BindingSource bindingSource1;
        private System.Windows.Forms.ToolStripMenuItem saveToolStripMenuItem;
        private System.Windows.Forms.DataGridViewTextBoxColumn clinic;
        private System.Windows.Forms.DataGridViewTextBoxColumn cutdate;
        private System.Windows.Forms.DataGridViewTextBoxColumn bookingdate;
        private System.Windows.Forms.DataGridViewTextBoxColumn AServiceStatus;
        private System.Windows.Forms.DataGridViewTextBoxColumn BServiceStatus;
        private System.Windows.Forms.DataGridViewTextBoxColumn DServiceStatus;
        private System.Windows.Forms.DataGridViewTextBoxColumn description;
        private System.Windows.Forms.DataGridViewTextBoxColumn Total;
        private System.Windows.Forms.DataGridViewTextBoxColumn IsChange;
        private System.Windows.Forms.DataGridViewTextBoxColumn Patientname;
        private System.Windows.Forms.DataGridViewTextBoxColumn IdentityKey;
        private System.Windows.Forms.DataGridViewTextBoxColumn Serviceid;
        private System.Windows.Forms.DataGridViewTextBoxColumn _ClinicID;
        private System.Windows.Forms.DataGridViewTextBoxColumn ClinicName;
        private System.Windows.Forms.DataGridViewTextBoxColumn Clinicname_w;
        private System.Windows.Forms.ToolStripStatusLabel hosp;
        private System.Windows.Forms.Timer searchTimer;
        private System.Windows.Forms.ToolStripStatusLabel stripStatusLabel1;
        private System.Windows.Forms.ToolStripMenuItem expander;
        internal System.Windows.Forms.Label lblInvoiceNumber_r;
        internal System.Windows.Forms.Label lblBillingDate_r;
        internal System.Windows.Forms.Label lblInvoiceDate_r;
    }
}
