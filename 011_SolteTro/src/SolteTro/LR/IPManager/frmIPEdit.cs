/*
 * Runs a dialog that adds or edits one IP range record with two text fields and a language. On OK
 * it checks the address in txtIP1, widens it to its whole last-octet block, checks the block
 * against the local store for overlap, rejects '|' in the text fields, and then passes the values
 * to a BackgroundWorker. The worker posts a compressed, space-separated line to the server's
 * Edit/IP.aspx and parses a pipe-delimited reply. It then writes the record to local storage and
 * reloads it. RecordID chooses add (0) or edit, and act carries that choice from the click handler
 * to the worker.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace SolteTro.LR.IPManager
{
	/// <summary>
	/// Summary description for frmIPEdit.
	/// </summary>
	public class frmIPEdit : Form
	{
        /// <summary>
        /// Designer container; Dispose releases it when the form is disposed explicitly.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnExit;
        private System.Windows.Forms.Label lblTip;
        private System.Windows.Forms.TextBox txtIP1;
        private System.Windows.Forms.TextBox txtIPFrom1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtIPFrom2;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.ComboBox cbxLng;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.ComponentModel.BackgroundWorker botw;
        private System.Windows.Forms.Label lblLoading;

		/// <summary>
		/// Read by the worker just before each request; when true the worker returns a "Cancel"
		/// result, and the completion handler sets it back to false.
		/// </summary>
		public bool Cancel;
		/// <summary>
		/// Set to "Add" or "Edit" by btnOk_Click before the worker starts; the worker also branches
		/// on "Load" and "LoadIP".
		/// </summary>
		public string act;
        /// <summary>
        /// When true, Exit closes the form directly instead of setting DialogResult.Cancel.
        /// </summary>
        public bool IPSubmit;

        /// <summary>
        /// Zero means a new record; this value picks the window title and the Add or Edit request.
        /// </summary>
        private int _RecordID;
        public int RecordID
        {
            set
            {
                _RecordID = value;
            }
            get
            {
                return _RecordID;
            }
        }
        /// <summary>
        /// Returns the bound Language column of the selected row; with no selection SelectedValue
        /// is null and ToString throws.
        /// </summary>
        public String SelLng
        {
            get
            {
                return cbxLng.SelectedValue.ToString();
            }
            set
            {
                cbxLng.SelectedValue = value;
                SelLng_tmp = value;
            }
        }
        /// <summary>
        /// Reads and writes the same text box and the same backing field as IP.
        /// </summary>
        public String IP3
        {
            get
            {
                return txtIP1.Text.Trim();
            }
            set
            {
                txtIP1.Text = value;
                wsIP_tmp = value;
            }
        }
        public String IP
        {
            get
            {
                return txtIP1.Text.Trim();
            }
            set
            {
                txtIP1.Text = value;
                wsIP_tmp = value;
            }
        }
        /// <summary>
        /// Getter trims; setter stores the raw value in the box and in ipfrom1_tmp.
        /// </summary>
        public string ipfrom1
        {
            get
            {
                return txtIPFrom1.Text.Trim();
            }
            set
            {
                txtIPFrom1.Text = value;
                ipfrom1_tmp = value;
            }
        }
        public string ipfrom2
        {
            get
            {
                return txtIPFrom2.Text.Trim();
            }
            set
            {
                txtIPFrom2.Text = value;
                ipfrom2_tmp = value;
            }
        }

        /// <summary>
        /// Hold the last values assigned through the matching property setters.
        /// </summary>
        private string wsIP_tmp;
        private string ipfrom1_tmp;
        private string ipfrom2_tmp;
        private string SelLng_tmp;        
        /// <summary>
        /// frmIPEdit 构造函数
        /// </summary>
		public frmIPEdit()
		{
            // Defaults are set before InitializeComponent so that designer-raised events see
            // initialised fields.
            Cancel = false;
            act = string.Empty;
            IPSubmit = false;
			wsIP_tmp=string.Empty;
			ipfrom1_tmp = string.Empty;
            ipfrom2_tmp = string.Empty;
            SelLng_tmp = string.Empty;
            //
			// Required for Windows Form Designer support
			//
			InitializeComponent();
            // Set after InitializeComponent so it replaces the font the designer resources
            // applied.
            this.Font = PublicFunc.GetDefaultFont();

			// The combo shows LanguageName and yields Language as SelectedValue, which SelLng
			// returns.
			cbxLng.DataSource=((PublicData)PublicData.Instance).LngTb;
			cbxLng.DisplayMember="LanguageName";
			cbxLng.ValueMember="Language";

            // Finds the row whose Language equals the name derived from the saved setting. For
            // example, if the rows are [A, B] and the setting maps to B, the loop breaks at index
            // 1. If no row matches, index ends equal to the row count.
            int index = 0;
			foreach(DataRow dr in  ((PublicData)PublicData.Instance).LngTb.Rows)
			{
				if (dr["Language"].ToString() == PublicFunc.GetLanguageName(((SolteTro.LR.Properties.Settings)SolteTro.LR.Properties.Settings.Default).lng))
					break;
                index++;
			}
			cbxLng.SelectedIndex=index;
		}

		// Overrides dispose to clean up the component list.
		protected override void Dispose(bool disposing)
		{
			// Owned components are released only on an explicit dispose, not from a finalizer.
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmIPEdit));
            this.btnExit = new System.Windows.Forms.Button();
            this.btnOk = new System.Windows.Forms.Button();
            this.lblTip = new System.Windows.Forms.Label();
            this.txtIP1 = new System.Windows.Forms.TextBox();
            this.txtIPFrom1 = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.txtIPFrom2 = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.cbxLng = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.botw = new System.ComponentModel.BackgroundWorker();
            this.lblLoading = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // btnExit
            // 
            this.btnExit.AccessibleDescription = null;
            this.btnExit.AccessibleName = null;
            resources.ApplyResources(this.btnExit, "btnExit");
            this.btnExit.BackgroundImage = null;
            this.btnExit.Font = null;
            this.btnExit.Name = "btnExit";
            this.btnExit.UseVisualStyleBackColor = true;
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
            // 
            // btnOk
            // 
            this.btnOk.AccessibleDescription = null;
            this.btnOk.AccessibleName = null;
            resources.ApplyResources(this.btnOk, "btnOk");
            this.btnOk.BackgroundImage = null;
            this.btnOk.Font = null;
            this.btnOk.Name = "btnOk";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // lblTip
            // 
            this.lblTip.AccessibleDescription = null;
            this.lblTip.AccessibleName = null;
            resources.ApplyResources(this.lblTip, "lblTip");
            this.lblTip.Font = null;
            this.lblTip.Name = "lblTip";
            // 
            // txtIP1
            // 
            this.txtIP1.AccessibleDescription = null;
            this.txtIP1.AccessibleName = null;
            resources.ApplyResources(this.txtIP1, "txtIP1");
            this.txtIP1.BackgroundImage = null;
            this.txtIP1.Font = null;
            this.txtIP1.Name = "txtIP1";
            this.txtIP1.ReadOnly = true;
            this.txtIP1.Validating += new System.ComponentModel.CancelEventHandler(this.txtIP1_Validating);
            // 
            // txtIPFrom1
            // 
            this.txtIPFrom1.AccessibleDescription = null;
            this.txtIPFrom1.AccessibleName = null;
            resources.ApplyResources(this.txtIPFrom1, "txtIPFrom1");
            this.txtIPFrom1.BackgroundImage = null;
            this.txtIPFrom1.Font = null;
            this.txtIPFrom1.Name = "txtIPFrom1";
            // 
            // label1
            // 
            this.label1.AccessibleDescription = null;
            this.label1.AccessibleName = null;
            resources.ApplyResources(this.label1, "label1");
            this.label1.Font = null;
            this.label1.Name = "label1";
            // 
            // txtIPFrom2
            // 
            this.txtIPFrom2.AccessibleDescription = null;
            this.txtIPFrom2.AccessibleName = null;
            resources.ApplyResources(this.txtIPFrom2, "txtIPFrom2");
            this.txtIPFrom2.BackgroundImage = null;
            this.txtIPFrom2.Font = null;
            this.txtIPFrom2.Name = "txtIPFrom2";
            // 
            // label4
            // 
            this.label4.AccessibleDescription = null;
            this.label4.AccessibleName = null;
            resources.ApplyResources(this.label4, "label4");
            this.label4.Font = null;
            this.label4.Name = "label4";
            // 
            // label6
            // 
            this.label6.AccessibleDescription = null;
            this.label6.AccessibleName = null;
            resources.ApplyResources(this.label6, "label6");
            this.label6.Font = null;
            this.label6.Name = "label6";
            // 
            // cbxLng
            // 
            this.cbxLng.AccessibleDescription = null;
            this.cbxLng.AccessibleName = null;
            resources.ApplyResources(this.cbxLng, "cbxLng");
            this.cbxLng.BackgroundImage = null;
            this.cbxLng.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxLng.Font = null;
            this.cbxLng.FormattingEnabled = true;
            this.cbxLng.Name = "cbxLng";
            // 
            // label2
            // 
            this.label2.AccessibleDescription = null;
            this.label2.AccessibleName = null;
            resources.ApplyResources(this.label2, "label2");
            this.label2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label2.Font = null;
            this.label2.Name = "label2";
            // 
            // label3
            // 
            this.label3.AccessibleDescription = null;
            this.label3.AccessibleName = null;
            resources.ApplyResources(this.label3, "label3");
            this.label3.Font = null;
            this.label3.ForeColor = System.Drawing.Color.Red;
            this.label3.Name = "label3";
            // 
            // botw
            // 
            this.botw.DoWork += new System.ComponentModel.DoWorkEventHandler(this.SaveIP);
            this.botw.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.botw_RunWorkerCompleted);
            // 
            // lblLoading
            // 
            this.lblLoading.AccessibleDescription = null;
            this.lblLoading.AccessibleName = null;
            resources.ApplyResources(this.lblLoading, "lblLoading");
            this.lblLoading.Font = null;
            this.lblLoading.Name = "lblLoading";
            // 
            // frmIPEdit
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.BackgroundImage = null;
            this.Controls.Add(this.lblLoading);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.cbxLng);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.txtIPFrom2);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.txtIPFrom1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtIP1);
            this.Controls.Add(this.lblTip);
            this.Controls.Add(this.btnExit);
            this.Controls.Add(this.btnOk);
            this.Font = null;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = null;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmIPEdit";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.frmIPEdit_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

        /// <summary>
        /// Hides the progress label, which btnOk_Click shows again once a request starts.
        /// </summary>
        private void frmIPEdit_Load(object sender, EventArgs e)
        {
            lblLoading.Visible = false;
            this.Text = RecordID == 0?Res_ip_edit.Res_AddIP:Res_ip_edit.Res_EditIP;
        }

        private void txtIP1_Validating(object sender, CancelEventArgs e)
        {

        }

        /// <summary>
        /// Setting DialogResult closes a form shown with ShowDialog and reports Cancel to the
        /// caller.
        /// </summary>
        private void btnExit_Click(object sender, EventArgs e)
        {
            if (IPSubmit)
            {
                this.Close();
                return;
            }
            DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// RunWorkerAsync throws while the worker is busy, so repeated clicks during a request are
        /// ignored.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            if (botw.IsBusy)
                return;

            // An empty address only moves focus, with no message.
            if (string.IsNullOrEmpty(txtIP1.Text.Trim()))
            {
                txtIP1.Focus();
                return;
            }
            //提交时，检测IP格式是否合法
            if (!CheckData.IsValidIP(txtIP1.Text.Trim()))
            {
                MessageBox.Show(Res_ip_edit.Res_MsgIPError);
                return;
            }

            string ipPrefix = txtIP1.Text.Trim().Substring(0, txtIP1.Text.Trim().LastIndexOf('.'));
            string ipStart = ipPrefix + ".0";
            string ipEnd = ipPrefix + ".255";

            // The first text field is required; the second may be empty.
            if (string.IsNullOrEmpty(txtIPFrom1.Text.Trim()))
            {
                MessageBox.Show(Res_ip_edit.Res_MsgIPFromEmpty);
                txtIPFrom1.Focus();
                return;
            }

            //检查是否已经经重复
            string errMsg = string.Empty;
            // errMsg is filled by the check and inserted into the shown message.
            if (IPManageData.CheckExist(ipStart, ipEnd, RecordID, SelLng, ref errMsg))
            {
                MessageBox.Show(string.Format(Res_ip_edit.Res_MsgIPExist, errMsg));
                return;
            }

            // Only '|' is rejected; the message names the character found, and focus returns to
            // the field.
            int index = txtIPFrom1.Text.IndexOfAny(new char[] { '|' });
            if (index > -1)
            {
                MessageBox.Show(this, Res_ip_edit.Res_MsgInvalidChar.Replace("{0}", txtIPFrom1.Text[index].ToString()));
                txtIPFrom1.Focus();
                return;
            }
            index = txtIPFrom2.Text.IndexOfAny(new char[] { '|' });
            if (index > -1)
            {
                MessageBox.Show(this, Res_ip_edit.Res_MsgInvalidChar.Replace("{0}", txtIPFrom2.Text[index].ToString()));
                txtIPFrom2.Focus();
                return;
            }

            lblLoading.Visible = true;
            // The worker reads the arguments by position. Add passes 5 items: start, end, from1,
            // from2 and language. Edit passes 7 items: id, start, end, from1, from2, state 0 and
            // language.
            if (RecordID == 0)   //增加记录
            {
                act = "Add";
                this.botw.RunWorkerAsync(new object[] { ipStart, ipEnd, ipfrom1, ipfrom2, SelLng });
            }
            else
            {
                act = "Edit";
                this.botw.RunWorkerAsync(new object[] { RecordID, ipStart, ipEnd, ipfrom1, ipfrom2, 0, SelLng });
            }
        }
        //Edit/IP.aspx
        private void SaveIP(object sender, DoWorkEventArgs e)
        {
            // Kept so CancellationPending can be polled between steps.
            System.ComponentModel.BackgroundWorker dialog = sender as System.ComponentModel.BackgroundWorker;
            System.IO.StreamReader streamReader = null;
            try
            {
                object[] param = (object[])e.Argument;
                
                Zoos_Http.wwHttp oHttp = null;
                oHttp = new Zoos_Http.wwHttp();
                oHttp.PostMode = 2;
                oHttp.KeepAlive = true;
                // Counts failed attempts. On the first failure i becomes 1 and the loop retries;
                // on the second it becomes 2 and retries; on the third it becomes 3 and the worker
                // gives up with an Error result.
                int i = 0;
                while (true)
                {
                    // Retries add an empty __VIEWSTATE key; the first attempt does not.
                    if (i > 0)
                        oHttp.AddPostKey("__VIEWSTATE", "");
                    oHttp.AddPostKey("sid", PublicData.siteid);
                    oHttp.AddPostKey("sn", PublicData.Instance.sn);
                    oHttp.AddPostKey("act", act);

                    // Load sends the highest tick value stored locally as the id field.
                    if (String.Compare(act, "Load") == 0)
                    {                        
                        long id = IPManageData.GetMaxTicks();
                        oHttp.AddPostKey("ctl00$cphMain$txtid", id.ToString());
                    }
                    else if (String.Compare(act, "Add") == 0)
                    {
                        oHttp.AddPostKey("ctl00$cphMain$txtUserName", ((SolteTro.LR.Properties.Settings)SolteTro.LR.Properties.Settings.Default).loginname);
                        System.IO.MemoryStream msSource = new System.IO.MemoryStream();
                        System.IO.StreamWriter sw = new System.IO.StreamWriter(msSource);
                        char ch = ' ';
                        // Builds one line: start as an integer, end as an integer, then the
                        // encoded from1, from2 and language, separated by spaces. UrlEncode turns
                        // spaces inside values into '+', so the separators stay unambiguous.
                        string strBuild = CheckData.IpToInt(param[0].ToString()).ToString() + ch + CheckData.IpToInt(param[1].ToString()).ToString() + ch + System.Web.HttpUtility.UrlEncode(param[2].ToString()) + ch + System.Web.HttpUtility.UrlEncode(param[3].ToString()) + ch + System.Web.HttpUtility.UrlEncode(param[4].ToString());

                        // WriteLine adds a newline; Flush pushes the buffered text into msSource
                        // before it is compressed.
                        sw.WriteLine(strBuild);
                        sw.Flush();
                        System.IO.MemoryStream mpRequest = new System.IO.MemoryStream();
                        ZipClass.CompressStream(msSource, mpRequest);
                        oHttp.AddPostZipFile("DataFile", mpRequest);
                    }else if (String.Compare(act, "Edit") == 0)
                    {
                        oHttp.AddPostKey("ctl00$cphMain$txtUserName", ((SolteTro.LR.Properties.Settings)SolteTro.LR.Properties.Settings.Default).loginname);
                        System.IO.MemoryStream msSource = new System.IO.MemoryStream();
                        System.IO.StreamWriter sw = new System.IO.StreamWriter(msSource);
                        char ch = ' ';
                        // Edit line: id, start, end, encoded from1, encoded from2, state and
                        // language; the state and the language are not encoded.
                        string strBuild = CheckData.Check_Int(param[0].ToString()).ToString() + ch + CheckData.IpToInt(param[1].ToString()).ToString() + ch + CheckData.IpToInt(param[2].ToString()).ToString() + ch + System.Web.HttpUtility.UrlEncode(param[3].ToString()) + ch + System.Web.HttpUtility.UrlEncode(param[4].ToString()) + ch + param[5].ToString() + ch + param[6].ToString();

                        sw.WriteLine(strBuild);
                        sw.Flush();
                        System.IO.MemoryStream mpRequest = new System.IO.MemoryStream();
                        ZipClass.CompressStream(msSource, mpRequest);
                        oHttp.AddPostZipFile("DataFile", mpRequest);
                    } else if (String.Compare(act, "LoadIP") == 0)
                    {
                        oHttp.AddPostKey("ctl00$cphMain$txtPageSizeValue", param[0].ToString());
                        oHttp.AddPostKey("ctl00$cphMain$txtPageIndexValue", param[1].ToString());
                    }
                    // Cancellation is checked once per attempt, before the network call; the
                    // Cancel flag yields a result, while CancellationPending sets e.Cancel.
                    if (dialog.CancellationPending)
                    {
                        e.Cancel = true;
                        return;
                    }
                    if (Cancel)
                    {
                        e.Result = new object[] { "Cancel" };
                        return;
                    }
                    string wsUrl = PublicData.Instance.serverurl + "Edit/IP.aspx";
                    // The request URL is the server base plus "Edit/IP.aspx" plus the language
                    // query string.
                    streamReader = oHttp.GetUrlStream(wsUrl + PublicFunc.GetLngQuery());
                    if (oHttp.Error)
                    {
                        i++;
                        if (i < 3)
                            continue;
                        e.Result = new object[] { "Error", oHttp.ErrorMsg };
                        return;
                    }                   
                    break;
                }
                // The Result header is read before the body; for Add and Edit, any "Error" inside
                // it fails the operation.
                string str = oHttp.Headers["Result"];
                if (String.Compare(act, "Load") != 0)
                {
                    // Each body line has the form key|value; the value is URL-decoded and only the
                    // first occurrence of a key is kept. For example, "Result|OK" stores "OK"
                    // under "Result". Lines without '|' are skipped, and a content length of zero
                    // or less skips parsing.
                    System.Collections.Hashtable hsht = new System.Collections.Hashtable();      //取出Http 头
                    long rspLenth = oHttp.WebResponse.ContentLength;
                    if (streamReader != null && rspLenth > 0)
                    {
                        char ch = '|';
                        string line = streamReader.ReadLine();
                        while (line != null)
                        {
                            if (dialog.CancellationPending)
                            {
                                e.Cancel = true;
                                return;
                            }
                            string[] strRes = line.Split(new char[] { ch });
                            if (strRes.Length >= 2 && !hsht.Contains(strRes[0]))
                            {
                                hsht.Add(strRes[0], System.Web.HttpUtility.UrlDecode(strRes[1]));
                            }
                            line = streamReader.ReadLine();

                        }
                    }

                    if (String.Compare(act, "Add") == 0)
                    {
                        if (!string.IsNullOrEmpty(str) && str.IndexOf("Error") > -1)
                        {
                            e.Result = new object[] { "Error" };
                            return;
                        }
                        str = hsht["Result"] as string;
                        if (String.Compare(str, "Error") == 0)
                        {
                            e.Result = new object[] { "Error" };
                            return;
                        }
                        // The body's Result holds the new record id, and DateTicksValue gives the
                        // timestamp stored with the local record.
                        int id = CheckData.Check_Int(str);
                        long tick = CheckData.Check_Long(hsht["DateTicksValue"]);
                        if (IPManageData.AddRecord(id, param[0].ToString(), param[1].ToString(), param[2].ToString(), param[3].ToString(), tick, param[4].ToString(), ((SolteTro.LR.Properties.Settings)SolteTro.LR.Properties.Settings.Default).loginname))
                        {
                            // Only objs[0] is read by the completion handler; the rest describes
                            // the saved record.
                            e.Result = new object[] { "OK", param[0], param[1], param[2], param[3], param[4], tick, id };
                            IPManageData.Instance.LoadLocalIP();
                        }
                        else
                            e.Result = new object[] { "Error" };
                        return;
                    }
                    if (String.Compare(act, "Edit") == 0)
                    {
                        if (!string.IsNullOrEmpty(str) && str.IndexOf("Error") > -1)
                        {
                            e.Result = new object[] { "Error" };
                            return;
                        }
                        str = hsht["Result"] as string;
                        if (String.Compare(str, "Error") == 0)
                        {
                            e.Result = new object[] { "Error" };
                            return;
                        }
                        // Edit succeeds only when Result is exactly "OK"; anything else becomes
                        // Error.
                        if (String.Compare(str, "OK") == 0)
                        {
                            long tick = CheckData.Check_Long(hsht["DateTicksValue"]);
                            int id = CheckData.Check_Int(param[0]);
                            string ipStart = param[1].ToString();
                            string ipEnd = param[2].ToString();
                            string from1 = param[3].ToString();
                            string from2 = param[4].ToString();
                            int state = CheckData.Check_Int(param[5]);
                            string lng = param[6].ToString();
                            if (IPManageData.EditRecord(id, ipStart, ipEnd, from1, from2, tick, state, lng, ((SolteTro.LR.Properties.Settings)SolteTro.LR.Properties.Settings.Default).loginname))
                            {
                                e.Result = new object[] { "OK", param[0], param[1], param[2], param[3], param[4], state, tick, lng };
                                IPManageData.Instance.LoadLocalIP();
                            }
                            else
                                e.Result = new object[] { "Error" };
                        }
                        else
                            e.Result = new object[] { "Error" };
                        return;
                    }
                    return;
                }
                // Load path: a missing header gives "No response". Otherwise the header text goes
                // first, so the completion handler shows it, or shows the failure message if it
                // ends in "Error".
                if (string.IsNullOrEmpty(str))
                {
                    e.Result = new object[] { "Error", "No response" };
                    return;
                }
                e.Result = new object[] { str, "Error" };
            }
            catch (Exception ex)
            {
                // The full exception is logged, but the completion handler only looks at "Error"
                // and shows its generic failure message.
                e.Result = new object[] { "Error", ex.Message };
                MyDeBug.debug("frmIPEdit.SaveIP:" + ex.ToString());
            }
            finally
            {
                // Runs on every exit path, including the early returns inside the loop.
                if (streamReader != null)
                {
                    streamReader.Close();
                    streamReader = null;
                }
            }
        }
        
        /// <summary>
        /// Raised on the thread that started the worker, so it can touch controls. Cancelled runs
        /// and unhandled errors return silently.
        /// </summary>
        private void botw_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                if (e.Cancelled)
                {
                    return;
                }
                if (e.Error != null)
                {
                    return;
                }
                object[] objs = (object[])e.Result;
                // EndsWith matches both the plain "Error" results and server header text that ends
                // in Error.
                if (objs[0].ToString().EndsWith("Error"))
                {
                    MessageBox.Show(Res_Public.Res_MsgOperateFailed);
                    return;
                }
                if (String.Compare(objs[0].ToString(), "OK") == 0)
                {
                    this.Close();
                }
                else if (String.Compare(objs[0].ToString(), "Cancel") == 0)
                {
                    // Clears the flag so that the next OK click sends its request.
                    Cancel = false;
                }
                else
                {
                    // Any other first element, such as Load header text, is shown to the user as
                    // it is.
                    MessageBox.Show(objs[0].ToString());
                }
            }
            catch (Exception exs)
            {
                MyDeBug.debug("frmIPEdit.botw_RunWorkerCompleted:" + exs.ToString());
            }
        }
    }
}
