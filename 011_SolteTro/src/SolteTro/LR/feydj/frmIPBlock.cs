/*
 * A dialog that loads and saves a list of IP addresses through a server page. On load it disables
 * input and starts the background worker with an empty inspector type, and the server's reply
 * fills the text box. OK validates each line as an IP, stores the newline-joined list in the
 * shared hashtable under "Cancel", and reruns the worker with inspector type "Cancel". The worker
 * posts every hashtable entry, and the redirect target in the Location header decides the outcome:
 * a reload of the list, a save, or a failure.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Collections;
using System.Drawing;
using System.Web;


namespace SolteTro.LR.feydj
{
	public class frmIPBlock : Form
	{
		/// <summary>
		/// Holds one entry, key "Cancel", whose value is the IP list joined and terminated by "\n".
		/// It is posted as a form field and, after a load, overwritten from a response header with
		/// the same name.
		/// </summary>
		Hashtable hash = new Hashtable();
		/// <summary>
		/// Sent as inspectorType: empty for the initial load, "Cancel" for a save.
		/// </summary>
		string ip;
		
		private Button btnCancel;
		private Button btnOK;
		private Label lblMsg;
		private TextBox txtNameIp;
		private BackgroundWorker backgroundWorker1;
		
		public frmIPBlock()
		{			
			InitializeComponent();
			this.Font = PublicFunc.GetDefaultFont();
			this.hash.Add("Cancel", "");
		}
		private IContainer components = null;
		
		void btnCancel_Click(object sender, EventArgs e)
		{
			if(backgroundWorker1.IsBusy)
				backgroundWorker1.CancelAsync();
			bool tf = backgroundWorker1.IsBusy;
			// Pumps messages until the worker stops, so RunWorkerCompleted runs before the dialog
			// closes.
			while (tf)
			{
				Application.DoEvents();
				tf = backgroundWorker1.IsBusy;
			}
			this.DialogResult = DialogResult.Cancel;
		}
		
		void btnOK_Click(object sender, EventArgs e)
		{
			try
			{ 
				String str = "";
				if(!String.IsNullOrEmpty(this.txtNameIp.Text.Trim()))
				{
					string[] names = this.txtNameIp.Text.Trim().Split(new String[]{"\n"}, StringSplitOptions.RemoveEmptyEntries);
					if(names.Length > 0)
					{
						foreach(string name in names)
						{
							string n = name.Replace("\r", "");
							bool tf = CheckData.IsValidIP(n);
							if(!tf)
							{	
								MessageBox.Show(String.Format(Language.strInputRightIP, n));
								this.txtNameIp.Focus();
								return;
							}
							str += n + "\n";
						}
					}
				}
				// An unchanged list sends nothing and closes as Cancel.
				if(str.CompareTo(this.hash["Cancel"].ToString()) != 0)
				{
					this.hash["Cancel"] = str;
					ip = "Cancel";
					// If the worker is still busy, this throws and the catch below shows the
					// message.
					backgroundWorker1.RunWorkerAsync();
				}else
					this.DialogResult = DialogResult.Cancel;
			}catch(Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
			
		}
		
		void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			try
			{
				// Re-enables the controls that the load disabled, whatever the outcome.
				this.lblMsg.Enabled = this.btnOK.Enabled = this.txtNameIp.Enabled = true;
					
				if(e.Cancelled == true)
				{
					return;
				}
				if(e.Error != null)
				{
					MessageBox.Show(Language.strBlockIpFail);
					return;
				}
				// This redirect follows the load request, so the list refreshed in DoWork is shown
				// with Windows line breaks.
				if(e.Result.ToString() == "/inspector_block_ip_done.aspx")
				{
					string str = this.hash["Cancel"].ToString();
					if(!String.IsNullOrEmpty(str))
					{
						this.txtNameIp.Text = str.Replace("\n", "\r\n");
					}
				}else if(e.Result.ToString() == "0")
				{
					MessageBox.Show(PublicMessage.strSaved);
					this.DialogResult = DialogResult.OK;
				} else{						
					MessageBox.Show(Language.strBlockIpFail);
				}
			}catch(Exception ex)
			{
				MyDeBug.debug("btnOK_Click"+ex.ToString());
			}
			
		}
		
		void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
		{
			try
			{
				Zoos_Http.wwHttp whttp = new Zoos_Http.wwHttp();
				whttp.PostMode = 2; 
				whttp.KeepAlive = true;
				whttp.AddPostKey("action",PublicData.Instance.sn);
				// Adds the "Cancel" field carrying the current list.
				foreach(DictionaryEntry de in this.hash)
				{
					whttp.AddPostKey(de.Key.ToString(), de.Value.ToString());
				}
				string url = PublicData.Instance.serverurl
						+ "/inspector_block_ip.aspx"					
						+ "?district="
						+ PublicFunc.GetDistrict()
						+ "&server=1"
						+ "&uploadid="
						+ PublicData.siteid
						+ "&inspectorType="
						+ ip;
				whttp.GetUrl(url);
				if(whttp.Error != false){
					e.Result = whttp.ErrorMsg;
					return;
				}
				
				// The redirect target is the result that RunWorkerCompleted branches on.
				string val = whttp.Headers["Location"];
				if(val == "/inspector_block_ip_done.aspx"){
					string[] names = whttp.Headers.AllKeys;
					foreach(string key in names)
					{
						// Only header names already present as hashtable keys are copied in,
						// URL-decoded.
						if(hash.ContainsKey(key))
								hash[key] = HttpUtility.UrlDecode(whttp.Headers[key]);
					}
				}
				e.Result = val;
			}catch(Exception ex)
			{
				e.Result = ex.Message;
				MyDeBug.debug("backgroundWorker1_DoWork"+ex.ToString());
			}
		}
		void InitializeComponent()
		{
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnOK = new System.Windows.Forms.Button();
			this.lblMsg = new System.Windows.Forms.Label();
			this.txtNameIp = new System.Windows.Forms.TextBox();
			this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
			this.SuspendLayout();
			// 
			// btnCancel
			// 
			this.btnCancel.Location = new System.Drawing.Point(269, 180);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 25);
			this.btnCancel.TabIndex = 8;
			this.btnCancel.Text = "취소";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(188, 180);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 25);
			this.btnOK.TabIndex = 7;
			this.btnOK.Text = "OK";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// lblMsg
			// 
			this.lblMsg.AutoSize = true;
			this.lblMsg.Location = new System.Drawing.Point(9, 11);
			this.lblMsg.Name = "lblMsg";
			this.lblMsg.Size = new System.Drawing.Size(257, 12);
			this.lblMsg.TabIndex = 9;
			this.lblMsg.Text = "차단할 IP중 IP입력(엔터 한줄로 여러 입력 가능)";
			// 
			// txtNameIp
			// 
			this.txtNameIp.Location = new System.Drawing.Point(13, 31);
			this.txtNameIp.Multiline = true;
			this.txtNameIp.Name = "txtNameIp";
			this.txtNameIp.Size = new System.Drawing.Size(331, 137);
			this.txtNameIp.TabIndex = 10;
			this.txtNameIp.Validating += new System.ComponentModel.CancelEventHandler(this.txtNameIp_Validating);
			// 
			// backgroundWorker1
			// 
			this.backgroundWorker1.WorkerSupportsCancellation = true;
			this.backgroundWorker1.DoWork += new DoWorkEventHandler(backgroundWorker1_DoWork);
			this.backgroundWorker1.RunWorkerCompleted += new RunWorkerCompletedEventHandler(backgroundWorker1_RunWorkerCompleted);
			// 
			// frmIPBlock
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.ClientSize = new System.Drawing.Size(356, 209);
			this.Controls.Add(this.txtNameIp);
			this.Controls.Add(this.lblMsg);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmIPBlock";
			this.ShowIcon = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "IP차단";
			this.Load += new System.EventHandler(this.frmIPBlock_Load);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		void frmIPBlock_Load(object sender, EventArgs e)
		{
			// Input stays disabled until the initial fetch completes.
			this.txtNameIp.Enabled = this.lblMsg.Enabled = this.btnOK.Enabled = false;
			ip = "";
			backgroundWorker1.RunWorkerAsync();
		}
		void txtNameIp_Validating(object sender, CancelEventArgs e)
		{
		}
	}
}
