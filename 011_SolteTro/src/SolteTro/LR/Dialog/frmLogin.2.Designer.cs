using System;
using System.Windows.Forms;

namespace SolteTro.LR.Dialog
{
	/// <summary>
	/// frmLogin の概要の説明です。
	/// </summary>
	public partial class frmLogin : System.Windows.Forms.Form
	{
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmLogin));
			this.timer1 = new System.Windows.Forms.Timer(this.components);
			this.backgroundWorker2 = new System.ComponentModel.BackgroundWorker();
			this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
			this.lblMsg = new System.Windows.Forms.Label();
			this.btnClose = new System.Windows.Forms.Button();
			this.btnDown = new System.Windows.Forms.Button();
			this.llblPasswordChange = new System.Windows.Forms.LinkLabel();
			this.panel2 = new System.Windows.Forms.Panel();
			this.checkBox1 = new System.Windows.Forms.CheckBox();
			this.cboTenCdA = new SolteTro.LR.UserControls.ImageCombox();
			this.pswLoginPassword = new SolteTro.LR.UserControls.ImageTextBox();
			this.txtPassword = new SolteTro.LR.UserControls.ImageTextBox();
			this.txtLoginPassword = new SolteTro.LR.UserControls.ImageTextBox();
			this.btnLogin = new SolteTro.LR.UserControls.NoBorderButton();
			this.lnkNews = new System.Windows.Forms.LinkLabel();
			this.lnkOtherTenCd = new System.Windows.Forms.LinkLabel();
			this.chkDefault = new System.Windows.Forms.CheckBox();
			this.info_center = new System.Windows.Forms.PictureBox();
			this.lnkClose2 = new System.Windows.Forms.LinkLabel();
			this.lblTenCdA = new System.Windows.Forms.Label();
			this.progressBar = new System.Windows.Forms.ProgressBar();
			this.panel1 = new System.Windows.Forms.Panel();
			this.btnCdUpdate = new SolteTro.LR.UserControls.NoBorderButton();
			this.txtTenCdA = new SolteTro.LR.UserControls.ImageTextBox();
			this.txtLoginUserID = new SolteTro.LR.UserControls.ImageTextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.noBorderButton1 = new SolteTro.LR.UserControls.NoBorderButton();
			this.pnlNews = new System.Windows.Forms.Panel();
			this.noBorderButton2 = new SolteTro.LR.UserControls.NoBorderButton();
			this.qrCodeToLogin1 = new SolteTro.LR.UserControls.QRCodeToLogin();
			this.noBorderButton3 = new SolteTro.LR.UserControls.NoBorderButton();
			this.label3 = new System.Windows.Forms.Label();
			this.PictPassword = new System.Windows.Forms.PictureBox();
			this.lblTransMemo = new System.Windows.Forms.Label();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.label2 = new System.Windows.Forms.Label();
			this.pict_login = new System.Windows.Forms.PictureBox();
			this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.すべてのデバイスを削除ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.B_O = new System.Windows.Forms.Panel();
			this.button1 = new System.Windows.Forms.Button();
			this.imgOfflineMode = new System.Windows.Forms.PictureBox();
			this.imgNeedVersionup = new System.Windows.Forms.PictureBox();
			this.picNews = new System.Windows.Forms.PictureBox();
			this.pictProgram = new System.Windows.Forms.PictureBox();
			this.pictLoginUser = new System.Windows.Forms.PictureBox();
			this.btnMinimize = new System.Windows.Forms.Button();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.tabCONTROLS = new SolteTro.LR.UserControls.LoginTab();
			this.btnLogout = new SolteTro.LR.UserControls.NoBorderButton();
			this.backgroundWorker3 = new System.ComponentModel.BackgroundWorker();
			this.panel2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize) (this.info_center)).BeginInit();
			this.panel1.SuspendLayout();
			this.pnlNews.SuspendLayout();
			((System.ComponentModel.ISupportInitialize) (this.PictPassword)).BeginInit();
			((System.ComponentModel.ISupportInitialize) (this.pictureBox1)).BeginInit();
			((System.ComponentModel.ISupportInitialize) (this.pict_login)).BeginInit();
			this.contextMenuStrip1.SuspendLayout();
			this.B_O.SuspendLayout();
			((System.ComponentModel.ISupportInitialize) (this.imgOfflineMode)).BeginInit();
			((System.ComponentModel.ISupportInitialize) (this.imgNeedVersionup)).BeginInit();
			((System.ComponentModel.ISupportInitialize) (this.picNews)).BeginInit();
			((System.ComponentModel.ISupportInitialize) (this.pictProgram)).BeginInit();
			((System.ComponentModel.ISupportInitialize) (this.pictLoginUser)).BeginInit();
			this.SuspendLayout();
			//
			// timer1
			//
			this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
			//
			// backgroundWorker2
			//
			this.backgroundWorker2.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker2_DoWork);
			this.backgroundWorker2.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker2_RunWorkerCompleted);
			//
			// backgroundWorker1
			//
			this.backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker1_DoWork);
			this.backgroundWorker1.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker1_RunWorkerCompleted);
			//
			// lblMsg
			//
			this.lblMsg.AccessibleDescription = null;
			this.lblMsg.AccessibleName = null;
			resources.ApplyResources(this.lblMsg, "lblMsg");
			this.lblMsg.BackColor = System.Drawing.Color.Red;
			this.lblMsg.ForeColor = System.Drawing.Color.White;
			this.lblMsg.Name = "lblMsg";
			this.toolTip1.SetToolTip(this.lblMsg, resources.GetString("lblMsg.ToolTip"));
			//
			// btnClose
			//
			this.btnClose.AccessibleDescription = null;
			this.btnClose.AccessibleName = null;
			resources.ApplyResources(this.btnClose, "btnClose");
			this.btnClose.BackgroundImage = null;
			this.btnClose.Font = null;
			this.btnClose.Name = "btnClose";
			this.btnClose.TabStop = false;
			this.toolTip1.SetToolTip(this.btnClose, resources.GetString("btnClose.ToolTip"));
			this.btnClose.UseVisualStyleBackColor = true;
			this.btnClose.Click += new System.EventHandler(this.close_Click);
			//
			// btnDown
			//
			this.btnDown.AccessibleDescription = null;
			this.btnDown.AccessibleName = null;
			resources.ApplyResources(this.btnDown, "btnDown");
			this.btnDown.BackgroundImage = null;
			this.btnDown.Font = null;
			this.btnDown.Name = "btnDown";
			this.btnDown.TabStop = false;
			this.toolTip1.SetToolTip(this.btnDown, resources.GetString("btnDown.ToolTip"));
			this.btnDown.UseVisualStyleBackColor = true;
			this.btnDown.Click += new System.EventHandler(this.btnDown_Click);
			//
			// llblPasswordChange
			//
			this.llblPasswordChange.AccessibleDescription = null;
			this.llblPasswordChange.AccessibleName = null;
			resources.ApplyResources(this.llblPasswordChange, "llblPasswordChange");
			this.llblPasswordChange.Font = null;
			this.llblPasswordChange.Name = "llblPasswordChange";
			this.llblPasswordChange.TabStop = true;
			this.toolTip1.SetToolTip(this.llblPasswordChange, resources.GetString("llblPasswordChange.ToolTip"));
			this.llblPasswordChange.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llblPasswordChange_LinkClicked);
			//
			// panel2
			//
			this.panel2.AccessibleDescription = null;
			this.panel2.AccessibleName = null;
			resources.ApplyResources(this.panel2, "panel2");
			this.panel2.BackgroundImage = null;
			this.panel2.Controls.Add(this.checkBox1);
			this.panel2.Controls.Add(this.cboTenCdA);
			this.panel2.Controls.Add(this.pswLoginPassword);
			this.panel2.Controls.Add(this.txtPassword);
			this.panel2.Controls.Add(this.txtLoginPassword);
			this.panel2.Controls.Add(this.btnLogin);
			this.panel2.Controls.Add(this.lnkNews);
			this.panel2.Controls.Add(this.lnkOtherTenCd);
			this.panel2.Controls.Add(this.chkDefault);
			this.panel2.Font = null;
			this.panel2.Name = "panel2";
			this.toolTip1.SetToolTip(this.panel2, resources.GetString("panel2.ToolTip"));
			//
			// checkBox1
			//
			this.checkBox1.AccessibleDescription = null;
			this.checkBox1.AccessibleName = null;
			resources.ApplyResources(this.checkBox1, "checkBox1");
			this.checkBox1.BackgroundImage = null;
			this.checkBox1.Font = null;
			this.checkBox1.Name = "checkBox1";
			this.checkBox1.TabStop = false;
			this.toolTip1.SetToolTip(this.checkBox1, resources.GetString("checkBox1.ToolTip"));
			this.checkBox1.UseVisualStyleBackColor = true;
			//
			// cboTenCdA
			//
			this.cboTenCdA.AccessibleDescription = null;
			this.cboTenCdA.AccessibleName = null;
			resources.ApplyResources(this.cboTenCdA, "cboTenCdA");
			this.cboTenCdA.BackgroundImage = null;
			this.cboTenCdA.Size = new System.Drawing.Size(240, 30);
			this.cboTenCdA.BackColor = System.Drawing.Color.White;
			this.cboTenCdA.Font = null;
			this.cboTenCdA.ForeColor = System.Drawing.Color.Black;
			this.cboTenCdA.Name = "cboTenCdA";
			this.toolTip1.SetToolTip(this.cboTenCdA, resources.GetString("cboTenCdA.ToolTip"));
			//
			// pswLoginPassword
			//
			this.pswLoginPassword.AccessibleDescription = null;
			this.pswLoginPassword.AccessibleName = null;
			resources.ApplyResources(this.pswLoginPassword, "pswLoginPassword");
			this.pswLoginPassword.BackColor = System.Drawing.Color.White;
			this.pswLoginPassword.BackgroundImage = null;
			this.pswLoginPassword.Description = null;
			this.pswLoginPassword.Size = new System.Drawing.Size(240, 30);
			this.pswLoginPassword.IsByte = false;
			this.pswLoginPassword.Font = null;
			this.pswLoginPassword.ErrorMessage = null;
			this.pswLoginPassword.IsNecessary = true;
			this.pswLoginPassword.ForeColor = System.Drawing.Color.Black;
			this.pswLoginPassword.Name = "pswLoginPassword";
			this.pswLoginPassword.IsNumeric = false;
			this.toolTip1.SetToolTip(this.pswLoginPassword, resources.GetString("pswLoginPassword.ToolTip"));
			//
			// txtPassword
			//
			this.txtPassword.AccessibleDescription = null;
			this.txtPassword.AccessibleName = null;
			resources.ApplyResources(this.txtPassword, "txtPassword");
			this.txtPassword.BackColor = System.Drawing.Color.White;
			this.txtPassword.BackgroundImage = null;
			this.txtPassword.Description = null;
			this.txtPassword.Size = new System.Drawing.Size(240, 30);
			this.txtPassword.IsByte = false;
			this.txtPassword.Font = null;
			this.txtPassword.ErrorMessage = null;
			this.txtPassword.IsNecessary = false;
			this.txtPassword.ForeColor = System.Drawing.Color.Black;
			this.txtPassword.Name = "txtPassword";
			this.txtPassword.IsNumeric = false;
			this.toolTip1.SetToolTip(this.txtPassword, resources.GetString("txtPassword.ToolTip"));
			//
			// txtLoginPassword
			//
			this.txtLoginPassword.AccessibleDescription = null;
			this.txtLoginPassword.AccessibleName = null;
			resources.ApplyResources(this.txtLoginPassword, "txtLoginPassword");
			this.txtLoginPassword.BackColor = System.Drawing.Color.White;
			this.txtLoginPassword.BackgroundImage = null;
			this.txtLoginPassword.Description = null;
			this.txtLoginPassword.Size = new System.Drawing.Size(240, 30);
			this.txtLoginPassword.IsByte = false;
			this.txtLoginPassword.Font = null;
			this.txtLoginPassword.ErrorMessage = null;
			this.txtLoginPassword.IsNecessary = false;
			this.txtLoginPassword.ForeColor = System.Drawing.Color.Black;
			this.txtLoginPassword.Name = "txtLoginPassword";
			this.txtLoginPassword.IsNumeric = true;
			this.toolTip1.SetToolTip(this.txtLoginPassword, resources.GetString("txtLoginPassword.ToolTip"));
			this.txtLoginPassword.MouseEnter += new System.EventHandler(this.txtLoginPassword_MouseEnter);
			this.txtLoginPassword.MouseLeave += new System.EventHandler(this.txtLoginPassword_MouseLeave);
			//
			// btnLogin
			//
			this.btnLogin.AccessibleDescription = null;
			this.btnLogin.AccessibleName = null;
			resources.ApplyResources(this.btnLogin, "btnLogin");
			this.btnLogin.BackgroundImage = Properties.Resources.btn_login;
			this.btnLogin.FlatAppearance.BorderColor = System.Drawing.Color.White;
			this.btnLogin.FlatAppearance.BorderSize = 0;
			this.btnLogin.FlatAppearance.CheckedBackColor = System.Drawing.Color.White;
			this.btnLogin.FlatAppearance.MouseDownBackColor = System.Drawing.Color.White;
			this.btnLogin.FlatAppearance.MouseOverBackColor = System.Drawing.Color.White;
			this.btnLogin.ForeColor = System.Drawing.Color.White;
			this.btnLogin.Name = "btnLogin";
			this.toolTip1.SetToolTip(this.btnLogin, resources.GetString("btnLogin.ToolTip"));
			this.btnLogin.UseVisualStyleBackColor = true;
			this.btnLogin.MouseEnter += new System.EventHandler(this.loginButton_MouseEnter);
			this.btnLogin.Click += new System.EventHandler(this.commonButton_Click);
			this.btnLogin.MouseLeave += new System.EventHandler(this.loginButton_MouseLeave);
			//
			// lnkNews
			//
			this.lnkNews.AccessibleDescription = null;
			this.lnkNews.AccessibleName = null;
			resources.ApplyResources(this.lnkNews, "lnkNews");
			this.lnkNews.Font = null;
			this.lnkNews.Name = "lnkNews";
			this.lnkNews.TabStop = true;
			this.toolTip1.SetToolTip(this.lnkNews, resources.GetString("lnkNews.ToolTip"));
			this.lnkNews.Click += new System.EventHandler(this.lnkNews_Click);
			//
			// lnkOtherTenCd
			//
			this.lnkOtherTenCd.AccessibleDescription = null;
			this.lnkOtherTenCd.AccessibleName = null;
			resources.ApplyResources(this.lnkOtherTenCd, "lnkOtherTenCd");
			this.lnkOtherTenCd.Font = null;
			this.lnkOtherTenCd.Name = "lnkOtherTenCd";
			this.lnkOtherTenCd.TabStop = true;
			this.toolTip1.SetToolTip(this.lnkOtherTenCd, resources.GetString("lnkOtherTenCd.ToolTip"));
			this.lnkOtherTenCd.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkOtherTenCd_LinkClicked);
			//
			// chkDefault
			//
			this.chkDefault.AccessibleDescription = null;
			this.chkDefault.AccessibleName = null;
			resources.ApplyResources(this.chkDefault, "chkDefault");
			this.chkDefault.BackgroundImage = null;
			this.chkDefault.Font = null;
			this.chkDefault.Name = "chkDefault";
			this.chkDefault.TabStop = false;
			this.toolTip1.SetToolTip(this.chkDefault, resources.GetString("chkDefault.ToolTip"));
			this.chkDefault.UseVisualStyleBackColor = true;
			//
			// info_center
			//
			this.info_center.AccessibleDescription = null;
			this.info_center.AccessibleName = null;
			resources.ApplyResources(this.info_center, "info_center");
			this.info_center.BackgroundImage = Properties.Resources.info_center;
			this.info_center.Font = null;
			this.info_center.ImageLocation = null;
			this.info_center.Name = "info_center";
			this.info_center.TabStop = false;
			this.info_center.Tag = "1";
			this.toolTip1.SetToolTip(this.info_center, resources.GetString("info_center.ToolTip"));
			this.info_center.MouseEnter += new System.EventHandler(this.info_center_MouseEnter);
			this.info_center.Click += new System.EventHandler(this.notice_Click);
			this.info_center.MouseLeave += new System.EventHandler(this.info_center_MouseLeave);
			//
			// lnkClose2
			//
			this.lnkClose2.AccessibleDescription = null;
			this.lnkClose2.AccessibleName = null;
			resources.ApplyResources(this.lnkClose2, "lnkClose2");
			this.lnkClose2.Font = null;
			this.lnkClose2.Name = "lnkClose2";
			this.lnkClose2.TabStop = true;
			this.toolTip1.SetToolTip(this.lnkClose2, resources.GetString("lnkClose2.ToolTip"));
			this.lnkClose2.Click += new System.EventHandler(this.close_Click);
			//
			// lblTenCdA
			//
			this.lblTenCdA.AccessibleDescription = null;
			this.lblTenCdA.AccessibleName = null;
			resources.ApplyResources(this.lblTenCdA, "lblTenCdA");
			this.lblTenCdA.Name = "lblTenCdA";
			this.toolTip1.SetToolTip(this.lblTenCdA, resources.GetString("lblTenCdA.ToolTip"));
			//
			// progressBar
			//
			this.progressBar.AccessibleDescription = null;
			this.progressBar.AccessibleName = null;
			resources.ApplyResources(this.progressBar, "progressBar");
			this.progressBar.BackgroundImage = null;
			this.progressBar.Font = null;
			this.progressBar.Name = "progressBar";
			this.toolTip1.SetToolTip(this.progressBar, resources.GetString("progressBar.ToolTip"));
			//
			// panel1
			//
			this.panel1.AccessibleDescription = null;
			this.panel1.AccessibleName = null;
			resources.ApplyResources(this.panel1, "panel1");
			this.panel1.BackgroundImage = null;
			this.panel1.Controls.Add(this.btnCdUpdate);
			this.panel1.Controls.Add(this.txtTenCdA);
			this.panel1.Controls.Add(this.txtLoginUserID);
			this.panel1.Controls.Add(this.label1);
			this.panel1.Controls.Add(this.noBorderButton1);
			this.panel1.Font = null;
			this.panel1.Name = "panel1";
			this.toolTip1.SetToolTip(this.panel1, resources.GetString("panel1.ToolTip"));
			//
			// btnCdUpdate
			//
			this.btnCdUpdate.AccessibleDescription = null;
			this.btnCdUpdate.AccessibleName = null;
			resources.ApplyResources(this.btnCdUpdate, "btnCdUpdate");
			this.btnCdUpdate.BackColor = System.Drawing.Color.White;
			this.btnCdUpdate.BackgroundImage = null;
			this.btnCdUpdate.FlatAppearance.BorderColor = System.Drawing.Color.White;
			this.btnCdUpdate.FlatAppearance.BorderSize = 0;
			this.btnCdUpdate.FlatAppearance.CheckedBackColor = System.Drawing.Color.White;
			this.btnCdUpdate.FlatAppearance.MouseDownBackColor = System.Drawing.Color.White;
			this.btnCdUpdate.FlatAppearance.MouseOverBackColor = System.Drawing.Color.White;
			this.btnCdUpdate.Image = Properties.Resources.btn_blank;
			this.btnCdUpdate.Name = "btnCdUpdate";
			this.toolTip1.SetToolTip(this.btnCdUpdate, resources.GetString("btnCdUpdate.ToolTip"));
			this.btnCdUpdate.UseVisualStyleBackColor = false;
			this.btnCdUpdate.MouseEnter += new System.EventHandler(this.btnCdUpdate_MouseEnter);
			this.btnCdUpdate.Click += new System.EventHandler(this.btnCdUpdate_Click);
			this.btnCdUpdate.MouseLeave += new System.EventHandler(this.btnCdUpdate_MouseLeave);
			//
			// txtTenCdA
			//
			this.txtTenCdA.AccessibleDescription = null;
			this.txtTenCdA.AccessibleName = null;
			resources.ApplyResources(this.txtTenCdA, "txtTenCdA");
			this.txtTenCdA.BackColor = System.Drawing.Color.White;
			this.txtTenCdA.BackgroundImage = null;
			this.txtTenCdA.Description = null;
			this.txtTenCdA.Size = new System.Drawing.Size(240, 30);
			this.txtTenCdA.IsByte = false;
			this.txtTenCdA.Font = null;
			this.txtTenCdA.ErrorMessage = null;
			this.txtTenCdA.IsNecessary = false;
			this.txtTenCdA.ForeColor = System.Drawing.Color.Black;
			this.txtTenCdA.Name = "txtTenCdA";
			this.txtTenCdA.IsNumeric = false;
			this.toolTip1.SetToolTip(this.txtTenCdA, resources.GetString("txtTenCdA.ToolTip"));
			//
			// txtLoginUserID
			//
			this.txtLoginUserID.AccessibleDescription = null;
			this.txtLoginUserID.AccessibleName = null;
			resources.ApplyResources(this.txtLoginUserID, "txtLoginUserID");
			this.txtLoginUserID.BackColor = System.Drawing.Color.White;
			this.txtLoginUserID.BackgroundImage = null;
			this.txtLoginUserID.Description = null;
			this.txtLoginUserID.Size = new System.Drawing.Size(240, 35);
			this.txtLoginUserID.IsByte = false;
			this.txtLoginUserID.Font = null;
			this.txtLoginUserID.ErrorMessage = null;
			this.txtLoginUserID.IsNecessary = false;
			this.txtLoginUserID.ForeColor = System.Drawing.Color.Black;
			this.txtLoginUserID.Name = "txtLoginUserID";
			this.txtLoginUserID.IsNumeric = false;
			this.toolTip1.SetToolTip(this.txtLoginUserID, resources.GetString("txtLoginUserID.ToolTip"));
			//
			// label1
			//
			this.label1.AccessibleDescription = null;
			this.label1.AccessibleName = null;
			resources.ApplyResources(this.label1, "label1");
			this.label1.ForeColor = System.Drawing.Color.Black;
			this.label1.Name = "label1";
			this.toolTip1.SetToolTip(this.label1, resources.GetString("label1.ToolTip"));
			//
			// noBorderButton1
			//
			this.noBorderButton1.AccessibleDescription = null;
			this.noBorderButton1.AccessibleName = null;
			resources.ApplyResources(this.noBorderButton1, "noBorderButton1");
			this.noBorderButton1.BackgroundImage = Properties.Resources.btn_login;
			this.noBorderButton1.FlatAppearance.BorderColor = System.Drawing.Color.White;
			this.noBorderButton1.FlatAppearance.BorderSize = 0;
			this.noBorderButton1.FlatAppearance.CheckedBackColor = System.Drawing.Color.White;
			this.noBorderButton1.FlatAppearance.MouseDownBackColor = System.Drawing.Color.White;
			this.noBorderButton1.FlatAppearance.MouseOverBackColor = System.Drawing.Color.White;
			this.noBorderButton1.ForeColor = System.Drawing.Color.White;
			this.noBorderButton1.Name = "noBorderButton1";
			this.toolTip1.SetToolTip(this.noBorderButton1, resources.GetString("noBorderButton1.ToolTip"));
			this.noBorderButton1.UseVisualStyleBackColor = true;
			this.noBorderButton1.MouseEnter += new System.EventHandler(this.loginButton_MouseEnter);
			this.noBorderButton1.Click += new System.EventHandler(this.noBorderButton1_Click);
			this.noBorderButton1.MouseLeave += new System.EventHandler(this.loginButton_MouseLeave);
			//
			// pnlNews
			//
			this.pnlNews.AccessibleDescription = null;
			this.pnlNews.AccessibleName = null;
			resources.ApplyResources(this.pnlNews, "pnlNews");
			this.pnlNews.BackgroundImage = null;
			this.pnlNews.Controls.Add(this.noBorderButton2);
			this.pnlNews.Controls.Add(this.qrCodeToLogin1);
			this.pnlNews.Controls.Add(this.noBorderButton3);
			this.pnlNews.Controls.Add(this.label3);
			this.pnlNews.Controls.Add(this.PictPassword);
			this.pnlNews.Font = null;
			this.pnlNews.Name = "pnlNews";
			this.toolTip1.SetToolTip(this.pnlNews, resources.GetString("pnlNews.ToolTip"));
			//
			// noBorderButton2
			//
			this.noBorderButton2.AccessibleDescription = null;
			this.noBorderButton2.AccessibleName = null;
			resources.ApplyResources(this.noBorderButton2, "noBorderButton2");
			this.noBorderButton2.BackColor = System.Drawing.Color.White;
			this.noBorderButton2.BackgroundImage = null;
			this.noBorderButton2.FlatAppearance.BorderColor = System.Drawing.Color.White;
			this.noBorderButton2.FlatAppearance.BorderSize = 0;
			this.noBorderButton2.FlatAppearance.CheckedBackColor = System.Drawing.Color.White;
			this.noBorderButton2.FlatAppearance.MouseDownBackColor = System.Drawing.Color.White;
			this.noBorderButton2.FlatAppearance.MouseOverBackColor = System.Drawing.Color.White;
			this.noBorderButton2.Image = Properties.Resources.btn_blank;
			this.noBorderButton2.Name = "noBorderButton2";
			this.toolTip1.SetToolTip(this.noBorderButton2, resources.GetString("noBorderButton2.ToolTip"));
			this.noBorderButton2.UseVisualStyleBackColor = false;
			this.noBorderButton2.MouseEnter += new System.EventHandler(this.noBorderButton2_MouseEnter);
			this.noBorderButton2.Click += new System.EventHandler(this.noBorderButton2_Click);
			this.noBorderButton2.MouseLeave += new System.EventHandler(this.noBorderButton2_MouseLeave);
			//
			// qrCodeToLogin1
			//
			this.qrCodeToLogin1.AccessibleDescription = null;
			this.qrCodeToLogin1.AccessibleName = null;
			resources.ApplyResources(this.qrCodeToLogin1, "qrCodeToLogin1");
			this.qrCodeToLogin1.BackgroundImage = null;
			this.qrCodeToLogin1.Size = new System.Drawing.Size(110, 110);
			this.qrCodeToLogin1.Name = "qrCodeToLogin1";
			this.qrCodeToLogin1.Tag = "1";
			this.toolTip1.SetToolTip(this.qrCodeToLogin1, resources.GetString("qrCodeToLogin1.ToolTip"));
			//
			// noBorderButton3
			//
			this.noBorderButton3.AccessibleDescription = null;
			this.noBorderButton3.AccessibleName = null;
			resources.ApplyResources(this.noBorderButton3, "noBorderButton3");
			this.noBorderButton3.BackColor = System.Drawing.Color.White;
			this.noBorderButton3.BackgroundImage = null;
			this.noBorderButton3.FlatAppearance.BorderColor = System.Drawing.Color.White;
			this.noBorderButton3.FlatAppearance.BorderSize = 0;
			this.noBorderButton3.FlatAppearance.CheckedBackColor = System.Drawing.Color.White;
			this.noBorderButton3.FlatAppearance.MouseDownBackColor = System.Drawing.Color.White;
			this.noBorderButton3.FlatAppearance.MouseOverBackColor = System.Drawing.Color.White;
			this.noBorderButton3.Image = Properties.Resources.btn_close;
			this.noBorderButton3.Name = "noBorderButton3";
			this.toolTip1.SetToolTip(this.noBorderButton3, resources.GetString("noBorderButton3.ToolTip"));
			this.noBorderButton3.UseVisualStyleBackColor = false;
			this.noBorderButton3.MouseEnter += new System.EventHandler(this.noBorderButton3_MouseEnter);
			this.noBorderButton3.Click += new System.EventHandler(this.noBorderButton3_Click);
			this.noBorderButton3.MouseLeave += new System.EventHandler(this.noBorderButton3_MouseLeave);
			//
			// label3
			//
			this.label3.AccessibleDescription = null;
			this.label3.AccessibleName = null;
			resources.ApplyResources(this.label3, "label3");
			this.label3.ForeColor = System.Drawing.Color.Black;
			this.label3.Name = "label3";
			this.toolTip1.SetToolTip(this.label3, resources.GetString("label3.ToolTip"));
			//
			// PictPassword
			//
			this.PictPassword.AccessibleDescription = null;
			this.PictPassword.AccessibleName = null;
			resources.ApplyResources(this.PictPassword, "PictPassword");
			this.PictPassword.BackgroundImage = Properties.Resources.pict_password;
			this.PictPassword.Font = null;
			this.PictPassword.ImageLocation = null;
			this.PictPassword.Name = "PictPassword";
			this.PictPassword.TabStop = false;
			this.toolTip1.SetToolTip(this.PictPassword, resources.GetString("PictPassword.ToolTip"));
			//
			// lblTransMemo
			//
			this.lblTransMemo.AccessibleDescription = null;
			this.lblTransMemo.AccessibleName = null;
			resources.ApplyResources(this.lblTransMemo, "lblTransMemo");
			this.lblTransMemo.Name = "lblTransMemo";
			this.toolTip1.SetToolTip(this.lblTransMemo, resources.GetString("lblTransMemo.ToolTip"));
			//
			// pictureBox1
			//
			this.pictureBox1.AccessibleDescription = null;
			this.pictureBox1.AccessibleName = null;
			resources.ApplyResources(this.pictureBox1, "pictureBox1");
			this.pictureBox1.BackgroundImage = null;
			this.pictureBox1.Font = null;
			this.pictureBox1.Image = Properties.Resources.login_image;
			this.pictureBox1.ImageLocation = null;
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.TabStop = false;
			this.toolTip1.SetToolTip(this.pictureBox1, resources.GetString("pictureBox1.ToolTip"));
			//
			// label2
			//
			this.label2.AccessibleDescription = null;
			this.label2.AccessibleName = null;
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			this.toolTip1.SetToolTip(this.label2, resources.GetString("label2.ToolTip"));
			//
			// pict_login
			//
			this.pict_login.AccessibleDescription = null;
			this.pict_login.AccessibleName = null;
			resources.ApplyResources(this.pict_login, "pict_login");
			this.pict_login.BackgroundImage = null;
			this.pict_login.Font = null;
			this.pict_login.Image = Properties.Resources.pict_login;
			this.pict_login.ImageLocation = null;
			this.pict_login.Name = "pict_login";
			this.pict_login.TabStop = false;
			this.toolTip1.SetToolTip(this.pict_login, resources.GetString("pict_login.ToolTip"));
			//
			// contextMenuStrip1
			//
			this.contextMenuStrip1.AccessibleDescription = null;
			this.contextMenuStrip1.AccessibleName = null;
			resources.ApplyResources(this.contextMenuStrip1, "contextMenuStrip1");
			this.contextMenuStrip1.BackgroundImage = null;
			this.contextMenuStrip1.Font = null;
			this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.すべてのデバイスを削除ToolStripMenuItem});
			this.contextMenuStrip1.Name = "contextMenuStrip1";
			this.toolTip1.SetToolTip(this.contextMenuStrip1, resources.GetString("contextMenuStrip1.ToolTip"));
			//
			// すべてのデバイスを削除ToolStripMenuItem
			//
			this.すべてのデバイスを削除ToolStripMenuItem.AccessibleDescription = null;
			this.すべてのデバイスを削除ToolStripMenuItem.AccessibleName = null;
			resources.ApplyResources(this.すべてのデバイスを削除ToolStripMenuItem, "すべてのデバイスを削除ToolStripMenuItem");
			this.すべてのデバイスを削除ToolStripMenuItem.BackgroundImage = null;
			this.すべてのデバイスを削除ToolStripMenuItem.Image = Properties.Resources.delete_devices;
			this.すべてのデバイスを削除ToolStripMenuItem.Name = "すべてのデバイスを削除ToolStripMenuItem";
			this.すべてのデバイスを削除ToolStripMenuItem.ShortcutKeyDisplayString = null;
			this.すべてのデバイスを削除ToolStripMenuItem.Click += new System.EventHandler(this.すべてのデバイスを削除ToolStripMenuItem_Click);
			//
			// B_O
			//
			this.B_O.AccessibleDescription = null;
			this.B_O.AccessibleName = null;
			resources.ApplyResources(this.B_O, "B_O");
			this.B_O.BackgroundImage = Properties.Resources.trans_memo;
			this.B_O.Controls.Add(this.progressBar);
			this.B_O.Controls.Add(this.lblTenCdA);
			this.B_O.Font = null;
			this.B_O.Name = "B_O";
			this.toolTip1.SetToolTip(this.B_O, resources.GetString("B_O.ToolTip"));
			//
			// button1
			//
			this.button1.AccessibleDescription = null;
			this.button1.AccessibleName = null;
			resources.ApplyResources(this.button1, "button1");
			this.button1.BackgroundImage = null;
			this.button1.Font = null;
			this.button1.Image = Properties.Resources.notice;
			this.button1.Name = "button1";
			this.button1.Tag = "1";
			this.toolTip1.SetToolTip(this.button1, resources.GetString("button1.ToolTip"));
			this.button1.UseVisualStyleBackColor = true;
			this.button1.Click += new System.EventHandler(this.notice_Click);
			//
			// imgOfflineMode
			//
			this.imgOfflineMode.AccessibleDescription = null;
			this.imgOfflineMode.AccessibleName = null;
			resources.ApplyResources(this.imgOfflineMode, "imgOfflineMode");
			this.imgOfflineMode.BackgroundImage = null;
			this.imgOfflineMode.Font = null;
			this.imgOfflineMode.Image = Properties.Resources.offline_mode;
			this.imgOfflineMode.ImageLocation = null;
			this.imgOfflineMode.Name = "imgOfflineMode";
			this.imgOfflineMode.TabStop = false;
			this.toolTip1.SetToolTip(this.imgOfflineMode, resources.GetString("imgOfflineMode.ToolTip"));
			this.imgOfflineMode.MouseEnter += new System.EventHandler(this.imgOfflineMode_MouseEnter);
			this.imgOfflineMode.Click += new System.EventHandler(this.imgOfflineMode_Click);
			this.imgOfflineMode.MouseLeave += new System.EventHandler(this.imgOfflineMode_MouseLeave);
			//
			// imgNeedVersionup
			//
			this.imgNeedVersionup.AccessibleDescription = null;
			this.imgNeedVersionup.AccessibleName = null;
			resources.ApplyResources(this.imgNeedVersionup, "imgNeedVersionup");
			this.imgNeedVersionup.BackgroundImage = null;
			this.imgNeedVersionup.Font = null;
			this.imgNeedVersionup.Image = Properties.Resources.need_versionup;
			this.imgNeedVersionup.ImageLocation = null;
			this.imgNeedVersionup.Name = "imgNeedVersionup";
			this.imgNeedVersionup.TabStop = false;
			this.toolTip1.SetToolTip(this.imgNeedVersionup, resources.GetString("imgNeedVersionup.ToolTip"));
			this.imgNeedVersionup.MouseEnter += new System.EventHandler(this.imgNeedVersionup_MouseEnter);
			this.imgNeedVersionup.Click += new System.EventHandler(this.imgNeedVersionup_Click);
			this.imgNeedVersionup.MouseLeave += new System.EventHandler(this.imgNeedVersionup_MouseLeave);
			//
			// picNews
			//
			this.picNews.AccessibleDescription = null;
			this.picNews.AccessibleName = null;
			resources.ApplyResources(this.picNews, "picNews");
			this.picNews.BackgroundImage = null;
			this.picNews.ContextMenuStrip = this.contextMenuStrip1;
			this.picNews.Font = null;
			this.picNews.Image = Properties.Resources.news;
			this.picNews.ImageLocation = null;
			this.picNews.Name = "picNews";
			this.picNews.TabStop = false;
			this.toolTip1.SetToolTip(this.picNews, resources.GetString("picNews.ToolTip"));
			this.picNews.MouseEnter += new System.EventHandler(this.picNews_MouseEnter);
			this.picNews.MouseClick += new System.Windows.Forms.MouseEventHandler(this.picNews_MouseClick);
			this.picNews.MouseLeave += new System.EventHandler(this.picNews_MouseLeave);
			//
			// pictProgram
			//
			this.pictProgram.AccessibleDescription = null;
			this.pictProgram.AccessibleName = null;
			resources.ApplyResources(this.pictProgram, "pictProgram");
			this.pictProgram.BackgroundImage = null;
			this.pictProgram.Font = null;
			this.pictProgram.Image = Properties.Resources.program_logo;
			this.pictProgram.ImageLocation = null;
			this.pictProgram.Name = "pictProgram";
			this.pictProgram.TabStop = false;
			this.toolTip1.SetToolTip(this.pictProgram, resources.GetString("pictProgram.ToolTip"));
			//
			// pictLoginUser
			//
			this.pictLoginUser.AccessibleDescription = null;
			this.pictLoginUser.AccessibleName = null;
			resources.ApplyResources(this.pictLoginUser, "pictLoginUser");
			this.pictLoginUser.BackgroundImage = null;
			this.pictLoginUser.Font = null;
			this.pictLoginUser.Image = Properties.Resources.login_user;
			this.pictLoginUser.ImageLocation = null;
			this.pictLoginUser.Name = "pictLoginUser";
			this.pictLoginUser.TabStop = false;
			this.toolTip1.SetToolTip(this.pictLoginUser, resources.GetString("pictLoginUser.ToolTip"));
			//
			// btnMinimize
			//
			this.btnMinimize.AccessibleDescription = null;
			this.btnMinimize.AccessibleName = null;
			resources.ApplyResources(this.btnMinimize, "btnMinimize");
			this.btnMinimize.BackgroundImage = Properties.Resources.btn_minimize;
			this.btnMinimize.Font = null;
			this.btnMinimize.Name = "btnMinimize";
			this.toolTip1.SetToolTip(this.btnMinimize, resources.GetString("btnMinimize.ToolTip"));
			this.btnMinimize.UseVisualStyleBackColor = true;
			this.btnMinimize.MouseEnter += new System.EventHandler(this.btnMinimize_MouseEnter);
			this.btnMinimize.Click += new System.EventHandler(this.commonButton_Click);
			this.btnMinimize.MouseHover += new System.EventHandler(this.btnMinimize_MouseHover);
			//
			// toolTip1
			//
			this.toolTip1.AutoPopDelay = 5000;
			this.toolTip1.InitialDelay = 500;
			this.toolTip1.ReshowDelay = 100;
			//
			// tabCONTROLS
			//
			this.tabCONTROLS.AccessibleDescription = null;
			this.tabCONTROLS.AccessibleName = null;
			resources.ApplyResources(this.tabCONTROLS, "tabCONTROLS");
			this.tabCONTROLS.BackgroundImage = null;
			this.tabCONTROLS.Name = "tabCONTROLS";
			this.tabCONTROLS.Page_key = null;
			this.toolTip1.SetToolTip(this.tabCONTROLS, resources.GetString("tabCONTROLS.ToolTip"));
			//
			// btnLogout
			//
			this.btnLogout.AccessibleDescription = null;
			this.btnLogout.AccessibleName = null;
			resources.ApplyResources(this.btnLogout, "btnLogout");
			this.btnLogout.BackColor = System.Drawing.Color.White;
			this.btnLogout.BackgroundImage = null;
			this.btnLogout.FlatAppearance.BorderColor = System.Drawing.Color.White;
			this.btnLogout.FlatAppearance.BorderSize = 0;
			this.btnLogout.FlatAppearance.CheckedBackColor = System.Drawing.Color.White;
			this.btnLogout.FlatAppearance.MouseDownBackColor = System.Drawing.Color.White;
			this.btnLogout.FlatAppearance.MouseOverBackColor = System.Drawing.Color.White;
			this.btnLogout.ForeColor = System.Drawing.Color.Black;
			this.btnLogout.Image = Properties.Resources.notice;
			this.btnLogout.Name = "btnLogout";
			this.btnLogout.Tag = "1";
			this.toolTip1.SetToolTip(this.btnLogout, resources.GetString("btnLogout.ToolTip"));
			this.btnLogout.UseVisualStyleBackColor = false;
			this.btnLogout.Click += new System.EventHandler(this.notice_Click);
			//
			// backgroundWorker3
			//
			this.backgroundWorker3.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker3_DoWork);
			//
			// Login
			//
			this.AcceptButton = this.btnLogin;
			this.AccessibleDescription = null;
			this.AccessibleName = null;
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			resources.ApplyResources(this, "$this");
			this.BackColor = System.Drawing.Color.White;
			this.BackgroundImage = Properties.Resources.login_background;
			this.Controls.Add(this.tabCONTROLS);
			this.Controls.Add(this.B_O);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.lblTransMemo);
			this.Controls.Add(this.pictureBox1);
			this.Controls.Add(this.llblPasswordChange);
			this.Controls.Add(this.button1);
			this.Controls.Add(this.btnLogout);
			this.Controls.Add(this.pnlNews);
			this.Controls.Add(this.info_center);
			this.Controls.Add(this.lnkClose2);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.pict_login);
			this.Controls.Add(this.imgOfflineMode);
			this.Controls.Add(this.imgNeedVersionup);
			this.Controls.Add(this.btnClose);
			this.Controls.Add(this.picNews);
			this.Controls.Add(this.btnDown);
			this.Controls.Add(this.pictProgram);
			this.Controls.Add(this.pictLoginUser);
			this.Controls.Add(this.btnMinimize);
			this.Controls.Add(this.lblMsg);
			this.Font = null;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "Login";
			this.toolTip1.SetToolTip(this, resources.GetString("$this.ToolTip"));
			this.Load += new System.EventHandler(this.frmLogin_Load);
			this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.frmLogin_MouseDown);
			this.panel2.ResumeLayout(false);
			this.panel2.PerformLayout();
			((System.ComponentModel.ISupportInitialize) (this.info_center)).EndInit();
			this.panel1.ResumeLayout(false);
			this.pnlNews.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize) (this.PictPassword)).EndInit();
			((System.ComponentModel.ISupportInitialize) (this.pictureBox1)).EndInit();
			((System.ComponentModel.ISupportInitialize) (this.pict_login)).EndInit();
			this.contextMenuStrip1.ResumeLayout(false);
			this.B_O.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize) (this.imgOfflineMode)).EndInit();
			((System.ComponentModel.ISupportInitialize) (this.imgNeedVersionup)).EndInit();
			((System.ComponentModel.ISupportInitialize) (this.picNews)).EndInit();
			((System.ComponentModel.ISupportInitialize) (this.pictProgram)).EndInit();
			((System.ComponentModel.ISupportInitialize) (this.pictLoginUser)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
