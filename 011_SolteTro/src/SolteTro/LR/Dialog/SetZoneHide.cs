/*
 * Loads three zone-hide settings from a server when the dialog opens, lets the user edit them, and
 * posts them back when OK is clicked. The table ht carries the values both ways. The constructor
 * and btnOK_Click fill it, set strResult to "rcv" or "snd", and start the background worker.
 * worker_DoWork posts every entry to a URL whose mode parameter is strResult, and on returnCode
 * "0" copies URL-decoded response headers back into the table. worker_RunWorkerCompleted then
 * re-enables the input groups and either fills the text boxes (receive) or reports save success or
 * failure (send).
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Zoos_Http;
using System.Collections.Specialized;
using System.Web;

namespace SolteTro.LR.Dialog
{
    public partial class SetAreaHideFrm : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.GroupBox grpboxSettingData;
        private System.Windows.Forms.TextBox txtZoneNoHide;
        private System.Windows.Forms.Label lblZoneNoHideName;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Label lblZoneHideOptionName;
        private System.Windows.Forms.TextBox txtZoneHideOption;
        private System.Windows.Forms.Label lblZoneHideName;
        private System.Windows.Forms.TextBox txtZoneHide;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Label lblHelp;
        private System.Windows.Forms.StatusStrip statusBar1;
        private System.Windows.Forms.ToolStripStatusLabel lblLoadState;
        private System.Windows.Forms.ToolStripProgressBar progressBar;
        private System.ComponentModel.BackgroundWorker worker;
        private System.Windows.Forms.Label lblHideMsg;
        private System.Windows.Forms.Label lblMsg;
        /// <summary>
        /// Holds "rcv" or "snd". It is set on the UI thread before each RunWorkerAsync, and both
        /// worker handlers read it to choose the request mode and how the result is shown.
        /// </summary>
        string strResult;
        /// <summary>
        /// Keyed by the three Table.Setting names. The same instance is the worker argument, is
        /// written by worker_DoWork from response headers, and is read by the completion handler.
        /// </summary>
        Hashtable ht;
        double _num = 0.0;

        public SetAreaHideFrm()
        {
            //
            // Required for Windows Form Designer support
            //
			InitializeComponent();

            #region 初期化
            this.Font = this.statusBar1.Font = FormExtension.GetDefaultFont();
            this.txtZoneNoHide.ValidateTrim();
            this.txtZoneHideOption.ValidateTrim();
            this.txtZoneHide.ValidateTrim();
            // Seeding all three keys with empty strings gives the first receive request something
            // to post. It also lets worker_DoWork's ContainsKey filter recognise those header
            // names.
            ht						= new Hashtable();
            this.ht.Add(Table.Setting.ZONE_NO_HIDE, "");
            this.ht.Add(Table.Setting.ZONE_HIDE, "");
            this.ht.Add(Table.Setting.ZONE_HIDE_OPTION, "");
            // Both groups stay disabled until the first completion re-enables them, so nothing can
            // be edited before the loaded values arrive.
            this.grpboxSettingData.Enabled = false;
            this.groupBox3.Enabled = false;
            this.lblLoadState.Text = StatusMessage.Processing();
            this.progressBar.Visible = false;
            this.progressBar.Value = 0;
            #endregion

            //受信
            this.strResult = "rcv";
            // Starts the initial load from the constructor. The form's fields are fully set by
            // this point because the worker reads strResult and ht.
            this.worker.RunWorkerAsync(ht);
        }

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SetAreaHideFrm));
            this.grpboxSettingData = new System.Windows.Forms.GroupBox();
            this.lblMsg = new System.Windows.Forms.Label();
            this.txtZoneNoHide = new System.Windows.Forms.TextBox();
            this.lblZoneNoHideName = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.lblHideMsg = new System.Windows.Forms.Label();
            this.lblZoneHideOptionName = new System.Windows.Forms.Label();
            this.txtZoneHideOption = new System.Windows.Forms.TextBox();
            this.lblZoneHideName = new System.Windows.Forms.Label();
            this.txtZoneHide = new System.Windows.Forms.TextBox();
            this.btnClose = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.lblHelp = new System.Windows.Forms.Label();
            this.statusBar1 = new System.Windows.Forms.StatusStrip();
            this.lblLoadState = new System.Windows.Forms.ToolStripStatusLabel();
            this.progressBar = new System.Windows.Forms.ToolStripProgressBar();
            this.worker = new System.ComponentModel.BackgroundWorker();
            this.grpboxSettingData.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.statusBar1.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpboxSettingData
            // 
            this.grpboxSettingData.AccessibleDescription = null;
            this.grpboxSettingData.AccessibleName = null;
            resources.ApplyResources(this.grpboxSettingData, "grpboxSettingData");
            this.grpboxSettingData.BackgroundImage = null;
            this.grpboxSettingData.Controls.Add(this.lblMsg);
            this.grpboxSettingData.Controls.Add(this.txtZoneNoHide);
            this.grpboxSettingData.Controls.Add(this.lblZoneNoHideName);
            this.grpboxSettingData.Font = null;
            this.grpboxSettingData.Name = "grpboxSettingData";
            this.grpboxSettingData.TabStop = false;
            // 
            // lblMsg
            // 
            this.lblMsg.AccessibleDescription = null;
            this.lblMsg.AccessibleName = null;
            resources.ApplyResources(this.lblMsg, "lblMsg");
            this.lblMsg.Font = null;
            this.lblMsg.ForeColor = System.Drawing.Color.Red;
            this.lblMsg.Name = "lblMsg";
            // 
            // txtZoneNoHide
            // 
            this.txtZoneNoHide.AccessibleDescription = null;
            this.txtZoneNoHide.AccessibleName = null;
            resources.ApplyResources(this.txtZoneNoHide, "txtZoneNoHide");
            this.txtZoneNoHide.BackgroundImage = null;
            this.txtZoneNoHide.Font = null;
            this.txtZoneNoHide.Name = "txtZoneNoHide";
            this.txtZoneNoHide.Validating += new System.ComponentModel.CancelEventHandler(this.txtInput_Validating);
            // 
            // lblZoneNoHideName
            // 
            this.lblZoneNoHideName.AccessibleDescription = null;
            this.lblZoneNoHideName.AccessibleName = null;
            resources.ApplyResources(this.lblZoneNoHideName, "lblZoneNoHideName");
            this.lblZoneNoHideName.Font = null;
            this.lblZoneNoHideName.Name = "lblZoneNoHideName";
            // 
            // groupBox3
            // 
            this.groupBox3.AccessibleDescription = null;
            this.groupBox3.AccessibleName = null;
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.BackgroundImage = null;
            this.groupBox3.Controls.Add(this.lblHideMsg);
            this.groupBox3.Controls.Add(this.lblZoneHideOptionName);
            this.groupBox3.Controls.Add(this.txtZoneHideOption);
            this.groupBox3.Controls.Add(this.lblZoneHideName);
            this.groupBox3.Controls.Add(this.txtZoneHide);
            this.groupBox3.Font = null;
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.TabStop = false;
            // 
            // lblHideMsg
            // 
            this.lblHideMsg.AccessibleDescription = null;
            this.lblHideMsg.AccessibleName = null;
            resources.ApplyResources(this.lblHideMsg, "lblHideMsg");
            this.lblHideMsg.Font = null;
            this.lblHideMsg.ForeColor = System.Drawing.Color.Red;
            this.lblHideMsg.Name = "lblHideMsg";
            // 
            // lblZoneHideOptionName
            // 
            this.lblZoneHideOptionName.AccessibleDescription = null;
            this.lblZoneHideOptionName.AccessibleName = null;
            resources.ApplyResources(this.lblZoneHideOptionName, "lblZoneHideOptionName");
            this.lblZoneHideOptionName.Font = null;
            this.lblZoneHideOptionName.Name = "lblZoneHideOptionName";
            // 
            // txtZoneHideOption
            // 
            this.txtZoneHideOption.AccessibleDescription = null;
            this.txtZoneHideOption.AccessibleName = null;
            resources.ApplyResources(this.txtZoneHideOption, "txtZoneHideOption");
            this.txtZoneHideOption.BackgroundImage = null;
            this.txtZoneHideOption.Font = null;
            this.txtZoneHideOption.Name = "txtZoneHideOption";
            // 
            // lblZoneHideName
            // 
            this.lblZoneHideName.AccessibleDescription = null;
            this.lblZoneHideName.AccessibleName = null;
            resources.ApplyResources(this.lblZoneHideName, "lblZoneHideName");
            this.lblZoneHideName.Font = null;
            this.lblZoneHideName.Name = "lblZoneHideName";
            // 
            // txtZoneHide
            // 
            this.txtZoneHide.AccessibleDescription = null;
            this.txtZoneHide.AccessibleName = null;
            resources.ApplyResources(this.txtZoneHide, "txtZoneHide");
            this.txtZoneHide.BackgroundImage = null;
            this.txtZoneHide.Font = null;
            this.txtZoneHide.Name = "txtZoneHide";
            this.txtZoneHide.Validating += new System.ComponentModel.CancelEventHandler(this.txtZoneHide_Validating);
            // 
            // btnClose
            // 
            this.btnClose.AccessibleDescription = null;
            this.btnClose.AccessibleName = null;
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.BackgroundImage = null;
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Font = null;
            this.btnClose.Name = "btnClose";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnOK
            // 
            this.btnOK.AccessibleDescription = null;
            this.btnOK.AccessibleName = null;
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.BackgroundImage = null;
            this.btnOK.Font = null;
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // lblHelp
            // 
            this.lblHelp.AccessibleDescription = null;
            this.lblHelp.AccessibleName = null;
            resources.ApplyResources(this.lblHelp, "lblHelp");
            this.lblHelp.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblHelp.Font = null;
            this.lblHelp.Name = "lblHelp";
            // 
            // statusBar1
            // 
            this.statusBar1.AccessibleDescription = null;
            this.statusBar1.AccessibleName = null;
            resources.ApplyResources(this.statusBar1, "statusBar1");
            this.statusBar1.BackgroundImage = null;
            this.statusBar1.Font = null;
            this.statusBar1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lblLoadState,
            this.progressBar});
            this.statusBar1.Name = "statusBar1";
            this.statusBar1.SizingGrip = false;
            // 
            // lblLoadState
            // 
            this.lblLoadState.AccessibleDescription = null;
            this.lblLoadState.AccessibleName = null;
            resources.ApplyResources(this.lblLoadState, "lblLoadState");
            this.lblLoadState.BackgroundImage = null;
            this.lblLoadState.Name = "lblLoadState";
            this.lblLoadState.Spring = true;
            // 
            // progressBar
            // 
            this.progressBar.AccessibleDescription = null;
            this.progressBar.AccessibleName = null;
            resources.ApplyResources(this.progressBar, "progressBar");
            this.progressBar.Name = "progressBar";
            // 
            // worker
            // 
            this.worker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.worker_DoWork);
            this.worker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.worker_RunWorkerCompleted);
            this.worker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.worker_ProgressChanged);
            // 
            // SetZoneHide
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.BackgroundImage = null;
            this.Controls.Add(this.statusBar1);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.lblHelp);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.grpboxSettingData);
            this.Font = null;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = null;
            this.MaximizeBox = false;
            this.Name = "SetZoneHide";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.grpboxSettingData.ResumeLayout(false);
            this.grpboxSettingData.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.statusBar1.ResumeLayout(false);
            this.statusBar1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

        #region イベント処理

        /// <summary>
		/// 送信ボタン
		/// </summary>
		private void btnOK_Click(object sender, System.EventArgs e)
		{
			try
			{
                // Trimmed values are read before the groups are disabled and before the table is
                // overwritten.
                string zoneNoHide = this.txtZoneNoHide.Text.Trim();
                string zoneHide = this.txtZoneHide.Text.Trim();
                string zoneHideOption = this.txtZoneHideOption.Text.Trim();
                this.grpboxSettingData.Enabled = false;
                this.groupBox3.Enabled = false;
                this.lblLoadState.Text = StatusMessage.Processing();
                this.progressBar.Visible = true;
                this.progressBar.Value = 0;

                //送信
                this.strResult = "snd";

                // The constructor always adds these keys and nothing removes them, so the
                // assignment branch is the one normally taken.
                if (!this.ht.ContainsKey(Table.Setting.ZONE_NO_HIDE))
                    this.ht.Add(Table.Setting.ZONE_NO_HIDE, zoneNoHide);
                else
                    this.ht[Table.Setting.ZONE_NO_HIDE] = zoneNoHide;

                if (!this.ht.ContainsKey(Table.Setting.ZONE_HIDE))
                    this.ht.Add(Table.Setting.ZONE_HIDE, zoneHide);
                else
                    this.ht[Table.Setting.ZONE_HIDE] = zoneHide;

                if (!this.ht.ContainsKey(Table.Setting.ZONE_HIDE_OPTION))
                    this.ht.Add(Table.Setting.ZONE_HIDE_OPTION, zoneHideOption);
                else
                    this.ht[Table.Setting.ZONE_HIDE_OPTION] = zoneHideOption;

                // If the worker is still busy, RunWorkerAsync throws InvalidOperationException,
                // which the catch below logs, leaving the groups disabled.
                this.worker.RunWorkerAsync(this.ht);
			}
			catch(Exception ex)
			{
				MyDeBug.debug("設定情報登録エラー(btnAllSet_Click)\r\n" + ex.ToString());
			}
		}

		/// <summary>
		/// 閉じるボタン
		/// </summary>
		private void btnClose_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

        private void worker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                wwHttp http = new wwHttp();
                // Every request carries the "sn" value from PublicData.Instance alongside the
                // table entries added below.
                http.PostMode = 2;
                http.KeepAlive = true;
                http.AddPostKey("sn", PublicData.Instance.sn);

                BackgroundWorker bkworker = sender as BackgroundWorker;

                // Cancellation is checked only here, once, before any request is built or sent.
                if (bkworker.CancellationPending)
                {
                    e.Cancel = true;
                    return;
                }

                Hashtable htparam = (Hashtable)e.Argument;

                // 受信パラメータ
                if (this.strResult == "rcv")
                {
                    // Receive mode also posts every table entry. On the first load these are the
                    // seeded empty strings.
                    foreach (string key in htparam.Keys)
                    {
                        http.AddPostKey(key, htparam[key].ToString());
                    }

                    // Built as server URL, zone-set path, API version, site-id parameter and
                    // value, then mode parameter and "rcv". The send branch differs only by ending
                    // in "snd".
                    string url_param = PublicData.Instance.serverurl + Use.Urls.zoneset_url + FormExtension.GetApiVersion()
                        + Use.Urls.siteid_param + PublicData.siteid + Use.Urls.mode_param + this.strResult;
                    // The settings are taken from the response headers further down, not from this
                    // stream.
                    StreamReader sr = http.GetUrlStream(url_param);
                }
                // 送信パラメータ
                else if (this.strResult == "snd")
                {
                    foreach (string key in htparam.Keys)
                    {
                        http.AddPostKey(key, htparam[key].ToString());
                    }

                    string url_param = PublicData.Instance.serverurl + Use.Urls.zoneset_url + FormExtension.GetApiVersion()
                        + Use.Urls.siteid_param + PublicData.siteid + Use.Urls.mode_param + this.strResult;
                    http.GetUrl(url_param);
                }

                // On a transport error the error text becomes the result. Being non-null, it
                // passes the completion handler's null check.
                if (http.Error)
                {
                    e.Result = http.ErrorMsg;
                    return;
                }

                NameValueCollection nameValueCollection = http.Headers;
                // The result is null when the response has no returnCode header, which the
                // completion handler reports as a failure.
                e.Result = nameValueCollection["returnCode"];

                // Only a "0" code updates the table. Headers whose names are not already keys are
                // ignored, so the table never grows. A header value of "a%20b" for a known key is
                // stored as "a b".
                if ((string)e.Result == "0")
                {
                    string[] keys = nameValueCollection.AllKeys;

                    foreach (string key in keys)
                    {
                        if (this.ht.ContainsKey(key))
                        {
                            this.ht[key] = HttpUtility.UrlDecode(nameValueCollection[key]);
                        }
                    }
                    e.Result = (string)nameValueCollection["returnCode"];
                }
            }
            catch (Exception ex)
            {
                // Any exception is turned into its message string, so e.Error in the completion
                // handler stays null for exceptions caught here.
                e.Result = ex.Message;
                MyDeBug.debug("報知バージョン情報取得エラー(worker_DoWork)\r\n" + ex.ToString());
            }
        }

        private void worker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            this.progressBar.Value = e.ProgressPercentage;
        }

        private void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Runs on the UI thread and resets the progress bar, status text and groups before the
            // cancel and error checks. The groups are therefore re-enabled after every outcome.
            this.progressBar.Value = 100;
            this._num = 0.0;
            this.progressBar.Visible = false;
            this.lblLoadState.Text = ResultMessage.Completed();
            this.grpboxSettingData.Enabled = true;
            this.groupBox3.Enabled = true;

            if (e.Cancelled)
                return;

            if (this.progressBar == null)
                return;

            try
            {
                this.progressBar.Visible = false;

                // Reached only by exceptions that escape worker_DoWork's catch.
                if (e.Error != null)
                {
                    MessageBox.Show(e.Error.Message);
                    return;
                }

                // e.Result is null when the returnCode header is absent; a non-"0" code or an
                // error message string reaches the branches below (a save then shows the failure).
                if (e.Result == null)
                {
                    MessageBox.Show(ResultMessage.Failed());
                    return;
                }

                // Receive mode fills the boxes whatever the code was. After a non-"0" result, the
                // table still holds the seeded empty strings or earlier values.
                if (this.strResult.Equals("rcv"))
                {
                    // The count is three here, because the constructor adds three keys and nothing
                    // removes any.
                    if (this.ht.Count == 0)
                    {
                        MessageBox.Show(ResultMessage.Failed());
                        return;
                    }

                    this.txtZoneNoHide.Text = this.ht[Table.Setting.ZONE_NO_HIDE].ToString();
                    this.txtZoneHide.Text = this.ht[Table.Setting.ZONE_HIDE].ToString();
                    this.txtZoneHideOption.Text = this.ht[Table.Setting.ZONE_HIDE_OPTION].ToString();
                }
                else if (this.strResult.Equals("snd"))
                {
                    // Only the exact string "0" counts as saved. An error message or any other
                    // code shows the failure text.
                    MessageBox.Show(e.Result.ToString() == "0" ? SettingMessage.Saved() : ResultMessage.Failed());
                }
            }
            catch (Exception ex)
            {
                MyDeBug.debug("報知バージョン情報取得エラー(worker_RunWorkerCompleted)\r\n" + ex.ToString());
            }
        }
        #endregion

        #region 検証イベント
        /// <summary>
        /// Wired only to txtZoneNoHide and re-trims its text when focus leaves. txtZoneHideOption
        /// has no Validating handler.
        /// </summary>
        private void txtInput_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            System.Windows.Forms.TextBox txt = sender as System.Windows.Forms.TextBox;
            txt.Text = txt.Text.ValidateTrim();
        }

        /// <summary>
        /// Same trimming for txtZoneHide, in a separately wired handler.
        /// </summary>
        private void txtZoneHide_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            System.Windows.Forms.TextBox txt = sender as System.Windows.Forms.TextBox;
            txt.Text = txt.Text.ValidateTrim();
        }
        #endregion

    }
}
