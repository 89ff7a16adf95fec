using System.Collections.Generic;
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Web;
using Newtonsoft.Json;
using mshtml;
using WeiXin.Models;

namespace WeiXin
{
    partial class WeiXinHistoryMessageView
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WeiXinHistoryMessageView));
            this.dgvMessage = new System.Windows.Forms.DataGridView();
            this.messageIdDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.weiXinMessageTypeDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.weiXinMessageTypeNameDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.sessionDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.messageHeadBodyDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.weiXinHistoryMessageViewBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.tcShow = new System.Windows.Forms.TabControl();
            this.tpMessageBody = new System.Windows.Forms.TabPage();
            this.wbMessageBody = new System.Windows.Forms.WebBrowser();
            this.tpMessageDetail = new System.Windows.Forms.TabPage();
            this.tspFormat = new System.Windows.Forms.ToolStrip();
            this.tbbSaveToFile = new System.Windows.Forms.ToolStripButton();
            this.tbbTaskAdd = new System.Windows.Forms.ToolStripButton();
            this.tbbOpenUrl = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripProgressBar1 = new System.Windows.Forms.ToolStripProgressBar();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.tbbTool = new System.Windows.Forms.ToolStripDropDownButton();
            this.tsmiStorageMessageBrowse = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiWeiXinMessageXmlBrowse = new System.Windows.Forms.ToolStripMenuItem();
            this.tsbnAccountPasswordManage = new System.Windows.Forms.ToolStripButton();
            this.tsbnNotifyTest = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.tbbClose = new System.Windows.Forms.ToolStripButton();
            this.ucBussinessInput = new CRM.Manage.UC.UCClientInFoMainPage();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.saveFileDialogMessageFile = new System.Windows.Forms.SaveFileDialog();
            ((System.ComponentModel.ISupportInitialize)this.dgvMessage).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.weiXinHistoryMessageViewBindingSource).BeginInit();
            this.tcShow.SuspendLayout();
            this.tpMessageBody.SuspendLayout();
            this.tpMessageDetail.SuspendLayout();
            this.tspFormat.SuspendLayout();
            this.SuspendLayout();
            // 
            // dgvMessage
            // 
            this.dgvMessage.AllowUserToDeleteRows = false;
            this.dgvMessage.AllowUserToOrderColumns = true;
            this.dgvMessage.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.Silver;
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.DodgerBlue;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.White;
            this.dgvMessage.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvMessage.ColumnHeadersHeight = 21;
            this.dgvMessage.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.messageIdDataGridViewTextBoxColumn,
            this.weiXinMessageTypeDataGridViewTextBoxColumn,
            this.weiXinMessageTypeNameDataGridViewTextBoxColumn,
            this.sessionDataGridViewTextBoxColumn,
            this.messageHeadBodyDataGridViewTextBoxColumn});
            this.dgvMessage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvMessage.ReadOnly = true;
            this.dgvMessage.RowHeadersVisible = false;
            this.dgvMessage.RowTemplate.Height = 20;
            this.dgvMessage.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvMessage.Size = new System.Drawing.Size(832, 444);
            this.dgvMessage.TabIndex = 0;
            this.dgvMessage.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvMessage_CellClick);
            // 
            // messageIdDataGridViewTextBoxColumn
            // 
            this.messageIdDataGridViewTextBoxColumn.DataPropertyName = "MessageId";
            this.messageIdDataGridViewTextBoxColumn.HeaderText = "Id";
            this.messageIdDataGridViewTextBoxColumn.Name = "messageIdDataGridViewTextBoxColumn";
            this.messageIdDataGridViewTextBoxColumn.ReadOnly = true;
            this.messageIdDataGridViewTextBoxColumn.Width = 40;
            // 
            // weiXinMessageTypeDataGridViewTextBoxColumn
            // 
            this.weiXinMessageTypeDataGridViewTextBoxColumn.DataPropertyName = "WeiXinMessageType";
            this.weiXinMessageTypeDataGridViewTextBoxColumn.HeaderText = "DT";
            this.weiXinMessageTypeDataGridViewTextBoxColumn.Name = "weiXinMessageTypeDataGridViewTextBoxColumn";
            this.weiXinMessageTypeDataGridViewTextBoxColumn.ReadOnly = true;
            this.weiXinMessageTypeDataGridViewTextBoxColumn.Visible = false;
            this.weiXinMessageTypeDataGridViewTextBoxColumn.Width = 40;
            // 
            // weiXinMessageTypeNameDataGridViewTextBoxColumn
            // 
            this.weiXinMessageTypeNameDataGridViewTextBoxColumn.DataPropertyName = "WeiXinMessageTypeName";
            this.weiXinMessageTypeNameDataGridViewTextBoxColumn.HeaderText = "Type";
            this.weiXinMessageTypeNameDataGridViewTextBoxColumn.Name = "weiXinMessageTypeNameDataGridViewTextBoxColumn";
            this.weiXinMessageTypeNameDataGridViewTextBoxColumn.ReadOnly = true;
            this.weiXinMessageTypeNameDataGridViewTextBoxColumn.Width = 60;
            // 
            // sessionDataGridViewTextBoxColumn
            // 
            this.sessionDataGridViewTextBoxColumn.DataPropertyName = "Session";
            this.sessionDataGridViewTextBoxColumn.HeaderText = "Session";
            this.sessionDataGridViewTextBoxColumn.Name = "sessionDataGridViewTextBoxColumn";
            this.sessionDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // messageHeadBodyDataGridViewTextBoxColumn
            // 
            this.messageHeadBodyDataGridViewTextBoxColumn.DataPropertyName = "MessageName";
            this.messageHeadBodyDataGridViewTextBoxColumn.FillWeight = 200F;
            this.messageHeadBodyDataGridViewTextBoxColumn.HeaderText = "Name";
            this.messageHeadBodyDataGridViewTextBoxColumn.Name = "messageHeadBodyDataGridViewTextBoxColumn";
            this.messageHeadBodyDataGridViewTextBoxColumn.ReadOnly = true;
            this.messageHeadBodyDataGridViewTextBoxColumn.Width = 200;
            // 
            // weiXinHistoryMessageViewBindingSource
            // 
            this.weiXinHistoryMessageViewBindingSource.AllowNew = true;
            this.weiXinHistoryMessageViewBindingSource.DataSource = typeof(WeiXin.Models.WeiXinHistoryMessageView);
            this.weiXinHistoryMessageViewBindingSource.Filter = "";
            this.weiXinHistoryMessageViewBindingSource.Sort = "";
            // 
            // tcShow
            // 
            this.tcShow.Controls.Add(this.tpMessageDetail);
            this.tcShow.Controls.Add(this.tpMessageBody);
            this.tcShow.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tcShow.Location = new System.Drawing.Point(0, 25);
            this.tcShow.Name = "tcShow";
            this.tcShow.Padding = new System.Drawing.Point(0, 0);
            this.tcShow.SelectedIndex = 0;
            this.tcShow.Size = new System.Drawing.Size(834, 476);
            this.tcShow.TabIndex = 1;
            // 
            // tpMessageBody
            // 
            this.tpMessageBody.Controls.Add(this.wbMessageBody);
            this.tpMessageBody.Location = new System.Drawing.Point(4, 24);
            this.tpMessageBody.Name = "tpMessageBody";
            this.tpMessageBody.Padding = new System.Windows.Forms.Padding(3);
            this.tpMessageBody.Size = new System.Drawing.Size(826, 448);
            this.tpMessageBody.TabIndex = 0;
            this.tpMessageBody.Text = "消息正文";
            this.tpMessageBody.UseVisualStyleBackColor = true;
            // 
            // wbMessageBody
            // 
            this.wbMessageBody.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wbMessageBody.Location = new System.Drawing.Point(3, 3);
            this.wbMessageBody.Name = "wbMessageBody";
            this.wbMessageBody.Size = new System.Drawing.Size(820, 442);
            this.wbMessageBody.TabIndex = 0;
            this.wbMessageBody.Url = new System.Uri("../WeiXin/MyDoc/Doc.html", System.UriKind.Relative);
            this.wbMessageBody.DocumentCompleted += new System.Windows.Forms.WebBrowserDocumentCompletedEventHandler(this.wbMessageBody_DocumentCompleted);
            // 
            // tpMessageDetail
            // 
            this.tpMessageDetail.Controls.Add(this.dgvMessage);
            this.tpMessageDetail.Location = new System.Drawing.Point(4, 24);
            this.tpMessageDetail.Name = "tpMessageDetail";
            this.tpMessageDetail.Padding = new System.Windows.Forms.Padding(3);
            this.tpMessageDetail.Size = new System.Drawing.Size(826, 448);
            this.tpMessageDetail.TabIndex = 1;
            this.tpMessageDetail.Text = "消息明细";
            this.tpMessageDetail.UseVisualStyleBackColor = true;
            // 
            // tspFormat
            // 
            this.tspFormat.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tbbSaveToFile,
            this.tbbTaskAdd,
            this.tbbOpenUrl,
            this.toolStripSeparator1,
            this.toolStripProgressBar1,
            this.toolStripLabel1,
            this.tbbTool,
            this.tsbnAccountPasswordManage,
            this.tsbnNotifyTest,
            this.toolStripSeparator2,
            this.tbbClose});
            this.tspFormat.Location = new System.Drawing.Point(0, 0);
            this.tspFormat.Name = "tspFormat";
            this.tspFormat.Size = new System.Drawing.Size(834, 25);
            this.tspFormat.TabIndex = 2;
            this.tspFormat.Text = "toolStrip1";
            // 
            // tbbSaveToFile
            // 
            this.tbbSaveToFile.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.tbbSaveToFile.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tbbSaveToFile.ForeColor = System.Drawing.Color.DodgerBlue;
            this.tbbSaveToFile.Image = global::SolteTro.LR.Properties.Resources.FileSave;
            this.tbbSaveToFile.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbbSaveToFile.Name = "tbbSaveToFile";
            this.tbbSaveToFile.Size = new System.Drawing.Size(23, 22);
            this.tbbSaveToFile.Text = "保存文件";
            this.tbbSaveToFile.ToolTipText = "保存文件";
            this.tbbSaveToFile.Click += new System.EventHandler(this.tbbSaveToFile_Click);
            // 
            // tbbTaskAdd
            // 
            this.tbbTaskAdd.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.tbbTaskAdd.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tbbTaskAdd.ForeColor = System.Drawing.Color.DodgerBlue;
            this.tbbTaskAdd.Image = global::SolteTro.LR.Properties.Resources.TaskAdd;
            this.tbbTaskAdd.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbbTaskAdd.Name = "tbbTaskAdd";
            this.tbbTaskAdd.Size = new System.Drawing.Size(23, 22);
            this.tbbTaskAdd.Text = "生成任务";
            this.tbbTaskAdd.Visible = false;
            this.tbbTaskAdd.Click += new System.EventHandler(this.tbbTaskAdd_Click);
            // 
            // tbbOpenUrl
            // 
            this.tbbOpenUrl.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.tbbOpenUrl.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tbbOpenUrl.ForeColor = System.Drawing.Color.DodgerBlue;
            this.tbbOpenUrl.Image = global::SolteTro.LR.Properties.Resources.UrlLink;
            this.tbbOpenUrl.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbbOpenUrl.Name = "tbbOpenUrl";
            this.tbbOpenUrl.Size = new System.Drawing.Size(23, 22);
            this.tbbOpenUrl.Text = "打开链接";
            this.tbbOpenUrl.Click += new System.EventHandler(this.tbbOpenUrl_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripProgressBar1
            // 
            this.toolStripProgressBar1.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripProgressBar1.Name = "toolStripProgressBar1";
            this.toolStripProgressBar1.Size = new System.Drawing.Size(100, 22);
            this.toolStripProgressBar1.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.toolStripProgressBar1.Value = 55;
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripLabel1.ForeColor = System.Drawing.Color.Blue;
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Size = new System.Drawing.Size(0, 22);
            this.toolStripLabel1.Visible = false;
            // 
            // tbbTool
            // 
            this.tbbTool.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tbbTool.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiStorageMessageBrowse,
            this.tsmiWeiXinMessageXmlBrowse});
            this.tbbTool.Image = ((System.Drawing.Image)(resources.GetObject("tbbTool.Image")));
            this.tbbTool.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbbTool.Name = "tbbTool";
            this.tbbTool.Size = new System.Drawing.Size(29, 22);
            this.tbbTool.Text = "工具";
            // 
            // tsmiStorageMessageBrowse
            // 
            this.tsmiStorageMessageBrowse.Name = "tsmiStorageMessageBrowse";
            this.tsmiStorageMessageBrowse.Size = new System.Drawing.Size(124, 22);
            this.tsmiStorageMessageBrowse.Text = "存储查看";
            this.tsmiStorageMessageBrowse.Click += new System.EventHandler(this.tsmiStorageMessageBrowse_Click);
            // 
            // tsmiWeiXinMessageXmlBrowse
            // 
            this.tsmiWeiXinMessageXmlBrowse.Name = "tsmiWeiXinMessageXmlBrowse";
            this.tsmiWeiXinMessageXmlBrowse.Size = new System.Drawing.Size(124, 22);
            this.tsmiWeiXinMessageXmlBrowse.Text = "XML查看";
            this.tsmiWeiXinMessageXmlBrowse.Click += new System.EventHandler(this.tsmiWeiXinMessageXmlBrowse_Click);
            // 
            // tsbnAccountPasswordManage
            // 
            this.tsbnAccountPasswordManage.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbnAccountPasswordManage.ForeColor = System.Drawing.Color.DodgerBlue;
            this.tsbnAccountPasswordManage.Image = global::SolteTro.LR.Properties.Resources.FormForeColor;
            this.tsbnAccountPasswordManage.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbnAccountPasswordManage.Name = "tsbnAccountPasswordManage";
            this.tsbnAccountPasswordManage.Size = new System.Drawing.Size(23, 22);
            this.tsbnAccountPasswordManage.Text = "账号密码管理";
            this.tsbnAccountPasswordManage.Visible = false;
            this.tsbnAccountPasswordManage.Click += new System.EventHandler(this.tsbnAccountPasswordManage_Click);
            // 
            // tsbnNotifyTest
            // 
            this.tsbnNotifyTest.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbnNotifyTest.ForeColor = System.Drawing.Color.DodgerBlue;
            this.tsbnNotifyTest.Image = global::SolteTro.LR.Properties.Resources.basket_unknow;
            this.tsbnNotifyTest.ImageTransparentColor = System.Drawing.Color.Fuchsia;
            this.tsbnNotifyTest.Name = "tsbnNotifyTest";
            this.tsbnNotifyTest.Size = new System.Drawing.Size(23, 22);
            this.tsbnNotifyTest.Text = "微信警告";
            this.tsbnNotifyTest.Visible = false;
            this.tsbnNotifyTest.Click += new System.EventHandler(this.tsbnNotifyTest_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // tbbClose
            // 
            this.tbbClose.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.tbbClose.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tbbClose.ForeColor = System.Drawing.Color.DodgerBlue;
            this.tbbClose.Image = global::SolteTro.LR.Properties.Resources.WindowClose1;
            this.tbbClose.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbbClose.Name = "tbbClose";
            this.tbbClose.Size = new System.Drawing.Size(23, 22);
            this.tbbClose.Text = "关闭";
            this.tbbClose.Click += new System.EventHandler(this.tbbClose_Click);
            // 
            // ucBussinessInput
            // 
            this.ucBussinessInput.CacheDoTaskManage = null;
            this.ucBussinessInput.CurrentClientInFo = null;
            this.ucBussinessInput.CurrentOperationType = CRM.Models.DataOperationType.Add;
            this.ucBussinessInput.CurrentTaskConfig = null;
            this.ucBussinessInput.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucBussinessInput.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.ucBussinessInput.historyCacheDS = null;
            this.ucBussinessInput.htTel = null;
            this.ucBussinessInput.IsMain = true;
            this.ucBussinessInput.IsUseCurrentAccountForced = false;
            this.ucBussinessInput.Location = new System.Drawing.Point(348, 26);
            this.ucBussinessInput.Name = "ucBussinessInput";
            this.ucBussinessInput.Padding = new System.Windows.Forms.Padding(2, 0, 0, 0);
            this.ucBussinessInput.Size = new System.Drawing.Size(138, 159);
            this.ucBussinessInput.StayTime = null;
            this.ucBussinessInput.TabIndex = 4;
            this.ucBussinessInput.Text = "接待信息录入";
            this.ucBussinessInput.Visible = false;
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "01.jpg");
            this.imageList1.Images.SetKeyName(1, "02.jpg");
            // 
            // backgroundWorker1
            // 
            this.backgroundWorker1.WorkerReportsProgress = true;
            this.backgroundWorker1.WorkerSupportsCancellation = true;
            this.backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker1_DoWork);
            this.backgroundWorker1.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker1_RunWorkerCompleted);
            this.backgroundWorker1.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.backgroundWorker1_ProgressChanged);
            // 
            // WeiXinHistoryMessageView
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.ClientSize = new System.Drawing.Size(834, 501);
            this.Controls.Add(this.ucBussinessInput);
            this.Controls.Add(this.tcShow);
            this.Controls.Add(this.tspFormat);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "WeiXinHistoryMessageView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "WeiXinHistoryMessageView";
            this.Load += new System.EventHandler(this.WeiXinHistoryMessageView_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvMessage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.weiXinHistoryMessageViewBindingSource)).EndInit();
            this.tcShow.ResumeLayout(false);
            this.tpMessageBody.ResumeLayout(false);
            this.tpMessageDetail.ResumeLayout(false);
            this.tspFormat.ResumeLayout(false);
            this.tspFormat.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.WebBrowser wbMessageBody;
        private System.Windows.Forms.DataGridView dgvMessage;
        private System.Windows.Forms.TabControl tcShow;
        private System.Windows.Forms.TabPage tpMessageBody;
        private System.Windows.Forms.TabPage tpMessageDetail;
        private System.Windows.Forms.BindingSource weiXinHistoryMessageViewBindingSource;
        private System.Windows.Forms.ToolStrip tspFormat;
        private System.Windows.Forms.DataGridViewTextBoxColumn messageIdDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn weiXinMessageTypeDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn weiXinMessageTypeNameDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn sessionDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn messageHeadBodyDataGridViewTextBoxColumn;
        private System.Windows.Forms.ToolStripButton tbbSaveToFile;
        private System.Windows.Forms.ToolStripButton tbbOpenUrl;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripProgressBar toolStripProgressBar1;
        private System.Windows.Forms.ToolStripButton tbbTaskAdd;
        private CRM.Manage.UC.UCClientInFoMainPage ucBussinessInput;
        private System.Windows.Forms.ToolStripButton tbbClose;
        private ToolStripButton tsbnNotifyTest;
        private System.Windows.Forms.ImageList imageList1;
        private ToolStripButton tsbnAccountPasswordManage;
        private System.ComponentModel.BackgroundWorker backgroundWorker1;
        private ToolStripLabel toolStripLabel1;
        private ToolStripDropDownButton tbbTool;
        private ToolStripMenuItem tsmiStorageMessageBrowse;
        private ToolStripMenuItem tsmiWeiXinMessageXmlBrowse;
        private ToolStripSeparator toolStripSeparator2;
        private SaveFileDialog saveFileDialogMessageFile;

    }
}
