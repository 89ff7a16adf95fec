/*
 * Builds the tabbed page of child views, and wires the Load handler and a background worker that
 * loads client data.
 */
using CRM.Manage.UC.Module;
using CRM.Models;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using WeiXin.Models;

namespace CRM.Manage.UC
{
    public partial class UCClientInFoMainPage : CRM.Manage.UC.UCEditBase
    {
        /// <summary>
        /// Layout is suspended on each container first and resumed at the end, so docking and sizes
        /// apply in one pass.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            PagingParam pagingParam = new PagingParam();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(UCClientInFoMainPage));
            this.taskTab = new TabPage();
            this.taskInfoView = new UCClientTaskInFoView();
            this.extendTab = new TabPage();
            this.extendItemView = new UCExtendItemInFoView();
            this.appendixView = new UCAppendixManageView();
            this.clientInfoTab = new TabPage();
            this.closeButton = new Button();
            this.saveButton = new Button();
            this.tipLabel = new Label();
            this.clientInfoEdit = new UCClientInFoEdit();
            this.contactInfoView = new UCContactInFoView();
            this.contactTab = new TabPage();
            this.ucClientHistoryInFo = new UCClientHistoryInFoView();
            this.logTab = new TabPage();
            this.historyTab = new TabPage();
            this.tabPage4 = new TabPage();
            this.tabPage5 = new TabPage();
            this.tabControl = new TabControl();
            this.tabPage6 = new TabPage();
            this.browserTab = new TabPage();
            this.webBrowser = new WebBrowser();
            this.imageList = new ImageList(this.components);
            this.loadWorker = new BackgroundWorker();
            this.taskTab.SuspendLayout();
            this.extendTab.SuspendLayout();
            this.clientInfoTab.SuspendLayout();
            this.contactTab.SuspendLayout();
            this.logTab.SuspendLayout();
            this.historyTab.SuspendLayout();
            this.tabControl.SuspendLayout();
            this.browserTab.SuspendLayout();
            this.SuspendLayout();
            // 
            // taskTab
            // 
            this.taskTab.Controls.Add(this.taskInfoView);
            this.taskTab.Location = new Point(4, 23);
            this.taskTab.Name = "";
            this.taskTab.Padding = new Padding(3);
            this.taskTab.Size = new Size(619, 430);
            this.taskTab.TabIndex = 8;
            this.taskTab.Text = "";
            this.taskTab.UseVisualStyleBackColor = true;
            // 
            // taskInfoView
            // 
            this.taskInfoView.AccountInFo = null;
            this.taskInfoView.ClientInFo = null;
            this.taskInfoView.ContactInFo = null;
            this.taskInfoView.Dock = DockStyle.Fill;
            this.taskInfoView.Font = new Font("", 9f);
            this.taskInfoView.IsOnlyCanView = false;
            this.taskInfoView.Location = new Point(3, 3);
            this.taskInfoView.Name = "";
            pagingParam.PageIndex = 1;
            pagingParam.PageSize = 20;
            pagingParam.PageTotal = 1;
            pagingParam.RowTotal = 0;
            this.taskInfoView.PagingParam = pagingParam;
            this.taskInfoView.Size = new Size(613, 424);
            this.taskInfoView.TabIndex = 0;
            // 
            // extendTab
            // 
            this.extendTab.Controls.Add(this.extendItemView);
            this.extendTab.Location = new Point(4, 23);
            this.extendTab.Name = "";
            this.extendTab.Padding = new Padding(3);
            this.extendTab.Size = new Size(619, 430);
            this.extendTab.TabIndex = 10;
            this.extendTab.Text = "";
            this.extendTab.UseVisualStyleBackColor = true;
            // 
            // extendItemView
            // 
            this.extendItemView.DataType = ExtendDataType.Client;
            this.extendItemView.Dock = DockStyle.Fill;
            this.extendItemView.Font = new Font("", 9f);
            this.extendItemView.IsReadOnly = false;
            this.extendItemView.Location = new Point(3, 3);
            this.extendItemView.Name = "";
            this.extendItemView.RelationCode = null;
            this.extendItemView.Size = new Size(613, 424);
            this.extendItemView.TabIndex = 0;
            // 
            // appendixView
            // 
            this.appendixView.ConfigType = MediaFileConfigType.Default;
            this.appendixView.DataCode = null;
            this.appendixView.Dock = DockStyle.Fill;
            this.appendixView.Font = new Font("", 9f);
            this.appendixView.IsReadOnly = false;
            this.appendixView.Location = new Point(3, 3);
            this.appendixView.Name = "";
            this.appendixView.Size = new Size(613, 424);
            this.appendixView.TabIndex = 0;
            // 
            // clientInfoTab
            // 
            this.clientInfoTab.Controls.Add(this.closeButton);
            this.clientInfoTab.Controls.Add(this.saveButton);
            this.clientInfoTab.Controls.Add(this.tipLabel);
            this.clientInfoTab.Controls.Add(this.clientInfoEdit);
            this.clientInfoTab.Location = new Point(4, 23);
            this.clientInfoTab.Name = "";
            this.clientInfoTab.Padding = new Padding(3);
            this.clientInfoTab.Size = new Size(619, 430);
            this.clientInfoTab.TabIndex = 0;
            this.clientInfoTab.Text = "";
            this.clientInfoTab.UseVisualStyleBackColor = true;
            // 
            // closeButton
            // 
            this.closeButton.Enabled = false;
            this.closeButton.Image = (Image)resources.GetObject("");
            this.closeButton.ImageAlign = ContentAlignment.MiddleLeft;
            this.closeButton.Location = new Point(424, 392);
            this.closeButton.Name = "";
            this.closeButton.Size = new Size(87, 30);
            this.closeButton.TabIndex = 44;
            this.closeButton.Text = "";
            this.closeButton.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.closeButton.UseVisualStyleBackColor = true;
            // 
            // saveButton
            // 
            this.saveButton.Image = (Image)resources.GetObject("");
            this.saveButton.ImageAlign = ContentAlignment.MiddleLeft;
            this.saveButton.Location = new Point(523, 392);
            this.saveButton.Name = "";
            this.saveButton.Size = new Size(64, 30);
            this.saveButton.TabIndex = 42;
            this.saveButton.Text = "";
            this.saveButton.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.saveButton.UseVisualStyleBackColor = true;
            // 
            // tipLabel
            // 
            this.tipLabel.AutoSize = true;
            this.tipLabel.BackColor = Color.Red;
            this.tipLabel.ForeColor = Color.Yellow;
            this.tipLabel.Location = new Point(3, 394);
            this.tipLabel.Name = "";
            this.tipLabel.Padding = new Padding(5);
            this.tipLabel.Size = new Size(38, 24);
            this.tipLabel.TabIndex = 43;
            this.tipLabel.Text = "";
            // 
            // clientInfoEdit
            // 
            this.clientInfoEdit.AutoScroll = true;
            this.clientInfoEdit.BackColor = Color.White;
            this.clientInfoEdit.ClientInFo = null;
            this.clientInfoEdit.Dock = DockStyle.Top;
            this.clientInfoEdit.Font = new Font("", 9f);
            this.clientInfoEdit.IsBrowse = false;
            this.clientInfoEdit.IsMain = false;
            this.clientInfoEdit.IsReloadForced = false;
            this.clientInfoEdit.IsUseCurrentAccountForced = false;
            this.clientInfoEdit.Location = new Point(3, 3);
            this.clientInfoEdit.Name = "";
            this.clientInfoEdit.Size = new Size(613, 378);
            this.clientInfoEdit.TabIndex = 0;
            // 
            // contactInfoView
            // 
            this.contactInfoView.ClientInFo = null;
            this.contactInfoView.Dock = DockStyle.Fill;
            this.contactInfoView.Font = new Font("", 9f);
            this.contactInfoView.IsReadOnly = false;
            this.contactInfoView.Location = new Point(3, 3);
            this.contactInfoView.Name = "";
            this.contactInfoView.Size = new Size(613, 424);
            this.contactInfoView.TabIndex = 0;
            // 
            // contactTab
            // 
            this.contactTab.Controls.Add(this.contactInfoView);
            this.contactTab.Location = new Point(4, 23);
            this.contactTab.Name = "";
            this.contactTab.Padding = new Padding(3);
            this.contactTab.Size = new Size(619, 430);
            this.contactTab.TabIndex = 9;
            this.contactTab.Text = "";
            this.contactTab.UseVisualStyleBackColor = true;
            // 
            // ucClientHistoryInFo
            // 
            this.ucClientHistoryInFo.ClientInFo = null;
            this.ucClientHistoryInFo.Dock = DockStyle.Fill;
            this.ucClientHistoryInFo.Font = new Font("", 9f);
            this.ucClientHistoryInFo.Location = new Point(3, 3);
            this.ucClientHistoryInFo.Name = "";
            this.ucClientHistoryInFo.Size = new Size(613, 424);
            this.ucClientHistoryInFo.TabIndex = 0;
            // 
            // logTab
            // 
            this.logTab.Controls.Add(this.appendixView);
            this.logTab.Location = new Point(4, 23);
            this.logTab.Name = "";
            this.logTab.Padding = new Padding(3);
            this.logTab.Size = new Size(619, 430);
            this.logTab.TabIndex = 7;
            this.logTab.Text = "";
            this.logTab.UseVisualStyleBackColor = true;
            // 
            // historyTab
            // 
            this.historyTab.Controls.Add(this.ucClientHistoryInFo);
            this.historyTab.Location = new Point(4, 23);
            this.historyTab.Name = "";
            this.historyTab.Padding = new Padding(3);
            this.historyTab.Size = new Size(619, 430);
            this.historyTab.TabIndex = 3;
            this.historyTab.Text = "";
            this.historyTab.UseVisualStyleBackColor = true;
            // 
            // tabPage4
            // 
            this.tabPage4.Location = new Point(4, 23);
            this.tabPage4.Name = "";
            this.tabPage4.Padding = new Padding(3);
            this.tabPage4.Size = new Size(619, 430);
            this.tabPage4.TabIndex = 4;
            this.tabPage4.Text = "";
            this.tabPage4.UseVisualStyleBackColor = true;
            // 
            // tabPage5
            // 
            this.tabPage5.Location = new Point(4, 23);
            this.tabPage5.Name = "";
            this.tabPage5.Padding = new Padding(3);
            this.tabPage5.Size = new Size(619, 430);
            this.tabPage5.TabIndex = 5;
            this.tabPage5.Text = "";
            this.tabPage5.UseVisualStyleBackColor = true;
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.clientInfoTab);
            this.tabControl.Controls.Add(this.taskTab);
            this.tabControl.Controls.Add(this.extendTab);
            this.tabControl.Controls.Add(this.contactTab);
            this.tabControl.Controls.Add(this.logTab);
            this.tabControl.Controls.Add(this.historyTab);
            this.tabControl.Controls.Add(this.tabPage4);
            this.tabControl.Controls.Add(this.tabPage5);
            this.tabControl.Controls.Add(this.tabPage6);
            this.tabControl.Controls.Add(this.browserTab);
            this.tabControl.Dock = DockStyle.Fill;
            this.tabControl.Location = new Point(0, 0);
            this.tabControl.Name = "";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new Size(627, 457);
            this.tabControl.TabIndex = 41;
            // 
            // tabPage6
            // 
            this.tabPage6.Location = new Point(4, 23);
            this.tabPage6.Name = "";
            this.tabPage6.Padding = new Padding(3);
            this.tabPage6.Size = new Size(619, 430);
            this.tabPage6.TabIndex = 6;
            this.tabPage6.Text = "";
            this.tabPage6.UseVisualStyleBackColor = true;
            // 
            // browserTab
            // 
            this.browserTab.Controls.Add(this.webBrowser);
            this.browserTab.Location = new Point(4, 23);
            this.browserTab.Name = "";
            this.browserTab.Padding = new Padding(3);
            this.browserTab.Size = new Size(619, 430);
            this.browserTab.TabIndex = 11;
            this.browserTab.Text = "";
            this.browserTab.UseVisualStyleBackColor = true;
            // 
            // webBrowser
            // 
            this.webBrowser.Dock = DockStyle.Fill;
            this.webBrowser.Location = new Point(3, 3);
            this.webBrowser.MinimumSize = new Size(20, 20);
            this.webBrowser.Name = "";
            this.webBrowser.Size = new Size(613, 424);
            this.webBrowser.TabIndex = 0;
            // 
            // imageList
            // 
            this.imageList.ImageStream = (ImageListStreamer)resources.GetObject("");
            this.imageList.TransparentColor = Color.Transparent;
            if (this.imageList.Images.Count > 2) { // its images are not in the repo (empty .resx): no keys to name
            this.imageList.Images.SetKeyName(0, "");
            this.imageList.Images.SetKeyName(1, "");
            this.imageList.Images.SetKeyName(2, "");
            }
            // 
            // loadWorker
            // 
            this.loadWorker.DoWork += new DoWorkEventHandler(this.LoadClientInFo);
            this.loadWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.LoadClientInFoCompleted);
            // 
            // UCClientInFoMainPage
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.White;
            this.Controls.Add(this.tabControl);
            this.Margin = new Padding(1);
            this.Name = "";
            this.Size = new Size(627, 457);
            this.Load += new EventHandler(this.UCClientInFoMainPage_Load);
            this.taskTab.ResumeLayout(false);
            this.extendTab.ResumeLayout(false);
            this.clientInfoTab.ResumeLayout(false);
            this.clientInfoTab.PerformLayout();
            this.contactTab.ResumeLayout(false);
            this.logTab.ResumeLayout(false);
            this.historyTab.ResumeLayout(false);
            this.tabControl.ResumeLayout(false);
            this.browserTab.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
