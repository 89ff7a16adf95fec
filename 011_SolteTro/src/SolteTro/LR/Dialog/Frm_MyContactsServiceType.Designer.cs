using SolteTro.LR.DS;

namespace SolteTro.LR.Dialog
{
    partial class Frm_MyContactsServiceType
    {
        private System.ComponentModel.IContainer components = null;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Frm_MyContactsServiceType));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.BtnClose = new System.Windows.Forms.Button();
            this.BtnEdit = new System.Windows.Forms.Button();
            this.BtnDelete = new System.Windows.Forms.Button();
            this.BtnServiceTypeAdd = new System.Windows.Forms.Button();
            this.DGV = new System.Windows.Forms.DataGridView();
            this.ServiceTypeName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.BTb = new System.Windows.Forms.BindingSource(this.components);
            this.MC = new SolteTro.LR.DS.MyContactsDS();
            ((System.ComponentModel.ISupportInitialize)(this.DGV)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.BTb)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.MC)).BeginInit();
            this.SuspendLayout();
            // 
            // BtnClose
            // 
            this.BtnClose.AccessibleDescription = null;
            this.BtnClose.AccessibleName = null;
            resources.ApplyResources(this.BtnClose, "BtnClose");
            this.BtnClose.BackgroundImage = null;
            this.BtnClose.Cursor = System.Windows.Forms.Cursors.Hand;
            this.BtnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.BtnClose.Font = null;
            this.BtnClose.Name = "BtnClose";
            this.BtnClose.UseVisualStyleBackColor = true;
            this.BtnClose.Click += new System.EventHandler(this.BtnClose_Click);
            // 
            // BtnEdit
            // 
            this.BtnEdit.AccessibleDescription = null;
            this.BtnEdit.AccessibleName = null;
            resources.ApplyResources(this.BtnEdit, "BtnEdit");
            this.BtnEdit.BackgroundImage = null;
            this.BtnEdit.Cursor = System.Windows.Forms.Cursors.Hand;
            this.BtnEdit.Font = null;
            this.BtnEdit.Name = "BtnEdit";
            this.BtnEdit.UseVisualStyleBackColor = true;
            this.BtnEdit.Click += new System.EventHandler(this.BtnEdit_Click);
            // 
            // BtnDelete
            // 
            this.BtnDelete.AccessibleDescription = null;
            this.BtnDelete.AccessibleName = null;
            resources.ApplyResources(this.BtnDelete, "BtnDelete");
            this.BtnDelete.BackgroundImage = null;
            this.BtnDelete.Cursor = System.Windows.Forms.Cursors.Hand;
            this.BtnDelete.Font = null;
            this.BtnDelete.Name = "BtnDelete";
            this.BtnDelete.UseVisualStyleBackColor = true;
            this.BtnDelete.Click += new System.EventHandler(this.BtnDelete_Click);
            // 
            // BtnServiceTypeAdd
            // 
            this.BtnServiceTypeAdd.AccessibleDescription = null;
            this.BtnServiceTypeAdd.AccessibleName = null;
            resources.ApplyResources(this.BtnServiceTypeAdd, "BtnServiceTypeAdd");
            this.BtnServiceTypeAdd.BackgroundImage = null;
            this.BtnServiceTypeAdd.Cursor = System.Windows.Forms.Cursors.Hand;
            this.BtnServiceTypeAdd.Font = null;
            this.BtnServiceTypeAdd.Name = "BtnServiceTypeAdd";
            this.BtnServiceTypeAdd.UseVisualStyleBackColor = true;
            this.BtnServiceTypeAdd.Click += new System.EventHandler(this.BtnServiceTypeAdd_Click);
            // 
            // DGV
            // 
            this.DGV.AccessibleDescription = null;
            this.DGV.AccessibleName = null;
            this.DGV.AllowUserToAddRows = false;
            this.DGV.AllowUserToDeleteRows = false;
            resources.ApplyResources(this.DGV, "DGV");
            this.DGV.AutoGenerateColumns = false;
            this.DGV.BackgroundColor = System.Drawing.Color.White;
            this.DGV.BackgroundImage = null;
            this.DGV.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.DGV.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.Raised;
            this.DGV.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.DGV.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ServiceTypeName});
            this.DGV.DataSource = this.BTb;
            this.DGV.Font = null;
            this.DGV.MultiSelect = false;
            this.DGV.Name = "DGV";
            this.DGV.ReadOnly = true;
            this.DGV.RowHeadersVisible = false;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.LightGray;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.Black;
            this.DGV.RowsDefaultCellStyle = dataGridViewCellStyle2;
            this.DGV.RowTemplate.Height = 23;
            this.DGV.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            // 
            // ServiceTypeName
            // 
            this.ServiceTypeName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ServiceTypeName.DataPropertyName = "ServiceTypeName";
            resources.ApplyResources(this.ServiceTypeName, "ServiceTypeName");
            this.ServiceTypeName.Name = "ServiceTypeName";
            this.ServiceTypeName.ReadOnly = true;
            // 
            // BTb
            // 
            this.BTb.DataMember = "ServiceType";
            this.BTb.DataSource = this.MC;
            this.BTb.CurrentChanged += new System.EventHandler(this.OnCurrentChanged);
            // 
            // MC
            // 
            this.MC.DataSetName = "MyContactsDS";
            this.MC.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // Frm_MyContactsServiceType
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.BackgroundImage = null;
            this.Controls.Add(this.BtnClose);
            this.Controls.Add(this.BtnEdit);
            this.Controls.Add(this.BtnDelete);
            this.Controls.Add(this.BtnServiceTypeAdd);
            this.Controls.Add(this.DGV);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = null;
            this.MaximizeBox = false;
            this.Name = "Frm_MyContactsServiceType";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            ((System.ComponentModel.ISupportInitialize)(this.DGV)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.BTb)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.MC)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button BtnServiceTypeAdd;
        private System.Windows.Forms.Button BtnEdit;
        private System.Windows.Forms.Button BtnDelete;
        private System.Windows.Forms.Button BtnClose;
        private System.Windows.Forms.DataGridView DGV;
        private System.Windows.Forms.DataGridViewTextBoxColumn ServiceTypeName;
        private System.Windows.Forms.BindingSource BTb;
        private SolteTro.LR.DS.MyContactsDS MC;
    }
}
