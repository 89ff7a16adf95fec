/*
 * A Windows Forms dialog that loads, edits and saves per-language advertisement settings for the
 * logged-in user against a server, and can upload an HTML file for the selected language. All
 * values live in the Para hashtable: for each language tag other than "all" there are default.*
 * keys and adv.<encoded login>.* keys for bgrole, dnloadrole and bguser. The constructor seeds
 * these keys, disables the editing controls and starts bwDown with showid "get". bwDown_DoWork
 * posts to the server according to showid and copies matching response headers back into Para.
 * bwDown_RunWorkerCompleted then fills the view and re-enables controls, the text boxes write
 * edits back into Para when validated, and OK posts them with showid "set".
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.IO;
using System.Web;
using System.Windows.Forms;

using Zoos_Http;

namespace SolteTro.LR.Dialog
{
	public partial class SetAdvertisementFrm : System.Windows.Forms.Form
	{
		// 变量声明
		
		Hashtable Para;
		/// <summary>
		/// Chooses what bwDown_DoWork sends: "upload" posts a file, "set" posts the user's values,
		/// and any other value posts every Para entry; for the non-upload requests it is also sent
		/// as the act parameter.
		/// </summary>
		private string showid;       // 请求类型
		
		/// <summary>
		/// Encoded once here and used as the middle part of every per-user key, so keys returned in
		/// response headers only match if they use the same encoding.
		/// </summary>
		private string loginName;    // 登录名（已编码）
		/// <summary>
		/// Fractional progress accumulator, needed because progBar.Value is an int and steps such
		/// as 0.2 would otherwise be lost; reset to 0 when the worker completes.
		/// </summary>
		private double dispzip;      // 进度指示
		
		System.ComponentModel.IContainer components;    // 必须的设计器变量
		
		// 此代码由 Windows 窗体设计器需要
		
		private System.Windows.Forms.ComboBox cmbshowmod;
		private System.Windows.Forms.Label Label3;
		private System.Windows.Forms.GroupBox gbxprivate;
		private System.Windows.Forms.TextBox mtxtBgRole;
		private System.Windows.Forms.Label Label9;
		private System.Windows.Forms.TextBox mtxtBgUser;
		private System.Windows.Forms.Label Label8;
		private System.Windows.Forms.TextBox mtxtDnloadRole;
		private System.Windows.Forms.Label Label6;
		private System.Windows.Forms.Label Label4;
		private System.Windows.Forms.StatusStrip Status;
		private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
		private System.Windows.Forms.ToolStripProgressBar progBar;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnOk;
		private System.Windows.Forms.Button btnDefault;
		private System.ComponentModel.BackgroundWorker bwDown;
		private System.Windows.Forms.Timer tmrProg;


		private System.Windows.Forms.Label labelhelp;
		private System.Windows.Forms.CheckBox ChkAdvshow;
		private System.Windows.Forms.Label labExplain;
		private System.Windows.Forms.LinkLabel UrlExplain;
		private System.Windows.Forms.Panel panelHelp;

		#region 设计器生成的代码

		// Windows 窗体设计器支持构造方法

		[System.Diagnostics.DebuggerNonUserCode()]
		public SetAdvertisementFrm() : base()
		{
			this.dispzip = 0.0;
			this.components = null;
			
			// 此调用是 Windows 窗体设计器所必需的 
			InitializeComponent();
			
			Font font = Share.GetDefaultFont();
			this.Status.Font = font;
			this.Font = font;
			// The Label4 text from resources is a format string whose {0} receives the maximum
			// file size.
			this.Label4.Text = string.Format(this.Label4.Text, Share.GetMaxFileSize());
			Share.InitTextBox(this.mtxtBgRole);
			
			// 语言列表
			this.cmbshowmod.DataSource = PublicData.Instance.LngTb;
			// Each LngTb row supplies the shown name and the tag used as the suffix of every Para
			// key.
			this.cmbshowmod.DisplayMember = "name";
			this.cmbshowmod.ValueMember = "tag";
			
			loginName = HttpUtility.UrlEncode(Properties.Settings.Default.loginname);
			Para = new Hashtable();
			
			string tag = "";
			// Seeds six empty keys per tag; later lookups call ToString on Para[key], which needs
			// every key to exist. A tag repeated in LngTb would make Hashtable.Add throw.
			foreach (DataRow row in PublicData.Instance.LngTb.Rows) {
				tag = row["tag"].ToString();
				if (tag == "all")
					continue;
				
				this.Para.Add("default.bgrole." + tag, "");
				this.Para.Add("default.dnloadrole." + tag, "");
				this.Para.Add("default.bguser." + tag, "");
				this.Para.Add("adv." + loginName + ".bgrole." + tag, "");
				this.Para.Add("adv." + loginName + ".dnloadrole." + tag, "");
				this.Para.Add("adv." + loginName + ".bguser." + tag, "");
			}
			
			// Editing stays disabled until the load result arrives; the "ok" branch of
			// bwDown_RunWorkerCompleted enables it again.
			this.cmbshowmod.Enabled = this.gbxprivate.Enabled = this.btnOk.Enabled = this.btnDefault.Enabled = this.ChkAdvshow.Enabled = false;
			
			// 从服务器读取设置
			this.toolStripStatusLabel1.Text = "正在读取设置...";
			this.progBar.Visible = true;
			this.progBar.Value = 0;
			this.showid = "get";
			this.tmrProg.Enabled = true;
			// No argument is passed here, so arr in bwDown_DoWork is null for the load request.
			this.bwDown.RunWorkerAsync();
		}
		// Form 重写 Dispose 以清理组件列表
		[System.Diagnostics.DebuggerNonUserCode()]
		protected override void Dispose(bool disposing)
		{
			if (disposing) {
				if (components != null)
					components.Dispose();
			}
			base.Dispose(disposing);
		}
		
		// Windows 窗体设计器所必需的
		//注意:以下过程是由 Windows 窗体设计器所必需的
		//可以使用 Windows 窗体设计器修改它
		//不要使用代码编辑器修改它。		
		
		[System.Diagnostics.DebuggerStepThrough()]
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SolteTro.LR.Dialog.SetAdvertisementFrm));
			
			cmbshowmod = new System.Windows.Forms.ComboBox();
			Label3 = new System.Windows.Forms.Label();
			gbxprivate = new System.Windows.Forms.GroupBox();
			UrlExplain = new System.Windows.Forms.LinkLabel();
			Label4 = new System.Windows.Forms.Label();
			mtxtBgUser = new System.Windows.Forms.TextBox();
			Label8 = new System.Windows.Forms.Label();
			mtxtDnloadRole = new System.Windows.Forms.TextBox();
			Label6 = new System.Windows.Forms.Label();
			mtxtBgRole = new System.Windows.Forms.TextBox();
			Label9 = new System.Windows.Forms.Label();
			Status = new System.Windows.Forms.StatusStrip();
			toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
			progBar = new System.Windows.Forms.ToolStripProgressBar();
			btnOk = new System.Windows.Forms.Button();
			btnDefault = new System.Windows.Forms.Button();
			btnCancel = new System.Windows.Forms.Button();
			bwDown = new System.ComponentModel.BackgroundWorker();
			tmrProg = new System.Windows.Forms.Timer(components);
			labelhelp = new System.Windows.Forms.Label();
			labExplain = new System.Windows.Forms.Label();
			ChkAdvshow = new System.Windows.Forms.CheckBox();
			panelHelp = new System.Windows.Forms.Panel();
			this.gbxprivate.SuspendLayout();
			this.Status.SuspendLayout();
			this.panelHelp.SuspendLayout();
			this.SuspendLayout();
			//
			//cmbshowmod
			//
			cmbshowmod.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			cmbshowmod.FormattingEnabled = true;
			resources.ApplyResources(cmbshowmod, "cmbshowmod");
			cmbshowmod.Name = "cmbshowmod";
			cmbshowmod.SelectedIndexChanged += new System.EventHandler(this.cmbshowmod_SelectedIndexChanged);
			//
			//Label3
			//
			resources.ApplyResources(Label3, "Label3");
			Label3.Name = "Label3";
			//
			//gbxprivate
			//
			this.gbxprivate.Controls.Add(UrlExplain);
			this.gbxprivate.Controls.Add(Label4);
			this.gbxprivate.Controls.Add(mtxtBgUser);
			this.gbxprivate.Controls.Add(Label8);
			this.gbxprivate.Controls.Add(mtxtDnloadRole);
			this.gbxprivate.Controls.Add(Label6);
			this.gbxprivate.Controls.Add(mtxtBgRole);
			this.gbxprivate.Controls.Add(Label9);
			resources.ApplyResources(gbxprivate, "gbxprivate");
			gbxprivate.Name = "gbxprivate";
			gbxprivate.TabStop = false;
			//
			//UrlExplain
			//
			resources.ApplyResources(UrlExplain, "UrlExplain");
			UrlExplain.Name = "UrlExplain";
			UrlExplain.TabStop = true;
			UrlExplain.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(UrlExplain_LinkClicked);
			//
			//Label4
			//
			resources.ApplyResources(Label4, "Label4");
			Label4.Name = "Label4";
			//
			//mtxtBgUser
			//
			resources.ApplyResources(mtxtBgUser, "mtxtBgUser");
			mtxtBgUser.Name = "mtxtBgUser";
			mtxtBgUser.Validated += new System.EventHandler(mtxtBgUser_Validated);
			//
			//Label8
			//
			resources.ApplyResources(Label8, "Label8");
			Label8.Name = "Label8";
			//
			//mtxtDnloadRole
			//
			resources.ApplyResources(mtxtDnloadRole, "mtxtDnloadRole");
			mtxtDnloadRole.Name = "mtxtDnloadRole";
			mtxtDnloadRole.Validated += new System.EventHandler(mtxtDnloadRole_Validated);
			//
			//Label6
			//
			resources.ApplyResources(Label6, "Label6");
			Label6.Name = "Label6";
			//
			//mtxtBgRole
			//
			resources.ApplyResources(mtxtBgRole, "mtxtBgRole");
			mtxtBgRole.Name = "mtxtBgRole";
			mtxtBgRole.Validated += new System.EventHandler(mtxtBgRole_Validated);
			mtxtBgRole.Validating += new System.ComponentModel.CancelEventHandler(mtxtBgRole_Validating);
			//
			//Label9
			//
			resources.ApplyResources(Label9, "Label9");
			Label9.Name = "Label9";
			//
			//Status
			//
			this.Status.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {toolStripStatusLabel1, progBar});
			resources.ApplyResources(Status, "Status");
			Status.Name = "Status";
			Status.SizingGrip = false;
			//
			//toolStripStatusLabel1
			//
			toolStripStatusLabel1.Name = "toolStripStatusLabel1";
			resources.ApplyResources(toolStripStatusLabel1, "toolStripStatusLabel1");
			toolStripStatusLabel1.Spring = true;
			//
			//progBar
			//
			progBar.Name = "progBar";
			resources.ApplyResources(progBar, "progBar");
			//
			//btnOk
			//
			resources.ApplyResources(btnOk, "btnOk");
			btnOk.Name = "btnOk";
			btnOk.UseVisualStyleBackColor = true;
			btnOk.Click += new System.EventHandler(btnOk_Click);
			//
			//btnDefault
			//
			resources.ApplyResources(btnDefault, "btnDefault");
			btnDefault.Name = "btnDefault";
			btnDefault.UseVisualStyleBackColor = true;
			btnDefault.Click += new System.EventHandler(btnDefault_Click);
			//
			//btnCancel
			//
			resources.ApplyResources(btnCancel, "btnCancel");
			btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			btnCancel.Name = "btnCancel";
			btnCancel.UseVisualStyleBackColor = true;
			btnCancel.Click += new System.EventHandler(btnCancel_Click);
			//
			//bwDown
			//
			bwDown.WorkerSupportsCancellation = true;
			bwDown.DoWork += new System.ComponentModel.DoWorkEventHandler(bwDown_DoWork);
			bwDown.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(bwDown_RunWorkerCompleted);
			//
			//tmrProg
			//
			tmrProg.Interval = 400;
			tmrProg.Tick += new System.EventHandler(tmrProg_Tick);
			//
			//labelhelp
			//
			resources.ApplyResources(labelhelp, "labelhelp");
			labelhelp.ForeColor = System.Drawing.Color.Blue;
			labelhelp.Name = "labelhelp";
			//
			//labExplain
			//
			resources.ApplyResources(labExplain, "labExplain");
			labExplain.ForeColor = System.Drawing.Color.Blue;
			labExplain.Name = "labExplain";
			//
			//ChkAdvshow
			//
			resources.ApplyResources(ChkAdvshow, "ChkAdvshow");
			ChkAdvshow.Name = "ChkAdvshow";
			ChkAdvshow.UseVisualStyleBackColor = true;
			ChkAdvshow.CheckedChanged += new System.EventHandler(ChkAdvshow_CheckedChanged);
			//
			//panelHelp
			//
			this.panelHelp.Controls.Add(Label3);
			this.panelHelp.Controls.Add(cmbshowmod);
			this.panelHelp.Controls.Add(gbxprivate);
			resources.ApplyResources(panelHelp, "panelHelp");
			panelHelp.Name = "panelHelp";
			//
			//SetPriAdvForm
			//
			this.AcceptButton = btnOk;
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.CancelButton = btnCancel;
			resources.ApplyResources(this, "$this");
			this.Controls.Add(ChkAdvshow);
			this.Controls.Add(panelHelp);
			this.Controls.Add(labelhelp);
			this.Controls.Add(btnCancel);
			this.Controls.Add(labExplain);
			this.Controls.Add(btnDefault);
			this.Controls.Add(btnOk);
			this.Controls.Add(Status);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.Name = "SetPriAdvForm";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.gbxprivate.ResumeLayout(false);
			this.gbxprivate.PerformLayout();
			this.Status.ResumeLayout(false);
			this.Status.PerformLayout();
			this.panelHelp.ResumeLayout(false);
			this.panelHelp.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion
		
		// 主要窗体过程
		
		private void UpdateProgress()
		{
			// 功能：刷新进度条值
			double step;
			
			// The step shrinks as the bar fills, so the bar slows down near the end instead of
			// reaching 100 before the work is done. With a 400 ms timer, 12 ticks give dispzip
			// 62.4 and value 62, and the 13th gives 67.6 and value 68, after which 1.6 per tick
			// applies.
			if (this.progBar.Value < 65) {
				step = 5.2;
			} else if (this.progBar.Value < 85) {
				step = 1.6;
			} else if (this.progBar.Value < 95) {
				step = 0.2;
			} else if (this.progBar.Value < 100) {
				step = 0.04;
			} else {
				return ;
			}
			
			this.dispzip += step;
			
			// Values above 100 are not written to the bar.
			if (this.dispzip <= 100)
				this.progBar.Value = Convert.ToInt32(this.dispzip);
		}
		
		private void cmbshowmod_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Delegates to the parameterless overload, which bwDown_RunWorkerCompleted also calls
			// directly to refresh the boxes.
			cmbshowmod_SelectedIndexChanged();
		}
		
		private void cmbshowmod_SelectedIndexChanged()
		{
			// 功能：显示所选语言的设置值
			string strInfo;
			// Nothing is shown when no language is selected.
			if (this.cmbshowmod.SelectedValue != null && this.Para != null) {
				this.mtxtBgRole.Text = this.Para["adv." + loginName + ".bgrole." + this.cmbshowmod.SelectedValue].ToString();
				strInfo = this.Para["adv." + loginName + ".dnloadrole." + this.cmbshowmod.SelectedValue].ToString();
				
				// Relative download paths are shown prefixed with serverurl; the prefixed text is
				// what mtxtDnloadRole_Validated later stores back into Para.
				if (strInfo.StartsWith("http", StringComparison.OrdinalIgnoreCase) == false)
					strInfo = PublicData.Instance.serverurl + strInfo;
				
				this.mtxtDnloadRole.Text = strInfo;
				
				// A download value ending in "<内部>" leaves the bguser box empty instead of showing
				// its stored value.
				if (this.mtxtDnloadRole.Text.EndsWith("<内部>")) {
					this.mtxtBgUser.Text = "";
				} else {
					this.mtxtBgUser.Text = this.Para["adv." + loginName + ".bguser." + this.cmbshowmod.SelectedValue].ToString();
				}
			}
		}
		
		private void UrlExplain_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			// 功能：选择并上传HTML文件
            OpenFileDialog ofDlg = new OpenFileDialog();
            ofDlg.Multiselect = false;
            ofDlg.Filter = "HTML文件(*.html)|*.html";
            
			FileInfo file;
			// Reopens the file dialog until a file of at most 500 MB (524,288,000 bytes) is
			// chosen, or returns if the user cancels.
			while (true) {
				if (ofDlg.ShowDialog(this) != DialogResult.OK)
					return;
				
				file = new FileInfo(ofDlg.FileName);
				if (file.Length <= 500 * 1024 * 1024)
					break;
				
				MessageBox.Show(string.Format("文件大小不能超过{0}，请重新选择！", "500MB"));
			}
			
			string linkaddr = "help_" + this.cmbshowmod.SelectedValue.ToString();
            // The remainder keeps the last backslash: tag "en" and file C:\docs\a.html give
            // "help_en\a.html".
            linkaddr = linkaddr + ofDlg.FileName.Remove(0, ofDlg.FileName.LastIndexOf("\\"));
            
			// Asks for confirmation when the current download value already ends with this
			// relative path.
			if (this.Para["adv." + loginName + ".dnloadrole." + this.cmbshowmod.SelectedValue].ToString().EndsWith(linkaddr)) {
				if(MessageBox.Show("请确认当前使用的概要文字是上传到服务器上的HTML文件，是否继续？","确认提示",MessageBoxButtons.YesNo,MessageBoxIcon.Warning,MessageBoxDefaultButton.Button2) != DialogResult.Yes){
					return;
				}
			}
			
			this.cmbshowmod.Enabled = this.gbxprivate.Enabled = this.btnOk.Enabled = this.btnDefault.Enabled = this.ChkAdvshow.Enabled = false;
			
			this.toolStripStatusLabel1.Text = "正在上传文件...";
			this.progBar.Visible = true;
			this.progBar.Value = 0;
			this.showid = "upload";
			this.tmrProg.Enabled = true;
    
            // Post方式
            this.bwDown.RunWorkerAsync(new string[] { ofDlg.FileName, linkaddr });
		}
		
		/// <summary>
		/// Runs on the worker thread and reads and writes Para directly; every start point first
		/// disables the editing controls. Result is a status string, an error message, or a
		/// string[] after a "cancel" response.
		/// </summary>
		private void bwDown_DoWork(object a, System.ComponentModel.DoWorkEventArgs b)
		{
			// 功能：与服务器交互，后台执行
			try {
				wwHttp oHttp = new wwHttp();
				oHttp.PostMode = 2;
				oHttp.KeepAlive = true;
				oHttp.AddPostKey("guid", PublicData.Instance.sn);
				// Null for the load and save requests, which start the worker without an argument.
				string[] arr = (string[])b.Argument;
				
				if(showid == "upload"){
					if(oHttp.AddPostFile("file", arr[0])==false){
						b.Result = oHttp.ErrorMsg;
						return;
					}
					
					// The tick count makes each upload URL distinct, and relurl carries the
					// relative path built from the language tag and file name.
					string Url = PublicData.Instance.serverurl + "/action.html?action=adm_UploadDocExt&code=" + Share.GetCode() + "&random=" + DateTime.Now.Ticks.ToString() + "&siteid=" + PublicData.siteid + "&user=" + Properties.Settings.Default.loginname + "&relurl=" + arr[1];
					oHttp.GetUrl(Url);
				
				}else{
					if(showid == "set"){
						
						string para = "";
						foreach(DataRow d in PublicData.Instance.LngTb.Rows){
							para = d["tag"].ToString();
							if (para == "all")
								continue;
							
							// 与默认值相同的不单独保存
							if (this.Para["adv." + loginName + ".bgrole." + para].ToString() == this.Para["default.bgrole." + para].ToString())
								this.Para["adv." + loginName + ".bgrole." + para] = "";
							oHttp.AddPostKey("adv." + loginName + ".bgrole." + para, this.Para["adv." + loginName + ".bgrole." + para].ToString());
							
							if (this.Para["adv." + loginName + ".dnloadrole." + para].ToString() == this.Para["default.dnloadrole." + para].ToString())
								this.Para["adv." + loginName + ".dnloadrole." + para] = "";
							oHttp.AddPostKey("adv." + loginName + ".dnloadrole." + para, this.Para["adv." + loginName + ".dnloadrole." + para].ToString());
							
							if (this.Para["adv." + loginName + ".bguser." + para].ToString() == this.Para["default.bguser." + para].ToString())
								this.Para["adv." + loginName + ".bguser." + para] = "";
							oHttp.AddPostKey("adv." + loginName + ".bguser." + para, this.Para["adv." + loginName + ".bguser." + para].ToString());
						}
					}else{
						// For the load request every key, defaults included, is posted with its
						// current value, which is empty right after construction.
						foreach(DictionaryEntry entry in this.Para){
							oHttp.AddPostKey(entry.Key.ToString(), entry.Value.ToString());
						}
					}
					
					string Url = PublicData.Instance.serverurl + "/action.html?action=adm_LngAdvSet&code=" + Share.GetCode() + "&siteid=" + PublicData.siteid + "&act=" + showid;
					oHttp.GetUrl(Url);
				}
				
				// Transport errors become the result text without reading headers.
				if (oHttp.Error) {
					b.Result = oHttp.ErrorMsg;
					return;
				}
				
				// The server's status comes in the app_result header: "ok" copies headers into
				// Para, "cancel" returns a string[], and any other value is passed through as the
				// result.
				string http_result = (string)oHttp.Headers["app_result"];
				
				if (http_result == "ok") {
					string[] keys = oHttp.Headers.AllKeys;
					for (int i = 0; i < keys.Length; i++) {
						string k = keys[i];
						string v = (string)oHttp.Headers[k];
						// Headers named like a Para key overwrite that entry and other headers are
						// ignored. In dnloadrole values "^_^" becomes "&" before URL-decoding, so
						// "a.html?x=1^_^y=2" becomes "a.html?x=1&y=2".
						if(k.IndexOf(".dnloadrole.")>-1){
							v = v.Replace("^_^","&");
						}
						
						if (this.Para.ContainsKey(k))
							this.Para[k] = HttpUtility.UrlDecode(v);
					}
				}else if(http_result == "cancel"){
					b.Result = new string[] { showid, arr[1] };
					return;
				}

				b.Result = http_result;
			} catch (Exception ex) {
				// Exceptions become the result text, so the completed handler reaches its error
				// message instead of failing.
				b.Result = ex.Message;
				MyDeBug.debug("下载插件过程出现错误 >> " + ex.ToString());
			}
		}
		
		private void bwDown_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
		{
			// 功能：后台过程完成后的处理
			
			if (e.Cancelled) {
				// 如果取消，则直接退出
				return;
			}
			
			// Runs on the UI thread after the worker ends; it stops the progress display first,
			// then branches on the result.
			try {
				this.toolStripStatusLabel1.Text = "就绪";
				this.tmrProg.Enabled = false;
				this.progBar.Value = 100;
				this.dispzip = 0.0;
				this.progBar.Visible = false;
				
				if (e.Cancelled)
					return;
				
				if (e.Error != null)
					return;
				
				if (e.Result == null) {
					MessageBox.Show("调用服务返回值为null，设置过程出错！");
					return;
				}
				
				// Whatever the request, an "ok" fills empty user values with the defaults. custom
				// turns true when any user value was set, and checking ChkAdvshow then enables
				// panelHelp through ChkAdvshow_CheckedChanged.
				if (e.Result.ToString() == "ok") {
					// 未设置的值取默认值
					string tag = "";
					bool custom = false;
					foreach (DataRow row in PublicData.Instance.LngTb.Rows) {
						tag = row["tag"].ToString();
						if (tag == "all")
							continue;
						
						if (string.IsNullOrEmpty(this.Para["adv." + loginName + ".bgrole." + tag].ToString()))
							this.Para["adv." + loginName + ".bgrole." + tag] = this.Para["default.bgrole." + tag];
						else
							custom = true;
						
						if (string.IsNullOrEmpty(this.Para["adv." + loginName + ".dnloadrole." + tag].ToString()))
							this.Para["adv." + loginName + ".dnloadrole." + tag] = this.Para["default.dnloadrole." + tag];
						else
							custom = true;
						
						if (string.IsNullOrEmpty(this.Para["adv." + loginName + ".bguser." + tag].ToString()))
							this.Para["adv." + loginName + ".bguser." + tag] = this.Para["default.bguser." + tag];
						else
							custom = true;
					}
					
					this.ChkAdvshow.Checked = custom;
					this.cmbshowmod_SelectedIndexChanged();
					this.cmbshowmod.Enabled = this.gbxprivate.Enabled = this.btnOk.Enabled = this.btnDefault.Enabled = this.ChkAdvshow.Enabled = true;
				} else if (e.Result.ToString() == "save_ok") {
					this.cmbshowmod.Enabled = this.gbxprivate.Enabled = this.btnOk.Enabled = this.btnDefault.Enabled = this.ChkAdvshow.Enabled = true;
					MessageBox.Show("设置成功！");
				} else if (e.Result.GetType() == typeof(string[])) {
					string[] relpath = (string[])e.Result;
					// The uploaded file's address is built from serverurl, siteid, the encoded
					// login and the relative path, and is stored for the selected language.
					string Url = PublicData.Instance.serverurl + "/upload/" + PublicData.siteid + "/" + loginName + "/" + relpath[1];
					this.Para["adv." + loginName + ".dnloadrole." + this.cmbshowmod.SelectedValue] = Url;
					if (Url.StartsWith("http", StringComparison.OrdinalIgnoreCase) == false)
						Url = PublicData.Instance.serverurl + Url;
					
					this.mtxtDnloadRole.Text = Url;
					
					if (this.mtxtDnloadRole.Text.EndsWith("<内部>")) {
						this.mtxtBgUser.Text = "";
					} else {
						this.mtxtBgUser.Text = this.Para["adv." + loginName + ".bguser." + this.cmbshowmod.SelectedValue].ToString();
					}
					
					this.cmbshowmod.Enabled = this.gbxprivate.Enabled = this.btnOk.Enabled = this.btnDefault.Enabled = this.ChkAdvshow.Enabled = true;
				} else {
					// For other results the controls are re-enabled only after a save attempt;
					// after a failed load or upload they stay disabled.
					if (this.showid == "set")
						this.cmbshowmod.Enabled = this.gbxprivate.Enabled = this.btnOk.Enabled = this.btnDefault.Enabled = this.ChkAdvshow.Enabled = true;
					
					MyDeBug.debug(e.Result as string);
					MessageBox.Show("调用服务返回值为null，设置过程出错！");
				}
			} catch (Exception ex) {
				MyDeBug.debug("高级属性保存过程出错：" + ex.ToString());
			}
		}

		private void tmrProg_Tick(object a, System.EventArgs b)
		{
			// Fires every 400 ms while a request runs.
			UpdateProgress();
		}
		
		private void mtxtDnloadRole_Validated(object sender, System.EventArgs e)
		{
			// Trims the text, then shows the stored bguser value only for .html, .htm or .shtml
			// targets and clears the box otherwise.
			this.mtxtDnloadRole.Text = this.mtxtDnloadRole.Text.Trim();
			
			if (this.mtxtDnloadRole.Text.EndsWith(".html", StringComparison.OrdinalIgnoreCase)
			    || this.mtxtDnloadRole.Text.EndsWith(".htm", StringComparison.OrdinalIgnoreCase)
			    || this.mtxtDnloadRole.Text.EndsWith(".shtml", StringComparison.OrdinalIgnoreCase)) {
				this.mtxtBgUser.Text = this.Para["adv." + loginName + ".bguser." + this.cmbshowmod.SelectedValue].ToString();
			} else {
				this.mtxtBgUser.Text = "";
			}
			
			string url = this.mtxtDnloadRole.Text;
			// The full displayed text, including any serverurl prefix, becomes the user's value
			// for the selected language.
			Para["adv." + loginName + ".dnloadrole." + this.cmbshowmod.SelectedValue] = url;
		}
		
		private void mtxtBgUser_Validated(object sender, System.EventArgs e)
		{
			// Para is the only store of edits; a box's value reaches it when that box is
			// validated.
			Para["adv." + loginName + ".bguser." + this.cmbshowmod.SelectedValue] = this.mtxtBgUser.Text;
		}
		
		private void mtxtBgRole_Validated(object sender, System.EventArgs e)
		{
			Para["adv." + loginName + ".bgrole." + this.cmbshowmod.SelectedValue] = this.mtxtBgRole.Text;
		}
		
        private void mtxtBgRole_Validating(System.Object sender, System.ComponentModel.CancelEventArgs e)
        {
        }
		
		private void btnOk_Click(object sender, System.EventArgs e)
		{
			// With ChkAdvshow unchecked, all user values are blanked, so empty values are posted
			// for every language.
			if (this.ChkAdvshow.Checked == false)
			{
				// 未启用高级设置时清空自定义值
				string tag = "";
				foreach (DataRow row in PublicData.Instance.LngTb.Rows) {
					tag = row["tag"].ToString();
					if (tag == "all")
						continue;
					
					this.Para["adv." + loginName + ".bgrole." + tag] = "";
					this.Para["adv." + loginName + ".dnloadrole." + tag] = "";
					this.Para["adv." + loginName + ".bguser." + tag] = "";
				}
			}
			
			this.cmbshowmod.Enabled = this.gbxprivate.Enabled = this.btnOk.Enabled = this.btnDefault.Enabled = this.ChkAdvshow.Enabled = false;
			
			this.toolStripStatusLabel1.Text = "正在保存设置...";
			this.progBar.Visible = true;
			this.progBar.Value = 0;
			// The save response goes through bwDown_RunWorkerCompleted, which re-enables the
			// controls for "save_ok".
			this.showid = "set";
			this.tmrProg.Enabled = true;

            // Post方式
            this.bwDown.RunWorkerAsync();
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			// Requests cancellation, then pumps messages until the worker stops. DoWork does not
			// check CancellationPending, so the wait lasts until the current request returns.
			if (this.bwDown.IsBusy) {
				this.bwDown.CancelAsync();
			}
			
			while (this.bwDown.IsBusy) {
				Application.DoEvents();
			}
			
			this.Close();
		}
		
		private void btnDefault_Click(object sender, System.EventArgs e)
		{
			// 功能：恢复默认值
			string tag = "";
			// Blanks the user values for every language but shows the defaults only for the
			// selected one. The server response handling otherwise fills blanks with defaults.
			foreach (DataRow row in PublicData.Instance.LngTb.Rows) {
				tag = row["tag"].ToString();
				if (tag == "all")
					continue;
				
				this.Para["adv." + loginName + ".bgrole." + tag] = "";
				this.Para["adv." + loginName + ".dnloadrole." + tag] = "";
				this.Para["adv." + loginName + ".bguser." + tag] = "";
			}
			
			if (this.cmbshowmod.SelectedValue == null || this.Para == null)
				return;
			
			this.mtxtBgRole.Text = this.Para["default.bgrole." + this.cmbshowmod.SelectedValue].ToString();
			string url = this.Para["default.dnloadrole." + this.cmbshowmod.SelectedValue].ToString();
			if (url.StartsWith("http", StringComparison.OrdinalIgnoreCase) == false)
				url = PublicData.Instance.serverurl + url;
			
			this.mtxtDnloadRole.Text = url;
			
			if (this.mtxtDnloadRole.Text.EndsWith("<内部>")) {
				this.mtxtBgUser.Text = "";
			} else {
				this.mtxtBgUser.Text = this.Para["default.bguser." + this.cmbshowmod.SelectedValue].ToString();
			}
			
			// Unchecking disables panelHelp through ChkAdvshow_CheckedChanged, and OK then saves
			// empty user values.
			this.ChkAdvshow.Checked = false;
		}
		
		private void ChkAdvshow_CheckedChanged(object sender, EventArgs e)
		{
			// panelHelp holds the language list and the settings group box, so this setting
			// enables or blocks all editing.
			panelHelp.Enabled = ChkAdvshow.Checked;
		}
	}
}
