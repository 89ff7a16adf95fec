namespace CRM.Manage.UC
{
    partial class UCClientInFoManage
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.m_tbpClientEdit = new System.Windows.Forms.TabPage();
            this.m_splEdit = new System.Windows.Forms.SplitContainer();
            this.ucClientInFoEdit = new CRM.Manage.UC.Module.UCClientInFoEdit();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.m_tbpRelationEdit = new System.Windows.Forms.TabPage();
            this.ucClientRelationInFoView1 = new CRM.Manage.UC.Module.UCClientRelationInFoView();
            this.m_tbpPlanEdit = new System.Windows.Forms.TabPage();
            this.ucClientPlanInFoView1 = new CRM.Manage.UC.Module.UCClientPlanInFoView();
            this.m_tbpExtendEdit = new System.Windows.Forms.TabPage();
            this.ucExtendItemInFoView1 = new CRM.Manage.UC.Module.UCExtendItemInFoView();
            this.m_tbpDoTask = new System.Windows.Forms.TabPage();
            this.ucClientTaskInFoView1 = new CRM.Manage.UC.Module.UCClientTaskInFoView();
            this.m_splInFo = new System.Windows.Forms.SplitContainer();
            ((System.ComponentModel.ISupportInitialize)(this.m_splEdit)).BeginInit();
            this.m_splEdit.Panel1.SuspendLayout();
            this.m_splEdit.Panel2.SuspendLayout();
            this.m_splEdit.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.m_tbpRelationEdit.SuspendLayout();
            this.m_tbpPlanEdit.SuspendLayout();
            this.m_tbpExtendEdit.SuspendLayout();
            this.m_tbpDoTask.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_splInFo)).BeginInit();
            this.m_splInFo.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_tbpClientEdit
            // 
            this.m_tbpClientEdit.Controls.Add(this.m_splEdit);
            this.m_tbpClientEdit.Location = new System.Drawing.Point(4, 25);
            this.m_tbpClientEdit.Name = "m_tbpClientEdit";
            this.m_tbpClientEdit.Size = new System.Drawing.Size(1383, 886);
            this.m_tbpClientEdit.TabIndex = 2;
            this.m_tbpClientEdit.UseVisualStyleBackColor = true;
            // 
            // m_splEdit
            // 
            this.m_splEdit.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.m_splEdit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_splEdit.Location = new System.Drawing.Point(0, 0);
            this.m_splEdit.Name = "m_splEdit";
            this.m_splEdit.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // m_splEdit.Panel1
            // 
            this.m_splEdit.Panel1.Controls.Add(this.ucClientInFoEdit);
            // 
            // m_splEdit.Panel2
            // 
            this.m_splEdit.Panel2.Controls.Add(this.tabControl1);
            this.m_splEdit.Size = new System.Drawing.Size(1383, 886);
            this.m_splEdit.SplitterDistance = 279;
            this.m_splEdit.TabIndex = 4;
            // 
            // ucClientInFoEdit
            // 
            this.ucClientInFoEdit.IsBrowse = true;
            this.ucClientInFoEdit.IsMain = false;
            this.ucClientInFoEdit.IsReloadDataForced = false;
            this.ucClientInFoEdit.IsUseCurrentAccountForced = false;
            this.ucClientInFoEdit.Location = new System.Drawing.Point(0, 0);
            this.ucClientInFoEdit.Name = "ucClientInFoEdit";
            this.ucClientInFoEdit.Size = new System.Drawing.Size(1379, 275);
            this.ucClientInFoEdit.TabIndex = 0;
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.m_tbpRelationEdit);
            this.tabControl1.Controls.Add(this.m_tbpPlanEdit);
            this.tabControl1.Controls.Add(this.m_tbpExtendEdit);
            this.tabControl1.Controls.Add(this.m_tbpDoTask);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(1379, 599);
            this.tabControl1.TabIndex = 0;
            // 
            // m_tbpRelationEdit
            // 
            this.m_tbpRelationEdit.Controls.Add(this.ucClientRelationInFoView1);
            this.m_tbpRelationEdit.Location = new System.Drawing.Point(4, 25);
            this.m_tbpRelationEdit.Name = "m_tbpRelationEdit";
            this.m_tbpRelationEdit.Size = new System.Drawing.Size(1371, 570);
            this.m_tbpRelationEdit.TabIndex = 2;
            this.m_tbpRelationEdit.UseVisualStyleBackColor = true;
            // 
            // ucClientRelationInFoView1
            // 
            this.ucClientRelationInFoView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucClientRelationInFoView1.Location = new System.Drawing.Point(0, 0);
            this.ucClientRelationInFoView1.Name = "ucClientRelationInFoView1";
            this.ucClientRelationInFoView1.Size = new System.Drawing.Size(1371, 570);
            this.ucClientRelationInFoView1.TabIndex = 1;
            // 
            // m_tbpPlanEdit
            // 
            this.m_tbpPlanEdit.Controls.Add(this.ucClientPlanInFoView1);
            this.m_tbpPlanEdit.Location = new System.Drawing.Point(4, 25);
            this.m_tbpPlanEdit.Name = "m_tbpPlanEdit";
            this.m_tbpPlanEdit.Padding = new System.Windows.Forms.Padding(3);
            this.m_tbpPlanEdit.Size = new System.Drawing.Size(1371, 570);
            this.m_tbpPlanEdit.TabIndex = 3;
            this.m_tbpPlanEdit.UseVisualStyleBackColor = true;
            // 
            // ucClientPlanInFoView1
            // 
            this.ucClientPlanInFoView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucClientPlanInFoView1.Location = new System.Drawing.Point(3, 3);
            this.ucClientPlanInFoView1.Name = "ucClientPlanInFoView1";
            this.ucClientPlanInFoView1.Size = new System.Drawing.Size(1365, 564);
            this.ucClientPlanInFoView1.TabIndex = 0;
            // 
            // m_tbpExtendEdit
            // 
            this.m_tbpExtendEdit.Controls.Add(this.ucExtendItemInFoView1);
            this.m_tbpExtendEdit.Location = new System.Drawing.Point(4, 25);
            this.m_tbpExtendEdit.Name = "m_tbpExtendEdit";
            this.m_tbpExtendEdit.Padding = new System.Windows.Forms.Padding(3);
            this.m_tbpExtendEdit.Size = new System.Drawing.Size(1371, 570);
            this.m_tbpExtendEdit.TabIndex = 7;
            this.m_tbpExtendEdit.UseVisualStyleBackColor = true;
            // 
            // ucExtendItemInFoView1
            // 
            this.ucExtendItemInFoView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucExtendItemInFoView1.Location = new System.Drawing.Point(3, 3);
            this.ucExtendItemInFoView1.Name = "ucExtendItemInFoView1";
            this.ucExtendItemInFoView1.Size = new System.Drawing.Size(1365, 564);
            this.ucExtendItemInFoView1.TabIndex = 0;
            // 
            // m_tbpDoTask
            // 
            this.m_tbpDoTask.Controls.Add(this.ucClientTaskInFoView1);
            this.m_tbpDoTask.Location = new System.Drawing.Point(4, 25);
            this.m_tbpDoTask.Name = "m_tbpDoTask";
            this.m_tbpDoTask.Size = new System.Drawing.Size(1371, 570);
            this.m_tbpDoTask.TabIndex = 8;
            this.m_tbpDoTask.UseVisualStyleBackColor = true;
            // 
            // ucClientTaskInFoView1
            // 
            this.ucClientTaskInFoView1.CacheClientDoTaskManage = null;
            this.ucClientTaskInFoView1.CurrentTaskConfig = null;
            this.ucClientTaskInFoView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucClientTaskInFoView1.Location = new System.Drawing.Point(0, 0);
            this.ucClientTaskInFoView1.Name = "ucClientTaskInFoView1";
            this.ucClientTaskInFoView1.PagingParam = null;
            this.ucClientTaskInFoView1.Size = new System.Drawing.Size(1371, 570);
            this.ucClientTaskInFoView1.TabIndex = 0;
            // 
            // m_splInFo
            // 
            this.m_splInFo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.m_splInFo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_splInFo.Location = new System.Drawing.Point(0, 0);
            this.m_splInFo.Name = "m_splInFo";
            this.m_splInFo.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.m_splInFo.Size = new System.Drawing.Size(1386, 914);
            this.m_splInFo.SplitterDistance = 238;
            this.m_splInFo.TabIndex = 6;
            // 
            // UCClientInFoManage
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_splInFo);
            this.Name = "UCClientInFoManage";
            this.Size = new System.Drawing.Size(1386, 914);
            this.m_splEdit.Panel1.ResumeLayout(false);
            this.m_splEdit.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_splEdit)).EndInit();
            this.m_splEdit.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.m_tbpRelationEdit.ResumeLayout(false);
            this.m_tbpPlanEdit.ResumeLayout(false);
            this.m_tbpExtendEdit.ResumeLayout(false);
            this.m_tbpDoTask.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_splInFo)).EndInit();
            this.m_splInFo.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
        private System.Windows.Forms.TabPage m_tbpClientEdit;
        private System.Windows.Forms.SplitContainer m_splInFo;
        private Module.UCClientInFoEdit ucClientInFoEdit;
        private System.Windows.Forms.SplitContainer m_splEdit;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage m_tbpRelationEdit;
        private Module.UCClientRelationInFoView ucClientRelationInFoView1;
        private System.Windows.Forms.TabPage m_tbpPlanEdit;
        private Module.UCClientPlanInFoView ucClientPlanInFoView1;
        private System.Windows.Forms.TabPage m_tbpExtendEdit;
        private Module.UCExtendItemInFoView ucExtendItemInFoView1;
        private System.Windows.Forms.TabPage m_tbpDoTask;
        private Module.UCClientTaskInFoView ucClientTaskInFoView1;
    }
}
